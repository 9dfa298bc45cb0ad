// Stands in for Xceed Zip for .NET (Xceed.FileSystem), written from its callers in TORVITRA.Core (Zips/ZipXceed.cs).
using Xceed.Zip;

namespace Xceed.FileSystem;

/// <summary>
/// A folder: on disk (DiskFolder) or inside an archive (the ZipArchive itself is its root folder).
/// </summary>
public abstract class AbstractFolder
{
    public abstract string FullName { get; }

    /// <summary>
    /// Makes the sub-folder (a path under this folder, "\" or "/" separated; "" or "\" is this folder itself) with
    /// every missing folder on its way, and returns it; an existing one is returned as it is.
    /// </summary>
    public abstract AbstractFolder CreateFolder(FileSystemEvents events, object userData, string folderName);

    /// <summary>
    /// The archive this folder is in, or null for a folder on disk.
    /// </summary>
    internal virtual ZipArchive Archive => null;

    /// <summary>
    /// The path of this folder inside its archive ("" at the root, else "a/b").
    /// </summary>
    internal virtual string PathInArchive => "";
}
