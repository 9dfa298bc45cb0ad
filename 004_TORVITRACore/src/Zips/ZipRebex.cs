using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Rebex.IO;
using Rebex.IO.Compression;
using TORVITRA.Core.ABC;
using TORVITRA.Core.FoFi;

namespace TORVITRA.Core.Zips
{
    /// <summary>
    /// The zip engine on Rebex ZIP. Entries are encrypted with AES-256 when there is a password. The archive is
    /// written in one pass, so BatchProcessing changes nothing; it is never split (SpanningSize is not used).
    /// </summary>
    public class ZipRebex : ZipBase
    {
        /// <summary>
        /// Builds the archive from each folder tree, skipping excluded roots and recording scan errors, as ZipICS does.
        /// </summary>
        public override void ZipFolders(IEnumerable<string> folders, string commFo = null, bool incLastFoName = true)
        {
            var lisFo = folders.ToList();
            Write(zip => WalkFolders(lisFo, commFo, incLastFoName, relFo => zip.CreateDirectory(relFo), (relFo, fi) => PutFile(zip, relFo, fi)));
            ZipFinish();
            base.ZipFolders(lisFo, commFo, incLastFoName);
        }

        /// <summary>
        /// Adds the given files to the root of the archive.
        /// </summary>
        public override void ZipFiles(IEnumerable<string> filenames)
        {
            var lisFi = filenames.ToList();
            Write(zip => lisFi.ForEach(fi => AddFile("", fi, (relFo, f) => PutFile(zip, relFo, f))));
            ZipFinish();
            base.ZipFiles(lisFi);
        }

        /// <summary>
        /// Extracts the archive into the folder; a failing entry is recorded in ErrMsgs and skipped. False when the
        /// archive can't be read or there is any error.
        /// </summary>
        public override bool Unzip(string outFolder) => UnzipInto(outFolder, root =>
        {
            using var zip = new ZipArchive(Fo.FoFixer(ZipFileName, false, false), ArchiveOpenMode.Open) { Password = Pwd };
            zip.ProblemDetected += (_, e) =>
            {
                ErrMsgs.Add(e.Exception.Message);
                e.Skip();
            };
            zip.ExtractAll(root, ReplaceExistingFilesWhenUnzip ? ActionOnExistingFiles.OverwriteAll : ActionOnExistingFiles.ThrowException);
        });

        /// <summary>
        /// Opens the archive (a new one unless DeleteZipIfExists is off), lets fill run and saves it. The archive's
        /// name is fixed by FoFixer first, so a name written with "\" is the same file on every system.
        /// </summary>
        private void Write(Action<ZipArchive> fill)
        {
            try
            {
                ZipFileName = Fo.FoFixer(ZipFileName, false, false);
                Fo.Create(Path.GetDirectoryName(Path.GetFullPath(ZipFileName)), true);
                using var zip = new ZipArchive(ZipFileName, DeleteZipIfExists ? ArchiveOpenMode.Create : ArchiveOpenMode.OpenOrCreate)
                {
                    Password = Pwd,
                    EncryptionAlgorithm = VsX.vs(Pwd) ? EncryptionAlgorithm.Aes256 : EncryptionAlgorithm.None,
                    CompressionLevel = CompressionLevel switch { 0 => 0, 1 => 1, 2 => 6, _ => 9 }
                };
                if (VsX.vs(Comments))
                    zip.Comment = Comments;
                fill(zip);
                zip.Save();
            }
            catch (Exception z2)
            {
                ErrMsgs.Add(z2.Message);
            }
        }

        /// <summary>
        /// Puts the file in the archive, under its folder in the archive.
        /// </summary>
        private static void PutFile(ZipArchive zip, string relFo, string fi) => zip.AddFile(fi, Path.Combine(relFo, Path.GetFileName(fi)));
    }
}
