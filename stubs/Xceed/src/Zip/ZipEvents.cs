// Stands in for Xceed Zip for .NET (Xceed.Zip), written from its callers in TORVITRA.Core (Zips/ZipXceed.cs).
using System;
using Xceed.FileSystem;

namespace Xceed.Zip;

/// <summary>
/// The events of the work on an archive: those of every item, and the request for a new volume of a split archive.
/// </summary>
public class ZipEvents : FileSystemEvents
{
    /// <summary>
    /// A split archive needs its next volume. This stand-in writes one archive file, never split, so it never asks.
    /// </summary>
    public event EventHandler<DiskRequiredEventArgs> DiskRequired;
}

/// <summary>
/// What to do when a new volume is needed.
/// </summary>
public enum DiskRequiredAction
{
    Fail = 0,
    Create = 1
}

public class DiskRequiredEventArgs : EventArgs
{
    public DiskRequiredAction Action { get; set; } = DiskRequiredAction.Fail;
}
