using System.Data.SqlClient;
using System.Net;
using System.Net.Sockets;
using System.Text;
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
    /// The servers of the local network that run the instance (all the instances when none is given): asked through
    /// the SQL Server Browser (a broadcast on UDP port 1434), answers gathered for waitMs milliseconds.
    /// </summary>
    public static List<string> InstancesOfSQLServers(string instance, int waitMs = 3000)
    {
        var servers = new List<string>();
        try
        {
            using var udp = new UdpClient { EnableBroadcast = true };
            // CLNT_BCAST_EX: every Browser that hears it answers with its instances.
            udp.Send(new byte[] { 0x02 }, 1, new IPEndPoint(IPAddress.Broadcast, 1434));
            var until = DateTime.Now.AddMilliseconds(waitMs);
            while (true)
            {
                var left = (int)(until - DateTime.Now).TotalMilliseconds;
                if (left <= 0) break;
                udp.Client.ReceiveTimeout = left;
                IPEndPoint from = null;
                byte[] data;
                try { data = udp.Receive(ref from); }
                catch (SocketException) { break; }

                // SVR_RESP: 0x05, the length (2 bytes), then "ServerName;X;InstanceName;Y;...;;" once per instance.
                if (data.Length < 3 || data[0] != 0x05) continue;
                foreach (var rec in Encoding.ASCII.GetString(data, 3, data.Length - 3).Split(new[] { ";;" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var parts = rec.Split(';');
                    var vals = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    for (var i = 0; i + 1 < parts.Length; i += 2) vals[parts[i]] = parts[i + 1];
                    if (!vals.TryGetValue("ServerName", out var server) || VsX.nvs(server)) continue;
                    vals.TryGetValue("InstanceName", out var inst);
                    if (VsX.nvs(instance) || string.Equals(inst, instance, StringComparison.OrdinalIgnoreCase)) servers.Add(server);
                }
            }
        }
        catch (SocketException ex)
        {
            ErrHnd.RecErr(ex, nameof(InstancesOfSQLServers) + " [" + instance + "]", false);
        }

        return servers.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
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
        // The database is named on the server with the prefix (master never is).
        if (VsX.vs(items.Database)) csb.InitialCatalog = SqlOpersTools.AppendPrefixDB(items.DBprefix, items.Database);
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
