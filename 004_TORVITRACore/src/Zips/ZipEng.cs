using System;
using System.Collections.Generic;
using System.IO;

namespace TORVITRA.Core.Zips
{
    /// <summary>
    /// The core's own zip engine, behind Fi.Zip and Fi.UnZip: Xceed's (ZipXceed), the engine the core ships, which
    /// adds the history of archives: before an archive is written again, the earlier ones are kept under numbered
    /// names.
    /// </summary>
    public class ZipEng : ZipXceed
    {
        /// <summary>
        /// How many earlier archives of ZipFileName are kept: name.1.zip the last one, up to name.N.zip the oldest;
        /// null or 0 keeps none (the archive is replaced).
        /// </summary>
        public byte? HistoryZipFi { get; set; }

        public override void ZipFolders(IEnumerable<string> folders, string commFo = null, bool incLastFoName = true)
        {
            KeepHistory();
            base.ZipFolders(folders, commFo, incLastFoName);
        }

        public override void ZipFiles(IEnumerable<string> filenames)
        {
            KeepHistory();
            base.ZipFiles(filenames);
        }

        /// <summary>
        /// Moves each earlier archive one number up (the oldest beyond HistoryZipFi goes) and the archive itself to
        /// number 1. A file that can't be moved is an error message; the zipping goes on.
        /// </summary>
        private void KeepHistory()
        {
            if (HistoryZipFi.GetValueOrDefault() == 0 || VsX.nvs(ZipFileName) || !File.Exists(ZipFileName))
                return;

            try
            {
                var max = HistoryZipFi.Value;
                var oldest = HistoryName(max);
                if (File.Exists(oldest))
                    File.Delete(oldest);
                for (var i = max - 1; i >= 1; i--)
                {
                    if (File.Exists(HistoryName(i)))
                        File.Move(HistoryName(i), HistoryName(i + 1));
                }
                File.Move(ZipFileName, HistoryName(1));
            }
            catch (Exception ex)
            {
                ErrMsgs.Add(ex.Message);
            }
        }

        /// <summary>
        /// backup.zip → backup.3.zip for number 3, in the archive's folder.
        /// </summary>
        private string HistoryName(int number) =>
            Path.Combine(Path.GetDirectoryName(Path.GetFullPath(ZipFileName)), Path.GetFileNameWithoutExtension(ZipFileName) + "." + number + Path.GetExtension(ZipFileName));
    }
}
