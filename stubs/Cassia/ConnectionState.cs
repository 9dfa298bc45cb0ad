// Stands in for Cassia's ConnectionState (the state of a terminal-services session).
namespace Cassia
{
    public enum ConnectionState
    {
        Active
    }
}
