using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace TORVITRA.Core.UI.GridCtrls
{
  /// <summary>
  /// A narrow column with a button in each row. Pressing it focuses the row and calls the action
  /// with the row's value in column col1 (1-based over the view's columns, as GKTools.Gvalue
  /// counts them; the id column comes first in the callers), then closes the form with
  /// CloseMode.CloseAfter.
  /// </summary>
  public sealed class GKubi : GKcolumn
  {
    private readonly RepositoryItemButtonEdit ri = new() { TextEditStyle = TextEditStyles.HideTextEditor };
    private readonly EditorButton button = new(ButtonPredefines.Ellipsis);

    public GKubi(GridControl grid, Action<int> action, CloseMode closeMode = CloseMode.NoClose, int col1 = 1) : base(null, false)
    {
      HL = " ";
      Width = 30;
      MinWidth = 30;
      MaxWidth = 30;
      TabStop = false;
      AllowFilter = false;
      OptionsColumn.AllowSort = false;

      ri.Buttons.Add(button);
      ri.ButtonClick += (_, _) =>
      {
        if (grid.MainView is not GridView view || view.FocusedRowHandle < 0 || col1 < 1 || col1 > view.Columns.Count)
          return;
        action?.Invoke(ToX.ToInt(view.GetRowCellValue(view.FocusedRowHandle, view.Columns[col1 - 1])));
        if (closeMode == CloseMode.CloseAfter)
          grid.FindForm()?.Close();
      };
      ColumnEdit = ri;
    }

    /// <summary>
    /// The button's image; without one it shows an ellipsis.
    /// </summary>
    public Image ButtonImage { get => button.ImageOptions.Image; set => button.ImageOptions.Image = value; }

    /// <summary>
    /// The colour of the button's ellipsis.
    /// </summary>
    public Color Fcolor { get => AppearanceCell.ForeColor; set => AppearanceCell.ForeColor = value; }

    /// <summary>
    /// Shown while the mouse rests on the column's cells.
    /// </summary>
    public string TipText { get => ToolTip; set { ToolTip = value ?? ""; button.ToolTip = value; } }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        ri.Dispose();
      base.Dispose(disposing);
    }
  }
}
