using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORVITRA.Core.AadeCore.myDATA.Inputs
{
  // The myDATA invoice schema (InvoicesDoc-v1.0.x.xsd): the document sent to SendInvoices and the
  // invoice record RequestTransmittedDocs hands back, with the members the callers use.

  [XmlRoot("InvoicesDoc", Namespace = "http://www.aade.gr/myDATA/invoice/v1.0")]
  public sealed class InvoicesDoc
  {
    [XmlElement("invoice")]
    public List<AadeBookInvoiceType> Invoice { get; set; } = new List<AadeBookInvoiceType>();
  }

  [XmlType(Namespace = "http://www.aade.gr/myDATA/invoice/v1.0")]
  public sealed class AadeBookInvoiceType
  {
    [XmlElement("uid")]
    public string Uid { get; set; }

    [XmlElement("mark")]
    public long Mark { get; set; }

    [XmlElement("cancelledByMark")]
    public long CancelledByMark { get; set; }

    [XmlElement("authenticationCode")]
    public string AuthenticationCode { get; set; }
  }
}
