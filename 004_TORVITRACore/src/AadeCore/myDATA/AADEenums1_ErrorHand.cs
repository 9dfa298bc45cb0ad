/*
 * myDATA status and dispatch enums; two extra statuses move ExceptionOccurred to 7, versus 5 in
 * InitStatus_Paroxs.
 */
namespace TORVITRA.Core.AadeCore.myDATA;

public enum InitStatus_myDATA
{
  InitOK = 0,
  OIDerr,
  SendingByUserIsOff,
  CredentialsAreEmpty,
  InternetIsOffline,
  MyDataIsOffline,
  MyDataCredentialsAreInvalid,
  ExceptionOccurred
}

/// <summary>
/// dispatch flag
/// </summary>
public enum SendMode_myDATA
{
  NoSend = 0,
  SendAnyway = 1,
  SendIfMarked = 2
}
