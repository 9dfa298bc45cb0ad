using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using TORVITRA.Core.Dates;

namespace TORVITRA.Core.UI.GridCtrls
{
  /// <summary>
  /// A DevExGrid column described once: its field, header (HL), whether it is hidden, editable or
  /// filterable, and how its values are shown. DevExGrid.SetUpGrid turns these settings into the
  /// grid column's own options.
  /// </summary>
  public class GKcolumn : GridColumn
  {
    public GKcolumn(string fieldName, bool hide = false)
    {
      FieldName = fieldName;
      Name = fieldName ?? "";
      Hide = hide;
    }

    /// <summary>
    /// The header text.
    /// </summary>
    public string HL { get => Caption; set => Caption = value; }

    /// <summary>
    /// A hidden column keeps its field (it can be read and filtered in code) but is not shown.
    /// </summary>
    public bool Hide { get; set; }

    public bool AllowEdit { get; set; } = true;

    /// <summary>
    /// The cell opens its editor read-only.
    /// </summary>
    public bool IsLocked { get; set; }

    public bool AllowFilter { get; set; } = true;

    /// <summary>
    /// How the filter row matches this column; Default becomes Contains.
    /// </summary>
    public AutoFilterCondition AutoFilterCondition { get; set; } = AutoFilterCondition.Default;

    /// <summary>
    /// A double click on the column's cells raises DevExGrid.Dklik; the cells get the double-click
    /// colour unless DklikNoColoration.
    /// </summary>
    public bool Dklik { get; set; }

    public bool DklikNoColoration { get; set; }

    /// <summary>
    /// The filter row focuses this column.
    /// </summary>
    public bool FocusToFilter { get; set; }

    /// <summary>
    /// Dates shown in this format.
    /// </summary>
    public DTfrmt? DTfrm { get; set; }

    /// <summary>
    /// A .NET number format for the values (and their summary).
    /// </summary>
    public string NumFrm { get; set; }

    /// <summary>
    /// A .NET TimeSpan format for the values.
    /// </summary>
    public string TimeSpanFrm { get; set; }

    /// <summary>
    /// The summary of the column's values, with NumFrm.
    /// </summary>
    public SummaryItemType SumAs { get; set; } = SumType.None;

    /// <summary>
    /// Typing in the cell gives capitals.
    /// </summary>
    public bool UpCase { get; set; }

    /// <summary>
    /// The cell's editor masks its text while it is being edited.
    /// </summary>
    public bool Obfuscate { get; set; }

    /// <summary>
    /// Whether Tab stops on the column's cells.
    /// </summary>
    public bool TabStop { get => OptionsColumn.TabStop; set => OptionsColumn.TabStop = value; }
  }
}
