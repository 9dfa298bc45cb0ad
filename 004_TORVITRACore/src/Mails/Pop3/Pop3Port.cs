namespace TORVITRA.Core.Mails.Pop3;

/// <summary>
/// The POP3 servers' usual port for each <see cref="Pop3EncMode"/> (STARTTLS upgrades the plain port).
/// </summary>
public enum Pop3Port : ushort
{
    Plain = 110,
    SslTls = 995,
    StartTls = 110
}
