// Shared by the stand-in servers that answer over HTTP (SMS gateway, public-IP check, download site, myDATA): listens on
// 127.0.0.1 and answers each request in turn.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LocalServers;

public abstract class HttpServer : IDisposable
{
    private readonly HttpListener listener = new();

    protected HttpServer(int port, string folder)
    {
        Folder = folder;
        Directory.CreateDirectory(folder);
        Port = port != 0 ? port : FreePort();
        listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
        listener.Start();
        new Thread(Listen) { IsBackground = true }.Start();
    }

    /// <summary>
    /// The port listened on (the one given, or a free one when 0 was given).
    /// </summary>
    public int Port { get; }

    /// <summary>
    /// The server's web address, "http://127.0.0.1:PORT".
    /// </summary>
    public string Url => $"http://127.0.0.1:{Port}";

    protected string Folder { get; }

    protected abstract void Answer(HttpListenerRequest request, HttpListenerResponse response);

    protected static void Reply(HttpListenerResponse response, string text, string contentType = "text/plain")
    {
        var body = Encoding.UTF8.GetBytes(text);
        response.ContentType = contentType + "; charset=utf-8";
        response.ContentLength64 = body.Length;
        response.OutputStream.Write(body, 0, body.Length);
    }

    private static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    private void Listen()
    {
        while (true)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (Exception) { return; }

            try { Answer(context.Request, context.Response); }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"{GetType().Name}: {ex.Message}");
                context.Response.StatusCode = 500;
            }
            finally { context.Response.Close(); }
        }
    }

    public void Dispose() => listener.Close();
}
