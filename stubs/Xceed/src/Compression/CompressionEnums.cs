// Stands in for Xceed Zip for .NET (Xceed.Compression), written from its callers in TORVITRA.Core (Zips/ZipXceed.cs).
namespace Xceed.Compression;

/// <summary>
/// How hard an entry is compressed; the values are the deflate levels they stand for.
/// </summary>
public enum CompressionLevel
{
    None = 0,
    Lowest = 1,
    Normal = 6,
    Highest = 9
}

/// <summary>
/// How an entry is compressed.
/// </summary>
public enum CompressionMethod
{
    Stored = 0,
    Deflated = 8
}
