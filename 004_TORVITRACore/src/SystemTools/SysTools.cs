/*
 * Reads namespace names of types and restarts the application. The restart writes a batch script
 * beside the executable, launches it with the exe path, and quits. The script waits, starts the
 * exe again and deletes itself.
 */
using System.Text;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.WinInfra;
using static TORVITRA.Core.ABC.TxtTools;

namespace TORVITRA.Core.SystemTools;

public static class SysTools
{
    public static string RootNamespace(string ns)
    {
        return ns.GetArg(1, ".");
    }

    public static string RootNamespace<T>()
    {
        return RootNamespace(NameOfSpace<T>());
    }

    public static string NameOfSpace<T>()
    {
        return typeof(T).Namespace!;
    }

    public static void RestartMe(int waitInSec = 5)
    {
        var appExe = SysFoFi.AppExe;
        var exeFo = SysFoFi.ExeFo;

        var tempCmd = new StringBuilder();
        tempCmd.AppendLine("@echo off");
        tempCmd.AppendLine("title " + CompanyTools.AppNameByGuid());
        tempCmd.AppendLine("echo Please wait restarting " + CompanyTools.AppNameByGuid() + " ...");
        // ping -n N sends N echo requests about a second apart, so the default 5 waits roughly
        // four seconds for the old process to exit.
        tempCmd.AppendLine($@"ping -n {waitInSec} 127.0.0.1 >nul");
        tempCmd.AppendLine(@"start " + dq2 + @" %1");
        // %~f0 expands to the script's own full path, so the script removes itself after
        // launching.
        tempCmd.AppendLine(@"del " + dq + @"%~f0" + dq + @" && exit");

        var regStartCmdFile = exeFo + @"RestartMe.cmd";

        Fi.TextWrite(regStartCmdFile, tempCmd.ToStr());

        // The quoted exe path becomes %1, which the start line uses.
        RunExeFile.Run(regStartCmdFile, dq + appExe + dq + " " + dq + regStartCmdFile + dq);
        // Quitting right away lets the app close during the script's wait.
        WinTools.Quit(true, true);
    }
}
