using System.Reflection;
using System.Security;

namespace TORVITRA.Core;

/// <summary>
/// How an application shows itself: a console program, a program hosted by a command line, a forms program.
/// </summary>
public enum UIlevels
{
    Console = 0,
    Hosted4 = 4,
    Two = 2,
    UIL_FULL = 9
}

/// <summary>
/// The application's globals, set by AppsPreparation and the program's own AppInit.
/// </summary>
public static class AppsPubs
{
    public static string AppCodeName { get; set; }

    /// <summary>
    /// Falls back to the code name when the program sets no caption.
    /// </summary>
    public static string AppCaption { get; set; }

    public static UIlevels UiLevel { get; set; }

    /// <summary>
    /// The display name of the application server's service.
    /// </summary>
    public static string AppSrvWSdisplayName { get; set; } = AppsCnsts.AppSrv;

    /// <summary>
    /// The hosts (comma-separated) that NetTools pings to tell whether the internet answers.
    /// </summary>
    public static string PublicIPs4Pinging { get; set; }

    public static bool AppIsEn { get; set; } = true;

    public static bool AppIsGr => !AppIsEn;

    public static string RootNamespace => AppsPreparation.AssX?.GetName().Name;

    public static UI.BaseForms.S01 ActiveShellForm { get; set; }

    public static Form OpenedFrom { get; set; }

    /// <summary>
    /// An MDI application is one whose shell form holds the other forms; every other one is SDI.
    /// </summary>
    public static bool IsMdi => ActiveShellForm?.IsMdiContainer == true;

    public static bool IsSdi => !IsMdi;

    /// <summary>
    /// The application works over a slow link (set from the admin settings).
    /// </summary>
    public static bool LowBandwidth { get; set; }

    /// <summary>
    /// The key parts of the application's own ciphers. None is shipped: they stay empty, so those ciphers stay closed.
    /// </summary>
    public static SecureString QazP { get; set; }

    public static SecureString QazS { get; set; }

    public static SecureString QazI { get; set; }

    public static void AppsPubsInit()
    {
        AppCaption ??= AppCodeName;
        AppIsEn = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName != "el";
        // The folders the application writes in are made at its start, so a file (a temp file, a log, the settings)
        // can be written in them directly.
        if (FoFi.AppFoFi.MakeFullFolders)
        {
            foreach (var fo in new[] { FoFi.AppFoFi.FoAppStgs, FoFi.AppFoFi.FoAppLogs, FoFi.AppFoFi.FoAppStaticTemp })
                FoFi.Fo.Create(fo, true);
        }
    }

    /// <summary>
    /// The file version of the program, cut to its first parts (all four when none is given).
    /// </summary>
    public static string AppVerByFile(int parts = 4)
    {
        var ver = FoFi.SysFoFi.FileVersion();
        return VsX.nvs(ver) ? "" : string.Join(".", ver.Split('.').Take(parts));
    }
}

/// <summary>
/// The first call of every program: remembers the program and how it shows itself.
/// </summary>
public static class AppsPreparation
{
    public static Assembly AssX { get; private set; }

    public static void Preparation(Assembly assembly, UIlevels uiLevel, bool ffCheckOsArch, Guid _LicBeAppGUID)
    {
        AssX = assembly;
        AppsPubs.UiLevel = uiLevel;
        AppDomain.CurrentDomain.UnhandledException -= Debuggers.ErrHnd.Unhandled;
        AppDomain.CurrentDomain.UnhandledException += Debuggers.ErrHnd.Unhandled;
        CompanyTools.AppGUID = _LicBeAppGUID;
        // The servers called by a fixed name are reached where the setting points them (Nets.ServerHosts).
        Nets.ServerHosts.Apply();
        // The code name is known from the GUID already, so a folder resolved before the program's AppInit (a log
        // line written while its static fields are made) is the program's own.
        if (VsX.nvs(AppsPubs.AppCodeName)) AppsPubs.AppCodeName = CompanyTools.AppNameByGuid();
        // A 32-bit process on a 64-bit system is refused when the check is asked for.
        if (ffCheckOsArch && Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
            throw new PlatformNotSupportedException("Run the 64-bit build of " + assembly.GetName().Name);
    }
}
