using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORVITRA.Core.ABC;
using TORVITRA.Core.FoFi;

namespace TORVITRA.Core.Zips
{
    /// <summary>
    /// What every zip engine shares: the archive settings, the excluded paths, the counts and sizes of what was
    /// zipped, the error messages of a run and its events. An engine (ZipXceed, ZipICS, ZipRebex) does the zipping in
    /// its overrides (ZipICS and ZipRebex walk the folders with WalkFolders) and then calls the base, which closes
    /// the run.
    /// </summary>
    public abstract class ZipBase
    {
        #region Settings

        public string ZipFileName { get; set; }

        /// <summary>
        /// Nothing (null or blank) for an archive without password.
        /// </summary>
        public string Pwd { get; set; }

        public string Comments { get; set; }

        /// <summary>
        /// 0 none, 1 lowest, 2 normal, 3 and above highest.
        /// </summary>
        public byte CompressionLevel { get; set; } = 2;

        /// <summary>
        /// The size of each part of a split archive in gigabytes; 0 writes one archive.
        /// </summary>
        public long SpanningSize { get; set; }

        /// <summary>
        /// A folder (with write permission) for the temporary files of the engine; nothing for the system's.
        /// </summary>
        public string TempFolder { get; set; }

        /// <summary>
        /// The archive is written once at the end of a run instead of after every item.
        /// </summary>
        public bool BatchProcessing { get; set; } = true;

        /// <summary>
        /// The items of a folder are zipped in the order of their full names, else in the order they are found.
        /// </summary>
        public bool OrderByFoFi { get; set; }

        public bool DeleteZipIfExists { get; set; } = true;

        public bool ReplaceExistingFilesWhenUnzip { get; set; } = true;

        /// <summary>
        /// The sizes of the files zipped are added up in UncompressedSize.
        /// </summary>
        public bool ΜeasurementUncompressedSize { get; set; } = true;

        #endregion

        #region Excluded paths

        /// <summary>
        /// Folders and files left out of the archive (with all that is under them), fixed by Fo.FoFixer.
        /// </summary>
        public List<string> Excluded { get; } = new List<string>();

        public void ExcludedAdd(IEnumerable<string> excluded)
        {
            foreach (var ex in (excluded ?? Enumerable.Empty<string>()).Where(VsX.vs).Select(x => Fo.FoFixer(x, false)))
            {
                if (!Excluded.Contains(ex, StringComparer.OrdinalIgnoreCase))
                    Excluded.Add(ex);
            }
        }

        #endregion

        #region Counts, sizes and messages

        /// <summary>
        /// The folders zipped since the engine was made (every root and folder; a common folder once per run).
        /// </summary>
        public int CountOfFolders { get; set; }

        /// <summary>
        /// The files zipped since the engine was made.
        /// </summary>
        public int CountOfFiles { get; set; }

        /// <summary>
        /// In bytes, the files zipped since the engine was made (when ΜeasurementUncompressedSize).
        /// </summary>
        public long UncompressedSize { get; set; }

        /// <summary>
        /// In bytes, the archives written since the engine was made.
        /// </summary>
        public long CompressedSize { get; set; }

        /// <summary>
        /// The errors of the items that were skipped and of the runs that failed; the caller clears them.
        /// </summary>
        public List<string> ErrMsgs { get; } = new List<string>();

        public List<string> GetErrMsgs() => ErrMsgs;

        #endregion

        #region Events

        /// <summary>
        /// A root folder (one of the folders given) is being zipped.
        /// </summary>
        public virtual event Action<string> NewRootFolder;

        /// <summary>
        /// A folder is being added.
        /// </summary>
        public virtual event Action<string> NewFolder;

        /// <summary>
        /// A file is being added.
        /// </summary>
        public virtual event Action<string> NewFile;

        /// <summary>
        /// A run has ended; the archive is complete.
        /// </summary>
        public event Action<string> Zipped;

        protected void OnNewRootFolder(string fo) => NewRootFolder?.Invoke(fo);

        protected void OnNewFolder(string fo) => NewFolder?.Invoke(fo);

        protected void OnNewFile(string fi) => NewFile?.Invoke(fi);

        #endregion

        #region Zip and unzip

        /// <summary>
        /// The folder the engine writes its temporary files in, fixed by Fo.FoFixer.
        /// </summary>
        public virtual string GetTempFolder() => Fo.FoFixer(VsX.vs(TempFolder) ? TempFolder : Path.GetTempPath());

        /// <summary>
        /// Zips the folder tree into ZipFileName, under commFo (a folder in the archive) when given; incLastFoName
        /// puts it under its own name.
        /// </summary>
        public void ZipFolder(string folder, string commFo = null, bool incLastFoName = true) => ZipFolders(new[] { folder }, commFo, incLastFoName);

        /// <summary>
        /// Zips the file to the root of ZipFileName.
        /// </summary>
        public void ZipFile(string filename) => ZipFiles(new[] { filename });

        /// <summary>
        /// Zips each folder tree; the engine does the work and then calls this, which ends the run.
        /// </summary>
        public virtual void ZipFolders(IEnumerable<string> folders, string commFo = null, bool incLastFoName = true) => Zipped?.Invoke(ZipFileName);

        /// <summary>
        /// Zips the files to the root of the archive; the engine does the work and then calls this, which ends the run.
        /// </summary>
        public virtual void ZipFiles(IEnumerable<string> filenames) => Zipped?.Invoke(ZipFileName);

        /// <summary>
        /// Extracts the archive into the folder; false on any error (the messages are in ErrMsgs).
        /// </summary>
        public abstract bool Unzip(string outFolder);

        /// <summary>
        /// After the engine has written the archive: its size is counted, and an archive that is missing is an error.
        /// </summary>
        protected void ZipFinish()
        {
            if (VsX.vs(ZipFileName) && File.Exists(ZipFileName))
                CompressedSize += new FileInfo(ZipFileName).Length;
            else
                ErrMsgs.Add(TxtTools.FileNotFoundTxt(ZipFileName));
        }

        /// <summary>
        /// The frame of Unzip for an engine (ZipICS, ZipRebex): a target folder that is nothing is an error; else
        /// extract runs with the folder fixed by Fo.FoFixer and an error it throws is recorded. True when ErrMsgs holds
        /// no error at all.
        /// </summary>
        protected bool UnzipInto(string outFolder, Action<string> extract)
        {
            if (VsX.nvs(outFolder))
            {
                ErrMsgs.Add("Unzip: The target folder is null or empty");
                return false;
            }
            try
            {
                extract(Fo.FoFixer(outFolder));
                return !ErrMsgs.Any();
            }
            catch (Exception z1)
            {
                ErrMsgs.Add(z1.Message);
                return false;
            }
        }

        /// <summary>
        /// The walk of ZipFolders for an engine (ZipICS, ZipRebex): the common folder is counted once, then each root
        /// folder that is not excluded (and its items, in the order of their full names when OrderByFoFi); an item
        /// that could not be scanned is an error message. Each folder is counted and handed to addFolder with its
        /// folder in the archive, each file goes through AddFile to addFile. Without a common folder the roots keep
        /// their own names, so entries of different roots can't collide.
        /// </summary>
        protected void WalkFolders(IEnumerable<string> folders, string commFo, bool incLastFoName, Action<string> addFolder, Action<string, string> addFile)
        {
            if (commFo == null && !incLastFoName)
                incLastFoName = true;
            if (VsX.vs(commFo))
                CountOfFolders++;
            foreach (var fo in folders.Select(x => Fo.FoFixer(x)))
            {
                if (StrTools.InStr(Excluded, fo))
                    continue;
                if (incLastFoName)
                    CountOfFolders++;
                OnNewRootFolder(fo);
                var items = Fo.FoldersItems(fo, true, true, "*.*", Excluded);
                foreach (var item in OrderByFoFi ? items.OrderBy(x => x.ItemFullName) : items)
                {
                    if (item == null)
                        continue;
                    if (VsX.vs(item.ErrMsg))
                        ErrMsgs.Add(item.ErrMsg);
                    else if (item.IsFolder)
                    {
                        CountOfFolders++;
                        OnNewFolder(item.ItemFullName);
                        addFolder(RelFo(fo, item.ItemFullName, true, commFo, incLastFoName));
                    }
                    else
                        AddFile(RelFo(fo, item.ItemFullName, false, commFo, incLastFoName), item.ItemFullName, addFile);
                }
            }
        }

        /// <summary>
        /// Counts the file (its size too, when ΜeasurementUncompressedSize), tells NewFile and hands it to the
        /// engine's add with its folder in the archive; a file that fails is an error message and the run goes on.
        /// </summary>
        protected void AddFile(string relFo, string fi, Action<string, string> add)
        {
            try
            {
                if (ΜeasurementUncompressedSize)
                    UncompressedSize += Fi.Size(fi);
                CountOfFiles++;
                OnNewFile(fi);
                add(relFo, fi);
            }
            catch (Exception z4)
            {
                ErrMsgs.Add(z4.Message);
            }
        }

        /// <summary>
        /// The folder in the archive for an item of the root folder fo: for a folder the folder itself, for a file
        /// the folder it is in. It starts with commFo when given, then the last name of fo when incLastFoName, then
        /// the item's path below fo; the root of the archive is a lone separator.
        /// </summary>
        protected string RelFo(string fo, string itemFullName, bool isFolder, string commFo, bool incLastFoName)
        {
            var root = Fo.FoFixer(fo);
            var item = isFolder ? Fo.FoFixer(itemFullName) : Fo.FoFixer(Path.GetDirectoryName(Fo.FoFixer(itemFullName, false)));
            var below = item.StartsWith(root, StringComparison.OrdinalIgnoreCase) ? item.Substring(root.Length) : "";

            var parts = new List<string>();
            if (VsX.vs(commFo)) parts.Add(commFo);
            if (incLastFoName) parts.Add(root.LastName());
            parts.Add(below);

            var rel = string.Join(Path.DirectorySeparatorChar.ToString(),
                parts.SelectMany(x => Fo.FoFixer(x, false).Split(Path.DirectorySeparatorChar)).Where(VsX.vs));
            return VsX.vs(rel) ? rel : Path.DirectorySeparatorChar.ToString();
        }

        #endregion
    }
}
