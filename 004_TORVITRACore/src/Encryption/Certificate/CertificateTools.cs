/*
 * Signs binaries by running an external signtool executable with a PFX certificate, and checks
 * whether this program's own assemblies carry valid embedded signatures. BuildSignArguments builds
 * the command line, decrypting the stored PFX password with DecPrv and choosing a timestamp server
 * from a rotating index. SignFile starts the tool, waits for it, and echoes its output with the
 * password masked by HidePassword. All state is static and shared across calls: the timestamp
 * index, an output log, the last exit code and the running process, while CAOK computes its answer
 * once and caches it.
 */
using TORVITRA.Core.ABC;
using TORVITRA.Core.Encryption;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.Maths;
using TORVITRA.Core.UI;
using TORVITRA.Core.WinInfra;

using System;
using System.Diagnostics;
using System.Linq;
using System.Text;


namespace TORVITRA.Core.Encryption.Certificate
{
    public static class CertificateTools
    {
        /// <summary>
        /// Cached result of CAOK; null until the first call.
        /// </summary>
        static bool? caok;
        private static readonly StringBuilder log = new StringBuilder();
        private static int ErrCode;

        /// <summary>
        /// Index into AppsConsts.TimeStampers, shared by every call so successive signings can use
        /// different servers.
        /// </summary>
        static int tsi;
        internal static string BuildSignArguments(string binFilename, bool timeStamp = false, bool sha256 = true)
        {
            // The server is read before tsi is advanced, and the index moves on even when
            // timeStamp is false.
            string ts = AppsCnsts.TimeStampers[tsi];
            tsi = NumTools.Cycling(tsi, 0, AppsCnsts.TimeStampers.Length - 1);
            // The password is decrypted here and sits in the argument string as plain text, which
            // is why anything printing these arguments goes through HidePassword.
            return "sign " + (sha256 ? "/fd SHA256 " : "") + "/q /f " + TxtTools.dq + CertificateTools.PfxFile + TxtTools.dq + " /p " + CertificateTools.PfxPwd.DecPrv() + " " + (timeStamp ? "/t " + ts : "") + " " + TxtTools.dq + binFilename + TxtTools.dq;
        }

        private const string PfxPwd = "PFX_PASSWORD_PLACEHOLDER";
        public const string PfxFile = @"D:\Production\Software\Tools\Certificate\CertificatesFiles\Sectigo\2022\zentevio.pfx";

        public const string SgnExe = @"D:\Production\Software\Tools\SignTools\kSign\Bin\signtool.exe";
        private static Process Prcss;

        private static string HidePassword(string arguments)
        {
            string pwd = PfxPwd.DecPrv();
            // An empty password is not replaced, because String.Replace throws on an empty search
            // string; a null arguments value is returned unchanged.
            return string.IsNullOrEmpty(pwd) || arguments == null ? arguments : arguments.Replace(pwd, "********");
        }

        public static bool SignFile(string binFilename, bool timeStamp = true)
        {
            ProcessStartInfo signLoad = new ProcessStartInfo
            {
                FileName = SgnExe,
                Arguments = BuildSignArguments(binFilename, timeStamp),
            };
            signLoad.WorkingDirectory = Fi.ExtractFolder(signLoad.FileName);
            signLoad.UseShellExecute = false;
            signLoad.RedirectStandardOutput = true;

            using (Prcss = Process.Start(signLoad))
            {
                if (Prcss == null) return false;
                // The Exited handler stores the exit code in the static ErrCode, which the success
                // test below also checks.
                Prcss.Exited += delegate (object s, EventArgs a) { ErrCode = ((Process)s).ExitCode; };
                Prcss.EnableRaisingEvents = true;
                Prcss.WaitForExit();

                Utils.DelayUntil(() => Prcss.HasExited, 300);

                // Success needs both the handler's code and the process's own exit code to be
                // zero.
                bool ok = ErrCode == 0 && Prcss.ExitCode == 0;
                // Output is read only after the process has exited, and every line is added to the
                // shared log.
                while (!Prcss.StandardOutput.EndOfStream)
                {
                    string line = Prcss.StandardOutput.ReadLine(); log.Append(line);
                    line = line.Replc("Done Adding Additional Store", "").Replc("\r\n", "");
                    // On success only lines that are still non-empty after removing the store
                    // message and line breaks are shown, in red with the command; on failure every
                    // line is shown.
                    if (ok)
                    {
                        if (line.vs())
                        {
                            ConsoleTools.CoFrg(ConsoleColor.Red);
                            ConsoleTools.CWL(line);
                            ConsoleTools.CWL("FileName : " + signLoad.FileName);
                            ConsoleTools.CWL("Arguments: " + HidePassword(signLoad.Arguments));
                        }
                    }
                    else
                    {
                        ConsoleTools.CoFrg(ConsoleColor.Red);
                        ConsoleTools.CWL(line);
                        ConsoleTools.CWL("FileName : " + signLoad.FileName);
                        ConsoleTools.CWL("Arguments: " + HidePassword(signLoad.Arguments));
                    }
                    ConsoleTools.CoRst();
                }
                return ok;
            }
        }

        public static bool CAOK()
        {
            if (caok.HasValue) return caok.Value;

            // Any stops at the first assembly whose check returns non-zero; with no assemblies the
            // result is true.
            if (API.OwnAssemblies().Any(r => WinTrust.VerifyEmbeddedSignature(r) != 0))
            {
                caok = false;
            }
            else caok = true;

            return caok.Value;
        }
    }
}
