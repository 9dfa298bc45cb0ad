namespace TORVITRA.Core.Mails.Smtp;

using System.Xml.Serialization;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.Generics;

/// <summary>
/// An SMTP account and the message to send through it. Kept in the settings (XML); the errors of the last check
/// or send stay with the record and are not stored.
/// </summary>
[Serializable]
public class SmtpRec
{
    /// <summary>
    /// The name shown for the account.
    /// </summary>
    public string Αlias { get; set; }

    /// <summary>
    /// The sender's address (From).
    /// </summary>
    public string Sender { get; set; }

    public string Server { get; set; }

    public string UserName { get; set; }

    public string Password { get; set; }

    public SmtpEncMode EncConn { get; set; } = SmtpEncMode.SslTls;

    public ushort Port { get; set; } = (ushort)SmtpPort.SslTls;

    /// <summary>
    /// The time allowed for a send, in milliseconds.
    /// </summary>
    public int Timeout { get; set; } = 100000;

    public ListExt<string> Recipients { get; set; } = new();

    public ListExt<string> Bccs { get; set; } = new();

    /// <summary>
    /// The files attached to the message.
    /// </summary>
    public ListExt<string> Attachments { get; set; } = new();

    public string Subject { get; set; }

    public string Body { get; set; }

    private readonly List<string> errs = new();

    [XmlIgnore]
    public int ErrsCount => errs.Count;

    /// <summary>
    /// The errors, one a line ("" when none).
    /// </summary>
    [XmlIgnore]
    public string ErrsTxt => errs.ToStrs("\r\n");

    public void AddErr(string err)
    {
        if (err.vs()) errs.Add(err);
    }

    public void ClrErrs() => errs.Clear();

    /// <summary>
    /// Checks that a message can go out through this account: a server and a port, a valid sender, valid
    /// recipients and BCCs, and attachments that exist. The earlier errors are cleared first and those found are
    /// kept (<see cref="ErrsTxt"/>).
    /// </summary>
    /// <param name="chkRecipients"> at least one recipient is needed </param>
    /// <param name="chkSubject"> a subject is needed </param>
    /// <param name="chkBody"> a body is needed </param>
    /// <returns> true when nothing was found </returns>
    public bool Cheker(bool chkRecipients = true, bool chkSubject = false, bool chkBody = false)
    {
        ClrErrs();

        if (Server.nvs()) AddErr(TxtTools.NotFoundTxt("SMTP server", false));
        if (Port == 0) AddErr(TxtTools.NotFoundTxt("SMTP port", false));
        if (!MailTools.IsValidMail(Sender)) AddErr("Αποστολέας".ToEn("Sender") + ": " + TxtTools.InvalidMail() + " [" + Sender + "]");

        if (chkRecipients && !Recipients.Any()) AddErr(TxtTools.NotFoundTxt("παραλήπτες".ToEn("Recipients")));
        foreach (var mail in Recipients.Concat(Bccs).Where(x => !MailTools.IsValidMail(x)))
        {
            AddErr(TxtTools.InvalidMail() + " [" + mail + "]");
        }

        foreach (var file in Attachments.Where(x => !File.Exists(x)))
        {
            AddErr(TxtTools.FileNotFoundTxt(file));
        }

        if (chkSubject && Subject.nvs()) AddErr(TxtTools.NotFoundTxt("θέμα".ToEn("Subject"), false));
        if (chkBody && Body.nvs()) AddErr(TxtTools.NotFoundTxt("κείμενο".ToEn("Body"), false));

        return ErrsCount == 0;
    }

    /// <summary>
    /// "Mail sent to: …" with the recipients, hidden in part when <paramref name="obfuscate"/>.
    /// </summary>
    public string SuccessTxt(bool obfuscate)
    {
        var recipients = obfuscate ? MailTools.Obfuscator(Recipients) : Recipients.ToStrs(", ");
        return "Το mail στάλθηκε σε".ToEn("Mail sent to") + ": " + recipients;
    }
}
