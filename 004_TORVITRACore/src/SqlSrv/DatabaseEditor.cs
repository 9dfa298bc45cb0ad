/*
 * Wraps a SQL Server query as an editable table. Load fills a DataTable through a SqlDataAdapter
 * and exposes it through a shared BindingSource. Save pushes the bound edits back through the same
 * adapter. Load must run before Save or HasChanges, which need the adapter and table it builds.
 * Reload repeats the last query when vs() holds.
 */
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;

namespace TORVITRA.Core.SqlSrv;

public sealed class DatabaseEditor
{
    readonly BindingSource bindingSource = new();
    string lastSQL;
    readonly ConnBuilder co;
    SqlDataAdapter dataAdapter = new();
    DataTable table;

    public DatabaseEditor(ConnBuilder connBuilder)
    {
        co = connBuilder;
    }

    public DatabaseEditor(ConnItems connItems) : this(new ConnBuilder(connItems))
    {
    }

    public BindingSource DataSource() { return bindingSource; }

    public void Reload()
    {
        if (lastSQL.vs())
            Load(lastSQL);
    }

    public void Load(string selectCommand)
    {
        lastSQL = selectCommand;
        dataAdapter = new SqlDataAdapter(selectCommand, co.ConnStr);
        // The builder attaches itself to the adapter and derives the insert, update and delete
        // commands Update needs, so the local is never read.
        var _ = new SqlCommandBuilder(dataAdapter);
        table = new DataTable { Locale = CultureInfo.InvariantCulture };
        dataAdapter.Fill(table);
        bindingSource.DataSource = table;
    }

    public int Save()
    {
        return dataAdapter.Update((DataTable)bindingSource.DataSource);
    }

    public bool HasChanges
    {
        // GetChanges returns null when no row is added, modified or deleted.
        get { return table.GetChanges() != null; }
    }
}
