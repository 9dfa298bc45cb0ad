/*
 * Runs one backup cycle from the console. DoIt loads nothing itself but reads settings from
 * AppTools.Smgt.Stgs. It validates those settings and waits for the go-ahead. It then runs the
 * configured programs, closes applications and stops services. Each source folder is zipped into a
 * new numbered folder under every destination, services are restarted and the oldest numbered
 * backups are pruned. All output goes through WriMsg, which mirrors the console into the sb log.
 * Warnings and errors go through SetErrLevel, which keeps the highest level and collects mail body
 * text. The log, a small monitor file and the settings file are copied into each new backup folder
 * and attached to the result mail.
 */
using TORVITRA.Core;
using TORVITRA.Core.ABC;
using TORVITRA.Core.BitBytes;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.Dates;
using TORVITRA.Core.FoFi;
using static TORVITRA.Core.FoFi.FiUnits;
using TORVITRA.Core.FoFi.VssInfra;
using TORVITRA.Core.Generics;
using TORVITRA.Core.Generics.Comparers;
using TORVITRA.Core.Mails;
using TORVITRA.Core.Mails.Smtp;
using TORVITRA.Core.SystemTools;
using TORVITRA.Core.UI;
using TORVITRA.Core.WinInfra;
using TORVITRA.Core.Zips;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using System.Text;

namespace Filesaver
{
    /// <summary>
    /// The instance holds state for a single run. Error level, counters, temp file names and the
    /// list of created backup folders are shared by all methods and are never reset, so each
    /// instance should call DoIt only once.
    /// </summary>
    internal sealed class FiSaver
    {
        public FiSaver() { }

        /// <summary>
        /// True once at least one service has been stopped successfully, and false again after a
        /// successful start pass; the catch in DoIt reads it to restart services after a crash.
        /// </summary>
        private bool AsStop;
        /// <summary>
        /// Set by the /win argument; it makes DoIt wait for a key at the end and keeps MakeInfoFile
        /// from printing the system identity.
        /// </summary>
        private bool RunFromUI;

        /// <summary>
        /// 0 = success, 1 = warnings, 2 = errors; only SetErrLevel changes it, and only upward.
        /// </summary>
        private int ErrLevel;
        /// <summary>
        /// Whole seconds of the run as set by AppDone; it is written into the monitor file, so it
        /// stays 0 if the run fails before AppDone.
        /// </summary>
        private int ElapsedSec;

        /// <summary>
        /// Counts taken from the zip engine after the first destination is processed; they stay
        /// null if no destination was backed up, which ShowSize then reports as out of limits.
        /// </summary>
        private int? cFiles;
        private int? cFolders;
        /// <summary>
        /// Mail subject suffix derived from ErrLevel in SetErrLevel; it is set on the first call,
        /// which ShowAppInfo makes with level 0.
        /// </summary>
        private string SubjectErrTxt;

        /// <summary>
        /// Temp paths of the log and monitor files, kept so that SendMails can attach them and the
        /// Delete methods can remove them later.
        /// </summary>
        private string LoggerFilename;
        private string MonitorFilename;

        /// <summary>
        /// Identifier passed through Fi.UnvalidFilenameFixer with "-" as the replacement, so that
        /// it can be embedded in the monitor file name.
        /// </summary>
        private static string IDasFilename => Fi.UnvalidFilenameFixer(AppTools.Smgt.Stgs.Identifier, "-");
        /// <summary>
        /// Zip engine chosen and configured in ZipInit; the same instance is reused for every
        /// source and destination, so its error list and counters carry over between calls.
        /// </summary>
        private ZipBase Zip;
        /// <summary>
        /// Running total of seconds spent on the sources of the current destination;
        /// ElapsedPerSource adds to it per source and clears it per destination.
        /// </summary>
        private double sx;

        /// <summary>
        /// Drives the whole run in a fixed order. Pre-execute programs run before applications are
        /// closed and services stopped. The "inner" programs run only while services are stopped.
        /// Services are restarted before old backups are deleted. The monitor and info files are
        /// built after AppDone so that ElapsedSec is filled in. Args come from the command line:
        /// empty means interactive, otherwise /auto or /win.
        /// </summary>
        internal void DoIt(IList<string> args)
        {
            // Measures the whole run for ElapsedSec; it is paused while GetGo waits for the user,
            // so time spent at the prompt is not counted.
            var sw = new Stopwatch();
            sw.Start();
            try
            {
                ShowAppInfo();
                SetDestinationsByVolumeLabel();
                ZipInit();
                ShowInfo();
                InitChksYellow();
                // Fatal configuration problems end the run here; RedErr has already logged,
                // written the files and mailed.
                if (!InitChksRed())
                    return;
                // Paused so that the interactive Y prompt does not count toward the elapsed time.
                sw.Stop();
                if (!GetGo(args))
                    return;
                sw.Start();
                // Runs with before = true and inner = false, before any application is closed or
                // service stopped.
                Execute(AppTools.Smgt.Stgs.ExecuteBefore, true, false);
                PrgClose();
                SrvsMgt();
                // Inner programs run while the configured services are stopped, just around the
                // zipping.
                Execute(AppTools.Smgt.Stgs.ExecuteBeforeInner, true, true);
                // BackupProcess returns false when any next backup folder already existed; pruning
                // is then skipped so that no older backup is removed on a run that did not write
                // every destination.
                bool delBuS = BackupProcess();
                Execute(AppTools.Smgt.Stgs.ExecuteAfterInner, false, true);
                // Services are restarted before the slow prune and size steps, which shortens the
                // time they stay down.
                SrvsMgt(false);
                if (delBuS)
                    DeleteOldBUs();
                ShowSize();
                Execute(AppTools.Smgt.Stgs.ExecuteAfter, false, false);
                // Must come before MakeMonitorFile, which writes ElapsedSec and the final
                // ErrLevel.
                AppDone(sw);
                MakeMonitorFile();
                MakeInfoFile();
                // Copies the settings file into every backup folder created in this run; with no
                // created folders, dfs is empty and nothing is copied.
                CopyFileToDestFolders(AppTools.Smgt.SettingsFile);
                // Mails after the files exist, because SendMails attaches MonitorFilename,
                // LoggerFilename and the settings file.
                SendMails();
                // Only the temp copies are removed; the copies placed in the backup folders stay.
                DeleteMonitorFile();
                DeleteInfoFile();
                if (RunFromUI)
                    PressAnyKey();
                return;
            }
            catch (Exception ex)
            {
                // Error path: the failure is recorded at level 2, services that were stopped are
                // restarted, and the files are written and copied so that the backup folders still
                // hold a log of the failed run.
                try
                {
                    var msg = ErrHnd.RecErr(ex);
                    // AsStop is true only if some service was stopped and not yet restarted, so
                    // services are started again only in that case.
                    if (AsStop)
                        SrvsMgt(false);
                    SetErrLevel(2);
                    sb.AppendLine(msg);
                    BodyErrTxt.AppendLine(msg);
                    MakeMonitorFile();
                    MakeInfoFile();
                    // Prints the collected error text and mails it when mailing is on; the files
                    // written just above are the ones attached.
                    ProcessErr(ex.Message);
                    // Called a second time with true so that the temp copies are deleted. Each
                    // call builds a fresh monitor file name from the current time, so the copy
                    // left in the destinations may differ from the one mailed.
                    MakeMonitorFile(true);
                    MakeInfoFile(true);
                    CopyFileToDestFolders(AppTools.Smgt.SettingsFile);
                }
                catch (Exception e)
                {
                    ProcessErr(ErrHnd.RecErr(e));
                }
            }
            finally
            {
                // Runs on every exit path, including the early returns after failed checks or a
                // refused prompt; RorSpc decides itself whether to act.
                RorSpc();
            }
        }

        /// <summary>
        /// Each destination entry is replaced by the result of Fo.FolderByVolumeLabel. This runs
        /// before all other checks, so the existence checks, overlap checks and backups all see the
        /// replaced paths.
        /// </summary>
        private static void SetDestinationsByVolumeLabel()
        {
            AppTools.Smgt.Stgs.Destinations = AppTools.Smgt.Stgs.Destinations.Select(Fo.FolderByVolumeLabel).ToList();
        }

        /// <summary>
        /// ZipEngine values 1, 2 and 3 each create a different ZipBase implementation; any other
        /// value keeps the current Zip. Password, compression level, batch mode, ordering, spanning
        /// size, temp folder and exclusions are then copied from the settings into the engine.
        /// ShowInfo reads Zip.GetTempFolder, so this must run first.
        /// </summary>
        private void ZipInit()
        {
            var ok1 = Zip switch
            {
                _ when AppTools.Smgt.Stgs.ZipEngine == 1 => (ZipBase)new ZipICS(),
                _ when AppTools.Smgt.Stgs.ZipEngine == 2 => new ZipXceed(),
                _ when AppTools.Smgt.Stgs.ZipEngine == 3 => new ZipRebex(),
                _ => Zip
            };
            Zip = ok1;
            Zip.Pwd = AppTools.Smgt.Stgs.ZipPwd;
            Zip.CompressionLevel = AppTools.Smgt.Stgs.ZipLevel;
            Zip.BatchProcessing = AppTools.Smgt.Stgs.BatchProcessing;
            Zip.OrderByFoFi = AppTools.Smgt.Stgs.OrderByFoFi;
            Zip.SpanningSize = AppTools.Smgt.Stgs.SpanningSize;
            Zip.TempFolder = AppTools.Smgt.Stgs.TempFolder;
            Zip.ExcludedAdd(AppTools.Smgt.Stgs.Excluded);
        }

        /// <summary>
        /// Prints the caption, version and start time and calls SetErrLevel(0), which sets the
        /// initial "Executed successfully" subject text.
        /// </summary>
        private void ShowAppInfo()
        {
            ConsoleTools.CoFrg(ConsoleColor.Gray);
            WriMsg(AppsPubs.AppCaption + " " + AppsPubs.AppVerByFile(4), sb: true);
            WriMsg("TORVITRA software by " + CompanyTools.ZentevioComp, sb: true);
            ConsoleTools.CoRst(false);
            WriMsg("\r\n" + ToX.ToStr(DateTime.Now, "yyyy-MM-dd HH:mm:ss") + "\r\n", sb: true);
            SetErrLevel(0);
        }
        /// <summary>
        /// Prints the effective settings to the console and into the log. Limits left null are
        /// shown as "without limit". Empty program and service lists are shown as "n/a". The mail
        /// recipients are passed through MailTools before they are printed.
        /// </summary>
        private void ShowInfo()
        {
            ConsoleTools.CoFrg(ConsoleColor.White);
            WriMsg("Welcome TORVITRA Filesaver\r\n", sb: true);
            ConsoleTools.CoRst();
            ShowLic();
            WriMsg("User name: " + WinUsersTools.UserName, sb: true);
            if (AppTools.Smgt.Stgs.Group.vs())
                WriMsg("Group".SplitByCapitals() + ": " + AppTools.Smgt.Stgs.Group, sb: true);
            if (AppTools.Smgt.Stgs.Alias.vs())
                WriMsg("Alias".SplitByCapitals() + ": " + AppTools.Smgt.Stgs.Alias, sb: true);
            WriMsg("Identifier".SplitByCapitals() + ": " + AppTools.Smgt.Stgs.Identifier, sb: true);
            WriMsg($"{"ZipEngine".SplitByCapitals()}: {AppTools.Smgt.Stgs.ZipEngine}", sb: true);
            WriMsg($"{"ZipLevel".SplitByCapitals()}: {AppTools.Smgt.Stgs.ZipLevel}", sb: true);
            WriMsg("ZipPwd".SplitByCapitals() + ": " + TxtTools.PwdToStr(AppTools.Smgt.Stgs.ZipPwd), sb: true);
            WriMsg("Use VSS: " + ToX.ToYesNo(AppTools.Smgt.Stgs.UseVSS), sb: true);
            // VSSisActive combines four conditions, so this line can say no even when "Use VSS" is
            // yes.
            WriMsg("VSS is active: " + ToX.ToYesNo(VSSisActive), sb: true);
            var is64Bit = Environment.Is64BitOperatingSystem;
            WriMsg("VC++ 2015 Redistributable is installed: " +
                ToX.ToYesNo(RedistributablePackage.IsInstalled(is64Bit
                ? RedistributablePackageVersion.Visual15 : RedistributablePackageVersion.Visual14)), sb: true);
            WriMsg("CountOfBackups".SplitByCapitals() + ": " + AppTools.Smgt.Stgs.CountOfBackups, sb: true);
            WriMsg("After backup windows : " + WinStateModes.ToStr(AppTools.Smgt.Stgs.AfterBackupWsm), sb: true);
            WriMsg("Order by folders & files: " + ToX.ToYesNo(AppTools.Smgt.Stgs.OrderByFoFi), sb: true);
            WriMsg("BatchProcessing".SplitByCapitals() + ": " + ToX.ToYesNo(AppTools.Smgt.Stgs.BatchProcessing), sb: true);
            WriMsg("SpanningSize".SplitByCapitals() + ": " + ToX.ToYesNo(AppTools.Smgt.Stgs.SpanningSize > 0), sb: true);
            if (AppTools.Smgt.Stgs.SpanningSize > 0)
                WriMsg($"Spanning size in GBytes: {AppTools.Smgt.Stgs.SpanningSize}", sb: true);
            WriMsg("Temp folder: " + Zip.GetTempFolder(), sb: true);
            WriMsg("Send mail(s): " + ToX.ToYesNo(AppTools.Smgt.Stgs.SendMail), sb: true);
            if (AppTools.Smgt.Stgs.SendMail)
            {
                WriMsg("Encrypted connection: " + ToX.ToStr(AppTools.Smgt.Stgs.SmtpRec.EncConn), sb: true);
                WriMsg($"Smtp port: {AppTools.Smgt.Stgs.SmtpRec.Port}", sb: true);
                WriMsg("Recipients(s): " + MailTools.Obfuscator(AppTools.Smgt.Stgs.SmtpRec.Recipients), sb: true);
            }
            // Nullable file and folder limits are widened to long? so that they share ShowLimit
            // with the size limits.
            ShowLimit(AppTools.Smgt.Stgs.FilesLimitDown == null ? null : Convert.ToInt64(AppTools.Smgt.Stgs.FilesLimitDown), "FilesLimitDown");
            ShowLimit(AppTools.Smgt.Stgs.FilesLimitUp == null ? null : Convert.ToInt64(AppTools.Smgt.Stgs.FilesLimitUp), "FilesLimitUp");
            ShowLimit(AppTools.Smgt.Stgs.FoldersLimitDown == null ? null : Convert.ToInt64(AppTools.Smgt.Stgs.FoldersLimitDown), "FoldersLimitDown");
            ShowLimit(AppTools.Smgt.Stgs.FoldersLimitUp == null ? null : Convert.ToInt64(AppTools.Smgt.Stgs.FoldersLimitUp), "FoldersLimitUp");
            ShowLimit(AppTools.Smgt.Stgs.SizeLimitDown, "SizeLimitDown");
            ShowLimit(AppTools.Smgt.Stgs.SizeLimitUp, "SizeLimitUp");
            ShowSizeUnit();
            WriMsg("Windows services to stop & start: ", false, sb: true);
            // Builds one line from all entries with the AddStr extension; an empty list yields an
            // empty string, which is shown as "n/a".
            var ok1 = AppTools.Smgt.Stgs.WinSrvs.Aggregate("", (current, j) => j.AddStr(current));
            WriMsg(ok1.vs() ? ok1 : "n/a");
            WriMsg("Application(s) to close: ", false, sb: true);
            var ok2 = AppTools.Smgt.Stgs.PrgClose.Aggregate("", (current, j) => j.AddStr(current));
            WriMsg(ok2.vs() ? ok2 : "n/a");
            WriMsg("Application(s) to execute (before): ", false, sb: true);
            var ok3 = AppTools.Smgt.Stgs.ExecuteBefore.Aggregate("", (current, j) => j.AddStr(current));
            WriMsg(ok3.vs() ? ok3 : "n/a");
            WriMsg("Application(s) to execute (after): ", false, sb: true);
            var ok4 = AppTools.Smgt.Stgs.ExecuteAfter.Aggregate("", (current, j) => j.AddStr(current));
            WriMsg(ok4.vs() ? ok4 : "n/a");
            // Exclusions are sorted in descending order and each is wrapped in brackets on its own
            // line.
            var ok5 = AppTools.Smgt.Stgs.Excluded.OrderByDescending(o => o).Aggregate("", (current, o) => ("[" + o + "]").AddStr(current, "\r\n"));
            WriMsg(ok5.vs() ? "\r\nExcluded: \r\n" + ok5 : "Excluded: n/a");
            WriMsg("", false, sb: true);
        }
        /// <summary>
        /// License block. After the first line is written, the cursor moves back to the start of
        /// that line, so on screen the Customer ID line overwrites it, while the log keeps both.
        /// The colour comes from the license state and the days left.
        /// </summary>
        private void ShowLic()
        {
            WriMsg(TxtTools.LicChkTxt(), sb: true);
            ConsoleTools.CoFrg(ColorsTools.ConsoleColorByDays(AppTools.Lic.IsOper, AppTools.Lic.DaysForExpired));
            Console.SetCursorPosition(0, Console.CursorTop - 1);
            WriMsg("Customer ID: " + AppTools.Lic.BizGUID, sb: true);
            WriMsg("License  ID: " + AppTools.Lic.LicGUID, sb: true);
            if (AppTools.Lic.IsOper)
                if (AppTools.Lic.LicRec.Expiry != null)
                    WriMsg("Expiry     : " + AppTools.Lic.ExpiryTxt, sb: true);
            WriMsg(AppTools.Lic.ToStr(), sb: true);
            WriMsg("", false, sb: true);
            ConsoleTools.CoRst(false);
        }
        /// <summary>
        /// Null and 0 both mean "no limit" for display; any other value is formatted with thousands
        /// separators.
        /// </summary>
        private void ShowLimit(long? v, string n)
        {
            v ??= 0;
            var msg = n + ": " + (v == 0 ? "without limit" : ToX.ToStr(v, "N0", null, "0"));
            WriMsg(msg, sb: true);
        }
        private void ShowSizeUnit()
            => WriMsg("SizeUnit: " + BitTools.BitUnitToStr((int)AppTools.Smgt.Stgs.SizeUnit, true), sb: true);
        /// <summary>
        /// Non-fatal checks: license warnings and missing source or destination folders become one
        /// level 1 warning. Missing recipients while mailing is on are only printed, and SendMails
        /// later skips the mail because the list is empty.
        /// </summary>
        private void InitChksYellow()
        {
            var sbr = new StringBuilder();
            var msg = AppTools.Lic.WrnLicTxt();
            if (msg.vs())
                sbr.AppendLine(msg);
            if (AppTools.Smgt.Stgs.SendMail && !AppTools.Smgt.Stgs.SmtpRec.Recipients.Any())
            {
                ConsoleTools.CoFrg(ConsoleColor.DarkYellow);
                WriMsg(TxtTools.NotFoundTxt(TxtTools.ToEn("παραλήπτες", "Recipients")) + "\r\n", sb: true);
                ConsoleTools.CoRst(false);
            }
            msg = ChkFolders(AppTools.Smgt.Stgs.Sources, "Sources");
            if (msg.vs())
                sbr.AppendLine(msg);
            msg = ChkFolders(AppTools.Smgt.Stgs.Destinations, "Destinations");
            if (msg.vs())
                sbr.AppendLine(msg);
            msg = sbr.ToStr();
            if (msg.vs())
                YellowErr(msg);
        }
        /// <summary>
        /// Level 1 with the text added to the mail body; it sends no mail by itself, since any mail
        /// goes out at the end of the run.
        /// </summary>
        private void YellowErr(string err)
        {
            ConsoleTools.CoFrg(ConsoleColor.DarkYellow);
            SetErrLevel(1, err); // not sendMail
            ConsoleTools.CoRst(false);
        }
        /// <summary>
        /// Fatal checks, returning true only when no message was collected. It rejects a license
        /// that is not operative, invalid limits and overlapping source and destination folders.
        /// Missing folders, which InitChksYellow has already warned about, are dropped from both
        /// lists before the overlap check. A run can therefore continue with fewer sources or
        /// destinations.
        /// </summary>
        private bool InitChksRed()
        {
            var sbr = new StringBuilder();
            if (!AppTools.Lic.IsOper)
                sbr.AppendLine(AppTools.Lic.ToStr());
            var msg = ChkLimitsAndSize();
            if (msg.vs())
                sbr.AppendLine(msg);
            AppTools.Smgt.Stgs.Sources = AppTools.Smgt.Stgs.Sources.RemoveNotFoundFo();
            AppTools.Smgt.Stgs.Destinations = AppTools.Smgt.Stgs.Destinations.RemoveNotFoundFo();
            msg = ChkSvsD();
            if (msg.vs())
                sbr.AppendLine(msg);
            msg = sbr.ToStr();
            if (msg.vs())
                RedErr(msg);
            return msg.nvs();
        }
        /// <summary>
        /// Logs at level 2 without mailing inside ProcessErr, then writes and copies the files and
        /// sends the mail itself, so the attachments exist when the mail is built.
        /// </summary>
        private void RedErr(string err)
        {
            ProcessErr(err, false);
            MakeMonitorFile();
            MakeInfoFile();
            CopyFileToDestFolders(AppTools.Smgt.SettingsFile);
            SendMails();
        }
        /// <summary>
        /// Collects every limit problem instead of stopping at the first one. Negative limits fail
        /// through ChkLimit. Through ChkGreaterThan, CountOfBackups must be above 0, and each limit
        /// must be 0 or more.
        /// </summary>
        private static string ChkLimitsAndSize()
        {
            var sbr = new StringBuilder();
            var msg = ChkLimit(AppTools.Smgt.Stgs.FoldersLimitDown == null ? null : Convert.ToInt64(AppTools.Smgt.Stgs.FoldersLimitDown), "FoldersLimitDown");
            if (msg.vs())
                sbr.AppendLine(msg);
            msg = ChkLimit(AppTools.Smgt.Stgs.FoldersLimitUp == null ? null : Convert.ToInt64(AppTools.Smgt.Stgs.FoldersLimitUp), "FoldersLimitUp");
            if (msg.vs())
                sbr.AppendLine(msg);
            msg = ChkLimit(AppTools.Smgt.Stgs.FilesLimitDown == null ? null : Convert.ToInt64(AppTools.Smgt.Stgs.FilesLimitDown), "FilesLimitDown");
            if (msg.vs())
                sbr.AppendLine(msg);
            msg = ChkLimit(AppTools.Smgt.Stgs.FilesLimitUp == null ? null : Convert.ToInt64(AppTools.Smgt.Stgs.FilesLimitUp), "FilesLimitUp");
            if (msg.vs())
                sbr.AppendLine(msg);
            msg = ChkLimit(AppTools.Smgt.Stgs.SizeLimitDown, "SizeLimitDown");
            if (msg.vs())
                sbr.AppendLine(msg);
            msg = ChkLimit(AppTools.Smgt.Stgs.SizeLimitUp, "SizeLimitUp");
            if (msg.vs())
                sbr.AppendLine(msg);
            // incZero = false makes 0 invalid: a CountOfBackups of 0 yields "CountOfBackups <= 0".
            // DeleteOldBUs relies on it being positive.
            msg = ChkGreaterThan(AppTools.Smgt.Stgs.CountOfBackups, "CountOfBackups", false);
            if (msg.vs())
                sbr.AppendLine(msg);
            msg = ChkGreaterThan(AppTools.Smgt.Stgs.FoldersLimitDown == null ? null : Convert.ToInt64(AppTools.Smgt.Stgs.FoldersLimitDown), "FoldersLimitDown");
            if (msg.vs())
                sbr.AppendLine(msg);
            msg = ChkGreaterThan(AppTools.Smgt.Stgs.FoldersLimitUp == null ? null : Convert.ToInt64(AppTools.Smgt.Stgs.FoldersLimitUp), "FoldersLimitUp");
            if (msg.vs())
                sbr.AppendLine(msg);
            msg = ChkGreaterThan(AppTools.Smgt.Stgs.FilesLimitDown == null ? null : Convert.ToInt64(AppTools.Smgt.Stgs.FilesLimitDown), "FilesLimitDown");
            if (msg.vs())
                sbr.AppendLine(msg);
            msg = ChkGreaterThan(AppTools.Smgt.Stgs.FilesLimitUp == null ? null : Convert.ToInt64(AppTools.Smgt.Stgs.FilesLimitUp), "FilesLimitUp");
            if (msg.vs())
                sbr.AppendLine(msg);
            msg = ChkGreaterThan(AppTools.Smgt.Stgs.SizeLimitDown, "SizeLimitDown");
            if (msg.vs())
                sbr.AppendLine(msg);
            msg = ChkGreaterThan(AppTools.Smgt.Stgs.SizeLimitUp, "SizeLimitUp");
            if (msg.vs())
                sbr.AppendLine(msg);
            return sbr.ToStr();
        }
        /// <summary>
        /// Returns the formatted text only when the value is negative; null and 0 count as "without
        /// limit" and pass, and for example -5 yields "n: -5".
        /// </summary>
        private static string ChkLimit(long? v, string n)
        {
            v ??= 0;
            var msg = n + ": " + (v == 0 ? "without limit" : ToX.ToStr(v, "N0", null, "0"));
            return v < 0 ? msg : null;
        }
        /// <summary>
        /// Null becomes 0. With incZero, 0 and above pass and -1 yields "n &lt; 0". Without it only
        /// values above 0 pass and 0 yields "n &lt;= 0".
        /// </summary>
        private static string ChkGreaterThan(long? v, string n, bool incZero = true)
        {
            v ??= 0;
            return v > 0 || incZero && v >= 0 ? null : n + " <" + (incZero ? "" : "=") + " 0";
        }
        /// <summary>
        /// Prints every folder with its found or not-found state and returns only the lines for
        /// missing folders. The colour is switched only for missing ones, and reset right after.
        /// </summary>
        private string ChkFolders(IEnumerable<string> folders, string name)
        {
            var sbr = new StringBuilder();
            WriMsg(name + " folders:");
            foreach (var j in folders)
            {
                var ok = Fo.Exists(j);
                var msg = (ok ? "···" : "not") + " found => [" + j + "]";
                if (!ok) ConsoleTools.CoFrg(ConsoleColor.DarkYellow);
                WriMsg(msg);
                if (ok) continue;
                sbr.AppendLine(msg);
                ConsoleTools.CoRst(false);
            }
            WriMsg();
            return sbr.ToStr();
        }

        /// <summary>
        /// Three passes over every source and destination pair. The first catches equal paths, the
        /// second sources that start with a destination, and the third destinations that start with
        /// a source. One pair can be reported by more than one pass. Any line makes InitChksRed
        /// fail, so a backup never zips into its own source.
        /// </summary>
        private static string ChkSvsD()
        {
            var sbr = new StringBuilder();
            foreach (var S in AppTools.Smgt.Stgs.Sources)
            {
                foreach (var D in AppTools.Smgt.Stgs.Destinations.Where(d => S.AreEqual(d)))
                    sbr.AppendLine("Source = Destination folder" + "\r\n" + "[" + S + "] = [" + D + "]");
            }
            foreach (var S in AppTools.Smgt.Stgs.Sources)
            {
                foreach (var D in AppTools.Smgt.Stgs.Destinations.Where(d => S.StartWith(d)))
                    sbr.AppendLine("Source in Destination folder" + "\r\n" + "[" + S + "] = [" + D + "]");
            }
            foreach (var S in AppTools.Smgt.Stgs.Sources)
            {
                foreach (var D in AppTools.Smgt.Stgs.Destinations.Where(d => d.StartWith(S)))
                    sbr.AppendLine("Destination in Source folder" + "\r\n" + "[" + S + "] = [" + D + "]");
            }
            return sbr.ToStr();
        }

        /// <summary>
        /// With no arguments the user must press Y, and any other key cancels. Otherwise /win only
        /// sets RunFromUI, and /auto is what allows the run. Arguments without /auto end with level
        /// 2 and a mail, and the message quotes the first argument.
        /// </summary>
        private bool GetGo(IList<string> args)
        {
            if (!args.Any())
            {
                ConsoleTools.CoFrg(ConsoleColor.White);
                Console.Write($"Run {AppsPubs.AppCaption} (Y)es : ");
                if (Console.ReadKey().Key != ConsoleKey.Y)
                {
                    ConsoleTools.CoRst(false);
                    Console.WriteLine("\r\n\r\n");
                    return false;
                }
                ConsoleTools.CoRst(false);
                Console.WriteLine("\r\n\r\n");
                return true;
            }
            if (args.Contains("/win"))
                RunFromUI = true;
            if (args.Contains("/auto"))
                return true;
            var msg = "Arg not is [/auto] or [/win] is: " + args[0];
            SetErrLevel(2, msg);
            WriMsg(msg);
            SendMails();
            return false;
        }

        /// <summary>
        /// Each entry is either a name, or a name and a number separated by ":". The number
        /// replaces the default of 10 passed to API.KillProcessByName. The try wraps the whole
        /// loop, so an exception skips the remaining entries and becomes a level 1 warning.
        /// </summary>
        private void PrgClose()
        {
            if (!AppTools.Smgt.Stgs.PrgClose.Any())
                return;
            WriMsg("Close applications:");
            try
            {
                foreach (var prj in AppTools.Smgt.Stgs.PrgClose)
                {
                    var trm = 10;
                    var name = prj;
                    if (prj.CountArgs(":") == 2)
                    {
                        trm = prj.GetArg(2, ":").ToInt();
                        name = prj.GetArg(1, ":");
                    }
                    WriMsg(name + "...", false);
                    var ok7 = name;
                    var trm2 = trm;
                    var kill = API.KillProcessByName(ok7, null, trm2, false);
                    WriMsg((kill ? "[closed]" : "[it's closed]") + " ", false);
                    ProcessDone();
                }
            }
            catch (Exception e)
            {
                ConsoleTools.CoFrg(ConsoleColor.DarkYellow);
                WriMsg(e.Message);
                ConsoleTools.CoRst(false);
                SetErrLevel(1, e.Message);
            }
            finally
            {
                WriMsg();
            }
        }

        /// <summary>
        /// Stops (asStop true) or starts the configured services and waits for each to reach the
        /// target state. Each entry may carry a wait in milliseconds after ":", with a default of
        /// 120000. A failure or a timeout from WaitForStatus ends the loop for the remaining
        /// services. It is a warning when stopping, but an error when starting, since a service
        /// could then be left down.
        /// </summary>
        private void SrvsMgt(bool asStop = true)
        {
            if (!AppTools.Smgt.Stgs.WinSrvs.Any())
                return;
            WriMsg(asStop ? "Stop windows services:" : "Start windows services:");
            try
            {
                foreach (var srv in AppTools.Smgt.Stgs.WinSrvs)
                {
                    var trm = 2 * 60 * 1000; // 120 seconds
                    var name = srv;
                    if (srv.CountArgs(":") == 2)
                    {
                        trm = srv.GetArg(2, ":").ToInt();
                        name = srv.GetArg(1, ":");
                    }
                    WriMsg(name + "...", false);
                    using (var sc = new ServiceController(name))
                    {
                        if (asStop)
                        {
                            if (sc.Status != ServiceControllerStatus.Stopped)
                                sc.Stop();
                        }
                        else
                        {
                            if (sc.Status != ServiceControllerStatus.Running)
                                sc.Start();
                        }
                        // A timeout throws, which the catch below turns into a warning or an
                        // error.
                        sc.WaitForStatus(asStop ? ServiceControllerStatus.Stopped : ServiceControllerStatus.Running, TimeSpan.FromMilliseconds(trm));
                    }
                    ProcessDone();
                    // Recorded per service, so after a partial stop AsStop is already true and the
                    // catch in DoIt restarts services.
                    AsStop = asStop;
                }
            }
            catch (Exception e)
            {
                ConsoleTools.CoFrg(asStop ? ConsoleColor.DarkYellow : ConsoleColor.Red);
                WriMsg(e.Message);
                ConsoleTools.CoRst(false);
                SetErrLevel(asStop ? 1 : 2, e.Message);
            }
            finally
            {
                WriMsg();
            }
        }

        /// <summary>
        /// Shadow copies are used only if the setting is on, ZipEngine is 1 or 2, the process is
        /// elevated and the runtime package matching the OS bitness is installed. It is evaluated
        /// again at every use.
        /// </summary>
        private static bool VSSisActive
            => AppTools.Smgt.Stgs.UseVSS && AppTools.Smgt.Stgs.ZipEngine.IsIn(new byte[] { 1, 2 }) && UACTools.IsElevated && RedistributablePackage.IsInstalled(Environment.Is64BitOperatingSystem
            ? RedistributablePackageVersion.Visual15 : RedistributablePackageVersion.Visual14);

        /// <summary>
        /// For each destination it creates a numbered backup folder, adds it to dfs and zips every
        /// source into its own archive there. A source on a local path can first be switched to a
        /// shadow-copy snapshot. Per-source zip errors become warnings and the run continues.
        /// </summary>
        private bool BackupProcess()
        {
            // return: true -> policy(OldBusDel) = true
            var r = true;
            var eltPSour = new Stopwatch();
            eltPSour.Start();
            foreach (var destination in AppTools.Smgt.Stgs.Destinations)
            {
                // Folder names are converted with ToInt and folded through MinMax starting from 0.
                // The result plus one names the new folder. The destination is concatenated
                // directly, so it must end with a separator for the new folder to sit inside it.
                var max = Fo.FolderItems(destination, true, false, "*.*").Where(x => x.IsFolder).Aggregate(0, (current, item) => current.MinMax(item.ItemName.ToInt())) + 1;
                var BuFoldername = $@"{destination}{max}\"; // -> a:\9\
                // An existing folder under the next name makes this destination be skipped at
                // level 2, and the false result blocks pruning for the whole run.
                if (Fo.Exists(BuFoldername))
                {// -> policy(OldBusDel) = false !!!
                    r = false;
                    ProcessErr("Next backup folder [" + BuFoldername + "] found!");
                    continue;
                }
                Fo.Create(BuFoldername);
                // Only folders created here enter dfs, so the later copying and size checks cover
                // new backups only.
                dfs.Add(BuFoldername);
                WriMsg("Destination folder: [" + destination + "] ", false);
                ConsoleTools.CoFrg(ConsoleColor.White);
                WriMsg($"[{max}]" + "\r\n", false);
                ConsoleTools.CoRst(false);
                WriMsg("\r\nBackup folders:");
                VssBackup vssBackup = null;
                foreach (var fo in AppTools.Smgt.Stgs.Sources)
                {
                    var src = fo;
                    try
                    {
                        // UNC paths (starting with \\) are always zipped directly. Every other
                        // source gets its own snapshot, and the archive then reads from the
                        // snapshot path.
                        if (VSSisActive && src.Left(2) != @"\\")
                        {
                            vssBackup = new VssBackup();
                            vssBackup.Setup(src);
                            src = vssBackup.GetSnapshotPath(src);
                        }
                        else
                        {
                            src = fo;
                            vssBackup = null;
                        }
                        WriMsg("[" + fo + "]" + (vssBackup == null ? "" : "[VSS]") + "... ", false);
                        // The archive is named after the original source folder, not the snapshot
                        // path, so both modes produce the same file name.
                        var fi = $@"{BuFoldername}{Fo.FolderToFilename(fo)}{AppTools.Smgt.Stgs.ZipExt}"; // -> a:\9\SourceFolder.zip
                        Zip.ZipFileName = fi;
                        Zip.ZipFolder(src, null, true);
                        ProcessDone(true, false);
                        ElapsedPerSource(eltPSour, false);
                        if (!Zip.GetErrMsgs().Any())
                            continue;
                        ConsoleTools.CoFrg(ConsoleColor.DarkYellow);
                        foreach (var msg in Zip.GetErrMsgs())
                        {
                            SetErrLevel(1, msg);
                            WriMsg(msg);
                        }
                        // The list is cleared so that these messages are not reported again after
                        // the next source, because the same Zip instance is reused.
                        Zip.GetErrMsgs().Clear();
                        ConsoleTools.CoRst(false);
                    }
                    finally
                    {
                        // The snapshot is released after each source, even if zipping threw; the
                        // exception itself still propagates to DoIt.
                        vssBackup?.Dispose();
                    }
                }
                ElapsedPerSource(eltPSour, true);
                WriMsg();
                // Set once, from the first destination handled; later destinations leave the
                // counts as they are.
                if (cFolders == null)
                    cFolders = Zip.CountOfFolders;
                if (cFiles == null)
                    cFiles = Zip.CountOfFiles;
            }
            return r;
        }

        /// <summary>
        /// In each existing destination, folders whose names pass IsNatural count as backups. When
        /// there are more than CountOfBackups, the surplus at the start of the SemiNumericComparer
        /// order is deleted. For example, with folders 1 to 7 and CountOfBackups 5, folders 1 and 2
        /// go. A failed delete is a warning.
        /// </summary>
        private void DeleteOldBUs()
        {
            var toDel = false;
            WriMsg("Scanning previous backups... ", false);
            foreach (var destination in AppTools.Smgt.Stgs.Destinations)
            {
                if (!Fo.Exists(destination))
                    continue;
                var backups = Fo.FolderItems(destination, true, false, "*.*")
                    .Where(w => w.IsFolder && w.ItemName.IsNatural())
                    .ToList();
                if (backups.Count <= AppTools.Smgt.Stgs.CountOfBackups)
                    continue;
                if (!toDel)
                    WriMsg("", false);
                toDel = true;
                foreach (var toDelei in backups.OrderBy(o => o.ItemName, new SemiNumericComparer()).Take(backups.Count - AppTools.Smgt.Stgs.CountOfBackups).Select(x => $"{destination}{Fo.FoFixer(x.ItemName)}"))
                {
                    WriMsg($"Deleting previous backup [{toDelei}]... ", false);
                    if (Fo.Delete(toDelei, sendToRecycler: AppTools.Smgt.Stgs.SendToRecycler).nvs())
                        ProcessDone();
                    else
                    {
                        ConsoleTools.CoFrg(ConsoleColor.DarkYellow);
                        var msg = "Can't delete: [" + toDelei + "]";
                        WriMsg(msg);
                        ConsoleTools.CoRst(false);
                        SetErrLevel(1, msg);
                    }
                }
            }
            // "[OK]" after the scan line is printed only when nothing was deleted; otherwise each
            // delete has printed its own result.
            if (toDel)
                return;
            ProcessDone();
        }

        /// <summary>
        /// Compares the counts captured during the backup and the size of each new backup folder
        /// against the configured limits; breaches are warnings.
        /// </summary>
        private void ShowSize()
        {
            WriMsg("", false);
            ChkFoFiLimits(cFiles, "files", AppTools.Smgt.Stgs.FilesLimitDown, AppTools.Smgt.Stgs.FilesLimitUp);
            ChkFoFiLimits(cFolders, "folders", AppTools.Smgt.Stgs.FoldersLimitDown, AppTools.Smgt.Stgs.FoldersLimitUp);
            ChkSizeLimits();
            WriMsg();
        }

        /// <summary>
        /// Writes a short text file to the temp folder: identifier, error level, time, version and
        /// elapsed seconds, one per line. The name combines the identifier and a timestamp. The
        /// file is copied into every backup folder; with true, the temp file is deleted afterwards.
        /// </summary>
        private void MakeMonitorFile(bool wDeleteTemp = false)
        {
            MonitorFilename = Fi.ExtractFolder(Fi.TempFile()) + "Monitor#" + IDasFilename + "#" + ToX.ToFiUniDash(DateTime.Now) + ".txt";
            WriMsg("\r\n\r\nMake monitor file... ", false);
            var sbr = new StringBuilder();
            sbr.AppendLine(AppTools.Smgt.Stgs.Identifier);
            sbr.AppendLine($"{ErrLevel}");
            sbr.AppendLine(ToX.ToStr(DateTime.Now, "yyyy-MM-dd HH:mm:ss"));
            sbr.AppendLine(AppsPubs.AppVerByFile(6));
            sbr.AppendLine($"{ElapsedSec}");
            Fi.TextWrite(MonitorFilename, sbr.ToStr().TrimxNLsEnd());
            CopyFileToDestFolders(MonitorFilename);
            ProcessDone();
            if (!wDeleteTemp)
                return;
            DeleteMonitorFile();
        }

        /// <summary>
        /// Dumps the whole sb log to Logger.txt in the temp folder and copies it to every backup
        /// folder. The system identity is appended to the log first, unless RunFromUI is set.
        /// </summary>
        private void MakeInfoFile(bool wDeleteTemp = false)
        {
            LoggerFilename = Fi.ExtractFolder(Fi.TempFile()) + "Logger.txt";
            if (!RunFromUI)
                WriMsg(SysIdentity.SysID("\r\n\r\n" + TxtTools.SysIdentityTxt + ":"), false);
            Fi.TextWrite(LoggerFilename, sb.ToStr().TrimxNLsEnd());
            CopyFileToDestFolders(LoggerFilename);
            if (!wDeleteTemp)
                return;
            DeleteInfoFile();
        }

        /// <summary>
        /// Returns without sending when mailing is off or there are no recipients. Subject, body
        /// and the three attachments are rebuilt on every call from the current state. A failed
        /// send raises level 2 and turns SendMail off, so later calls in the same run send nothing.
        /// </summary>
        private void SendMails()
        {
            var count = AppTools.Smgt.Stgs.SmtpRec.Recipients.Count;
            if (!AppTools.Smgt.Stgs.SendMail || count == 0)
                return;
            WriMsg("\r\nSend mail" + (count == 1 ? "" : "s") + "...", false, false);
            AppTools.Smgt.Stgs.SmtpRec.Subject = "Backup of " + AppTools.Smgt.Stgs.Identifier + " " + SubjectErrTxt.LoCase();
            AppTools.Smgt.Stgs.SmtpRec.Body = "\r\n" + BodyErrTxt.ToStr() + "\r\n\r\n\r\n\r\n" + MailTools.MailFooter("backup@vendor.example");
            AppTools.Smgt.Stgs.SmtpRec.Attachments.SetList(new List<string>
            {
                MonitorFilename,
                LoggerFilename,
                AppTools.Smgt.SettingsFile
            });
            var (ok, msgErr) = MailTools.SendMail(AppTools.Smgt.Stgs.SmtpRec);
            if (!ok)
            {
                SetErrLevel(2, msgErr);
                AppTools.Smgt.Stgs.SendMail = false;
            }
            ProcessDone(false);
        }
        private void DeleteMonitorFile()
            => _ = Fi.DeleteWithMbox(MonitorFilename, sendToRecycler: AppTools.Smgt.Stgs.SendToRecycler);
        private void DeleteInfoFile()
            => _ = Fi.DeleteWithMbox(LoggerFilename, sendToRecycler: AppTools.Smgt.Stgs.SendToRecycler);
        /// <summary>
        /// Runs the after-backup window action 10 minutes after the run ends. It is skipped when
        /// the action is 0, when the run failed with mailing off, or when the action is 6 and any
        /// warning or error occurred.
        /// </summary>
        private void RorSpc()
        {
            if (AppTools.Smgt.Stgs.AfterBackupWsm == 0 || (ErrLevel == 2 && !AppTools.Smgt.Stgs.SendMail))
                return;
            if (AppTools.Smgt.Stgs.AfterBackupWsm == 6 && ErrLevel > 0)
                return;
            WriMsg();
            WriMsg(WinStateModes.ToStr(AppTools.Smgt.Stgs.AfterBackupWsm) + "... (with 10 minutes delay)");
            API.Delay(10 * 60 * 1000);
            _ = AppTools.Smgt.Stgs.AfterBackupWsm.ActionByState();
        }

        /// <summary>
        /// Central output: an empty or null message becomes "\r\n", nl chooses between WriteLine
        /// and Write, and sb decides whether the text is also appended to the log that becomes
        /// Logger.txt.
        /// </summary>
        private void WriMsg(string msg = "", bool nl = true, bool sb = true)
        {
            if (msg.nvs())
                msg = "\r\n";
            if (nl)
            {
                if (sb)
                    this.sb.AppendLine(msg);
                Console.WriteLine(msg);
            }
            else
            {
                if (sb)
                    this.sb.Append(msg);
                Console.Write(msg);
            }
        }
        /// <summary>
        /// The message is always added to the mail body, but the level only goes up. For example,
        /// after level 2, a call with 1 adds its text but keeps level 2 and the "with errors"
        /// subject.
        /// </summary>
        private void SetErrLevel(int errLevel, string errMsg = null)
        {
            if (errMsg.vs())
                BodyErrTxt.AppendLine(errMsg + (AppTools.Smgt.Stgs.SmtpRec.EncConn == SmtpEncMode.Tls ? "\r\n" : ""));
            if (ErrLevel > errLevel)
                return;
            ErrLevel = errLevel;
            SubjectErrTxt = ErrLevel switch
            {
                0 => "Executed successfully",
                1 => "Executed with warnings",
                2 => "Executed with errors",
                _ => SubjectErrTxt
            };
        }
        /// <summary>
        /// Raises level 2 and prints the whole collected body text in red, not only this error. The
        /// sendMail flag lets callers suppress the mail when they send it themselves later.
        /// </summary>
        private void ProcessErr(string err, bool sendMail = true)
        {
            SetErrLevel(2, err);
            ConsoleTools.CoFrg(ConsoleColor.Red);
            WriMsg("\r\n");
            WriMsg(BodyErrTxt + "\r\n");
            ConsoleTools.CoRst(false);
            if (sendMail)
                if (AppTools.Smgt.Stgs.SendMail)
                    SendMails();
        }
        /// <summary>
        /// Prints a green "[OK]". toSB false keeps it out of the log, and nl false keeps the cursor
        /// on the same line.
        /// </summary>
        private void ProcessDone(bool toSB = true, bool nl = true)
        {
            ConsoleTools.CoFrg(ConsoleColor.Green);
            WriMsg("[OK]", nl, toSB);
            ConsoleTools.CoRst(false);
        }
        /// <summary>
        /// Stops the run timer, converts the total seconds with ToInt and prints the final subject
        /// text and duration in the colour of the error level.
        /// </summary>
        private void AppDone(Stopwatch sw)
        {
            sw.Stop();
            ElapsedSec = sw.Elapsed.TotalSeconds.ToInt();
            WriMsg("\r\n\r\n" + ToX.ToStr(DateTime.Now, "yyyy-MM-dd HH:mm:ss") + "\r\n");
            ColorByErrLevel();
            WriMsg("\r\n" + SubjectErrTxt + " ", false);
            WriMsg("[" + TimeSpan.FromSeconds(ElapsedSec).ToReadableString() + "]");
            ConsoleTools.CoRst(false);
        }

        /// <summary>
        /// Copies one file into every backup folder in dfs. Each non-empty result from Fi.Copy is
        /// treated as an error text and raises a warning.
        /// </summary>
        private void CopyFileToDestFolders(string filename)
            => dfs.Select(fo => Fi.Copy(filename, fo)).Where(j => j.vs()).ToList().ForEach(j => SetErrLevel(1, j));

        private void ColorByErrLevel()
        {
            var color = ErrLevel switch
            {
                0 => ConsoleColor.Green,
                1 => ConsoleColor.DarkYellow,
                _ => ConsoleColor.Red
            };
            ConsoleTools.CoFrg(color);
        }

        private void PressAnyKey()
        {
            ColorByErrLevel();
            WriMsg("\r\n" + TxtTools.DoneTxt, false, false);
            _ = Console.ReadKey();
            ConsoleTools.CoRst(false);
        }

        /// <summary>
        /// Each entry has up to four ";" parts: file, arguments, wait and check. Wait defaults to
        /// true and check to false. A nonzero exit code is a warning only when both are true, and a
        /// missing file is a warning too. Empty entries are skipped, and "Nothing to execute" is
        /// printed when none remain.
        /// </summary>
        private void Execute(IEnumerable<string> ex, bool before, bool inner)
        {
            var exists = false;
            WriMsg((before ? "Before" : "After") + (inner ? " (inner)" : "") + " execute:", false);
            foreach (var prg in ex.Where(prg => !prg.nvs()))
            {
                if (!exists)
                    WriMsg("...");
                exists = true;
                WriMsg("[" + prg + "]...", false);
                var fi = prg.GetArg(1, ";");
                var ar = prg.GetArg(2, ";");
                var wa = prg.GetArg(3, ";");
                var wt = wa == null || ToX.ToBool(wa);
                var ch = prg.GetArg(4, ";");
                var cr = ch != null && ToX.ToBool(ch);
                if (Fi.Exists(fi))
                {
                    var er = new RunExeFile(fi)
                    {
                        Args = ar,
                        Wait = wt,
                        ChkExe = false,
                        ErrHnd = false
                    }.Run();
                    if (cr & wt && er != 0)
                    {
                        var msg = $"Return error code: {er}";
                        ConsoleTools.CoFrg(ConsoleColor.DarkYellow);
                        WriMsg(msg);
                        ConsoleTools.CoRst(false);
                        SetErrLevel(1, msg);
                        continue;
                    }
                    ProcessDone();
                    continue;
                }
                {
                    var msg = TxtTools.FileNotFoundTxt(fi);
                    ConsoleTools.CoFrg(ConsoleColor.DarkYellow);
                    WriMsg(msg);
                    ConsoleTools.CoRst(false);
                    SetErrLevel(1, msg);
                }
            }
            if (!exists)
                WriMsg(" Nothing to execute");
            WriMsg();
        }
        /// <summary>
        /// Count check against an optional range where 0 or null means no bound. For example, dn
        /// 100, up 0 and v 80 prints "[100 - *]" and is out of limits. A null count fails any range
        /// with a bound, since the lifted comparisons return false.
        /// </summary>
        private void ChkFoFiLimits(int? v, string n, int? dn, int? up)
        {
            var ok = default(bool);
            var c2p = "";
            dn ??= 0;
            up ??= 0;
            if (dn == 0 && up == 0)
                c2p = "[without limits]";
            else if (dn == 0)
                c2p = "[* - " + ToX.ToStr(up, "N0", null, "0") + "]";
            else if (up == 0)
                c2p = "[" + ToX.ToStr(dn, "N0", null, "0") + " - *]";
            else if (dn > 0 && up > 0)
                c2p = "[" + ToX.ToStr(dn, "N0", null, "0") + " - " + ToX.ToStr(up, "N0", null, "0") + "]";
            if (dn == 0 && up == 0)
                ok = true;
            else if (dn == 0)
                ok = v <= up;
            else if (up == 0)
                ok = v >= dn;
            else if (dn > 0 && up > 0)
                ok = v.HasValue && v.IsBtwn(dn, up);
            if (!ok) ConsoleTools.CoFrg(ConsoleColor.DarkYellow);
            var msg = "Count of " + n + ": " + ToX.ToStr(v, "N0", null, "0") + " " + c2p + (ok ? "" : " out of limit(s)");
            WriMsg(msg);
            if (ok) return;
            ConsoleTools.CoRst(false);
            SetErrLevel(1, msg);
        }
        /// <summary>
        /// Size limits are given in SizeUnit and multiplied by BitTools.BitUnitToQty to compare
        /// against Fo.FolderSize. Each backup folder in dfs is checked separately. For example, dn
        /// 2 and up 0 passes only a folder of at least 2 × scl.
        /// </summary>
        private void ChkSizeLimits()
        {
            var scl = BitTools.BitUnitToQty((int)AppTools.Smgt.Stgs.SizeUnit);
            var c2p = "";
            var dn = AppTools.Smgt.Stgs.SizeLimitDown ?? 0;
            var up = AppTools.Smgt.Stgs.SizeLimitUp ?? 0;
            var no = dn == 0 && up == 0;
            if (no)
                c2p = "[without limits]";
            else if (dn == 0)
                c2p = "[* - " + ToX.ToStr(up, "N0") + " " + BitTools.BitUnitToStr((int)AppTools.Smgt.Stgs.SizeUnit, up != 1) + "]";
            else if (up == 0)
                c2p = "[" + ToX.ToStr(dn, "N0") + " " + BitTools.BitUnitToStr((int)AppTools.Smgt.Stgs.SizeUnit, dn != 1) + " - *]";
            else if (dn > 0 && up > 0)
                c2p = "[" + ToX.ToStr(dn, "N0") + " " + BitTools.BitUnitToStr((int)AppTools.Smgt.Stgs.SizeUnit, dn != 1) + " - " + ToX.ToStr(up, "N0") + " " + BitTools.BitUnitToStr((int)AppTools.Smgt.Stgs.SizeUnit, up != 1) + "]";
            WriMsg("\r\nSize of destination(s) folder(s):");
            foreach (var dfi in dfs)
            {
                var size = Fo.FolderSize(dfi);
                var s2p = FiUnits.SizeToStr(size);
                var ok = false;
                if (no)
                    ok = true;
                else if (dn == 0)
                    ok = size <= up * scl;
                else if (up == 0)
                    ok = size >= dn * scl;
                else if (dn > 0 && up > 0)
                    ok = size.IsBtwn(dn * scl, up * scl);
                if (!ok) ConsoleTools.CoFrg(ConsoleColor.DarkYellow);
                var msg = "[" + dfi + "]: " + s2p + " " + c2p + (ok ? "" : " out of limit(s)");
                WriMsg(msg);
                if (ok) continue;
                ConsoleTools.CoRst(false);
                SetErrLevel(1, msg);
            }
        }

        /// <summary>
        /// Per source, it stops the timer, prints that source's time, adds it to sx and restarts.
        /// With sum true, it prints the destination total, clears sx and restarts. Because the
        /// timer runs between calls, the first source's time includes creating the backup folder.
        /// </summary>
        private void ElapsedPerSource(Stopwatch sw, bool sum = false)
        {
            ConsoleTools.CoFrg(ConsoleColor.Green);
            if (sum)
            {
                WriMsg("Elapsed [" + TimeSpan.FromSeconds(sx).ToReadableString() + "]");
                sx = 0;
                sw.Restart();
            }
            else
            {
                sw.Stop();
                var elapsed = sw.Elapsed.TotalSeconds;
                sx += elapsed;
                WriMsg(" [" + TimeSpan.FromSeconds(elapsed).ToReadableString() + "]");
                sw.Restart();
            }
            ConsoleTools.CoRst(false);
        }
        /// <summary>
        /// Error lines collected for the mail body; ProcessErr also prints the whole builder.
        /// </summary>
        private StringBuilder BodyErrTxt { get; } = new();
        /// <summary>
        /// Mirror of the console output, written out as Logger.txt by MakeInfoFile.
        /// </summary>
        private readonly StringBuilder sb = new();
        /// <summary>
        /// Backup folders created in this run; every copy and size check goes through this list
        /// only.
        /// </summary>
        private readonly List<string> dfs = new();
    }
}
