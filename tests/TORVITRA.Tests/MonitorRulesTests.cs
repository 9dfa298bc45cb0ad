/*
 * Tests three rules behind the Monitor's list, reaching private members by reflection:
 * MonitorList.ReadFiles rates each configured job from monitor text files in a folder,
 * Pop3Eng.ExtractAttachments saves matching attachments from a Pop3Server on a loopback port, and
 * MonitorMgt adds and reorders jobs. Each test works in a fresh temporary folder. UseSettings sets
 * the static AppTools.Smgt to a SettingMgt on that folder, so the code under test reads and saves
 * the test's own job list. Reload opens the saved file with a second manager to show that changes
 * reached the disk and were not only kept in memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Filesaver;
using Filesaver.Monitor;
using Filesaver.UI.Forms;
using LocalServers;
using TORVITRA.Core;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.Mails.Pop3;
using Xunit;

namespace TORVITRA.Tests;

/// <summary>
/// The rules the Monitor's list rests on, each on its own: rating a job from its monitor file, saving the
/// monitor attachments of a mailbox, and adding and reordering the monitored jobs.
/// </summary>
public class MonitorRulesTests
{
    /// <summary>
    /// Flags for the private instance members reached by reflection: AttachmentsFolder, ReadFiles,
    /// Kneo_Klik and ReordByGrp.
    /// </summary>
    private const BindingFlags Inst = BindingFlags.Instance | BindingFlags.NonPublic;

    private static string NewFolder()
    {
        // The path ends in a directory separator, so callers build file paths by plain
        // concatenation, as folder + "Settings".
        var folder = Path.Combine(Path.GetTempPath(), "torvitra-monitor-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>
    /// Points AppTools.Smgt (set only by AppInit, which the licence gate stops) at settings on a temp file.
    /// </summary>
    private static SettingMgt<Settings> UseSettings(string folder, IEnumerable<MonitorRec> jobs)
    {
        var smgt = new SettingMgt<Settings>(new Settings(), "Settings", folder + "Settings", false);
        // Only MonitorList is filled, and with the caller's own MonitorRec objects, so the test
        // can read the ratings straight from its jobs list.
        smgt.Stgs.MonitorList.AddRange(jobs);
        // Smgt's setter is non-public, so GetSetMethod(true) is needed, and Invoke gets null
        // because the property is static.
        typeof(AppTools).GetProperty(nameof(AppTools.Smgt)).GetSetMethod(true).Invoke(null, [smgt]);
        return smgt;
    }

    [Fact]
    public void A_monitor_file_rates_its_job_and_one_not_naming_the_job_is_flagged()
    {
        AppsPreparation.Preparation(typeof(CLI).Assembly, UIlevels.Two, true, CompanyTools.AppGUID_FS);
        var folder = NewFolder();
        // stamp is the current time to the second, which keeps JOB-A, B and D within tolerance
        // while JOB-C's fixed old time is not, and its format makes DateTime.Parse(stamp) match
        // the time read from the file.
        var stamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        // As FiSaver.MakeMonitorFile writes it: identifier, error level, time, version, elapsed seconds.
        File.WriteAllText(folder + "Monitor#JOB-A#2026-12-14-10-00-00.txt", $"JOB-A\r\n2\r\n{stamp}\r\n1.0.0\r\n5");
        // The file name is JOB-B's but its first line names JOB-OTHER: status and time are still
        // taken, and Info reports the mismatch.
        File.WriteAllText(folder + "Monitor#JOB-B#2026-12-14-10-00-00.txt", $"JOB-OTHER\r\n0\r\n{stamp}\r\n1.0.0\r\n5");
        // Level 1 with an old time: Info joins the tolerance miss and the warning with " & ".
        File.WriteAllText(folder + "Monitor#JOB-C#2026-12-14-10-00-00.txt", "JOB-C\r\n1\r\n2020-01-06 08:00:00\r\n1.0.0\r\n5");
        // This file stops after the time, with no version and no elapsed seconds, and is still
        // rated, with Info left null.
        File.WriteAllText(folder + "Monitor#JOB-D#2026-12-14-10-00-00.txt", "JOB-D\r\n0\r\n" + stamp);
        // JOB-E has no file, so it is expected to get status -1, no time and a tip. The Ids are 1
        // to 5 in list order.
        var jobs = new[] { "JOB-A", "JOB-B", "JOB-C", "JOB-D", "JOB-E" }.Select((id, i) => new MonitorRec { Id = i + 1, Identifier = id, Tolerance = 0 }).ToList();
        UseSettings(folder, jobs);

        using var list = new MonitorList();
        // Pointing the private AttachmentsFolder at the temp folder makes ReadFiles read these
        // four files.
        typeof(MonitorList).GetField("AttachmentsFolder", Inst).SetValue(list, folder);
        typeof(MonitorList).GetMethod("ReadFiles", Inst).Invoke(list, null);

        void Rated(string id, int? status, DateTime? time, string info)
        {
            var job = jobs.Single(j => j.Identifier == id);
            // Comparing the three values as one tuple makes a failure show all of them for that
            // job.
            Assert.Equal((status, time, info), (job.Status, job.Time, job.Info));
        }

        Rated("JOB-A", 2, DateTime.Parse(stamp), "Executed with errors");
        Rated("JOB-B", 0, DateTime.Parse(stamp), "[JOB-OTHER] not in [Monitor#JOB-B#2026-12-14-10-00-00.txt]");
        Rated("JOB-C", 1, new DateTime(2020, 1, 6, 8, 0, 0), "Is out of tolerance & Executed with warnings");
        Rated("JOB-D", 0, DateTime.Parse(stamp), null);
        Rated("JOB-E", -1, null, "No data (tip: Is out of tolerance)");
    }

    [Fact]
    public void Only_the_monitor_attachments_of_backup_mails_from_the_sender_are_saved()
    {
        var folder = NewFolder();
        var mailbox = NewFolder();
        // The first mail matches sender and subject and carries a monitor file plus Logger.txt.
        // The second has a matching subject and a monitor attachment but comes from another
        // sender.
        File.WriteAllText(mailbox + "1.eml", Mail("filesaver@example.test", "Backup of JOB-A", ("Monitor#JOB-A#2026-12-14-10-00-00.txt", "JOB-A\r\n0"), ("Logger.txt", "log")));
        File.WriteAllText(mailbox + "2.eml", Mail("someone@example.test", "Backup of JOB-B", ("Monitor#JOB-B#2026-12-14-10-00-00.txt", "JOB-B\r\n0")));
        // Port 0 lets the server take a free port, read back through server.Port. The server is
        // given the mailbox folder with the .eml files.
        using (var server = new Pop3Server(0, mailbox))
        {
            var rec = new Pop3Rec { Server = "127.0.0.1", Port = (ushort)server.Port, EncConn = Pop3EncMode.Plain, UserName = "u", Password = "p", Timeout = 10000 };
            // The arguments are the target folder, the subject prefix, the "monitor" attachment
            // filter and the sender. Only the JOB-A monitor file passes all of them, so Logger.txt
            // is also expected to be left out.
            new Pop3Eng(rec).ExtractAttachments(folder, "Backup of", "monitor", "filesaver@example.test");
            // STARTTLS logs in only over TLS, and this server offers none.
            rec.EncConn = Pop3EncMode.StartTls;
            // The failing STARTTLS run gets its own new folder, so nothing it might write can
            // reach the folder checked below.
            Assert.ThrowsAny<Exception>(() => new Pop3Eng(rec).ExtractAttachments(NewFolder(), "Backup of", "monitor", "filesaver@example.test"));
        }

        // Both mails remain in the mailbox, so extraction is expected to leave messages on the
        // server.
        Assert.Equal(2, Directory.GetFiles(mailbox).Length);
        Assert.Equal(new[] { "Monitor#JOB-A#2026-12-14-10-00-00.txt" }, Directory.GetFiles(folder).Select(Path.GetFileName));
        // The saved text equals the text before Mail base64-encoded it, so the attachment is
        // decoded when saved.
        Assert.Equal("JOB-A\r\n0", File.ReadAllText(Directory.GetFiles(folder).Single()));
    }

    [Fact]
    public void A_new_job_takes_the_next_id_and_order_and_reordering_sorts_by_on_group_alias()
    {
        AppsPreparation.Preparation(typeof(CLI).Assembly, UIlevels.Two, true, CompanyTools.AppGUID_FS);
        var folder = NewFolder();
        // The Ids reach 7 with only four jobs, so the expected new Id 8 is the highest Id plus
        // one, not the count plus one. The new Order 5 is one past the highest Order, 4.
        var smgt = UseSettings(folder,
        [
            new MonitorRec { Id = 3, Order = 1, Group = "B", Alias = "b1" },
            new MonitorRec { Id = 7, Order = 2, Group = "A", Alias = "a2", On = false },
            new MonitorRec { Id = 5, Order = 4, Group = "A", Alias = "a2" },
            new MonitorRec { Id = 1, Order = 3, Group = "A", Alias = "a1" },
        ]);
        // The callback closes every form except MonitorMgt as soon as it appears, so the
        // MonitorEdit that adding opens does not block the test yet still shows up in Seen.
        using var dialogs = new Dialogs(f => { if (f is not MonitorMgt) f.Close(); });
        using var mgt = new MonitorMgt();
        mgt.Show();
        // DoEvents lets the pending window messages from Show be handled before the handler is
        // invoked.
        Application.DoEvents();

        // Kneo_Klik is invoked as an event handler, with null sender and null event args.
        typeof(MonitorMgt).GetMethod("Kneo_Klik", Inst).Invoke(mgt, [null, null]);
        Application.DoEvents();
        var added = smgt.Stgs.MonitorList.Last();
        Assert.Equal((8, 5), (added.Id, added.Order));
        // A fresh load from the file finds five jobs, so the added job was saved and not only kept
        // in memory.
        Assert.Equal(5, Reload(smgt).MonitorList.Count);
        Assert.Contains(dialogs.Seen, f => f is MonitorEdit);

        // Group A and alias a0 put the new job ahead of every other A job in the sort.
        added.Group = "A";
        added.Alias = "a0";
        typeof(MonitorMgt).GetMethod("ReordByGrp", Inst).Invoke(mgt, null);
        // The enabled jobs come first, sorted by group and then alias: 8 (A a0), 1 (A a1), 5 (A
        // a2), 3 (B). Job 7 is off, so it goes last even though it shares A a2 with job 5. Orders
        // are renumbered 1 to 5.
        var expected = new[] { (8, 1), (1, 2), (5, 3), (3, 4), (7, 5) };
        Assert.Equal(expected, smgt.Stgs.MonitorList.Select(r => (r.Id, r.Order)));
        Assert.Equal(expected, Reload(smgt).MonitorList.Select(r => (r.Id, r.Order)));

        // Any MonitorEdit still open is closed before the manager, so no form outlives the test.
        foreach (var form in Application.OpenForms.OfType<MonitorEdit>().ToList()) form.Close();
        mgt.Close();
    }

    private static Settings Reload(SettingMgt<Settings> smgt)
    {
        // Here SettingsFile is the base path plus a four-character extension. Cutting that off
        // points a second manager, starting from defaults, at the same file.
        var again = new SettingMgt<Settings>(new Settings(), "Settings", smgt.SettingsFile.Substring(0, smgt.SettingsFile.Length - 4), false);
        again.Load();
        return again.Stgs;
    }

    private static string Mail(string from, string subject, params (string Name, string Text)[] attachments)
    {
        var sb = new StringBuilder();
        // A minimal multipart/mixed message with boundary b0: a text body part, then one base64
        // part per attachment, with the closing --b0-- appended on return.
        sb.Append($"From: <{from}>\r\nTo: <monitor@example.test>\r\nSubject: {subject}\r\nMIME-Version: 1.0\r\n");
        sb.Append("Content-Type: multipart/mixed; boundary=\"b0\"\r\n\r\n--b0\r\nContent-Type: text/plain\r\n\r\nReport\r\n");
        foreach (var (name, text) in attachments)
        {
            // The attachment name goes in both Content-Type name and Content-Disposition filename.
            sb.Append($"--b0\r\nContent-Type: text/plain; name=\"{name}\"\r\nContent-Disposition: attachment; filename=\"{name}\"\r\n");
            sb.Append($"Content-Transfer-Encoding: base64\r\n\r\n{Convert.ToBase64String(Encoding.UTF8.GetBytes(text))}\r\n");
        }

        return sb.Append("--b0--\r\n").ToString();
    }
}
