// Stands in for Xceed Zip for .NET (Xceed.FileSystem), written from its callers in TORVITRA.Core (Zips/ZipXceed.cs).
using System;
using System.IO;

namespace Xceed.FileSystem;

/// <summary>
/// A file on disk: an archive to open, or a file to add to a folder on disk or in an archive.
/// </summary>
public class DiskFile
{
    public DiskFile(string fullName)
    {
        if (string.IsNullOrWhiteSpace(fullName)) throw new ArgumentNullException(nameof(fullName));
        FullName = Path.GetFullPath(fullName);
    }

    public DiskFile(FileSystemEvents events, object userData, string fullName) : this(fullName) { }

    public string FullName { get; }

    internal string Name => Path.GetFileName(FullName);

    public bool Exists => File.Exists(FullName);

    /// <summary>
    /// Makes the file empty, with its folder; a file that exists already is kept as it is (an archive is then
    /// added to).
    /// </summary>
    public void Create()
    {
        if (Exists) return;
        Directory.CreateDirectory(Path.GetDirectoryName(FullName));
        using (File.Create(FullName)) { }
    }

    public void Delete()
    {
        if (Exists) File.Delete(FullName);
    }

    /// <summary>
    /// Copies the file into the folder, on disk or in an archive (there at the archive's current compression
    /// level); replaceExistingFile says whether a file of the same name there gives way or is an error.
    /// </summary>
    public void CopyTo(FileSystemEvents events, object userData, AbstractFolder destinationFolder, bool replaceExistingFile)
    {
        if (destinationFolder == null) throw new ArgumentNullException(nameof(destinationFolder));

        if (destinationFolder.Archive != null)
        {
            destinationFolder.Archive.AddFile(events, destinationFolder.PathInArchive, this, replaceExistingFile);
            return;
        }

        FileSystemEvents.Guard(events, this, () =>
        {
            if (!Exists) throw new FileNotFoundException("The file was not found: " + FullName, FullName);
            File.Copy(FullName, Path.Combine(destinationFolder.FullName, Name), replaceExistingFile);
        });
    }
}
