/*
 * Adapts the shared license manager base to this app: it reads two extension flags from the base's
 * value slots, keeps the license text in the shared settings object behind AppTools.Smgt, and
 * shows license details as a note. The base's activation, auto-license and delete hooks all go
 * through the private SaveLic helper. Only the auto-license path also writes the settings to
 * storage. ToStr rebuilds the Exts list from the flags and then hands over to the base formatter.
 */
using TORVITRA.Core;
using TORVITRA.Core.UI.Auxiliaries;
using LicMgt.BizApp;

namespace Filesaver
{
    public sealed class AppLicMgt : AppLicMgtBase
    {
		#region Ext

		/// <summary>
		/// Set only in SetProps, from value slot 301 (ExtSMS from 302). AppTools reads ExtMonitor
		/// to gate monitoring.
		/// </summary>
		internal bool ExtMonitor { get; private set; }
		internal bool ExtSMS     { get; private set; }
        #endregion
        #region life circle

        internal AppLicMgt() : base("bFBFIjKMt/UHDknWGaPDzaT69CaPU9b5HdYAO8F3d1bQ3AEGWsvkIL9OBHc7jTa+/f0/X21uyE3Da+ImA7AoeW9uSzKyrBqQkHnZ7DCa214f6FoJ2dD5nTqe1I+Ze2ax3qDEY0ReOuVsWVuRoPVySpxoxO/1Ki74mVbblMh2nEjxj4Lo75rCMJvnba8ucRPypdznsMlPvWfF2+KsFEX78G/ZukHv3uccA6/rs5x0ox4a7NBTCdg+JxM3RO0pLSuX45oTLLOWxuNBfL6gvhTZnZNIb2CthYLojIcn0X106eSFZLGstl2uobE12TgS6rYCI17c0tmOHxVRDqv7dHrYUX2qthEqEDDiS5HKoiXLc15ybBL6VFKYCm1NzGgVGPNXQsv3Uzr57Lg0Z0kVprzI/NpLBui5x8L/veXwWQ5Mfh+IR/fMJztn+PxsyzKLIrOZ4Mg2tLJunA+T+PIwd1/kXfn2sPhbUxwxRVjEV4rFpIRI+nRi7Hd921U/5s52AbZcjMLF7ujnmHQS/eKOQkV+RZ0u2aL061Y1bCaO6KfovhCdJpL2dsiImGR5xMedf/8LYtrtVdMvO8EcFFAePeYq7h2/7bXCmUIrgImPCKw58324JoVcQsVc9WDQYPMY5aG0hmxhKHGrD4PWwX4mOL7UnZ8n11kwLSErToXg2oEwC4D+oxqXeLEX4K5lV19ddvbv7ETuC65gs+3WZyV0TXy7fW1f43PXloBgQ+Drvfmk7RAAteZ0W/Qh9f77xvuj9IK0rUBHpSQ6bv0k4f/c49vXRsBKjDJrJLyh89YLBbDVPyOSTReOeZEu8uYKXBhRML5X1yY0mtDOuWXwlocDBW4VO+1/8bthCIPmWN2VFn6hL6da421hPvuIQae73YLfyKmWANg0exlH8vEOVe0EGWC9ZCRcLNfv/rduBekv+Wx5n+2iVD+B75YH1ciMblPjQGMyOvUl8Vo6p+35vcwHU09gbhWvvBGvpXTdNxRkh728HjCtrt6EyQLZf6eK7mzy3DeExPxv6iS0r5NLe/CKDqdB/WSFrz+zIM4JiM7nR/wmzeMEGH1mOu8iaQRC8XkzIiYQxYncAIb7o+Xjgt2Rw0BXSnmKzN8jcKD8/i6Lc/PGcZmrRBrqE59+qP11Lt5zxlQm3vJWH9srY1HPSDyqTjI2Gph1tqHVpnpca1Xl3k+d+nY=", true)
        {
            UseSrvRTC        = true;
            AutoLic_AllowUse = true;
		}
		#endregion
		#region methods

		public override string ToStr()
		{
			// Clearing first keeps repeated calls from piling up names. With both flags set, Exts
			// ends as Monitor, SMS.
			Exts.Clear();
			if(ExtMonitor) Exts.Add("Monitor");
			if(ExtSMS    ) Exts.Add("SMS");

			return base.ToStr();
         }
        /// <summary>
        /// Custom license list
        /// </summary>
        protected override void ShowLic()
        {
            NotesTools.ToNote(ToStr(), "License details");
        }
        /// <summary>
        /// Custom license terms
        /// </summary>
        protected override void ShowLicTerms()
        {
        }
		/// <summary>
		/// Passing true makes SaveLic also call Smgt.Save, so the text reaches storage. The other
		/// hooks only change the in-memory setting.
		/// </summary>
		protected override void AutoLicExecuted()
			=> SaveLic(Cipher, true);

		protected override void SemiActive()
			=> SaveLic(Cipher);

		protected override void ManualActive(string cipher)
			=> SaveLic(Cipher);

		/// <summary>
		/// An empty string clears the stored license text in memory. Nothing is saved to storage
		/// here.
		/// </summary>
		protected override void DeleteLic()
			=> SaveLic("");

		/// <summary>
		/// Refreshes both extension flags from the base's numbered values, so they follow whatever
		/// license the base currently holds.
		/// </summary>
		protected override void SetProps()
		{
			ExtMonitor	= GetValue(301).ToBool();
			ExtSMS		= GetValue(302).ToBool();
		}
        #endregion
        #region private

        private static void SaveLic(string cipher, bool wSave = false)
        {
            AppTools.Smgt.Stgs.Lic = cipher;
            if(wSave) AppTools.Smgt.Save();
		}
		#endregion
	}
}
