/*
 * Sends mail from the settings in SmtpRec after the base Send check passes, and picks the
 * transport by encryption mode. Plain uses System.Net.Mail.SmtpClient and sends a separate message
 * to each recipient. SslTls uses MimeMailer and sends one message to all recipients plus the Bccs.
 * Both send paths catch exceptions, record them with AddErr and return false. Any other mode sends
 * nothing and returns false.
 */
namespace TORVITRA.Core.Mails.Smtp
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Net.Mail;
    using System.Text;
    using AegisImplicitMail;

    public class SmtpAegis : SmtpBase
    {
        protected SmtpAegis()
        {
        }

        protected SmtpAegis(SmtpRec smtpRec) : base(smtpRec)
        {
        }

        public override bool Send()
        {
            // A false result from base.Send stops the method before any connection is attempted.
            if (!base.Send())
                return false;

            // Only Plain and SslTls have a case here, so every other SmtpEncMode reaches return
            // false.
            switch (base.SmtpRec.EncConn)
            {
                case SmtpEncMode.Plain:
                    return this.SendPlain();

                case SmtpEncMode.SslTls:
                    return this.SendSslTls();
            }

            return false;
        }

        private bool SendPlain()
        {
            try
            {
                using (var smtp = new SmtpClient()
                {
                    Port = (int) base.SmtpRec.Port,
                    DeliveryMethod = SmtpDeliveryMethod.Network,
                    UseDefaultCredentials = false,
                    Host = base.SmtpRec.Server,
                    Credentials = new NetworkCredential(base.SmtpRec.UserName, base.SmtpRec.Password),
                    Timeout = base.SmtpRec.Timeout
                })
                {
                    // Each recipient gets its own MailMessage with the same sender, subject and
                    // body, so three recipients mean three sends; Bccs are not used on this path.
                    foreach (var msg in base.SmtpRec.Recipients.Select(x => new MailMessage(base.SmtpRec.Sender, x)
                    {
                        Subject = base.SmtpRec.Subject,
                        Body = base.SmtpRec.Body
                    }))
                    {
                        foreach (var attachment in base.SmtpRec.Attachments)
                        {
                            // new Attachment(path) opens the file again for every message.
                            msg.Attachments.Add(new Attachment(attachment));
                        }

                        smtp.Send(msg);
                        // Disposing the attachment collection after each send releases the opened
                        // files before the next recipient's message.
                        msg.Attachments.Dispose();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                base.SmtpRec.AddErr(ex.ToStr());
                return false;
            }
        }

        private bool SendSslTls()
        {
            try
            {
                var enc = Encoding.UTF8;
                var tmt = new MimeMailMessage()
                {
                    From = new MimeMailAddress(base.SmtpRec.Sender),
                    Subject = base.SmtpRec.Subject,
                    Body = base.SmtpRec.Body.Replc("\r\n", "<br>"),
                    IsBodyHtml = true,
                    BodyEncoding = enc,
                    HeadersEncoding = enc,
                    SubjectEncoding = enc
                };


                foreach(var x in base.SmtpRec.Recipients)
                {
                    tmt.To.Add(x);
                }

                foreach (var x in base.SmtpRec.Bccs)
                {
                    tmt.Bcc.Add(x);
                }

                foreach (var x in base.SmtpRec.Attachments)
                {
                    tmt.Attachments.Add(new MimeAttachment(x));
                }

                var client = new MimeMailer(base.SmtpRec.Server, (int)base.SmtpRec.Port)
                {
                    User = base.SmtpRec.UserName,
                    Password = base.SmtpRec.Password,
                    SslType = SslMode.Ssl,
                    AuthenticationMode = AuthenticationType.Base64
                };

                // When the library reports completion, the handler records any asynchronous error
                // and disposes the attachments.
                client.SendCompleted += (sender, e) =>
                {
                    if (e.Error != null)
                        base.SmtpRec.AddErr(e.Error.Message);
                    tmt.Attachments.Dispose();
                };

                client.SendMail(tmt);
                // The result depends on ErrsCount, so any error already on SmtpRec makes it false,
                // including one the SendCompleted handler has added by this point.
                return base.SmtpRec.ErrsCount == 0;
            }
            catch (Exception ex)
            {
                base.SmtpRec.AddErr(ex.ToStr());
                return false;
            }
        }
    }
}
