/*
 * Static helpers for single files: zipping and unzipping through ZipEng, running an external UnRAR
 * program, splitting paths into parts, checks for existence, read access and path length, copy,
 * move and delete, text reading and writing, line trimming and a text search across folders. Many
 * methods report through a string that is null (or "") on success and holds a message otherwise;
 * CopyWithMbox and DeleteWithMbox pass that message to Msgs.Mbox and turn it into a bool. CopyMove
 * chains Exists, Fo.Create and DeleteWithMbox in a fixed order before it copies or moves anything.
 * TextWrite, and the line-trimming methods and DummyFile that use it, all run their writes through
 * one shared static LockedExecution.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.Encryption;
using TORVITRA.Core.Proc;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.Zips;

namespace TORVITRA.Core.FoFi
{
    public static class Fi
    {
        /// <summary>
        /// zipFilename with strLeftn = ExtractFolder(zipFilename)
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="zipFilename"></param>
        /// <param name="pwd"></param>
        /// <param name="comments"></param>
        /// <param name="compressLevel"></param>
        /// <param name="historyZipFi"></param>
        public static void Zip(string filename, string zipFilename, string pwd = null, string comments = null, byte compressLevel = 9, byte? historyZipFi = null)
        {
            // Every option is set on the ZipEng initializer before ZipFile runs, so the defaults
            // (level 9, no password, no comment, null historyZipFi) reach the engine unchanged.
            new ZipEng { HistoryZipFi = historyZipFi, ZipFileName = zipFilename, Pwd = pwd, CompressionLevel = compressLevel, Comments = comments }.ZipFile(filename);
        }

        /// <summary>
        /// zipFilename with strLeftn = ExtractFolder(zipFilename)
        /// </summary>
        /// <param name="fileNames"></param>
        /// <param name="zipFilename"></param>
        /// <param name="pwd"></param>
        /// <param name="comments"></param>
        /// <param name="compressLevel"></param>
        /// <param name="historyZipFi"></param>
        public static void Zip(IEnumerable<string> fileNames, string zipFilename, string pwd = null, string comments = null, byte compressLevel = 9, byte? historyZipFi = null)
        {
            // Same as the single-file overload, except that the whole sequence of names goes to
            // ZipFiles in a single call.
            new ZipEng { HistoryZipFi = historyZipFi, ZipFileName = zipFilename, Pwd = pwd, CompressionLevel = compressLevel, Comments = comments }.ZipFiles(fileNames);
        }

        /// <summary>
        /// toFolder = "" for current folder
        /// If toFolders is not exists then is created
		    /// If File.Exists(toFolder & this.FileName) >> ovewritte
        /// </summary>
        /// <param name="zipFilename"></param>
        /// <param name="toFolder"></param>
        /// <param name="pwd"></param>
        public static bool UnZip(string zipFilename, string toFolder, string pwd = null)
        {
            // Only the archive name and password are set; the bool comes straight from
            // ZipEng.Unzip.
            return new ZipEng { ZipFileName = zipFilename, Pwd = pwd }.Unzip(toFolder);
        }
        public static string UnRar(string rarFilename, string toFolder, string pwd = null, bool overwriteFiles = false, bool wWait = true)
        {
            // Only this fixed install path is checked; when it is absent a not-found message is
            // returned and no process is started.
            if (!Exists(@"C:\Program Files\WinRAR\UnRAR.exe"))
            {
                return TxtTools.FileNotFoundTxt(@"C:\Program Files\WinRAR\UnRAR.exe");
            }

            using (Process unRarPr = new Process())
            {
                unRarPr.StartInfo.CreateNoWindow = true;
                unRarPr.StartInfo.UseShellExecute = false;
                unRarPr.StartInfo.FileName = @"C:\Program Files\WinRAR\UnRAR.exe";
                // Builds the UnRAR command line: "e", then " -o+" only when overwriteFiles is set,
                // then "-p" with pwd appended directly, then the archive and target folder, each
                // wrapped in TxtTools.dq. For example, overwriteFiles true and pwd "x" give "e -o+
                // -px" followed by the two wrapped paths; a null pwd leaves a bare "-p".
                unRarPr.StartInfo.Arguments = "e" + (overwriteFiles ? " -o+" : "") + " -p" + pwd +
                                              " " + TxtTools.dq + rarFilename + TxtTools.dq + " " + TxtTools.dq +
                                              toFolder + TxtTools.dq;
                // Process.Start returns false when no new process was started, and this is
                // reported as a message instead of an exception.
                if (!unRarPr.Start())
                {
                    return @"UnRar not started [C:\Program Files\WinRAR\UnRAR.exe]";
                }

                // With wWait false the method returns as soon as the process has started, so the
                // caller cannot know whether extraction finished.
                if (wWait)
                {
                    unRarPr.WaitForExit();
                }

                // The exit code is not read; null only means the process started and, when waited
                // on, exited.
                return null;
            }
        }

        /// <summary>
        /// if !vs(filename) then null
        /// </summary>
        /// <param name="filename"></param>
        public static string ExtractRoot(string filename)
        {
            // Guarded by VsX.vs so that empty input gives null instead of reaching
            // Path.GetPathRoot.
            return VsX.vs(filename) ? System.IO.Path.GetPathRoot(filename) : null;
        }

        /// <summary>
        /// if !vs(filename) then null
        /// </summary>
        /// <param name="filename"></param>
        public static string ExtractFile(string filename)
        {
            // Path.GetFileName keeps the extension, e.g. "C:\a\b.txt" gives "b.txt".
            return VsX.vs(filename) ? System.IO.Path.GetFileName(filename) : null;
        }

        /// <summary>
        /// included "."
        /// if !vs(filename) then null
        /// </summary>
        /// <param name="filename"></param>
        public static string ExtractExt(string filename)
        {
            // "C:\a\b.txt" gives ".txt"; a name without an extension gives "".
            return VsX.vs(filename) ? System.IO.Path.GetExtension(filename) : null;
        }

        /// <summary>
        /// if !vs(filename) then null
        /// </summary>
        /// <param name="filename"></param>
        public static string ExtractFileXext(string filename)
        {
            // "C:\a\b.txt" gives "b".
            return VsX.vs(filename) ? System.IO.Path.GetFileNameWithoutExtension(filename) : null;
        }

        public static string ExtractFolder(string filename)
        {
            // The directory part, or null for input that fails VsX.vs, is always passed through
            // Fo.FoFixer(…, true, false), so callers get the FoFixer form rather than the raw
            // Path.GetDirectoryName result.
            return Fo.FoFixer(VsX.vs(filename) ? System.IO.Path.GetDirectoryName(filename) : null, true, false);
        }

        public static string ExtFilterFromFile(string file)
        {
            // Names that fail VsX.nvs fall back to the AppsCnsts.FltTxtExt filter.
            if (VsX.nvs(file))
            {
                return AppsCnsts.FltTxtExt;
            }

            file = ExtractExt(file);

            // Drops the leading dot with StrTools.Right(file, Length - 1) and capitalises the
            // rest, so "r.csv" yields the filter text "<Csv> files (.csv) | *.csv", the first part
            // in whatever form StrTools.UpCaseStart returns.
            return StrTools.UpCaseStart(StrTools.Right(file, file.Length - 1), true, true) + @" files (" + file + @") | *" + file;
        }

        /// <summary>
        /// file.newExt
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="newExt"></param>
        public static string ChangeExt(string filename, string newExt)
        {
            // Joins the three parts with no separator or dot of its own, so newExt must carry its
            // dot and the folder text from ExtractFolder must already end where the name begins.
            return @"" + ExtractFolder(filename) + ExtractFileXext(filename) + newExt;
        }

        public static bool ExistsLL(string filename)
        {
            // Short-circuits in order: the lock and length checks run only for a file that exists,
            // and the result is true only when all three pass.
            return Exists(filename) && !IsLocked(filename) && !IsToLong(filename);
        }
        /// <summary>
        /// checks if "" or spaces.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="wNotFoundMsg"></param>
        /// <param name="wAccessRights"></param>
        public static bool Exists(string filename, bool wNotFoundMsg = false, bool wAccessRights = false, string descr = "")
        {
            // VsX.vs runs first so that File.Exists is never called with an empty name.
            var exists = VsX.vs(filename) && File.Exists(filename);

            // Msgs.FileNotFoundMsg is called on every check; the second argument is true only when
            // the file is missing and wNotFoundMsg was asked for.
            Msgs.FileNotFoundMsg(filename, !exists && wNotFoundMsg, wAccessRights, descr);

            return exists;
        }

        /// <summary>
        /// return "" if all exists
        /// </summary>
        /// <param name="filenames"></param>
        /// <param name="sep"></param>
        public static string ExistsMany(IEnumerable<string> filenames, string sep = "\r\n\r\n")
        {
            // Each name is checked with Exists using its defaults, so no message is shown per
            // file.
            List<string> notFound = filenames.Where(f => !Exists(f)).ToList();

            // Returns "" when every file exists; otherwise the missing names are joined with sep,
            // the plural flag is set when more than one is missing, and the brackets in the
            // produced text are replaced.
            return notFound.Any() ? TxtTools.FileNotFoundTxt(notFound.ToStrs(sep), false, "", notFound.Count > 1).Replc("[", ":\r\n\r\n").Replc("]", "") : "";
        }

        /// <summary>
        /// old
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="newfileName"></param>
        public static void Rename(string filename, string newfileName)
        {
            // File.Move throws if newfileName already exists or the source is missing; nothing is
            // caught here.
            File.Move(filename, newfileName);
        }

        public static void DummyFile(string filename, int bytes, bool fromLoremIpsum = false)
        {
            if (fromLoremIpsum)
            {
                // With bytes = 2500, bytesA = 2 and bytesB = 452: the first write replaces the
                // file with LoremIpsum(1024, 2) and the second appends LoremIpsum(452, 1).
                int bytesA = bytes / 1024;
                int bytesB = bytes % 1024;
                Fi.TextWrite(filename, StrTools.LoremIpsum(1024, bytesA), append: false, newLine: false);
                Fi.TextWrite(filename, StrTools.LoremIpsum(bytesB, 1), append: true, newLine: false);
            }
            else
            {
                // Random mode: an array of exactly `bytes` random values is written, replacing any
                // existing file; a negative size throws when the array is created.
                var newFile = new byte[bytes];
                var random = new Random();
                random.NextBytes(newFile);

                File.WriteAllBytes(filename, newFile);
            }
        }

        public static System.IO.FileInfo FileInf(string filename)
        {
            return new System.IO.FileInfo(filename);
        }

        /// <summary>
        /// Uses the Alphaleonis.Win32.Filesystem FileInfo; IsToLong is its only caller and measures
        /// FullName and DirectoryName through it.
        /// </summary>
        private static Alphaleonis.Win32.Filesystem.FileInfo FileInf2(string filename)
        {
            return new Alphaleonis.Win32.Filesystem.FileInfo(filename);
        }

        /// <summary>
        /// in Bytes
        /// </summary>
        /// <param name="filename"></param>
        public static long Size(string filename)
        {
            // FileInfo.Length throws FileNotFoundException for a missing file.
            return FileInf(filename).Length;
        }

        public static string UnvalidFilenameFixer(string filename, string replaceWith = "-")
        {
            // Replaces every character that Path.GetInvalidFileNameChars lists, one after another,
            // then passes the result through TrimxMultiChrs(' '); for example "a:b?.txt" becomes
            // "a-b-.txt".
            return System.IO.Path.GetInvalidFileNameChars().Aggregate(filename, (current, c) => current.Replc(c.ToStr(), replaceWith)).TrimxMultiChrs(' ');
        }

        public static string ExtFixer(string filename, string ext)
        {
            // The EndsWith test is case-sensitive, so ExtFixer("a.TXT", ".txt") returns
            // "a.TXT.txt".
            return !filename.EndsWith(ext) ? filename + ext : filename;
        }

        /// <summary>
        /// if result = "" or the properer combination of "." and " "
        /// </summary>
        public static string ExtKeeper(string ext, string defExt1 = null, string defExt2 = null)
        {
            string extX = ext;
            // The fallback is defExt1 when it passes VsX.vs, otherwise defExt2.
            string extX2 = VsX.vs(defExt1) ? defExt1 : defExt2;
            if (VsX.nvs(extX)) { extX = extX2; }

            // Normalises to one leading dot after Trimx, so "txt", ".txt" and "..txt" all give
            // ".txt".
            extX = @"." + extX.Trimx('.');
            // When only the added dot is left the fallback is used as it stands, without a dot
            // being added, e.g. ext "." with defExt1 "log" gives "log".
            if (extX.Length == 1) { extX = extX2; }
            if (extX != null && extX.All(x => x == '.'))
            {
                extX = extX2;
            }

            // Invalid file-name characters are removed rather than replaced, because replaceWith
            // is "".
            return UnvalidFilenameFixer(extX, "");
        }

        public static string TempFile(string rootFolder = null, bool chkFolder = true, string ext = @".tmp")
        {
            // With chkFolder false the existence test is skipped, so even a null rootFolder goes
            // straight to Fo.FoFixer.
            if (chkFolder && !Fo.Exists(rootFolder))
            {
                rootFolder = AppFoFi.FoAppStaticTemp;
            }

            rootFolder = Fo.FoFixer(rootFolder, true);

            // Only a path is built; no file is created. The GUID from Hasher.NewGuid keeps names
            // distinct, and ext is appended as given.
            return rootFolder + "TempFile_" + Hasher.NewGuid() + ext;
        }

        /// <summary>
        /// old #, new$
        /// </summary>
        /// <param name="file"></param>
        /// <param name="makeOn"></param>
        public static void AttrReadOnly(string file, bool makeOn = true)
        {
            // A missing file is ignored silently.
            if (!Exists(file))
            {
                return;
            }

            // OR sets the ReadOnly bit and AND with its complement clears it, so every other
            // attribute is kept.
            File.SetAttributes(file, makeOn ? File.GetAttributes(file) | FileAttributes.ReadOnly : File.GetAttributes(file) & ~FileAttributes.ReadOnly);
        }

        /// <summary>
        /// old #, new$
        /// </summary>
        /// <param name="file"></param>
        /// <param name="makeOn"></param>
        public static void AttrHide(string file, bool makeOn = false)
        {
            if (!Exists(file))
            {
                return;
            }

            // The default makeOn is false here, so calling AttrHide(file) clears the Hidden bit.
            File.SetAttributes(file, makeOn ? File.GetAttributes(file) | FileAttributes.Hidden : File.GetAttributes(file) & ~FileAttributes.Hidden);
        }

        public static string Copy(string filename, string target, bool overwrite = true, bool targetIsFile = false, bool createTargetFolder = false, bool ifOverwriteSendToRecycler = true)
        {
            // Returns null on success or a message that explains the failure; see CopyMove for the
            // order of checks.
            return CopyMove(false, filename, target, overwrite, targetIsFile, createTargetFolder, ifOverwriteSendToRecycler);
        }

        public static bool CopyWithMbox(string filename, string target, bool overwrite = true, bool targetIsFile = false, bool createTargetFolder = false, bool ifOverwriteSendToRecycler = true, bool wMsg = true)
        {
            var errmsg = Copy(filename, target, overwrite, targetIsFile, createTargetFolder, ifOverwriteSendToRecycler);
            Msgs.Mbox(errmsg, wMsg);
            // Msgs.Mbox receives the message and wMsg; true means Copy returned text that fails
            // vs, i.e. no error.
            return !errmsg.vs();
        }

        public static string Move(string filename, string target, bool overwrite = true, bool targetIsFile = false, bool createTargetFolder = false, bool ifOverwriteSendToRecycler = true)
        {
            return CopyMove(true, filename, target, overwrite, targetIsFile, createTargetFolder, ifOverwriteSendToRecycler);
        }

        private static string CopyMove(bool asMove, string filename, string target, bool overWrite, bool targetIsFile, bool createTargetFolder, bool ifOverWriteSendToRecycler)
        {
            // Input checks come first and return a localised message from TxtTools.ToEn instead of
            // throwing.
            if (VsX.nvs(filename)) { return TxtTools.ToEn(@"Δεν ορίσατε πηγαίο αρχείο", @"You did not specify a source file"); }
            if (VsX.nvs(target))
            {
                return TxtTools.ToEn(@"Δεν ορίσατε φάκελο προορισμού", @"You did not specify a destination folder");
            }

            // A folder target is normalised by Fo.FoFixer; a file target is used verbatim.
            if (!targetIsFile) { target = Fo.FoFixer(target, true); }
            // Copying or moving into the file's own folder is refused; with targetIsFile the
            // comparison is against the whole target path.
            if (ExtractFolder(filename).AreEqual(target))
            {
                return "Ο πηγαίος φάκελος είναι ίδιος με το φάκελο προορισμού:" +
                           "\r\nΑρχείο: " + filename +
                           "\r\nΠηγαίος φάκελος: " + ExtractFolder(filename) +
                           "\r\nΦάκελος προορισμού: " + target;
            }
            // For a folder target the source file name is appended, e.g. "C:\a\x.txt" to "D:\b"
            // gives the FoFixer form of "D:\b" plus "x.txt"; for a file target the null adds
            // nothing.
            string newFile = target + (targetIsFile ? null : ExtractFile(filename));
            if (createTargetFolder)
            {
                // The target folder is created before the source is checked, so it can be left
                // behind even when the source is missing.
                Fo.Create(ExtractFolder(newFile));
            }

            if (!Exists(filename))
            {
                return "Το πηγαίο αρχείο" + "\r\n" + filename + "\r\n" + "δεν βρέθηκε";
            }

            // Without overwrite an existing target is an error; with overwrite it is deleted
            // first, optionally to the recycler, and Delete reports success for a target that does
            // not exist.
            if (!overWrite)
            {
                if (Exists(newFile))
                {
                    return "Το αρχείο προορισμού" + "\r\n" + newFile + "\r\n" + "υπάρχει";
                }
            }
            else
            {
                if (!DeleteWithMbox(newFile, wMsg: false, sendToRecycler: ifOverWriteSendToRecycler))
                {
                    return "Το αρχείο προορισμού" + "\r\n" + newFile + "\r\n" + "δεν μπορεί να διαγραφεί ώστε να αντικατασταθεί";
                }
            }

            // File.Move and File.Copy exceptions are not caught and reach the caller.
            if (asMove)
            {
                File.Move(filename, newFile);
            }
            else
            {
                File.Copy(filename, newFile, overWrite);
            }

            // Success is judged only by the target existing afterwards; null means done.
            return !Exists(newFile) ? "Το αρχείο:" + "\r\n" + filename + "\r\n" + "δεν αντιγράφηκε" + "\r\n" +
                       "Αρχείο προορισμού:" + "\r\n" + newFile : (string)null;
        }

        public static bool DeleteWithMbox(string filename, bool wMsg = true, bool sendToRecycler = true)
        {
            var errMsg = Delete(filename, sendToRecycler);
            Msgs.Mbox(errMsg, wMsg);
            // True when Delete returned no message, i.e. the file is gone or never existed.
            return VsX.nvs(errMsg);
        }

        public static string Delete(string filename, bool sendToRecycler = true)
        {
            // Null input and missing files both count as success.
            if (!VsX.vs(filename)) { return null; }
            if (!Exists(filename)) { return null; }

            string errMsg = null;

            if (sendToRecycler)
            {
                try
                {
                    // A failed recycler attempt is only recorded; the plain delete below still
                    // runs.
                    Recycler.DeleteFileOrFolder(filename);
                }
                catch (Exception ex)
                {
                    ErrHnd.RecErr(ex);
                }
            }

            try
            {
                // Checked again because the recycler step may already have removed the file.
                if (Exists(filename))
                {
                    File.Delete(filename);
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ErrHnd.RecErr(ex);
            }

            // Null only when no exception occurred and the file no longer exists; otherwise the
            // TxtTools text includes any exception message.
            return VsX.nvs(errMsg) && !Exists(filename) ? null : TxtTools.FileNotDeletedTxt(filename, errMsg);
        }

        /// <summary>
        /// old
        /// </summary>
        public static void DeleteMany(string folder, string searchPattern, bool sendToRecycler = true, bool incFolders = false, bool incHiddens = false, List<string> excluded = null)
        {
            // Fo.FoldersItems applies the folder, hidden, pattern and exclusion options; each item
            // is deleted independently and its result is discarded.
            foreach (var i in Fo.FoldersItems(folder, incFolders, incHiddens, searchPattern, excluded))
            {
                Delete(i.ItemFullName, sendToRecycler);
            }
        }

        public static string LogFile(string ext = @".txt")
        {
            // Returns a desktop path stamped with ToX.ToUni(DateTime.Now); the file itself is not
            // created.
            return SysFoFi.FoDesktop + @"Log_" + ToX.ToUni(DateTime.Now) + ext;
        }

        public static void TextWrite(string filename, string content, bool append = true, bool newLine = true, System.Text.Encoding enc = null, bool allowEmptyContent = false)
        {
            // Every write goes through the single static twle instance, so callers never enter
            // TextWriteX directly.
            twle.Run(() => TextWriteX(filename, content, append, newLine, enc, allowEmptyContent));
        }

        private static readonly LockedExecution twle = new LockedExecution();

        private static void TextWriteX(string filename, string content, bool append, bool newLine, System.Text.Encoding enc = null, bool allowEmptyContent = false)
        {
            // An empty name, or empty content unless allowEmptyContent is set, returns without
            // touching the file.
            if (VsX.nvs(filename) || (!allowEmptyContent && VsX.nvs(content))) { return; }
            // FileMode.Create truncates an existing file; Append adds at its end. With no
            // encoding, StreamWriter uses UTF-8.
            using (var fs = new FileStream(filename, append ? FileMode.Append : FileMode.Create, FileAccess.Write))
            using (var sw = enc == null ? new StreamWriter(fs) : new StreamWriter(fs, enc))
            {
                if (newLine)
                {
                    sw.WriteLine(content);
                }
                else
                {
                    sw.Write(content);
                }

                sw.Close();
            }
        }

        /// <summary>
        /// "" if no found
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="readFistLine"></param>
        /// <param name="enc"></param>
        public static string TextRead(string filename, bool readFistLine = false, System.Text.Encoding enc = null)
        {
            // Returns "" rather than null for a missing file; with readFistLine on an empty file,
            // ReadLine gives null.
            if (VsX.nvs(filename) || !Exists(filename)) { return ""; }

            using (var fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            using (var sr = enc == null ? new StreamReader(fs) : new StreamReader(fs, enc))
            {
                return readFistLine ? sr.ReadLine() : sr.ReadToEnd();
            }
        }

        public static IEnumerable<string> TextRead2List(string filename, System.Text.Encoding enc = null)
        {
            // Unlike TextRead, File.ReadAllLines throws when the file is missing.
            return enc != null ? File.ReadAllLines(filename, enc).ToList() : File.ReadAllLines(filename).ToList();
        }

        public static void TrimUpLines(string filename, int skip, bool wNewLine = false, System.Text.Encoding enc = null)
        {
            TextWrite(filename, TextRead2List(filename, enc).Skip(skip).ToStrs("\r\n", null, true), false, wNewLine, enc);
        }

        /// <summary>
        /// false if there are no lines or lines &lt;= skip
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="skip"></param>
        /// <param name="wNewLine"></param>
        /// <param name="enc"></param>
        public static bool TrimDownLines(string filename, int skip, bool wNewLine = false, System.Text.Encoding enc = null)
        {
            var rLines = TextRead2List(filename, enc);
            // TextRead2List returns a List, so the cast normally succeeds and no second copy is
            // made.
            var rLines2 = rLines as IList<string> ?? rLines.ToList();
            int lines = rLines2.Count;
            // With 3 lines and skip 3 the method returns false and leaves the file as it is; with
            // skip 1 the first two lines are rewritten.
            if (lines == 0 || lines - skip <= 0)
            {
                return false;
            }

            TextWrite(filename, rLines2.Take(lines - skip).ToStrs("\r\n", null, true), false, wNewLine, enc);

            return true;
        }

        public static void RemoveEmptyLines(string filename, System.Text.Encoding enc = null)
        {
            var rLines = TextRead2List(filename, enc).ToList();
            // Which lines count as empty is decided by nvs; the rest are rewritten with no
            // trailing newline.
            rLines.RemoveAll(x => x.nvs());

            TextWrite(filename, rLines.ToStrs("\r\n", null, false), false, false, enc);
        }

        public static bool? IsFile(string filename) //true = file, false = folder, null => error
        {
            // Null when the path is too long or, unless it is a folder, cannot be opened for
            // reading; only otherwise are the attributes read.
            return IsToLong(filename) || (!Directory.Exists(filename) && IsLocked(filename)) ? (bool?)null : !File.GetAttributes(filename).HasFlag(FileAttributes.Directory);
        }

        public static bool IsLocked(string filename)
        {
            try
            {
                // Any failure to open for reading with FileShare.Read counts as locked, including
                // a missing file, a folder or denied access.
                FileInf(filename).Open(FileMode.Open, FileAccess.Read, FileShare.Read).Close();
                return false;
            }
            catch
            {
                return true;
            }
        }

        public static bool IsToLong(string filename)
        {
            try
            {
                var fi = FileInf2(filename);
                // 260 and 248 are the classic Windows MAX_PATH limits for a full path and for its
                // directory; any exception while building the info is also reported as too long.
                return fi.FullName.Length >= 260 || fi.DirectoryName.Length >= 248;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Μου δίνει το λόγο που το αρχείο δεν είναι προσβάσιμο αλλιώς null
        /// </summary>
        public static string FiChecker(string fi)
        {
            try
            {
                // The checks run in order and the first one that fails gives the message; the
                // lock check applies only to a file that exists.
                if (Exists(fi) && IsLocked(fi))
                {
                    return TxtTools.FileIsLockedTxt(fi);
                }

                if (IsToLong(fi))
                {
                    return TxtTools.FileIsToLongTxt(fi);
                }

                // Reached only when the file is neither locked nor too long; null means every
                // check passed.
                return !Exists(fi) ? TxtTools.FileNotFoundTxt(fi, true) : null;
            }
            catch (Exception ex)
            {
                // Exceptions are turned into text, so the caller always gets a string result
                // instead of an exception.
                return ToX.ToStr(ex);
            }
        }

        /// <summary>
        /// Μου δίνει το λόγο που το αρχείο δεν είναι προσβάσιμο αλλιώς null
        /// </summary>
        public static string FiChecker(List<string> fis, bool wErr = true, bool wOk = true, bool wMsg = true)
        {
            // An empty list gives null without calling Msgs.
            if (fis.nvs()) { return null; }

            // Each file goes through the single-file FiChecker; nulls (accessible files) are
            // dropped before the list of problems and the three flags go to Msgs.ErrsMsgs.
            return Msgs.ErrsMsgs(fis.Select(FiChecker).Where(e => e != null).ToList(), wErr, wOk, wMsg);
        }

        public static IEnumerable<(string, int, string)> FilesInStr(IEnumerable<string> fos, string what, string searchPattern = @"*.*", List<string> excluded = null)
        {
            var fis = new List<FoItem>();
            var rets = new List<(string, int, string)>();

            foreach (string foldr in fos)
            {
                // Items from all folders are gathered first, with the same pattern and exclusions
                // applied to each folder.
                fis.AddRange(Fo.FoldersItems(foldr, excluded: excluded, searchPattern: searchPattern));
            }


            foreach (FoItem foI in fis)
            {
                string content = TextRead(foI.ItemFullName);
                // Each file is read in full as text; an InStr result of 0 skips the whole file
                // before it is split into lines.
                if (content.InStr(what) == 0)
                {
                    continue;
                }

                // Line numbers start at 1 and are split on "\r\n"; CountArgs is evaluated again on
                // every pass of the loop.
                for (int i = 1; i <= content.CountArgs("\r\n"); i++)
                {
                    string line = content.GetArg(i, "\r\n");
                    if (line.InStr(what) == 0)
                    {
                        continue;
                    }

                    rets.Add((foI.ItemFullName, i, line));
                }
            }

            // Tuples are (file path, line number, line text) and are sorted by line text, so hits
            // from different files are interleaved.
            return rets.OrderBy(x => x.Item3);
        }
    }
}
