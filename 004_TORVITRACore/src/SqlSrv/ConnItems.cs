namespace TORVITRA.Core.SqlSrv;

/// <summary>
/// What a connection to a SQL Server is made of.
/// </summary>
public class ConnItems
{
    /// <summary>
    /// The server, with its instance when there is one (server\instance).
    /// </summary>
    public string ServerName { get; set; }

    public string Database { get; set; }

    /// <summary>
    /// No user name means the Windows account of the program (integrated security).
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// The password as text.
    /// </summary>
    public string PwdToStr { get; set; }

    /// <summary>
    /// The prefix of the application's database names on the server.
    /// </summary>
    public string DBprefix { get; set; }
}
