// Stands in for a download site (www.vendor.example, from which NetTools.DownloadFile takes the Cybetix files): serves
// the files of FOLDER by their path (GET and HEAD), 404 when there is none.
using System.IO;
using System.Net;

namespace LocalServers;

public sealed class WebFilesServer(int port, string folder) : HttpServer(port, folder)
{
    protected override void Answer(HttpListenerRequest request, HttpListenerResponse response)
    {
        var file = Path.Combine(Folder, request.Url.AbsolutePath.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
        if (!File.Exists(file))
        {
            response.StatusCode = 404;
            return;
        }

        response.ContentType = "application/octet-stream";
        response.ContentLength64 = new FileInfo(file).Length;
        if (request.HttpMethod == "HEAD") return;
        using var content = File.OpenRead(file);
        content.CopyTo(response.OutputStream);
    }
}
