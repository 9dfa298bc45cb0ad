/*
 * Shows the system identity report in a read-only Notes window. A BackgroundWorker runs
 * SysIdentity.SysID while the window shows the wait text. On completion, the text fills the memo
 * and is also written to a file in a desktop subfolder. The window's third image button opens a
 * selector that can save the report, mail either the shown text or a freshly built report, or show
 * workstation info. The report text in z is shared between the completion handler and Selector.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Cults;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.Lic;
using TORVITRA.Core.Mails;
using TORVITRA.Core.Nets;
using TORVITRA.Core.UI;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.UI.Selectors;
using TORVITRA.Core.WinInfra;
using Ookii.Dialogs;

namespace TORVITRA.Core.SystemTools;

public sealed class SysIdentityView
{
    /// <summary>
    /// Runs report generation off the UI thread; Shw starts it just before opening the window.
    /// </summary>
    private readonly BackgroundWorker w = new();

    /// <summary>
    /// Read by DoWork, so it must be set in the object initializer before RunWorkerAsync is called.
    /// </summary>
    private bool SysIDonly;

    private string AppInfo;

    private readonly Notes n;

    /// <summary>
    /// Report text; it is null until the worker completes, and Selector reads it afterward for
    /// saving and mailing.
    /// </summary>
    private string z;

    public static void Shw(bool sysIDonly)
    {
        SysIdentityView s = new() { SysIDonly = sysIDonly };
        s.w.RunWorkerAsync();
        // The window opens showing the wait text; the completion handler replaces it.
        s.n.Shw();
    }

    public static void Shw(string appInfo)
    {
        SysIdentityView s = new() { AppInfo = appInfo };
        s.w.RunWorkerAsync();
        s.n.Shw();
    }

    private SysIdentityView()
    {
        n = new Notes
        {
            FormCap = AppsPubs.AppCaption,
            Img3 = true,
            ImgTip2 = TxtTools.SaveTxt,
            HL = TxtTools.SysIdentityTxt ?? "",
            ReadOnly = true,
            MinimizeBox = false,
            Memo =
            {
                ForeColorOn = true,
                ForeColor = ColorsTools.FbgDarker,
                BackColor = ColorsTools.HaysFonto,
                BackColorOn = true,
                FontSet = FontTools.Consolas(11.25f),
                Value = TxtTools.WaitTxt
            }
        };

        n.Img3Klik += () =>
        {
            KubiSelector<byte>.Shw(new Dictionary<byte, string> { { 1, $"{TxtTools.SaveTxt}..." }, { 2, TxtTools.ToEn("Αποστολή μέσω mail, των πληροφορίες του συστήματος", "Send via mail, system identity") }, { 3, TxtTools.ToEn("Αποστολή μέσω mail, των πληροφορίες του Η/Υ μόνο", "Send via mail, only this PC identity") }, { 4, WrkStnInfo.WSIDtxt } }, Selector, n.ImgTip3);
        };

        w.DoWork += (_, _) => { z = SysIdentity.SysID(appInfo: AppInfo, sysIdOnly: SysIDonly); };

        w.RunWorkerCompleted += (_, _) =>
        {
            // BackgroundWorker raises this on the starting thread's synchronization context, so
            // when started from the UI thread the memo can be set directly.
            n.Memo.Value = z;

            var k = SysFoFi.FoDesktopKENIXbox + "SysIdentity @ " + SysIdentity.PcName + ".txt";

            // Ensures the target folder exists; an existing file is deleted so the new report
            // replaces it.
            Fo.CreateByFile(k);

            if (Fi.Exists(k))
            {
                Fi.Delete(k);
            }

            Fi.TextWrite(k, z, true, true, null, false);
        };
    }

    private void Selector(byte id, string hl = "")
    {
        var txt = SysFoFi.FoDesktop + AppsPubs.AppCaption + " @ " + SysIdentity.PcName + ".txt";

        switch (id)
        {
            case 1:
                using (var svfd = new VistaSaveFileDialog { Title = TxtTools.SysIdentityTxt, Filter = AppsCnsts.FltTxtExt, InitialDirectory = SysFoFi.FoDesktop, FileName = Fi.ExtFixer(txt, ".txt") })
                {
                    if (svfd.ShowDialog() != DialogResult.OK)
                    {
                        break;
                    }

                    Fi.TextWrite(Fi.ExtFixer(svfd.FileName, ".txt"), z, false, false, System.Text.Encoding.Default, false);
                }

                break;

            case 2:
            case 3:
                var mailTo = "";
                // Holding Shift pre-fills the support address, which the user can still edit.
                if (KeyboardTools.ShiftIsDown)
                {
                    mailTo = "support@it-desk.example";
                }

                string inputMailTitle = TxtTools.ToEn("Αποστολή mail σε", "Sending mail to");
                InputBox nm = new() { PromptText = inputMailTitle, Value = mailTo };

                // Cancel or an empty address ends without sending.
                if (nm.Shw() != DialogResult.OK || !nm.Value.vs())
                {
                    return;
                }

                if (!MailTools.IsValidMail(nm.Value))
                {
                    Msgs.Mbox("Mail not valid:" + "\r\n" + "\r\n" + "\r\n" + nm.Value, MessageBoxIcon.Exclamation);
                    return;
                }

                WD.Shw(inputMailTitle + " " + nm.Value);

                var sysInfo = z;

                // Option 3 builds a new report with no app info, passing the window's own
                // SysIDonly flag.
                if (id == 3)
                {
                    sysInfo = SysIdentity.SysID(sysIdOnly: SysIDonly);
                }

                var attachmentFileN = id == 2 ? Fi.ExtractFile(txt) : "SysID @ " + SysIdentity.PcName + ".txt";
                // The attachment is written to a temporary folder, sent, and then the whole folder
                // holding it is deleted.
                var attachmentFileF = Fo.TempStaticFolder() + attachmentFileN;
                Fi.TextWrite(attachmentFileF, sysInfo, true, true, null, false);
                MailTools.SendMailByIT(nm.Value, attachmentFileN.Shrink(4, false), sysInfo, new[] { attachmentFileF });
                Fo.Delete(Fi.ExtractFolder(attachmentFileF));
                WD.Cls();

                break;

            case 4:
                WrkStnInfo.ShowWSID();

                break;

            // Any id without a case shows the under-construction message.
            default:
                Msgs.UnderConstruction();
                break;
        }
    }
}
