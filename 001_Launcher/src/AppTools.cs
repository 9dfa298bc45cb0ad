/*
 * Sets the app code name, runs AppsPubsInit, then passes arguments to CLI.Examine.
 */
using TORVITRA.Core;

namespace Launcher
{
    static class AppTools
    {
        internal static void AppInit(string[] args)
        {
            AppsPubs.AppCodeName = CompanyTools.AppNameByGuid();
            AppsPubs.AppsPubsInit();
            CLI.Examine(args);
        }
    }
}
