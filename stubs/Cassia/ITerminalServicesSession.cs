// Stands in for Cassia's ITerminalServicesSession (one logged-in session of a server).
namespace Cassia
{
    /// <summary>
    /// Cassia's interface has many more members than these two.
    /// </summary>
    public interface ITerminalServicesSession
    {
        string UserName { get; }

        ConnectionState ConnectionState { get; }
    }

    internal sealed class TerminalServicesSession : ITerminalServicesSession
    {
        public TerminalServicesSession(string userName, ConnectionState connectionState)
        {
            UserName = userName;
            ConnectionState = connectionState;
        }

        public string UserName { get; }

        public ConnectionState ConnectionState { get; }
    }
}
