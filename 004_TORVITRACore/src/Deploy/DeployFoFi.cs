/*
 * Holds fixed absolute paths on the build machine: deployment and setup folders, the MSBuild
 * executable, and executables and library folders of other build and packaging tools. It also
 * derives a client-site installer folder tree under SetupsFo, named after AppsPubs.RootNamespace.
 */
using System;

namespace TORVITRA.Core.Deploy {
	public static class DeployFoFi {
		/// <summary>
		/// Folder paths end with a backslash so that file or subfolder names can be appended
		/// directly.
		/// </summary>
		public const string DeployFo = @"D:\Production\Software\Deploy\";
		public const string SetupsFo = @"D:\Production\Software\Deploy\Setups\";
		public const string MSBuild = @"C:\Program Files\Microsoft Visual Studio\2022\Community\MSBuild\Current\Bin\MSBuild.exe";
		public const string DevXtraFoC = @"C:\Program Files\DevExpress 23.1\Components\Bin\Framework\";
		public const string DevXtraFoD = @"D:\Production\Software\.net\Sup\3rdParty\DevExpress\Bin\Framework\";
		public const string xSQLCmdExe = @"C:\Program Files (x86)\xSQL Software\SQL Server Comparison Bundle v12\xSQLSchemaCmd.exe";
		public const string SQLDBDiff = @"D:\Production\Software\Tools\SQLDBDiff\Bin\SQLDBDiffConsole.exe";
		public const string DNactExe = @"C:\Program Files (x86)\Eziriz\.NET Reactor\dotNET_Reactor.exe";
		public const string InnoExe = @"C:\Program Files (x86)\Inno Setup 6\ISCC.exe";
		public const string UnRARExe = @"C:\Program Files\WinRAR\UnRAR.exe";
		public const string FtpRoot = "downloads.example/DL/";
		/// <summary>
		/// These fields are static readonly rather than const because they depend on
		/// AppsPubs.RootNamespace. They are initialised in declaration order, so each one must stay
		/// below the field it builds on. For example, FoDeployBin becomes SetupsFo + RootNamespace
		/// + \InstallerFiles\ClientSite\Static\Bin\.
		/// </summary>
		public static readonly string FoDeploy = DeployFoFi.SetupsFo + AppsPubs.RootNamespace + @"\InstallerFiles\ClientSite\";
		public static readonly string FoDeploySQLData = DeployFoFi.FoDeploy + @"SQLData\";
		public static readonly string FoDeploySQLDataBackup = DeployFoFi.FoDeploy + @"SQLDataBackup\";
		public static readonly string FoDeployStatic = DeployFoFi.FoDeploy + @"Static\";
		public static readonly string FoDeployStgs = DeployFoFi.FoDeploy + @"Stgs\";
		public static readonly string FoDeployBin = DeployFoFi.FoDeployStatic + @"Bin\";
		public static readonly string FoDeployMgtItems = DeployFoFi.FoDeployStatic + @"MgtItems\";
		public static readonly string FoDeploySqlPatches = DeployFoFi.FoDeployStatic + @"SqlPatches\";
		public static readonly string FoDeployStdFiles = DeployFoFi.FoDeployStatic + @"StdFiles\";
		public static readonly string FoDeployTemp = DeployFoFi.FoDeployStatic + @"Temp\";
		public static readonly string FoDeployTools = DeployFoFi.FoDeployStatic + @"Tools\";
	}
}
