using System.ServiceModel;

namespace TORVITRA.Core.WCF;

/// <summary>
/// The address of an application server's endpoint: net.tcp://server:port/key/, the key being the GUID that the
/// derived class gives to InitBase. With no server given, DefaultServer.
/// </summary>
public class AddressEndpointMgtBase
{
    /// <summary>
    /// The server asked for when none is given: the first licence server.
    /// </summary>
    public static string DefaultServer { get; set; } = "licsrv1.example";

    public static ushort Port { get; set; } = AppsCnsts.LicMgtPort;

    private readonly string server;

    protected AddressEndpointMgtBase()
    {
    }

    protected AddressEndpointMgtBase(string server)
    {
        this.server = server;
    }

    /// <summary>
    /// The server's name as shown to the user.
    /// </summary>
    public string ServerΑlias { get; private set; }

    public EndpointAddress Addr { get; private set; }

    /// <summary>
    /// Builds Addr for the endpoint of the key (a GUID, with or without braces).
    /// </summary>
    protected void InitBase(string key)
    {
        var host = VsX.vs(server) ? server.Trim() : DefaultServer;
        ServerΑlias = host;
        Addr = new EndpointAddress(new Uri($"net.tcp://{host}:{Port}/{key.Trim('{', '}', ' ')}/"));
    }
}
