// Stands in for Rebex.Licensing (Rebex.Common), written from its callers in TORVITRA.Core (Mails/Pop3/Pop3Rebex.cs, Nets/NTPTools.cs).
namespace Rebex;

/// <summary>
/// The licence key of the Rebex components. The stand-in keeps it and needs none.
/// </summary>
public static class Licensing
{
    public static string Key { get; set; }
}
