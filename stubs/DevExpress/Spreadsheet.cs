// Stand-in for DevExpress Spreadsheet (not available here): only the members that TORVITRA.Core calls, on ClosedXML (a real .xlsx).
using System;
using System.Globalization;
using ClosedXML.Excel;

namespace DevExpress.Office
{
    public enum DocumentUnit { Document, Inch, Millimeter, Centimeter, Point }
}

namespace DevExpress.Spreadsheet
{
    public enum BorderLineStyle { None, Thin, Medium, Dashed, Dotted, Thick, Double, Hair, MediumDashed, DashDot, MediumDashDot, DashDotDot, MediumDashDotDot, SlantDashDot }

    public enum IgnoredErrorType { NumberAsText }

    public class EncryptedFilePasswordRequestEventArgs : EventArgs
    {
        public string Password { get; set; }
        public bool Handled { get; set; }
    }

    public class DocumentSettings
    {
        public bool R1C1ReferenceStyle { get; set; }
    }

    /// <summary>A workbook on ClosedXML; a new one has one sheet "Sheet1". Encrypted files are not supported (the event is kept, never raised).</summary>
    public class Workbook : IDisposable
    {
        internal XLWorkbook X;

        public Workbook() { X = new XLWorkbook(); X.AddWorksheet("Sheet1"); }

        public event EventHandler<EncryptedFilePasswordRequestEventArgs> EncryptedFilePasswordRequest;

        public DocumentSettings DocumentSettings { get; } = new DocumentSettings();

        /// <summary>
        /// Only stored here: no size is converted by it, unlike DevExpress, where it sets the unit
        /// of measure for sizes in the workbook. Row heights here stay in ClosedXML's points and
        /// column widths in characters.
        /// </summary>
        public DevExpress.Office.DocumentUnit Unit { get; set; }

        public WorksheetCollection Worksheets => new WorksheetCollection(this);

        /// <summary>Any file name: the workbook is read and written as a stream, so the extension is not checked.</summary>
        public void LoadDocument(string filename) { X?.Dispose(); X = new XLWorkbook(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(filename))); }

        /// <summary>
        /// Always writes .xlsx through ClosedXML, whatever the extension, and loading likewise
        /// reads only what ClosedXML opens. DevExpress instead chooses the format, such as .xls or
        /// .csv, from the file name.
        /// </summary>
        public void SaveDocument(string filename) { using (var f = System.IO.File.Create(filename)) X.SaveAs(f); }

        /// <summary>
        /// Does nothing here, as does EndUpdate, unlike DevExpress, where the pair locks the
        /// workbook so that the changes made between them are applied together.
        /// </summary>
        public void BeginUpdate() { }

        public void EndUpdate() { }

        public void Dispose() { X?.Dispose(); X = null; }
    }

    public class WorksheetCollection
    {
        private readonly Workbook w;
        internal WorksheetCollection(Workbook w) => this.w = w;

        public Worksheet ActiveWorksheet
        {
            get
            {
                var s = w.X.Worksheets.Count > 0 ? w.X.Worksheet(1) : w.X.AddWorksheet("Sheet1");
                foreach (var ws in w.X.Worksheets) if (ws.TabActive) { s = ws; break; }
                return new Worksheet(w, s);
            }
        }
    }

    public class Worksheet
    {
        internal readonly Workbook W;
        internal readonly IXLWorksheet X;
        internal Worksheet(Workbook w, IXLWorksheet x) { W = w; X = x; }

        public string Name { get => X.Name; set => X.Name = value; }

        /// <summary>Zero-based row and column.</summary>
        public Cell this[int row, int col] => new Cell(this, X.Cell(row + 1, col + 1));

        public CellCollection Cells => new CellCollection(this);

        public RangeProvider Range => new RangeProvider(this);

        public ColumnCollection Columns => new ColumnCollection(this);

        public RowCollection Rows => new RowCollection(this);

        public IgnoredErrorCollection IgnoredErrors => new IgnoredErrorCollection();

        public PictureCollection Pictures => new PictureCollection(this);

        /// <summary>Freezes rows 0..rowOffset (zero-based).</summary>
        public void FreezeRows(int rowOffset) => X.SheetView.FreezeRows(rowOffset + 1);
    }

    public class CellCollection
    {
        private readonly Worksheet s;
        internal CellCollection(Worksheet s) => this.s = s;
        public Cell this[int row, int col] => s[row, col];
    }

    public class RangeProvider
    {
        private readonly Worksheet s;
        internal RangeProvider(Worksheet s) => this.s = s;

        /// <summary>Zero-based left column, top row, right column, bottom row.</summary>
        public CellRange FromLTRB(int left, int top, int right, int bottom) => new CellRange(s, s.X.Range(top + 1, left + 1, bottom + 1, right + 1));
    }

    public class ColumnCollection
    {
        private readonly Worksheet s;
        internal ColumnCollection(Worksheet s) => this.s = s;
        public Column this[int index] => new Column(s.X.Column(index + 1));
    }

    public class RowCollection
    {
        private readonly Worksheet s;
        internal RowCollection(Worksheet s) => this.s = s;
        public Row this[int index] => new Row(s.X.Row(index + 1));
    }

    public class Column
    {
        private readonly IXLColumn x;
        internal Column(IXLColumn x) => this.x = x;
        public double WidthInCharacters { get => x.Width; set => x.Width = value; }
        public void AutoFitColumns() => x.AdjustToContents();
    }

    public class Row
    {
        private readonly IXLRow x;
        internal Row(IXLRow x) => this.x = x;
        public double RowHeight { get => x.Height; set => x.Height = value; }
        public double Height { get => x.Height; set => x.Height = value; }
    }

    /// <summary>The .xlsx written by ClosedXML keeps no ignored-error list; Add records nothing.</summary>
    public class IgnoredErrorCollection
    {
        public void Add(CellRange range, IgnoredErrorType type) { }
    }

    public class SpreadsheetImageSource
    {
        internal string Path;
        /// <summary>
        /// The workbook argument is ignored, and the uri is kept only as a file path that
        /// AddPicture later opens through ClosedXML. DevExpress resolves the argument as a URI.
        /// </summary>
        public static SpreadsheetImageSource FromUri(string uri, Workbook workbook) => new SpreadsheetImageSource { Path = uri };
    }

    public class PictureCollection
    {
        private readonly Worksheet s;
        internal PictureCollection(Worksheet s) => this.s = s;
        public void AddPicture(SpreadsheetImageSource source, Cell topLeft) => s.X.AddPicture(source.Path).MoveTo(topLeft.XCell);
    }

    public class BorderLine
    {
        public BorderLineStyle? LineStyleSet;
        public BorderLineStyle LineStyle { get => LineStyleSet ?? BorderLineStyle.None; set => LineStyleSet = value; }
    }

    public class Borders
    {
        public BorderLine LeftBorder { get; } = new BorderLine();
        public BorderLine RightBorder { get; } = new BorderLine();
        public BorderLine TopBorder { get; } = new BorderLine();
        public BorderLine BottomBorder { get; } = new BorderLine();
        public BorderLine InsideHorizontalBorders { get; } = new BorderLine();
        public BorderLine InsideVerticalBorders { get; } = new BorderLine();
    }

    /// <summary>Collected by BeginUpdateFormatting, applied by EndUpdateFormatting.</summary>
    public class Formatting
    {
        internal bool NumberFormatSet;
        private string numberFormat;
        public Borders Borders { get; } = new Borders();
        public string NumberFormat { get => numberFormat; set { numberFormat = value; NumberFormatSet = true; } }
    }

    public class CellRange
    {
        internal readonly Worksheet S;
        internal readonly IXLRange XRange;
        internal CellRange(Worksheet s, IXLRange x) { S = s; XRange = x; }

        public Formatting BeginUpdateFormatting()
        {
            var f = new Formatting();
            f.NumberFormat = XRange.FirstCell().Style.NumberFormat.Format;
            f.NumberFormatSet = false;
            return f;
        }

        public void EndUpdateFormatting(Formatting f)
        {
            if (f.NumberFormatSet) XRange.Style.NumberFormat.Format = f.NumberFormat ?? "";
            var b = f.Borders;
            if (b.LeftBorder.LineStyleSet is BorderLineStyle l) XRange.FirstColumn().Style.Border.LeftBorder = ToX(l);
            if (b.RightBorder.LineStyleSet is BorderLineStyle r) XRange.LastColumn().Style.Border.RightBorder = ToX(r);
            if (b.TopBorder.LineStyleSet is BorderLineStyle t) XRange.FirstRow().Style.Border.TopBorder = ToX(t);
            if (b.BottomBorder.LineStyleSet is BorderLineStyle d) XRange.LastRow().Style.Border.BottomBorder = ToX(d);
            if (b.InsideHorizontalBorders.LineStyleSet is BorderLineStyle h)
                for (var i = 1; i < XRange.RowCount(); i++) XRange.Row(i).Style.Border.BottomBorder = ToX(h);
            if (b.InsideVerticalBorders.LineStyleSet is BorderLineStyle v)
                for (var i = 1; i < XRange.ColumnCount(); i++) XRange.Column(i).Style.Border.RightBorder = ToX(v);
        }

        private static XLBorderStyleValues ToX(BorderLineStyle s) =>
            Enum.TryParse(s.ToString(), out XLBorderStyleValues x) ? x : XLBorderStyleValues.None;
    }

    public class Cell : CellRange
    {
        internal readonly IXLCell XCell;
        internal Cell(Worksheet s, IXLCell x) : base(s, x.AsRange()) => XCell = x;

        /// <summary>In R1C1 reference style the formula is read as R1C1.</summary>
        public string Formula
        {
            get => S.W.DocumentSettings.R1C1ReferenceStyle ? XCell.FormulaR1C1 : XCell.FormulaA1;
            set
            {
                if (S.W.DocumentSettings.R1C1ReferenceStyle) XCell.FormulaR1C1 = value?.TrimStart('=');
                else XCell.FormulaA1 = value?.TrimStart('=');
            }
        }

        public string NumberFormat { get => XCell.Style.NumberFormat.Format; set => XCell.Style.NumberFormat.Format = value ?? ""; }

        public CellValue Value
        {
            get
            {
                var v = XCell.Value;
                if (v.IsNumber) return new CellValue(v.GetNumber());
                if (v.IsText) return new CellValue(v.GetText());
                if (v.IsBoolean) return new CellValue(v.GetBoolean());
                if (v.IsDateTime) return new CellValue(v.GetDateTime());
                if (v.IsTimeSpan) return new CellValue(v.GetTimeSpan().TotalDays);
                return CellValue.Empty;
            }
            set
            {
                var o = value?.Raw;
                switch (o)
                {
                    case null: XCell.Value = Blank.Value; break;
                    case double d: XCell.Value = d; break;
                    case bool b: XCell.Value = b; break;
                    case DateTime t: XCell.Value = t; break;
                    default: XCell.Value = Convert.ToString(o, CultureInfo.CurrentCulture); break;
                }
            }
        }
    }

    /// <summary>A cell's value: empty, number (double), text, boolean or date-time.</summary>
    public class CellValue
    {
        internal readonly object Raw;
        internal CellValue(object raw) => Raw = raw;

        public static CellValue Empty { get; } = new CellValue(null);

        public double NumericValue => Raw is double d ? d : 0d;
        public string TextValue => Raw as string;

        public bool IsInt() => Raw is double d && d % 1 == 0 && d >= int.MinValue && d <= int.MaxValue;
        public bool IsByte() => Raw is double d && d % 1 == 0 && d >= byte.MinValue && d <= byte.MaxValue;
        public bool IsDouble() => Raw is double;

        public static implicit operator CellValue(string v) => new CellValue(v);
        public static implicit operator CellValue(int v) => new CellValue((double)v);
        public static implicit operator CellValue(double v) => new CellValue(v);
        public static implicit operator CellValue(decimal v) => new CellValue((double)v);
        public static implicit operator CellValue(DateTime v) => new CellValue(v);
        public static implicit operator CellValue(bool v) => new CellValue(v);
        public static implicit operator CellValue(byte? v) => new CellValue(v.HasValue ? (object)(double)v.Value : null);
        public static implicit operator CellValue(int? v) => new CellValue(v.HasValue ? (object)(double)v.Value : null);
        public static implicit operator CellValue(double? v) => new CellValue(v.HasValue ? (object)v.Value : null);
        public static implicit operator CellValue(decimal? v) => new CellValue(v.HasValue ? (object)(double)v.Value : null);

        public static bool operator ==(CellValue x, CellValue y) => Equals(x?.Raw, y?.Raw);
        public static bool operator !=(CellValue x, CellValue y) => !(x == y);
        public override bool Equals(object obj) => obj is CellValue c && Equals(Raw, c.Raw);
        public override int GetHashCode() => Raw?.GetHashCode() ?? 0;

        /// <summary>Numbers and dates in the current culture, date-times as dd/MM/yyyy HH:mm:ss; empty gives "".</summary>
        public override string ToString() => Raw switch
        {
            null => "",
            DateTime t => t.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture),
            bool b => b ? "TRUE" : "FALSE",
            _ => Convert.ToString(Raw, CultureInfo.CurrentCulture)
        };
    }
}
