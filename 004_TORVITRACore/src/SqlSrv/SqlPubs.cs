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
}
