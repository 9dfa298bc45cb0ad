// Stands in for Xceed Zip for .NET (Xceed.FileSystem), written from its callers in TORVITRA.Core (Zips/ZipXceed.cs).
using System;
using Xceed.Zip;

namespace Xceed.FileSystem;

/// <summary>
/// Holds the changes made to an archive while it lives and writes the archive once, when disposed.
/// </summary>
public class AutoBatchUpdate : IDisposable
{
    private ZipArchive archive;

    public AutoBatchUpdate(ZipArchive archive)
    {
        this.archive = archive ?? throw new ArgumentNullException(nameof(archive));
        archive.BeginUpdate();
    }

    public void Dispose()
    {
        var done = archive;
        archive = null;
        done?.EndUpdate();
    }
}
