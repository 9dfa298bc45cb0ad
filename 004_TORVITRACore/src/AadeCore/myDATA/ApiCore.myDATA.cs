/*
 * Wraps the myDATA REST calls that send invoices, cancel an invoice by mark and fetch transmitted
 * documents. Each public call first runs Init, which clears Err and checks the credentials. It
 * then builds an HttpClient carrying the user-id and subscription-key headers and blocks on the
 * request through UpdResponse or UpdRequestedDoc. Those helpers fill Err and, once the body has
 * been read and parsed, replace Response or RequestedDoc. Callers read the bool result, then Err
 * and the matching property. Simulation short-circuits sending and cancelling with a fabricated
 * Response.
 */
using TORVITRA.Core.AadeCore.myDATA.Inputs;
using TORVITRA.Core.AadeCore.myDATA.Outputs;
using TORVITRA.Core.Cults;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.XML;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace TORVITRA.Core.AadeCore.myDATA
{
  public sealed class ApiCore_myDATA
  {
    /// <summary>
    /// Seconds; the Wait calls multiply by 1000 for milliseconds. nameof(Timeout) also yields
    /// "Timeout", the key AddTips matches on.
    /// </summary>
    private const int Timeout = 30; // 30s

    public bool TestEnvironment { get; set; }
    public bool Simulation { get; set; }

    /// <summary>
    /// Replaced only when a reply parses, so a failed later call leaves the previous Response in
    /// place.
    /// </summary>
    public Response Response { get; private set; }
    public RequestedDoc RequestedDoc { get; private set; }
    public string Uri {
      get {
        if (!TestEnvironment) return Nets.ServerHosts.Url("https://mydatapi.aade.gr/myDATA/");
        return Nets.ServerHosts.Url("https://mydataapidev.aade.gr/");
      }
    }
    public string Domain {
      get {
        if (!TestEnvironment) return "mydatapi.aade.gr";
        return "mydataapidev.aade.gr";
      }
    }
    /// <summary>
    /// Shared by every call and cleared by Init at the start of each one; a call's bool result is
    /// true only when this list ends up empty.
    /// </summary>
    public List<string> Err { get; private set; } = new List<string>();

    private readonly string UserID;
    private readonly string SubKey;
    private const string FldName_UserID = "aade-user-id";
    private const string FldName_SubKey = "Ocp-Apim-Subscription-Key";
    private const string TipPrefix = "\r\n\r\nTip: \r\n";

    public ApiCore_myDATA(string userID, string subKey)
    {
      UserID = userID;
      SubKey = subKey;
    }

    /// <summary>
    /// Every public call runs this first. Each credential check that fails adds its own message, so
    /// both can be reported together.
    /// </summary>
    private bool Init()
    {
      Err.Clear();

      if (VsX.nvs(UserID)) Err.Add("UserID is null");
      if (VsX.nvs(SubKey)) Err.Add("SubKey is null");

      return Err.Count == 0;
    }

    /// <summary>
    /// Posts the serialized invoices XML as UTF-8 text/plain to {Uri}SendInvoices and returns true
    /// only when Err stays empty. UpdResponse also adds the service's rejection errors to Err, so
    /// false can come back with Response filled.
    /// </summary>
    public bool SendInvoice(string invoicesDoc)
    {
      if (!Init()) return false;

      if (VsX.nvs(invoicesDoc)) {
        Err.Add("xml is empty @ SendInvoice");
        return false;
      }

      if (Simulation) {
        Response = new Response(true);
        return true;
      }

      try {
        using (var httpClient = new HttpClient()) {
        httpClient.DefaultRequestHeaders.Add(FldName_UserID, UserID);
        httpClient.DefaultRequestHeaders.Add(FldName_SubKey, SubKey);

        // An empty collection renders as an empty string, so the address ends in a bare
        // "SendInvoices?".
        var parameter = HttpUtility.ParseQueryString(string.Empty);

        var requestUri = $@"{Uri}SendInvoices?{parameter}";

        using (var content = new ByteArrayContent(Encoding.UTF8.GetBytes(invoicesDoc))) {

          content.Headers.ContentType = new MediaTypeHeaderValue("text/plain");

          var response = httpClient.PostAsync(requestUri, content);

          UpdResponse(response);
          // Reading Result on a task that did not complete would throw, so the response is
          // disposed only on success.
          if (response.Status == TaskStatus.RanToCompletion) response.Result.Dispose();
        }
        }
      } catch (System.Exception exc) {
        Err.Add(ErrHnd.RecErr(exc, nameof(SendInvoice)));
        return false;
      }

      return Err.Count == 0;
    }

    /// <summary>
    /// GETs RequestTransmittedDocs with the mark in the query string, for example mark=12345, and
    /// stores the parsed reply in RequestedDoc.
    /// </summary>
    public bool RequestTransmittedDocs(long mark)
    {
      if (!Init()) return false;

      if (VsX.nvs(mark)) {
        Err.Add("mark is empty @ RequestTransmittedDocs");
        return false;
      }

      try {
        using (var httpClient = new HttpClient()) {
        httpClient.DefaultRequestHeaders.Add(FldName_UserID, UserID);
        httpClient.DefaultRequestHeaders.Add(FldName_SubKey, SubKey);

        var parameter = HttpUtility.ParseQueryString(string.Empty);
        parameter["mark"] = string.Format("{0}", mark);

        var requestUri = $@"{Uri}RequestTransmittedDocs?{parameter}";

        var response = httpClient.GetAsync(requestUri);

        UpdRequestedDoc(response);
        if (response.Status == TaskStatus.RanToCompletion) response.Result.Dispose();
        }
      } catch (System.Exception exc) {
        Err.Add(ErrHnd.RecErr(exc, nameof(RequestTransmittedDocs)));
        return false;
      }

      return Err.Count == 0;
    }

    /// <summary>
    /// Formats the long mark as text and forwards it to the string overload below.
    /// </summary>
    public bool CancelInvoice(long mark) => CancelInvoice(string.Format("{0}", mark));
    /// <summary>
    /// The mark goes both into the query string and, as UTF-8 text/plain, into the POST body of
    /// CancelInvoice.
    /// </summary>
    bool CancelInvoice(string mark)
    {
      if (!Init()) return false;

      if (VsX.nvs(mark)) {
        Err.Add("mark is empty @ CancelInvoice");
        return false;
      }

      if (Simulation) {
        Response = new Response(true, true);
        return true;
      }

      try {
        using (var httpClient = new HttpClient()) {
        httpClient.DefaultRequestHeaders.Add(FldName_UserID, UserID);
        httpClient.DefaultRequestHeaders.Add(FldName_SubKey, SubKey);

        var parameter = HttpUtility.ParseQueryString(string.Empty);
        parameter["mark"] = mark;

        var requestUri = $@"{Uri}CancelInvoice?{parameter}";

        using (var content = new ByteArrayContent(Encoding.UTF8.GetBytes(mark))) {

          content.Headers.ContentType = new MediaTypeHeaderValue("text/plain");

          var response = httpClient.PostAsync(requestUri, content);

          UpdResponse(response);
          if (response.Status == TaskStatus.RanToCompletion) response.Result.Dispose();
        }
        }
      } catch (System.Exception exc) {
        Err.Add(ErrHnd.RecErr(exc, nameof(CancelInvoice)));
        return false;
      }

      return Err.Count == 0;
    }

    /// <summary>
    /// Waits up to Timeout seconds and checks in turn for time-out, incomplete task and non-OK HTTP
    /// status. Each failure adds a message with its tip and returns, leaving Response untouched.
    /// </summary>
    void UpdResponse(Task<HttpResponseMessage> msg)
    {
      if (!msg.Wait(Timeout*1000)) {
        Err.Add(AddTips("Timeout"));
        return;
      }
      if (msg.Status != TaskStatus.RanToCompletion) {
        Err.Add(AddTips("RanToCompletion"));
        return;
      }
      if (msg.Result.StatusCode != HttpStatusCode.OK) {
        Err.Add(AddTips("HttpStatusCode", string.Format("{0}", msg.Result.StatusCode)));
        return;
      }
      // The raw body is kept outside the try so that a parse failure records it together with the
      // exception.
      ResponseDoc doc;
      var readAsStringAsync = "";
      try {
        readAsStringAsync = msg.Result.Content.ReadAsStringAsync().Result;
        doc = readAsStringAsync.Deserialize<ResponseDoc>();
      } catch (System.Exception exc) {
        Err.Add(ErrHnd.RecErr(exc, nameof(UpdResponse)+ ":" + "\r\n\r\n" + readAsStringAsync));
        return;
      }

      var response = doc?.Response;
      if (response is null) {
        Err.Add("doc?.Response = null");
        return;
      }
      // Any status other than "Success" adds one Err entry per service error as "status: code :
      // message", with the namespace phrase removed and a matching tip appended.
      if (response.StatusCode != "Success") {
        foreach (var err in response.Errors) Err.Add(response.StatusCode + ": " + err.Code + " : " + err.Message.Replc("in namespace 'http://www.aade.gr/myDATA/invoice/v1.0'", "") + AddTips(err.Message, err.Code));
      }

      // Assigned even when errors were added above, so the caller sees both the reply and the Err
      // entries.
      Response = response;
    }

    /// <summary>
    /// Maps an error key or message to a localized hint that begins with a blank line and "Tip:".
    /// Timeout and incomplete-task keys give a fixed text, and HttpStatusCode gives a code-specific
    /// one. Any other input is searched for known service phrases, and an empty string comes back
    /// when none is found.
    /// </summary>
    static string AddTips(string err, string code = "")
    {
      switch (err)
      {
          case nameof(Timeout): return "\r\n\r\nTip: \r\nmyDATA/ΑΑΔΕ εκτός σύνδεσης\r\n\r\n";
          case "RanToCompletion": return "Not [RanToCompletion]" + "\r\n\r\nTip: \r\nmyDATA/ΑΑΔΕ εκτός σύνδεσης\r\n\r\n";
          case "HttpStatusCode":
            if (code == "429") return "\r\n\r\nTip: \r\nΕλαττώστε τη ταχύτητα διαβίβασης\r\n(υποδεικνύει ότι ο χρήστης έχει στείλει πάρα πολλά αιτήματα σε δεδομένο χρονικό διάστημα)\r\n\r\n";
            return "Result.StatusCode=" + code + "\r\n\r\nTip: \r\nmyDATA/ΑΑΔΕ εκτός σύνδεσης\r\n\r\n";
        default:
          if (err.InStr("List of possible elements expected: 'number, postalCode'") > 0) return "\r\n\r\nTip: \r\nΗ ΔΙΕΥΘΥΝΣΗ, η ΠΟΛΗ και ο ΤΚ πρέπει να καταχωρούνται\r\nυποχρεωτικά και διακριτά\r\n\r\n";
          if (err.InStr("List of possible elements expected: 'street, number, postalCode'") > 0) return "\r\n\r\nTip: \r\nΗ ΔΙΕΥΘΥΝΣΗ, η ΠΟΛΗ και ο ΤΚ πρέπει να καταχωρούνται\r\nυποχρεωτικά και διακριτά\r\n\r\n";
          if (err.InStr("Counterpart postal code is mandatory for this invoice type") > 0) return "\r\n\r\nTip: \r\nΘα πρέπει να συμπληρωθεί ο ΤΚ στα στοιχεία του συναλλασσόμενου (πελάτη)\r\n\r\n";
          if (err.InStr("Counterpart city is mandatory for this invoice type") > 0) return "\r\n\r\nTip: \r\nΘα πρέπει να συμπληρωθεί η ΠΟΛΗ στα στοιχεία του συναλλασσόμενου (πελάτη)\r\n\r\n";
          if (err.InStr("Invalid Greek VAT number") > 0) return "\r\n\r\nTip: \r\nΜη έγκυρος ΑΦΜ\r\n\r\n";
          if (err.InStr("When vatCategory has value 7, element vatExemptionCategory is mandatory") > 0) return "\r\n\r\nTip: \r\nΘα πρέπει να συμπληρωθεί η Απαλλαγή ΦΠΑ με το σωστό άρθρο απαλλαγής\r\n\r\n";
          if (err.InStr("Invoice with ΜΑΡΚ") > 0) return "\r\n\r\nTip: \r\nΟ ΜΑΡΚ δεν έχει επεξεργαστεί μέχρι στιγμής από myDATA/ΑΑΔΕ. Δοκιμάστε αργότερα" + "\r\n\r\n";
          break;
      }
      return "";
    }

    /// <summary>
    /// Same wait and status checks as UpdResponse, but with plain messages and no tips. The parsed
    /// document replaces RequestedDoc without any check of its content.
    /// </summary>
    void UpdRequestedDoc(Task<HttpResponseMessage> msg)
    {
      if (!msg.Wait(Timeout*1000)) {
        Err.Add(nameof(Timeout));
        return;
      }
      if (msg.Status != TaskStatus.RanToCompletion) {
        Err.Add("Not [RanToCompletion]");
        return;
      }
      if (msg.Result.StatusCode != HttpStatusCode.OK) {
        Err.Add($@"Result.StatusCode={msg.Result.StatusCode}");
        return;
      }
      RequestedDoc doc;
      var readAsStringAsync = "";
      try {
        readAsStringAsync = msg.Result.Content.ReadAsStringAsync().Result;
        doc = readAsStringAsync.Deserialize<RequestedDoc>();
      } catch (System.Exception exc) {
        Err.Add(ErrHnd.RecErr(exc, nameof(UpdRequestedDoc) + ":" + "\r\n\r\n" + readAsStringAsync));
        return;
      }

      RequestedDoc = doc;
    }
  }
}
