using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using TORVITRA.Core.ABC;
using TORVITRA.Core.FoFi;
using SzZipFile = ICSharpCode.SharpZipLib.Zip.ZipFile;

namespace TORVITRA.Core.Zips
{
    /// <summary>
    /// The zip engine on ICSharpCode's SharpZipLib. It writes the archive in one pass to the temp folder and then puts
    /// it in place, so BatchProcessing changes nothing and a failed run leaves the old archive as it was. Entries are
    /// encrypted with AES-256 when there is a password; names and the comment are kept in UTF-8. One archive is
    /// written, never split (SpanningSize is not used).
    /// </summary>
    public class ZipICS : ZipBase
    {
        private static readonly StringCodec Codec = StringCodec.Default.WithZipArchiveCommentEncoding(Encoding.UTF8);

        /// <summary>
        /// Builds the archive from each folder tree, skipping excluded roots and recording scan errors, as ZipXceed does.
        /// </summary>
        public override void ZipFolders(IEnumerable<string> folders, string commFo = null, bool incLastFoName = true)
        {
            var lisFo = folders.ToList();
            Write(zip => WalkFolders(lisFo, commFo, incLastFoName, zip.Folder, (relFo, fi) => PutFile(zip, relFo, fi)));
            ZipFinish();
            base.ZipFolders(lisFo, commFo, incLastFoName);
        }

        /// <summary>
        /// Adds the given files to the root of the archive.
        /// </summary>
        public override void ZipFiles(IEnumerable<string> filenames)
        {
            var lisFi = filenames.ToList();
            Write(zip =>
            {
                foreach (var fi in lisFi)
                {
                    AddFile("", fi, (relFo, f) => PutFile(zip, relFo, f));
                }
            });
            ZipFinish();
            base.ZipFiles(lisFi);
        }

        /// <summary>
        /// Extracts the archive (files and sub-folders) into the folder; a failing entry is recorded in ErrMsgs and
        /// skipped. False when the folder is missing, the archive can't be read, or there is any error.
        /// </summary>
        public override bool Unzip(string outFolder) => UnzipInto(outFolder, root =>
        {
            Fo.Create(root, true);
            using var zip = OpenRead(ZipFileName);
            foreach (ZipEntry entry in zip)
            {
                try
                {
                    var parts = ZipParts(entry.Name);
                    if (parts.Length == 0)
                        continue;
                    if (parts.Contains(".."))
                        throw new IOException("The entry leads out of the target folder: " + entry.Name);
                    var target = Path.Combine(new[] { root }.Concat(parts).ToArray());
                    if (entry.IsDirectory)
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    if (File.Exists(target) && !ReplaceExistingFilesWhenUnzip)
                        throw new IOException(TxtTools.FileTxt(false) + " " + target + ": " + "υπάρχει ήδη".ToEn("already exists"));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    using (var input = zip.GetInputStream(entry))
                    using (var output = new FileStream(target, FileMode.Create, FileAccess.Write))
                    {
                        input.CopyTo(output);
                    }
                    File.SetLastWriteTime(target, entry.DateTime);
                }
                catch (Exception z1)
                {
                    ErrMsgs.Add(z1.Message);
                }
            }
        });

        #region Writing

        /// <summary>
        /// Opens the new archive in the temp folder, lets fill run, adds what the old archive holds when it is kept
        /// (DeleteZipIfExists false), and puts the archive in the place of ZipFileName.
        /// </summary>
        private void Write(Action<Writer> fill)
        {
            var temp = Path.Combine(GetTempFolder(), "~zi" + Guid.NewGuid().ToString("N") + ".tmp");
            try
            {
                Fo.Create(GetTempFolder(), true);
                var keep = !DeleteZipIfExists && File.Exists(ZipFileName) && new FileInfo(ZipFileName).Length > 0;
                var comment = Comments ?? "";
                using (var old = keep ? OpenRead(ZipFileName) : null)
                using (var zos = new ZipOutputStream(new FileStream(temp, FileMode.CreateNew, FileAccess.ReadWrite), Codec))
                {
                    zos.IsStreamOwner = true;
                    zos.UseZip64 = UseZip64.Dynamic;
                    var zip = new Writer(zos, Pwd);
                    fill(zip);
                    if (old != null)
                    {
                        // What the old archive holds comes after the new items, which take the place of those of
                        // the same name.
                        comment = VsX.vs(Comments) ? Comments : old.ZipFileComment ?? "";
                        zip.CopyFrom(old);
                    }
                    zos.SetComment(comment);
                    zos.Finish();
                }
                if (File.Exists(ZipFileName))
                    File.Delete(ZipFileName);
                Fo.Create(Path.GetDirectoryName(Path.GetFullPath(ZipFileName)), true);
                File.Copy(temp, ZipFileName);
            }
            catch (Exception z3)
            {
                ErrMsgs.Add(z3.Message);
            }
            finally
            {
                if (File.Exists(temp))
                    File.Delete(temp);
            }
        }

        /// <summary>
        /// Puts the file in the archive, under its folder in the archive, at the deflate level of CompressionLevel.
        /// </summary>
        private void PutFile(Writer zip, string relFo, string fi) => zip.File(relFo, fi, GetLevel(CompressionLevel));

        private SzZipFile OpenRead(string zipFileName)
        {
            var zip = new SzZipFile(zipFileName, Codec);
            if (VsX.vs(Pwd))
                zip.Password = Pwd;
            return zip;
        }

        /// <summary>
        /// Maps 0 to 3 as ZipXceed does (none, lowest, normal, highest) onto deflate levels.
        /// </summary>
        private static int GetLevel(byte cl) => cl switch
        {
            0 => 0,
            1 => 1,
            2 => 6,
            _ => 9
        };

        private static string[] ZipParts(string path) =>
            (path ?? "").Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries).Where(p => p != ".").ToArray();

        /// <summary>
        /// The archive being written: each folder entry once, and a file whose name is already in it is an error.
        /// </summary>
        private sealed class Writer
        {
            private readonly ZipOutputStream zos;
            private readonly string pwd;
            private readonly HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            internal Writer(ZipOutputStream zos, string pwd)
            {
                this.zos = zos;
                this.pwd = VsX.vs(pwd) ? pwd : null;
            }

            internal void Folder(string relFo)
            {
                var parts = ZipParts(relFo);
                for (var i = 1; i <= parts.Length; i++)
                {
                    var name = string.Join("/", parts.Take(i)) + "/";
                    if (!names.Add(name))
                        continue;
                    zos.Password = null;
                    zos.PutNextEntry(new ZipEntry(name) { DateTime = DateTime.Now, IsUnicodeText = true, CompressionMethod = CompressionMethod.Stored, Size = 0 });
                    zos.CloseEntry();
                }
            }

            internal void File(string relFo, string fi, int level)
            {
                var name = string.Join("/", ZipParts(relFo).Concat(ZipParts(Path.GetFileName(fi))));
                if (names.Contains(name))
                    throw new IOException(name + ": " + "υπάρχει ήδη στο αρχείο zip".ToEn("is already in the zip file"));
                // The file is opened before its entry starts, so a file that can't be read leaves no trace.
                using var input = new FileStream(fi, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
                Folder(relFo);
                Put(name, System.IO.File.GetLastWriteTime(fi), level, input);
            }

            /// <summary>
            /// The entries of the archive being replaced that are not in the new one, read with the same password.
            /// </summary>
            internal void CopyFrom(SzZipFile old)
            {
                foreach (ZipEntry entry in old)
                {
                    if (entry.IsDirectory)
                    {
                        Folder(entry.Name);
                        continue;
                    }
                    var name = string.Join("/", ZipParts(entry.Name));
                    if (!names.Contains(name))
                    {
                        using var input = old.GetInputStream(entry);
                        Put(name, entry.DateTime, entry.CompressionMethod == CompressionMethod.Stored ? 0 : 6, input);
                    }
                }
            }

            private void Put(string name, DateTime time, int level, Stream input)
            {
                names.Add(name);
                zos.Password = pwd;
                zos.SetLevel(level);
                zos.PutNextEntry(new ZipEntry(name)
                {
                    DateTime = time,
                    IsUnicodeText = true,
                    CompressionMethod = level == 0 ? CompressionMethod.Stored : CompressionMethod.Deflated,
                    AESKeySize = pwd != null ? 256 : 0
                });
                input.CopyTo(zos);
                zos.CloseEntry();
            }
        }

        #endregion
    }
}
