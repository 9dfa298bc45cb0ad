/*
 * Holds the application settings as one object that XmlSerializer maps to a "settings" root
 * element. Each property binds to a child element of the same name, and the nested sections
 * (partner info, tax rates, Ezprocsyn, device list, encodings) are stored as child objects. Most
 * switches are bytes rather than bools, so the XML carries numbers. Property initializers supply
 * the values a loaded file falls back to when an element is missing. Init is a separate step,
 * called on an existing instance, that pushes defaults into nested sections; the constructor does
 * not call it.
 */
using System.Xml.Serialization;

namespace TORVITRA.Core.AadeCore.Cybetix.SynSettingsMgt
{
        [XmlRoot("settings")]
        public sealed class SynStgs
        {
                #region Methods

                /// <summary>
                /// Calls Init on PartnerInfo, TaxRates and Encodings, in that order, and on no
                /// other section. For TaxRates, the call adds the nine default rates only when the
                /// list is empty. Running it after loading therefore keeps stored rates, and
                /// running it twice adds nothing.
                /// </summary>
                public void Init()
                {
                        PartnerInfo.Init();
                        TaxRates.Init();
                        Encodings.Init();
                }

                #endregion

                #region Properties

                /// <summary>
                /// Byte switches without an initializer load as 0 when their element is missing
                /// from the XML, while most of those from EchoQRMessage onward start at 1. Changing
                /// an initializer changes what a file lacking that element loads as.
                /// </summary>
                [XmlElement("SynApiConnector")] public byte SynApiConnector { get; set; }
                [XmlElement("HideJavaTerminal")] public byte HideJavaTerminal { get; set; }
                [XmlElement("PartialUpload")] public byte PartialUpload { get; set; }
                [XmlElement("SaveQRMessage")] public byte SaveQRMessage { get; set; }
                [XmlElement("HideOnMinimized")] public byte HideOnMinimized { get; set; }
                [XmlElement("UsePasswordProtection")] public byte UsePasswordProtection { get; set; }
                [XmlElement("UseZReportPassword")] public byte UseZReportPassword { get; set; }
                [XmlElement("UseProfilePassword")] public byte UseProfilePassword { get; set; }
                [XmlElement("LockProfiles")] public byte LockProfiles { get; set; }
                [XmlElement("DebugMode")] public byte DebugMode { get; set; }
                [XmlElement("ValidateTaxRates")] public byte ValidateTaxRates { get; set; }
                [XmlElement("UseJavaGetOnlyTime")] public byte UseJavaGetOnlyTime { get; set; }
                [XmlElement("IgnoreMissingEtxtError")] public byte IgnoreMissingEtxtError { get; set; }
                [XmlElement("IgnoreRemainingZError")] public byte IgnoreRemainingZError { get; set; }
                [XmlElement("IgnoreCancelDocValidation")] public byte IgnoreCancelDocValidation { get; set; }
                [XmlElement("SuppressErrors")] public byte SuppressErrors { get; set; }
                [XmlElement("FullYear")] public byte FullYear { get; set; }
                [XmlElement("EchoQRMessage")] public byte EchoQRMessage { get; set; } = 1;
                /// <summary>
                /// Path and password strings default to an empty string rather than null, so a
                /// missing element still yields a non-null value.
                /// </summary>
                [XmlElement("SaveQRMessagePath")] public string SaveQRMessagePath { get; set; } = "";
                [XmlElement("UseExtraFields")] public byte UseExtraFields { get; set; } = 1;
                [XmlElement("UseExtra215Fields")] public byte UseExtra215Fields { get; set; } = 1;
                [XmlElement("JavaSettingsPath")] public string JavaSettingsPath { get; set; } = "";
                [XmlElement("JavaEcho")] public byte JavaEcho { get; set; } = 1;
                [XmlElement("DocConfigsPath")] public string DocConfigsPath { get; set; } = "";
                [XmlElement("CheckJavaOnStart")] public byte CheckJavaOnStart { get; set; } = 1;
                [XmlElement("AdminPassword")] public string AdminPassword { get; set; } = "";
                [XmlElement("ZReportPassword")] public string ZReportPassword { get; set; } = "";
                [XmlElement("ProfilePassword")] public string ProfilePassword { get; set; } = "";
                /// <summary>
                /// Nested sections are created by initializers, so Init can reach PartnerInfo,
                /// TaxRates and Encodings on a freshly constructed object without null checks.
                /// </summary>
                [XmlElement("PartnerInfo")] public SynStgsPartnerInfo PartnerInfo { get; set; } = new SynStgsPartnerInfo();
                [XmlElement("ShowStartupDialog")] public byte ShowStartupDialog { get; set; } = 1;
                /// <summary>
                /// Falls back to "en" when the element is missing.
                /// </summary>
                [XmlElement("Language")] public string Language { get; set; } = "en";
                [XmlElement("ErrorView")] public byte ErrorView { get; set; } = 1;
                /// <summary>
                /// The two retry values are ints rather than bytes, with defaults of 1000 and 30
                /// respectively.
                /// </summary>
                [XmlElement("RetryMilSeconds")] public int RetryMilSeconds { get; set; } = 1000;
                [XmlElement("MaxRetrySeconds")] public int MaxRetrySeconds { get; set; } = 30;
                [XmlElement("TaxRates")] public SynStgsTaxRates TaxRates { get; set; } = new SynStgsTaxRates();
                [XmlElement("UseJavaUploader")] public byte UseJavaUploader { get; set; } = 1;
                [XmlElement("PortableJavaPath")] public string PortableJavaPath { get; set; } = "";
                [XmlElement("Ezprocsyn")] public SynStgsEzprocsyn Ezprocsyn { get; set; } = new SynStgsEzprocsyn();
                [XmlElement("DeviceList")] public SynStgsDeviceList DeviceList { get; set; } = new SynStgsDeviceList();
                [XmlElement("Encodings")] public SynStgsEncodings Encodings { get; set; } = new SynStgsEncodings();
                [XmlElement("CancelDocSearchDepth")] public byte CancelDocSearchDepth { get; set; } = 1;
                [XmlElement("AfterSignatureErrorsReporting")] public byte AfterSignatureErrorsReporting { get; set; } = 1;

                #endregion
        }
}
