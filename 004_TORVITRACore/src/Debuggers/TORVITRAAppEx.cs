namespace TORVITRA.Core.Debuggers;

/// <summary>
/// The application's own exception: a message meant for the user.
/// </summary>
public class TORVITRAAppEx : Exception
{
    public TORVITRAAppEx(string message) : base(message) { }
}
