using TORVITRA.Core.ABC;
using TORVITRA.Core.Biz;
using TORVITRA.Core.Cults;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.SystemTools;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.XML;
using System.Xml;

namespace TORVITRA.Core.AadeCore.Cybetix
{
/// <summary>
/// Διάφορα εργαλειάκια.
/// </summary>
public static class CybetixTools
{
    #region STGSs
    /// <summary>
    /// Settings live beside the executable, except when SysIdentity.IsVSopened is set, where the
    /// working folder is used so runs from the IDE read and write the project copy instead.
    /// </summary>
    private static string StgsFo()
    {
        var result = SysFoFi.ExeFo;
        if (SysIdentity.IsVSopened) result = SysFoFi.WorkingFo;
        return result;
    }
    /// <summary>
    /// StgsFo() must return a folder ending in a separator, because the file name is appended with
    /// no separator of its own.
    /// </summary>
    private static string StgsFi() => StgsFo() + "settings.xml";

    /// <summary>
    /// AFM του customer.<br/>
    /// Ανάλογα με την πρακτική που θα ακολουθηθεί στην εγκατάσταση, το Cybetix device ή το ezprocsyn θα έχει
    /// τα αντίστοιχα αρχεία από τον υπεύθυνο αντιπρόσωπο πριν την εγκατάσταση και θα είναι
    /// έτοιμο να λειτουργήσει από την πρώτη στιγμή.<br/>
    /// Οπότε, για να είναι εύκολη η ανάγνωση του AFM του customer μόλις θα χρησιμοποιηθεί το πακέτο, αυτός ο AFM
    /// περνιέται στο όνομα του φακέλου εγκατάστασης.
    /// </summary>
    public static string AFMbyFo => Fo.FolderSplitter(StgsFo(), 2);

    /// <summary>
    /// Σειριακός αριθμός της συσκευής<br/>
    /// Ανάλογα με την πρακτική που θα ακολουθηθεί στην εγκατάσταση, το Cybetix device ή το ezprocsyn θα έχει
    /// τα αντίστοιχα αρχεία από τον υπεύθυνο αντιπρόσωπο πριν την εγκατάσταση και θα είναι
    /// έτοιμο να λειτουργήσει από την πρώτη στιγμή.<br/>
    /// Οπότε, για να είναι εύκολη η ανάγνωση του σειριακού αριθμού της συσκευής μόλις θα χρησιμοποιηθεί το πακέτο, αυτός ο αριθμός
    /// περνιέται στο όνομα του φακέλου εγκατάστασης.
    /// </summary>
    public static string SerialNumberByFo => Fo.FolderSplitter(StgsFo(), 1);
    #endregion

    /// <summary>
    /// Το όνομα αρχείου για το ezprocsyn.
    /// </summary>
    public const string EzpPocSynFile = "ezprocsyn.xml";

    /// <summary>
    /// Πλήρης διαδρομή αρχείου <see cref="EzpPocSynFile"/>
    /// </summary>
    /// <param name="tfsdFo">'Trailing Forward Slash Directory Folder'<br/> Πλήρης φάκελος με όνομα φακέλου στο τελος με <b>'/'</b>.</param>
    /// <returns></returns>
    public static string EzpPocSynFi(string tfsdFo) => tfsdFo + EzpPocSynFile;

    /// <summary>
    /// Το αρχείο του <br/>
    /// <b>'BICOv4.Cybetix.exe'</b>.
    /// </summary>
    public static string CybetixConfigFilenameDL { get => AppFoFi.FoAppStaticTemp + $"BICOv4.Cybetix.exe"; }

    /// <summary>
    /// Το αρχείο του <br/>
    /// <b>'BICOv4.Cybetix.exe'</b>.
    /// </summary>
    public static string CybetixConfigFilenameWeb { get => "https://www.vendor.example/DL/BICOv4.Cybetix/BICOv4.Cybetix.exe"; }


    /// <summary>
    /// Διαβάζει το filestream δηλώσεων και επιστρέφει τη δήλωση
    /// </summary>
    /// <returns></returns>
    public static SynSettingsMgt.SynStgs LoadSynStgs()
    {
        // A missing settings file is not an error: a fresh SynStgs with its initializer defaults
        // is used, and Init() still runs on both paths so the filled defaults are the same.
        var inFile = StgsFi();
        SynSettingsMgt.SynStgs result;
        if (Fi.Exists(inFile)) 
            result = XMLextensions.Deserialize<SynSettingsMgt.SynStgs>(Fi.TextRead(inFile, false, System.Text.Encoding.UTF8));
        else
            result = new();
        result.Init();

        // Serial number and AFM come from the install folder name, at depth 1 and depth 2 of the
        // path given to FolderSplitter.
        var sn = SerialNumberByFo;
        var afm = AFMbyFo;
        // The folder values only fill empty fields; a value already in the file always wins over
        // the one in the folder name. SerialNumberIsValid returns an empty string on success, so
        // nvs() on its result means the serial number is valid.
        if (result.DeviceList.Device.SerialNumber.nvs() && SerialNumberIsValid(sn).nvs())
            result.DeviceList.Device.SerialNumber = sn;
        if (result.DeviceList.Device.AFM.nvs() && Fiscal.IsAfmIsValid2(afm))
            result.DeviceList.Device.AFM = afm;

        return result;
    }

    /// <summary>
    /// Αποθηκεύει το <see cref="SynSettingsMgt.SynStgs"/> στο αρχείο.
    /// </summary>
    /// <param name="stgs"></param>
    public static void SaveSynStgs(SynSettingsMgt.SynStgs stgs)
    {
        // An empty WorkPath is given a fixed marker string before serializing, and the marker is
        // turned into a single space in the text that is written. The saved element therefore
        // holds a space rather than being empty or left out.
        if (stgs.DeviceList.Device.WorkPath.nvs())
            stgs.DeviceList.Device.WorkPath = "1f47d426577e43b8777dafafe6a3e1a74a16acdd94a2fed73a79dab19aa3e4a0210fa8ad96a5e7d63b0fafab93ebd3e3";
        var serialized = Serialize(stgs);
        Fi.TextWrite(StgsFi(), serialized.Replc("1f47d426577e43b8777dafafe6a3e1a74a16acdd94a2fed73a79dab19aa3e4a0210fa8ad96a5e7d63b0fafab93ebd3e3", " "), false, false, System.Text.Encoding.UTF8, false);

        // The key file below is only written when a serial number exists, because its name is
        // built from that serial number.
        if (stgs.DeviceList.Device.SerialNumber.nvs()) return;
        // Φάτσα για το λογισμικό του ezprocsyn
        var sb = new System.Text.StringBuilder();
        // Only non-empty keys are written, one per line, in the order LicenseKey,
        // LicenseEthernetKey, EncryptionKey.
        if (stgs.DeviceList.Device.LicenseKey.vs())
            sb.AppendLine(stgs.DeviceList.Device.LicenseKey);
        if (stgs.DeviceList.Device.LicenseEthernetKey.vs())
            sb.AppendLine(stgs.DeviceList.Device.LicenseEthernetKey);
        if (stgs.DeviceList.Device.EncryptionKey.vs())
            sb.AppendLine(stgs.DeviceList.Device.EncryptionKey);
        var s = StgsFo() + $"Devices\\{stgs.DeviceList.Device.SerialNumber}_ac.txt";
        // Creates the Devices folder from the file path before writing, so the first save on a
        // fresh install does not fail.
        Fo.CreateByFile(s);
        // Trailing new lines are trimmed, so the file does not end with the line break left by the
        // last AppendLine.
        Fi.TextWrite(s, sb.ToStr().TrimxNLsEnd(), false, false, EncodingTools.UTF_8, false);
    }

    #region SERIALIZATION CUSTOMIZED ROUTINES
    private static string Serialize(SynSettingsMgt.SynStgs stgs)
    {
        var s = new System.Xml.Serialization.XmlSerializer(typeof(SynSettingsMgt.SynStgs));
        var sw = new TORVITRA.Core.XML.StringWriterWithEncoding(EncodingTools.UTF_8);
        var namespaces = new System.Xml.Serialization.XmlSerializerNamespaces();
        // An empty prefix and namespace pair keeps XmlSerializer from adding the xsi and xsd
        // namespace attributes to the root.
        namespaces.Add("", "");
        s.Serialize(sw, stgs, namespaces);

            // Round-trips through XDocument to drop the declaration the serializer wrote, so a new
            // one can be built with exact attributes.
            var xDoc = System.Xml.Linq.XDocument.Parse(sw.ToString());
            xDoc.Declaration = null;
        XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(new System.IO.StringReader(xDoc.ToString()));

            // The declaration is rebuilt as version 1.0, encoding utf-8 and standalone no, and put
            // before the root element.
            var xmlDeclaration = xmlDoc.CreateXmlDeclaration("1.0", null, null);
            xmlDeclaration.Encoding = "utf-8";
            xmlDeclaration.Standalone = "no";

            var foElem = xmlDoc.DocumentElement;
            xmlDoc.InsertBefore(xmlDeclaration, foElem);

            var sBuilder = new System.Text.StringBuilder();
            // Utf8StringWriter is used for the writer so that the encoding it reports matches the
            // utf-8 set in the declaration.
            using (XmlTextWriter writer = new(new Utf8StringWriter(sBuilder)))
            {
                writer.Formatting = Formatting.Indented;
                xmlDoc.Save(writer);
                return sBuilder.ToString();
            }
    }
    #endregion


    #region EXTERNAL TOOLS
    /// <summary>
    /// Επιστρέφει τα βασικά αρχεία που πρέπει να υπάρχουν για να λειτουργήσει η συσκευή.
    /// </summary>
    /// <returns></returns>
    public static string AreTheΝecessaryFilesAvailable()
    {
        // Returns the result of Fi.ExistsMany for the listed files, joined with blank lines; all
        // paths are relative to the settings folder.
        var sfo = StgsFo();
        var str = Fi.ExistsMany(new[] {
            sfo + @"DocConfigs\Doc_Specs.xml",
            sfo + @"DocConfigs\DocTypes.xml",
            sfo + @"DocConfigs\Fields_Default_All.xml",
            sfo + @"ezprocsyn.jar",
            sfo + @"settings.xml",
            sfo + @"CybetixFES.dll"}, "\r\n\r\n");
        return str;
    }

    /// <summary>
    /// Διαγράφει φακέλους και αρχεία που δεν χρησιμεύουν στο telemetry στην εγκατάσταση.
    /// </summary>
    public static void DeleteUnnecessarilyFoFi()
    {
        // Deletion is only done after the user answers Yes; any other answer leaves the install
        // untouched.
        if (Msgs.MbYesNo("Διαγραφή περιττών φακέλων και αρχείων;".ToEn("Delete unnecessarily items;")) != System.Windows.Forms.DialogResult.Yes) return;
        var sfo = StgsFo();
        Fo.Delete(sfo + @"el\", true, true);
        Fo.Delete(sfo + @"Help\", true, true);
        Fo.Delete(sfo + @"JRE\", true, true);
        // Deletes *.txt files but excludes the Devices folder, so the per-device key files written
        // by SaveSynStgs are kept. The explicit Devices deletes below remove only named files from
        // it.
        Fi.DeleteMany(sfo, "*.txt", true, false, false, new System.Collections.Generic.List<string>() { sfo + "Devices\\" });
        Fi.DeleteMany(sfo, "*.bat", true, false, false, null);
        Fi.DeleteMany(sfo, "*.log", true, false, false, null);
        Fi.Delete(sfo + @"SynSpecer.exe");
        Fi.Delete(sfo + @"SynUpdater.dll");
        Fi.Delete(sfo + @"CybetixSIGN.exe");
        Fi.Delete(sfo + @"signlib.h");
        Fi.Delete(sfo + @"syngrid.jar");
        Fi.Delete(sfo + @"\Devices\Emulator.txt");
        Fi.Delete(sfo + @"\Devices\FFY77000012_ac.txt");
        Fi.Delete(sfo + @"\Devices\FFY99000001_ac.txt");
        Msgs.DoneMsg();
    }
    #endregion

    #region VALID CHECKERS
    /// <param name="sn">Ο προς έλεγχο σειριακός αριθμός</param>
    /// <param name="acceptEmpty">Αποδεκτή άδεια και όχι ως λάθος;</param>
    /// <param name="wMsg">Απαιτείται εμφάνιση μηνύματος;</param>
    /// <returns></returns>
    public static string SerialNumberIsValid(string sn, bool acceptEmpty = false, bool wMsg = false)
    {
        // Validators return an empty string when the value is valid and the message text when it
        // is not, so callers test the result with nvs() or vs().
        string msg;
        if(sn.nvs())
        {
            msg = $"Κενός σειριακός αριθμός";
            // With acceptEmpty set, an empty value is valid and no box is shown even if wMsg is
            // set.
            Msgs.Mbox(msg, wMsg && !acceptEmpty, System.Windows.Forms.MessageBoxIcon.Warning);
            if (!acceptEmpty) return msg;
            else return "";
        }
        var len = sn.Length;
        // Required form is 11 characters: 3 letters followed by 8 digits, so an 11-character value
        // made of 3 letters and 8 digits passes.
        if (len != 11)
        {
            msg = $"Αδόκιμο μήκος {len} <> 11 χαρακτήρες";
            Msgs.Mbox(msg, wMsg, System.Windows.Forms.MessageBoxIcon.Warning);
            return msg;
        }
        var first3 = sn.Left(3);
        var last8 = sn.Right(8);
        var f28 = first3.AllowChars(StrTools.GetUpChars(true, false, false, ""));
        var l8 = last8.AllowChars(StrTools.GetUpChars(false, false, true, ""));
        var wholeMsg = "";
        if(!f28) wholeMsg += "Οι 3 πρώτοι χαρακτήρες δεν είναι Αγγλικοί";
        if (!l8) wholeMsg += (wholeMsg.vs() ? "\r\n" : "") + "Οι χαρακτήρες μετά τον 3 χαρακτήρα δεν είναι αριθμοί";
        // Both the prefix and the digit checks run first, so a single message can list both
        // failures on separate lines.
        if (wholeMsg.nvs()) return "";
        Msgs.Mbox(wholeMsg, wMsg, System.Windows.Forms.MessageBoxIcon.Warning);
        return wholeMsg;
    }

    /// <param name="key">Το προς έλεγχο license key </param>
    /// <param name="acceptEmpty">Αποδεκτή άδεια και όχι ως λάθος;</param>
    /// <param name="wMsg">Απαιτείται εμφάνιση μηνύματος;</param>
    /// <returns></returns>
    public static string LicenseKeyIsValid(string key, bool acceptEmpty = false, bool wMsg = false)
    {
        string msg;
        if (key.nvs())
        {
            msg = $"Κενό License Key";
            Msgs.Mbox(msg, wMsg && !acceptEmpty, System.Windows.Forms.MessageBoxIcon.Warning);
            if (!acceptEmpty) return msg;
            else return "";
        }
        // Letters and digits only, with no length rule.
        if (key.AllowChars(StrTools.GetUpChars(true, false, true, "")))
            return "";
        msg = $"Κάποιοι χαρακτήρες δεν είναι Αγγλικοί ή/και Αριθμοί";
        Msgs.Mbox(msg, wMsg, System.Windows.Forms.MessageBoxIcon.Warning);
        return msg;
    }

    /// <param name="key">Το προς έλεγχο license key </param>
    /// <param name="acceptEmpty">Αποδεκτή άδεια και όχι ως λάθος;</param>
    /// <param name="wMsg">Απαιτείται εμφάνιση μηνύματος;</param>
    /// <returns></returns>
    public static string LicenseEthernetKeyIsValid(string key, bool acceptEmpty = false, bool wMsg = false)
    {
        string msg;
        if (key.nvs())
        {
            msg = $"Κενό License Ethernet Key";
            Msgs.Mbox(msg, wMsg && !acceptEmpty, System.Windows.Forms.MessageBoxIcon.Warning);
            if (!acceptEmpty) return msg;
            else return "";
        }
        // Unlike LicenseKeyIsValid, '=' is also allowed here, as in Base64 padding.
        if (key.AllowChars(StrTools.GetUpChars(true, false, true, "=")))
            return "";
        msg = $"Κάποιοι χαρακτήρες δεν είναι Αγγλικοί ή/και Αριθμοί";
        Msgs.Mbox(msg, wMsg, System.Windows.Forms.MessageBoxIcon.Warning);
        return msg;
    }

    /// <param name="key">Το προς έλεγχο license key </param>
    /// <param name="acceptEmpty">Αποδεκτή άδεια και όχι ως λάθος;</param>
    /// <param name="wMsg">Απαιτείται εμφάνιση μηνύματος;</param>
    /// <returns></returns>
    public static string AESkeyIsValid(string key, bool acceptEmpty = false, bool wMsg = false)
    {
        string msg;
        if (key.nvs())
        {
            msg = $"Κενό AES key";
            Msgs.Mbox(msg, wMsg && !acceptEmpty, System.Windows.Forms.MessageBoxIcon.Warning);
            if (!acceptEmpty) return msg;
            else return "";
        }
        var len = key.Length;
        // The AES key must be exactly 64 characters, for example 32 bytes written as hex, and be
        // letters and digits only.
        if (len != 64)
        {
            msg = $"Αδόκιμο μήκος AES key. 64 <> {len} χαρακτήρες";
            Msgs.Mbox(msg, wMsg, System.Windows.Forms.MessageBoxIcon.Warning);
            return msg;
        }
        if (key.AllowChars(StrTools.GetUpChars(true, false, true, "")))
            return "";
        msg = $"AES key κάποιοι χαρακτήρες δεν είναι Αγγλικοί ή/και Αριθμοί";
        Msgs.Mbox(msg, wMsg, System.Windows.Forms.MessageBoxIcon.Warning);
        return msg;
    }
    #endregion
}
}
