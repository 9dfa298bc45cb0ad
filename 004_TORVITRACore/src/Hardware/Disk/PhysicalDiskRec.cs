/*
 * Holds one disk's values as filled in by PhysicalDiskMgt.Lista; fields that were not requested
 * keep their type defaults. Three read-only text properties turn the raw numbers into display
 * text.
 */
using TORVITRA.Core.FoFi;

namespace TORVITRA.Core.Hardware.Disk
{
   public class PhysicalDiskRec
   {
      /// <summary>
      /// Gives Item4 of the tuple from FiUnits.SizeToTuble for AllocatedSize, or an empty string
      /// when that item is null.
      /// </summary>
      public string AllocatedSizeTxt => FiUnits.SizeToTuble((long) AllocatedSize, 2, true).Item4 ?? "";

      /// <summary>
      /// Casts the raw code to PhysicalDiskMediaType before turning it into text; BusTypeTxt does
      /// the same with PhysicalDisBusType.
      /// </summary>
      public string MediaTypeTxt => ((PhysicalDiskMediaType) MediaType).ToStr();

      public string BusTypeTxt => ((PhysicalDisBusType) BusType).ToStr();

      public bool CanPool;

      public bool IsIndicationEnabled;

      public bool IsPartial;

      public bool IsPowerProtected;

      public bool IsWriteCacheEnabled;

      public string Description;

      public string DeviceId;

      public string FirmwareVersion;

      public string FriendlyName;

      public string OtherCannotPoolReasonDescription;

      public string PartNumber;
      public string PhysicalLocation;

      public string SoftwareVersion;

      public string[] OperationalDetails;

      public uint SpindleSpeed;

      public ulong AllocatedSize;

      public ulong LogicalSectorSize;

      public ulong PhysicalSectorSize;

      public ulong Size;

      public ushort BusType;

      public ushort EnclosureNumber;

      public ushort HealthStatus;

      public ushort MediaType;

      public ushort SlotNumber;

      public ushort UniqueIdFormat;

      public ushort Usage;

      public ulong VirtualDiskFootprint;

      public ushort[] CannotPoolReason;

      public ushort[] OperationalStatus;

      public ushort[] SupportedUsages;
   }
}
