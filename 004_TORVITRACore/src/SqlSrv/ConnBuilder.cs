using System.Data;
using System.Data.SqlClient;

namespace TORVITRA.Core.SqlSrv;

/// <summary>
/// A connection to a SQL Server, made from its ConnItems.
/// </summary>
public class ConnBuilder : IDisposable
{
    private bool? serverVerified;
    private SqlConnection sqlConn;
    private string srvDataFolder;
    private string srvBackupFolder;

    public ConnBuilder(ConnItems connItems)
    {
        ConnItems = connItems ?? new ConnItems();
    }

    /// <summary>
    /// The caller's items themselves, not a copy: a change made through the builder stays on them.
    /// </summary>
    public ConnItems ConnItems { get; set; }

    /// <summary>
    /// The connection string of ConnItems as they are now.
    /// </summary>
    public string ConnStr => SqlTools.ConnStr(ConnItems);

    /// <summary>
    /// The builder's own connection, made on first use; while it is closed it follows changes of ConnItems.
    /// </summary>
    public SqlConnection SqlConn
    {
        get
        {
            sqlConn ??= new SqlConnection();
            if (sqlConn.State == ConnectionState.Closed && sqlConn.ConnectionString != ConnStr) sqlConn.ConnectionString = ConnStr;
            return sqlConn;
        }
    }

    /// <summary>
    /// Opens the builder's connection, unless it is open already; it stays open until Close or Dispose.
    /// </summary>
    public void Open()
    {
        if (SqlConn.State == ConnectionState.Open) return;
        if (sqlConn.State != ConnectionState.Closed) sqlConn.Close();
        sqlConn.Open();
    }

    /// <summary>
    /// Closes the builder's connection, if it was made; it can be opened again.
    /// </summary>
    public void Close() => sqlConn?.Close();

    public void Dispose()
    {
        sqlConn?.Dispose();
        sqlConn = null;
    }

    /// <summary>
    /// Whether the server answered with its version; asked once, on the first read.
    /// </summary>
    public bool ServerVerified => serverVerified ??= VsX.vs(SqlTools.SQLver(ConnItems));

    /// <summary>
    /// The application's folder on the server's computer, as the application sets it.
    /// </summary>
    public string SrvAppFolder { get; set; }

    /// <summary>
    /// The folder of the databases' files on the server's computer (ending with \): where the SYS database
    /// lies, unless the application sets it.
    /// </summary>
    public string SrvDataFolder
    {
        get => srvDataFolder ?? SqlOpersTools.ServerFolder(this);
        set => srvDataFolder = value;
    }

    /// <summary>
    /// The folder of the backups on the server's computer (ending with \): the instance's default backup
    /// folder, else the data folder, unless the application sets it.
    /// </summary>
    public string SrvBackupFolder
    {
        get
        {
            if (srvBackupFolder != null) return srvBackupFolder;
            var fo = new SqlReader<string>(this).GetVal("SELECT CAST(SERVERPROPERTY('InstanceDefaultBackupPath') AS nvarchar(260))");
            if (VsX.nvs(fo)) return SrvDataFolder;
            return fo.EndsWith("\\") ? fo : fo + "\\";
        }
        set => srvBackupFolder = value;
    }

    /// <summary>
    /// The server, the database and the user, for messages and logs; never the password.
    /// </summary>
    public string ToStr() => "Server: " + ConnItems.ServerName + ", Database: " + (VsX.vs(ConnItems.Database) ? SqlOpersTools.AppendPrefixDB(ConnItems.DBprefix, ConnItems.Database) : "") + ", User: " + ConnItems.UserName;
}
