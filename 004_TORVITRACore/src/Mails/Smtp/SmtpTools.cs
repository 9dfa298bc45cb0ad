global using Rebex.Net;

namespace TORVITRA.Core.Mails.Smtp;

/// <summary>
/// Smtp Mail Tools
/// </summary>
public static class SmtpTools
{
    /// <summary>
    /// Default Port:: <see cref="SmtpEncMode.SslTls"/>:<see cref="SmtpPort.SslTls"/> <see cref="SmtpEncMode.StartTls"/>:<see cref="SmtpPort.StartTls"/>, else <see cref="SmtpPort.Plain"/>
    /// </summary>
    public static ushort ToPort(this SmtpEncMode encMode)
        => (ushort)(encMode switch
        {
            SmtpEncMode.Plain => SmtpPort.Plain,
            SmtpEncMode.SslTls => SmtpPort.SslTls,
            SmtpEncMode.StartTls => SmtpPort.StartTls,
            _ => SmtpPort.Plain
        });

    /// <summary>
    /// <see cref="SmtpEncMode"/> → αριθμός (Plain:0, Auto:1, SslTls:2, StartTls:3), else 0
    /// </summary>
    public static ushort SmtpEncModeToNum(SmtpEncMode? numMode)
        => numMode switch
        {
            SmtpEncMode.Plain => 0,
            SmtpEncMode.Auto => 1,
            SmtpEncMode.SslTls => 2,
            SmtpEncMode.StartTls => 3,
            _ => 0
        };

    /// <summary>
    /// Αριθμός (0:Plain, 1:Auto, 2:SslTls, 3:StartTls) → <see cref="SmtpEncMode"/>, else <see cref="SmtpEncMode.Plain"/>
    /// </summary>
    public static SmtpEncMode NumToSmtpEncMode(ushort? numMode)
        => numMode switch
        {
            0 => SmtpEncMode.Plain,
            1 => SmtpEncMode.Auto,
            2 => SmtpEncMode.SslTls,
            3 => SmtpEncMode.StartTls,
            _ => SmtpEncMode.Plain
        };
}
