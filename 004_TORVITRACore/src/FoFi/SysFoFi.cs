/*
 * Collects folder and file locations: the running exe and working folder, Windows special folders,
 * and TORVITRA folders under roaming app data and the desktop. Base folders pass through
 * Fo.FoFixer. Most properties are recomputed on every read. WinFo and WinSys32Fo are read once
 * when the type initialises.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using TORVITRA.Core.AppsMan;
using TORVITRA.Core.BitBytes;
using TORVITRA.Core.Maths;

namespace TORVITRA.Core.FoFi;

public static class SysFoFi
{
	public static string FileVersion(string aFile) => FileVersionInfo.GetVersionInfo(aFile).FileVersion;
	public static string FileVersion() => FileVersion(AppsPreparation.AssX);
	/// <summary>
	/// Returns an empty string for a null assembly or one whose Location fails the vs() check.
	/// </summary>
	private static string FileVersion(Assembly aAssembly) =>
		(aAssembly == null) ? "" :
		(aAssembly.Location.vs()) ? FileVersion(aAssembly.Location) :
		"";
	public static string WorkingFo => Fo.FoFixer(Directory.GetCurrentDirectory()); // working folder
	/// <summary>
	/// Derived from AppExe, and DevFoFi.RunOnDevFo compares this value against its build folder.
	/// </summary>
	public static string ExeFo => Fo.FoFixer(Fi.ExtractFolder(AppExe)); // exe folder
	/// <summary>
	/// Under the Visual Studio hosting process the real exe name is reported instead of the vshost
	/// one. Under Mono the process's main module is the runtime itself, so the entry assembly is asked first.
	/// </summary>
	public static string AppExe => (Assembly.GetEntryAssembly()?.Location ?? Process.GetCurrentProcess().MainModule?.FileName).Replc(".vshost.exe", ".exe"); // exe file
	public static string FoProgData => Fo.FoFixer(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
	public static string FoRoAppUser => Fo.FoFixer(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
	public static string FoLoAppUser => Fo.FoFixer(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
	public static string FoDesktop => Fo.FoFixer(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
	public static string FoPublicDesktop => Fo.FoFixer(Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory));
	public static readonly string WinFo = Fo.FoFixer(Environment.GetFolderPath(Environment.SpecialFolder.Windows));
	public static readonly string WinSys32Fo = Fo.FoFixer(Environment.GetFolderPath(Environment.SpecialFolder.System));
	public static string FoTORVITRARoot => FoRoAppUser + @"TORVITRA\";
	/// <summary>
	/// Each read names a subfolder by the current year and month in yyyy-MM form and creates it
	/// through Also before the path is returned.
	/// </summary>
	public static string FoDesktopTORVITRAReports =>
		(FoDesktop + @"KENIXreports\" + DateTime.Now.ToStr("yyyy-MM") + @"\")
		.Also(y => Fo.Create(y));
	public static string FoDesktopKENIXbox =>
		FoDesktop + @"KENIXbox\";
	public static string FoDesktopTORVITRADownloads =>
		FoDesktopKENIXbox + @"Downloads\";
}
