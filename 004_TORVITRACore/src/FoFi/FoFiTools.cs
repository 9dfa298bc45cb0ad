/*
 * Reports free space on the drive holding a folder and warns when it drops below a fixed share of
 * the drive. WarningfDrvLowSpace asks DrvFreeSpaceInfo for the free ratio and sizes, builds a
 * warning only under the threshold, and hands it to the message box helper; a null result becomes
 * an empty string.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.Generics;
using TORVITRA.Core.UI.Auxiliaries;

namespace TORVITRA.Core.FoFi
{
    public static class FoFiTools
    {
        #region Constants

        /// <summary>
        /// Free-to-total ratio threshold: 0.05 means under 5% free.
        /// </summary>
        public const decimal WarningCoefDrvLowSpace = 0.05m;

        #endregion Constants

        #region Methods

        public static string WarningfDrvLowSpace(bool showMsg = false, string rootFolder = "")
        {
            var di = DrvFreeSpaceInfo(rootFolder.vs() ? rootFolder : Fi.ExtractRoot(SysFoFi.AppExe));
            if (di == null)
            {
                return "";
            }
            var s = di.C1 < WarningCoefDrvLowSpace
                        ? $"{"Οριακός χώρος στο δίσκο".ToEn("Low disk space")} | {di.C1*100:N2}% | {di.C2:N1} {BitBytes.BitTools.BitUnitToStr(BitBytes.BitUnit.Gigabyte, true)}"
                        : "";

            Msgs.Mbox(s, showMsg, MessageBoxIcon.Exclamation);

            return s;
        }

        public static ColsOf<decimal, long, long> DrvFreeSpaceInfo(string rootFolder, bool asGB = true)
        {
            try
            {
                // Names are matched exactly, so rootFolder must be a drive root as DriveInfo.Name
                // gives it, such as C:\; anything else yields null.
                var di = DriveInfo.GetDrives().Where(x => x.Name == rootFolder).Select(x => new {x.AvailableFreeSpace, x.TotalSize}).FirstOrDefault();
                if (di == null)
                {
                    return null;
                }

                // Dividing by 1073741824 (1024³) gives whole gigabytes, truncated: 1610612736
                // bytes gives 1.
                var availableFreeSpace = asGB ? di.AvailableFreeSpace/1073741824 : di.AvailableFreeSpace;
                var totalSize = asGB ? di.TotalSize/1073741824 : di.TotalSize;

                // The ratio uses raw bytes, so the gigabyte truncation does not affect it.
                return new ColsOf<decimal, long, long>((decimal)di.AvailableFreeSpace / di.TotalSize, availableFreeSpace, totalSize);
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion Methods
    }
}
