/*
 * XML shape of a RequestedDoc reply, whose invoicesDoc element holds a list of invoice elements;
 * UpdRequestedDoc deserializes into it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORVITRA.Core.AadeCore.myDATA.Inputs
{
  [XmlRoot("RequestedDoc", Namespace = "http://www.aade.gr/myDATA/invoice/v1.0")]
  public sealed class RequestedDoc
  {
    [XmlArray("invoicesDoc"), XmlArrayItem("invoice")]
    public List<AadeBookInvoiceType> InvoicesDoc { get; set; }
  }
}
