using System.ServiceModel;

namespace TORVITRA.Core.WCF;

/// <summary>
/// The operations every application server answers; an application's contract adds its own to these.
/// </summary>
[ServiceContract]
public interface IContract
{
    /// <summary>
    /// Answers when the server is reachable and has accepted the client's credentials.
    /// </summary>
    [OperationContract]
    void Ping();
}

/// <summary>
/// The client side of an application server: the name it is shown by and a ping that reports instead of throwing.
/// </summary>
public interface IContractClient
{
    string ServerΑlias { get; set; }

    /// <summary>
    /// Null when the server answered, else the message for the user.
    /// </summary>
    string TryPing();
}
