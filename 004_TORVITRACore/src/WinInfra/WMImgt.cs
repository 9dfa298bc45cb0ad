namespace TORVITRA.Core.WinInfra;

using System.Management;

/// <summary>
/// Reads through Windows Management Instrumentation (WMI). Where WMI does not answer (its service stopped, or
/// no WMI at all as under Mono) the reads give "".
/// </summary>
public static class WMImgt
{
    /// <summary>
    /// The property of the first instance of the class, as text; "" when there is none or WMI fails.
    /// </summary>
    public static string Mod2(string wmiClass, string wmiProperty)
    {
        try
        {
            using var searcher = new ManagementObjectSearcher("SELECT " + wmiProperty + " FROM " + wmiClass);
            using var items = searcher.Get();
            return items.Cast<ManagementObject>().Select(mo => mo[wmiProperty].ToStrViaObj()).FirstOrDefault() ?? "";
        }
        catch (Exception)
        {
            return "";
        }
    }
}
