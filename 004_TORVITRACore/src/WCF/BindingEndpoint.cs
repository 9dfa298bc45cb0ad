using System.ServiceModel;

namespace TORVITRA.Core.WCF;

/// <summary>
/// The binding of the application servers: TCP with message security, the client known by user name and password.
/// </summary>
public class BindingEndpoint : NetTcpBinding
{
    public BindingEndpoint()
    {
        Security.Mode = SecurityMode.Message;
        Security.Message.ClientCredentialType = MessageCredentialType.UserName;

        OpenTimeout = TimeSpan.FromSeconds(20);
        SendTimeout = TimeSpan.FromMinutes(1);
        ReceiveTimeout = TimeSpan.FromMinutes(10);

        // Lists and licence ciphers come back whole: the default 64 KB would cut long answers.
        MaxReceivedMessageSize = int.MaxValue;
        MaxBufferSize = int.MaxValue;
        ReaderQuotas.MaxStringContentLength = int.MaxValue;
        ReaderQuotas.MaxArrayLength = int.MaxValue;
    }
}
