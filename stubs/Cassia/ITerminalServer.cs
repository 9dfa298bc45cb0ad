// Stands in for Cassia's ITerminalServer and TerminalServicesManager (the sessions of the local server): the
// sessions are the logins that `who` lists, each Active; where `who` is missing (Windows) the list is empty.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Cassia
{
    public interface ITerminalServer : IDisposable
    {
        void Open();

        IList<ITerminalServicesSession> GetSessions();
    }

    public class TerminalServicesManager
    {
        public ITerminalServer GetLocalServer() => new LocalServer();
    }

    internal sealed class LocalServer : ITerminalServer
    {
        private bool opened;

        public void Open() => opened = true;

        public IList<ITerminalServicesSession> GetSessions()
        {
            // Cassia lets the local server be read without calling Open; this stub throws until
            // Open has been called.
            if (!opened) throw new InvalidOperationException("The server is not open.");

            // Each line from who gives an Active session named by its first column, whereas Cassia
            // reports each session's real state.
            return WhoLines()
                .Select(line => line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                .Where(cols => cols.Length > 0)
                .Select(cols => (ITerminalServicesSession)new TerminalServicesSession(cols[0], ConnectionState.Active))
                .ToList();
        }

        private static IEnumerable<string> WhoLines()
        {
            try
            {
                var psi = new ProcessStartInfo("who")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    CreateNoWindow = true
                };
                using (var p = Process.Start(psi))
                {
                    if (p == null) return Enumerable.Empty<string>();
                    var output = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    return output.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                }
            }
            catch (Exception)
            {
                return Enumerable.Empty<string>();
            }
        }

        public void Dispose() => opened = false;
    }
}
