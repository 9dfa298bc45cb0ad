/*
 * Queries an NTP server with the Rebex Ntp client, prints the request and response timestamps and
 * the server's stratum and version, then adds the reported offset to the local clock to show the
 * corrected time.
 */
using System;
using Rebex.Net;

namespace TORVITRA.Core.Nets
{
  // ===============================================================================
  public static class NTPTools
  {
    // ---------------------------------------------------------------------------------------------------
    public static void Test()
    {
      // The Rebex licence key must be set before the Ntp client is used.
      Rebex.Licensing.Key = Utils.RebexGetKey();

      var ntp = new Ntp("pool.ntp.org") { VersionNumber = 4 };
      var response = ntp.GetTime();
      var time = response.Packet;

      Console.WriteLine(string.Format("We sent the request to the server at {0} UTC and received its response at {1} UTC.", time.OriginateTimestamp, time.DestinationTimestamp));
      Console.WriteLine(string.Format("The server at {0} has stratum {1} and runs NTP version {2}.", "pool.ntp.org", time.Stratum, time.VersionNumber));
      Console.WriteLine(string.Format("It received our request at {0} UTC and responded to it at {1} UTC.", time.ReceiveTimestamp, time.TransmitTimestamp));
      Console.WriteLine("");

      DateTime now = DateTime.Now;
      // The offset is applied to the local time read just above, not to the time the request was
      // sent.
      var offset = response.TimeOffset;

      // apply the time offset
      DateTime corrected = now + offset.ToTimeSpan();

      // display the result
      Console.WriteLine(string.Format("The current local time is {0} and it should be adjusted to {1}.", now, corrected));
    }

  } //Cl

} //Ns
