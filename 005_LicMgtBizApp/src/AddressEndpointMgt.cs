/*
 * Configures the base endpoint manager: both constructors, with or without a server, pass one
 * fixed identifier to InitBase.
 */
using TORVITRA.Core;
using TORVITRA.Core.WCF;

namespace LicMgt.BizApp
{
public sealed class AddressEndpointMgt: AddressEndpointMgtBase
{
public AddressEndpointMgt()
{
Init();
}

public AddressEndpointMgt(string server): base(server)
{
Init();
}

private void Init()
{
InitBase("{9DE26E92-F8C0-4ED5-B487-D3D6E56C8504}");
}

}//class
}//ns
