using System.Data;
using System.Data.SqlClient;

namespace TORVITRA.Core.SqlSrv;

/// <summary>
/// A connection to a SQL Server, made from its ConnItems.
/// </summary>
public class ConnBuilder
{
    private bool? serverVerified;
    private SqlConnection sqlConn;

    public ConnBuilder(ConnItems connItems)
    {
        ConnItems = connItems ?? new ConnItems();
    }

    public ConnItems ConnItems { get; }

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
    /// Closes the builder's connection, if it was made; it can be opened again.
    /// </summary>
    public void Close() => sqlConn?.Close();

    /// <summary>
    /// Whether the server answered with its version; asked once, on the first read.
    /// </summary>
    public bool ServerVerified => serverVerified ??= VsX.vs(SqlTools.SQLver(ConnItems));

    /// <summary>
    /// The application's folder on the server's computer, as the application sets it.
    /// </summary>
    public string SrvAppFolder { get; set; }
}
