/*
 * Exposes the application's folder tree as static path properties, all chained off one root that
 * FoRoAppRoot resolves lazily and caches in root. The root comes from the development switch, the
 * default-folder flag, a backward search for a Static folder, or the exe's second parent, tried in
 * that order. The first resolution creates the detailed-log folder and logs the root and how it
 * was found. Set the flags and RootFolder before any path is first read, since a cached root
 * ignores later changes.
 */
using TORVITRA.Core.Debuggers;

namespace TORVITRA.Core.FoFi
{
	public static class AppFoFi
	{
		#region Fields

		private static string root;

		/// <summary>
		/// When set, the fallback root is this folder under the user app folder, then the app code
		/// name; when empty, the fallback sits under the TORVITRA root.
		/// </summary>
		public static string RootFolder = "";

		public static bool UseDefAppFolder { get; set; }

		public static bool BySearchingTheRootFolder { get; set; } = true;

		public static bool MakeFullFolders { get; set; } = true;

		#endregion Fields

		#region Properties

		public static string FoApp => FoRoAppRoot;

		public static string FoAppAppServers => FoAppStaticBinPlugins + @"AppSrvs\";

		public static string FoAppBridges => FoApp + @"Bridges\";

		public static string FoAppFsds => FoApp + @"Fsds\";

		public static string FoAppFsdsE => FoApp + @"FsdsE\";

		public static string FoAppFwdInvoices => FoApp + @"FwdInvoices\";

		public static string FoAppInvoices => FoApp + @"Invoices\";

		public static string FoAppInvoicesProtocols => FoApp + @"InvoicesProtocols\";

		public static string FoAppLogs => FoApp + @"Loggers\";

		public static string FoAppLogsDetailed => FoAppLogs + @"Detailed\";

		public static string FoAppLogsExceptions => FoAppLogs + @"Exceptions\";

		public static string FoAppLogsLinq => FoAppLogs + @"Linq\";

		public static string FoAppLogsSent => FoAppLogsSignificant + @"Sent\";

		public static string FoAppLogsSignificant => FoAppLogs + @"Significant\";

		public static string FoAppParty => FoAppStaticBin + @"3rdParty\";

		public static string FoAppRemoteSupport => FoAppStaticTools + @"RemoteSupport\";

		public static string FoAppSQLData => FoApp + @"SQLData\";

		public static string FoAppStatic => FoApp + @"Static\";

		public static string FoAppStaticBin => FoAppStatic + @"Bin\";

		public static string FoAppStaticBinPlugins => FoAppStaticBin + @"Plugins\";

		public static string FoAppStaticMgtItems => FoAppStatic + @"MgtItems\";

		public static string FoAppStaticSQLPatches => FoAppStatic + @"SQLPatches\";

		public static string FoAppStaticTemp => FoAppStatic + @"Temp\";

		public static string FoAppStaticTools => FoAppStatic + @"Tools\";

		public static string FoAppStgs => FoApp + @"Stgs\";

		public static string FoAppStgsForms => FoAppStgs + @"Forms\";

		private static string FoRoAppRoot
		{
			get
			{
				if (root.vs())
				{
					return root;
				}

				string h;
				var exeFo = SysFoFi.ExeFo;
				var rootFo = (RootFolder.vs() ? $@"{SysFoFi.FoRoAppUser}{RootFolder}\{AppsPubs.AppCodeName}\" : $@"{SysFoFi.FoTORVITRARoot}{AppsPubs.AppCodeName}\");

				if (DevFoFi.RunOnDevFo)
				{
					root = rootFo;
					h = "RunOnDevFo";
				}
				else if (UseDefAppFolder)
				{
					root = rootFo;
					h = "UseDefAppFolder";
				}
				else if (BySearchingTheRootFolder)
				{
					h = "BySearchingTheRootFolder";
					// Takes the parent of the Static folder found above the exe, so FoAppStatic
					// points back at that same folder; if none is found the fallback root is used.
					var rootFolder = exeFo.FindFolderBackwards(@"Static\").ParentFolder();
					if (rootFolder.vs())
					{
						root = rootFolder;

					}
					else
					{
						root = rootFo;
						h = $"def by {h}";
					}
				}
				else
				{
					root = exeFo.ParentsFolder(2);
					h = $"ParentsFolder({exeFo}, 2)";
				}

				// Root is assigned before this call, so the nested path read returns it (when
				// non-empty) instead of re-entering the selection.
				Fo.Create(FoAppLogsDetailed, true);
				LogTools.W($"CodeName:[{AppsPubs.AppCodeName}] ~ Exe:[{Fi.ExtractFile(SysFoFi.AppExe)}] ~ Root:[{root}] ~ Way:[{h}]");
				return root;
			}
		}

		#endregion Properties
	}
}
