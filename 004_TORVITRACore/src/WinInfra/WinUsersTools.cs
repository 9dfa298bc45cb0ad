/*
 * Gives the current user name and checks active Terminal Services sessions on the local machine.
 */
namespace TORVITRA.Core.WinInfra;

using ABC;
using Cassia;

public static class WinUsersTools
{
    public static string UserName { get { return Environment.UserName; } }
    /// <summary>
    /// Builds the form user@pcname.
    /// </summary>
    public static string UserPCname { get { return UserName + "@" + SystemTools.SysIdentity.PcName; } }

    /// <summary>
    /// If userName is empty, the the current user.
    /// </summary>
    public static bool UserIsLogged(string userName = "")
    {
        // An empty name means the current user.
        if (VsX.nvs(userName))
            userName = UserName;
        using ITerminalServer server = new TerminalServicesManager().GetLocalServer();
        server.Open();

        // A match needs an exact, case-sensitive name match and an Active connection state.
        // Disconnected sessions do not count.
        return server.GetSessions().Any(session =>
            userName == session.UserName && session.ConnectionState == ConnectionState.Active);
    }
}
