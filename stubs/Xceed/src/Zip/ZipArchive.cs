// Stands in for Xceed Zip for .NET (Xceed.Zip), written from its callers in TORVITRA.Core (Zips/ZipXceed.cs); SharpZipLib reads and writes the archive.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Xceed.Compression;
using Xceed.FileSystem;
using SzCompressionMethod = ICSharpCode.SharpZipLib.Zip.CompressionMethod;

namespace Xceed.Zip;

/// <summary>
/// A zip file seen as a folder: folders and files are added to it, its files are extracted to disk. Outside a batch
/// (AutoBatchUpdate) every change is written to the file at once; inside one, the file is written once at its end.
/// A password encrypts the entries with AES-256 (WinZip AE-2); the archive comment is kept in UTF-8. The archive is
/// always written as one file: the split settings are kept but no volumes are made.
/// </summary>
public class ZipArchive : AbstractFolder
{
    private static readonly StringCodec Codec = StringCodec.Default.WithZipArchiveCommentEncoding(Encoding.UTF8);

    /// <summary>
    /// Names inside the archive follow the file system they come from: case-insensitive on Windows only.
    /// </summary>
    private static readonly StringComparer Names = Path.DirectorySeparatorChar == '\\' ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;

    private readonly DiskFile zipFile;

    // The entries as they will be written (null until read from the file), and the comment.
    private List<Item> items;
    private Dictionary<string, Item> byName;
    private string comment;

    private int batchDepth;
    private bool changed;

    public ZipArchive(DiskFile zipFile)
    {
        this.zipFile = zipFile ?? throw new ArgumentNullException(nameof(zipFile));
    }

    public static DiskFolder DefaultTempFolder => new(Path.GetTempPath());

    public override string FullName => zipFile.FullName;

    internal override ZipArchive Archive => this;

    public string DefaultEncryptionPassword { get; set; } = "";

    public string DefaultDecryptionPassword { get; set; } = "";

    /// <summary>
    /// The level of the entries added from now on.
    /// </summary>
    public CompressionLevel DefaultCompressionLevel { get; set; } = CompressionLevel.Normal;

    /// <summary>
    /// The method of the entries added from now on.
    /// </summary>
    public Xceed.Compression.CompressionMethod DefaultCompressionMethod { get; set; } = Xceed.Compression.CompressionMethod.Deflated;

    public ZipMultiThreadManager MultiThreadManager { get; set; }

    public bool AllowSpanning { get; set; }

    public SplitNameFormat SplitNameFormat { get; set; } = SplitNameFormat.Split;

    public long SplitSize { get; set; }

    /// <summary>
    /// Where the archive is written before it takes the place of the old one.
    /// </summary>
    public AbstractFolder TempFolder { get; set; }

    public string Comment
    {
        get
        {
            Load();
            return comment;
        }
        set
        {
            Load();
            if (comment == (value ?? "")) return;
            comment = value ?? "";
            changed = true;
            WriteUnlessBatch(null);
        }
    }

    public override AbstractFolder CreateFolder(FileSystemEvents events, object userData, string folderName) =>
        AddFolder(events, "", folderName);

    /// <summary>
    /// Extracts the files (with sub-folders when recursive) to the folder on disk; a file there of the same name
    /// is replaced only when replaceExistingFiles. Each failing item goes through ItemException.
    /// </summary>
    public void CopyFilesTo(FileSystemEvents events, object userData, AbstractFolder destinationFolder, bool recursive, bool replaceExistingFiles)
    {
        if (destinationFolder is not DiskFolder) throw new NotSupportedException("Files are extracted to a folder on disk only.");
        if (changed) Write(events);
        if (!zipFile.Exists) throw new FileNotFoundException("The archive was not found: " + FullName, FullName);
        if (new FileInfo(FullName).Length == 0) return;

        var root = destinationFolder.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(root);

        using var zip = OpenRead();
        foreach (ZipEntry entry in zip)
        {
            FileSystemEvents.Guard(events, this, () =>
            {
                var parts = ZipPaths.Parts(entry.Name);
                if (parts.Length == 0) return;
                if (parts.Any(p => p == "..")) throw new IOException("The entry leads out of the target folder: " + entry.Name);
                if (!recursive && (entry.IsDirectory || parts.Length > 1)) return;

                var target = Path.Combine(new[] { root }.Concat(parts).ToArray());
                if (entry.IsDirectory)
                {
                    Directory.CreateDirectory(target);
                    return;
                }

                if (File.Exists(target) && !replaceExistingFiles) throw new IOException("The file already exists: " + target);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                // The entry is opened (and its password checked) before the target is touched.
                using (var input = zip.GetInputStream(entry))
                using (var output = new FileStream(target, FileMode.Create, FileAccess.Write))
                {
                    input.CopyTo(output);
                }
                File.SetLastWriteTime(target, entry.DateTime);
            });
        }
    }

    #region Changes

    internal void BeginUpdate() => batchDepth++;

    internal void EndUpdate()
    {
        if (batchDepth > 0) batchDepth--;
        WriteUnlessBatch(null);
    }

    /// <summary>
    /// Adds the folder path (below the folder at parent) with each folder on its way and returns it.
    /// </summary>
    internal AbstractFolder AddFolder(FileSystemEvents events, string parent, string folderName)
    {
        var path = ZipPaths.Join(parent, folderName);
        if (path == "") return this;

        FileSystemEvents.Guard(events, this, () =>
        {
            Load();
            var parts = ZipPaths.Parts(path);
            for (var i = 1; i <= parts.Length; i++)
            {
                var name = string.Join("/", parts.Take(i)) + "/";
                if (byName.ContainsKey(name)) continue;
                Add(new Item { Name = name, Time = DateTime.Now, Events = events });
            }
        });
        WriteUnlessBatch(events);
        return new ZippedFolder(this, path);
    }

    /// <summary>
    /// Adds the file on disk to the folder path, at the current compression level and method.
    /// </summary>
    internal void AddFile(FileSystemEvents events, string folder, DiskFile file, bool replaceExisting)
    {
        FileSystemEvents.Guard(events, file, () =>
        {
            if (!file.Exists) throw new FileNotFoundException("The file was not found: " + file.FullName, file.FullName);
            Load();
            var name = ZipPaths.Join(folder, file.Name);
            if (byName.TryGetValue(name, out var old))
            {
                if (!replaceExisting) throw new IOException("The archive already holds " + name);
                items.Remove(old);
                byName.Remove(name);
            }

            Add(new Item
            {
                Name = name,
                Source = file.FullName,
                Time = File.GetLastWriteTime(file.FullName),
                Level = DefaultCompressionMethod == Xceed.Compression.CompressionMethod.Stored ? CompressionLevel.None : DefaultCompressionLevel,
                Events = events
            });
        });
        WriteUnlessBatch(events);
    }

    private void Add(Item item)
    {
        items.Add(item);
        byName[item.Name] = item;
        changed = true;
    }

    private void WriteUnlessBatch(FileSystemEvents events)
    {
        if (batchDepth == 0 && changed) Write(events);
    }

    #endregion

    #region Reading and writing the file

    private bool HasContent => zipFile.Exists && new FileInfo(FullName).Length > 0;

    private ZipFile OpenRead()
    {
        var zip = new ZipFile(FullName, Codec);
        if (!string.IsNullOrEmpty(DefaultDecryptionPassword)) zip.Password = DefaultDecryptionPassword;
        return zip;
    }

    /// <summary>
    /// Reads the entries and comment of the file once, so that changes go on top of them.
    /// </summary>
    private void Load()
    {
        if (items != null) return;

        var read = new List<Item>();
        var readComment = "";
        if (HasContent)
        {
            using var zip = OpenRead();
            readComment = zip.ZipFileComment ?? "";
            read.AddRange(zip.Cast<ZipEntry>().Select(e => new Item
            {
                Name = ZipPaths.Join(e.Name, "") + (e.IsDirectory ? "/" : ""),
                Time = e.DateTime,
                InArchive = true,
                Level = e.CompressionMethod == SzCompressionMethod.Stored ? CompressionLevel.None : DefaultCompressionLevel
            }));
        }

        items = read;
        byName = new Dictionary<string, Item>(Names);
        foreach (var item in items) byName[item.Name] = item;
        comment = readComment;
        // A new, empty file becomes a valid (empty) archive at the first write.
        changed = changed || (zipFile.Exists && !HasContent);
    }

    /// <summary>
    /// Writes every entry to a new file in the temp folder, which then takes the place of the archive. Entries
    /// already in the archive are read back with the decryption password and written again; a file to add that
    /// can't be opened goes through ItemException, and is left out when skipped.
    /// </summary>
    private void Write(FileSystemEvents events)
    {
        Load();
        var temp = Path.Combine(TempFolder?.FullName ?? Path.GetTempPath(), "~xz" + Guid.NewGuid().ToString("N") + ".tmp");
        Directory.CreateDirectory(Path.GetDirectoryName(temp));
        try
        {
            using (var old = HasContent && items.Any(x => x.InArchive && !x.IsFolder) ? OpenRead() : null)
            using (var zos = new ZipOutputStream(new FileStream(temp, FileMode.CreateNew, FileAccess.ReadWrite), Codec))
            {
                zos.IsStreamOwner = true;
                zos.UseZip64 = UseZip64.Dynamic;
                zos.SetComment(comment ?? "");
                foreach (var item in items.ToList())
                {
                    if (item.IsFolder)
                    {
                        zos.Password = null;
                        zos.PutNextEntry(new ZipEntry(item.Name) { DateTime = item.Time, IsUnicodeText = true, CompressionMethod = SzCompressionMethod.Stored, Size = 0 });
                        zos.CloseEntry();
                        continue;
                    }

                    Stream input = null;
                    if (item.InArchive)
                    {
                        // An entry of the archive that can't be read is never dropped: the write stops.
                        var entry = old.GetEntry(item.Name) ?? old.Cast<ZipEntry>().First(e => Names.Equals(ZipPaths.Join(e.Name, ""), item.Name));
                        input = old.GetInputStream(entry);
                    }
                    else
                    {
                        FileSystemEvents.Guard(item.Events ?? events, this, () => input = new FileStream(item.Source, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete));
                        if (input == null)
                        {
                            items.Remove(item);
                            byName.Remove(item.Name);
                            continue;
                        }
                    }

                    using (input)
                    {
                        var level = (int)item.Level;
                        var encrypted = !string.IsNullOrEmpty(DefaultEncryptionPassword);
                        zos.Password = encrypted ? DefaultEncryptionPassword : null;
                        zos.SetLevel(level);
                        zos.PutNextEntry(new ZipEntry(item.Name)
                        {
                            DateTime = item.Time,
                            IsUnicodeText = true,
                            CompressionMethod = level == 0 ? SzCompressionMethod.Stored : SzCompressionMethod.Deflated,
                            AESKeySize = encrypted ? 256 : 0
                        });
                        input.CopyTo(zos);
                        zos.CloseEntry();
                    }
                }
                zos.Finish();
            }

            Replace(temp, FullName);
            // The file now holds every entry: what comes next is added on top of it.
            foreach (var item in items)
            {
                item.InArchive = true;
                item.Source = null;
                item.Events = null;
            }
            changed = false;
        }
        finally
        {
            if (File.Exists(temp)) File.Delete(temp);
        }
    }

    private static void Replace(string temp, string target)
    {
        if (File.Exists(target)) File.Delete(target);
        try
        {
            File.Move(temp, target);
        }
        catch (IOException)
        {
            // Another volume: copied instead.
            File.Copy(temp, target, true);
        }
    }

    #endregion

    /// <summary>
    /// An entry as it will be written: a folder ("a/b/"), a file already in the archive, or a file on disk to add.
    /// </summary>
    private sealed class Item
    {
        public string Name;
        public DateTime Time;
        public bool InArchive;
        public string Source;
        public CompressionLevel Level = CompressionLevel.Normal;
        public FileSystemEvents Events;

        public bool IsFolder => Name.EndsWith("/");
    }
}

/// <summary>
/// A folder inside an archive.
/// </summary>
internal sealed class ZippedFolder : AbstractFolder
{
    private readonly ZipArchive archive;
    private readonly string path;

    internal ZippedFolder(ZipArchive archive, string path)
    {
        this.archive = archive;
        this.path = path;
    }

    public override string FullName => archive.FullName + "/" + path + "/";

    internal override ZipArchive Archive => archive;

    internal override string PathInArchive => path;

    public override AbstractFolder CreateFolder(FileSystemEvents events, object userData, string folderName) =>
        archive.AddFolder(events, path, folderName);
}

/// <summary>
/// Paths inside an archive: "\" and "/" both separate, empty and "." parts drop out, "/" joins.
/// </summary>
internal static class ZipPaths
{
    internal static string[] Parts(string path) =>
        (path ?? "").Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries).Where(p => p != ".").ToArray();

    internal static string Join(string folder, string name) => string.Join("/", Parts(folder).Concat(Parts(name)));
}
