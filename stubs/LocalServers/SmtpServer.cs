// Stands in for an SMTP server (the mail servers that SmtpRec names): takes messages over plain SMTP or, for the
// implicit TLS mode (port 465), over TLS with a self-signed certificate kept in FOLDER (stand-in.pfx, made at the first
// start, with stand-in.cer for a client to trust); takes any login; stores each received message in FOLDER as a .eml
// file, headed by its envelope (Return-Path, X-Envelope-To).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace LocalServers;

public sealed class SmtpServer : TcpServer
{
    private int count;

    public SmtpServer(int port, string folder, bool implicitTls = false) : base(port, folder)
    {
        if (implicitTls) Certificate = SelfSigned(Path.Combine(folder, "stand-in"));
        Start();
    }

    /// <summary>
    /// The certificate shown to the clients in the implicit TLS mode (null in the plain one).
    /// </summary>
    public X509Certificate2 Certificate { get; }

    protected override void Serve(Stream stream)
    {
        if (Certificate != null)
        {
            var ssl = new SslStream(stream);
            ssl.AuthenticateAsServer(Certificate);
            stream = ssl;
        }

        var (reader, writer) = Lines(stream);
        writer.WriteLine("220 127.0.0.1 ESMTP stand-in ready");
        string from = null;
        var to = new List<string>();
        string line;
        while ((line = reader.ReadLine()) != null)
        {
            switch (line.Split(' ')[0].ToUpperInvariant())
            {
                case "EHLO":
                    writer.Write("250-127.0.0.1\r\n250-AUTH LOGIN PLAIN\r\n250 SIZE 52428800\r\n");
                    break;
                case "HELO":
                    writer.WriteLine("250 127.0.0.1");
                    break;
                case "AUTH":
                    Authenticate(line, reader, writer);
                    break;
                case "MAIL":
                    from = Address(line);
                    to.Clear();
                    writer.WriteLine("250 2.1.0 Ok");
                    break;
                case "RCPT" when from != null:
                    to.Add(Address(line));
                    writer.WriteLine("250 2.1.5 Ok");
                    break;
                case "DATA" when to.Count > 0:
                    writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                    writer.WriteLine($"250 2.0.0 Ok: queued as {Store(from, to, reader)}");
                    from = null;
                    to.Clear();
                    break;
                case "RCPT":
                case "DATA":
                    writer.WriteLine("503 5.5.1 Bad sequence of commands");
                    break;
                case "RSET":
                    from = null;
                    to.Clear();
                    writer.WriteLine("250 2.0.0 Ok");
                    break;
                case "NOOP":
                    writer.WriteLine("250 2.0.0 Ok");
                    break;
                case "QUIT":
                    writer.WriteLine("221 2.0.0 Bye");
                    return;
                default:
                    writer.WriteLine("502 5.5.2 Command not recognized");
                    break;
            }
        }
    }

    /// <summary>
    /// Any user and password are taken: AUTH LOGIN asks for both, AUTH PLAIN for one line, unless the command holds them.
    /// </summary>
    private static void Authenticate(string line, TextReader reader, TextWriter writer)
    {
        var parts = line.Split(' ');
        switch (parts.Length > 1 ? parts[1].ToUpperInvariant() : "")
        {
            case "LOGIN":
                if (parts.Length < 3)
                {
                    writer.WriteLine("334 VXNlcm5hbWU6");
                    reader.ReadLine();
                }

                writer.WriteLine("334 UGFzc3dvcmQ6");
                reader.ReadLine();
                break;
            case "PLAIN":
                if (parts.Length < 3)
                {
                    writer.WriteLine("334 ");
                    reader.ReadLine();
                }

                break;
            default:
                writer.WriteLine("504 5.5.4 Unrecognized authentication type");
                return;
        }

        writer.WriteLine("235 2.7.0 Authentication successful");
    }

    /// <summary>
    /// The address of "MAIL FROM:&lt;a&gt;" or "RCPT TO:&lt;a&gt;".
    /// </summary>
    private static string Address(string line)
    {
        var start = line.IndexOf('<');
        var end = line.IndexOf('>', start + 1);
        return start >= 0 && end > start ? line.Substring(start + 1, end - start - 1) : line.Substring(line.IndexOf(':') + 1).Trim();
    }

    /// <summary>
    /// Reads the message up to its "." line, undoing the dot-stuffing, into a new .eml file; returns the file's name.
    /// </summary>
    private string Store(string from, List<string> to, TextReader reader)
    {
        var name = $"{DateTime.Now:yyyyMMdd-HHmmss-fff}-{Interlocked.Increment(ref count):D4}.eml";
        using var file = new StreamWriter(Path.Combine(Folder, name), false, Latin1);
        file.Write($"Return-Path: <{from}>\r\nX-Envelope-To: {string.Join(", ", to)}\r\n");
        string line;
        while ((line = reader.ReadLine()) != null && line != ".")
        {
            file.Write((line.StartsWith(".") ? line.Substring(1) : line) + "\r\n");
        }

        return name;
    }

    /// <summary>
    /// A certificate for 127.0.0.1 (its common name: Mono matches the host there), signed by its own key, with that key: the one kept in
    /// <paramref name="file"/>.pfx, else a new one kept there (and in <paramref name="file"/>.cer, without the key).
    /// </summary>
    private static X509Certificate2 SelfSigned(string file)
    {
        if (File.Exists(file + ".pfx")) return new X509Certificate2(file + ".pfx", "stand-in", X509KeyStorageFlags.Exportable);

        var random = new SecureRandom();
        var keys = new RsaKeyPairGenerator();
        keys.Init(new KeyGenerationParameters(random, 2048));
        var pair = keys.GenerateKeyPair();
        var name = new X509Name("CN=127.0.0.1");
        var generator = new X509V3CertificateGenerator();
        generator.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
        generator.SetIssuerDN(name);
        generator.SetSubjectDN(name);
        generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
        generator.SetNotAfter(DateTime.UtcNow.AddYears(1));
        generator.SetPublicKey(pair.Public);
        var certificate = generator.Generate(new Asn1SignatureFactory("SHA256WithRSA", pair.Private, random));

        var store = new Pkcs12StoreBuilder().Build();
        store.SetKeyEntry("stand-in", new AsymmetricKeyEntry(pair.Private), new[] { new X509CertificateEntry(certificate) });
        using var pfx = new MemoryStream();
        store.Save(pfx, "stand-in".ToCharArray(), random);
        File.WriteAllBytes(file + ".pfx", pfx.ToArray());
        File.WriteAllBytes(file + ".cer", certificate.GetEncoded());
        return new X509Certificate2(pfx.ToArray(), "stand-in", X509KeyStorageFlags.Exportable);
    }
}
