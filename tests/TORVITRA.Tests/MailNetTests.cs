using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using LocalServers;
using MimeKit;
using TORVITRA.Core;
using TORVITRA.Core.ABC;
using TORVITRA.Core.AadeCore.Cybetix;
using TORVITRA.Core.Encryption;
using TORVITRA.Core.Mails;
using TORVITRA.Core.Mails.Smtp;
using TORVITRA.Core.Nets;
using TORVITRA.Core.Sms;
using Xunit;

namespace TORVITRA.Tests;

/// <summary>
/// Mail, SMS and network jobs against the stand-in servers of stubs/LocalServers, reached as the program reaches its
/// servers: the mail records name the server, the fixed names go through the TORVITRA_SERVERHOSTS setting.
/// </summary>
public class MailNetTests
{
    private static string NewFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "mailnet-tests-" + Guid.NewGuid().ToString("N"))).FullName;

    /// <summary>
    /// A port on loopback where nothing listens.
    /// </summary>
    private static int DeadPort()
    {
        // Port 0 lets the system choose a free port. Stopping the listener releases it, so
        // connections to that port are refused.
        var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    /// <summary>
    /// Points the named servers where <paramref name="map"/> says ("name=address;…") until disposed.
    /// </summary>
    private sealed class ServerHostsSetting : IDisposable
    {
        /// <summary>
        /// A field initializer runs before the constructor body, so this captures the setting as it
        /// was before the map is written.
        /// </summary>
        private readonly string before = Environment.GetEnvironmentVariable(ServerHosts.SettingName);

        public ServerHostsSetting(string map)
        {
            Environment.SetEnvironmentVariable(ServerHosts.SettingName, map);
            // Apply is called after writing the variable so the new mapping takes effect.
            ServerHosts.Apply();
        }

        /// <summary>
        /// Restores the earlier value, and a null value removes the variable. Apply is not run
        /// again here.
        /// </summary>
        public void Dispose() => Environment.SetEnvironmentVariable(ServerHosts.SettingName, before);
    }

    /// <summary>
    /// A record aimed at the local server on the given port, with one recipient, one attachment and
    /// a 10000 ms timeout.
    /// </summary>
    private static SmtpRec Mail(int port, SmtpEncMode mode, string attachment) => new()
    {
        Server = "127.0.0.1",
        Port = (ushort)port,
        EncConn = mode,
        UserName = "backup@example.test",
        Password = "secret",
        Sender = "backup@example.test",
        Recipients = { "monitor@example.test" },
        Attachments = { attachment },
        Subject = "Backup of JOB-A",
        Body = "Report",
        Timeout = 10000
    };

    [Theory]
    [InlineData(SmtpEncMode.Plain)]
    [InlineData(SmtpEncMode.SslTls)]
    public void A_mail_with_an_attachment_sent_by_SendMail_arrives_at_the_SMTP_server(SmtpEncMode mode)
    {
        var folder = NewFolder();
        var attachment = Path.Combine(NewFolder(), "Monitor#JOB-A.txt");
        File.WriteAllText(attachment, "JOB-A\r\n0");
        var trust = ServicePointManager.ServerCertificateValidationCallback;
        // The last argument turns on the SSL/TLS listener only in the SslTls case.
        using var server = new SmtpServer(0, folder, mode == SmtpEncMode.SslTls);
        // The stand-in's self-signed certificate is trusted, and no other.
        ServicePointManager.ServerCertificateValidationCallback = (_, certificate, _, _) => certificate.GetCertHashString() == server.Certificate?.GetCertHashString();
        try
        {
            var (sent, message) = MailTools.SendMail(Mail(server.Port, mode, attachment));
            Assert.True(sent, message);
            Assert.Equal("Mail sent to: monitor@example.test", message);
        }
        finally
        {
            // The process-wide callback is restored even when the send fails.
            ServicePointManager.ServerCertificateValidationCallback = trust;
        }

        // The server saves each mail as an .eml file, and exactly one is expected.
        var mail = MimeMessage.Load(Directory.GetFiles(folder, "*.eml").Single());
        Assert.Equal(("backup@example.test", "monitor@example.test", "Backup of JOB-A"), (mail.From.Mailboxes.Single().Address, mail.To.Mailboxes.Single().Address, mail.Subject));
        var part = (MimePart)mail.Attachments.Single();
        using var content = new MemoryStream();
        // The attachment is decoded from its transfer encoding before its text is compared.
        part.Content.DecodeTo(content);
        Assert.Equal(("Monitor#JOB-A.txt", "JOB-A\r\n0"), (part.FileName, System.Text.Encoding.UTF8.GetString(content.ToArray())));
    }

    [Fact]
    public void A_mail_without_recipients_or_without_a_server_is_not_sent_and_says_why()
    {
        var folder = NewFolder();
        var attachment = Path.Combine(folder, "a.txt");
        File.WriteAllText(attachment, "a");
        using (var server = new SmtpServer(0, folder))
        {
            var rec = Mail(server.Port, SmtpEncMode.Plain, attachment);
            rec.Recipients.Clear();
            // With an empty recipient list, SendMail returns false and the exact not-found text
            // instead of throwing.
            Assert.Equal((false, TxtTools.MailNotSentTxt + ":\r\n\r\n" + TxtTools.NotFoundTxt("Recipients")), MailTools.SendMail(rec));
        }

        // The server received nothing from the refused send.
        Assert.Empty(Directory.GetFiles(folder, "*.eml"));

        foreach (var mode in new[] { SmtpEncMode.Plain, SmtpEncMode.SslTls })
        {
            // Sending to a refused port fails in both modes, and the message keeps the same
            // not-sent prefix.
            var (sent, message) = MailTools.SendMail(Mail(DeadPort(), mode, attachment));
            Assert.False(sent);
            Assert.StartsWith(TxtTools.MailNotSentTxt + ":\r\n\r\n", message);
        }

        // The IT account's server and user are ciphertexts that stay closed: its send ends there.
        Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => MailTools.SendMailByIT("monitor@example.test", "s", "b"));
    }

    [Fact]
    public void A_mail_given_as_a_Bv3_code_line_is_sent_to_the_server_the_line_names()
    {
        var folder = NewFolder();
        var attachment = Path.Combine(NewFolder(), "report.txt");
        File.WriteAllText(attachment, "report");
        using var server = new SmtpServer(0, folder);
        // Server, user, password (Bv3), encryption (0: plain), port, sender, recipients, BCCs, subject, body ("•": new line), attachments.
        var line = string.Join("·", "127.0.0.1", "u", "p".EncToBv3(), "0", server.Port, "a@example.test", "b@example.test;c@example.test", "", "Subject", "one•two", attachment);

        // The array is shaped like a command line: the command name, then the whole line
        // Bv3-encoded. A null return means every mail went out.
        Assert.Null(MailTools.SendMailFromBv3(["sendmailfrombv3", line.EncToBv3()]));

        var mails = Directory.GetFiles(folder, "*.eml").Select(f => MimeMessage.Load(f)).ToList();
        // The two semicolon-separated recipients each receive a separate mail with a single To
        // address. The "•" in the body becomes a line break.
        Assert.Equal(new[] { "b@example.test", "c@example.test" }, mails.Select(m => m.To.Mailboxes.Single().Address).OrderBy(a => a));
        Assert.All(mails, m => Assert.Equal(("Subject", "one\ntwo", "report.txt"), (m.Subject, m.TextBody.Replace("\r\n", "\n").TrimEnd(), m.Attachments.Single().ContentDisposition.FileName)));
    }

    [Fact]
    public void Addresses_are_checked_shown_hidden_in_part_and_named_in_the_footer()
    {
        Assert.Equal(new[] { true, true, true, false, false, false },
            new[] { "a.b@example.test", "\"a b\"@example.test", "info@ελλάδα.gr", "a..b@example.test", "a@example", null }.Select(MailTools.IsValidMail));
        // In a semicolon-separated list, one bad address fails the whole list.
        Assert.Equal((true, false), (MailTools.IsValidMails("a.b@example.test;c@example.test", true), MailTools.IsValidMails("a.b@example.test;a@example", true)));
        // Each part between dots and "@" keeps its first and last character, with hyphens in
        // between: "john" becomes "j--n". Two-letter parts stay as they are, and the addresses are
        // joined with ", ".
        Assert.Equal("j--n.s---h@e-----e.t--t, ab@cd.ef", MailTools.Obfuscator(["john.smith@example.test", "ab@cd.ef"]));
        Assert.Equal("", MailTools.Obfuscator(new string[0]));

        // A semicolon-separated list appears in the footer joined with " & ". Without addresses, a
        // shorter closing sentence is used.
        Assert.EndsWith("Also, please send the original message at a@x.gr & b@x.gr and then delete the message from your system.", MailTools.MailFooter("a@x.gr;b@x.gr"));
        Assert.EndsWith("prohibited. Also delete the message from your system.", MailTools.MailFooter(null));
    }

    [Fact]
    public void An_SMS_through_SMScenter_reaches_the_gateway_with_number_and_text()
    {
        var folder = NewFolder();
        using var gateway = new SmsGateway(0, folder);
        using var setting = new ServerHostsSetting("smscenter.gr=" + gateway.Url);
        // The SMS object of a SMScenter-provider manager. The gateway address comes from the host
        // mapping above.
        var sms = new SMSmgt(SMSmgt.Provider.SMScenter).SMS;
        sms.ApiKey = "key-of-the-caller";
        sms.ToPhone = "6912345678";
        sms.ShowAs = "TORVITRA";
        sms.Message = "Το backup τελείωσε & OK";

        Assert.True(sms.Send(), string.Join("; ", sms.Err));

        // Res holds the gateway's raw answer. The ten-digit number went out with "30" in front of
        // it.
        Assert.Equal("{\"status\":1,\"id\":1,\"to\":\"306912345678\",\"parts\":1}", sms.Res);
        // The gateway logs the request method and path, then one query field per line, in the
        // order the client sent them.
        Assert.Equal("GET /api/sms/send\r\nkey=key-of-the-caller\r\nto=306912345678\r\ntext=Το backup τελείωσε & OK\r\nfrom=TORVITRA\r\n",
            File.ReadAllText(Directory.GetFiles(folder).Single()));
    }

    [Fact]
    public void An_SMS_with_the_settings_closed_key_or_no_gateway_is_not_sent_and_the_error_kept()
    {
        var folder = NewFolder();
        using var gateway = new SmsGateway(0, folder);
        using var setting = new ServerHostsSetting("smscenter.gr=" + gateway.Url);
        // A fresh SmsRec gives no usable ApiKey, so Send fails on its check and the gateway
        // receives no request.
        var rec = new SmsRec();
        var sms = new SMSmgt(rec.Provider).SMS;
        sms.ApiKey = rec.ApiKey;
        sms.ToPhone = rec.ToPhones;
        sms.ShowAs = rec.ShowAs;
        sms.Message = "m";

        Assert.False(sms.Send());
        Assert.Equal(new[] { TxtTools.NotFoundTxt("ApiKey") }, sms.Err);
        Assert.Empty(Directory.GetFiles(folder));
        // A key can't be stored in the settings either: it would be enciphered with the key that isn't here.
        Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => rec.ApiKey = "key");

        using var down = new ServerHostsSetting($"smscenter.gr=http://127.0.0.1:{DeadPort()}");
        var toNowhere = new SMSmgt(SMSmgt.Provider.SMScenter).SMS;
        toNowhere.ApiKey = "k";
        toNowhere.ToPhone = "6912345678";
        toNowhere.ShowAs = "TORVITRA";
        toNowhere.Message = "m";
        Assert.False(toNowhere.Send());
        // An unreachable gateway leaves exactly one error and no answer.
        Assert.Single(toNowhere.Err);
        Assert.Null(toNowhere.Res);
    }

    [Fact]
    public void Loopback_answers_a_ping_and_the_internet_check_pings_its_host_where_the_setting_points_it()
    {
        var hosts = AppsPubs.PublicIPs4Pinging;
        try
        {
            Assert.True(NetTools.PingHost("127.0.0.1", 2000));
            // The first ping host is mapped to loopback, so the internet check succeeds, and the
            // host list reads back unchanged.
            using (new ServerHostsSetting("8.8.4.4=127.0.0.1"))
            {
                Assert.True(NetTools.ChkInternetWD(wWD: false, wMsg: false));
                Assert.Equal("8.8.4.4", AppsPubs.PublicIPs4Pinging);
            }

            // With an empty host list there is nothing to ping, which InternetStatus reports as
            // NoHost4Testing.
            AppsPubs.PublicIPs4Pinging = "";
            Assert.Equal(InternetStat.NoHost4Testing, NetTools.InternetStatus);
        }
        finally
        {
            AppsPubs.PublicIPs4Pinging = hosts;
        }
    }

    [Fact]
    public void NTP_time_comes_from_the_server_the_setting_names()
    {
        var folder = NewFolder();
        using var server = new NtpServer(0, folder);
        using var setting = new ServerHostsSetting($"pool.ntp.org=127.0.0.1:{server.Port}");
        var console = Console.Out;
        var output = new StringWriter();
        // NTPTools.Test writes its report to the console, so the output is captured and the
        // original writer is put back afterwards.
        Console.SetOut(output);
        try
        {
            NTPTools.Test();
        }
        finally
        {
            Console.SetOut(console);
        }

        Assert.Contains("The server at pool.ntp.org has stratum 1 and runs NTP version 4.", output.ToString());
        // The server logs one line per request, and one request was made.
        Assert.Single(File.ReadAllLines(Path.Combine(folder, "ntp.log")));
    }

    [Fact]
    public void The_public_address_is_asked_once_of_ipify_else_of_dyndns_else_is_the_given_fallback()
    {
        // The private static cache is reset to null before each stage so the lookup asks again.
        // Its earlier value is restored at the end.
        var cache = typeof(NetTools).GetField("publicIPv4Address", BindingFlags.Static | BindingFlags.NonPublic);
        var cached = cache.GetValue(null);
        var folder = NewFolder();
        using var server = new PublicIpServer(0, folder);
        var dead = $"http://127.0.0.1:{DeadPort()}";
        // Counts the requests the server has logged, and gives 0 before the log file exists.
        int Asked() => File.Exists(Path.Combine(folder, "requests.log")) ? File.ReadAllLines(Path.Combine(folder, "requests.log")).Length : 0;
        using var dialogs = new Dialogs(); // a service that fails is shown (under a UI level) and recorded
        try
        {
            cache.SetValue(null, null);
            using (new ServerHostsSetting($"api.ipify.org={server.Url};checkip.dyndns.org={dead}"))
            {
                Assert.Equal("127.0.0.1", NetTools.PublicIPv4Address("?"));
                // The second call is answered from the cache, so the request count stays at 1.
                Assert.Equal("127.0.0.1", NetTools.PublicIPv4Address("?"));
                Assert.Equal(1, Asked());
            }

            cache.SetValue(null, null);
            using (new ServerHostsSetting($"api.ipify.org={dead};checkip.dyndns.org={server.Url}"))
            {
                Assert.Equal("127.0.0.1", NetTools.PublicIPv4Address("?"));
                // The first service is refused and the second answers, which adds one request for
                // a total of 2.
                Assert.Equal(2, Asked());
            }

            cache.SetValue(null, null);
            using (new ServerHostsSetting($"api.ipify.org={dead};checkip.dyndns.org={dead}"))
            {
                // With both services refused, the given fallback is returned.
                Assert.Equal("?", NetTools.PublicIPv4Address("?"));
            }
        }
        finally
        {
            cache.SetValue(null, cached);
        }
    }

    [Fact]
    public void The_Cybetix_file_downloads_from_the_site_the_setting_names_and_the_tracker_reaches_100_percent()
    {
        var site = NewFolder();
        // 3 << 20 gives 3145728 bytes. The fixed seed 8 makes the file contents the same on every
        // run.
        var bytes = new byte[3 << 20];
        new Random(8).NextBytes(bytes);
        // The site folder mirrors the path of the web address, so the mapped host serves the file
        // there.
        var web = Path.Combine(site, "DL", "BICOv4.Cybetix");
        Directory.CreateDirectory(web);
        File.WriteAllBytes(Path.Combine(web, "BICOv4.Cybetix.exe"), bytes);
        var target = Path.Combine(NewFolder(), "BICOv4.Cybetix.exe");
        using var server = new WebFilesServer(0, site);
        using var setting = new ServerHostsSetting("www.vendor.example=" + server.Url);

        Assert.True(NetTools.UriFileExists(CybetixTools.CybetixConfigFilenameWeb));
        Assert.False(NetTools.UriFileExists(CybetixTools.CybetixConfigFilenameWeb + ".missing"));
        Assert.True(NetTools.DownloadFile(CybetixTools.CybetixConfigFilenameWeb, target, false));
        Assert.Equal(bytes, File.ReadAllBytes(target));

        // A TimeSpan.Zero interval is passed, so the tracker can be checked as soon as the
        // download ends.
        var tracker = new DownloadProgressTracker(50, TimeSpan.Zero);
        var done = new ManualResetEventSlim();
        var context = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(null); // the progress events then come on the pool's threads
        try
        {
            using var client = new WebClientX();
            client.DownloadProgressChanged += (_, e) => tracker.SetProgress(e.BytesReceived, e.TotalBytesToReceive);
            client.DownloadDataCompleted += (_, _) => done.Set();
            // NewFile is called before the download starts, so progress is counted for this file.
            tracker.NewFile();
            client.DownloadDataAsync(new Uri(CybetixTools.CybetixConfigFilenameWeb));
            Assert.True(done.Wait(20000));
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(context);
        }

        // The expected text is 1.0 formatted with P0 in the current culture, so the comparison
        // does not depend on the culture's percent format.
        Assert.Equal(1.0.ToString("P0"), tracker.ProgressStr());
    }
}
