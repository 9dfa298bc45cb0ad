// Stands in for UACHelper's UACHelper class (UAC elevation, administrator and desktop-owner checks): on Windows from
// the process's Windows identity, elsewhere from its effective user id (0 is root).
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace UACHelper
{
    public static class UACHelper
    {
        private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        /// <summary>
        /// Whether the process runs with full rights: an administrator token on Windows, root elsewhere.
        /// </summary>
        public static bool IsElevated => IsWindows ? InAdministratorsRole() : IsRoot();

        /// <summary>
        /// Whether the process's user is an administrator: a member of Administrators on Windows, root elsewhere.
        /// </summary>
        public static bool IsAdministrator => IsWindows ? InAdministratorsRole() : IsRoot();

        /// <summary>
        /// Whether the process runs as the user who owns the desktop session, and not as another user (e.g.
        /// through "run as" or sudo).
        /// </summary>
        public static bool IsDesktopOwner
        {
            get
            {
                var current = Environment.UserName;
                var sessionUser = IsWindows ? null : Environment.GetEnvironmentVariable("SUDO_USER") ?? Environment.GetEnvironmentVariable("LOGNAME");
                return string.IsNullOrEmpty(sessionUser) || string.Equals(sessionUser, current, StringComparison.OrdinalIgnoreCase);
            }
        }

        private static bool InAdministratorsRole()
        {
            using (var identity = WindowsIdentity.GetCurrent())
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
        }

        [DllImport("libc")]
        private static extern uint geteuid();

        private static bool IsRoot()
        {
            try
            {
                return geteuid() == 0;
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return Environment.UserName == "root";
            }
        }
    }
}
