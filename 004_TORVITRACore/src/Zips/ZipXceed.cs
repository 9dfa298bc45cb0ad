using System;
using System.Collections.Generic;
using System.Linq;
using TORVITRA.Core.FoFi;
using System.IO;
using Xceed.Compression;
using Xceed.FileSystem;
using Xceed.Zip;

namespace TORVITRA.Core.Zips
{
    /// <summary>
    /// The Zip class takes care of: creating, unzipping and listing the entries of an archive, using Xceed components.
    /// </summary>
    public class ZipXceed : TORVITRA.Core.Zips.ZipBase
    {

        private readonly ZipEvents ZipEvents = new ZipEvents();
        /// <summary>
        /// A new root folder has been created
        /// </summary>
        public override event Action<string> NewRootFolder;
        /// <summary>
        /// A new folder/directory has been created
        /// </summary>
        public override event Action<string> NewFolder;
        /// <summary>
        /// A new file/entry has been created 
        /// </summary>
        public override event Action<string> NewFile;

        /// <summary>
        /// In case we want to use a specific folder (having write permission) to handle temporary files that are created/deleted,
        /// while processing the zip file
        /// </summary>
        public override string GetTempFolder() => Fo.FoFixer(VsX.vs(TempFolder) ? new DiskFolder(TempFolder).FullName : Xceed.Zip.ZipArchive.DefaultTempFolder.FullName);

        /// <summary>
        /// Constructor for Zip
        /// </summary>
        public ZipXceed()
        {

            // We use the Xceed licence
            Xceed.Zip.Licenser.LicenseKey = "<XCEED-LICENSE-KEY>";

            // Treat the an exception that occurs when adding items.
            ZipEvents.ItemException += ItemException;

            // When spanning is used, Xceed.Zip needs to know what to do
            // when a volume must be created.
            ZipEvents.DiskRequired += OnDiskRequired;
        }

        /// <summary>
        /// Builds the archive from each listed folder tree, skipping excluded roots and logging
        /// scan errors instead of aborting; the counters and events track what was added before the
        /// base class runs.
        /// </summary>
        public override void ZipFolders(IEnumerable<string> folders, string commFo = null, bool incLastFoName = true)
        {
            // Dropping the last folder name only makes sense when a common folder is given;
            // without one, entries from different roots could collide, so the name is forced back
            // in.
            if (commFo == null && !incLastFoName)
            { // we want common folder, thus common as common folders
                incLastFoName = true;
            }
            ZipArchive Z = SetupZip(true);
            List<string> lisFo = folders.ToList();
            // A null in a using statement is allowed, so batching is applied only when
            // BatchProcessing is set.
            using (BatchProcessing ? new AutoBatchUpdate(Z) : null)
            {
                if (VsX.vs(commFo))
                { // root folders will be the DownloadFolders which will first be created as new folders (even if they already exist/same name)
                    // The common folder becomes one extra root in the archive, so it is counted
                    // once before any source folder.
                    CountOfFolders++;
                }

                foreach (var fo in lisFo.Select(x => Fo.FoFixer(x)))
                { // for every common folder we have, which is a folder to download (Disks, CD, USB etc)
                  // first we check whether the folder is excluded
                    if (StrTools.InStr(Excluded, fo))
                    {
                        continue;
                    }
                    if (incLastFoName)
                    { // this is the root folder(same as with destination-folder-for-unzip) will be one of the folders to download, so we count it here
                        CountOfFolders++;
                    }
                    NewRootFolder?.Invoke(fo);
                    // Ordering by full name is optional; without it the items keep the order in
                    // which they were scanned.
                    var ciz = (OrderByFoFi ? Fo.FoldersItems(fo, true, true, "*.*", Excluded).OrderBy(x => x.ItemFullName) : Fo.FoldersItems(fo, true, true, "*.*", Excluded));
                    foreach (FoItem item in ciz) // Let's explore this common folder .. 
                    {
                        if (item == null)
                        {
                            continue;
                        }

                        // An item that carries an error message is recorded and skipped, so one
                        // unreadable path does not stop the whole run.
                        if (VsX.vs(item.ErrMsg))
                        { // there has been prbl in scanning xour folders for files or folders .. 
                            ErrMsgs.Add(item.ErrMsg);
                            continue;
                        }

                        if (item.IsFolder)
                        { // a folder .. need to add it to the zip folder .. 
                            var rel = RelFo(fo, item.ItemFullName, true, commFo, incLastFoName);
                            MgtFo(Z, rel, item.ItemFullName);
                        }

                        else
                        { // file
                            var rel = RelFo(fo, item.ItemFullName, false, commFo, incLastFoName);
                            MgtFi(Z, rel, item.ItemFullName);
                        }
                    }
                }

            }
            // ZipFinish runs only after the batch scope has closed, so every pending update is
            // written first.
            ZipFinish();
            base.ZipFolders(lisFo, commFo, incLastFoName);
        }
        /// <summary>
        /// Adds the given files to the root of the archive.
        /// </summary>
        public override void ZipFiles(IEnumerable<string> filenames)
        {
            ZipArchive Z = SetupZip(true);
            List<string> lisFi = filenames.ToList();
            // Unlike ZipFolders, files are always batched, whatever BatchProcessing says.
            using (var T = new AutoBatchUpdate(Z))
            {
                foreach (var fi in lisFi)
                {
                    // A relative folder of "\\" places every file at the archive root, so two
                    // files with the same name share one entry path.
                    MgtFi(Z, "\\", fi);
                }
            }
            ZipFinish();
            base.ZipFiles(lisFi);
        }


        /// <summary>
        /// Extracts the archive (files and sub-folders) into the output folder
        /// </summary>
        /// <param name="outFolder"></param>
        public override bool Unzip(string outFolder)
        {
            // Errors are collected in ErrMsgs rather than thrown; the return value is false when
            // the target is missing, on an exception, or when any earlier or item error exists.
            if (VsX.nvs(outFolder))
            {
                ErrMsgs.Add("Unzip: The target folder is null or empty");
                return false;
            }
            Fo.Create(outFolder, true);

            var Z = SetupZip(false);
            using (var T = new AutoBatchUpdate(Z))
            {
                
                try
                {
                    Z.CopyFilesTo(ZipEvents, Z, new DiskFolder(Fo.FoFixer(outFolder)), true, ReplaceExistingFilesWhenUnzip);

                    // Item exceptions are ignored and logged by ItemException, so success is
                    // judged from ErrMsgs rather than from the copy call.
                    return !ErrMsgs.Any();
                }
                catch (Exception z1)
                {
                    ErrMsgs.Add(z1.Message);
                    return false;
                }
            }
   
        }

        /// <summary>
        /// When doZip is true the target file is created, and replaced first if DeleteZipIfExists
        /// is set; when false the existing file is opened for reading.
        /// </summary>
        private ZipArchive SetupZip(bool doZip = true)
        {
            // doZip is true when zipping (creating a zip file).
            var Z0 = new DiskFile(ZipFileName);

            if (doZip)
            {
                if (DeleteZipIfExists && Z0.Exists)
                    Z0.Delete();
                Z0.Create();
            }
            var Z = new ZipArchive(Z0);
            // if password 

            // Xceed
            if (VsX.vs(Pwd))
            {
                // The same password is used for both directions, so archives made here can be read
                // back with the same settings.
                Z.DefaultEncryptionPassword = Pwd;
                Z.DefaultDecryptionPassword = Pwd;

            }

            if (VsX.vs(Comments))
            {
                Z.Comment = Comments;
            }

            Z.DefaultCompressionLevel = GetCL(CompressionLevel);

            Z.DefaultCompressionMethod = Xceed.Compression.CompressionMethod.Deflated;

            var ZMD = new ZipMultiThreadManager(Environment.ProcessorCount);
            
            Z.MultiThreadManager = ZMD;

            // SpanningSize is in gigabytes; for example 2 gives a split size of 2 × 1024³ =
            // 2,147,483,648 bytes, and 0 turns splitting off.
            Z.AllowSpanning = SpanningSize > 0;
            if (Z.AllowSpanning)
            {
                Z.SplitNameFormat = SplitNameFormat.Split;
                Z.SplitSize = SpanningSize * 1024L * 1024 * 1024;
            }
   
            Z.TempFolder = new DiskFolder(GetTempFolder());

            return Z;
        }


        /// <summary>
        /// Ignoring the exception makes the library skip the failing item and go on, keeping only
        /// its message.
        /// </summary>
        private void ItemException(object sender, ItemExceptionEventArgs e)
        {
            // Ignore the exception.
            e.Action = ItemExceptionAction.Ignore;

            // Write in the log the item name and the exception message.
            ErrMsgs.Add(e.Exception.Message);
        }

        /// <summary>
        /// Without setting Create, the library has no instruction for a new volume when a split is
        /// needed.
        /// </summary>
        private void OnDiskRequired(object sender, DiskRequiredEventArgs e)
        {
            if (SpanningSize > 0)

                // Indicates that the new should be created.
                e.Action = DiskRequiredAction.Create;
        }


        private void MgtFo(AbstractFolder z, string relFo, string fo)
        {
            CountOfFolders++;
            NewFolder?.Invoke(fo);
            // The folder entry is made even if it already exists; MgtFi also calls CreateFolder to
            // get its target folder.
            z.CreateFolder(ZipEvents, null, relFo);
        }

        private void MgtFi(ZipArchive z, string relFo, string fi)
        {
            try
            {
                if (ΜeasurementUncompressedSize)
                {
                    UncompressedSize += Fi.Size(fi);
                }
                CountOfFiles++;
                NewFile?.Invoke(fi);
                // The level is set again for each file because GetCL maps the current
                // CompressionLevel value.
                z.DefaultCompressionLevel = GetCL(CompressionLevel);
                new DiskFile(ZipEvents, null, fi).CopyTo(ZipEvents, null, z.CreateFolder(ZipEvents, null, relFo), true);
            }
            catch (Exception z2)
            {
                ErrMsgs.Add(z2.Message);
            }
        }


        /// <summary>
        /// Maps 0 to 3 to Xceed levels; any larger value counts as Highest.
        /// </summary>
        private static Xceed.Compression.CompressionLevel GetCL(byte cl)
        {
            switch (cl)
            {
                case 0:
                    return Xceed.Compression.CompressionLevel.None;
                case 1:
                    return Xceed.Compression.CompressionLevel.Lowest;
                case 2:
                    return Xceed.Compression.CompressionLevel.Normal;
                case 3:
                    return Xceed.Compression.CompressionLevel.Highest;

                default:
                    return Xceed.Compression.CompressionLevel.Highest;

            }
        }
    }
}
