/*
 * Tests the myDATA client ApiCore_myDATA against MyDataServer on a loopback port, and without a
 * server the code-table conversions, the registry-record rules and a workbook written through the
 * Excel wrapper and read back. WithMyData maps the myDATA host names to the server through the
 * ServerHosts environment setting for the length of one job, then restores the previous value. The
 * server writes each request it receives as a request-* file in the job's folder. The tests count
 * those files to see which calls really reached it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using ClosedXML.Excel;
using LocalServers;
using TORVITRA.Core.AadeCore.myDATA;
using TORVITRA.Core.AadeCore.myDATA.HandmadeXMLs;
using TORVITRA.Core.AadeCore.myDATA.Inputs;
using TORVITRA.Core.AadeCore.RgWs;
using TORVITRA.Core.Biz.BizTypes;
using TORVITRA.Core.Excel;
using TORVITRA.Core.Nets;
using Xunit;
using Tools = TORVITRA.Core.AadeCore.myDATA.ApiCoreTools_myDATA;

namespace TORVITRA.Tests;

/// <summary>
/// The myDATA client against the local myDATA stand-in (stubs/LocalServers/MyDataServer.cs), its code tables and
/// the Excel wrapper.
/// </summary>
public class MyDataTests
{
    /// <summary>
    /// Returns the full path without a trailing separator; the Excel test appends one before
    /// concatenating file names.
    /// </summary>
    private static string NewFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "mydata-tests-" + Guid.NewGuid().ToString("N"))).FullName;

    /// <summary>
    /// Runs the job with the myDATA hosts pointed at a stand-in that keeps its requests in folder.
    /// </summary>
    private static void WithMyData(Action<string> job)
    {
        // Starting a listener on port 0 makes the system pick a free loopback port. It is stopped
        // at once so MyDataServer can bind that same port.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        var port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();

        var folder = NewFolder();
        var old = Environment.GetEnvironmentVariable(ServerHosts.SettingName);
        // Both myDATA host names map to the same local port, so the client reaches the server
        // whichever host it uses.
        Environment.SetEnvironmentVariable(ServerHosts.SettingName, $"mydatapi.aade.gr=http://127.0.0.1:{port};mydataapidev.aade.gr=http://127.0.0.1:{port}");
        try
        {
            // The server is disposed when the job returns or throws, and finally restores the
            // setting, removing it when it was unset before (old is null).
            using (new MyDataServer(port, folder)) job(folder);
        }
        finally
        {
            Environment.SetEnvironmentVariable(ServerHosts.SettingName, old);
        }
    }

    /// <summary>
    /// Uses the test-environment user id and key from ApiCoreTools_myDATA, with TestEnvironment
    /// set.
    /// </summary>
    private static ApiCore_myDATA TestApi() => new(Tools.TestEnvironment_UserID_myDATA, Tools.TestEnvironment_SubKey_myDATA) { TestEnvironment = true };

    [Fact]
    public void An_invoice_sent_gets_its_mark_comes_back_with_it_and_its_cancellation_gets_a_mark()
    {
        WithMyData(folder =>
        {
            // The uid comes from the invoice's fields. The server must echo it as InvoiceUid and
            // later as the fetched document's Uid.
            var uid = Tools.UID("094019245", null, "1.1", new DateTime(2024, 3, 5), "A", "17");
            var xml = new InvoicesDoc { Invoice = { new AadeBookInvoiceType { Uid = uid } } }.InvoiceSerialize();
            var api = TestApi();

            // Joining Err into the assert message makes a failed call show its reasons.
            Assert.True(api.SendInvoice(xml), string.Join("\n", api.Err));
            Assert.Equal(("Success", uid), (api.Response.StatusCode, api.Response.InvoiceUid));
            var mark = api.Response.InvoiceMark;

            Assert.True(api.CancelInvoice(mark), string.Join("\n", api.Err));
            var cancellation = api.Response.CancellationMark;
            // The cancellation gets a mark of its own, larger than the positive invoice mark.
            Assert.True(cancellation > mark && mark > 0);

            // The single document returned carries both its own mark and the mark of the
            // cancellation that cancelled it.
            Assert.True(api.RequestTransmittedDocs(0), string.Join("\n", api.Err));
            var back = Assert.Single(api.RequestedDoc.InvoicesDoc);
            Assert.Equal((uid, mark, cancellation), (back.Uid, back.Mark, back.CancelledByMark));

            // A simulation answers at once and sends nothing.
            api.Simulation = true;
            Assert.True(api.SendInvoice(xml));
            Assert.Equal("simulation", api.Response.StatusCode);
            // Three requests reached the server, for the send, the cancel and the fetch; the
            // simulated send added none.
            Assert.Equal(3, Directory.GetFiles(folder, "request-*").Length);
        });
    }

    [Fact]
    public void An_error_answer_is_read_as_an_error_with_its_tip_and_missing_credentials_send_nothing()
    {
        WithMyData(folder =>
        {
            var api = TestApi();
            // A truncated document is answered with XMLSyntaxError. The client returns false,
            // keeps that status code and puts one message in Err that starts with the code and
            // 101.
            Assert.False(api.SendInvoice("<InvoicesDoc"));
            Assert.Equal("XMLSyntaxError", api.Response.StatusCode);
            Assert.StartsWith("XMLSyntaxError: 101 : ", Assert.Single(api.Err));

            // This cancellation fails with exactly one error, whose text contains the server's
            // Greek message.
            Assert.False(api.CancelInvoice(400_000_000_000_999));
            Assert.Contains("Ο ΜΑΡΚ δεν έχει επεξεργαστεί", Assert.Single(api.Err));

            var noUser = new ApiCore_myDATA("", Tools.TestEnvironment_SubKey_myDATA) { TestEnvironment = true };
            // An empty user id stops the call inside the client: Err holds only that message, and
            // the request count stays at 2, the bad XML and the cancellation.
            Assert.False(noUser.SendInvoice("<InvoicesDoc/>"));
            Assert.Equal(new[] { "UserID is null" }, noUser.Err);
            Assert.Equal(2, Directory.GetFiles(folder, "request-*").Length);

            // Nothing listening: the failure is shown and kept in Err.
            Environment.SetEnvironmentVariable(ServerHosts.SettingName, "mydataapidev.aade.gr=http://127.0.0.1:1");
            using var dialogs = new Dialogs();
            Assert.False(api.SendInvoice("<InvoicesDoc/>"));
            Assert.Contains("SendInvoice", Assert.Single(api.Err));
            // The connection failure goes into Err under the method name and is also shown, as the
            // single dialog.
            Assert.Single(dialogs.Seen);
        });
    }

    [Fact]
    public void Code_tables_fall_back_to_their_defaults_and_invoice_types_and_uids_follow_the_xml_names()
    {
        // Byte codes map to payment methods, and 9 falls back to Apm5_OnCredit. ToTxt gives "?"
        // for 0.
        Assert.Equal(PaymentMethods_myDATA.Apm3_Cash, ((byte)3).ToPaymentMethod_myDATA());
        Assert.Equal(PaymentMethods_myDATA.Apm5_OnCredit, ((byte)9).ToPaymentMethod_myDATA());
        Assert.Equal(("Μετρητά", "?"), (PaymentMethodsTypeMgt_myDATA.ToTxt(3), PaymentMethodsTypeMgt_myDATA.ToTxt(0)));

        // Move purposes parse from their number as text, and "x" falls back to Amp5. ToTxt of 0 is
        // empty.
        Assert.Equal(MovePurposes_myDATA.Amp8, "8".ToMovePurpose_myDATA());
        Assert.Equal(MovePurposes_myDATA.Amp5, "x".ToMovePurpose_myDATA());
        Assert.Equal(("ΠΩΛΗΣΗ", ""), (MovePurposesTypeMgt_myDATA.ToTxt(1, true), MovePurposesTypeMgt_myDATA.ToTxt(0)));

        // Income is +1 and expense -1, a sign for amounts; anything else is NA.
        Assert.Equal((Esex_myDATA.EsexExp, Esex_myDATA.EsexNA), (((sbyte)-1).ToAadeEsex(), ((sbyte)5).ToAadeEsex()));
        // A null sign takes the default passed as the argument.
        Assert.Equal(Esex_myDATA.EsexExp, ((sbyte?)null).ToAadeEsex(Esex_myDATA.EsexExp));
        Assert.Equal(("1", "Χαρακτηρισμοί Εσόδων"), (Esex_myDATA.EsexInc.ToStr(), EsexTypeMgt_myDATA.ToTxt(1, false)));

        // Each InvoiceType survives ToStr followed by ToInvType. ToInvType also takes the enum
        // name ("Item1330") and the short form "12", and throws ArgumentOutOfRangeException for
        // "99.9".
        foreach (InvoiceType t in Enum.GetValues(typeof(InvoiceType))) Assert.Equal(t, Tools.ToInvType(t.ToStr()));
        Assert.Equal((InvoiceType.Item1330, InvoiceType.Item121), (Tools.ToInvType("Item1330"), Tools.ToInvType("12")));
        Assert.Throws<ArgumentOutOfRangeException>(() => Tools.ToInvType("99.9"));

        // No branch is branch 0 and no series is series "0"; the uid is the 40-digit SHA-1 of the fields.
        var uid = Tools.UID("094019245", null, "1.1", new DateTime(2024, 3, 5), "", "17");
        // Branch 0, series "0" and the enum Item11 in place of the text "1.1" give the same uid;
        // branch 1 gives another.
        Assert.Equal(uid, Tools.UID("094019245", 0, InvoiceType.Item11, new DateTime(2024, 3, 5), "0", "17"));
        Assert.NotEqual(uid, Tools.UID("094019245", 1, InvoiceType.Item11, new DateTime(2024, 3, 5), "0", "17"));
        Assert.Matches("^[0-9A-F]{40}$", uid);
    }

    [Fact]
    public void A_registry_record_takes_its_business_type_farmer_mark_status_and_short_name_by_the_rules()
    {
        // Each record gets the same firm flag, so only the legal status and the activity codes
        // vary between cases.
        RgWsRec Rec(string legal, params decimal[] codes)
        {
            var rec = new RgWsRec { LegalStatusDescr = legal, FirmFlagDescr = "ΕΠΙΤΗΔΕΥΜΑΤΙΑΣ" };
            rec.BizActivities.AddRange(codes.Select(c => new BizActivityRec { Code = c }));
            return rec;
        }

        // Exact statuses first, then the words inside the status, in order; none gives no type.
        Assert.Equal(new BizTipos?[] { BizTipos.Bt401, BizTipos.Bt404, BizTipos.Bt407, BizTipos.Bt411, BizTipos.Bt412, null },
            new[] { "", "ΙΔΙΩΤΙΚΗ ΚΕΦΑΛΑΙΟΥΧΙΚΗ ΕΤΑΙΡΕΙΑ", "ΚΟΙΝΟΠΡΑΞΙΑ", "ΝΠΔΔ ΔΗΜΟΣΙΟΥ", "ΔΗΜΟΤΙΚΗ ΕΠΙΧΕΙΡΗΣΗ", "ΑΛΛΟ" }.Select(l => Rec(l).BizTipo()));

        // Code 1000000 alone is the special farmer regime, with other codes a conflict.
        Assert.Equal(new short[] { 2, -1, 1, 0 }, new[] { Rec("", 1000000), Rec("", 1000000, 1110000), Rec("", 1110000), Rec("", 4711000) }.Select(r => r.AgrotisAttr()));

        // A former-business flag gives Bs98 and the inactive AFM text, and KathestosFPA stays
        // empty even with NormalVatSystem "Y".
        var former = new RgWsRec { FirmFlagDescr = "ΠΡΩΗΝ ΕΠΙΤΗΔΕΥΜΑΤΙΑΣ", NormalVatSystem = "Y" };
        Assert.Equal((Bstatus.Bs98, "ΑΦΜ ΑΝΕΝΕΡΓΟΣ", ""), (former.Bcat(), former.AfmActice, former.KathestosFPA()));
        // With INiFlagDescr "ΦΠ" the short name is the first word, then the first letter of the
        // third word, then the second word.
        Assert.Equal("ΠΑΠΑΔΟΠΟΥΛΟΣ Ι ΓΕΩΡΓΙΟΣ", new RgWsRec { INiFlagDescr = "ΦΠ", PureEPN = "ΠΑΠΑΔΟΠΟΥΛΟΣ ΓΕΩΡΓΙΟΣ ΙΩΑΝΝΗΣ" }.Bshort());
    }

    [Fact]
    public void A_workbook_written_through_the_Excel_wrapper_is_read_back_as_hand_made_invoice_rows()
    {
        // The trailing separator lets the file path and FoExp be built by concatenation.
        var folder = NewFolder() + Path.DirectorySeparatorChar;
        var file = folder + "HandmadeXMLs.xlsx";
        // The wrapper is disposed after Save, before the reader and ClosedXML open the file.
        using (var x = new Excel { Filename = file })
        {
            x.Init();
            // Column 2 (a note) is left out of the sheet: the later columns move one to the left.
            x.SetColConditions(new[] { (2, false) });
            // Fourteen values for columns 1 to 14. With column 2 left out, the note never reaches
            // the sheet and sheet column 14 stays empty. The border range that ends at column 14
            // ends at sheet column 13.
            var cells = new DevExpress.Spreadsheet.CellValue[] { "094019245", "note", "A", "17", new DateTime(2024, 3, 5, 10, 30, 0), "1.1", 3, 100.5m, 24.12m, 124.62m, 1, "E3_561_001", "category1_1", "" };
            for (var c = 1; c <= cells.Length; c++)
            {
                // Row 1 holds headers H1 to H14 and row 2 the data, which the reader reports as
                // row ID 2.
                x[1, c] = "H" + c;
                x[2, c] = cells[c - 1];
            }
            x.SetBorder(1, 1, 2, 14, ExcelBorders.Outside);
            x.Save();
        }

        var reader = new ExcelReaderHandmadeXMLs { FoExp = folder };
        // LoadRowData is private and returns true on success; the reader finds the workbook in
        // FoExp.
        Assert.True((bool)typeof(ExcelReaderHandmadeXMLs).GetMethod("LoadRowData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(reader, null));
        var row = Assert.Single(reader.RowData);
        // Every field comes back as text: the date without its time of day, and the amounts as
        // 100.5, 24.12 and 124.62.
        Assert.Equal((2, "094019245", "A", "17", "2024-03-05", "1.1", "3"), (row.ID, row.AFM, row.Tser, row.Tnum, row.Tdate, row.InvoiceType, row.PaymentMethod));
        Assert.Equal(("100.5", "24.12", "124.62", "1", "E3_561_001", "category1_1", ""), (row.NetAmt, row.FpaAmt, row.TotalAmt, row.VatCat, row.ClassType, row.ClassCat, row.VatExemptionCat));

        // Outside draws the four edges of the range and no line inside it.
        using var book = new XLWorkbook(file);
        var sheet = book.Worksheet(1);
        // After the shift, the bottom-right corner of the bordered range is column 13, not 14.
        var (topLeft, bottomRight) = (sheet.Cell(1, 1).Style.Border, sheet.Cell(2, 13).Style.Border);
        Assert.Equal(new[] { XLBorderStyleValues.Thin, XLBorderStyleValues.Thin, XLBorderStyleValues.Thin, XLBorderStyleValues.Thin, XLBorderStyleValues.None, XLBorderStyleValues.None },
            new[] { topLeft.LeftBorder, topLeft.TopBorder, bottomRight.RightBorder, bottomRight.BottomBorder, topLeft.BottomBorder, topLeft.RightBorder });
        Assert.Equal("", sheet.Cell(2, 14).GetString());
    }
}
