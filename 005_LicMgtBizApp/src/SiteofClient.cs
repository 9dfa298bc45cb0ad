/*
 * Callback object for the duplex client: its constructor creates the ContractClient with itself as
 * the callback target, and OnAny ignores notifications.
 */
using TORVITRA.Core;
using TORVITRA.Core.WCF;
using System;
using System.ServiceModel;

namespace LicMgt.BizApp
{
[CallbackBehavior(ConcurrencyMode=ConcurrencyMode.Single, UseSynchronizationContext=false)]
public sealed class SiteofClient: ICallback, IDisposable
{
public ContractClient Opr { get; private set; }

public void OnAny()
{
Utils.Nop();
}

public SiteofClient(string serverIp, string userName, string pwd)
{
if(Opr != null)
{
Opr.Close();
Opr=null;
}
Opr=ContractClient.GetInstance(this, serverIp, userName, pwd);
}

/// <summary>
/// Closes the client only while it is open, then drops it, so repeated calls return early.
/// </summary>
public void Dispose()
{
if(Opr == null) { return; }
if(Opr.State == CommunicationState.Opened) { Opr.Close(); }
Opr=null;
}

}//class
}//ns
