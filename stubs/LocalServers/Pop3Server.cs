// Stands in for a POP3 server (the mailboxes that Pop3Rec names): serves the .eml files of FOLDER, in the order of their
// names, to any login (USER/PASS, STAT, LIST, UIDL, RETR, TOP, DELE, RSET, NOOP, QUIT); a file marked by DELE is removed
// at QUIT.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LocalServers;

public sealed class Pop3Server : TcpServer
{
    public Pop3Server(int port, string folder) : base(port, folder)
    {
        Start();
    }

    protected override void Serve(Stream stream)
    {
        var (reader, writer) = Lines(stream);
        writer.WriteLine("+OK POP3 stand-in ready");
        string[] mails = null; // the mailbox, read at login
        var deleted = new HashSet<int>();
        IEnumerable<int> Kept() => Enumerable.Range(1, mails.Length).Where(k => !deleted.Contains(k));
        long Size(int k) => new FileInfo(mails[k - 1]).Length;

        string line;
        while ((line = reader.ReadLine()) != null)
        {
            var parts = line.Split(' ');
            var verb = parts[0].ToUpperInvariant();
            var n = mails != null && parts.Length > 1 && int.TryParse(parts[1], out var i) && Kept().Contains(i) ? i : 0;
            if (mails == null && verb is not ("CAPA" or "USER" or "PASS" or "QUIT"))
            {
                writer.WriteLine("-ERR log in first");
                continue;
            }

            switch (verb)
            {
                case "CAPA":
                    writer.Write("+OK\r\nUSER\r\nUIDL\r\nTOP\r\n.\r\n");
                    break;
                case "USER":
                    writer.WriteLine("+OK");
                    break;
                // PASS is taken with no USER before it, and again after login, when it rereads the
                // folder; RFC 1939 allows PASS only right after a successful USER.
                case "PASS":
                    mails = Directory.GetFiles(Folder, "*.eml").OrderBy(f => f, StringComparer.Ordinal).ToArray();
                    writer.WriteLine($"+OK {mails.Length} messages");
                    break;
                case "STAT":
                    writer.WriteLine($"+OK {Kept().Count()} {Kept().Sum(Size)}");
                    break;
                case "LIST" when n > 0:
                    writer.WriteLine($"+OK {n} {Size(n)}");
                    break;
                case "LIST" when parts.Length == 1:
                    writer.Write("+OK\r\n" + string.Concat(Kept().Select(k => $"{k} {Size(k)}\r\n")) + ".\r\n");
                    break;
                case "UIDL" when n > 0:
                    writer.WriteLine($"+OK {n} {Path.GetFileNameWithoutExtension(mails[n - 1])}");
                    break;
                case "UIDL" when parts.Length == 1:
                    writer.Write("+OK\r\n" + string.Concat(Kept().Select(k => $"{k} {Path.GetFileNameWithoutExtension(mails[k - 1])}\r\n")) + ".\r\n");
                    break;
                case "RETR" when n > 0:
                    Send(writer, mails[n - 1], int.MaxValue);
                    break;
                case "TOP" when n > 0 && parts.Length > 2 && int.TryParse(parts[2], out var bodyLines) && bodyLines >= 0:
                    Send(writer, mails[n - 1], bodyLines);
                    break;
                case "DELE" when n > 0:
                    deleted.Add(n);
                    writer.WriteLine($"+OK message {n} deleted");
                    break;
                case "RSET":
                    deleted.Clear();
                    writer.WriteLine("+OK");
                    break;
                case "NOOP":
                    writer.WriteLine("+OK");
                    break;
                case "QUIT":
                    foreach (var k in deleted) File.Delete(mails[k - 1]);
                    writer.WriteLine("+OK bye");
                    return;
                default:
                    writer.WriteLine("-ERR no such command or message");
                    break;
            }
        }
    }

    /// <summary>
    /// The mail's headers and up to <paramref name="bodyLines"/> lines of its body, dot-stuffed, ended by ".".
    /// </summary>
    private static void Send(TextWriter writer, string file, int bodyLines)
    {
        var lines = File.ReadAllText(file, Latin1).Split('\n').Select(l => l.TrimEnd('\r')).ToList();
        if (lines.Count > 0 && lines[lines.Count - 1].Length == 0) lines.RemoveAt(lines.Count - 1);
        var headerEnd = lines.IndexOf("");
        var count = headerEnd < 0 ? lines.Count : (int)Math.Min(lines.Count, headerEnd + 1L + bodyLines);
        writer.Write("+OK\r\n");
        foreach (var l in lines.Take(count)) writer.Write((l.StartsWith(".") ? "." : "") + l + "\r\n");
        writer.Write(".\r\n");
    }
}
