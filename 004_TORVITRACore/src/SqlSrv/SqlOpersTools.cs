/*
 * Helper routines for SQL Server administration: finding the server data folder, checking that a
 * server is reachable, listing, attaching and detaching databases, weekly rolling backups, and
 * checking server-side files. Most methods build T-SQL text, some from DatabaseScripts, and run it
 * through SqlReader or SqlNonQuery on the caller's ConnBuilder. Values placed inside quoted SQL
 * literals go through SqlLiteral first. Date checks use the server clock from GETDATE() rather
 * than the client clock, except where noted.
 */
using TORVITRA.Core.ABC;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.Dates;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.WeekDays;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TORVITRA.Core.SqlSrv
{
    public static class SqlOpersTools
    {
        /// <summary>
        /// Returns the folder part of the physical path of the prefix+"SYS" .mdf file. For example,
        /// with prefix "ABC" and physical_name "D:\Data\ABCSYS.mdf", CHARINDEX gives 9 and
        /// SUBSTRING keeps 8 characters, "D:\Data\".
        /// </summary>
        public static string ServerFolder(ConnBuilder conn)
        {
            string am = "";
            am += "SELECT SUBSTRING(physical_name, 1, CHARINDEX(N'{0}{1}.mdf', UPPER(physical_name)) - 1) ";
            am += "FROM master.sys.master_files ";
            am += "WHERE physical_name like '%{0}{1}.mdf'";
            am = string.Format(am, SqlLiteral(conn.ConnItems.DBprefix), "SYS");
            return new SqlReader<string>(conn).GetVal(am);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; null passes
        /// through as null.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns dbName unchanged when apply is false, when the name is "master", or when no
        /// prefix is in effect. Otherwise it returns DBFullNa from a temporary ConnItems that holds
        /// this name.
        /// </summary>
        public static string AppendPrefixDB(string prefix, string dbName, bool apply = true)
        {
            if (!apply) return dbName;
            if (dbName == "master") return dbName;
            ConnItems wItems = new ConnItems { Database = dbName };
            // A prefix that fails vs() leaves the ConnItems default DBprefix in place.
            if (prefix.vs()) wItems.DBprefix = prefix;
            if (!wItems.DBprefix.vs()) return dbName;
            return wItems.DBFullNa;
        }

        private static DateTime ServerDate(ConnBuilder conn)
        {
            return new SqlReader<DateTime>(conn).GetVal("SELECT GETDATE()");
        }

        private static string NotFoundDBmsg(ConnItems items, string dbName, bool found)
        {
            return (found ? "Βρέθηκε" : "Δεν βρέθηκε") + " η βάση δεδομένων (" + dbName + ")" + "\r\n\r\n" +
                "SQL server [" + items.ServerName + "]";
        }

        /// <summary>
        /// Compares only the date parts of the two clocks. It returns an empty string when they
        /// match, and otherwise a message that shows both dates.
        /// </summary>
        public static string ChkDateSqlServer(ConnBuilder conn)
        {
            DateTime wSQLdate = ServerDate(conn).Date;
            DateTime wClntdate = DateTime.Today;
            return wSQLdate == wClntdate ? "" : "Διαπιστώθηκε διαφορά ημερομηνίας μεταξύ" + "\r\n" +
                "Server " + wSQLdate.ToStr(DTfrmt.Shr) + " και Client " + wClntdate.ToStr(DTfrmt.Shr) +
                ". Απαιτείται εξομοίωση";
        }

        /// <summary>
        /// Tries to open a connection to "master" on a clone of items, so the caller's Database
        /// setting is not changed. Returns true on success, with an optional message box.
        /// </summary>
        public static bool ServerVerify(ConnItems items,
                bool wMsgNotFound = false, bool wMsgFound = false, bool useWD = true)
        {
            string wConnectedMsg = "υνδέθηκε στον".ToEn("onnected to") +
                    " SQL Server [" + items.ServerIp + "] " +
                    "με".ToEn("at") + " Instance [" + items.Instance + "]";
            string wSrchTxt = TxtTools.SearchingTxt + " SQL Server [" + items.ServerIp + "\\" + items.Instance + "]";
            // Clearing the pools forces a new physical connection, so a pooled connection cannot
            // hide an unreachable server.
            SqlConnection.ClearAllPools();
            string err = "";
            if (useWD)
                WD.ShowTxtPerc = false;
            WD.BkgWrker(() =>
            {
                ConnItems wItems = items.Clonos();
                wItems.Database = "master";
                using (ConnBuilder conn = new ConnBuilder(wItems))
                {
                    try
                    {
                        conn.Open();
                    }
					catch (SqlException x)
					{
                        // Only SqlException is caught; its message is carried out of the worker
                        // lambda through the captured err.
                        err = x.Message;
					}
                }
            }, wSrchTxt, "", 50, useWD);
            if (err.nvs())
            {
                WD.Cls(useWD);
                Msgs.Mbox("Σ".ToEn("C") + wConnectedMsg, wMsgFound, MessageBoxIcon.Asterisk);
                return true;
            }
            // DeactivateClose is saved and cleared around closing WD and showing the error, then
            // restored before WD is shown again with the search text.
            bool reactivate = WD.DeactivateClose; WD.DeactivateClose = false;
            WD.Cls(true);
            string wMsg = "Δεν σ".ToEn("Not c") + wConnectedMsg + "\r\n\r\n" + err;
            ErrHnd.RecErr(wMsg);
            Msgs.Mbox(wMsg, wMsgNotFound, MessageBoxIcon.Exclamation);
            WD.DeactivateClose = reactivate;
            WD.Shw(wSrchTxt, "", 0, useWD);

            return false;
        }

        public static void AttachDB(ConnBuilder conn, string dbName)
        {
            // Changes the caller's ConnItems.Database to "SYS" before the attach script is built,
            // and leaves it that way afterwards.
            conn.ConnItems.Database = "SYS";
            new SqlNonQuery(new DatabaseScripts(conn).Attach(dbName), conn.SqlConn).ExecScript();
        }

        public static void DetachDB(ConnBuilder conn, string dbName)
        {
            new SqlNonQuery(new DatabaseScripts(conn).Detach(dbName), conn.SqlConn).ExecScript();
        }

        public static bool AttachedDB(ConnBuilder conn, string dbName)
        {
            return AttachedDBs(conn).Any(x => x == dbName);
        }

        /// <summary>
        /// "SYS" is added to exDBs, so a list passed by the caller is changed. Each row the reader
        /// returns is collected, and a new list is returned.
        /// </summary>
        public static List<string> AttachedDBs(ConnBuilder conn, List<string> exDBs = null)
        {
            if (exDBs == null) exDBs = new List<string>();
            exDBs.Add("SYS");
            List<string> res = new List<string>();
            SqlReader<string> rdr = new SqlReader<string>(conn);
            rdr.LoopAction += res.Add;
            rdr.DoLoop(new DatabaseScripts(conn).ListOfDBs(exDBs));
            return res.ToList();
        }

        /// <summary>
        /// Turns .mdf file names into upper-case database names and keeps only those not yet
        /// attached. SYS and BLANK are left out, with or without the prefix. A null mdfFiles shows
        /// the data-folder-not-found message and returns an empty list.
        /// </summary>
        public static List<string> DetachDBs(ConnBuilder conn, List<string> mdfFiles, List<string> exDBs = null, bool wMsg = true)
        {
            string[] w = { "SYS", "BLANK" };
            List<string> atchdDBs = AttachedDBs(conn);
            if (mdfFiles != null) return mdfFiles.Where(f => !w.Select(s => s.AddStr(conn.ConnItems.DBprefix, "", false, true)).Contains(f))
                    .Select(f => Fi.ExtractFileXext(f.Replc(conn.ConnItems.DBprefix, "", false, true)).UpCase())
                    .Where(f => !w.Contains(f))
                    .Where(f => { if (exDBs != null) atchdDBs.AddRange(exDBs); return !atchdDBs.Contains(f); })
                    .Select(f => f).OrderBy(f => f).ToList();
            Msgs.FolderNotFoundMsg(SqlPubs.AppConn.SrvDataFolder, wMsg);
            return new List<string>();
        }

        public static bool FilesOfDBfound(ConnBuilder conn, string dbName, bool wMsgNotFound = false, bool wMsgFound = false)
        {
            // "{0}df" becomes ".mdf" or ".ldf" below. Either file being present counts as found.
            string wFile = conn.SrvDataFolder + AppendPrefixDB(conn.ConnItems.DBprefix, dbName) + ".{0}df";
            bool wFound = FileExists(conn, string.Format(wFile, "m")) || FileExists(conn, string.Format(wFile, "l"));
            Msgs.Mbox(NotFoundDBmsg(conn.ConnItems, dbName, wFound), wFound ? wMsgFound : wMsgNotFound, MessageBoxIcon.Asterisk);
            return wFound;
        }

        /// <summary>
        /// Returns null when the backup file for weekday slot wd does not exist, or when a
        /// SqlException occurs; the exception is logged.
        /// </summary>
        private static DateTime? LastBackupDate(ConnBuilder conn, string dbName, byte wd)
        {
            try
            {
                return !FileExists(conn, new DatabaseScripts(conn).BackupFile(dbName, wd)) ? (DateTime?)null :
                        new SqlReader<DateTime?>(conn).GetVal(new DatabaseScripts(conn).BackupHistoryRec(dbName, wd), null, "BackupStartDate");
            }
            catch (SqlException ex)
            {
                ErrHnd.RecErr(ex, "LastBackupDate" + " => db:" + dbName + " wd:" + wd + " " + conn.ToStr());
                return null;
            }
        }

        /// <summary>
        /// True when there is no backup for today's weekday slot, or when that backup was taken on
        /// another server date. For example, a slot last written on the previous Monday and checked
        /// this Monday gives true. The slot comes from the client's DateTime.Now.
        /// </summary>
        public static bool RollBackupMustDone(ConnBuilder conn, string dbName)
        {
            DateTime? wLastDate = LastBackupDate(conn, dbName, DateTime.Now.WeekdayToNum(false));
            return wLastDate == null ? true : ServerDate(conn).Date != wLastDate.Value.Date;
        }

        /// <summary>
        /// A supplied rollBackupMustDone skips the check. makeAnyway forces a backup, but the reset
        /// flag passed on is only wMustDone. Here the slot comes from the server date.
        /// </summary>
        public static bool RollBackup(ConnBuilder conn, string dbName, bool makeAnyway = false, bool? rollBackupMustDone = default)
        {
            bool wMustDone = rollBackupMustDone ?? RollBackupMustDone(conn, dbName);
            if (wMustDone || makeAnyway) Backup(conn, dbName, ServerDate(conn).WeekdayToNum(false), wMustDone);
            return wMustDone || makeAnyway;
        }

        /// <summary>
        /// When the backup folder is missing, a message is shown and false is returned without
        /// running the script.
        /// </summary>
        public static bool Backup(ConnBuilder conn, string dbName, byte wd = 0, bool wReset = false)
        {
            if (!FolderFound(conn, conn.SrvBackupFolder, true)) return false;
            new SqlNonQuery(new DatabaseScripts(conn).Backup(dbName, wd, wReset), conn.SqlConn).ExecScript();
            return true;
        }

        private static string BackupFile(ConnBuilder conn, string dbName, byte wd)
        {
            return new DatabaseScripts(conn).BackupFile(dbName, wd);
        }

        /// <summary>
        /// Returns the BackupStartDate values for the slot as one semicolon-separated string, or ""
        /// when the backup file is absent.
        /// </summary>
        public static string BackupList(ConnBuilder conn, string dbName, byte wd)
        {
            if (!FileExists(conn, BackupFile(conn, dbName, wd))) return "";
            string res = "";
            SqlReader<DateTime> rdr = new SqlReader<DateTime>(conn);
            rdr.LoopAction += (x) => { res = res.AddStr(x.ToStr(DateTools.StdDateTimeFrmt), ";"); };
            rdr.DoLoop(new DatabaseScripts(conn).BackupHistoryRec(dbName, wd), "BackupStartDate");
            return res;
        }

        private static bool FileExists(ConnBuilder conn, string filename, bool wMsg = false)
        {
            // xp_fileexist returns a row of flags; this reads its "File Exists" column, with 0
            // given as the fallback argument.
            bool x = new SqlReader<byte>(conn).GetVal("EXEC master..xp_fileexist '" + SqlLiteral(filename) + "'", 0, "File Exists") == 1;
            Msgs.FileNotFoundMsg(filename, !x && wMsg, false, "στον SQL Server " + conn.ConnItems.ServerName);
            return x;
        }

        private static bool FolderFound(ConnBuilder conn, string folderName, bool wMsg = false)
        {
            // Same procedure as FileExists, but tests the "File is a Directory" column.
            bool x = new SqlReader<byte>(conn).GetVal
                ("EXEC master..xp_fileexist '" + SqlLiteral(folderName) + "'", 0, "File is a Directory") == 1;
            Msgs.FolderNotFoundMsg(folderName, !x && wMsg, false, "στον SQL Server " + conn.ConnItems.ServerName);
            return x;
        }

        /// <summary>
        /// Lists the distinct, trimmed host names of sessions using the prefixed database. It
        /// queries sys.sysprocesses through a separate connection to "master", which is disposed
        /// when the method returns.
        /// </summary>
        public static IEnumerable<string> LogOnCount(ConnBuilder conn, string dbName)
        {
            SqlConnection.ClearAllPools();
            ConnItems wItems = conn.ConnItems.Clonos();
            wItems.Database = "master";
            using (ConnBuilder connMa = new ConnBuilder(wItems))
            {
                List<string> res = new List<string>();
                SqlReader<string> rdr = new SqlReader<string>(connMa);
                rdr.LoopAction += s => res.Add(s.Trimx());
                rdr.DoLoop("SELECT HOSTNAME FROM sys.sysprocesses WHERE DBID > 0 AND ISNULL(HOSTNAME,'') <> ''" +
                    " AND DB_NAME(DBID) = '" + SqlLiteral(AppendPrefixDB(connMa.ConnItems.DBprefix, dbName)) + "'" +
                    " ORDER BY HOSTNAME");
                return res.Distinct();
            }
        }

        /// <summary>
        /// Returns -1 when the file is missing. Otherwise it skips a fixed number of bytes and
        /// reads the next two as a little-endian value; bytes 2 and 1 give 2 + 256 = 258.
        /// </summary>
        public static int GetDBversion(string mdfFilename)
        {
            if (!Fi.Exists(mdfFilename)) return -1;
            using (FileStream fs = File.OpenRead(mdfFilename))
            using (BinaryReader br = new BinaryReader(fs))
            {
                br.ReadBytes(73828);
                byte[] wDBver = br.ReadBytes(2);
                return (int)(wDBver[0] + 256 * wDBver[1]);
            }
        }

    }
}
