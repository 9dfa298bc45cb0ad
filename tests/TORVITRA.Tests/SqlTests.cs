/*
 * Exercises the SQL Server helpers with no server reachable. Connection strings and scripts are
 * checked as text, and LINQ to SQL queries are turned into commands without running them. The UI
 * paths go through a Dialogs hook that reads, fills or closes each form as it opens. Customer,
 * Order, ShopContext and the two-row Two array are shared fixtures, and Two feeds both the table
 * conversion and the script generation. Paths that reach a connection assert on the shown error or
 * the thrown SqlException.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.Linq.SqlClient;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Apps.Admin.Config;
using TORVITRA.Core.DataContexts;
using TORVITRA.Core.SqlSrv;
using TORVITRA.Core.SqlSrv.SqLPad;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.Ctrls;
using Xunit;

namespace TORVITRA.Tests;

/// <summary>
/// The SQL Server tools without a server: connection strings, scripts and query text built offline, the settings
/// form, the SQL pad and the admin settings ending on their own error paths at the connection.
/// </summary>
public class SqlTests
{
    /// <summary>
    /// Mapped to the Customers table. The Orders association becomes a column in AsDataTable but is
    /// left out of the generated scripts.
    /// </summary>
    [Table(Name = "Customers")]
    public class Customer
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public string Name { get; set; }
        [Column] public decimal Balance { get; set; }
        [Column] public bool Active { get; set; }
        [Column] public DateTime? Since { get; set; }
        /// <summary>
        /// Links Id to Order.CustomerId and starts as an empty EntitySet, so every Customer carries
        /// one.
        /// </summary>
        [Association(ThisKey = nameof(Id), OtherKey = nameof(Order.CustomerId))] public EntitySet<Order> Orders { get; set; } = new();
    }

    [Table(Name = "Orders")]
    public class Order
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int CustomerId { get; set; }
    }

    /// <summary>
    /// Selects the SQL Server 2008 query provider, whose ROW_NUMBER paging output the query test
    /// expects.
    /// </summary>
    [Provider(typeof(Sql2008Provider))]
    public class ShopContext : DataContext
    {
        /// <summary>
        /// The connection starts without a connection string, so commands can be built offline;
        /// DcXtra later puts the builder's string on it.
        /// </summary>
        public ShopContext() : base(new SqlConnection()) { }
        public Table<Customer> Customers => GetTable<Customer>();
    }

    /// <summary>
    /// Row 1 fills every column, including an apostrophe in the name and a time. Row 2 leaves
    /// Balance, Active and Since at their defaults, so the scripts show 0, 0 and NULL for it.
    /// </summary>
    private static readonly Customer[] Two =
    [
        new() { Id = 1, Name = "O'Brien", Balance = 12.5m, Active = true, Since = new DateTime(2026, 12, 14, 9, 30, 0) },
        new() { Id = 2, Name = "Ann" },
    ];

    /// <summary>
    /// The text of a message box (Mono's MessageBoxForm keeps it in msgbox_text).
    /// </summary>
    private static string Said(Form f) => f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f) as string;

    [Fact]
    public void The_connection_string_names_server_instance_prefixed_database_and_login_or_integrated_security()
    {
        // The prefix ABC joins the database SYS to make the catalog ABCSYS, and the named instance
        // is appended to the server after a backslash.
        var items = new ConnItems { ServerIp = "db1", Instance = "SALES", Database = "SYS", DBprefix = "ABC", UserName = "sa", PassUnLk = "pw" };
        var conn = new ConnBuilder(items);

        var csb = new SqlConnectionStringBuilder(conn.ConnStr);
        Assert.Equal((@"db1\SALES", "ABCSYS", "sa", "pw", false), (csb.DataSource, csb.InitialCatalog, csb.UserID, csb.Password, csb.IntegratedSecurity));
        Assert.Equal(@"Server: db1\SALES, Database: ABCSYS, User: sa", conn.ToStr());

        // The items are changed after the builder was made and ConnStr follows, so the builder
        // reads its items on each access. MSSQLSERVER drops the instance part, master takes no
        // prefix, and a null user switches to integrated security.
        items.Instance = "MSSQLSERVER";
        items.Database = "master";
        items.UserName = null;
        csb = new SqlConnectionStringBuilder(conn.ConnStr);
        Assert.Equal(("db1", "master", "", true), (csb.DataSource, csb.InitialCatalog, csb.UserID, csb.IntegratedSecurity));
    }

    [Fact]
    public void A_list_becomes_a_table_of_its_properties_with_nullable_columns_as_their_plain_type()
    {
        // The table is named after the element type, with one column per property in declaration
        // order.
        var tbl = Two.AsDataTable();

        Assert.Equal("Customer", tbl.TableName);
        // The DateTime? column is typed plain DateTime, and row 2's null Since becomes DBNull.
        Assert.Equal(new[] { typeof(int), typeof(string), typeof(decimal), typeof(bool), typeof(DateTime), typeof(EntitySet<Order>) },
            tbl.Columns.Cast<DataColumn>().Select(c => c.DataType));
        // Only the first five cells are compared; the sixth holds the EntitySet.
        Assert.Equal(new object[] { 2, "Ann", 0m, false, DBNull.Value }, tbl.Rows[1].ItemArray.Take(5));
    }

    [Fact]
    public void Insert_and_update_scripts_of_a_mapped_type_leave_out_its_entity_sets_and_write_sql_literals()
    {
        var nl = Environment.NewLine;
        var tbl = Two.AsDataTable();

        // "id" drops the Id column whatever its case, and EntitySet columns are skipped.
        // Apostrophes are doubled, bools become 1 or 0, times are written to milliseconds and
        // DBNull as NULL. The first line break is always \r\n, while the rest follow
        // Environment.NewLine.
        Assert.Equal("INSERT INTO [Customer] ([Name], [Balance], [Active], [Since])\r\nVALUES " + nl +
                     "\t('O''Brien', 12.5, 1, '2026-12-14 09:30:00.000')," + nl +
                     "\t('Ann', 0, 0, NULL)" + nl + "GO",
            SqlScriptsGeneration.GenIns(tbl, ["id"]));
        // SQL Server takes at most 1000 rows in one VALUES list, so 1001 rows make two INSERTs.
        var many = tbl.Clone();
        // Clone copies only the schema, so the table ends with 1001 copies of row 2, one past the
        // limit.
        for (var r = 0; r < 1001; r++) many.ImportRow(tbl.Rows[1]);
        Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(SqlScriptsGeneration.GenIns(many, ["id"]), "INSERT INTO").Count);

        // Every non-key column goes into SET and the key into WHERE; insGOevery: 1 puts GO after
        // each statement.
        Assert.Equal("UPDATE [Customers] SET [Name] = 'O''Brien', [Balance] = 12.5, [Active] = 1, [Since] = '2026-12-14 09:30:00.000' WHERE [Id] = 1" + nl + "GO" + nl +
                     "UPDATE [Customers] SET [Name] = 'Ann', [Balance] = 0, [Active] = 0, [Since] = NULL WHERE [Id] = 2" + nl + "GO",
            SqlScriptsGeneration.GenUpd("Customers", tbl, "Id", insGOevery: 1));
    }

    [Fact]
    public void A_context_joined_through_DcXtra_takes_the_builders_connection_and_its_queries_page_in_sql()
    {
        var conn = new ConnBuilder(new ConnItems { ServerIp = "db1", Database = "SHOP", UserName = "sa" });
        using var dc = new ShopContext();
        // Kept only for its effect on dc: it sets the builder's connection string and sets
        // UpdateCheck.Never on each non-key column.
        new DcXtra(dc, new DcBuilder(conn));
        Assert.Equal(conn.ConnStr, dc.Connection.ConnectionString);
        Assert.All(dc.Mapping.GetTable(typeof(Customer)).RowType.PersistentDataMembers.Where(m => !m.IsPrimaryKey),
            m => Assert.Equal(UpdateCheck.Never, m.UpdateCheck));

        // WhereIf(true) applies its filter. IsIn becomes an OR of equalities, IsBtwn an inclusive
        // >= and <= pair, and OrderBy by name with false sorts descending.
        var q = dc.Customers.WhereIf(true, c => c.Active).IsIn(c => c.Id, 1, 2)
            .IsBtwn(c => c.Since, new DateTime(2026, 1, 1), new DateTime(2026, 12, 31))
            .OrderBy(nameof(Customer.Name), false).Skip(20).Take(10);
        // GetCommand only translates the query; nothing is sent to a server.
        using var cmd = dc.GetCommand(q);

        Assert.Contains("ROW_NUMBER() OVER (ORDER BY [t0].[Name] DESC)", cmd.CommandText);
        // The filters appear in reverse of their chained order, and p0 to p3 are numbered in that
        // reversed order.
        Assert.Contains("WHERE ([t0].[Since] >= @p0) AND ([t0].[Since] <= @p1) AND (([t0].[Id] = @p2) OR ([t0].[Id] = @p3)) AND ([t0].[Active] = 1)", cmd.CommandText);
        // Skip(20).Take(10) becomes a ROW_NUMBER range: with p4 = 20 and p5 = 10 it keeps rows 21
        // to 30.
        Assert.Contains("WHERE [t1].[ROW_NUMBER] BETWEEN @p4 + 1 AND @p4 + @p5", cmd.CommandText);
        Assert.Equal(new object[] { new DateTime(2026, 1, 1), new DateTime(2026, 12, 31), 1, 2, 20, 10 }, cmd.Parameters.Cast<SqlParameter>().Select(p => p.Value));
    }

    [Fact]
    public void Set_and_range_filters_keep_the_bounds_an_empty_exclusion_list_keeps_every_row_and_an_unknown_sort_field_sorts_nothing()
    {
        var n = new[] { 4, 5, 10, 11 };

        // Both bounds are inclusive, so 5 and 10 stay.
        Assert.Equal(new[] { 5, 10 }, n.IsBtwn(x => x, 5, 10));
        Assert.Equal(new[] { 5, 10 }, n.AsQueryable().IsIn(x => x, 10, 5));
        // IsIn with no values matches nothing.
        Assert.Empty(n.AsQueryable().IsIn(x => x));
        Assert.Equal(new[] { 4, 11 }, n.AsQueryable().NotIsIn(x => x, 5, 10));
        // NotIsIn with no values excludes nothing.
        Assert.Equal(n, n.AsQueryable().NotIsIn(x => x));
        // Ann sorts before the apostrophe name, giving ids 2 then 1.
        Assert.Equal(new[] { 2, 1 }, Two.AsQueryable().OrderBy("Name").Select(c => c.Id));
        // Lowercase "name" matches no property, so the order stays as given.
        Assert.Equal(new[] { 1, 2 }, Two.AsQueryable().OrderBy("name").Select(c => c.Id));
    }

    [Fact]
    public void The_database_version_is_read_from_the_data_files_header_and_a_missing_file_gives_minus_one()
    {
        // The file is only just long enough to hold the two bytes written at its end; every other
        // byte is zero.
        var mdf = Path.GetTempFileName();
        var bytes = new byte[73830];
        bytes[73828] = 0x9B;
        bytes[73829] = 0x03;
        File.WriteAllBytes(mdf, bytes);

        Assert.Equal(923, SqlOpersTools.GetDBversion(mdf));
        File.Delete(mdf);
        // Once the file is deleted, the same path yields -1 instead of throwing.
        Assert.Equal(-1, SqlOpersTools.GetDBversion(mdf));
    }

    [Fact]
    public void The_settings_form_with_no_server_there_tells_so_and_saves_nothing()
    {
        var items = new ConnItems { ServerIp = "db1" };
        var saved = 0;
        string said = null;
        // The hook leaves the wait box alone and keeps and closes any message box. The settings
        // form gets a server and a user typed in.
        using var dialogs = new Dialogs(f =>
        {
            if (f is WD) return;
            if (f is not SqlSrvStgs) { said = Said(f); f.Close(); return; }
            ((Ktxt)f.Controls.Find("SqlServerTxt", true)[0]).Value = "127.0.0.1";
            ((Ktxt)f.Controls.Find("UserNameTxt", true)[0]).Value = "sa";
            // Pressed after the answer returns, so the timer answers the message box the check shows.
            f.BeginInvoke(() =>
            {
                ((Kubi)f.Controls.Find("K2", true)[0]).Button.PerformClick();
                // Closing right after the click ends the dialog, and the save callback is never
                // called.
                f.Close();
            });
        });

        // Both parts of the result are true even though the check failed and nothing was saved.
        var res = SqlSrvStgs.ShowMe(items, () => saved++, pass: true);
        // Closes any wait box the connection check left open.
        WD.Cls();

        Assert.Equal((true, true), res);
        // The message names the typed server, then a blank line, then non-blank error text.
        Assert.Matches(@"SQL Server \[127\.0\.0\.1\].*\r\n\r\n\S", said);
        // The typed server and user never reach items.
        Assert.Equal((0, "db1", null), (saved, items.ServerIp, items.UserName));
    }

    [Fact]
    public void The_sql_pad_asks_for_text_and_shows_the_servers_error_beneath_the_query()
    {
        string said = null;
        using var frm = new F00();
        // Any form other than the wait box and the host form is a message: its text is kept and it
        // is closed.
        using var dialogs = new Dialogs(f => { if (f is not WD && f != frm) { said = Said(f); f.Close(); } });
        var pad = new SqlPadUC(new ConnItems { ServerIp = "127.0.0.1", UserName = "sa" }) { Dock = DockStyle.Fill };
        // Starts at -1 so that a later null shows the callback ran and reported no count.
        int? rows = -1;
        pad.RowsAffected = c => rows = c;
        frm.Controls.Add(pad);
        frm.Show();

        // F5 on empty text shows a message instead of running; DoEvents lets that message be
        // raised and answered before the assertion.
        pad.KeyPressed(new KeyEventArgs(Keys.F5));
        Application.DoEvents();
        Assert.Equal("SqlPad is empty", said);

        pad.Value = "SELECT name FROM sys.databases";
        // With text, the failed connection is written to the memo under the query. The grid stays
        // off and the counter starts with the error marker.
        pad.KeyPressed(new KeyEventArgs(Keys.F5));

        var mem = (Kmem)pad.Controls.Find("mem", true).Single();
        Assert.StartsWith("SQL:\r\n[SELECT name FROM sys.databases]\r\n\r\nError:\r\n", mem.Value);
        Assert.Null(rows);
        Assert.False(pad.GridIsOn);
        Assert.StartsWith("(" + TxtTools.ErrTxt + ")", pad.ListCounter);

        // A statement that returns no rows takes the same path and still echoes the query first.
        pad.Value = "UPDATE t SET a = 1";
        pad.KeyPressed(new KeyEventArgs(Keys.F5));
        Assert.StartsWith("SQL:\r\n[UPDATE t SET a = 1]", ((Kmem)pad.Controls.Find("mem", true).Single()).Value);
        frm.Close();
    }

    [Fact]
    public void Admin_settings_ask_for_the_server_on_the_first_run_and_load_back_into_the_applications_connection()
    {
        // Without the file, Load takes its first-run path and opens the settings form; with every
        // form closed, the connection throws SqlException.
        var file = AdminSettings.Smgt.SettingsFile;
        File.Delete(file);
        using (var dialogs = new Dialogs(f => { if (f is not WD) f.Close(); }))
        {
            Assert.Throws<SqlException>(() => AdminSettings.Smgt.Load());
            WD.Cls();
            Assert.Contains(dialogs.Seen, f => f is SqlSrvStgs);
        }

        // The first run left default items with no password.
        var items = SqlPubs.AppConn.ConnItems;
        Assert.Equal(("TORVITRA", "sa", "TORVITRA", "SYS", null), (items.Instance, items.UserName, items.DBprefix, items.Database, items.PassUnLk));

        items.ServerIp = "db1";
        AdminSettings.Smgt.Save();
        // Replacing the items before Load shows that the values come back from the file.
        SqlPubs.AppConn.ConnItems = new ConnItems();
        AdminSettings.Smgt.Load();
        File.Delete(file);
        // DBFullNa joins the prefix and the database.
        Assert.Equal(("db1", "TORVITRA", "TORVITRASYS"), (SqlPubs.AppConn.ConnItems.ServerIp, SqlPubs.AppConn.ConnItems.Instance, SqlPubs.AppConn.ConnItems.DBFullNa));
    }
}
