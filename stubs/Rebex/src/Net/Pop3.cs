// Stands in for Rebex.Net.Pop3 (Rebex.Pop3), written from its callers in TORVITRA.Core (Mails/Pop3/Pop3Rebex.cs);
// the POP3 session is MailKit's Pop3Client.
using System;
using System.Collections.ObjectModel;
using MailKit.Net.Pop3;
using MailKit.Security;
using Rebex.Mail;

namespace Rebex.Net;

/// <summary>
/// A POP3 client: connect, log in, list the mailbox and download its messages.
/// </summary>
public class Pop3 : IDisposable
{
    private readonly Pop3Client client = new Pop3Client();

    /// <summary>
    /// The time allowed for each network operation, in milliseconds.
    /// </summary>
    public int Timeout { get; set; } = 60000;

    /// <summary>
    /// Connects to the POP3 server <paramref name="serverName"/> at <paramref name="serverPort"/>, secured as
    /// <paramref name="security"/> says.
    /// </summary>
    public void Connect(string serverName, int serverPort, SslMode security)
    {
        client.Timeout = Timeout;
        client.Connect(serverName, serverPort, security switch { SslMode.Implicit => SecureSocketOptions.SslOnConnect, SslMode.Explicit => SecureSocketOptions.StartTls, _ => SecureSocketOptions.None });
    }

    public void Login(string userName, string password) => client.Authenticate(userName, password);

    /// <summary>
    /// The messages in the mailbox, by their sequence numbers (1 to the count).
    /// </summary>
    public Pop3MessageCollection GetMessageList()
    {
        var list = new Pop3MessageCollection();
        var count = client.GetMessageCount();
        for (var i = 1; i <= count; i++)
        {
            list.Add(new Pop3MessageInfo(i));
        }

        return list;
    }

    /// <summary>
    /// Downloads the whole message with the sequence number <paramref name="sequenceNumber"/> (1-based).
    /// </summary>
    public MailMessage GetMailMessage(int sequenceNumber) => new MailMessage(client.GetMessage(sequenceNumber - 1));

    /// <summary>
    /// Ends the session (QUIT) and closes the connection.
    /// </summary>
    public void Disconnect() => client.Disconnect(true);

    public void Dispose() => client.Dispose();
}

/// <summary>
/// One message of the mailbox list.
/// </summary>
public class Pop3MessageInfo
{
    internal Pop3MessageInfo(int sequenceNumber)
    {
        SequenceNumber = sequenceNumber;
    }

    public int SequenceNumber { get; }
}

/// <summary>
/// The list of the mailbox's messages.
/// </summary>
public class Pop3MessageCollection : Collection<Pop3MessageInfo>
{
}
