/*
 * Tracks download progress and transfer rate and gives human-readable figures for progress, speed
 * and remaining time; it also lists the machine's network adapters and configures a WebClient
 * subclass. The download path is: NewFile at the start of each file, SetProgress on each progress
 * report, which keeps a bounded queue of timestamped byte increments, then ProgressStr, Speed and
 * LeftTimeStr for display. The two speed methods share a rate that is recalculated at most once
 * per Delay. NetworkAdaptersInfo uses one instance as a collector whose Read fills a list of
 * per-adapter instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORVITRA.Core.Dates;

namespace TORVITRA.Core.Nets
{
  // ============================================================================================
  public class DownloadProgressTracker
  {
    /// <summary>
    /// Maximum number of recent progress increments kept in the queue; older ones are dropped in
    /// SetProgress.
    /// </summary>
    private readonly int SampleSize;
    /// <summary>
    /// Minimum interval between speed recalculations; calls inside it get CachedSpeed.
    /// </summary>
    private readonly TimeSpan Delay;
    private long TotalFileSize;
    private long PreviousProgress;
    /// <summary>
    /// Bytes still to receive, used by LeftTimeStr.
    /// </summary>
    private long Rest;
    /// <summary>
    /// Each entry pairs the time a progress report arrived with the bytes gained since the previous
    /// report.
    /// </summary>
    private readonly Queue<Tuple<DateTime, long>> changes = new Queue<Tuple<DateTime, long>>();
    private double CachedSpeed;
    private DateTime LastUpdateCalculated;

    // ---------------------------------------------------------------------------------------------------
    public DownloadProgressTracker(int sampleSize, TimeSpan delay)
    {
      // The cache window starts at construction, so speed reads as 0 (the default CachedSpeed)
      // until Delay has passed.
      LastUpdateCalculated = DateTime.Now;
      SampleSize = sampleSize;
      Delay = delay;
    }

    // ---------------------------------------------------------------------------------------------------
    public void NewFile()
    {
      // Resets the baseline so the first report for the next file counts its bytes from zero;
      // queued samples are kept.
      PreviousProgress = 0;
    }

    // ---------------------------------------------------------------------------------------------------
    public void SetProgress(long bytesReceived, long totalBytesToReceive)
    {
      TotalFileSize = totalBytesToReceive;
      // Total size and remaining bytes are updated even when the report is then ignored below.
      Rest = totalBytesToReceive - bytesReceived;
      var diff = bytesReceived - PreviousProgress;
      // Repeated or lower byte counts add no sample, so the queue only holds positive increments.
      if (diff <= 0) return;
      PreviousProgress = bytesReceived;
      changes.Enqueue(new Tuple<DateTime, long>(DateTime.Now, diff));
      // Keeps only the SampleSize newest samples, so the rate reflects recent throughput.
      while (changes.Count > SampleSize)
        changes.Dequeue();
    }

    // ---------------------------------------------------------------------------------------------------
    private double Progress()
    {
      return PreviousProgress / (1.0 * TotalFileSize);
    }

    // ---------------------------------------------------------------------------------------------------
    public string ProgressStr()
    {
      return $"{Progress():P0}";
    }

    // ---------------------------------------------------------------------------------------------------
    public string LeftTimeStr()
    {
      var speed = SpeedNum();
      // Remaining seconds are remaining bytes over the rate, e.g. 10,000,000 bytes at 1,000,000
      // B/s gives 10 s; an empty string is returned when no rate is known.
      return speed == 0 ? "" : DateTools.ToReadableString(TimeSpan.FromSeconds(Rest / speed), true);
    }

    // ---------------------------------------------------------------------------------------------------
    public string Speed(bool asBitPreSec = false)
    {
      var spd = SpeedNum();
      // Bytes become bits before unit scaling, so the unit suffix below changes with it.
      if (asBitPreSec) spd *= 8;
      var units = new[] { "", "K", "M", "G" };
      var indx = 0;
      // Divides by 1024 until the value is 1024 or less or the G unit is reached; e.g. 1,500,000
      // B/s becomes 1464.8 then 1.43 with unit M.
      while (spd > 1024 && indx < units.Length - 1)
      {
        indx++;
        spd /= 1024;
      }

      var WhlStr = ToX.ToStr((int)spd).Length;
      // Decimals fill up to three significant whole digits: 1.43 shows two decimals, 146 none, and
      // a result of four or more digits also shows none.
      var nOfDecs = 3 - WhlStr;
      if (nOfDecs < 0) nOfDecs = 0;
      var sfx = asBitPreSec ? "bps" : "B/s";
      return spd <= 0 ? "" : string.Format(System.Globalization.CultureInfo.CurrentCulture, $"{{0:F{nOfDecs}}}" + " {1}{2}", spd, units[indx], sfx);
    }

    // ---------------------------------------------------------------------------------------------------
    private double SpeedNum()
    {
      // Returns the cached rate while inside the Delay window, so frequent display calls don't
      // recompute it.
      if (DateTime.Now < LastUpdateCalculated + Delay) return CachedSpeed;
      LastUpdateCalculated = DateTime.Now;
      CachedSpeed = RateInternal();
      return CachedSpeed;
    }

    // ---------------------------------------------------------------------------------------------------
    private double RateInternal()
    {
      if (changes.Count == 0) return 0;
      // The span runs from the oldest to the newest queued sample.
      var timeSpan = changes.Last().Item1 - changes.First().Item1;
      // E.g. samples of 500, 300 and 200 bytes spread over 4 s give 1000 / 4 = 250 B/s.
      var spd = changes.Sum(t => t.Item2) / timeSpan.TotalSeconds;
      // A single sample gives a zero span and an infinite or NaN result, which is reported as 0.
      return double.IsInfinity(spd) || double.IsNaN(spd) ? 0 : spd;
    }

  } //Cl

  // ============================================================================================
  public class NetworkAdaptersInfo
  {
    public string Name { get; private set; }
    public string IPv4 { get; private set; }
    public string MAC { get; private set; }
    public bool DHCP { get; private set; }
    public long Speed { get; private set; }
    public string OpStatus { get; private set; }
    public string InterfaceType { get; private set; }
    public string SpeedTxt => SpeedToStr();
    /// <summary>
    /// Filled by Read on the collector instance; each call to Read appends, so repeated calls add
    /// the adapters again.
    /// </summary>
    private readonly List<NetworkAdaptersInfo> Info = new List<NetworkAdaptersInfo>();

    // ---------------------------------------------------------------------------------------------------
    public void Read()
    {
      try
      {
        // Loopback interfaces are left out.
        var allIP = from x in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()
                    where x.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback
                    let p = x.GetIPProperties()
                    select new { x, p };

        var ax = from a in allIP
                 select new NetworkAdaptersInfo
                 {
                   Name = a.x.Name ?? "",
                   IPv4 = ((from b in a.p.UnicastAddresses
                            select b.Address).Where(w => (w.AddressFamily != System.Net.Sockets.AddressFamily.InterNetworkV6))).ToStrs(", "),
                   MAC = (from m in a.x.GetPhysicalAddress().GetAddressBytes() select m.ToString("X2")).ToStrs(":"),
                   DHCP = a.x.Supports(System.Net.NetworkInformation.NetworkInterfaceComponent.IPv4) && (a.p.GetIPv4Properties()?.IsDhcpEnabled ?? false),
                   Speed = a.x.Speed,
                   OpStatus = a.x.OperationalStatus.ToString(),
                   InterfaceType = a.x.NetworkInterfaceType.ToString()
                 };
        Info.AddRange(ax);
      }
      catch (Exception ex)
      {
        // Any failure while reading adapters is passed to the shared error recorder instead of
        // being thrown.
        TORVITRA.Core.Debuggers.ErrHnd.RecErr(ex);
      }
    } // IpInfo

    // ---------------------------------------------------------------------------------------------------
    public List<NetworkAdaptersInfo> ToList()
    {
      return Info;
    }

    // ---------------------------------------------------------------------------------------------------
    public IEnumerable<string> ToStrs()
    {
      // One fixed-width line per adapter, with speed padded to 10 characters and the name to 30.
      return Info.Select(r => "IPv4: " + r.IPv4LeadingZeros() +
                              " MAC: " + r.MAC +
                              " DHCP: " + (r.DHCP ? "On " : "Off") +
                              " Speed: " + StrTools.PadL(r.SpeedTxt, 10) + " " +
                              r.OpStatus + ", " +
                              StrTools.PadR(r.Name, 30));
    }

    // ---------------------------------------------------------------------------------------------------
    private string SpeedToStr() => Speed switch
    {
      100000000L => "100 Mbps",
      1000000000L => "1.0 Gbps",
      10000000000L => "10.0 Gbps",
      -1L => "unplugged",
      _ => $"{Speed} bps"
    };

    // ---------------------------------------------------------------------------------------------------
    private string IPv4LeadingZeros()
    {
      if (VsX.nvs(IPv4)) return "";
      // Only a value with four dot-separated parts is padded; other values, such as several joined
      // addresses, are returned unchanged.
      if (StrTools.CountArgs(IPv4, ".") != 4) return IPv4;
      var a = StrTools.Splt(IPv4, '.');
      var s = new System.Text.StringBuilder();
      foreach (var v in a) s.Append(StrTools.PadL(v, 3, '0') + ".");
      // Drops the trailing dot appended after the last part.
      s.Length -= 1;
      return s.ToStr();
    }

  } //Cl

  // ============================================================================================
  public class WebClientX : System.Net.WebClient
  {
    // ---------------------------------------------------------------------------------------------------
    public WebClientX()
    {
      // On OS version 6.1 only, the process-wide protocol setting is set to TLS 1.2 when the
      // client is created.
      if (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor == 1)
        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
    }

  } //Cl

} //NmSp
