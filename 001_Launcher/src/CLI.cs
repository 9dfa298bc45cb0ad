/*
 * Converts the arguments with CLItools.ArgsDec and dispatches on the command number
 * CLItools.CLInum derives; unknown numbers get a not-found message.
 */
using TORVITRA.Core;

namespace Launcher
{
    static class CLI
    {
        internal static void Examine(string[] args)
        {
            args = CLItools.ArgsDec(args);
            if (args == null) return;

            // Set before dispatch because each handler reads CLITools.args, not a parameter.
            CLITools.args = args;

            switch (CLItools.CLInum(args))
            {
                case 90901: CLITools.CLI_90901_DecByProfile(); break;
                case 90902: CLITools.CLI_90902_EncByProfile(); break;
                case 90903: CLITools.CLI_90903_RunExe();       break;
                case 90905: CLITools.CLI_90905_SwapBySepFilename(); break;
                    
                default: CLItools.CLInotFoundMsg(args); return;
            }
        }
    }
}
