/*
 * Defines a fixed 30-pixel checkbox grid column with a blank header, no tab stop and no filtering.
 * It also defines editor-validation event data and a column base that passes a null field name.
 * The checkbox column subscribes to its grid view's per-cell editor event, so the view must exist
 * before the column is built.
 */
using System;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace TORVITRA.Core.UI.GridCtrls
{
  public sealed class GKck : GKcolumn
  {
    GridView GridView;
    readonly RepositoryItemTextEdit simpleTextRitem = new();
    readonly RepositoryItemCheckEdit ri = new();

    public GKck(GridView gridView, string fieldName, bool hide = false) : base(fieldName, hide)
    {
      Init(gridView);
    }

    private void Init(GridView gridView)
    {
      GridView = gridView;
      // The handler is attached to the whole view, so it runs for cells of every column, not only
      // this one.
      GridView.CustomRowCellEdit += ViewOnCustomRowCellEdit;
      HL = " ";
      MinWidth  = 30;
      MaxWidth  = 30;
      TabStop     = false;
      AllowFilter = false;
      ri.AutoHeight = false;

      ColumnEdit = ri;
    }

    void ViewOnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
    {
      // In the auto-filter row, any column that disallows auto filtering gets a plain text editor
      // instead of its usual one, e.g. the checkbox editor here.
      if (GridView.IsFilterRow(e.RowHandle) &&
        !e.Column.OptionsFilter.AllowAutoFilter)
        e.RepositoryItem = simpleTextRitem;
    }
  }

  public class ValidatingEditorEventArgs : EventArgs
  {
    public object         Row      { get; set; }
    public GridColumn Column   { get; set; }
    public object         OldValue { set; get; }
    public object         NewValue { set; get; }
    public bool           Cancel   { set; get; }
    /// <summary>
    /// Reads the new value through ToX.ToStrViaObj, so it follows NewValue on each read rather than
    /// being stored.
    /// </summary>
    public string         NewValueStr => ToX.ToStrViaObj(NewValue);
  }
  public class GKcolumnWOfieldName : GKcolumn
  {
    /// <summary>
    /// Passes a null field name and leaves the column shown, for subclasses that bind no data
    /// field.
    /// </summary>
    protected GKcolumnWOfieldName() : base(null, false)
    {
    }
  }
}
