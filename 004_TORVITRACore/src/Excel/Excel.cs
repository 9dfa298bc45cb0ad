/*
 * Wraps a DevExpress Workbook for filling one worksheet with 1-based row and column numbers,
 * converted to the library's 0-based indexes. Init must run first: it opens or creates the file,
 * takes the active sheet and starts a batch update. That update stays open until Dispose ends it
 * and then saves or opens the file as set. Columns hidden through SetColConditions are dropped:
 * RelCol maps each logical column to its physical place, and the cell, range and column helpers
 * skip a hidden one.
 */
namespace TORVITRA.Core.Excel;

using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Spreadsheet;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.Geometry;
using TORVITRA.Core.WinInfra;

public sealed class Excel : IDisposable {
    private readonly string DefSheetName = "Φύλλο1".ToEn("Sheet1");

    /// <summary>
    /// Set only by Widths. The visible-column scans use it as the logical column count and throw
    /// while it is 0.
    /// </summary>
    private int ColsCountByWidths;
    private readonly Workbook w = new();
    /// <summary>
    /// Logical column numbers that are never written. RelCol reads this list on every call, so
    /// adding to it after writing cells shifts where later columns land.
    /// </summary>
    private readonly List<int> HiddenCols = new();
    private string sheetName;

    private Worksheet ws;

    public CellValue this[int row, int col] {
        get => GetCellValue(row, col);
        set => SetCellValue(row, col, value);
    }

    public CellValue this[int row, int col, ExcelFc format] {
        set => SetCellValue(row, col, value, format);
    }

    public bool AutoOpen { private get; set; }

    public bool AutoSave { private get; set; }

    public bool OverwriteIfExist { get; set; }

    public bool R1C1ReferenceStyle {
        set => w.DocumentSettings.R1C1ReferenceStyle = value;
    }

    public string Filename { get; set; }

    public string Password { get; set; }

    /// <summary>
    /// Falls back to DefSheetName when vs() is false. It is applied only when Init starts a new
    /// workbook.
    /// </summary>
    public string SheetName {
        get => !sheetName.vs() ? DefSheetName : sheetName;
        set => sheetName = value;
    }

    /// <summary>
    /// The password handler is registered before LoadDocument so an encrypted file can open. An
    /// existing file is loaded unless OverwriteIfExist is set; in that case it goes through
    /// Fi.DeleteWithMbox and a new workbook is started. BeginUpdate here is paired with EndUpdate
    /// in Dispose.
    /// </summary>
    public void Init() {
        var createNew = false;
        if (Password.vs())
            w.EncryptedFilePasswordRequest += (_, e) => {
                e.Password = Password;
                e.Handled = true;
            };

        if (Fi.Exists(Filename)) {
            if (OverwriteIfExist) {
                Fi.DeleteWithMbox(Filename);
                createNew = true;
            }
        } else
            createNew = true;

        if (!createNew)
            w.LoadDocument(Filename);

        ws = w.Worksheets.ActiveWorksheet;
        if (createNew)
            ws.Name = SheetName;

        w.Unit = DevExpress.Office.DocumentUnit.Point;
        w.BeginUpdate();
    }

    public void Save() {
        w?.SaveDocument(Filename);
    }

    public void AutoFit(int col) {
        Column(col, column => { column.AutoFitColumns(); });
    }

    public double Height(int row) {
        return ws.Rows[row - 1].RowHeight;
    }

    public void Height(int row, double height) {
        ws.Rows[row - 1].Height = height;
    }

    /// <summary>
    /// Gives row i the i-th value as an integer, e.g. "15;20" sets row 1 to 15 and row 2 to 20.
    /// </summary>
    public void Heights(string heights, string sep = ";") {
        for (var i = 1; i <= heights.CountArgs(sep); i++)
            Height(i, heights.GetArg(i, sep, true, true).ToInt());
    }

    public double Width(int col) {
        var rcol = RelCol(col);
        return rcol.HasValue ? ws.Columns[rcol.Value - 1].WidthInCharacters : 0;
    }

    public void Width(int col, double width) {
        Column(col, column => { column.WidthInCharacters = width; });
    }

    /// <summary>
    /// Entry i goes to logical column i, so a hidden column uses up its entry without being sized.
    /// Hidden columns must therefore be set before this call.
    /// </summary>
    public void Widths(string widths, string sep = ";") {
        ColsCountByWidths = widths.CountArgs(sep);
        for (var i = 1; i <= ColsCountByWidths; i++)
            Width(i, widths.GetArg(i, sep, true, true).ToInt());
    }

    public void SetBorder(Points4<int> p, ExcelBorders border, BorderLineStyle style = BorderLineStyle.Thin) {
        SetBorder(p.X1, p.X2, p.X3, p.X4, border, style);
    }

    /// <summary>
    /// NoBorders returns before formatting begins. The composite values are expanded into single
    /// flags, and each flag present sets its line style, so Outside draws four edges and AllBorders
    /// adds both inside grids.
    /// </summary>
    public void SetBorder(int row1, int col1, int row2, int col2, ExcelBorders border, BorderLineStyle style = BorderLineStyle.Thin) {
        CellRange(row1, col1, row2, col2, range => {
            if (border == ExcelBorders.NoBorders) return;

            var rangeFormatting = range.BeginUpdateFormatting();
            if (border == ExcelBorders.Outside) border = ExcelBorders.Left | ExcelBorders.Right | ExcelBorders.Top | ExcelBorders.Bottom;
            if (border == ExcelBorders.OutsidePlusVertical) border = ExcelBorders.Left | ExcelBorders.Right | ExcelBorders.Top | ExcelBorders.Bottom | ExcelBorders.InsideVertical;
            if (border == ExcelBorders.OutsidePlusHorizontal) border = ExcelBorders.Left | ExcelBorders.Right | ExcelBorders.Top | ExcelBorders.Bottom | ExcelBorders.InsideHorizontal;
            if (border == ExcelBorders.AllBorders) border = ExcelBorders.Left | ExcelBorders.Right | ExcelBorders.Top | ExcelBorders.Bottom | ExcelBorders.InsideHorizontal | ExcelBorders.InsideVertical;

            if ((border & ExcelBorders.Left) == ExcelBorders.Left) rangeFormatting.Borders.LeftBorder.LineStyle = style;
            if ((border & ExcelBorders.Right) == ExcelBorders.Right) rangeFormatting.Borders.RightBorder.LineStyle = style;
            if ((border & ExcelBorders.Top) == ExcelBorders.Top) rangeFormatting.Borders.TopBorder.LineStyle = style;
            if ((border & ExcelBorders.Bottom) == ExcelBorders.Bottom) rangeFormatting.Borders.BottomBorder.LineStyle = style;
            if ((border & ExcelBorders.InsideHorizontal) == ExcelBorders.InsideHorizontal) rangeFormatting.Borders.InsideHorizontalBorders.LineStyle = style;
            if ((border & ExcelBorders.InsideVertical) == ExcelBorders.InsideVertical) rangeFormatting.Borders.InsideVerticalBorders.LineStyle = style;

            range.EndUpdateFormatting(rangeFormatting);
        });
    }

    public void Formula(int row, int col, ExcelFc format, string formula) {
        Cell(row, col, cell => {
            cell.Formula = formula;
            cell.NumberFormat = format.ToStr;
        });
    }

    public void Agg(int row, int col, int row1, int row2, ExcelFc format, string formula = "SUM", bool zeroToNull = false) {
        Agg(row, col, row1, col, row2, col, format, formula, zeroToNull);
    }

    /// <summary>
    /// Columns become physical R1C1 numbers, but row1 and row2 stay as given. With nothing hidden,
    /// rows 2 to 10 of column 3 give =SUM(R2C3:R10C3); with column 2 hidden, C3 becomes C2.
    /// zeroToNull repeats the aggregate inside IF(OR(...)) against 0 and the TxtTools.dq pair.
    /// </summary>
    public void Agg(int row, int col, int row1, int col1, int row2, int col2, ExcelFc format, string formula = "SUM", bool zeroToNull = false) {
        var c1 = RelCol(col1);
        if (!c1.HasValue) return;
        var c2 = RelCol(col2);
        if (!c2.HasValue) return;

        Cell(row, col, cell => {
            cell.Formula = zeroToNull ? $"=IF(OR({B()}={TxtTools.dq}{TxtTools.dq};{B()}=0);{TxtTools.dq}{TxtTools.dq};{B()})" : "=" + B();
            cell.NumberFormat = format.ToStr;

            string B() => $"{formula}(R{row1}C{c1.Value}:R{row2}C{c2.Value})";
        });
    }

    public void CellsProps(Points4<int> points, Action<CellRange> getCellRange, ExcelBorders border = ExcelBorders.NoBorders,
                           BorderLineStyle style = BorderLineStyle.Thin) {
        CellsProps(points.X1, points.X2, points.X3, points.X4, getCellRange, border, style);
    }

    /// <summary>
    /// The border step is appended to the caller's delegate, so it runs after the caller's action.
    /// With the default NoBorders it does nothing.
    /// </summary>
    public void CellsProps(int row1, int col1, int row2, int col2, Action<CellRange> getCellRange,
                           ExcelBorders border = ExcelBorders.NoBorders, BorderLineStyle style = BorderLineStyle.Thin) {
        getCellRange += range => { SetBorder(row1, col1, row2, col2, border, style); };
        CellRange(row1, col1, row2, col2, getCellRange);
    }

    public void CellRange(Points4<int> points, Action<CellRange> getCellRange) {
        CellRange(points.X1, points.X2, points.X3, points.X4, getCellRange);
    }

    /// <summary>
    /// FromLTRB takes left column, top row, right column, bottom row, so the inputs are reordered
    /// and decremented. Nothing runs if either edge column is hidden.
    /// </summary>
    public void CellRange(int row1, int col1, int row2, int col2, Action<CellRange> getCellRange) {
        var c1 = RelCol(col1);
        if (!c1.HasValue) return;
        var c2 = RelCol(col2);
        if (!c2.HasValue) return;

        getCellRange(ws.Range.FromLTRB(c1.Value - 1, row1 - 1, c2.Value - 1, row2 - 1));
    }

    public Cell Cell(int row, int col, Func<Cell, Cell> getCell) {
        var rcol = RelCol(col);
        return rcol.HasValue ? getCell(ws[row - 1, rcol.Value - 1]) : null;
    }

    public void Cell(int row, int col, Action<Cell> getCell) {
        var rcol = RelCol(col);
        if (!rcol.HasValue) return;
        getCell(ws[row - 1, rcol.Value - 1]);
    }

    public void Column(int col, Action<Column> getColumn) {
        var rcol = RelCol(col);
        if (!rcol.HasValue) return;
        getColumn(ws.Columns[rcol.Value - 1]);
    }

    /// <summary>
    /// Formats rows 1 to rowCount of one column as a single range. If the format ends up as "@",
    /// the range also ignores number-as-text errors.
    /// </summary>
    public void ColFormatBulk(int col, int rowCount, Action<Formatting> frm) {
        var rcol = RelCol(col);
        if (!rcol.HasValue) return;
        var range = ws.Range.FromLTRB(rcol.Value - 1, 0, rcol.Value - 1, rowCount - 1);

        var rcfrm = range.BeginUpdateFormatting();
        frm?.Invoke(rcfrm);
        if (rcfrm.NumberFormat == ExcelFc.FcText) ws.IgnoredErrors.Add(range, IgnoredErrorType.NumberAsText);
        range.EndUpdateFormatting(rcfrm);
    }

    /// <summary>
    /// Skipped when the column is hidden or the image file is missing. The picture is anchored at
    /// the cell within its own nested update pair.
    /// </summary>
    public void AddImage(int row, int col, string imageFilename) {
        Cell(row, col, cell => {
            if (!Fi.Exists(imageFilename)) return;
            var imageSource = SpreadsheetImageSource.FromUri(imageFilename, w);

            w.BeginUpdate();
            try {
                ws.Pictures.AddPicture(imageSource, cell);
            } finally {
                w.EndUpdate();
            }
        });
    }

    private CellValue GetCellValue(int row, int col) {
        var rcol = RelCol(col);
        return rcol.HasValue ? ws.Cells[row - 1, rcol.Value - 1].Value : null;
    }

    /// <summary>
    /// A given format is applied before the value. The text format also suppresses the
    /// number-as-text warning for that cell.
    /// </summary>
    private void SetCellValue(int row, int col, CellValue value, ExcelFc format = null) {
        Cell(row, col, cell => {
            if (format != null) {
                cell.NumberFormat = format.ToStr;
                if (format == ExcelFc.FcText) ws.IgnoredErrors.Add(cell, IgnoredErrorType.NumberAsText);
            }

            cell.Value = value;
        });
    }

    /// <summary>
    /// Only entries with visible false are recorded. A visible entry never unhides a column, and
    /// repeats are kept.
    /// </summary>
    public void SetColConditions(IEnumerable<(int col, bool visible)> contitions) {
        foreach (var wi in contitions) {
            var cc = wi.col;
            if (!wi.visible) HiddenCols.Add(cc);
        }
    }

    /// <summary>
    /// With nothing hidden this returns 1 even before Widths. Otherwise it returns the first
    /// logical column not hidden, or null if all are.
    /// </summary>
    public int? FirstVisibleCol() {
        if (HiddenCols.Count == 0) return 1;
        if (ColsCountByWidths == 0) throw new TORVITRAAppEx("Execute/Set first Widths before use FirstVisibleCol");
        for (var i = 1; i <= ColsCountByWidths; i++)
            if (HiddenCols.FirstOrDefault(f => f == i) != i)
                return i;

        return null;
    }

    /// <summary>
    /// Unlike FirstVisibleCol, this needs Widths even with nothing hidden.
    /// </summary>
    public int? LastVisibleCol() {
        if (ColsCountByWidths == 0) throw new TORVITRAAppEx("Execute/Set first Widths before use LastVisibleCol");
        if (HiddenCols.Count == 0) return ColsCountByWidths;
        for (var i = ColsCountByWidths; i >= 1; i--)
            if (HiddenCols.FirstOrDefault(f => f == i) != i)
                return i;

        return null;
    }

    /// <summary>
    /// Subtracts the hidden columns from 1 to col. With 2 and 4 hidden, col 5 gives 5 - 2 = 3 and
    /// col 4 gives null.
    /// </summary>
    public int? RelCol(int col) {
        if (HiddenCols.Count == 0) return col;
        if (HiddenCols.FirstOrDefault(f => f == col) == col) return null;

        var n = 0;
        for (var i = 1; i <= col; i++) // το μετρημα δεν εξαρταται απο το parametro κανονικης στηλης
            if (HiddenCols.FirstOrDefault(f => f == i) == i)
                n++;

        return col - n;
    }

    /// <summary>
    /// EndUpdate closes Init's batch before the optional save. API.OpenAny runs after saving and
    /// before the workbook is disposed.
    /// </summary>
    public void Dispose() {
        w?.EndUpdate();
        if (AutoSave) Save();
        if (AutoOpen) API.OpenAny(Filename);
        w?.Dispose();
    }

    /// <summary>
    /// Passes the 0-based index of the 1-based row.
    /// </summary>
    public void FreezeRows(int row) {
        ws.FreezeRows(row - 1);
    }
}

#region Fc

/// <summary>
/// Wraps a number-format string. Every static property builds a new instance, so comparisons go
/// through the operators and Equals, which compare ToStr; two nulls are equal under ==.
/// </summary>
public class ExcelFc {
    public static ExcelFc FcText => new("@");

    public static ExcelFc FcPerc0 => new("0%");

    public static ExcelFc FcPerc1 => new("0.0%");

    public static ExcelFc FcPerc2 => new("0.00%");

    public static ExcelFc FcPerc3 => new("0.000%");

    public static ExcelFc FcPerc4 => new("0.0000%");

    public static ExcelFc FcNum0 => new("0_ ;[Red]-0 ");

    public static ExcelFc FcNum0d => new("#,##0_ ;[Red]-#,##0 ");

    public static ExcelFc FcNum1d => new("#,##0.0_ ;[Red]-#,##0.0 ");

    public static ExcelFc FcNum2d => new("#,##0.00_ ;[Red]-#,##0.00 ");

    public static ExcelFc FcNum6d => new("#,##0.000000_ ;[Red]-#,##0.000000 ");

    public static ExcelFc FcDDMMYY => new("dd/mm/yy");

    public static ExcelFc FcDDMMYYYY => new("dd/mm/yyyy");

    public static ExcelFc FcWdDDMMYY => new("ddd dd/mm/yyyy");

    public static ExcelFc FcWdSht => new("ddd");

    public static ExcelFc FcWd => new("dddd");

    public static ExcelFc FcHHMM => new("hh:mm");

    public static ExcelFc FcHHMMSS => new("hh:mm:ss");

    private ExcelFc(string toStr) => ToStr = toStr;

    public string ToStr { get; }

    #region methods

    /// <summary>
    /// Lets a format be compared with or used as a plain string, as ColFormatBulk does with
    /// NumberFormat.
    /// </summary>
    public static implicit operator string(ExcelFc category) => category.ToStr;

    public override string ToString() => ToStr;

    public static bool operator ==(ExcelFc x, ExcelFc y) => x?.ToStr == y?.ToStr;

    public static bool operator !=(ExcelFc x, ExcelFc y) => x?.ToStr != y?.ToStr;

    private bool Equals(ExcelFc other) => string.Equals(ToStr, other.ToStr);

    public override bool Equals(object obj) {
        if (ReferenceEquals(null, obj)) return false;
        if (ReferenceEquals(this, obj)) return true;
        return obj.GetType() == GetType() && Equals((ExcelFc)obj);
    }

    public override int GetHashCode() => ToStr == null ? 0 : ToStr.GetHashCode();

    #endregion
}

#endregion
