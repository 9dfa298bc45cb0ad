/*
 * Duplex WCF client for the licence service: each contract method forwards to the channel, and the
 * object wrapped in the InstanceContext receives server callbacks. GetInstance resolves the
 * address from a server value and sets the server alias used in error texts.
 */
using TORVITRA.Core;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.WCF;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace LicMgt.BizApp
{
[CallbackBehavior(ConcurrencyMode=ConcurrencyMode.Single, UseSynchronizationContext=false)]
public sealed class ContractClient: DuplexClientBase<IContract>, IContract, IContractClient, IDisposable
{
public string ServerΑlias { get; set; }

/// <summary>
/// Credentials are applied in the constructor so they are in place before the first call opens the
/// channel.
/// </summary>
public ContractClient(InstanceContext callbackInstance, string userName, string pwd, EndpointAddress addr): 
base(callbackInstance, new BindingEndpoint(), addr)
{
ClientGenerix<IContract>.SetClientCredentials(this, userName, pwd);
}

public void Ping()
{
Channel.Ping();
}

public DateTime GetSrvDateTime()
{
return Channel.GetSrvDateTime();
}

public Tuple<string, string> SeekWrkStnHWID(string wrkStnHWID)
{
return Channel.SeekWrkStnHWID(wrkStnHWID);
}

public void SendWrkStnHWID(string wrkStnHWID, string wrkStnPCname, string wrkStnDescr, string wrkStnInfo)
{
Channel.SendWrkStnHWID(wrkStnHWID, wrkStnPCname, wrkStnDescr, wrkStnInfo);
}

public List<Tuple<Guid?, string, string>> GetApps(string wrkStnHWID)
{
return Channel.GetApps(wrkStnHWID);
}

public Tuple<Guid?, string> GetBizData(string wrkStnHWID)
{
return Channel.GetBizData(wrkStnHWID);
}

public List<Tuple<int, string>> GetLicIDs(Guid appGUID, string wrkStnHWID)
{
return Channel.GetLicIDs(appGUID, wrkStnHWID);
}

public List<Tuple<int, string, DateTime?, DateTime?>> GetDates(Guid appGUID, string wrkStnHWID)
{
return Channel.GetDates(appGUID, wrkStnHWID);
}

public string GetLicCipher(int licID)
{
return Channel.GetLicCipher(licID);
}

/// <summary>
/// Returns null when the ping succeeds; otherwise it logs the error and returns a message naming
/// the server. The two specific exceptions derive from CommunicationException, so they must be
/// caught first; any other exception propagates.
/// </summary>
public string TryPing()
{
try
{
Ping();
return null;
}
catch(EndpointNotFoundException x)
{
x.RecErr();
return TxtTools.AppSrvNotFoundTxt(ServerΑlias);
}
catch(System.ServiceModel.Security.SecurityNegotiationException x)
{
x.RecErr();
return TxtTools.AppSrvRefusedCredentials(ServerΑlias);
}
catch(CommunicationException x)
{
x.RecErr();
return TxtTools.AppSrvCommunicationException(ServerΑlias);
}
}

/// <summary>
/// Only an opened channel is closed; in any other state, such as Faulted, nothing is done.
/// </summary>
void IDisposable.Dispose()
{
if(State==CommunicationState.Opened) { Close(); }
}

public static ContractClient GetInstance(object implementation, string serverIp, string userName, string pwd)
{
var addrMgt=new AddressEndpointMgt(serverIp);
return new ContractClient(new InstanceContext(implementation), userName, pwd, addrMgt.Addr)
{
ServerΑlias=addrMgt.ServerΑlias,
};
}

}//class
}//ns
