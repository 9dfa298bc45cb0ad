/*
 * Connects to a POP3 server using the settings in Pop3Rec, fetches each message, and saves
 * matching attachments into a folder. An attachment is saved only when the message subject starts
 * with one prefix, the given sender appears among the From addresses, and the attachment file name
 * starts with another prefix. Connecting, login, the scan and disconnecting all happen within one
 * ExtractAttachments call.
 */
namespace TORVITRA.Core.Mails.Pop3
{
    using TORVITRA.Core.FoFi;
    using Rebex;
    using Rebex.Mail;
    using Rebex.Mime.Headers;
    using Rebex.Net;

    public class Pop3Rebex : Pop3Base
    {
        protected Pop3Rebex(Pop3Rec pop3Rec) : base(pop3Rec)
        {
        }

        public override void ExtractAttachments(string folder, string subjectStartsWith, string attachmentStartsWith, string sender)
        {
            // The library license key is set on every call, before the client below is created.
            Licensing.Key = Utils.RebexGetKey();

            var pop3 = new Rebex.Net.Pop3() { Timeout = this.Pop3Rec.Timeout };

            using (pop3)
            {
                // SslTls uses implicit TLS and StartTls upgrades the connection with explicit TLS;
                // Auto connects unencrypted here.
                var sslM = this.Pop3Rec.EncConn == Pop3EncMode.SslTls ? SslMode.Implicit
                    : this.Pop3Rec.EncConn == Pop3EncMode.StartTls ? SslMode.Explicit
                    : SslMode.None;
                pop3.Connect(this.Pop3Rec.Server, (int)this.Pop3Rec.Port, sslM);
                pop3.Login(this.Pop3Rec.UserName, this.Pop3Rec.Password);

                // Each message is downloaded in full by its sequence number, and the subject and
                // sender filters then run on that downloaded copy.
                foreach (var msg in pop3.GetMessageList())
                {
                    MailMessage tmtMsg = pop3.GetMailMessage(msg.SequenceNumber);
                    if (tmtMsg.Subject.StartWith(subjectStartsWith))
                    {
                        // The sender matches if any From address equals sender, and the search
                        // stops at the first match.
                        bool isSender = false;
                        foreach (MailAddress tmpSender in tmtMsg.From)
                            if (tmpSender.Address.AreEqual(sender))
                            {
                                isSender = true;
                                break;
                            }

                        if (isSender)
                        {
                            foreach (Attachment attachment in tmtMsg.Attachments)
                                if(attachment.FileName.StartWith(attachmentStartsWith))
                                {
                                    // GetFileName drops any directory part of the attachment name,
                                    // so "x/../report.pdf" is saved as "report.pdf" directly
                                    // inside folder.
                                    var fileName = System.IO.Path.GetFileName(attachment.FileName);
                                    // Names that reduce to empty, "." or ".." are skipped instead
                                    // of being written.
                                    if (string.IsNullOrEmpty(fileName) || fileName == "." || fileName == "..")
                                        continue;

                                    attachment.Save(Fo.FoFixer(folder, true) + fileName);
                                }
                        }
                    }
                }

                // Disconnect is reached only when the scan completes; if an exception is thrown,
                // the using block still disposes the client.
                pop3.Disconnect();
            }

            return;
        }
    }
}
