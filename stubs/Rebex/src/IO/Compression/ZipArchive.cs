// Stands in for Rebex ZIP (Rebex.Zip), written from its caller in TORVITRA.Core (Zips/ZipRebex.cs); SharpZipLib
// reads and writes the archive.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using SzZipFile = ICSharpCode.SharpZipLib.Zip.ZipFile;

namespace Rebex.IO.Compression;

/// <summary>
/// A zip archive file. The entries added are written at once to a new file beside the archive; Save (or Dispose)
/// adds what the old archive holds (when it was opened, not created), writes the comment and puts the new file in
/// its place. A password encrypts the entries as EncryptionAlgorithm says; names and the comment are UTF-8.
/// </summary>
public class ZipArchive : IDisposable
{
    private static readonly StringCodec Codec = StringCodec.Default.WithZipArchiveCommentEncoding(Encoding.UTF8);

    private readonly string archivePath;
    private readonly bool keepOld;
    private readonly HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    private string temp;
    private ZipOutputStream zos;

    public ZipArchive(string archivePath, ArchiveOpenMode openMode = ArchiveOpenMode.OpenOrCreate)
    {
        this.archivePath = Path.GetFullPath(archivePath);
        var exists = File.Exists(this.archivePath);
        if (openMode == ArchiveOpenMode.Open && !exists) throw new FileNotFoundException("The archive was not found: " + archivePath, archivePath);
        if (openMode == ArchiveOpenMode.CreateNew && exists) throw new IOException("The archive already exists: " + archivePath);
        keepOld = exists && openMode is ArchiveOpenMode.Open or ArchiveOpenMode.OpenOrCreate && new FileInfo(this.archivePath).Length > 0;
    }

    public string Password { get; set; }

    public EncryptionAlgorithm EncryptionAlgorithm { get; set; } = EncryptionAlgorithm.Zip20;

    /// <summary>
    /// 0 (stored) to 9 (smallest), for the entries added from now on.
    /// </summary>
    public int CompressionLevel { get; set; } = 6;

    public string Comment { get; set; }

    /// <summary>
    /// An item failed while extracting: a handler may skip it, else the exception goes on to the caller.
    /// </summary>
    public event EventHandler<ZipProblemDetectedEventArgs> ProblemDetected;

    /// <summary>
    /// Adds the folder (with each folder on its way) to the archive.
    /// </summary>
    public void CreateDirectory(string directoryPath)
    {
        var parts = Parts(directoryPath);
        for (var i = 1; i <= parts.Length; i++)
        {
            var name = string.Join("/", parts.Take(i)) + "/";
            if (!names.Add(name)) continue;
            Output().Password = null;
            zos.PutNextEntry(new ZipEntry(name) { DateTime = DateTime.Now, IsUnicodeText = true, CompressionMethod = CompressionMethod.Stored, Size = 0 });
            zos.CloseEntry();
        }
    }

    /// <summary>
    /// Adds the file on disk as targetFilePath (its folders too); a name already added is an error.
    /// </summary>
    public void AddFile(string sourceFilePath, string targetFilePath)
    {
        var parts = Parts(targetFilePath);
        var name = string.Join("/", parts);
        if (parts.Length == 0 || names.Contains(name)) throw new IOException("The archive already holds " + targetFilePath);
        // The file is opened before its entry starts, so a file that can't be read leaves no trace.
        using var input = new FileStream(sourceFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
        CreateDirectory(string.Join("/", parts.Take(parts.Length - 1)));
        Put(name, File.GetLastWriteTime(sourceFilePath), CompressionLevel, input);
    }

    /// <summary>
    /// Extracts every entry under targetPath; a file there of the same name goes as the action says. Each failing
    /// item goes through ProblemDetected.
    /// </summary>
    public void ExtractAll(string targetPath, ActionOnExistingFiles actionOnExistingFiles)
    {
        var root = Path.GetFullPath(targetPath);
        Directory.CreateDirectory(root);
        using var zip = new SzZipFile(archivePath, Codec);
        if (!string.IsNullOrEmpty(Password)) zip.Password = Password;
        foreach (ZipEntry entry in zip)
        {
            try
            {
                var parts = Parts(entry.Name);
                if (parts.Length == 0) continue;
                if (parts.Contains("..")) throw new IOException("The entry leads out of the target folder: " + entry.Name);
                var target = Path.Combine(new[] { root }.Concat(parts).ToArray());
                if (entry.IsDirectory)
                {
                    Directory.CreateDirectory(target);
                    continue;
                }
                if (File.Exists(target) && actionOnExistingFiles != ActionOnExistingFiles.OverwriteAll)
                {
                    if (actionOnExistingFiles == ActionOnExistingFiles.SkipAll) continue;
                    throw new IOException("The file already exists: " + target);
                }
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                using (var input = zip.GetInputStream(entry))
                using (var output = new FileStream(target, FileMode.Create, FileAccess.Write))
                {
                    input.CopyTo(output);
                }
                File.SetLastWriteTime(target, entry.DateTime);
            }
            catch (Exception ex)
            {
                var args = new ZipProblemDetectedEventArgs(ex);
                ProblemDetected?.Invoke(this, args);
                if (!args.Skipped) throw;
            }
        }
    }

    /// <summary>
    /// Writes the archive with what was added (and what the opened archive holds) and puts it in place.
    /// </summary>
    public void Save()
    {
        if (zos == null && (keepOld || File.Exists(archivePath))) return;
        try
        {
            Output();
            if (keepOld)
            {
                // What the old archive holds comes after the new entries, which take the place of those of the same name.
                using var old = new SzZipFile(archivePath, Codec);
                if (!string.IsNullOrEmpty(Password)) old.Password = Password;
                Comment ??= old.ZipFileComment;
                foreach (ZipEntry entry in old)
                {
                    if (entry.IsDirectory) CreateDirectory(entry.Name);
                    else if (!names.Contains(string.Join("/", Parts(entry.Name))))
                    {
                        using var input = old.GetInputStream(entry);
                        Put(string.Join("/", Parts(entry.Name)), entry.DateTime, entry.CompressionMethod == CompressionMethod.Stored ? 0 : 6, input);
                    }
                }
            }
            zos.SetComment(Comment ?? "");
            zos.Finish();
            zos.Dispose();
            zos = null;
            if (File.Exists(archivePath)) File.Delete(archivePath);
            File.Move(temp, archivePath);
        }
        finally
        {
            zos?.Dispose();
            zos = null;
            if (File.Exists(temp)) File.Delete(temp);
        }
    }

    public void Dispose() => Save();

    private ZipOutputStream Output()
    {
        if (zos != null) return zos;
        temp = archivePath + "~" + Guid.NewGuid().ToString("N") + ".tmp";
        zos = new ZipOutputStream(new FileStream(temp, FileMode.CreateNew, FileAccess.ReadWrite), Codec) { IsStreamOwner = true, UseZip64 = UseZip64.Dynamic };
        return zos;
    }

    private void Put(string name, DateTime time, int level, Stream input)
    {
        names.Add(name);
        var encrypted = !string.IsNullOrEmpty(Password) && EncryptionAlgorithm != EncryptionAlgorithm.None;
        Output().Password = encrypted ? Password : null;
        zos.SetLevel(level);
        zos.PutNextEntry(new ZipEntry(name)
        {
            DateTime = time,
            IsUnicodeText = true,
            CompressionMethod = level == 0 ? CompressionMethod.Stored : CompressionMethod.Deflated,
            AESKeySize = !encrypted ? 0 : EncryptionAlgorithm switch { EncryptionAlgorithm.Aes128 => 128, EncryptionAlgorithm.Aes256 => 256, _ => 0 }
        });
        input.CopyTo(zos);
        zos.CloseEntry();
    }

    private static string[] Parts(string path) =>
        (path ?? "").Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries).Where(p => p != ".").ToArray();
}

/// <summary>
/// An item failed: Skip goes on with the next one.
/// </summary>
public class ZipProblemDetectedEventArgs : EventArgs
{
    public ZipProblemDetectedEventArgs(Exception exception) => Exception = exception;

    public Exception Exception { get; }

    internal bool Skipped { get; private set; }

    public void Skip() => Skipped = true;
}
