/*
 * Session-based service contract, extending a shared base contract, with most calls keyed by a
 * workstation hardware ID. Its callback type is ICallback, so clients must connect through a
 * duplex channel with a callback object. Calls return server time and workstation, application,
 * business, licence ID, date and cipher data.
 */
using TORVITRA.Core.WCF;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace LicMgt.BizApp
{
[ServiceContract(SessionMode=SessionMode.Required, CallbackContract=typeof(ICallback))]
public interface IContract: TORVITRA.Core.WCF.IContract
{
[OperationContract]
DateTime GetSrvDateTime();

[OperationContract]
Tuple<string, string> SeekWrkStnHWID(string wrkStnHWID);

[OperationContract]
void SendWrkStnHWID(string wrkStnHWID, string wrkStnPCname, string wrkStnDescr, string wrkStnInfo);

[OperationContract]
List<Tuple<Guid?, string, string>> GetApps(string wrkStnHWID);

[OperationContract]
Tuple<Guid?, string> GetBizData(string wrkStnHWID);

[OperationContract]
List<Tuple<int, string>> GetLicIDs(Guid appGUID, string wrkStnHWID);

[OperationContract]
List<Tuple<int, string, DateTime?, DateTime?>> GetDates(Guid appGUID, string wrkStnHWID);

[OperationContract]
string GetLicCipher(int licID);
}
}//ns
