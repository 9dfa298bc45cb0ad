/*
 * XML shapes of a myDATA ResponseDoc reply: one response carrying status, marks, uid, QR address
 * and errors. UpdResponse deserializes into it and reads StatusCode and Errors. The second
 * constructor lets the simulation paths in ApiCore_myDATA build a fabricated reply without
 * contacting the service.
 */
using TORVITRA.Core.Encryption;
using TORVITRA.Core.Maths;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORVITRA.Core.AadeCore.myDATA.Outputs
{
  [Serializable()]
  public sealed class ResponseError
  {
    [XmlElement("message")]
    public string Message { get; set; }

    [XmlElement("code")]
    public string Code { get; set; }
  }

#pragma warning disable IDE1006 // Naming Styles

  [Serializable()]
  public sealed class Response
  {
    [XmlElement("index")]
    public int Index { get; set; }

    [XmlElement("statusCode")]
    public string StatusCode { get; set; }

    [XmlElement("invoiceUid")]
    public string InvoiceUid { get; set; }

    [XmlElement("invoiceMark")]
    public long InvoiceMark { get; set; }

    [XmlElement("classificationMark")]
    public long ClassificationMark { get; set; }

    [XmlElement("authenticationCode")]
    public string AuthenticationCode { get; set; }

    [XmlElement("cancellationMark")]
    public long CancellationMark { get; set; }

    [XmlElement("qrUrl")]
    public string QRurl { get; set; }

    /// <summary>
    /// Each entry carries a code and a message, which UpdResponse copies into Err when the status
    /// is not "Success".
    /// </summary>
    [XmlArray("errors"), XmlArrayItem("error")]
    public List<ResponseError> Errors { get; set; }

    // Ctor
    public Response() { }

    /// <summary>
    /// With simulationMode false every field keeps its default. Otherwise the constructor fills
    /// fabricated values, and one random eight-digit number goes into whichever mark applies. For
    /// example, rnd 12345678 gives InvoiceMark 910000012345678, while the other mark is set to -1.
    /// </summary>
    public Response(bool simulationMode, bool isCancellationMark = false)
    {
      if (!simulationMode) return;
      var rnd = NumTools.PseudoRandom(11111111, 99999999);

      Index = -1;
      StatusCode = "simulation";
      InvoiceUid = "S" + Hasher.SHA256(InvoiceMark.ToStr()).Left(40).Shrink(0);
      InvoiceMark = isCancellationMark ? -1 : (long) (9_100_000_000_00000 + rnd);
      CancellationMark = isCancellationMark ? (long) (9_200_000_000_00000 + rnd) : -1;
      ClassificationMark = -1;
      QRurl = "https://mydataapidev.aade.gr/TimologioQR/QRInfo?q=ZukhcM2%2bJlEWfWJzQlGhvtY7lsbKoeh%2b1jzBgecCJo53tLtSNC5LfAToGbE%2flRxWktdeChE%2ffrRluld3tyzjGZ4pbE%2fwzeJHpXRV8x7uMTI%3d";
      // An empty list rather than null, so code that walks Errors does not hit null.
      Errors = new List<ResponseError>();
    }
  }

  /// <summary>
  /// Root wrapper; the reply carries a single response element.
  /// </summary>
  [XmlRoot("ResponseDoc")]
  public sealed class ResponseDoc
  {
    [XmlElement("response")]
    public Response Response { get; set; }
  }
}
