/*
 * Holds a label constant and the initialization-status and dispatch-mode enums for the Paroxs
 * path.
 */
namespace TORVITRA.Core.AadeCore.Paroxs;

public static class ApiCoreTools_Paroxs
{
  public const string ParoxsTxt = "myDATA/ΑΑΔΕ";
}

public enum InitStatus_Paroxs
{
  InitOK = 0,
  OIDerr,
  SendingByUserIsOff,
  CredentialsAreEmpty,
  InternetIsOffline,
  ExceptionOccurred
}

/// <summary>
/// dispatch flag
/// </summary>
public enum SendMode_Paroxs
{
  NoSend = 0,
  SendAnyway = 1,
  SendIfMarked = 2
}
