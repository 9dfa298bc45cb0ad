// Stands in for AegisImplicitMail's MimeMailer, SslMode and AuthenticationType, written from their callers in
// TORVITRA.Core (Mails/Smtp/SmtpAegis.cs); the message goes out through MailKit's SmtpClient.
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Mail;
using MailKit.Security;
using MimeKit;
using SmtpClient = MailKit.Net.Smtp.SmtpClient;

namespace AegisImplicitMail;

/// <summary>
/// How the connection to the SMTP server is secured.
/// </summary>
public enum SslMode
{
    /// <summary>
    /// Implicit SSL/TLS: secured from the first byte (port 465).
    /// </summary>
    Ssl
}

/// <summary>
/// How the user name and password are sent to the server.
/// </summary>
public enum AuthenticationType
{
    /// <summary>
    /// AUTH LOGIN: the user name and the password, each Base64-encoded.
    /// </summary>
    Base64
}

/// <summary>
/// Sends mail messages to one SMTP server.
/// </summary>
public class MimeMailer
{
    private readonly string host;
    private readonly int port;

    public MimeMailer(string host, int port)
    {
        this.host = host;
        this.port = port;
    }

    public string User { get; set; }

    public string Password { get; set; }

    public SslMode SslType { get; set; } = SslMode.Ssl;

    public AuthenticationType AuthenticationMode { get; set; } = AuthenticationType.Base64;

    /// <summary>
    /// The time allowed for each network operation, in milliseconds.
    /// </summary>
    public int Timeout { get; set; } = 100000;

    /// <summary>
    /// Raised when a send has ended; its Error is the failure, null when the message went out.
    /// </summary>
    public event SendCompletedEventHandler SendCompleted;

    /// <summary>
    /// Sends <paramref name="message"/> and then raises <see cref="SendCompleted"/>; a failure is reported there.
    /// </summary>
    public void SendMail(MimeMailMessage message)
    {
        Exception error = null;
        try
        {
            using var mime = MimeMessage.CreateFromMailMessage(message);
            using var client = new SmtpClient { Timeout = Timeout };
            client.Connect(host, port, SecureSocketOptions.SslOnConnect);
            if (!string.IsNullOrEmpty(User))
            {
                var credentials = new NetworkCredential(User, Password);
                if (client.AuthenticationMechanisms.Contains("LOGIN")) client.Authenticate(new SaslMechanismLogin(credentials));
                else client.Authenticate(credentials);
            }

            client.Send(mime);
            client.Disconnect(true);
        }
        catch (Exception ex)
        {
            error = ex;
        }

        SendCompleted?.Invoke(this, new AsyncCompletedEventArgs(error, false, message));
    }
}
