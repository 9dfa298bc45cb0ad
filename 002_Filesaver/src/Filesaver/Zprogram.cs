using System;
using System.ServiceProcess;

using TORVITRA.Core;
using TORVITRA.Core.UI;

using static TORVITRA.Core.CompanyTools;

namespace Filesaver
	{
	static class Zprogram
		{
		// The main entry point for the application.
		[STAThread]
		static void Main(string[] args)
			{
			var TheContextAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			// Preparation runs first with the executing assembly, then AppInit, and only after
			// both is the saver created.
			AppsPreparation.Preparation(TheContextAssembly, UIlevels.UIL_FULL, ffCheckOsArch: true, _LicBeAppGUID: AppGUID_FS);

			AppTools.AppInit("{5FBE94D7-D0CC-439A-836F-01F98359067D}");

			//===== Run as non-service with GUI
            FiSaver poFiSaver = new FiSaver();
            // The command-line arguments are passed to the saver unchanged.
            poFiSaver.DoIt(args);
			} // static void Main()
		}
	}
