// Stands in for AegisImplicitMail's MimeMailMessage, MimeMailAddress and MimeAttachment, written from their callers in
// TORVITRA.Core (Mails/Smtp/SmtpAegis.cs); as in the library, they are System.Net.Mail's message, address and attachment.
using System.IO;
using System.Net.Mail;

namespace AegisImplicitMail;

/// <summary>
/// A mail message to send with <see cref="MimeMailer"/>; its body is HTML.
/// </summary>
public class MimeMailMessage : MailMessage
{
    public MimeMailMessage()
    {
        IsBodyHtml = true;
    }
}

/// <summary>
/// A mail address ("user@host" or "Name &lt;user@host&gt;").
/// </summary>
public class MimeMailAddress : MailAddress
{
    public MimeMailAddress(string address) : base(address)
    {
    }
}

/// <summary>
/// A file attached to a message.
/// </summary>
public class MimeAttachment : Attachment
{
    public MimeAttachment(string fileName) : base(fileName)
    {
        ContentDisposition.FileName = Path.GetFileName(fileName);
    }
}
