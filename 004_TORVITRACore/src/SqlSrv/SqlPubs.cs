namespace TORVITRA.Core.SqlSrv;

/// <summary>
/// The application's SQL Server globals.
/// </summary>
public static class SqlPubs
{
    /// <summary>
    /// The application's connection; its ConnItems stay empty until the application sets them.
    /// </summary>
    public static ConnBuilder AppConn { get; set; } = new(new ConnItems());

    private static string serverIP;

    /// <summary>
    /// The server a first run proposes: this PC (its IPv4 address), unless the application names another.
    /// </summary>
    public static string ServerIP
    {
        get => serverIP ?? Nets.NetTools.IPv4thisPC ?? AppsCnsts.LocalHostIP;
        set => serverIP = value;
    }

    /// <summary>
    /// The prefix a first run gives the application's database names (TORVITRA + SYS = TORVITRASYS).
    /// </summary>
    public static string DefDBprefix { get; set; } = "TORVITRA";

    /// <summary>
    /// The seconds a command may run (0: no limit), for the readers and the scripts.
    /// </summary>
    public static int CommandTimeout { get; set; } = 600;
}
