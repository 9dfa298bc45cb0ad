using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using Ookii.Dialogs;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using TORVITRA.Core.Dates;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.UI.Ctrls;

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

    /// <summary>
    /// Saves the grid's shown rows and columns, as they show, to a file the user picks (name is
    /// the suggested file name): exportId 1 CSV (the culture's list separator), 2 text (tabs),
    /// 3 HTML table; any other id does nothing.
    /// </summary>
    public static void ExportCmd(DevExGrid g, byte exportId, string name)
    {
      string ext = exportId switch { 1 => ".csv", 2 => ".txt", 3 => ".html", _ => null };
      if (ext == null || g?.View == null) return;
      GridView view = g.View;
      var cols = view.VisibleColumns;

      using (var dlg = new VistaSaveFileDialog
      {
        Title = "Εξαγωγή".ToEn("Export"),
        Filter = ext.TrimStart('.').ToUpperInvariant() + " (*" + ext + ")|*" + ext,
        InitialDirectory = SysFoFi.FoDesktop,
        FileName = Fi.ExtFixer(StrTools.Trimx(Fi.UnvalidFilenameFixer(VsX.vs(name) ? name : "Export", " ")), ext)
      })
      {
        if (dlg.ShowDialog() != DialogResult.OK) return;
        string file = Fi.ExtFixer(dlg.FileName, ext);

        var sb = new StringBuilder();
        if (exportId == 3)
        {
          sb.AppendLine("<html><head><meta charset=\"utf-8\"></head><body><table border=\"1\">");
          sb.AppendLine("<tr>" + string.Concat(cols.Select(c => "<th>" + WebUtility.HtmlEncode(c.Caption) + "</th>")) + "</tr>");
          for (int r = 0; r < view.RowCount; r++)
            sb.AppendLine("<tr>" + string.Concat(cols.Select(c => "<td>" + WebUtility.HtmlEncode(c.DisplayFormat.GetDisplayText(view.GetRowCellValue(r, c))) + "</td>")) + "</tr>");
          sb.AppendLine("</table></body></html>");
        }
        else
        {
          string sep = exportId == 1 ? CultureInfo.CurrentCulture.TextInfo.ListSeparator : "\t";
          // A CSV field with the separator, a quote or a line break is quoted, its quotes doubled.
          string Fld(string v) => exportId == 1 && (v.Contains(sep) || v.Contains("\"") || v.Contains("\n") || v.Contains("\r")) ? "\"" + v.Replace("\"", "\"\"") + "\"" : v;
          sb.AppendLine(string.Join(sep, cols.Select(c => Fld(c.Caption ?? ""))));
          for (int r = 0; r < view.RowCount; r++)
            sb.AppendLine(string.Join(sep, cols.Select(c => Fld(c.DisplayFormat.GetDisplayText(view.GetRowCellValue(r, c)) ?? ""))));
        }
        File.WriteAllText(file, sb.ToString(), new UTF8Encoding(true));
      }
    }
  }
}
