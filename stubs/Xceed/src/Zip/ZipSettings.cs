// Stands in for Xceed Zip for .NET (Xceed.Zip), written from its callers in TORVITRA.Core (Zips/ZipXceed.cs).
namespace Xceed.Zip;

/// <summary>
/// The library's licence key; this stand-in needs none and only keeps what it is given.
/// </summary>
public static class Licenser
{
    public static string LicenseKey { get; set; }
}

/// <summary>
/// How the volumes of a split archive are named.
/// </summary>
public enum SplitNameFormat
{
    /// <summary>
    /// name.z01, name.z02, … and name.zip last.
    /// </summary>
    Split = 1
}

/// <summary>
/// The threads the library may compress with; this stand-in compresses on the calling thread and only keeps the count.
/// </summary>
public class ZipMultiThreadManager
{
    public ZipMultiThreadManager(int threadCount) => ThreadCount = threadCount;

    internal int ThreadCount { get; }
}
