namespace TORVITRA.Core.Mails.Smtp;

/// <summary>
/// Shared base for mail senders; keeps the record of the account and the message, and checks it before a send.
/// </summary>
public abstract class SmtpBase
{
    protected SmtpRec SmtpRec
    {
        get;
    }

    protected SmtpBase() : this(new SmtpRec())
    {
    }

    protected SmtpBase(SmtpRec smtpRec)
    {
        this.SmtpRec = smtpRec ?? new SmtpRec();
    }

    /// <summary>
    /// The checks every send starts with: the record's earlier errors are cleared, and the account, the sender,
    /// the recipients and the attachments must be usable; true when nothing was found. The senders send after it.
    /// </summary>
    public virtual bool Send() => this.SmtpRec.Cheker(true, false, false);
}
