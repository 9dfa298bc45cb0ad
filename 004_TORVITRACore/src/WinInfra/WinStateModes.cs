using TORVITRA.Core.Debuggers;

namespace TORVITRA.Core.WinInfra;

/// <summary>
/// The states Windows can be put in when a job ends (a byte in the settings): 0 none, 1 log off, 2 restart,
/// 3 shut down, 4 sleep, 5 hibernate, 6 shut down only when the job had no warning or error (the caller checks).
/// </summary>
public static class WinStateModes
{
    public const byte None = 0;
    public const byte LogOff = 1;
    public const byte Restart = 2;
    public const byte ShutDown = 3;
    public const byte Sleep = 4;
    public const byte Hibernate = 5;
    public const byte ShutDownIfOk = 6;

    public static string ToStr(byte mode) => mode switch
    {
        None => TxtTools.ToEn("Καμία ενέργεια", "No action"),
        LogOff => TxtTools.ToEn("Αποσύνδεση", "Log off"),
        Restart => TxtTools.ToEn("Επανεκκίνηση", "Restart"),
        ShutDown => TxtTools.ToEn("Τερματισμός", "Shut down"),
        Sleep => TxtTools.ToEn("Αναστολή", "Sleep"),
        Hibernate => TxtTools.ToEn("Αδρανοποίηση", "Hibernate"),
        ShutDownIfOk => TxtTools.ToEn("Τερματισμός χωρίς σφάλματα", "Shut down when successful"),
        _ => TxtTools.ToEn("Άγνωστη", "Unknown") + $" [{mode}]"
    };

    /// <summary>
    /// Puts Windows in the state of the mode; false when there is none or it failed (the error is logged).
    /// </summary>
    public static bool ActionByState(this byte mode)
    {
        try
        {
            switch (mode)
            {
                case LogOff: API.Logoff(); return true;
                case Restart: API.Restart(); return true;
                case ShutDown or ShutDownIfOk: API.Shutdown(); return true;
                case Sleep: return Application.SetSuspendState(PowerState.Suspend, false, false);
                case Hibernate: return Application.SetSuspendState(PowerState.Hibernate, false, false);
                default: return false;
            }
        }
        catch (Exception ex)
        {
            ErrHnd.RecErr(ex, ToStr(mode), false);
            return false;
        }
    }
}
