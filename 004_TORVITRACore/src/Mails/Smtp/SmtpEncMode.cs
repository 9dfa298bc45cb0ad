namespace TORVITRA.Core.Mails.Smtp;

/// <summary>
/// How the connection to the SMTP server is secured; the numbers are those that <see cref="SmtpTools.NumToSmtpEncMode(ushort?)"/> reads.
/// </summary>
public enum SmtpEncMode
{
    Plain = 0,
    Auto = 1,
    SslTls = 2,
    StartTls = 3,

    /// <summary>
    /// The older name of <see cref="SslTls"/>.
    /// </summary>
    Tls = SslTls
}
