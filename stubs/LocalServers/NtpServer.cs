// Stands in for an NTP server (pool.ntp.org, which NTPTools asks): answers each UDP query with this machine's clock, as
// a stratum 1 server on its local clock, and notes each query in FOLDER/ntp.log.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LocalServers;

public sealed class NtpServer : IDisposable
{
    private static readonly DateTime Era = new(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    private readonly UdpClient udp;
    private readonly string folder;

    public NtpServer(int port, string folder)
    {
        this.folder = folder;
        Directory.CreateDirectory(folder);
        udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
        new Thread(Answer) { IsBackground = true }.Start();
    }

    /// <summary>
    /// The port listened on (the one given, or a free one when 0 was given).
    /// </summary>
    public int Port => ((IPEndPoint)udp.Client.LocalEndPoint).Port;

    private void Answer()
    {
        while (true)
        {
            IPEndPoint client = null;
            byte[] query;
            try { query = udp.Receive(ref client); }
            catch (Exception) { return; }

            var received = DateTime.UtcNow;
            if (query.Length < 48) continue;

            var answer = new byte[48];
            answer[0] = (byte)(query[0] & 0x38 | 4); // no leap warning, the client's version, mode 4 (server)
            answer[1] = 1; // stratum 1: a reference clock, this machine's
            answer[2] = query[2]; // the client's poll interval
            answer[3] = unchecked((byte)-20); // precision, 2^-20 s
            Encoding.ASCII.GetBytes("LOCL", 0, 4, answer, 12); // reference id
            Timestamp(answer, 16, received); // reference time
            Array.Copy(query, 40, answer, 24, 8); // originate: the client's transmit time, as it sent it
            Timestamp(answer, 32, received);
            Timestamp(answer, 40, DateTime.UtcNow);
            // Noted before the answer goes, so a client that has its answer finds its query noted.
            File.AppendAllText(Path.Combine(folder, "ntp.log"), $"{received:o} {client} version {query[0] >> 3 & 7}\r\n");
            udp.Send(answer, answer.Length, client);
        }
    }

    /// <summary>
    /// Writes <paramref name="time"/> as an NTP timestamp (seconds since 1900 and their fraction in 2^-32, big-endian).
    /// </summary>
    private static void Timestamp(byte[] packet, int at, DateTime time)
    {
        const ulong second = TimeSpan.TicksPerSecond;
        var ticks = (ulong)(time - Era).Ticks;
        var value = ticks / second << 32 | (ticks % second << 32) / second;
        for (var i = 0; i < 8; i++) packet[at + i] = (byte)(value >> 56 - 8 * i);
    }

    public void Dispose() => udp.Close();
}
