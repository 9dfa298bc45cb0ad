/*
 * Reads physical disk data from the WMI class MSFT_PhysicalDisk in the
 * root\Microsoft\Windows\Storage namespace. Callers first choose properties with AddProperty,
 * which fills pl. Lista then queries the disks and, for each disk, copies only the chosen
 * properties into a new PhysicalDiskRec, leaving the rest at their defaults. A value whose read or
 * cast throws gets a fallback (0, false, null, "?" or "NA") instead of stopping the scan. Records
 * accumulate in phDisk, which Lista both fills and returns, so each call appends a fresh set after
 * the records of earlier calls.
 */
using System.Collections.Generic;
using System.Linq;
using TORVITRA.Core.Debuggers;
using System;
using System.Management;
using TORVITRA.Core.FoFi;

namespace TORVITRA.Core.Hardware.Disk
{
   /// <summary>
   ///  Requires Windows 8 or later
   /// </summary>
   public sealed class PhysicalDiskMgt
   {
      /// <summary>
      /// Order and duplicates don't matter: Lista only tests whether a property is present, so a
      /// property added twice is still read once per disk.
      /// </summary>
      public void AddProperty(PhysicalDiskProps prop)
      {
         pl.Add(prop);
      }

      /// <summary>
      /// Returns the instance's own list rather than a copy, so a later call to Lista changes the
      /// sequence an earlier caller holds.
      /// </summary>
      public IEnumerable<PhysicalDiskRec> Lista()
      {
         // Version 6.2 is Windows 8; below it, no query runs and phDisk comes back as it is, empty
         // if Lista never filled it.
         if (Environment.OSVersion.Version < new Version(6, 2)) return phDisk;

         try
         {
            // "\\." names the local machine.
            var scope = new ManagementScope(@"\\.\root\Microsoft\Windows\Storage");
            var query = new ObjectQuery("SELECT * FROM MSFT_PhysicalDisk");
            var moSearcher = new ManagementObjectSearcher(scope, query);
            var moCollection = moSearcher.Get();

            foreach (var mo in moCollection)
            {
               var rec = new PhysicalDiskRec();

               // Each block reads one WMI property and unboxes it to the exact CIM type, e.g. a
               // uint64 AllocatedSize as ulong. A mismatched type, or a null unboxed to a value
               // type, throws into the catch, which stores the fallback.
               if (pl.Any(x => x == PhysicalDiskProps.AllocatedSize))
                  try
                  {
                     rec.AllocatedSize = (ulong) mo["AllocatedSize"];
                  }
                  catch
                  {
                     rec.AllocatedSize = 0;
                  }

               // BusType arrives as a uint16, so it is unboxed as ushort; unboxing it as int would
               // throw and leave 0.
               if (pl.Any(x => x == PhysicalDiskProps.BusType))
                  try
                  {
                     rec.BusType = (ushort) mo["BusType"];
                  }
                  catch
                  {
                     rec.BusType = 0;
                  }

               if (pl.Any(x => x == PhysicalDiskProps.CanPool))
                  try
                  {
                     rec.CanPool = (bool) mo["CanPool"];
                  }
                  catch
                  {
                     rec.CanPool = false;
                  }

               if (pl.Any(x => x == PhysicalDiskProps.CannotPoolReason))
                  try
                  {
                     // Array properties cast to null without throwing, so null here can mean
                     // either an absent value or a failed read.
                     rec.CannotPoolReason = (ushort[]) mo["CannotPoolReason"];
                  }
                  catch
                  {
                     rec.CannotPoolReason = null;
                  }

               if (pl.Any(x => x == PhysicalDiskProps.Description))
                  try
                  {
                     // Casting a null to string does not throw, so a disk with no description
                     // keeps null; "?" appears only when the read itself throws, e.g. for an
                     // unknown property name.
                     rec.Description = (string) mo["Description"];
                  }
                  catch
                  {
                     rec.Description = "?";
                  }

               if (pl.Any(x => x == PhysicalDiskProps.DeviceId))
                  try
                  {
                     // Unlike the string fields above, this one calls ToString, so a null value
                     // throws and gives "NA" rather than null.
                     rec.DeviceId = mo["DeviceId"].ToString();
                  }
                  catch
                  {
                     rec.DeviceId = "NA";
                  }

               if (pl.Any(x => x == PhysicalDiskProps.EnclosureNumber))
                  try
                  {
                     rec.EnclosureNumber = (ushort) mo["EnclosureNumber"];
                  }
                  catch
                  {
                     rec.EnclosureNumber = 0;
                  }

               if (pl.Any(x => x == PhysicalDiskProps.FirmwareVersion))
                  try
                  {
                     rec.FirmwareVersion = (string) mo["FirmwareVersion"];
                  }
                  catch
                  {
                     rec.FirmwareVersion = "?";
                  }

               if (pl.Any(x => x == PhysicalDiskProps.FriendlyName))
                  try
                  {
                     rec.FriendlyName = (string) mo["FriendlyName"];
                  }
                  catch
                  {
                     rec.FriendlyName = "?";
                  }

               if (pl.Any(x => x == PhysicalDiskProps.HealthStatus))
                  try
                  {
                     rec.HealthStatus = (ushort) mo["HealthStatus"];
                  }
                  catch
                  {
                     rec.HealthStatus = 0;
                  }

               if (pl.Any(x => x == PhysicalDiskProps.IsIndicationEnabled))
                  try
                  {
                     rec.IsIndicationEnabled = (bool) mo["IsIndicationEnabled"];
                  }
                  catch
                  {
                     rec.IsIndicationEnabled = false;
                  }

               if (pl.Any(x => x == PhysicalDiskProps.IsPartial))
                  try
                  {
                     rec.IsPartial = (bool) mo["IsPartial"];
                  }
                  catch
                  {
                     rec.IsPartial = false;
                  }

               if (pl.Any(x => x == PhysicalDiskProps.IsPowerProtected))
                  try
                  {
                     rec.IsPowerProtected = (bool) mo["IsPowerProtected"];
                  }
                  catch
                  {
                     rec.IsPowerProtected = false;
                  }

               if (pl.Any(x => x == PhysicalDiskProps.IsWriteCacheEnabled))
                  try
                  {
                     rec.IsWriteCacheEnabled = (bool) mo["IsWriteCacheEnabled"];
                  }
                  catch
                  {
                     rec.IsWriteCacheEnabled = false;
                  }

               // Sector sizes and Size are unboxed as ulong; a reader expecting a smaller integer
               // type would always take the fallback.
               if (pl.Any(x => x == PhysicalDiskProps.LogicalSectorSize))
                  try
                  {
                     rec.LogicalSectorSize = (ulong) mo["LogicalSectorSize"];
                  }
                  catch
                  {
                     rec.LogicalSectorSize = 0;
                  }

               if (pl.Any(x => x == PhysicalDiskProps.MediaType))
                  try
                  {
                     rec.MediaType = (ushort) mo["MediaType"];
                  }
                  catch
                  {
                     rec.MediaType = 0;
                  }

               if (pl.Any(x => x == PhysicalDiskProps.OperationalDetails))
                  try
                  {
                     rec.OperationalDetails = (string[]) mo["OperationalDetails"];
                  }
                  catch
                  {
                     rec.OperationalDetails = null;
                  }

               if (pl.Any(x => x == PhysicalDiskProps.OperationalStatus))
                  try
                  {
                     rec.OperationalStatus = (ushort[]) mo["OperationalStatus"];
                  }
                  catch
                  {
                     rec.OperationalStatus = null;
                  }

               if (pl.Any(x => x == PhysicalDiskProps.OtherCannotPoolReasonDescription))
                  try
                  {
                     rec.OtherCannotPoolReasonDescription = (string) mo["OtherCannotPoolReasonDescription"];
                  }
                  catch
                  {
                     rec.OtherCannotPoolReasonDescription = "?";
                  }

               if (pl.Any(x => x == PhysicalDiskProps.PartNumber))
                  try
                  {
                     rec.PartNumber = (string) mo["PartNumber"];
                  }
                  catch
                  {
                     rec.PartNumber = "?";
                  }

               if (pl.Any(x => x == PhysicalDiskProps.PhysicalLocation))
                  try
                  {
                     rec.PhysicalLocation = (string) mo["PhysicalLocation"];
                  }
                  catch
                  {
                     rec.PhysicalLocation = "?";
                  }

               if (pl.Any(x => x == PhysicalDiskProps.PhysicalSectorSize))
                  try
                  {
                     rec.PhysicalSectorSize = (ulong) mo["PhysicalSectorSize"];
                  }
                  catch
                  {
                     rec.PhysicalSectorSize = 0;
                  }

               if (pl.Any(x => x == PhysicalDiskProps.SlotNumber))
                  try
                  {
                     rec.SlotNumber = (ushort) mo["SlotNumber"];
                  }
                  catch
                  {
                     rec.SlotNumber = 0;
                  }

               if (pl.Any(x => x == PhysicalDiskProps.Size))
                  try
                  {
                     rec.Size = (ulong) mo["Size"];
                  }
                  catch
                  {
                     rec.Size = 0;
                  }

               if (pl.Any(x => x == PhysicalDiskProps.SoftwareVersion))
                  try
                  {
                     rec.SoftwareVersion = (string) mo["SoftwareVersion"];
                  }
                  catch
                  {
                     rec.SoftwareVersion = "?";
                  }

               if (pl.Any(x => x == PhysicalDiskProps.SpindleSpeed))
                  try
                  {
                     // SpindleSpeed is the one uint32 property, unboxed as uint.
                     rec.SpindleSpeed = (uint) mo["SpindleSpeed"];
                  }
                  catch
                  {
                     rec.SpindleSpeed = 0;
                  }

               if (pl.Any(x => x == PhysicalDiskProps.SupportedUsages))
                  try
                  {
                     rec.SupportedUsages = (ushort[]) mo["SupportedUsages"];
                  }
                  catch
                  {
                     rec.SupportedUsages = null;
                  }

               if (pl.Any(x => x == PhysicalDiskProps.UniqueIdFormat))
                  try
                  {
                     rec.UniqueIdFormat = (ushort) mo["UniqueIdFormat"];
                  }
                  catch
                  {
                     rec.UniqueIdFormat = 0;
                  }

               if (pl.Any(x => x == PhysicalDiskProps.Usage))
                  try
                  {
                     rec.Usage = (ushort) mo["Usage"];
                  }
                  catch
                  {
                     rec.Usage = 0;
                  }

               if (pl.Any(x => x == PhysicalDiskProps.VirtualDiskFootprint))
                  try
                  {
                     rec.VirtualDiskFootprint = (ulong) mo["VirtualDiskFootprint"];
                  }
                  catch
                  {
                     rec.VirtualDiskFootprint = 0;
                  }

               // Added only after every chosen property has been tried, so each disk yields
               // exactly one record even when some values fell back.
               phDisk.Add(rec);
            }
         }
         catch (Exception any)
         {
            // A failure outside the per-property blocks, e.g. a missing Storage namespace or a
            // failed query, is logged and ends the scan; records added before it stay in phDisk.
            ErrHnd.RecErr(any, nameof(PhysicalDiskMgt), false);
         }

         // The same list is returned whether the scan finished or failed.
         return phDisk;
      }

      /// <summary>
      /// Properties chosen through AddProperty; Lista reads it without changing it.
      /// </summary>
      private readonly List<PhysicalDiskProps> pl = new List<PhysicalDiskProps>();

      /// <summary>
      /// Shared result list that Lista keeps appending to and returns.
      /// </summary>
      private readonly List<PhysicalDiskRec> phDisk = new List<PhysicalDiskRec>();
   }
}
