/*
 * One-way callback contract the service uses to notify a connected client.
 */
using System.ServiceModel;

namespace LicMgt.BizApp
{
[ServiceContract]
public interface ICallback
{
[OperationContract(IsOneWay=true)]
void OnAny();
}
}//ns
