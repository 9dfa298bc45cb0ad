using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace TORVITRA.Core.SqlSrv;

/// <summary>
/// Reads values of type T through the builder's connection: one value (GetVal) or one per row (DoLoop, LoopAction).
/// A closed connection is opened for the read and closed again after it; an open one stays open.
/// </summary>
public class SqlReader<T>
{
    private readonly ConnBuilder conn;

    public SqlReader(ConnBuilder conn)
    {
        this.conn = conn;
    }

    /// <summary>
    /// Raised by DoLoop with the value of each row.
    /// </summary>
    public event Action<T> LoopAction;

    /// <summary>
    /// The value of the first row, in the column named col (the first column when none is named); def when there
    /// is no row or the value is NULL.
    /// </summary>
    public T GetVal(string sql, T def = default, string col = null) => GetVal(new SqlScript(sql), def, col);

    public T GetVal(SqlScript script, T def = default, string col = null)
    {
        var res = def;
        Read(script, rdr =>
        {
            if (rdr.Read()) res = Conv(VsX.vs(col) ? rdr[col] : rdr[0], def);
        });
        return res;
    }

    /// <summary>
    /// Raises LoopAction with the value of every row, in the column named col (the first column when none is named).
    /// </summary>
    public void DoLoop(string sql, string col = null) => DoLoop(new SqlScript(sql), col);

    public void DoLoop(SqlScript script, string col = null)
    {
        Read(script, rdr =>
        {
            while (rdr.Read()) LoopAction?.Invoke(Conv(VsX.vs(col) ? rdr[col] : rdr[0], default));
        });
    }

    private void Read(SqlScript script, Action<SqlDataReader> read)
    {
        var sqlConn = conn.SqlConn;
        var wasClosed = sqlConn.State != ConnectionState.Open;
        if (wasClosed) conn.Open();
        try
        {
            using var cmd = script.Command(sqlConn);
            using var rdr = cmd.ExecuteReader();
            read(rdr);
        }
        finally
        {
            if (wasClosed) conn.Close();
        }
    }

    private static T Conv(object value, T def)
    {
        if (value == null || value is DBNull) return def;
        if (value is T t) return t;
        var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }
}
