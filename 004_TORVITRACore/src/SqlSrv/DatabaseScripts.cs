using System.Text;

namespace TORVITRA.Core.SqlSrv;

/// <summary>
/// The scripts of the database operations on the builder's server. Database names are given without the prefix
/// (SYS, not ABCSYS); the files lie on the server's computer, in its data and backup folders. Names and paths go
/// into the scripts as parameters.
/// </summary>
public class DatabaseScripts
{
    private readonly ConnBuilder conn;

    public DatabaseScripts(ConnBuilder conn)
    {
        this.conn = conn;
    }

    private string FullNa(string dbName) => SqlOpersTools.AppendPrefixDB(conn.ConnItems.DBprefix, dbName);

    /// <summary>
    /// Attaches the database from its files in the data folder (name.mdf, with name.ldf when that exists).
    /// </summary>
    public SqlScript Attach(string dbName)
    {
        var db = FullNa(dbName);
        var fo = conn.SrvDataFolder;
        var sb = new StringBuilder();
        sb.AppendLine("DECLARE @ldfFound int");
        sb.AppendLine("EXEC master..xp_fileexist @ldf, @ldfFound OUTPUT");
        sb.AppendLine("DECLARE @sql nvarchar(max) = N'CREATE DATABASE ' + QUOTENAME(@db)");
        sb.AppendLine("    + N' ON (FILENAME = N''' + REPLACE(@mdf, N'''', N'''''') + N''')'");
        sb.AppendLine("    + CASE WHEN @ldfFound = 1 THEN N', (FILENAME = N''' + REPLACE(@ldf, N'''', N'''''') + N''')' ELSE N'' END");
        sb.AppendLine("    + N' FOR ATTACH'");
        sb.AppendLine("EXEC (@sql)");
        return new SqlScript(sb.ToStr()).With("db", db).With("mdf", fo + db + ".mdf").With("ldf", fo + db + ".ldf");
    }

    /// <summary>
    /// Detaches the database, when it is attached; its other sessions are ended first.
    /// </summary>
    public SqlScript Detach(string dbName)
    {
        var sb = new StringBuilder();
        sb.AppendLine("USE master");
        sb.AppendLine("IF DB_ID(@db) IS NOT NULL");
        sb.AppendLine("BEGIN");
        sb.AppendLine("    DECLARE @sql nvarchar(max) = N'ALTER DATABASE ' + QUOTENAME(@db) + N' SET SINGLE_USER WITH ROLLBACK IMMEDIATE'");
        sb.AppendLine("    EXEC (@sql)");
        sb.AppendLine("    EXEC master.dbo.sp_detach_db @dbname = @db");
        sb.AppendLine("END");
        return new SqlScript(sb.ToStr()).With("db", FullNa(dbName));
    }

    /// <summary>
    /// The attached databases of the application (those named with the prefix), without the prefix and sorted,
    /// less the ones in exDBs; the server's own databases are never listed.
    /// </summary>
    public SqlScript ListOfDBs(List<string> exDBs)
    {
        var sb = new StringBuilder();
        sb.AppendLine("SELECT SUBSTRING(name, LEN(@prefix) + 1, 128) AS name FROM sys.databases");
        sb.AppendLine("WHERE database_id > 4 AND LEN(name) > LEN(@prefix) AND LEFT(name, LEN(@prefix)) = @prefix");
        var ex = (exDBs ?? new List<string>()).Where(x => VsX.vs(x)).Distinct().ToList();
        if (ex.Count > 0)
            sb.AppendLine("AND SUBSTRING(name, LEN(@prefix) + 1, 128) NOT IN (" + string.Join(", ", ex.Select((_, i) => "@ex" + i)) + ")");
        sb.AppendLine("ORDER BY 1");
        var script = new SqlScript(sb.ToStr()).With("prefix", conn.ConnItems.DBprefix ?? "");
        for (var i = 0; i < ex.Count; i++) script.With("ex" + i, ex[i]);
        return script;
    }

    /// <summary>
    /// The backup file of the database for the weekday (0-6), in the backup folder: name_wd.bak.
    /// </summary>
    public string BackupFile(string dbName, byte wd) => conn.SrvBackupFolder + FullNa(dbName) + "_" + wd + ".bak";

    /// <summary>
    /// Backs the database up into its file for the weekday: over what the file holds with wReset, else added to it.
    /// </summary>
    public SqlScript Backup(string dbName, byte wd, bool wReset)
    {
        var db = FullNa(dbName);
        return new SqlScript("BACKUP DATABASE @db TO DISK = @file WITH " + (wReset ? "INIT" : "NOINIT") + ", NAME = @name")
            .With("db", db)
            .With("file", BackupFile(dbName, wd))
            .With("name", db + " " + wd);
    }

    /// <summary>
    /// The backups the file for the weekday holds, one row each in the order of the file (BackupStartDate,
    /// BackupFinishDate, DatabaseName …).
    /// </summary>
    public SqlScript BackupHistoryRec(string dbName, byte wd) => new SqlScript("RESTORE HEADERONLY FROM DISK = @file").With("file", BackupFile(dbName, wd));
}
