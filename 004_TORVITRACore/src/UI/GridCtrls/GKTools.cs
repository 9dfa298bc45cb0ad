using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using TORVITRA.Core.Dates;

namespace TORVITRA.Core.UI.GridCtrls
{
  /// <summary>
  /// Formats and values of grid columns.
  /// </summary>
  public static class GKTools
  {
    /// <summary>
    /// Aligns the column's cells and header.
    /// </summary>
    public static void Alignment(GKcolumn col, HorzAlignment alignment)
    {
      col.AppearanceCell.TextOptions.HAlignment = alignment;
      col.AppearanceHeader.TextOptions.HAlignment = alignment;
    }

    /// <summary>
    /// Shows the column's dates in a format: a DTfrmt name (as DTfrmt.ToStr() gives it, "Std",
    /// "ShrTime" …) or a .NET date format.
    /// </summary>
    public static void GridDateFormat(GKcolumn col, string frmt)
    {
      col.DisplayFormat.FormatType = FormatType.DateTime;
      col.DisplayFormat.FormatString = Enum.TryParse(frmt, false, out DTfrmt dtFrmt) && Enum.IsDefined(typeof(DTfrmt), dtFrmt) && !char.IsDigit(frmt.Trim()[0])
        ? ToX.Frmt(dtFrmt)
        : frmt;
    }

    /// <summary>
    /// Shows the column's numbers in a .NET number format ("n2", "#,##0.00" …).
    /// </summary>
    public static void GridMonetaryFormat(GKcolumn col, string numFrm)
    {
      col.DisplayFormat.FormatType = FormatType.Numeric;
      col.DisplayFormat.FormatString = numFrm;
    }

    /// <summary>
    /// The focused row's value in column col, counted from 1 over the view's columns (hidden ones
    /// included); the type's default when there is no such row or column.
    /// </summary>
    public static T Gvalue<T>(GridView view, int col)
    {
      if (view == null || col < 1 || col > view.Columns.Count || view.FocusedRowHandle < 0)
        return default;
      return ToX.AnyToAny<object, T>(view.GetRowCellValue(view.FocusedRowHandle, view.Columns[col - 1]));
    }
  }
}
