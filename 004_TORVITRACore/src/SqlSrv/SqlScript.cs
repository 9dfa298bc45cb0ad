using System.Data.SqlClient;

namespace TORVITRA.Core.SqlSrv;

/// <summary>
/// SQL text with the values it takes as parameters (@name), for SqlReader and SqlNonQuery.
/// </summary>
public sealed class SqlScript
{
    public SqlScript(string text)
    {
        Text = text;
    }

    public string Text { get; }

    public List<SqlParameter> Parameters { get; } = new();

    /// <summary>
    /// Adds a value as the parameter @name (a null as DBNull) and returns the script, so calls can be chained.
    /// </summary>
    public SqlScript With(string name, object value)
    {
        Parameters.Add(new SqlParameter("@" + name, value ?? DBNull.Value));
        return this;
    }

    /// <summary>
    /// A command for the connection with the script's text (or the text given, a part of it) and a copy of its
    /// parameters.
    /// </summary>
    internal SqlCommand Command(SqlConnection conn, string text = null)
    {
        var cmd = new SqlCommand(text ?? Text, conn) { CommandTimeout = SqlPubs.CommandTimeout };
        foreach (var p in Parameters) cmd.Parameters.Add(((ICloneable)p).Clone());
        return cmd;
    }

    public override string ToString() => Text;
}
