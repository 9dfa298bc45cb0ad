/*
 * Builds a plain-text system identity report covering the operating system, user and elevation,
 * hardware, disks, network, application, database, assembly signatures and time. It also offers
 * static probes that other code can call on their own. SysID creates a fresh instance per call,
 * and SysIDx fills that instance's StringBuilder by calling the section writers in a fixed order.
 * The static AppInfo and SysIdOnly fields carry the caller's options to those writers, and
 * SysIdOnly skips the application, database, custom and signature sections. Debugger and IDE
 * checks are cached in nullable statics after their first read. Developer-PC roles come from a
 * text marker file written by MarkThisPCasTorvitraTeamDevice.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Cults;
using TORVITRA.Core.Dates;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.Encryption;
using TORVITRA.Core.Encryption.Certificate;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.Hardware;
using TORVITRA.Core.Hardware.Disk;
using TORVITRA.Core.Hardware.MB;
using TORVITRA.Core.Lic;
using TORVITRA.Core.Nets;
using TORVITRA.Core.SqlSrv;
using TORVITRA.Core.UI;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.UX;
using TORVITRA.Core.WinInfra;
using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;

namespace TORVITRA.Core.SystemTools;

public sealed class SysIdentity
{
    /// <summary>
    /// Cached result of IsInDebugging; it is null until the first read, after which
    /// Debugger.IsAttached is never checked again for the rest of the process.
    /// </summary>
    private static bool? isDebug;

    /// <summary>
    /// Cached result of IsVSopened; once set it never changes, so an IDE opened later is not
    /// noticed.
    /// </summary>
    private static bool? inIde;

    /// <summary>
    /// Report buffer for one SysIDx call; because it is an instance field, each SysID call starts
    /// with an empty buffer.
    /// </summary>
    private readonly StringBuilder s = new();

    /// <summary>
    /// Holds the mutex created by Is2dnInstance in a static field, so the object stays reachable
    /// for the life of the process; a second call replaces the reference.
    /// </summary>
    private static Mutex m;

    private const string TorvitraTeamDeviceTxt = "TorvitraTeamDevice";

    private const string RoleDevPC = "DevPC";

    /// <summary>
    /// Set by each SysIDx call and read by GenAppInfo, CustAppInfo and CA; because it is static,
    /// concurrent SysID calls share it.
    /// </summary>
    private static bool SysIdOnly;

    /// <summary>
    /// Caller-supplied text that CustAppInfo appends verbatim; it is static and overwritten by each
    /// SysIDx call.
    /// </summary>
    private static string AppInfo;

    public static string PcName => IPGlobalProperties.GetIPGlobalProperties().HostName;

    /// <summary>
    /// Compares the WMI processor DataWidth as text, so any value other than exactly "64" counts as
    /// not 64-bit.
    /// </summary>
    public static bool IsCPUx64() => WMImgt.Mod2("Win32_Processor", "DataWidth") == "64";

    public static bool IsEXEx64 => Environment.Is64BitProcess;

    public static int CPUcores => Environment.ProcessorCount;

    /// <summary>
    /// Counts running processes whose name equals name exactly, unlike IsProcessOpen, which matches
    /// any process whose name contains it.
    /// </summary>
    public static int CPUcount(string name) => Process.GetProcesses().Count(p => p.ProcessName == name);

    public static string CPUname
    {
        get
        {
            try
            {
                // Reads only the first processor's registry entry; when the key is absent, rk is
                // null and the null-conditional below turns that into a null result.
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"Hardware\Description\System\CentralProcessor\0", RegistryKeyPermissionCheck.ReadSubTree);

                var value = rk?.GetValue("ProcessorNameString");

                return value == null ? null : StrTools.TrimxMultiChrs(ToX.ToStrViaObj(value), ' ');
            }
            catch (Exception ex)
            {
                // Errors are recorded and turned into null, so callers get null both for a missing
                // value and for a failed read.
                ErrHnd.RecErr(ex, "CPUname", false);
                return null;
            }
        }
    }

    /// <summary>
    /// Example: caption "Windows 10 Pro" on a 64-bit OS with ReleaseId "1909" gives "Windows 10 Pro
    /// x64 [1909]"; with an empty ReleaseId the bracket part is left out.
    /// </summary>
    public static string OSDesc => OSFriendlyName + " x" + (Environment.Is64BitOperatingSystem ? "64" : "32") + (VsX.vs(OSReleaseId()) ? " [" + OSReleaseId() + "]" : "");

    public static string OSFriendlyName
    {
        get
        {
            try
            {
                var name = "";

                using var searcher = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem");

                // Only the first returned instance is used; if the query returns none, the result
                // stays "".
                foreach (var os in searcher.Get().Cast<ManagementObject>())
                {
                    name = StrTools.TrimxMultiChrs(ToX.ToStrViaObj(os["Caption"]), ' ');

                    break;
                }
                return name;
            }
            catch (Exception ex)
            {
                // Any failure here is recorded with the WMI-not-running text and yields "", not
                // null.
                ErrHnd.RecErr(ex, "Windows Management Instrumentation (WMI) Windows Service is not running !!!", false);

                return "";
            }
        }
    }

    public static string OSReleaseId()
    {
        try
        {
            // A missing value falls back to "" through the default argument of Registry.GetValue,
            // and an exception also yields "".
            return ToX.ToStrViaObj(Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ReleaseId", ""));
        }
        catch (Exception)
        {
            return "";
        }
    }

    public static decimal AvailableMemory(bool asGB = true)
    {
        ulong availMemory = new ComputerInfo().AvailablePhysicalMemory;

        // Divides bytes by 2^30 (1,073,741,824), so 8,589,934,592 available bytes report as 8;
        // with asGB false the raw byte count is returned as a decimal.
        return asGB ? availMemory / ToX.ToDec(1_073_741_824L) : availMemory;
    }

    public static decimal TotalPhysicalMemory(bool asGB = true)
    {
        try
        {
            // Sums Capacity over every memory module returned. For example, two modules of
            // 8,589,934,592 bytes give 17,179,869,184 bytes, which reports as 16 when asGB is
            // true.
            var searcher = new ManagementObjectSearcher("SELECT Capacity FROM Win32_PhysicalMemory");
            ulong memSize = 0;
            foreach (ManagementObject moram in searcher.Get())
            {
                memSize += Convert.ToUInt64(moram.Properties["Capacity"].Value);
            }

            return asGB ? memSize / ToX.ToDec(1_073_741_824L) : memSize;
        }
        catch (Exception ex)
        {
            ErrHnd.RecErr(ex, "Windows Management Instrumentation (WMI) Windows Service is not running !!!", false);

            // A WMI failure yields zero, so 0 here means the size could not be read.
            return decimal.Zero;
        }
    }

    public static bool IsVSopened
    {
        get
        {
            // The answer is computed once; every branch below stores it in inIde before returning.
            if (inIde.HasValue)
            {
                return inIde.Value;
            }

            // Only PCs whose marker file contains the DevPC role can report an IDE, so elsewhere
            // this is false without scanning processes.
            if (!IsDevPC)
            {
                inIde = false;

                return inIde.Value;
            }

            // Substring match, so any running process whose name contains "devenv" counts.
            if (IsProcessOpen("devenv"))
            {
                inIde = true;

                return inIde.Value;
            }

            var args = Environment.GetCommandLineArgs();
            if (args.Length == 0)
            {
                inIde = false;

                return inIde.Value;
            }

            // Upper-casing makes the suffix test case-insensitive, e.g. C:\Build\App.vshost.exe
            // matches.
            var exeUpCased = args[0].ToUpper();
            inIde = exeUpCased.EndsWith("VSHOST.EXE");

            return inIde.Value;
        }
    }

    public static bool IsInDebugging
    {
        get
        {
            if (isDebug.HasValue)
            {
                return isDebug.Value;
            }

            // Attachment is sampled once, so a debugger attached later is not reflected.
            isDebug = Debugger.IsAttached;

            return isDebug.Value;
        }
    }

    public static bool HasWindowStyle(Process p = null)
    {
        p ??= Process.GetCurrentProcess();

        // Also true whenever IsVSopened is true, even for a process with no main window.
        return p.MainWindowHandle != IntPtr.Zero || IsVSopened;
    }

    /// <summary>
    /// Single-instance check keyed on a name built from instanceName, the executable folder hash
    /// when usePath is set, and a hash of the arguments. It returns false for the first holder and
    /// true for a later instance, after calling WinTools.Quit with quit.
    /// </summary>
    public static bool Is2dnInstance(string instanceName, bool msg = true, bool quit = true, bool usePath = false, bool showTip = true, string[] useArgs = null)
    {
        if (usePath)
        {
            instanceName += " / " + Hasher.MD5(SysFoFi.ExeFo);
        }

        // Arguments are part of the key, so the same app started with different arguments gets a
        // different mutex; null or empty arguments hash the text "null". Example: "App" with no
        // arguments becomes "App / " plus the MD5 of "null", and the mutex name is the MD5 of that
        // whole string.
        instanceName += " / " + Hasher.MD5(useArgs != null && useArgs.Any() ? useArgs.ToStrs("-") : "null");

        // Requests initial ownership; existingInstanceNotFound is true only when this call created
        // the mutex.
        m = new Mutex(true, Hasher.MD5(instanceName), out var existingInstanceNotFound);

        var tip = "";
        if (showTip)
        {
            tip = TxtTools.ToEn("\r\n\r\nTip:\r\nΗ επανεκκίνηση του υπολογιστή σας μπορεί να βοηθήσει", "\r\n\r\nTip:\r\nRestarting your computer can help");
        }

        // The message is passed with a flag that is true only when the mutex already existed and
        // msg is set.
        Msgs.Mbox(TxtTools.ToEn($"Η εφαρμογή εκτελείται ήδη{tip}", $"Application is already running{tip}"), !existingInstanceNotFound && msg, MessageBoxIcon.Asterisk);

        if (existingInstanceNotFound)
        {
            return false;
        }

        // Reached only for a later instance; quit is passed on to WinTools.Quit, and true is
        // returned afterward.
        WinTools.Quit(quit, true);

        return true;
    }

    public static bool IsProcessOpen(string name) => Process.GetProcesses().Any(p => p.ProcessName.Contains(name));

    public static bool WmiRun
    {
        get
        {
            try
            {
                // Only checks that building the query and calling Get does not throw; the result
                // is discarded.
                new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem").Get();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// The marker file's presence alone marks a team PC, whatever its contents.
    /// </summary>
    public static bool IsTorvitraTeamPC => Fi.Exists(TorvitraTeamDeviceFi);

    public static bool IsDevPC => TorvitraTeamDeviceRole(RoleDevPC);

    public static bool IsKozPC => TorvitraTeamDeviceRole("Koz");

    public static bool IsNeptunePC => TorvitraTeamDeviceRole("NEPTUNE");

    public static bool IsUranusPC => TorvitraTeamDeviceRole("URANUS");

    public static bool IsGeoBPC => TorvitraTeamDeviceRole("GeoB");

    public static bool IsZeusPC => TorvitraTeamDeviceRole("ZEUS");

    public static bool IsSuezPC => TorvitraTeamDeviceRole("SUEZ");

    private static string TorvitraTeamDeviceFi => SysFoFi.FoTORVITRARoot + @"\" + TorvitraTeamDeviceTxt + ".txt";

    /// <summary>
    /// Roles are found by searching the whole marker text, so a role name embedded in other text
    /// also matches.
    /// </summary>
    private static bool TorvitraTeamDeviceRole(string role) => Fi.TextRead(TorvitraTeamDeviceFi).InStr(role) > 0;

    private static string TorvitraTeamDeviceRoles()
    {
        var txt = Fi.TextRead(TorvitraTeamDeviceFi);

        // Empty or unreadable text yields ""; otherwise the raw file content is wrapped in a Roles
        // bracket.
        return !txt.vs() ? "" : "[Roles: " + txt + "]";
    }

    public static string TorvitraTeamDeviceTxt1 => "This PC [" + PcName + "] already marked as " + TorvitraTeamDeviceTxt.SplitByCapitals(false) + " " + TorvitraTeamDeviceRoles();

    public static string TorvitraTeamDeviceTxt2 => "Mark this PC as " + TorvitraTeamDeviceTxt.SplitByCapitals(false) + " " + TorvitraTeamDeviceRoles();

    public static void MarkThisPCasTorvitraTeamDevice(bool wMsg = false)
    {
        // An existing marker file is left untouched; only a message is shown, gated by wMsg.
        if (IsTorvitraTeamPC)
        {
            Msgs.Mbox(TorvitraTeamDeviceTxt1, wMsg, MessageBoxIcon.Asterisk);

            return;
        }

        // Yes records the DevPC role; No writes empty text, so no role is recorded.
        var role = Msgs.MbYesNo("Mark also as DevPC ;", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, null) == DialogResult.Yes ? RoleDevPC : "";
        Fi.TextWrite(TorvitraTeamDeviceFi, role, false, false, EncodingTools.UTF_8, true);
        Msgs.Mbox(TorvitraTeamDeviceTxt2, wMsg, MessageBoxIcon.Asterisk);
    }

    /// <summary>
    /// Each call uses a new instance, so report text never carries over between calls.
    /// </summary>
    public static string SysID(string infoBefore = "", string infoAfter = "", string appInfo = "", bool sysIdOnly = false) => new SysIdentity().SysIDx(infoBefore, infoAfter, appInfo, sysIdOnly);

    private string SysIDx(string infoBefore = "", string infoAfter = "", string appInfo = "", bool sysIdOnly = false)
    {
        // These statics must be set before the section writers run, since GenAppInfo, CustAppInfo
        // and CA read them.
        AppInfo = appInfo;
        SysIdOnly = sysIdOnly;

        try
        {
            if (infoBefore.vs())
            {
                s.AppendLine(infoBefore);
            }

            // Section order is the report layout; the database section is written from inside
            // GenAppInfo, not here.
            Machine();
            DiskInfo();
            LogicalDiskInfo();
            NetInfo();
            GenAppInfo();
            CustAppInfo();
            CA();
            TimeInfo();

            if (infoAfter.vs())
            {
                s.AppendLine(infoAfter);
            }

            // Trailing newlines are trimmed so the report ends on its last text line.
            return s.ToStr().TrimxNLsEnd();
        }
        catch (Exception ex)
        {
            // On failure, the text returned by ErrHnd.RecErr replaces the report, and any sections
            // already built are dropped.
            return ErrHnd.RecErr(ex, "SysID" + "\r\n" + "infoBefore:" + infoBefore + "\r\n" + "infoAfter:" + infoAfter, false);
        }
    }

    private void Machine()
    {
        s.AppendLine("Operating system");
        s.AppendLine("Device name  : " + PcName);
        s.AppendLine("User name    : " + WinUsersTools.UserName);

        // The domain line is skipped when the domain name equals the host name.
        if (PcName != Environment.UserDomainName)
        {
            s.AppendLine("Domain name  : " + Environment.UserDomainName);
        }

        s.AppendLine($"Edition      : {OSFriendlyName} ({Environment.OSVersion})");
        s.AppendLine("Description  : " + RuntimeInformation.OSDescription);
        s.AppendLine("Version      : " + OSReleaseId());
        s.AppendLine("System type  : " + (Environment.Is64BitOperatingSystem ? "64" : "32") + "-bit operating system, x" + (IsCPUx64() ? "64" : "32") + "-based processor");
        s.AppendLine("Platform type: " + (IsEXEx64 ? "64" : "32") + "-bit");
        s.AppendLine();
        s.AppendLine("Elevated     : " + UACTools.IsElevated.ToYesNo(false));
        s.AppendLine("User is admin: " + UACTools.IsAdministrator.ToYesNo(false));
        s.AppendLine("Desktop owner: " + UACTools.IsDesktopOwner.ToYesNo(false));
        s.AppendLine("Window Style : " + HasWindowStyle().ToYesNo(false));
        s.AppendLine();
        s.AppendLine("RustDesk ID  : " + RemoteTools.RustDeskID());
        s.AppendLine("AnyDesk ID   : " + RemoteTools.AnyDeskID());
        // The fixed public-folder path is only checked for existence; its contents are not
        // inspected.
        s.AppendLine("JRE present  : " + Fo.Exists(@"C:\Users\Public\jre7byCybetix\").ToYesNo(false) + @" [C:\Users\Public\jre7byCybetix\]");
        s.AppendLine("Java present : " + JavaTools.JavaInstallationFolder().vs().ToYesNo(false));
        s.AppendLine();
        s.AppendLine("Hardware");
        s.AppendLine("Processor ID : " + CPUname);
        // Processor count comes from Win32_ComputerSystem, core count from Win32_Processor, and
        // threads from the logical processor count.
        s.AppendLine("Processor(s) : " + WMImgt.Mod2("Win32_ComputerSystem", "NumberOfProcessors"));
        s.AppendLine("Cores        : " + WMImgt.Mod2("Win32_Processor", "NumberOfCores"));
        s.AppendLine($"Threads      : {Environment.ProcessorCount}");
        // N1 formats one decimal place, e.g. 15.9 GBytes.
        s.AppendLine($"RAM          : {TotalPhysicalMemory():N1} GBytes");
        s.AppendLine($"RAM available: {AvailableMemory():N1} GBytes [NOW]");
        s.AppendLine("M/B          : " + MBtools.Info());
        s.AppendLine();
        s.AppendLine("HWID         : " + HWIDx2.HWID);
        s.AppendLine();
    }

    private void SqlSrv()
    {
        try
        {
            // Nothing is written when the application connection targets the SYS database.
            if (SqlPubs.AppConn.ConnItems.Database == "SYS")
            {
                return;
            }

            s.AppendLine();
            s.AppendLine($"Server verified : {SqlPubs.AppConn.ServerVerified}");    // SQL
            s.AppendLine("Server name     : " + SqlPubs.AppConn.ConnItems.ServerName);   // SQL
            s.AppendLine("Server ver      : " + SqlTools.SQLverDesc(SqlPubs.AppConn.ConnItems) + " [" + SqlTools.SQLver(SqlPubs.AppConn.ConnItems) + "]");    // SQL
            s.AppendLine("Database        : " + SqlPubs.AppConn.ConnItems.Database);     // SQL
            s.AppendLine("User name       : " + SqlPubs.AppConn.ConnItems.UserName);     // SQL
            // The password itself is never written: eight asterisks appear when one is set, and
            // nothing otherwise.
            s.AppendLine("Password        : " + (SqlPubs.AppConn.ConnItems.PwdToStr.vs() ? "********" : ""));     // SQL
            s.AppendLine("Database prefix : " + SqlPubs.AppConn.ConnItems.DBprefix); // SQL
            s.AppendLine("Srv app folder  : " + SqlPubs.AppConn.SrvAppFolder);   // SQL
        }
        catch (Exception ex)
        {
            // Errors are recorded without rethrowing, so the database section may end part-way.
            ErrHnd.RecErr(ex, "SysID", false);
        }
    }

    // ...........................................................................
    private void DiskInfo()
    {
        s.AppendLine("Physical disk(s)");

        var i = 0;
        // Only the four properties added below are requested for each disk.
        PhysicalDiskMgt pdm = new();

        pdm.AddProperty(PhysicalDiskProps.FriendlyName);
        pdm.AddProperty(PhysicalDiskProps.AllocatedSize);
        pdm.AddProperty(PhysicalDiskProps.MediaType);
        pdm.AddProperty(PhysicalDiskProps.BusType);

        var pL = pdm.Lista().ToList();

        // An empty list is reported as unsupported, and the method returns before writing the
        // trailing blank line.
        if (!pL.Any())
        {
            s.AppendLine("Physical disks not available on this version of Windows");
            return;
        }

        // Disks are ordered by DeviceId and numbered from 1, giving lines such as "#1           :
        // ...".
        foreach (var p in pL.OrderBy(x => x.DeviceId))
        {
            s.AppendLine($"#{++i}           : {p.MediaTypeTxt} @ {p.BusTypeTxt} : {p.AllocatedSizeTxt} : {p.FriendlyName}");
        }

        s.AppendLine();
    } // DiskInfo
    // ...........................................................................

    // ...........................................................................
    private void LogicalDiskInfo()
    {
        s.AppendLine("Logical Disk(s)");

        // Ready drives sort on their file system name and unready ones on their drive name, both
        // in one descending key, then by name; so NTFS drives come before FAT32 ones.
        foreach (var di in DriveInfo.GetDrives().OrderByDescending(x => x.IsReady ? x.DriveFormat : x.Name).ThenBy(x => x.Name))
        {
            s.Append($"{di.Name}{(di.IsReady ? " : " + di.DriveFormat : "")} : {di.DriveType}");

            // Unready drives show only name and type, since format, size and label are read only
            // when the drive is ready.
            if (!di.IsReady)
            {
                s.AppendLine();
            }
            else
            {
                // Free and total space are formatted through FiUnits and left-padded to 10
                // characters so columns line up; an empty label prints "[no label]".
                s.AppendLine(" : " + FiUnits.SizeToTuble(di.TotalFreeSpace, 2).fulltextAC.PadL(10) + " / " + FiUnits.SizeToTuble(di.TotalSize, 2).fulltextAC.PadL(10) + " : " + (di.VolumeLabel.vs() ? di.VolumeLabel : "[no label]"));
            }
        }

        s.AppendLine();
    } // LogicalDiskInfo
    // ...........................................................................

    private void NetInfo()
    {
        s.AppendLine("Wide area & Local network");
        s.AppendLine("Public IPv4(s): " + NetTools.PublicIPv4Address());
        s.AppendLine("Local  IPv4(s): " + NetTools.IPsv4thisPC.ToStrs(", "));

        NetworkAdaptersInfo infos = new();
        // Adapter details are read first, then written one line per entry returned by ToStrs.
        infos.Read();

        foreach (var info in infos.ToStrs())
        {
            s.AppendLine(info);
        }

        s.AppendLine();
        s.AppendLine("TORVITRA network by ddns       : lm-relay.example");
        // Probes the license management port on the relay host; an empty result prints OK,
        // otherwise the returned text is shown.
        var r = NetTools.PingHostPort("lm-relay.example", AppsCnsts.LicMgtPort);
        s.AppendLine($"LicMgt service (Port {AppsCnsts.LicMgtPort}) : {(r.vs() ? r : "OK")}");
        s.AppendLine();
    } // NetInfo

    private void GenAppInfo()
    {
        // Skipped when only the system identity was requested, which also drops the database
        // section called below.
        if (SysIdOnly)
        {
            return;
        }

        s.AppendLine("App caption  : " + AppsPubs.AppCaption);
        s.AppendLine("App code name: " + AppsPubs.AppCodeName);
        s.AppendLine("App version  : " + AppsPubs.AppVerByFile());
        SqlSrv();  // SQL

        // Runs the WMI probe query again and adds a warning line when it throws.
        if (!WmiRun)
        {
            s.AppendLine();
            s.AppendLine("Windows Management Instrumentation (WMI) Windows Service is not running !!!");
        }

        s.AppendLine();
        s.AppendLine("Target .NET Framework version   : " + StrTools.Shrink(AppDomain.CurrentDomain.SetupInformation.TargetFrameworkName.GetArg(2, "=", true), 1));
        // A null result from the registry lookup prints an empty line.
        s.AppendLine(DotNetVersion.Get45PlusFromRegistry() ?? "");

        // Reports the version of the grid control assembly that is loaded in this process.
        s.AppendLine($"DevExpress version              : {typeof(GridControl).Assembly.GetName().Version}");
        s.AppendLine();
        s.AppendLine("Local folder    : " + AppFoFi.FoApp);
        s.AppendLine("Local log folder: " + AppFoFi.FoAppLogs);
        s.AppendLine("Executable      : " + SysFoFi.AppExe);
        // Double quotes are removed from the command line before it is trimmed.
        s.AppendLine("Command line    : " + StrTools.Trimx(StrTools.Replc(Environment.CommandLine, TxtTools.dq, "")));
        s.AppendLine("System folder   : " + Environment.SystemDirectory);
        s.AppendLine();
    } // GenAppInfo

    private void CustAppInfo()
    {
        if (SysIdOnly)
        {
            return;
        }

        // Appends without a newline, so the caller's text must end with its own line break to keep
        // the next header on a new line.
        s.Append(AppInfo);
    } // CustAppInfo

    private void CA()
    {
        if (SysIdOnly)
        {
            return;
        }

        s.AppendLine("OwnAssemblies: [" + (CertificateTools.CAOK() ? "w/ CA" : "w/o CA") + "]");
        foreach (var assembly in API.OwnAssemblies())
        {
            // Each own assembly's embedded signature is verified; on success only the assembly is
            // printed, and any other result is prefixed to it.
            var st = WinTrust.VerifyEmbeddedSignature(assembly);

            s.AppendLine((st == WinVerifyTrustResult.Success ? "" : $"{st}: ") + assembly);
        }

        s.AppendLine();
    } // CA

    private void TimeInfo()
    {
        s.AppendLine("System up-time: " + API.SysUpTime.ToReadableString(true));
        // Local time at the end of generation, formatted by ToX.ToStr.
        s.AppendLine("Time stamp: " + ToX.ToStr(DateTime.Now));
    } // TimeInfo
}
