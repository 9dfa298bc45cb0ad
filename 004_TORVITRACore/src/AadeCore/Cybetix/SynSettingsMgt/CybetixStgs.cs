using TORVITRA.Core.ABC;
using TORVITRA.Core.Biz;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.XML;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORVITRA.Core.AadeCore.Cybetix.SynSettingsMgt
{
#region SYN SETTINGS
/// <summary>
/// Ρυθμίσεις του Cybetix.
/// </summary>
[XmlRoot("Ezprocsyn")]
public sealed class SynStgsEzprocsyn
{
    /// <summary>
    /// Default upload server. The initializer on Server uses it when the element is missing.
    /// </summary>
    public static string DefServer => @"http://tam.gsis.gr/eafdss/myweb/websend.php";
    [XmlElement("server")] public string Server { set; get; } = DefServer;
    [XmlElement("upload")] public byte Upload { set; get; } = 0x00;
    [XmlElement("sortfiles")] public byte Sortfiles { set; get; } = 0x00;
    [XmlElement("proxyhost")] public string Proxyhost { set; get; } = "";
    [XmlElement("proxyport")] public ushort Proxyport { set; get; } = 0;
    [XmlElement("proxyUsername")] public string ProxyUsername { set; get; } = "";
    [XmlElement("proxyPassword")] public string ProxyPassword { set; get; } = "";
}

/// <summary>
/// Define the behaviour of the control over devices.<br/>
/// [Specific settings over an Specific contact of [DeviceInfo >> Device]]
/// </summary>
[XmlRoot("Device")]
public sealed class SynStgsDevice
{
    /// <summary>
    /// SN (attribute sn) and SerialNumber (element) share one value: each setter writes both
    /// fields, so whichever the XML holds, both properties read the same after deserializing.
    /// </summary>
    private string serialNumber;
    /// <summary>
    /// Serial number of VSDC<br/>
    /// It can create the device.
    /// </summary>
    [XmlAttribute("sn")]
    public string SN { set { this.sn = value; this.serialNumber = value; } get => this.sn; }
    private string sn;
    /// <summary>
    /// Serial number of VSDC<br/>
    /// It can create the device.
    /// </summary>
    [XmlElement("SerialNumber")]
    public string SerialNumber { set { this.serialNumber = value; this.sn = value; } get => this.serialNumber; }
    [XmlElement("Name")] public string Name { set; get; } = "";
    /// <summary>
    /// Required, only for the Standalone cases<br/>
    /// Can be used to issue receipts with merchant AFM other than the one on SIM card.<br/>
    /// To be used in conjunction with the Greek Fiscal Module <br/>
    /// It can create the device.
    /// </summary>
    [XmlElement("AFM")] public string AFM { set; get; } = "";
    /// <summary>
    /// For the 2014 and above series of devices the PublicKey is stored on the VSDC to be used for internal <br/>
    /// communication between the VSDC and the Fiscal Module. For the 2012 series of devices you have to provide this key manually.
    /// </summary>
    [XmlElement("LicenseKey")] public string LicenseKey { set; get; } = "";
    [XmlElement("LicenseEthernetKey")] public string LicenseEthernetKey { set; get; } = "";
    /// <summary>
    /// Δεν προέρχεται από τον εξωτερικό κόσμο, και ως εκ τούτου δεν υφίσταται ανάγκη να διορθωθεί σε <see cref="StrTools.TrimString(string)"/>, καθώς είναι Base64.
    /// </summary>
    [XmlElement("EncryptionKey")] public string EncryptionKey { set; get; } = "";
    /// <summary>
    /// Numeric settings use byte or ushort, so values in the file outside 0 to 255 or 0 to 65535
    /// make deserialization fail.
    /// </summary>
    [XmlElement("ConnType")] public byte ConnType { set; get; } = 0x00;
    [XmlElement("IP")] public string IP { set; get; } = "";
    [XmlElement("Port")] public ushort Port { set; get; } = 0x0000;
    [XmlElement("ClaimPort")] public ushort ClaimPort { set; get; } = 0x0000;
    [XmlElement("WorkDates")] public int WorkDates { set; get; } = 0x01;
    /// <summary>
    /// Has no initializer, unlike its neighbours, so it is null when absent. SaveSynStgs changes an
    /// empty value into a single space in the saved file.
    /// </summary>
    [XmlElement("WorkPath")] public string WorkPath { set; get; }
    [XmlElement("BackupDates")] public int BackupDates { set; get; } = 0x00;
    [XmlElement("BackupPath")] public string BackupPath { set; get; } = "";
    [XmlElement("ExtraZFolderPath")] public string ExtraZFolderPath { set; get; } = "";
    [XmlElement("ZRestoredZs")] public int ZRestoredZs { set; get; } = 20;
    [XmlElement("HashProduce")] public byte HashProduce { set; get; } = 0x01;
}
/// <summary>
/// Παραμέτροι υπογραφή συσκευής.<br/>
/// Παρέχει ρυθμίσεις για ένα ή περισότερα Cybetix devices.
/// </summary>
[XmlRoot("DeviceList")]
public sealed class SynStgsDeviceList
{
    [XmlElement("Device")] public SynStgsDevice Device { set; get; } = new();
}
/// <summary>
/// Επιπλέον πληροφορίες για το δελτίο
/// </summary>
[XmlRoot("PartnerInfo")]
public sealed class SynStgsPartnerInfo
{
    /// <summary>
    /// These defaults serve both as initializers and in Init(), which restores any field the file
    /// left empty.
    /// </summary>
    public static string DefCompanyName => CompanyTools.ZentevioComp.UpCase(true, true);
    public static string DefPartnerName => "Zentevio".UpCase(true, true);
    public static string DefContactNumber => CompanyTools.ZentevioPhones(false);
    public static string DefContactEmail => "com@vendor.example";
    public void Init()
    {
        if (CompanyName.nvs()) CompanyName = DefCompanyName;
        if (PartnerName.nvs()) PartnerName = DefPartnerName;
        if (ContactNumber.nvs()) ContactNumber = DefContactNumber;
        if (ContactEmail.nvs()) ContactEmail = DefContactEmail;
    }

    [XmlElement("CompanyName")] public string CompanyName { set; get; } = DefCompanyName;
    [XmlElement("PartnerName")] public string PartnerName { set; get; } = DefPartnerName;
    [XmlElement("ContactNumber")] public string ContactNumber { set; get; } = DefContactNumber;
    [XmlElement("ContactEmail")] public string ContactEmail { set; get; } = DefContactEmail;
}

/// <summary>
/// Διαθέσιμα encodings
/// </summary>
[XmlRoot("Encoding")]
public sealed class SynStgsEncoding
{
    [XmlAttribute("codepage")] public string Codepage { set; get; }
    [XmlAttribute("name")] public string Name { set; get; }
    [XmlAttribute("keyword")] public string Keyword { set; get; } = "";
}
[XmlRoot("Encodings")]
public sealed class SynStgsEncodings
{

    [XmlElement("Encoding")] public List<SynStgsEncoding> EncodingList { set; get; } = new();

    public void Init()
    {
        // The built-in list is added only when the file gave no encodings; once any entry exists,
        // the list from the file is kept as it is.
        if (this.EncodingList.Count > 0) return;

        // Codepages 0 and 1 are special entries, shown as system default and keyword selection,
        // not real codepages.
        this.EncodingList.Add(new() { Codepage = "0", Name = "Systems Default" });
        this.EncodingList.Add(new() { Codepage = "1", Name = "Using KeyWord" });
        this.EncodingList.Add(new() { Codepage = "737", Name = "Greek (DOS)" });
        this.EncodingList.Add(new() { Codepage = "869", Name = "Greek, Modern (DOS)" });
        this.EncodingList.Add(new() { Codepage = "1253", Name = "Greek (Windows)" });
    }
}
#endregion
}
