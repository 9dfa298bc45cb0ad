// Stands in for Rebex.Mail.MailMessage (Rebex.Mail), written from its callers in TORVITRA.Core (Mails/Pop3/Pop3Rebex.cs);
// the message is a MimeKit message.
using System.Linq;
using MimeKit;
using Rebex.Mime.Headers;

namespace Rebex.Mail;

/// <summary>
/// A mail message read from a mailbox: its subject, senders and attachments.
/// </summary>
public class MailMessage
{
    internal MailMessage(MimeMessage message)
    {
        Subject = message.Subject ?? "";

        From = new MailAddressCollection();
        foreach (var mailbox in message.From.Mailboxes)
        {
            From.Add(new MailAddress(mailbox.Address));
        }

        Attachments = new AttachmentCollection();
        foreach (var entity in message.Attachments.ToList())
        {
            Attachments.Add(new Attachment(entity));
        }
    }

    public string Subject { get; }

    public MailAddressCollection From { get; }

    public AttachmentCollection Attachments { get; }
}
