namespace TORVITRA.Core.WinInfra;

using ABC;
using Microsoft.Win32;

public static class JavaTools
{
    /// <summary>
    /// The message when the Java that Cybetix brings (C:\Users\Public\jre7byCybetix\) is not there.
    /// </summary>
    public static string JRE7byCybetixNotFoundTxt => "Δεν βρέθηκε η Java του Cybetix στον φάκελο C:\\Users\\Public\\jre7byCybetix\\"
        .ToEn("The Java of Cybetix was not found in the folder C:\\Users\\Public\\jre7byCybetix\\");

    /// <summary>
    /// The message when the Java that Cybetix brings (C:\Users\Public\jre7byCybetix\) is there.
    /// </summary>
    public static string JRE7byCybetixtFoundTxt => "Η Java του Cybetix βρέθηκε στον φάκελο C:\\Users\\Public\\jre7byCybetix\\"
        .ToEn("The Java of Cybetix was found in the folder C:\\Users\\Public\\jre7byCybetix\\");

    /// <summary>
    /// The folder of the Java installation: JAVA_HOME, else the registered Java Runtime (Windows registry),
    /// else the folder above the java found on the PATH; "" when there is no Java.
    /// </summary>
    public static string JavaInstallationFolder()
    {
        var home = Environment.GetEnvironmentVariable("JAVA_HOME");
        if (VsX.vs(home) && Directory.Exists(home)) return home;

        home = RegisteredJavaHome(@"SOFTWARE\JavaSoft\Java Runtime Environment") ?? RegisteredJavaHome(@"SOFTWARE\JavaSoft\JRE");
        if (VsX.vs(home)) return home;

        var exe = Environment.OSVersion.Platform == PlatformID.Win32NT ? "java.exe" : "java";
        var binFo = (Environment.GetEnvironmentVariable("PATH") ?? "")
            .Split(new[] { Path.PathSeparator }, StringSplitOptions.RemoveEmptyEntries)
            .FirstOrDefault(fo => File.Exists(Path.Combine(fo.Trim('"'), exe)));

        return binFo == null ? "" : Directory.GetParent(binFo.Trim('"').TrimEnd(Path.DirectorySeparatorChar))?.FullName ?? binFo;
    }

    /// <summary>
    /// JavaHome of the CurrentVersion under the key; null when the key is missing (always, where there is no
    /// Windows registry).
    /// </summary>
    private static string RegisteredJavaHome(string keyName)
    {
        try
        {
            using var key = Registry.LocalMachine.OpenSubKey(keyName);
            var version = key?.GetValue("CurrentVersion").ToStrViaObj();
            if (VsX.nvs(version)) return null;
            using var verKey = key.OpenSubKey(version);
            var home = verKey?.GetValue("JavaHome").ToStrViaObj();
            return VsX.vs(home) ? home : null;
        }
        catch (Exception)
        {
            return null;
        }
    }
}
