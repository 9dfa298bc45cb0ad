using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;

namespace TORVITRA.Core.SqlSrv;

/// <summary>
/// Runs a script that returns no rows. The script may hold several batches, each ended by a line with GO.
/// A closed connection is opened for the script and closed again after it; an open one stays open.
/// </summary>
public class SqlNonQuery
{
    private static readonly Regex GoLine = new(@"^\s*GO\s*(?:--.*)?$", RegexOptions.IgnoreCase);

    private readonly SqlScript script;
    private readonly SqlConnection sqlConn;
    private readonly ConnItems connItems;

    public SqlNonQuery(string sql, SqlConnection sqlConn) : this(new SqlScript(sql), sqlConn)
    {
    }

    public SqlNonQuery(SqlScript script, SqlConnection sqlConn)
    {
        this.script = script;
        this.sqlConn = sqlConn;
    }

    /// <summary>
    /// The script runs on a connection of its own, made from the items.
    /// </summary>
    public SqlNonQuery(string sql, ConnItems connItems)
    {
        script = new SqlScript(sql);
        this.connItems = connItems;
    }

    /// <summary>
    /// Runs the batches in order and returns the rows they affected (-1 when no batch reports a count).
    /// </summary>
    public int ExecScript()
    {
        if (sqlConn == null)
        {
            using var conn = new ConnBuilder(connItems);
            return Exec(conn.SqlConn);
        }

        return Exec(sqlConn);
    }

    private int Exec(SqlConnection conn)
    {
        var wasClosed = conn.State != ConnectionState.Open;
        if (wasClosed) conn.Open();
        try
        {
            var total = -1;
            foreach (var batch in Batches(script.Text))
            {
                using var cmd = script.Command(conn, batch);
                var n = cmd.ExecuteNonQuery();
                if (n >= 0) total = (total < 0 ? 0 : total) + n;
            }

            return total;
        }
        finally
        {
            if (wasClosed) conn.Close();
        }
    }

    /// <summary>
    /// The parts of the text between the GO lines, blank parts left out.
    /// </summary>
    private static IEnumerable<string> Batches(string text)
    {
        var sb = new StringBuilder();
        foreach (var line in (text ?? "").Split('\n'))
        {
            if (GoLine.IsMatch(line.TrimEnd('\r')))
            {
                if (VsX.vs(sb.ToString().Trim())) yield return sb.ToString();
                sb.Clear();
            }
            else sb.Append(line).Append('\n');
        }

        if (VsX.vs(sb.ToString().Trim())) yield return sb.ToString();
    }
}
