namespace TORVITRA.Core.Mails.Pop3;

/// <summary>
/// How the connection to the POP3 server is secured; the numbers are those that <see cref="Pop3Tools.NumToPop3EncMode(ushort?)"/> reads.
/// </summary>
public enum Pop3EncMode
{
    Plain = 0,
    Auto = 1,
    SslTls = 2,
    StartTls = 3
}
