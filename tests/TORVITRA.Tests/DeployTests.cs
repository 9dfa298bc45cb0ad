using System;
using System.IO;
using TORVITRA.Core.Deploy;
using TORVITRA.Core.Encryption.Certificate;
using TORVITRA.Core.SystemTools;
using Xunit;

namespace TORVITRA.Tests;

/// <summary>
/// The deploy side: the version log's verdicts and the code signing, as far as this host allows.
/// </summary>
public class DeployTests
{
    [Fact]
    public void The_version_log_tells_closed_open_here_open_elsewhere_and_a_bad_or_missing_log()
    {
        var cwd = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "deploy-tests-" + Guid.NewGuid().ToString("N"))).FullName);
        try
        {
            // Off a dev PC the log's path is relative and written with '\'. Under Mono, Exists, Delete and Move take that
            // name as it is; the code's open (MONO_IOMAP) reads it once the folder it maps to exists.
            var log = DropboxTools.FiDrDevLog;
            void Log(string line)
            {
                File.WriteAllText("DevLog.tmp", line);
                File.Delete(log);
                File.Move("DevLog.tmp", log);
            }
            var vers = new MgtVersCks();
            Assert.Equal("NOT found File: " + log, vers.Checks());

            Directory.CreateDirectory(Path.GetDirectoryName(log));
            Log("c;2026-12-14;13:00;41;OTHERPC;ann");
            Assert.Equal("", vers.Checks());
            Assert.Equal((41, 42, "O P E N"), (vers.Ver, vers.VerNxt, vers.OorC));
            Assert.Equal("Version must been opened to proceed. Tip!: Open ver 42", vers.Checks(isAirMgt: true));

            Log("o;2026-12-14;13:00;41;OTHERPC;ann");
            Assert.StartsWith("Version is OPEN by ann @ OTHERPC on ", vers.Checks());
            Assert.Equal(41, vers.VerNxt);

            Log($"o;2026-12-14;13:00;41;{SysIdentity.PcName};me");
            Assert.Equal(("", ""), (vers.Checks(), vers.Checks(isAirMgt: true)));

            Log("x;2026-12-14;13:00;4a;PC;ann");
            Assert.Equal("x : not is in 'o' or 'c'\r\n\r\n4a : not is is number", vers.Checks());
            Log("o;2026-12-14;13:00;41;PC");
            Assert.Equal("Incorrect 1st line of FiDrDevLog => CountArgs: 5 <> 6", vers.Checks());
        }
        finally
        {
            Directory.SetCurrentDirectory(cwd);
        }
    }

    [Fact]
    public void Signing_a_file_stops_at_the_certificate_password_which_stays_closed()
    {
        // The password goes through DecPrv, whose key is not here: no signtool command line is built or run.
        Assert.Throws<FormatException>(() => CertificateTools.SignFile(typeof(DeployTests).Assembly.Location));
    }
}
