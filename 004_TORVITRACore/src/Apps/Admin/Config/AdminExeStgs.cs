/*
 * Keeps the admin program's settings in two places. Plain options are serialized through the
 * SettingMgt held by AdminSettings. The admin password and the application-server user and
 * password live instead in a one-row AdminExeStgs table in the SYS database, encrypted on write
 * and decrypted on read. AdminSettings hooks SettingMgt events: a first run shows the SQL Server
 * form and then creates and seeds that table, and loading defaults shows the form again.
 */
namespace TORVITRA.Core.Apps.Admin.Config;

using System;
using System.Text;
using System.Xml.Serialization;
using TORVITRA.Core.Apps;
using TORVITRA.Core.SqlSrv;
using TORVITRA.Core.Encryption;
using TORVITRA.Core.UI;
using TORVITRA.Core.WCF.AppSrvs;

[Serializable]
public class AdminExeStgs {
    private bool lowBandwidth;
    /// <summary>
    /// XmlIgnore keeps these three values out of the serialized settings. Each get runs a SELECT
    /// and each set runs an UPDATE against the SYS table, with nothing cached.
    /// </summary>
    [XmlIgnore]
    public string AdminPwd {
        get => Getter(nameof(AdminPwd));
        set => Setter(nameof(AdminPwd), value);
    }

    [XmlIgnore]
    public string AppSrvUser {
        get => Getter(nameof(AppSrvUser));
        set => Setter(nameof(AppSrvUser), value);
    }

    [XmlIgnore]
    public string AppSrvPwd {
        get => Getter(nameof(AppSrvPwd));
        set => Setter(nameof(AppSrvPwd), value);
    }

    public bool AppSrvAsService { get; set; }

    public bool AppSrvStartupWithWindows { get; set; }

    public bool AppSrvStartMinimized { get; set; }

    /// <summary>
    /// There is no backing field: get and set go straight to SqlPubs.AppConn, so assigning these
    /// settings assigns the shared application connection's items.
    /// </summary>
    public ConnItems ConnItems {
        get => SqlPubs.AppConn.ConnItems;
        set => SqlPubs.AppConn.ConnItems = value;
    }

    public bool AdminClose { get; set; }

    public bool LowBandwidth {
        get => lowBandwidth;
        set {
            lowBandwidth = value;
            AppsPubs.LowBandwidth = value;
        }
    }

    public ushort CommandTimeout { get; set; } = 600;

    /// <summary>
    /// When vs() is false for the stored value, "" is returned and DecPub is skipped.
    /// </summary>
    private string Getter(string field) {
        var v = Getter<string>(field);
        if (!v.vs()) return "";
        return v.DecPub();
    }

    /// <summary>
    /// Each call opens a new connection from the saved ConnItems, forced to the SYS database, and
    /// reads the named column of the row with the lowest AdminExeStgsID.
    /// </summary>
    private T Getter<T>(string field) {
        using var conn = new ConnBuilder(AdminSettings.Smgt.Stgs.ConnItems) { ConnItems = { Database = "SYS" } };
        var r = new SqlReader<T>(conn);
        var sql = $"SELECT TOP 1 {field} FROM {nameof(AdminExeStgs)} ORDER BY {nameof(AdminExeStgs)}ID";
        var v = default(T);
        return r.GetVal(sql, v);
    }

    private void Setter(string field, string value) {
        Setter<string>(field, value.EncPub());
    }

    /// <summary>
    /// Single quotes are doubled so the value fits inside the SQL literal, e.g. a'b becomes 'a''b',
    /// and a null value writes an empty string. The UPDATE has no WHERE clause, so it sets the
    /// column in every row; that matches the single row SetTableStgsAdmin keeps.
    /// </summary>
    private void Setter<T>(string field, T value) {
        using var conn = new ConnBuilder(AdminSettings.Smgt.Stgs.ConnItems) { ConnItems = { Database = "SYS" } };
        var sb = new StringBuilder();
        sb.AppendLine($"UPDATE {nameof(AdminExeStgs)} SET {field} = '{value?.ToString().Replace("'", "''")}'");
        new SqlNonQuery
            (sb.ToStr(), conn.SqlConn).ExecScript();
    }
}

#region AdminSettings

public static class AdminSettings {
    public static SettingMgt<AdminExeStgs> Smgt { get; private set; } = new(new AdminExeStgs(), nameof(AdminExeStgs));

    static AdminSettings() {
        Smgt.SetDefs += SetDefs;

        // The form runs first because SetTableStgsAdmin connects with the ConnItems that the form
        // edits and saves.
        Smgt.OnRun1stTime += () => {
            ShowSqlServerFrm();
            SetTableStgsAdmin();
        };

        Smgt.OnSetDefsLoaded += () => {
            ShowSqlServerFrm();
        };

        Smgt.OnBefSave += () => {
            var s = Smgt.Stgs.ConnItems.ServerIp;
            if (Smgt.Stgs.ConnItems.ServerIp != s) Smgt.Stgs.ConnItems.ServerIp = s;
        };
    }

    /// <summary>
    /// Edits the shared ConnItems in SqlSrvStgs and hands it a callback that saves every setting
    /// through Smgt.Save. pass, lockIP and the returned tuple go through unchanged.
    /// </summary>
    public static (bool ok, bool local) ShowSqlServerFrm(bool pass = false, bool lockIP = false)
        => SqlSrvStgs.ShowMe(Smgt.Stgs.ConnItems, () => Smgt.Save(), pass, lockIP);


    /// <summary>
    /// AppSrvUser and AppSrvPwd reach SQL as soon as they are assigned, so only a change of
    /// LowBandwidth needs Smgt.Save. Closing the dialog without OkPressed returns false and changes
    /// nothing.
    /// </summary>
    public static bool AppSrvOpt(bool LowBandwidthOff = false) {
        var oldLowBandwidth = Smgt.Stgs.LowBandwidth;
        using (var f = new AppSrvEngineStgs {
                   SqlSrvIp = Smgt.Stgs.ConnItems.ServerIp,
                   AppSrvUser = Smgt.Stgs.AppSrvUser,
                   AppSrvPwd = Smgt.Stgs.AppSrvPwd,
                   LowBandwidth = Smgt.Stgs.LowBandwidth
               }) {
            if (LowBandwidthOff) f.LowBandwidthOff();
            f.ShowDialog(FormTools.ActiveForm());
            if (!f.OkPressed) return false;
            Smgt.Stgs.AppSrvUser = f.AppSrvUser;
            Smgt.Stgs.AppSrvPwd = f.AppSrvPwd;
            Smgt.Stgs.LowBandwidth = f.LowBandwidth;
        }

        if (oldLowBandwidth != Smgt.Stgs.LowBandwidth) Smgt.Save();
        return true;
    }

    /// <summary>
    /// Sets only the connection defaults plus AdminClose and LowBandwidth. The SQL-stored values
    /// are left alone.
    /// </summary>
    private static void SetDefs() {
        Smgt.Stgs.ConnItems.ServerIp = SqlPubs.ServerIP;
        Smgt.Stgs.ConnItems.Instance = "TORVITRA";
        Smgt.Stgs.ConnItems.UserName = "sa";
        Smgt.Stgs.ConnItems.Password = "ENCRYPTED_SA_PASSWORD_PLACEHOLDER";
        Smgt.Stgs.ConnItems.DBprefix = SqlPubs.DefDBprefix;
        Smgt.Stgs.ConnItems.Database = "SYS";
        Smgt.Stgs.AdminClose = true;
        Smgt.Stgs.LowBandwidth = false;
    }

    /// <summary>
    /// Returns at once if the table exists, so the count repair below runs only right after
    /// creation. Otherwise it creates the table with an identity key and one blank row, reinserts
    /// if the count is not 1, and inserts if the table is empty. It then writes the SQL defaults.
    /// </summary>
    private static void SetTableStgsAdmin() {
        using var conn = new ConnBuilder(Smgt.Stgs.ConnItems) { ConnItems = { Database = "SYS" } };
        conn.Open();
        var r = new SqlReader<int>(conn);
        var sql = $"SELECT CASE WHEN EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[{nameof(AdminExeStgs)}]') AND type in (N'U')) THEN 1 ELSE 0 END";
        var val = r.GetVal(sql);
        if (val == 1) return;
        var sb = new StringBuilder();

        sb.AppendLine($"IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[{nameof(AdminExeStgs)}]') AND type in (N'U'))");
        sb.AppendLine("BEGIN");

        sb.AppendLine($"CREATE TABLE dbo.{nameof(AdminExeStgs)} (");
        sb.AppendLine($"{nameof(AdminExeStgs)}ID int NOT NULL IDENTITY (1, 1)");
        sb.AppendLine($", {nameof(AdminExeStgs.AdminPwd)} varchar(50) NULL");
        sb.AppendLine($", {nameof(AdminExeStgs.AppSrvUser)} varchar(50) NULL");
        sb.AppendLine($", {nameof(AdminExeStgs.AppSrvPwd)} varchar(50) NULL");
        sb.AppendLine(")  ON [PRIMARY]");
        sb.AppendLine($"ALTER TABLE dbo.{nameof(AdminExeStgs)} ADD CONSTRAINT PK_{nameof(AdminExeStgs)} PRIMARY KEY CLUSTERED ( {nameof(AdminExeStgs)}ID ) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON ) ON [PRIMARY]");
        sb.AppendLine($"INSERT INTO {nameof(AdminExeStgs)}(AdminPwd, AppSrvUser, AppSrvPwd) SELECT '', '', ''");
        sb.AppendLine("END");
        new SqlNonQuery(sb.ToStr().Frmt(nameof(AdminExeStgs), nameof(AdminExeStgs.AdminPwd), nameof(AdminExeStgs.AppSrvUser), nameof(AdminExeStgs.AppSrvPwd)), conn.SqlConn).ExecScript();

        sb.Clear();
        sb.AppendLine($"IF (SELECT COUNT(*) FROM {nameof(AdminExeStgs)}) <> 1");
        sb.AppendLine("BEGIN");
        sb.AppendLine($"DELETE {nameof(AdminExeStgs)}");
        sb.AppendLine($"INSERT INTO {nameof(AdminExeStgs)}(AdminPwd, AppSrvUser, AppSrvPwd) SELECT '', '', ''");
        sb.AppendLine("END");
        new SqlNonQuery(sb.ToStr(), conn.SqlConn).ExecScript();

        sb.Clear();
        sb.AppendLine($"IF NOT EXISTS (SELECT * FROM {nameof(AdminExeStgs)})");
        sb.AppendLine($"INSERT INTO {nameof(AdminExeStgs)}(AdminPwd, AppSrvUser, AppSrvPwd) SELECT '', '', ''");
        new SqlNonQuery(sb.ToStr(), conn.SqlConn).ExecScript();
        SetSqlDefs();
    }

    /// <summary>
    /// Each assignment is an encrypted UPDATE through Setter. AppSrvPwd is first decrypted with
    /// DecPrv and then encrypted again with EncPub.
    /// </summary>
    private static void SetSqlDefs() {
        Smgt.Stgs.AdminPwd = "123";
        Smgt.Stgs.AppSrvUser = "TORVITRA";
        Smgt.Stgs.AppSrvPwd = "ENCRYPTED_APPSRV_PASSWORD_PLACEHOLDER".DecPrv();
    }
}

#endregion
