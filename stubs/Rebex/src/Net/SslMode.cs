// Stands in for Rebex.Net.SslMode (Rebex.Networking), written from its callers in TORVITRA.Core (Mails/Pop3/Pop3Rebex.cs).
namespace Rebex.Net;

/// <summary>
/// How a connection is secured.
/// </summary>
public enum SslMode
{
    /// <summary>
    /// Not secured.
    /// </summary>
    None,

    /// <summary>
    /// TLS from the first byte (e.g. POP3 on port 995).
    /// </summary>
    Implicit,

    /// <summary>
    /// A plain connection upgraded to TLS by the protocol's own command (POP3 STLS).
    /// </summary>
    Explicit
}
