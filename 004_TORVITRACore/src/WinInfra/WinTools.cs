/*
 * Launches Windows tools from System32 through `RunExeFile`, detects a computer name equal to the
 * user name, and shuts the application down. The Control Panel shortcuts all pass a different
 * argument to `OpenControlPanel`. `Quit` stops console output before it decides whether to exit.
 */
namespace TORVITRA.Core.WinInfra;

using ABC;
using FoFi;
using UI;
using UI.Auxiliaries;
using System.Data.SqlClient;
using System.Diagnostics;

public static class WinTools
{
  /// <summary>
  /// `Wait` stays false, so `Run` returns 1 as soon as the process starts and the result is
  /// discarded.
  /// </summary>
  public static void OpenNotepad(bool runasAdmin = false) => new RunExeFile(SysFoFi.WinSys32Fo + "notepad.exe") { RunasAdmin = runasAdmin }.Run();

  public static void OpenTaskManager(bool runasAdmin = false) => new RunExeFile(SysFoFi.WinSys32Fo + "Taskmgr.exe") { RunasAdmin = runasAdmin }.Run();

  public static void OpenControlPanel(bool runasAdmin = false, string args = null) => new RunExeFile(SysFoFi.WinSys32Fo + "control.exe") { Args = args, RunasAdmin = runasAdmin }.Run();

  public static void OpenTaskScheduler(bool runasAdmin = false) => OpenControlPanel(runasAdmin, "schedtasks");

  public static void OpenAdministrativeTools(bool runasAdmin = false) => OpenControlPanel(runasAdmin, "/name Microsoft.AdministrativeTools");

  public static void OpenProgramsAndFeatures(bool runasAdmin = false) => OpenControlPanel(runasAdmin, "/name Microsoft.ProgramsAndFeatures");

  public static void OpenUserAccounts(bool runasAdmin = false) => OpenControlPanel(runasAdmin, "/name Microsoft.UserAccounts");

  public static bool ChkPCnameWithUserName(bool wMsg = true)
  {
    // Returns true only when the two names compare equal; the warning box is optional.
    if (!SystemTools.SysIdentity.PcName.AreEqual(WinUsersTools.UserName)) return false;

    if (wMsg) Msgs.Mbox
      (
        ("Το όνομα του υπολογιστή και το όνομα χρήστη είναι το ίδιο:\r\n\r\n" + "Όνομα υπολογιστή: [" + SystemTools.SysIdentity.PcName + "]\r\n\r\n" + "Όνομα χρήστη: [" + WinUsersTools.UserName + "]").ToEn("Computer name and username were the same:\r\n\r\n" + "Computer name: [" + SystemTools.SysIdentity.PcName + "]\r\n\r\n" + "User name: [" + WinUsersTools.UserName + "]"), icon: MessageBoxIcon.Warning);
    return true;
  }

  public static void Quit(bool aplly = true, bool force = true)
  {
    // The console is stopped even when aplly is false, which makes Quit(false) a console-only
    // shutdown.
    if (AppsPubs.UiLevel == UIlevels.Console) ConsoleTools.ConStop(false);
    if (!aplly) return;

    // SQL connection pools are cleared before the process ends by either path.
    SqlConnection.ClearAllPools();
    // A forced quit kills the current process at once. Otherwise `Application.Exit` lets the
    // Windows Forms message loops close normally.
    if (force)
    {
      Process.GetCurrentProcess().Kill();
      Environment.Exit(0);
      return;
    }
    Application.Exit();
  }
}
