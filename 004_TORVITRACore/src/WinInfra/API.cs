/*
 * Wraps Win32 and .NET process, window, clipboard, registry and screen calls as static helpers.
 * Most window helpers reach native functions through `NativeMethods`. Failures inside try blocks
 * are logged with `RecErr` and turned into null, false or empty results rather than thrown.
 * `KillAllButThis` and `KillAllCosoles` go through `KillProcessByName`, which relies on
 * `ProcessByName`. `OwnAssemblies` filters what `EntryAssemblyWithReferences` returns.
 */
namespace TORVITRA.Core.WinInfra;

using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;
using FoFi;
using UI.Auxiliaries;
using Debuggers;
using static NativeMethods;
using Environment = System.Environment;

public static class API
{
    public const int WaitTime10Sec = 10;
    public const int WaitTime30Sec = 30;
    public const string ErrWS_WMI_NotRun = "Windows Management Instrumentation (WMI) Windows Service is not running !!!";

    private const int SwHide = 0;
    private const int SwShow = 5;
    private const int SwRestore = 9;

    /// <summary>
    /// Layout passed by reference to `GetLastInputInfo`; `cbSize` must hold the struct size before
    /// the call.
    /// </summary>
    internal struct TagLastInputInfo
    {
        public uint cbSize;
        public int dwTime;
    }

    public static void TestException() { throw new Exception("Test exception"); }

    /// <summary>
    /// Showing and then restoring un-minimises the window before `SetForegroundWindow` tries to
    /// activate it.
    /// </summary>
    public static void BringToFront(IntPtr hWnd)
    {
        _ = ShowWindow(hWnd, SwShow);
        _ = ShowWindow(hWnd, SwRestore);
        _ = SetForegroundWindow(hWnd);
    }
    /// <summary>
    /// Finds the window by its exact title only. If none matches, it shows an information message
    /// and does nothing else.
    /// </summary>
    public static void BringToFront(string title, bool wMsg = false)
    {
        var hWnd = FindWindow(null, title);
        if (hWnd == IntPtr.Zero)
        {
            Msgs.Mbox("Δεν εντοπίστηκε το: " + title, wMsg, icon: MessageBoxIcon.Information);
            return;
        }

        _ = ShowWindow(hWnd, SwShow);
        _ = ShowWindow(hWnd, SwRestore);
        _ = SetForegroundWindow(hWnd);
    }
    /// <summary>
    /// Sleeps in 100 ms steps and pumps UI messages between steps. It runs ms/100 whole steps, so
    /// 250 gives 2 steps (200 ms) and anything under 100 returns at once.
    /// </summary>
    public static void Delay(this int ms, bool apply = true)
    {
        if (!apply || ms <= 0) return;
        for (int i = 0; i < ms / 100; i++)
        {
            System.Threading.Thread.Sleep(100);
            System.Windows.Forms.Application.DoEvents();
        }
    }
    /// <summary>
    /// Works like `Delay` with 10 ms steps: the count is ms divided by `WaitTime10Sec` (10), so 25
    /// gives 2 steps of 10 ms each.
    /// </summary>
    public static void DelayFast(this int ms, bool apply = true)
    {
        if (!apply || ms <= 0) return;
        for (int i = 0; i < ms / WaitTime10Sec; i++)
        {
            System.Threading.Thread.Sleep(10);
            System.Windows.Forms.Application.DoEvents();
        }
    }
    public static void HideConsoleWindow()
    {
        _ = ShowWindow(GetConsoleWindow(), SwHide);
    }

    public static void Logoff()
    {
        _ = Process.Start("shutdown", "/l");
    }
    public static void Restart()
    {
        _ = Process.Start("shutdown", "/r /t 0");
    }
    public static void ShowConsoleWindow()
    {
        _ = ShowWindow(GetConsoleWindow(), SwShow);
    }
    public static void Shutdown()
    {
        _ = Process.Start("shutdown", "/s /t 0");
    }
    public static void OpenAny(string any, string args = "")
    {
        if (VsX.nvs(any)) return;
        try { _ = Process.Start(any, args); }
        catch (Exception e)
        {
            Msgs.Mbox(e.Message, icon: MessageBoxIcon.Exclamation);
            e.RecErr("OpenAny\r\nany: [" + any + "]\r\nargs: [" + args + "]" + "\r\nError:\r\n[" + e.Message + "]", wMsg: false);
        }
    }

    /// <summary>
    /// Reads the uptime counter twice because the first read only primes it. Any failure is logged
    /// and yields null.
    /// </summary>
    public static TimeSpan? SysUpTime
    {
        get
        {
            try
            {
                using var uptime = new PerformanceCounter("System", "System Up Time");
                _ = uptime.NextValue();
                return TimeSpan.FromSeconds(uptime.NextValue());
            }
            catch (Exception e)
            {
                e.RecErr("SysUpTime", wMsg: false);
                return null;
            }
        }
    }

	/// <param name="processName">without: .EXE</param>
	public static IEnumerable<Process> ProcessByName(string processName, int? exPID = null) 
    => Process.GetProcessesByName(processName).Where(p => p.Id != exPID);
    /// <summary>
    /// The whole standard output is read before `WaitForExit`. Waiting first could block if the
    /// child fills the pipe buffer.
    /// </summary>
    public static string ReadStdOut(string exefile, string args = null)
    {
        var process = new Process
        {
            StartInfo =
            {
                FileName = exefile,
                UseShellExecute = false,
                RedirectStandardOutput = true
            }
        };
        process.StartInfo.Arguments = args ?? string.Empty;
        using (process)
        {
            process.Start();
            var reading = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return reading;
        }
    }
    public static void KillAllCosoles() => KillProcessByName("cmd");
    /// <summary>
    /// Matches processes by this executable's file name without its extension. It passes its own id
    /// as the excluded PID, so the caller survives.
    /// </summary>
    public static void KillAllButThis(bool force = false) => KillProcessByName(Fi.ExtractFileXext(Process.GetCurrentProcess().MainModule?.FileName), Process.GetCurrentProcess().Id, force: force);
	/// <param name="processName">without: .EXE</param>
	public static bool KillProcessByName(string processName, int? exPID = null, int waitSec = 10, bool force = false)
    {
        // An empty name returns false. `wasKilled` becomes true for each matched process, whether
        // or not `Kill` succeeded, so the result means "at least one match".
        if (VsX.nvs(processName)) return false;
        var wasKilled = false;
        var waitTime = waitSec * 1000;
        foreach (var process in ProcessByName(processName, exPID))
        {
            var id = process.Id;
            var name = "";
            // A graceful attempt comes first: ask the main window to close, then wait up to
            // waitSec seconds (10 gives 10000 ms).
            if (!force)
            {
                _ = process.CloseMainWindow();
                _ = process.WaitForExit(waitTime);
            }
            try
            {
                // Looks the id up again so that only a process still present is killed; `name` is
                // captured for the error log.
                var localById = Process.GetProcesses().Where(x => x.Id == id);
                foreach (var y in localById)
                {
                    name = y.ProcessName;
                    process.Kill();
                }
            }
            catch (Exception e) { e.RecErr("Process name: [" + name + "]", wMsg: false); }
            wasKilled = true;
        }

        return wasKilled;
    }
    /// <summary>
    /// Captures only the primary screen. With a folder, the name is the folder, then the filename's
    /// name without extension (or a timestamp), then the extension; the folder must end with a
    /// separator. With neither folder nor filename, the desktop is used. The path is returned even
    /// when saving is skipped.
    /// </summary>
    public static string CaptureWholeScreenToFile(string folder = "", string filename = "", bool errMsg = true, System.Drawing.Imaging.ImageFormat imageFormat = null)
    {
        var snapshot = new System.Drawing.Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        var graphics = System.Drawing.Graphics.FromImage(snapshot);
        graphics.CopyFromScreen(Screen.PrimaryScreen.Bounds.X, Screen.PrimaryScreen.Bounds.Y, 0, 0, Screen.PrimaryScreen.Bounds.Size, System.Drawing.CopyPixelOperation.SourceCopy);

        imageFormat ??= System.Drawing.Imaging.ImageFormat.Png;
        var fileTitle = DateTime.Now.ToFiUniDash();
        var ext = "." + imageFormat.ToStrViaObj().ToLower(CultureInfo.InvariantCulture);
        if (VsX.vs(folder))
        {
            if (VsX.vs(filename))
            {
                fileTitle = Fi.ExtractFileXext(filename);
            }
            filename = folder + fileTitle + ext;
        }
        if (VsX.nvs(filename)) filename = SysFoFi.FoDesktop + fileTitle + ext;

        // Saves only when `DeleteWithMbox` reports the target cleared.
        if (Fi.DeleteWithMbox(filename, wMsg: errMsg)) snapshot.Save(filename, imageFormat);

        return filename;
    }

    public static void StartupWithWindowsReg(bool start)
    {
        // Uses the current user's Run key, so the setting affects only this user's logon.
        var rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");
        if (rk == null) return;

        // The name (key) for registry entry:
        var keyRegName = "TORVITRA_" + AppFoFi.FoApp.LastName() + "_" + AppsPubs.AppCodeName;

        if (start) rk.SetValue(keyRegName, SysFoFi.AppExe);
        else { if (rk.GetValue(keyRegName).vs()) rk.DeleteValue(keyRegName); }

        rk.Close();
    }

    public static int GetSystemWideUserIdle(bool asMin = false)
    {
        TagLastInputInfo plii;
        plii.cbSize = (uint)Marshal.SizeOf(typeof(TagLastInputInfo));
        plii.dwTime = 0;

        var idle = 0;
        // Idle milliseconds are the tick count minus the last input tick. If the call fails the
        // result stays 0.
        if (GetLastInputInfo(ref plii))
            idle = Environment.TickCount - plii.dwTime;

        if (!asMin) return idle;
        // Example: 150000 ms idle is 2.5 minutes before the conversion to int.
        return TimeSpan.FromMilliseconds(idle).TotalMinutes.ToInt();
    }
    public static bool SetToClipboard(string str)
    {
        try
        {
            Clipboard.SetText(str);
            return true;
        }
        catch (Exception e)
        {
            e.RecErr("SetToClipboard( " + str + " )");
            return false;
        }
    }

    public static string GetFormClipboard()
    {
        try { return Clipboard.GetText(); }
        catch (Exception e)
        {
            e.RecErr();
            return "";
        }
    }

    /// <summary>
    /// The entry assembly is added before the null check, so with no entry assembly the list holds
    /// one null item. Otherwise each directly referenced assembly is loaded and appended.
    /// </summary>
    public static IEnumerable<System.Reflection.Assembly> EntryAssemblyWithReferences()
    {
        var allAssemblies = new List<System.Reflection.Assembly>();
        var entry = System.Reflection.Assembly.GetEntryAssembly();
        allAssemblies.Add(entry);
        if (entry == null) return allAssemblies;
        allAssemblies.AddRange(entry.GetReferencedAssemblies().Select(System.Reflection.Assembly.Load));
        return allAssemblies;
    }

    /// <summary>
    /// Keeps only assemblies located in the executable's folder and returns their paths sorted.
    /// </summary>
    public static IEnumerable<string> OwnAssemblies() => EntryAssemblyWithReferences().Where(r => Fi.ExtractFolder(r.Location) == SysFoFi.ExeFo).Select(r => r.Location).OrderBy(x => x).ToList();

    public static void PlayWav(string wavFilename, bool playSync = false)
    {
        // A missing file plays nothing. Without playSync, `Play` returns while the sound
        // continues.
        if (!Fi.Exists(wavFilename)) return;
        using var player = new System.Media.SoundPlayer(wavFilename);
        if (playSync) player.PlaySync();
        else player.Play();
    }
}
