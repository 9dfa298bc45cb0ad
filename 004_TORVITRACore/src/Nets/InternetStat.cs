namespace TORVITRA.Core.Nets;

/// <summary>
/// What NetTools.InternetStatus found: no network, no host to test with, no answer, or online.
/// </summary>
public enum InternetStat
{
    NoLan,
    NoHost4Testing,
    NoPing,
    Online,
    Connected = Online
}
