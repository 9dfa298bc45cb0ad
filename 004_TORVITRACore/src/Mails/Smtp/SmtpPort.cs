namespace TORVITRA.Core.Mails.Smtp;

/// <summary>
/// The SMTP servers' usual port for each <see cref="SmtpEncMode"/>.
/// </summary>
public enum SmtpPort : ushort
{
    Plain = 25,
    SslTls = 465,
    StartTls = 587
}
