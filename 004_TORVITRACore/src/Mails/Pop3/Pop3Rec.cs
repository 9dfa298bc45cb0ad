namespace TORVITRA.Core.Mails.Pop3;

/// <summary>
/// A POP3 mailbox: the account and how to reach its server. Kept in the settings (XML).
/// </summary>
[Serializable]
public class Pop3Rec
{
    public byte Id { get; set; }

    /// <summary>
    /// The name shown for the mailbox.
    /// </summary>
    public string Αlias { get; set; }

    /// <summary>
    /// The mailbox's mail address.
    /// </summary>
    public string Mail { get; set; }

    public string Server { get; set; }

    public string UserName { get; set; }

    public string Password { get; set; }

    public Pop3EncMode EncConn { get; set; } = Pop3EncMode.SslTls;

    public ushort Port { get; set; } = (ushort)Pop3Port.SslTls;

    /// <summary>
    /// The time allowed for each network operation, in milliseconds.
    /// </summary>
    public int Timeout { get; set; } = 60000;
}
