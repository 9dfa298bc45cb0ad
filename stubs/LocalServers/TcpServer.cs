// Shared by the stand-in servers that talk over TCP (SMTP, POP3): listens on 127.0.0.1 and serves each connection on
// its own thread. Lines are read and written as ISO-8859-1, so a message's bytes are kept as they came.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LocalServers;

public abstract class TcpServer : IDisposable
{
    protected static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

    private readonly TcpListener listener;

    protected TcpServer(int port, string folder)
    {
        Folder = folder;
        Directory.CreateDirectory(folder);
        listener = new TcpListener(IPAddress.Loopback, port);
    }

    /// <summary>
    /// The port listened on (the one given, or a free one when 0 was given).
    /// </summary>
    public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

    protected string Folder { get; }

    /// <summary>
    /// Starts listening; called by the server once it is ready to serve.
    /// </summary>
    protected void Start()
    {
        listener.Start();
        new Thread(Accept) { IsBackground = true }.Start();
    }

    /// <summary>
    /// One session with a client, on the connection's stream.
    /// </summary>
    protected abstract void Serve(Stream stream);

    protected static (StreamReader reader, StreamWriter writer) Lines(Stream stream) =>
        (new StreamReader(stream, Latin1), new StreamWriter(stream, Latin1) { NewLine = "\r\n", AutoFlush = true });

    private void Accept()
    {
        while (true)
        {
            TcpClient client;
            try { client = listener.AcceptTcpClient(); }
            catch (Exception) { return; }

            new Thread(() =>
            {
                using (client)
                {
                    try
                    {
                        client.ReceiveTimeout = 30000;
                        Serve(client.GetStream());
                    }
                    catch (Exception ex) { Console.Error.WriteLine($"{GetType().Name}: {ex.Message}"); }
                }
            }) { IsBackground = true }.Start();
        }
    }

    public void Dispose() => listener.Stop();
}
