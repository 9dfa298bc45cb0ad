// Stands in for Xceed Zip for .NET (Xceed.FileSystem), written from its callers in TORVITRA.Core (Zips/ZipXceed.cs).
using System;
using System.IO;
using System.Linq;

namespace Xceed.FileSystem;

/// <summary>
/// A folder on disk.
/// </summary>
public class DiskFolder : AbstractFolder
{
    public DiskFolder(string fullName)
    {
        if (string.IsNullOrWhiteSpace(fullName)) throw new ArgumentNullException(nameof(fullName));
        FullName = Path.GetFullPath(fullName);
    }

    public override string FullName { get; }

    public override AbstractFolder CreateFolder(FileSystemEvents events, object userData, string folderName)
    {
        AbstractFolder made = this;
        FileSystemEvents.Guard(events, this, () =>
        {
            var path = Path.Combine(new[] { FullName }.Concat(Xceed.Zip.ZipPaths.Parts(folderName)).ToArray());
            Directory.CreateDirectory(path);
            made = new DiskFolder(path);
        });
        return made;
    }
}
