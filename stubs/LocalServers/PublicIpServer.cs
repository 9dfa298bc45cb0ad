// Stands in for the public-IP checks (api.ipify.org, checkip.dyndns.org, which NetTools asks): answers the caller's
// address as plain text, as ipify does, and notes each request in FOLDER/requests.log.
using System;
using System.IO;
using System.Net;

namespace LocalServers;

public sealed class PublicIpServer(int port, string folder) : HttpServer(port, folder)
{
    protected override void Answer(HttpListenerRequest request, HttpListenerResponse response)
    {
        var caller = request.RemoteEndPoint.Address.ToString();
        File.AppendAllText(Path.Combine(Folder, "requests.log"), $"{DateTime.Now:s} {caller} {request.HttpMethod} {request.Url.AbsolutePath}\r\n");
        Reply(response, caller);
    }
}
