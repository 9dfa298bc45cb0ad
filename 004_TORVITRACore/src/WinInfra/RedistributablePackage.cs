namespace TORVITRA.Core.WinInfra;

using Microsoft.Win32;

/// <summary>
/// Visual C++ redistributables by the Visual Studio version that built them: 14 is 2015, 15 is 2017
/// (both are runtime 14, 2017's from minor version 10 on).
/// </summary>
public enum RedistributablePackageVersion
{
    Visual14 = 14,
    Visual15 = 15
}

public static class RedistributablePackage
{
    /// <summary>
    /// Whether the Visual C++ runtime of that version (or a later one of the same runtime) is installed, for the
    /// system's architecture, as the Windows registry records it; false where there is no such registry.
    /// </summary>
    public static bool IsInstalled(RedistributablePackageVersion version)
    {
        try
        {
            var arch = Environment.Is64BitOperatingSystem ? "x64" : "x86";
            using var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            using var key = baseKey.OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio\14.0\VC\Runtimes\" + arch);
            if (key == null || key.GetValue("Installed").ToInt() != 1) return false;

            var minor = key.GetValue("Minor").ToInt();
            return version switch
            {
                RedistributablePackageVersion.Visual14 => true,
                RedistributablePackageVersion.Visual15 => minor >= 10,
                _ => false
            };
        }
        catch (Exception)
        {
            return false;
        }
    }
}
