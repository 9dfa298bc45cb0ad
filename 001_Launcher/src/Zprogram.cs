/*
 * Entry point: prepares the app for this assembly with the launcher GUID, then runs AppInit with
 * the arguments.
 */
using System;
using System.Reflection;

using TORVITRA.Core;
using TORVITRA.Core.UI;

namespace Launcher
{
    static class Zprogram
    {
        [STAThread]
        static void Main(string[] args)
        {
            AppsPreparation.Preparation(Assembly.GetExecutingAssembly(), UIlevels.Hosted4, true, CompanyTools.AppGUID_Launcher);
            AppTools.AppInit(args);
        }
        
    }
} // Namespace Launcher
