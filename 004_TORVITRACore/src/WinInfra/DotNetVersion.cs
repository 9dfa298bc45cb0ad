/*
 * Reports the installed .NET Framework 4.5+ version by reading the `Release` value from the 32-bit
 * registry view. It maps that value to a version label through descending thresholds.
 */
namespace TORVITRA.Core.WinInfra;

using Microsoft.Win32;

public static class DotNetVersion
{
    public static string Get45PlusFromRegistry(bool wSnak = true)
    {
        using var baseKey =
            RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32)
                .OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\");
        // A missing key or value gives the "not detected" text. wSnak only adds the leading label.
        return baseKey?.GetValue("Release") != null
          ? (wSnak ? ".NET Framework version installed: " : "") + CheckFor45PlusVersion((int)baseKey.GetValue("Release"))
          : (wSnak ? ".NET Framework version installed: " : "") + "4.5 or later is not detected.";
    }

    // Checking the version using >= enables forward compatibility.
    private static string CheckFor45PlusVersion(int releaseKey)
    {
        // Thresholds are checked from highest to lowest and the first match wins. Example: 394000
        // fails the 394254 test and passes 393295, giving "4.6".
        if (releaseKey >= 461808) return "4.7.2 or later";
        if (releaseKey >= 461308) return "4.7.1";
        if (releaseKey >= 460798) return "4.7";
        if (releaseKey >= 394802) return "4.6.2";
        if (releaseKey >= 394254) return "4.6.1";
        if (releaseKey >= 393295) return "4.6";
        if (releaseKey >= 379893) return "4.5.2";
        if (releaseKey >= 378675) return "4.5.1";
        return releaseKey >= 378389 ? "4.5" : "No 4.5 or later version detected";
    }
}
