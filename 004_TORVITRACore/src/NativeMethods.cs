/*
 * Declares the user32 and kernel32 calls the core makes and routes the ini-profile reads and
 * writes: on Windows NT they go to kernel32's wide-character functions, elsewhere to
 * FoFi.IniProfile with the same arguments.
 */
using System.Runtime.InteropServices;
using System.Text;
using TORVITRA.Core.WinInfra;

namespace TORVITRA.Core;

/// <summary>
/// The Win32 calls of the core (user32, kernel32). Off Windows the libraries are missing and each call throws
/// DllNotFoundException or EntryPointNotFoundException.
/// </summary>
internal static class NativeMethods
{
    /// <summary>
    /// Unicode marshals both strings as UTF-16; SetLastError keeps the Win32 error for
    /// Marshal.GetLastWin32Error when a zero handle comes back.
    /// </summary>
    [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

    /// <summary>
    /// Win32 BOOL is a 4-byte int, so MarshalAs maps any nonzero result to true.
    /// </summary>
    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool SetForegroundWindow(IntPtr hWnd);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool GetLastInputInfo(ref API.TagLastInputInfo plii);

    /// <summary>
    /// The result is negative when the key is down; its low bit holds the toggle state.
    /// </summary>
    [DllImport("user32.dll")]
    internal static extern short GetKeyState(int nVirtKey);

    [DllImport("user32.dll")]
    internal static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, int dwExtraInfo);

    [DllImport("kernel32.dll")]
    internal static extern IntPtr GetConsoleWindow();

    /// <summary>
    /// The profile (ini file) calls: Windows' own on Windows, elsewhere their managed equivalent (FoFi.IniProfile).
    /// </summary>
    internal static int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath) =>
        Environment.OSVersion.Platform == PlatformID.Win32NT ? GetPrivateProfileStringW(section, key, def, retVal, size, filePath) : FoFi.IniProfile.GetString(section, key, def, retVal, size, filePath);

    /// <summary>
    /// Uses the same platform test as the read, so both calls hit the same store.
    /// </summary>
    internal static bool WritePrivateProfileString(string section, string key, string val, string filePath) =>
        Environment.OSVersion.Platform == PlatformID.Win32NT ? WritePrivateProfileStringW(section, key, val, filePath) : FoFi.IniProfile.WriteString(section, key, val, filePath);

    /// <summary>
    /// Private, so callers go through the wrappers that pick the platform; size is retVal's
    /// capacity in characters.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    private static extern int GetPrivateProfileStringW(string section, string key, string def, StringBuilder retVal, int size, string filePath);

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool WritePrivateProfileStringW(string section, string key, string val, string filePath);
}
