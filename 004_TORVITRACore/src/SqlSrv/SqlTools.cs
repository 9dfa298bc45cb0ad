using System.Data.SqlClient;
using TORVITRA.Core.Debuggers;

namespace TORVITRA.Core.SqlSrv;

public static class SqlTools
{
    /// <summary>
    /// The version the server reports (e.g. 15.00.2000); "" when no server is named or it does not answer.
    /// </summary>
    public static string SQLver(ConnItems items)
    {
        if (items == null || VsX.nvs(items.ServerName)) return "";

        try
        {
            using var conn = new SqlConnection(ConnStr(items, 5));
            conn.Open();
            return conn.ServerVersion ?? "";
        }
        catch (Exception ex)
        {
            ErrHnd.RecErr(ex, nameof(SQLver) + " [" + items.ServerName + "]", false);
            return "";
        }
    }

    /// <summary>
    /// The product name of the server's version (e.g. SQL Server 2019); "" when the version is not known.
    /// </summary>
    public static string SQLverDesc(ConnItems items)
    {
        var ver = SQLver(items);
        if (VsX.nvs(ver)) return "";

        var parts = ver.Split('.');
        var major = parts[0].ToInt();
        var minor = parts.Length > 1 ? parts[1].ToInt() : 0;
        return major switch
        {
            >= 17 => "SQL Server (after 2022)",
            16 => "SQL Server 2022",
            15 => "SQL Server 2019",
            14 => "SQL Server 2017",
            13 => "SQL Server 2016",
            12 => "SQL Server 2014",
            11 => "SQL Server 2012",
            10 => minor >= 50 ? "SQL Server 2008 R2" : "SQL Server 2008",
            9 => "SQL Server 2005",
            _ => "SQL Server " + ver
        };
    }

    /// <summary>
    /// The connection string of the items: SQL login when a user name is given, else integrated security.
    /// </summary>
    internal static string ConnStr(ConnItems items, int connectTimeout = 15)
    {
        var csb = new SqlConnectionStringBuilder
        {
            DataSource = items.ServerName ?? "",
            ConnectTimeout = connectTimeout
        };
        if (VsX.vs(items.Database)) csb.InitialCatalog = items.Database;
        if (VsX.vs(items.UserName))
        {
            csb.UserID = items.UserName;
            csb.Password = items.PwdToStr ?? "";
        }
        else
        {
            csb.IntegratedSecurity = true;
        }

        return csb.ConnectionString;
    }
}
