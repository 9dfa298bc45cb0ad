// Stands in for Rebex.Net.Ntp (Rebex.Time), written from its callers in TORVITRA.Core (Nets/NTPTools.cs); the time
// comes from one plain NTP exchange over UDP (port 123) with the server, or where the setting TORVITRA_SERVERHOSTS points it.
using System;
using System.Linq;
using System.Net.Sockets;

namespace Rebex.Net;

/// <summary>
/// An NTP client that asks one server for its time.
/// </summary>
public class Ntp
{
    private const int NtpPort = 123;
    private static readonly DateTime Era = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    private readonly string serverName;

    public Ntp(string serverName)
    {
        this.serverName = serverName;
    }

    /// <summary>
    /// The NTP version written into the request.
    /// </summary>
    public int VersionNumber { get; set; } = 4;

    /// <summary>
    /// Sends one client request and reads the server's answer.
    /// </summary>
    public NtpResponse GetTime()
    {
        var request = new byte[48];
        request[0] = (byte)((VersionNumber & 7) << 3 | 3); // no leap warning, the version, mode 3 (client)

        using var udp = new UdpClient();
        udp.Client.ReceiveTimeout = 5000;
        var (host, port) = ServerAddress(serverName);
        udp.Connect(host, port);

        var originate = DateTime.UtcNow;
        WriteTimestamp(request, 40, originate);
        udp.Send(request, request.Length);

        System.Net.IPEndPoint from = null;
        var answer = udp.Receive(ref from);
        var destination = DateTime.UtcNow;
        if (answer.Length < 48) throw new InvalidOperationException("The NTP answer is too short (" + answer.Length + " bytes).");

        var packet = new NtpPacket
        {
            VersionNumber = answer[0] >> 3 & 7,
            Stratum = answer[1],
            OriginateTimestamp = ReadTimestamp(answer, 24),
            ReceiveTimestamp = ReadTimestamp(answer, 32),
            TransmitTimestamp = ReadTimestamp(answer, 40),
            DestinationTimestamp = destination
        };

        // The clock offset of RFC 5905: ((T2 - T1) + (T3 - T4)) / 2, with T1 our own send time.
        var offset = TimeSpan.FromTicks(((packet.ReceiveTimestamp - originate) + (packet.TransmitTimestamp - destination)).Ticks / 2);
        return new NtpResponse(packet, new NtpTimeSpan(offset));
    }

    /// <summary>
    /// Where the server is reached: the address that the setting TORVITRA_SERVERHOSTS ("name=host[:port];...", the
    /// one TORVITRA.Core's ServerHosts reads) gives the name, else the name itself, on port 123 unless given.
    /// </summary>
    private static (string host, int port) ServerAddress(string name)
    {
        var address = (Environment.GetEnvironmentVariable("TORVITRA_SERVERHOSTS") ?? "")
            .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(x => x.Split(new[] { '=' }, 2))
            .Where(x => x.Length == 2 && string.Equals(x[0].Trim(), name, StringComparison.OrdinalIgnoreCase))
            .Select(x => x[1].Trim())
            .LastOrDefault() ?? name;
        var colon = address.LastIndexOf(':');
        return colon > 0 && int.TryParse(address.Substring(colon + 1), out var port) ? (address.Substring(0, colon), port) : (address, NtpPort);
    }

    private static DateTime ReadTimestamp(byte[] data, int at)
    {
        ulong seconds = (ulong)data[at] << 24 | (ulong)data[at + 1] << 16 | (ulong)data[at + 2] << 8 | data[at + 3];
        ulong fraction = (ulong)data[at + 4] << 24 | (ulong)data[at + 5] << 16 | (ulong)data[at + 6] << 8 | data[at + 7];
        return Era.AddTicks((long)seconds * TimeSpan.TicksPerSecond + (long)(fraction * TimeSpan.TicksPerSecond >> 32));
    }

    private static void WriteTimestamp(byte[] data, int at, DateTime time)
    {
        var ticks = (time - Era).Ticks;
        var seconds = (ulong)(ticks / TimeSpan.TicksPerSecond);
        var fraction = (ulong)(ticks % TimeSpan.TicksPerSecond) * 0x100000000UL / TimeSpan.TicksPerSecond;
        for (var i = 0; i < 4; i++)
        {
            data[at + i] = (byte)(seconds >> 24 - 8 * i);
            data[at + 4 + i] = (byte)(fraction >> 24 - 8 * i);
        }
    }
}

/// <summary>
/// The server's answer and the offset of the local clock.
/// </summary>
public class NtpResponse
{
    internal NtpResponse(NtpPacket packet, NtpTimeSpan timeOffset)
    {
        Packet = packet;
        TimeOffset = timeOffset;
    }

    public NtpPacket Packet { get; }

    /// <summary>
    /// What to add to the local clock to get the server's time.
    /// </summary>
    public NtpTimeSpan TimeOffset { get; }
}

/// <summary>
/// The fields of the NTP answer; the times are UTC.
/// </summary>
public class NtpPacket
{
    public int VersionNumber { get; internal set; }

    public int Stratum { get; internal set; }

    /// <summary>
    /// When the request left (as the server echoes it back).
    /// </summary>
    public DateTime OriginateTimestamp { get; internal set; }

    /// <summary>
    /// When the server received the request.
    /// </summary>
    public DateTime ReceiveTimestamp { get; internal set; }

    /// <summary>
    /// When the server sent its answer.
    /// </summary>
    public DateTime TransmitTimestamp { get; internal set; }

    /// <summary>
    /// When the answer arrived here.
    /// </summary>
    public DateTime DestinationTimestamp { get; internal set; }
}

/// <summary>
/// A time span as NTP gives it.
/// </summary>
public struct NtpTimeSpan
{
    private readonly TimeSpan span;

    internal NtpTimeSpan(TimeSpan span)
    {
        this.span = span;
    }

    public TimeSpan ToTimeSpan() => span;
}
