/*
 * Holds an InitStatus_myDATA and a message, both set by the constructor and read-only outside the
 * class.
 */
namespace TORVITRA.Core.AadeCore.myDATA
{
  public sealed class InitResult_myDATA
  {
    public InitStatus_myDATA Status { get; private set; }
    public string Msg { get; private set; }

    public InitResult_myDATA(InitStatus_myDATA status, string msg)
    {
      Status = status;
      Msg = msg;
    }
  }
}
