// Stands in for the SMS gateways' HTTP API (smscenter.gr's /api/sms/send, which SMScenter calls): keeps each request it
// is sent in FOLDER (sms-N.txt: the request line and its fields, decoded) and answers in JSON: the message's id, the
// number and the count of SMS parts of the text, or an error naming the missing fields (key, to, text).
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web;

namespace LocalServers;

public sealed class SmsGateway(int port, string folder) : HttpServer(port, folder)
{
    private int count;

    protected override void Answer(HttpListenerRequest request, HttpListenerResponse response)
    {
        var fields = request.QueryString;
        var id = Interlocked.Increment(ref count);
        File.WriteAllText(Path.Combine(Folder, $"sms-{id:D4}.txt"),
            $"{request.HttpMethod} {request.Url.AbsolutePath}\r\n" + string.Concat(fields.AllKeys.Select(k => $"{k}={fields[k]}\r\n")));

        var missing = new[] { "key", "to", "text" }.Where(k => string.IsNullOrEmpty(fields[k])).ToList();
        Reply(response, missing.Any()
            ? $"{{\"status\":0,\"error\":\"missing {string.Join(", ", missing)}\"}}"
            : $"{{\"status\":1,\"id\":{id},\"to\":\"{HttpUtility.JavaScriptStringEncode(fields["to"])}\",\"parts\":{(fields["text"].Length + 159) / 160}}}", "application/json");
    }
}
