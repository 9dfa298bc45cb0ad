/*
 * A static hub that holds the process-wide settings manager and license manager. AppInit must run
 * first: it sets the app identity, builds and loads the settings, then runs auto-licensing. The
 * settings load and default hooks pass the stored license text to Lic. UI code calls ChkLicMsg or
 * MonitorHasLic before licensed actions. These show a message box and return false when the
 * license isn't operational, or when the monitor extension is required but absent.
 */
using System.Linq;
using Filesaver.UI.Forms;
using TORVITRA.Core;
using TORVITRA.Core.ABC;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.Generics;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.WinInfra;
using LicMgt.BizApp;

namespace Filesaver
{
	public static class AppTools
	{
		#region global managers

		/// <summary>
		/// Settings manager
		/// <para>ALWAYS Save when data modified!</para>
		/// <para>Elements inicialisation:</para>
		/// <para>AppTools.Smgt = new(new Settings(), "Settings", null, true);</para>
		/// </summary>
        public static SettingMgt<Settings> Smgt { get; private set; } = null!;

		/// <summary>
		/// License manager
		/// </summary>
		public static readonly AppLicMgt Lic = new AppLicMgt();

		#endregion

		#region init

		/// <summary>
		/// Inits the app / various managers
		/// </summary>
		public static void AppInit(string instanceName)
        {
            AppsPubs.AppCodeName = "Filesaver";
            AppsPubs.AppCaption  = CompanyTools.AppNameByGuid();
            AppsPubs.AppsPubsInit();

            // Settings are loaded before AutoLic, so OnLoaded or Defs has already handed the
            // stored license text to Lic.
            SmgtInit();
            Lic.AutoLic();

            if(UACTools.IsDesktopOwner)
				//Make it run once
				TORVITRA.Core.SystemTools.SysIdentity.Is2dnInstance(instanceName);
        }
		#endregion
		#region UI

		/// <summary>
		/// Returns a license check result
		/// </summary>
		/// <returns></returns>
		private static string? ChkLic(bool chkMonitor = false)
        {
            // Returns the license description when the license isn't operational. Returns a
            // not-found text when a monitor check was asked for and the extension is off.
            // Otherwise returns null, meaning the checks passed.
            if(!Lic.IsOper)
                return Lic.ToStr();

            if(Lic.IsOper && chkMonitor && Lic.ExtMonitor == false)
                return TxtTools.NotFoundTxt("License for Filesaver Monitor", false);

            return null;
        }
		/// <summary>
		/// Checks a license
		/// <para>Usage: if(!AppTools.ChkLicMsg()) return;</para>
		/// </summary>
		/// <returns>true when Ok</returns>
		public static bool ChkLicMsg(bool chkMonitor = false)
		{
			string? t = ChkLic(chkMonitor);

            // Null from ChkLic means success. Any text is shown to the user and the caller gets
            // false.
            if(VsX.nvs(t))
                return true;

			WD.Cls();
			Msgs.Mbox(t);
            return false;
        }
		/// <summary>
		/// Ensures monitoring Lic
		/// </summary>
		/// <returns></returns>
		public static bool MonitorHasLic()
		{
			// With chkMonitor set, ChkLicMsg already shows its own message and returns false when
			// the extension is missing.
			if(!ChkLicMsg(chkMonitor: true))
				return false;

			if(Lic.ExtMonitor == true)
				return true;

			Msgs.Mbox("No Lic.ExtMonitor", System.Windows.Forms.MessageBoxIcon.Warning);
			return false;
		}
		#endregion
		#region manager settings

		/// <summary>
		/// Inits the settings manager / Maintaian central part
		/// </summary>
		private static void SmgtInit()
		{
			// Handlers are attached before Load, so SetDefs and OnLoaded can take part in this
			// first load.
			Smgt = new(new Settings(), "Settings", null, true);
			Smgt.SetDefs	+= Defs;
			Smgt.OnLoaded	+= OnLoaded;

			Smgt.Load();
		}
		/// <summary>
		/// Repair corrupted data
		/// </summary>
		private static void OnLoaded()
		{
			// Cleans each list after loading: entries are trimmed, and the source and destination
			// folders also lose duplicates and pass through Fo.FoFixer. The license text is then
			// handed to Lic.
			Smgt.Stgs.SmtpRec.Recipients.SetList(Smgt.Stgs.SmtpRec.Recipients.TrimxList());
			Smgt.Stgs.Sources				= Fo.FoFixer(Smgt.Stgs.Sources.TrimxList().Distinct());
			Smgt.Stgs.Destinations			= Fo.FoFixer(Smgt.Stgs.Destinations.TrimxList().Distinct());
			Smgt.Stgs.WinSrvs				= Smgt.Stgs.WinSrvs.TrimxList();
			Smgt.Stgs.PrgClose				= Smgt.Stgs.PrgClose.TrimxList();
			Smgt.Stgs.Excluded				= Smgt.Stgs.Excluded.TrimxList();

			//Load lic
			Lic.LoadLic(Smgt.Stgs.Lic);
		}
		/// <summary>
		/// Inits default settings
		/// </summary>
		private static void Defs()
		{
			//Lic
			Smgt.Stgs.Lic	   		= "bFBFIjKMt/UHDknWGaPDzaT69CaPU9b5HdYAO8F3d1bQ3AEGWsvkIL9OBHc7jTa+/f0/X21uyE3Da+ImA7AoeW9uSzKyrBqQkHnZ7DCa214f6FoJ2dD5nTqe1I+Ze2ax3qDEY0ReOuVsWVuRoPVySpxoxO/1Ki74mVbblMh2nEjxj4Lo75rCMJvnba8ucRPypdznsMlPvWfF2+KsFEX78G/ZukHv3uccA6/rs5x0ox4a7NBTCdg+JxM3RO0pLSuX45oTLLOWxuNBfL6gvhTZnZNIb2CthYLojIcn0X106eSFZLGstl2uobE12TgS6rYCI17c0tmOHxVRDqv7dHrYUX2qthEqEDDiS5HKoiXLc15ybBL6VFKYCm1NzGgVGPNXQsv3Uzr57Lg0Z0kVprzI/NpLBui5x8L/veXwWQ5Mfh+IR/fMJztn+PxsyzKLIrOZ4Mg2tLJunA+T+PIwd1/kXfn2sPhbUxwxRVjEV4rFpIRI+nRi7Hd921U/5s52AbZcjMLF7ujnmHQS/eKOQkV+RZ0u2aL061Y1bCaO6KfovhCdJpL2dsiImGR5xMedf/8LYtrtVdMvO8EcFFAePeYq7h2/7bXCmUIrgImPCKw58324JoVcQsVc9WDQYPMY5aG0hmxhKHGrD4PWwX4mOL7UnZ8n11kwLSErToXg2oEwC4D+oxqXeLEX4K5lV19ddvbv7ETuC65gs+3WZyV0TXy7fW1f43PXloBgQ+Drvfmk7RAAteZ0W/Qh9f77xvuj9IK0rUBHpSQ6bv0k4f/c49vXRsBKjDJrJLyh89YLBbDVPyOSTReOeZEu8uYKXBhRML5X1yY0mtDOuWXwlocDBW4VO+1/8bthCIPmWN2VFn6hL6da421hPvuIQae73YLfyKmWANg0exlH8vEOVe0EGWC9ZCRcLNfv/rduBekv+Wx5n+2iVD+B75YH1ciMblPjQGMyOvUl8Vo6p+35vcwHU09gbhWvvBGvpXTdNxRkh728HjCtrt6EyQLZf6eK7mzy3DeExPxv6iS0r5NLe/CKDqdB/WSFrz+zIM4JiM7nR/wmzeMEGH1mOu8iaQRC8XkzIiYQxYncAIb7o+Xjgt2Rw0BXSnmKzN8jcKD8/i6Lc/PGcZmrRBrqE59+qP11Lt5zxlQm3vJWH9srY1HPSDyqTjI2Gph1tqHVpnpca1Xl3k+d+nY=";

            // The identifier defaults to the machine's user/PC name. The built-in license text set
            // above is then passed to Lic, as OnLoaded does, so the manager matches Stgs.Lic on
            // both paths.
            Smgt.Stgs.Identifier	= WinUsersTools.UserPCname;

			//Lic
			Lic.LoadLic(Smgt.Stgs.Lic);
		}
		#endregion
    }
}
