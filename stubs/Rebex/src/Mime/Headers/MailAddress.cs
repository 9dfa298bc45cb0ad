// Stands in for Rebex.Mime.Headers.MailAddress and MailAddressCollection (Rebex.Mail), written from their callers in
// TORVITRA.Core (Mails/Pop3/Pop3Rebex.cs); the addresses are read from a MimeKit message.
using System.Collections.ObjectModel;

namespace Rebex.Mime.Headers;

/// <summary>
/// One mail address of a message header (From, To, …).
/// </summary>
public class MailAddress
{
    /// <summary>
    /// The address itself, without the display name ("user@host").
    /// </summary>
    public string Address { get; }

    public MailAddress(string address)
    {
        Address = address ?? "";
    }

    public override string ToString() => Address;
}

/// <summary>
/// The addresses of one header.
/// </summary>
public class MailAddressCollection : Collection<MailAddress>
{
}
