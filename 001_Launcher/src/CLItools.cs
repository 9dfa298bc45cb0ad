/*
 * Command handlers that CLI.Examine dispatches to, each reading the shared static args array that
 * CLI.Examine fills first, with operands starting at args[1]. Each handler first checks the
 * argument count with CLItools.ChkArgs and does nothing when the check fails. Two handlers launch
 * an executable under a given user and password. One prompts for credentials and writes them
 * encrypted to a desktop text file. One renames files across a folder tree by swapping two
 * separator-delimited parts of their names, logging every step to a file.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using TORVITRA.Core;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.Encryption;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.SystemTools;
using TORVITRA.Core.UI;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.WinInfra;

using static TORVITRA.Core.AppsPubs;
using static TORVITRA.Core.FoFi.Fi;
using static TORVITRA.Core.StrTools;
using static TORVITRA.Core.StringBuilderExtensions;
using static TORVITRA.Core.ToX;
using static TORVITRA.Core.UI.Auxiliaries.Msgs;

namespace Launcher
{
    static class CLITools
    {
        /// <summary>
        /// Null until CLI.Examine assigns it, so handlers must only run after that assignment.
        /// </summary>
        internal static string[] args;

        /// <summary>
        /// 090901: Run EXE file with a password decrypted by profile
        /// </summary>
        internal static void CLI_90901_DecByProfile()
        {
            // Operands: args[1] executable, args[2] its arguments, args[3] user, args[4] password
            // decrypted by profile.
            var argsNeeded = 5;

            if (CLItools.ChkArgs(args, argsNeeded))
            {
                var runExeFile = new RunExeFile(args[1])
                {
                    Args = args[2],
                    User = args[3],
                    Pwd = EncDecTools.DecByProfile(args[4])
                };

                runExeFile.Run();
            }
           
        }

        /// <summary>
        /// 090902: Encrypt by profile and save on the desktop
        /// </summary>
        internal static void CLI_90902_EncByProfile()
        {
            var argsNeeded = 1;

            // Credentials come from the dialog, not the command line, so no operands are read.
            if (!CLItools.ChkArgs(args, argsNeeded)) return;

            Credentials frm = new Credentials();
            frm.ShowDialog();

            // Cancelling the dialog writes no file.
            if (!frm.OkPressed) return;

            var sb = new StringBuilder();
            
            // The file holds two lines, the encrypted user name first and then the encrypted
            // password.
            sb.AppendLine(EncDecTools.EncByProfile(frm.UserName));
            sb.AppendLine(EncDecTools.EncByProfile(frm.Password));

            Fi.TextWrite(SysFoFi.FoDesktop + frm.UserName + "@" + SysIdentity.PcName + ".txt", sb.ToStr());
        }
        
        /// <summary>
        /// 090903: Run EXE file
        /// </summary>
        internal static void CLI_90903_RunExe()
        {
            var argsNeeded    = 5;
            // The optional sixth entry sets RunasAdmin; with exactly five entries the &&
            // short-circuits and RunasAdmin stays false.
            var argsOptimized = 6;

            if (CLItools.ChkArgs(args, argsNeeded, argsOptimized))
            {
                // Unlike 90901, the password goes through DecPub and is then converted with
                // ToSecStr.
                var runExeFile = new RunExeFile(args[1])
                {
                    Args = args[2],
                    User = args[3],
                    Pwd  = EncDecTools.ToSecStr(EncDecTools.DecPub(args[4])),
                    RunasAdmin = args.Length == argsOptimized && args[5].ToBool()
                };

                runExeFile.Run();
            }
        }

        /// <summary>
        /// 090905: Swap filename by separator
        /// </summary>
        internal static void CLI_90905_SwapBySepFilename()
        {
            var argsNeeded = 4;

            // Operands read: args[1] root folder, args[2] file search pattern, args[3] separator.
            if (!CLItools.ChkArgs(args, argsNeeded, null)) return;
            
            var rootFolder = Fo.FoFixer(args[1]);
            // A missing root folder ends the command with no log entry and no message box.
            if (!Fo.Exists(rootFolder)) return;

            var pattern   = args[2];
            var separator = args[3];
            
            DeBug.LogToFileWT();
            DeBug.LogToFileWT($"{AppCaption} {AppVerByFile()} : Swap by sep filename");
            DeBug.LogToFileWT($"TORVITRA software by {CompanyTools.AktinaComp}");
            DeBug.LogToFileWT();
            DeBug.LogToFileWT($"Root folder: [{rootFolder}]");
            DeBug.LogToFileWT($"Pattern: [{pattern}]");
            DeBug.LogToFileWT($"Separator: [{separator}]");
            DeBug.LogToFileWT();
            DeBug.LogToFileWT($"Swap starting...");

            // Holds the last logged parent folder, so a Sub folder line appears only when it
            // changes between consecutive files.
            var folder = "";
            var warn = false;

            // The search covers every subdirectory below the root.
            foreach (var file in Fo.Files(rootFolder, pattern, System.IO.SearchOption.AllDirectories))
            {
                var parentFolder = ExtractFolder(file);

                if (folder != parentFolder)
                {
                    DeBug.LogToFileWT($"Sub folder: {parentFolder}");
                    folder = parentFolder;
                }

                var fileWoExt   = ExtractFileXext(file);
                var extFileName = ExtractExt(file);

                // Names with fewer than two separator-delimited parts are left untouched and not
                // logged.
                if (fileWoExt.CountArgs(separator) >= 2)
                {
                    // New name is part 2, the separator, then part 1; the extension is re-added at
                    // the rename.
                    var swappedName = $"{fileWoExt.GetArg(2, separator)}{separator}{fileWoExt.GetArg(1, separator)}";
                    DeBug.LogToFileWT($"{fileWoExt} >>>> {swappedName}");

                    try
                    {
                        // The target stays in the same parent folder as the source file.
                        Rename(file, parentFolder + swappedName + extFileName);
                    }
                    catch (Exception ex)
                    {
                        // A failed rename is logged and flagged, and the loop continues with the
                        // next file.
                        warn = true;
                        DeBug.LogToFileWT($"{ex.Message}");
                    }
                }
            }

            // Any failure adds with warnings and switches the closing message box to the
            // exclamation icon.
            var strMsg = $"Swap finish{(warn ? " with warnings" : "")}";

            DeBug.LogToFileWT(strMsg);
            strMsg.Mbox(warn? System.Windows.Forms.MessageBoxIcon.Exclamation : System.Windows.Forms.MessageBoxIcon.Information);
        }
    }
}
