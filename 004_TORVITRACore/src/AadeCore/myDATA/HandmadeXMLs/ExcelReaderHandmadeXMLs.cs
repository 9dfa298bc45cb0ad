/*
 * Loads rows from HandmadeXMLs.xlsx in the FoExp folder into RowData. Rows 2 to MaxRows are
 * scanned, and each row with any of its first 13 cells filled becomes one ExternalData. Returns
 * false when the file is missing or no row was added.
 */
using TORVITRA.Core.Excel;
using TORVITRA.Core.FoFi;
using System.Linq;

namespace TORVITRA.Core.AadeCore.myDATA.HandmadeXMLs
{
  public sealed class ExcelReaderHandmadeXMLs : HandmadeXMLs
  {
    const int MaxRows = 2000;

    protected override bool LoadRowData()
    {
      string filename = FoExp + "HandmadeXMLs.xlsx";
      if (!Fi.Exists(filename)) return false;

      using (var excel = new Excel.Excel { Filename = filename })
      {
        excel.Init();

        // Row 1 is skipped and reading stops at MaxRows, even if the sheet holds more.
        for (int i = 2; i <= MaxRows; i++)
        {
          // Blank rows in the middle are skipped rather than ending the scan.
          if (Enumerable.Range(1, 13).All(c => string.IsNullOrWhiteSpace($@"{excel[i, c]}"))) continue;
          // ID is the sheet row number; column 4 is parsed as dd/MM/yyyy HH:mm:ss and stored as
          // yyyy-MM-dd.
          var externalData = new ExternalData
          {
            ID = i,
            AFM = $@"{excel[i, 1]}",
            Tser = $@"{excel[i, 2]}",
            Tnum = $@"{excel[i, 3]}",
            Tdate = $@"{excel[i, 4]}".ToDate("dd/MM/yyyy HH:mm:ss").ToStr("yyyy-MM-dd"),
            InvoiceType = $@"{excel[i, 5]}",
            PaymentMethod = $@"{excel[i, 6]}",
            NetAmt = $@"{excel[i, 7]}",
            FpaAmt = $@"{excel[i, 8]}",
            TotalAmt = $@"{excel[i, 9]}",
            VatCat = $@"{excel[i, 10]}",
            ClassType = $@"{excel[i, 11]}",
            ClassCat = $@"{excel[i, 12]}",
            VatExemptionCat = $@"{excel[i, 13]}"
          };
          RowData.Add(externalData);
        }

        return RowData.Any();
      }
    }
  }
}
