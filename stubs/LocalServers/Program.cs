// Stand-in servers (not the real hosts): starts one of them on this machine until Enter is pressed.
// mono LocalServers.exe NAME PORT FOLDER: what the server is sent is kept in FOLDER (and served from it).
using System;
using System.IO;

namespace LocalServers;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length < 3)
        {
            Console.Error.WriteLine("usage: LocalServers NAME PORT FOLDER");
            return 2;
        }

        var port = int.Parse(args[1]);
        var folder = args[2];
        Directory.CreateDirectory(folder);
        IDisposable server;
        switch (args[0].ToLowerInvariant())
        {
            case "mydata": server = new MyDataServer(port, folder); break;
            case "smtp": server = new SmtpServer(port, folder); break;
            case "smtps": server = new SmtpServer(port, folder, true); break;
            case "pop3": server = new Pop3Server(port, folder); break;
            case "sms": server = new SmsGateway(port, folder); break;
            case "ntp": server = new NtpServer(port, folder); break;
            case "publicip": server = new PublicIpServer(port, folder); break;
            case "web": server = new WebFilesServer(port, folder); break;
            default:
                Console.Error.WriteLine($"unknown server {args[0]}");
                return 2;
        }

        using (server)
        {
            Console.WriteLine($"{args[0]} listens on 127.0.0.1:{port}, folder {folder}; Enter stops it");
            Console.ReadLine();
        }
        return 0;
    }
}
