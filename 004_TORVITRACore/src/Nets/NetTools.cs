/*
 * Gathers network helpers: IPv4 lookup through DNS, reachability checks by ping or TCP connect,
 * HTTP probes, downloads and a transfer-rate converter. Internet status relies on shared state:
 * ChkInternetWD writes a comma-separated host list into AppsPubs.PublicIPs4Pinging, and
 * InternetStatus reads it and pings those hosts. GetIP, IPsv4thisPC and GetAnyLiveIP all resolve
 * names through GetIPList, which ranks addresses with ow(). The public IPv4 address is fetched
 * from web services once and cached in a static field. GetLocalSrvIPfromDDNS compares against that
 * cache to choose a LAN or a public address.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.Maths;
using TORVITRA.Core.SystemTools;
using TORVITRA.Core.UI.Auxiliaries;

namespace TORVITRA.Core.Nets
{
      public static class NetTools
    {
    
          /// <summary>
          /// Cache for PublicIPv4Address. It stays null until a lookup result or a non-null
          /// fallback is stored, and after that no further lookup happens.
          /// </summary>
          private static string publicIPv4Address;
    
          public static bool IsValidIP(string serverNameOrURL) => serverNameOrURL.vs() && IPAddress.TryParse(serverNameOrURL, out _);
    
          public static string IPv4thisPC => IPsv4thisPC.FirstOrDefault();
    
          /// <summary>
          /// Resolves this machine's own name, so the list holds the ranked IPv4 addresses followed
          /// by the IPv4 loopback.
          /// </summary>
          public static List<string> IPsv4thisPC => GetIPList(SysIdentity.PcName);
    
          /// <summary>
          /// Team machines get a fixed server address chosen by machine name, or the loopback.
          /// Non-team machines get an empty string.
          /// </summary>
          public static string OwnerDefSrvIP =>
             SysIdentity.IsTorvitraTeamPC ? SysIdentity.PcName == "NEPTUNE" ? "192.168.2.99" :
                "127.0.0.1" :
             "";
    
          public static bool ChkInternetWD(string ips = "", bool wWD = true, bool wMsg = true)
          {
                WD.Shw("Έλεγχος σύνδεσης με το internet", "", apply: wWD);
    
                // The host list is stored globally for InternetStatus to read rather than passed
                // to it. An empty argument falls back to a single public DNS server.
                AppsPubs.PublicIPs4Pinging = ips.vs() ? ips : "8.8.4.4"; //Google  DNS
                WD.Cls(wWD);
                if (InternetStatus == InternetStat.Online)
                      return true;
                Msgs.NotFoundMsg("σύνδεση internet ενεργή", apply: wMsg);
                return false;
          }
    
          public static InternetStat InternetStatus
          {
                get
                {
                      // Checks run cheapest first: no network interface up gives NoLan, an empty
                      // host list gives NoHost4Testing, and only then are hosts pinged.
                      if (!IsNetworkAvailable())
                            return InternetStat.NoLan;
    
                      if (AppsPubs.PublicIPs4Pinging.nvs())
                            return InternetStat.NoHost4Testing;
    
                      // Hosts are pinged in list order, and Any stops at the first reply, so with
                      // "a,b" and a answering, b is never pinged. Each silent host can cost the
                      // full 5000 ms default timeout.
                      if (!AppsPubs.PublicIPs4Pinging.Splt(',').Any(address => PingHost(address)))
                            return InternetStat.NoPing;
                      return InternetStat.Online;
                }
          }
    
          public static bool PingWD(string ip, string txt)
          {
                WD.Shw("Έλεγχος σύνδεσης με " + txt + " : " + ip);
    
                var ok = PingHost(ip);
    
                WD.Cls();
                if (ok)
                      return true;
                Msgs.NotFoundMsg("σύνδεση με το " + txt + ", IP " + ip);
                return false;
          }
    
          public static string DDNSreplc(string ddns) { return ddns.Replc("ddns.net", "private").LoCase(); }
    
          public static string GetLocalSrvIPfromDDNS(string ddns)
          {
                var defIP =
                   ddns == "office-a.example" ? "192.168.2.99" :
                   ddns == "site-b.example" ? "192.168.1.221" :
                   ddns == "site-c.example" ? "192.168.1.200" :
                   GetIP(ddns); //λήψη της τρέχουσας από το DNS register;
                      
                var ddnsPB = GetIP(ddns);
                // ddnsPB doubles as the fallback value. If the name resolves to this machine's own
                // public address, the server is on the same network, so the LAN address is
                // returned. A failed first public lookup also makes the comparison match, and that
                // fallback then stays cached.
                return ddnsPB == PublicIPv4Address(ddnsPB) ? defIP : ddnsPB;
          }
    
          public static (bool isOK, string resp) CheckWebSite(string uri)
          {
                try
                {
                      using var client = new HttpClient();
                      // Blocks on the async call. A response with any status code, 404 included,
                      // returns true with its headers; only exceptions such as DNS or connection
                      // failures return false.
                      using var response = client.GetAsync(uri).Result;
                      return (true, $@"{response.Headers}");
                }
                catch (Exception ex) { return (false, ex.ToStr()); }
          }
    
          public static bool UriFileExists(string url)
          {
                // Only status 200 counts as existing. Non-success statuses make GetResponse throw,
                // and the catch turns that into false.
                try
                {
                      // Create the request
                      if (!(WebRequest.Create(url) is HttpWebRequest request))
                            return false;
    
                      // Setup the request with the HTTP HEAD method
                      request.Method = "HEAD";
    
                      // Issue the request
                      if (!(request.GetResponse() is HttpWebResponse response))
                            return false;
    
                      // OK if we have no errors and the status is 200 (OK), read before the response is closed
                      var isOK = response.StatusCode == HttpStatusCode.OK;
    
                      // Close the response
                      response.Close();
    
                      return isOK;
                }
                catch { return false; }
          }
    
          /// <summary>
          /// Passes "?" as the fallback, so a failed first lookup caches "?" for every later
          /// PublicIPv4Address call.
          /// </summary>
          public static string PublicIPv4AddressTxt => "Δημόσια διεύθυνση IPv4".ToEn("Public IPv4 address") + ": " + PublicIPv4Address("?");
    
          public static string PublicIPv4Address(string onErr = null)
          {
                if (publicIPv4Address != null)
                      return publicIPv4Address;
    
                // With a null onErr, a failed lookup leaves the cache null and the next call tries
                // again.
                publicIPv4Address = GetPublicIPv4AddressSub(onErr);
                return publicIPv4Address; //λήψη μία μόνο ΦΟΡΑ!!!!! <-<-<-<-<-<-
          }
    
          private static string GetPublicIPv4AddressSub(string onErr = null)
          {
                string IPify() => new WebClientX().DownloadString("https://api.ipify.org"); // IP 'Live'
    
                string Dyndns()
                {
                      var html = new WebClientX().DownloadString("http://checkip.dyndns.org");
                      // The second service is reached only when the first throws. It returns HTML,
                      // so the first dotted four-number match is taken; no match makes the indexer
                      // throw, which yields onErr.
                      var addressMatches = new Regex(@"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}").Matches(html);
                      return addressMatches[0].ToStrViaObj();
                }
    
                try { return IPify(); }
                catch (Exception ex)
                {
                      ErrHnd.RecErr(ex, "GetPublicIPv4AddressSub step:1");
                      try { return Dyndns(); }
                      catch (Exception ex1) { ErrHnd.RecErr(ex1, "GetPublicIPv4AddressSub step:3"); return onErr; }
                }
          }
    
          public static string GetAnyLiveIP(string addr = null)
          {
                // Candidates are tried in order: the caller's address, the configured public IPs,
                // then fixed hostnames. The first that resolves wins, and null means none did.
                var s = new List<string>();
    
                if (addr.vs())
                      s.Add(addr);
                s.AddRange(AppsCnsts.PublicIPsv4);
                s.Add("www.freegeoip.net");
                s.Add("www.icanhazip.com");
                s.Add("checkip.dyndns.org");
                s.Add("www.gr");
                s.Add("www.microsoft.com");
                s.Add("www.google.com");
    
                foreach (var s1 in s)
                      try
                      {
                            // GetIP catches socket errors itself and yields null, so an
                            // unresolvable name just moves on to the next candidate.
                            var live = GetIP(s1); if (live.vs()) return live;
                      }
                      catch (Exception ex) { ErrHnd.RecErr(ex, @"GetAnyLiveIP(" + TxtTools.dq + s1 + TxtTools.dq + ")"); }
                return null;
          }
    
          /// <summary>
          /// Returns the top-ranked address, only the loopback when nothing else was found, or null
          /// when DNS failed.
          /// </summary>
          public static string GetIP(string hostNameOrAddress) => GetIPList(hostNameOrAddress).FirstOrDefault();
    
          //??  <<[[[https://stackoverflow.com/questions/28369034/get-local-server-ip-c-sharp]]>> 
          private static List<string> GetIPList(string hostNameOrAddress, bool addLocalHostIp = true)
          {
                IPAddress[] hostEntryAddresses;
                // A socket error yields a list holding a single null, so FirstOrDefault callers
                // get null instead of an exception.
                try { hostEntryAddresses = Dns.GetHostAddresses(hostNameOrAddress); }
                catch (SocketException ex) { ErrHnd.RecErr(ex, "GetIPList"); return new List<string> { null }; }
                var s = hostEntryAddresses.
                        OrderByDescending(o => ow().IndexOf(o.ToStrViaObj().Left(3))).
                        Where(h => h.AddressFamily == AddressFamily.InterNetwork).
                        Select(h => h.ToStrViaObj()).ToList();
                if (s.Any())
                {
                      // Appended last so the loopback never outranks a real address.
                      if (addLocalHostIp)
                            s.Add("127.0.0.1");
                      return s;
                }
    
                // With no IPv4 answers, each IPv6 address is reverse-resolved and the IPv4
                // addresses of those entries are collected unranked. The IPv6 loopback is appended
                // even when nothing is found.
                var cs = hostEntryAddresses.
                         Where(h => h.AddressFamily == AddressFamily.InterNetworkV6).
                         Select(h => Dns.GetHostEntry(h)).
                         SelectMany(ihe => ihe.AddressList, (ihe, e) => new { ihe, e }).
                         Where(a => a.e.AddressFamily == AddressFamily.InterNetwork).
                         Select(a => a.e.ToStrViaObj()).ToList();
                if (addLocalHostIp)
                      cs.Add("::1");
                return cs;
          }
    
          public static string DownloadString(string address, bool wMsg = true, bool wWD = true)
          {
                WD.Shw(apply: wWD);
    
                using (var wc = new WebClientX())
                {
                      // Returns null on any failure, after showing the error when wMsg is set.
                      wc.Headers.Add("User-Agent: Other");
                      try { return wc.DownloadString(address); }
                      catch (Exception ex) { WD.Cls(wWD); ErrHnd.ShwErr(ex, $@"DownloadString( {address} )", "", "", wMsg); return null; }
                      finally { WD.Cls(wWD); }
                }
          }
    
          public static bool DownloadFile(string address, string filename, bool wMsg = true, string msgWD = "")
          {
                var p = Fi.ExtractFolder(filename);
                // The folder is created if missing and then checked again, so a failed create
                // reports folder-not-found before any download.
                if (p != null && !Fo.Exists(p, false, false))
                      Fo.Create(p, true);
                if (!Fo.Exists(p, false, false))
                {
                      Msgs.FolderNotFoundMsg(p, wMsg);
                      return false;
                }
    
                // An existing file must be deleted first; a false result abandons the download.
                if (!Fi.DeleteWithMbox(filename, wMsg))
                      return false;
    
                WD.Shw(msgWD, apply: msgWD.vs());
    
                var wc = new WebClientX();
                wc.Headers.Add("User-Agent: Other");
                try { wc.DownloadFile(address, filename); }
                catch (Exception ex) { WD.Cls(msgWD.vs()); ErrHnd.ShwErr(ex, $"DownloadFile( {filename}, {address} )", "", "", wMsg); return false; }
                finally { WD.Cls(msgWD.vs()); }
                return true;
          }
    
          public static double? PingSpeed(string nameOrAddress, byte tries = 10, int timeout = 5000)
          {
                var ss = new List<double>();
    
                // Only successful pings add their elapsed milliseconds. With 10 tries and 4
                // replies the result averages those 4; with none it is null.
                for (var i = 0; i < tries; i++)
                {
                      var sw = new Stopwatch();
                      sw.Start();
                      if (PingHost(nameOrAddress, timeout))
                            ss.Add(sw.Elapsed.TotalMilliseconds);
                }
                return ss.Any() ? ss.Average() : (double?)null;
          }
    
          public static double SpeedRateConverter(long bytes, double sec, bool asBit = false, bool asK = false)
          {
                // Flooring makes any duration under one second return 0, for example 0.9 s.
                if (Math.Floor(sec) <= 0)
                      return 0;
                // For example, 2,097,152 bytes over 2 s gives 1,048,576 bytes/s, so the /1024
                // value is 1024 and the /1024² value is 1.00. asBit multiplies these by 8, and asK
                // picks the /1024 one.
                var byteov = bytes / sec;
                var mb = NumTools.AcuRound(byteov / 1024, 0);
                var mb2 = NumTools.AcuRound(byteov / (1024.0 * 1024.0), 2);
                var tt = mb * 8;
                var tt2 = mb2 * 8;
                if (!asBit)
                      return asK ? mb : mb2;
                return asK ? tt : tt2;
          }
    
          private static bool IsNetworkAvailable() => NetworkInterface.GetIsNetworkAvailable();
    
          public static string PingHostPort(string hostUri, ushort portNumber)
          {
                try
                {
                      // Opening the connection is the whole test. An empty string means the port
                      // accepted; otherwise the socket error message is returned.
                      using (var client = new TcpClient(hostUri, portNumber))
                            return "";
                }
                catch (SocketException ex) { return ex.Message; }
          }
    
          public static bool PingHost(string nameOrAddress, int timeout = 5000)
          {
                try
                {
                      var p = new Ping();
                      // Only PingException is caught and logged. A timeout or unreachable status
                      // also returns false.
                      var pingReply = p.Send(ServerHosts.Address(nameOrAddress), timeout);
                      return pingReply?.Status == IPStatus.Success;
                }
                catch (PingException ex) { ErrHnd.RecErr(ex, $"{nameof(PingHost)}({nameOrAddress}, {timeout})"); }
                return false;
          }
    
          /// <summary>
          /// A literal IP is returned as is; otherwise every address of the DNS host entry is
          /// collected. Any exception sets the out list to null and returns false.
          /// </summary>
          private static bool GetResolvedConnecionIPAddresses(string serverNameOrURL, out List<IPAddress> resolvedIPs)
          {
                var ok = false;
                var ips = new List<IPAddress>();
                try
                {
                      if (!IPAddress.TryParse(serverNameOrURL, out var hostIPAddr))
                      {
                            // then, is URL or server name probably
                            var ipHostInfo = Dns.GetHostEntry(serverNameOrURL);
                            if (ipHostInfo.AddressList is not null && ipHostInfo.AddressList.Length > 0)
                            {
                                  // add all IP
                                  ips.AddRange(ipHostInfo.AddressList);
                                  ok = true;
                            }
                            else if (ipHostInfo.AddressList != null)
                                  foreach (var var in ipHostInfo.AddressList.Where(@var => @var.AddressFamily == AddressFamily.InterNetwork))
                                  {
                                        ips.Add(var);
                                        ok = true;
                                  }
                      }
                      else if (hostIPAddr != null)
                      {
                            ips.Add(hostIPAddr);
                            ok = true;
                      }
                }
                catch { ok = false; ips = null; }
                finally
                {
                      resolvedIPs = ips;
                }
                return ok;
          }
          /// <summary>
          /// Index order drives GetIPList's ranking, so later prefixes rank higher.
          /// </summary>
          internal static List<string> ow() => new() { "10.", "192" };
    }
}
