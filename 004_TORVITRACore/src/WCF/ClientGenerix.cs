using System.ServiceModel;

namespace TORVITRA.Core.WCF;

/// <summary>
/// What every client of a T contract shares.
/// </summary>
public static class ClientGenerix<T> where T : class
{
    /// <summary>
    /// The user name and password the client presents to the server (BindingEndpoint asks for them).
    /// </summary>
    public static void SetClientCredentials(ClientBase<T> client, string userName, string pwd)
    {
        var credentials = client.ClientCredentials.UserName;
        credentials.UserName = userName;
        credentials.Password = pwd;
    }
}
