namespace TORVITRA.Core.Hardware.Disk;

/// <summary>
/// The properties of the MSFT_PhysicalDisk class that PhysicalDiskMgt can read.
/// </summary>
public enum PhysicalDiskProps
{
    AllocatedSize,
    BusType,
    CanPool,
    CannotPoolReason,
    Description,
    DeviceId,
    EnclosureNumber,
    FirmwareVersion,
    FriendlyName,
    HealthStatus,
    IsIndicationEnabled,
    IsPartial,
    IsPowerProtected,
    IsWriteCacheEnabled,
    LogicalSectorSize,
    MediaType,
    OperationalDetails,
    OperationalStatus,
    OtherCannotPoolReasonDescription,
    PartNumber,
    PhysicalLocation,
    PhysicalSectorSize,
    Size,
    SlotNumber,
    SoftwareVersion,
    SpindleSpeed,
    SupportedUsages,
    UniqueIdFormat,
    Usage,
    VirtualDiskFootprint
}

/// <summary>
/// The MediaType codes of MSFT_PhysicalDisk.
/// </summary>
public enum PhysicalDiskMediaType : ushort
{
    Unspecified = 0,
    HDD = 3,
    SSD = 4,
    SCM = 5
}

/// <summary>
/// The BusType codes of MSFT_PhysicalDisk.
/// </summary>
public enum PhysicalDisBusType : ushort
{
    Unknown = 0,
    SCSI = 1,
    ATAPI = 2,
    ATA = 3,
    IEEE1394 = 4,
    SSA = 5,
    FibreChannel = 6,
    USB = 7,
    RAID = 8,
    iSCSI = 9,
    SAS = 10,
    SATA = 11,
    SD = 12,
    MMC = 13,
    Reserved = 14,
    FileBackedVirtual = 15,
    StorageSpaces = 16,
    NVMe = 17,
    MicrosoftReserved = 18
}
