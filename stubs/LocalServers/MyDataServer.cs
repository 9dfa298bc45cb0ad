// Stand-in for AADE's myDATA REST service (mydatapi.aade.gr, mydataapidev.aade.gr), which is not reached from here:
// SendInvoices, RequestTransmittedDocs and CancelInvoice over HTTP on 127.0.0.1. Each request must carry the
// aade-user-id and Ocp-Apim-Subscription-Key headers (else 401). Every request is kept in FOLDER as
// request-NNNN-ACTION.txt; each invoice that gets a mark as invoice-MARK.xml, each cancellation as cancel-MARK.xml.
// The answers are built from the request: a ResponseDoc with one response per invoice (uid, mark, authentication
// code), an error response for XML that doesn't parse or isn't an InvoicesDoc and for an unknown mark, and a
// RequestedDoc with the kept invoices after the given mark.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace LocalServers;

public sealed class MyDataServer : HttpServer
{
    private static readonly XNamespace Inv = "http://www.aade.gr/myDATA/invoice/v1.0";
    private const long FirstMark = 400_000_000_000_001;

    public MyDataServer(int port, string folder) : base(port, folder)
    {
    }

    protected override void Answer(HttpListenerRequest request, HttpListenerResponse response)
    {
        string body;
        using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
        var action = request.Url.Segments.Last().Trim('/');
        var kept = Directory.GetFiles(Folder, "request-*").Length + 1;
        File.WriteAllText(Path.Combine(Folder, $"request-{kept:0000}-{action}.txt"),
            $"{request.HttpMethod} {request.Url.PathAndQuery}\n{request.Headers}\n{body}");

        var (status, answer) = Answer(request, action, body);
        response.StatusCode = status;
        Reply(response, new XDeclaration("1.0", "utf-8", null) + answer.ToString(), "application/xml");
    }

    private (int, XElement) Answer(HttpListenerRequest request, string action, string body)
    {
        // Both headers only have to be non-blank: any values pass, and every caller shares the
        // same kept invoices and marks, unlike myDATA, which checks the credentials and keeps each
        // user's documents apart.
        if (string.IsNullOrWhiteSpace(request.Headers["aade-user-id"]) || string.IsNullOrWhiteSpace(request.Headers["Ocp-Apim-Subscription-Key"]))
            return (401, Doc(Error(1, "Unauthorized", "401", "Access denied: the aade-user-id and Ocp-Apim-Subscription-Key headers are required")));
        long.TryParse(request.QueryString["mark"], out var mark);

        switch (action)
        {
            case "SendInvoices": return (200, SendInvoices(body));
            case "RequestTransmittedDocs": return (200, RequestTransmittedDocs(mark));
            case "CancelInvoice": return (200, Doc(CancelInvoice(mark)));
            default: return (404, Doc(Error(1, "NotFound", "404", $"{action} is no myDATA call")));
        }
    }

    private XElement SendInvoices(string body)
    {
        XElement doc;
        try { doc = XElement.Parse(body); }
        catch (XmlException ex) { return Doc(Error(1, "XMLSyntaxError", "101", ex.Message)); }
        // Only the root name and the presence of invoices are checked; myDATA also validates each
        // invoice against its schema before it gives a mark.
        if (doc.Name != Inv + "InvoicesDoc" || !doc.Elements(Inv + "invoice").Any())
            return Doc(Error(1, "ValidationError", "102", $"The root is {doc.Name.LocalName}, not an InvoicesDoc with invoices in namespace '{Inv.NamespaceName}'"));

        return Doc(doc.Elements(Inv + "invoice").Select((invoice, i) =>
        {
            var mark = NextMark();
            var uid = (string)invoice.Element(Inv + "uid");
            if (string.IsNullOrWhiteSpace(uid)) uid = Hash(invoice.ToString(SaveOptions.DisableFormatting));
            var code = Hash(uid + mark);
            invoice.SetElementValue(Inv + "uid", uid);
            invoice.SetElementValue(Inv + "mark", mark);
            invoice.SetElementValue(Inv + "authenticationCode", code);
            invoice.Save(Path.Combine(Folder, $"invoice-{mark}.xml"));
            return Response(i + 1, "Success", new XElement("invoiceUid", uid), new XElement("invoiceMark", mark), new XElement("authenticationCode", code));
        }).ToArray());
    }

    private XElement RequestTransmittedDocs(long after) =>
        new(Inv + "RequestedDoc", new XElement(Inv + "invoicesDoc",
            Directory.GetFiles(Folder, "invoice-*.xml").Select(XElement.Load)
                .Where(x => (long)x.Element(Inv + "mark") > after).OrderBy(x => (long)x.Element(Inv + "mark"))));

    private XElement CancelInvoice(long mark)
    {
        var file = Path.Combine(Folder, $"invoice-{mark}.xml");
        if (!File.Exists(file)) return Error(1, "ValidationError", "105", $"Invoice with ΜΑΡΚ {mark} not found");
        var invoice = XElement.Load(file);
        if (invoice.Element(Inv + "cancelledByMark") is { } by && (long)by > 0)
            return Error(1, "ValidationError", "106", $"Invoice with mark {mark} is already cancelled by {(long)by}");

        var cancellation = NextMark();
        invoice.SetElementValue(Inv + "cancelledByMark", cancellation);
        invoice.Save(file);
        new XElement("cancellation", new XElement("mark", mark), new XElement("cancellationMark", cancellation)).Save(Path.Combine(Folder, $"cancel-{cancellation}.xml"));
        return Response(1, "Success", new XElement("cancellationMark", cancellation));
    }

    private long NextMark() => FirstMark + Directory.GetFiles(Folder, "invoice-*.xml").Length + Directory.GetFiles(Folder, "cancel-*.xml").Length;

    private static XElement Doc(params XElement[] responses) => new("ResponseDoc", responses);

    private static XElement Response(int index, string status, params XElement[] content) =>
        new("response", new XElement("index", index), content, new XElement("statusCode", status));

    private static XElement Error(int index, string status, string code, string message) =>
        Response(index, status, new XElement("errors", new XElement("error", new XElement("message", message), new XElement("code", code))));

    private static string Hash(string text)
    {
        using var sha = SHA1.Create();
        return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("X2")));
    }

}
