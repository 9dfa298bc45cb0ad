/*
 * Exercises the signing device library through CybetixLib. A document is signed and the device
 * counters are compared through GetStat before and after. Device failures come back as null with
 * their text in Err. The settings form is driven through the Dialogs timer. The serial, licence
 * and AES key validators return "" on success or the reason text otherwise. The device tests each
 * use a fresh temp folder as WorkFolder, while the settings test writes settings.xml in the exe
 * folder and deletes it in finally.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TORVITRA.Core;
using TORVITRA.Core.AadeCore.Cybetix;
using TORVITRA.Core.AadeCore.Cybetix.SynSettingsMgt;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.UI.Ctrls;
using Xunit;

namespace TORVITRA.Tests;

/// <summary>
/// The Cybetix signing jobs on the device library's stand-in: signing, the device's error codes, the settings form
/// and the checks of the vendor's files and keys.
/// </summary>
public class CybetixTests
{
    /// <summary>
    /// A unique folder per call keeps one test's documents and QR folders out of another's.
    /// </summary>
    private static string NewFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "cybetix-tests-" + Guid.NewGuid().ToString("N"))).FullName;

    /// <summary>
    /// The serial is 11 characters, three letters and then digits, the form SerialNumberIsValid
    /// accepts below; the QR folder is named after it.
    /// </summary>
    private static CybetixLib Device(string work) => new() { SerialNo = "ABC12345678", WorkFolder = work, ConnectionType = ConnectionTypes.SerialPort, SerialPort = 1 };

    [Fact]
    public void A_document_is_signed_its_QR_code_written_in_the_work_folder_and_the_day_closed_by_a_Z_report()
    {
        var work = NewFolder();
        var doc = Path.Combine(work, "document.txt");
        File.WriteAllText(doc, "ΑΠΟΔΕΙΞΗ 1;ΣΥΝΟΛΟ 12,40");
        var lib = Device(work);
        var before = lib.GetStat();

        var signed = lib.SignDocument(doc);

        Assert.Null(lib.Err);
        // The signature is checked only by its length of 77 characters and by its presence in the
        // QR link.
        Assert.Equal(77, signed.Sign.Length);
        Assert.Contains(signed.Sign, signed.QRcodeLink);
        // QRcodeImgFi may use '\' separators, so they are turned into '/' before Path.GetFileName.
        // The image is then looked for in <serial>_QRCodes under the work folder.
        var qr = Path.Combine(work, "ABC12345678_QRCodes", Path.GetFileName(signed.QRcodeImgFi.Replace('\\', '/')));
        using (var image = Image.FromFile(qr)) Assert.True(image.Width > 21);
        Assert.StartsWith("ABC12345678", signed.Misc);
        // Misc carries the next Z number padded to four digits, so LastZ 7 gives 0008. It ends
        // with the last Z, the daily count and the total count after this signature, joined by
        // '·'.
        Assert.Contains($"{before.LastZ + 1:0000}", signed.Misc);
        Assert.EndsWith($"·{before.LastZ}·{before.DailySignatures + 1}·{before.TotalSignatures + 1}", signed.Misc);
        var after = lib.GetStat();
        Assert.Equal((before.TotalSignatures + 1, before.DailySignatures + 1), (after.TotalSignatures, after.DailySignatures));

        // A Z report closes the day: LastZ rises by one and the daily count returns to 0.
        Assert.True(lib.IssueZreport());
        var closed = lib.GetStat();
        Assert.Equal((before.LastZ + 1, 0), (closed.LastZ, closed.DailySignatures));
    }

    [Fact]
    public void Device_errors_are_reported_in_the_words_of_RetCodesTypeMgt()
    {
        var work = NewFolder();
        var lib = Device(work);

        // A missing document returns null, and the QR folder is not created.
        Assert.Null(lib.SignDocument(Path.Combine(work, "missing.txt")));
        Assert.Equal("SignDocument => FSL_SignDocument: E File Is Invalid", lib.Err);
        Assert.False(Directory.Exists(Path.Combine(work, "ABC12345678_QRCodes")));

        // An empty serial fails at device selection, before any status is read.
        lib.SerialNo = "";
        Assert.Null(lib.GetStat());
        Assert.Equal("GetStat => FSL_SelectDevice: ERR_BADARGUMENT [Bad parameter passed, or command line error]", lib.Err);

        // A code outside the table gives a fixed text, and a null code gives null.
        Assert.Equal("Uncharted RetCode", RetCodesTypeMgt.ToTxt((short)99));
        Assert.Null(RetCodesTypeMgt.ToTxt((short?)null));
    }

    [Fact]
    public void The_settings_form_saves_a_changed_field_but_refuses_an_AFM_other_than_its_folders()
    {
        AppsPreparation.Preparation(typeof(CybetixLib).Assembly, UIlevels.Two, true, CompanyTools.AppGUID_CybetixConfig);
        // The settings live in the exe folder, which under Mono is the runtime's own.
        var file = SysFoFi.ExeFo + "settings.xml";
        // Set inside the form's answer: it is true if the form is still visible after the save
        // with the foreign AFM, that is, if the save was refused.
        var refused = false;
        // Presses the button of the Kubi control named K9.
        void Save(Form f) => ((Kubi)f.Controls["K9"]).Button.PerformClick();

        try
        {
            // The form is answered after the timer's tick, so that the timer can close the message it shows.
            using (var dialogs = new Dialogs(f => f.BeginInvoke(f is not SynStgsUI ? f.Close : () =>
            {
                ((Kint)f.Controls["AFM"]).Value = 123456783;
                // The first save carries an AFM the form must refuse.
                Save(f);
                refused = f.Visible;
                ((Kint)f.Controls["AFM"]).Value = null;
                ((Ktxt)f.Controls["PartnerName"]).Value = "TEST PARTNER";
                // With the AFM cleared and a partner name set, the second save goes through.
                Save(f);
            })))
            {
                new SynStgsUI().ShowDialog();
                // Two forms are seen: the settings form and the message shown by the refused save,
                // which the timer closes because it is not a SynStgsUI.
                Assert.Equal(2, dialogs.Seen.Count);
            }

            Assert.True(refused);
            var back = CybetixTools.LoadSynStgs();
            // The saved settings hold the new name and an empty AFM.
            Assert.Equal(("TEST PARTNER", ""), (back.PartnerInfo.PartnerName, back.DeviceList.Device.AFM));
            // An unset work path is written as a single space.
            Assert.Contains("<WorkPath> </WorkPath>", File.ReadAllText(file));
        }
        finally
        {
            // The settings file lies in the shared exe folder, so it is removed even when an
            // assert fails.
            File.Delete(file);
        }
    }

    [Fact]
    public void The_vendor_files_are_looked_for_in_the_settings_folder_and_the_keys_checked_by_their_rules()
    {
        // Each vendor file is listed by its full path in the exe folder when it is absent.
        var missing = CybetixTools.AreTheΝecessaryFilesAvailable();
        Assert.Contains(SysFoFi.ExeFo + "ezprocsyn.jar", missing);
        Assert.Contains(SysFoFi.ExeFo + "CybetixFES.dll", missing);

        Assert.Equal("", CybetixTools.SerialNumberIsValid("ABC12345678"));
        Assert.Equal("", CybetixTools.SerialNumberIsValid("", acceptEmpty: true));
        Assert.Equal("Κενός σειριακός αριθμός", CybetixTools.SerialNumberIsValid(""));
        // The message states the wrong length against the required 11.
        Assert.Equal("Αδόκιμο μήκος 10 <> 11 χαρακτήρες", CybetixTools.SerialNumberIsValid("ABC1234567"));
        // Each failed rule adds its own line, joined by \r\n. "AB1" fails the letters rule, and
        // what follows the third character fails the digits rule.
        Assert.Equal("Οι 3 πρώτοι χαρακτήρες δεν είναι Αγγλικοί\r\nΟι χαρακτήρες μετά τον 3 χαρακτήρα δεν είναι αριθμοί", CybetixTools.SerialNumberIsValid("AB1C2345678"));

        // The same text passes as an ethernet key but fails as a licence key.
        Assert.Equal("", CybetixTools.LicenseEthernetKeyIsValid("AB12=="));
        Assert.NotEqual("", CybetixTools.LicenseKeyIsValid("AB12=="));
        // An AES key must be exactly 64 characters long, and 63 is refused with both lengths
        // named.
        Assert.Equal("", CybetixTools.AESkeyIsValid(new string('A', 64)));
        Assert.Equal("Αδόκιμο μήκος AES key. 64 <> 63 χαρακτήρες", CybetixTools.AESkeyIsValid(new string('A', 63)));
    }
}
