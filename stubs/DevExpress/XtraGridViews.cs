// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraPrinting
{
    public class PageSettings
    {
        public bool Landscape { get; set; }

        public int TopMargin { get; set; }

        public int BottomMargin { get; set; }

        public int LeftMargin { get; set; }

        public int RightMargin { get; set; }
    }

    public class PrintingSystemBase
    {
        public PageSettings PageSettings { get; } = new PageSettings();
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum FilterButtonShowMode { Default, SmartTag, Button }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    // The value of a closing in-place editor: a handler may replace it, or mark it not valid so it is not saved.
    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public bool Valid { get; set; } = true;
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get => gridControl;
            set
            {
                if (gridControl == value)
                    return;
                gridControl = value;
                OnGridControlChanged();
            }
        }

        protected virtual void OnGridControlChanged()
        {
        }

        // The rows the view shows.
        public virtual int RowCount => 0;

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }

    public class ColumnView : BaseView
    {
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }

        public object Value { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; }

        public int FocusedRowHandle { get; }
    }

    public delegate void PrintInitializeEventHandler(object sender, PrintInitializeEventArgs e);

    public class PrintInitializeEventArgs : EventArgs
    {
        public PrintInitializeEventArgs(object printingSystem)
        {
            PrintingSystem = printingSystem;
        }

        public object PrintingSystem { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { Default, CellFocus, RowFocus, RowFullFocus, None }

    public enum GridMultiSelectMode { RowSelect, CellSelect }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    // The editor about to open on a cell: a handler may give another one.
    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
        {
            RowHandle = rowHandle;
            Column = column;
            RepositoryItem = repositoryItem;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }

        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    // The appearance of one cell as it is about to be drawn: a handler may change it.
    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }

        public AppearanceObject Appearance { get; }
    }

    // Options whose change redraws the view.
    public abstract class GridOptionsBase
    {
        private readonly Action changed;

        internal GridOptionsBase(Action changed)
        {
            this.changed = changed;
        }

        protected void Set<T>(ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            changed();
        }
    }

    public class GridOptionsBehavior : GridOptionsBase
    {
        private bool editable = true, readOnly;

        internal GridOptionsBehavior(Action changed) : base(changed)
        {
        }

        // Whether cells open editors at all; ReadOnly editors open but don't change the values.
        public bool Editable { get => editable; set => Set(ref editable, value); }

        public bool ReadOnly { get => readOnly; set => Set(ref readOnly, value); }

        public DefaultBoolean AllowAddRows { get; set; }

        public DefaultBoolean AllowDeleteRows { get; set; }

        // Whether binding a data source to a view without columns makes a column of each field.
        public bool AutoPopulateColumns { get; set; } = true;

        /// <summary>
        /// Stored only. Tab is not handled by this view, unlike DevExpress, where this option makes
        /// Tab move focus out of the grid.
        /// </summary>
        public bool FocusLeaveOnTab { get; set; }
    }

    public class GridOptionsCustomization : GridOptionsBase
    {
        private bool allowFilter = true, allowSort = true;

        internal GridOptionsCustomization(Action changed) : base(changed)
        {
        }

        /// <summary>
        /// Here this only decides whether the auto filter row opens an editor. DevExpress also
        /// shows filter buttons in the column headers, which this stub never draws.
        /// </summary>
        public bool AllowFilter { get => allowFilter; set => Set(ref allowFilter, value); }

        // Whether a click on a column header sorts by the column.
        public bool AllowSort { get => allowSort; set => Set(ref allowSort, value); }
    }

    // Master-detail views, which this grid does not show.
    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
    }

    public class GridOptionsFilter
    {
        public DefaultBoolean AllowAutoFilterConditionChange { get; set; }

        public ColumnFilterPopupMode ColumnFilterPopupMode { get; set; }
    }

    public class GridOptionsNavigation
    {
        /// <summary>
        /// Stored only. The Enter key in an open editor closes the editor here and focus stays in
        /// the same cell, whereas DevExpress with this option true moves focus to the next column.
        /// </summary>
        public bool EnterMoveNextColumn { get; set; }
    }

    // Printing settings, kept for a print that this grid does not make.
    public class GridOptionsPrint
    {
        public bool AutoWidth { get; set; } = true;

        public bool PrintFooter { get; set; } = true;

        public bool PrintHeader { get; set; } = true;

        public bool ShowPrintExportProgress { get; set; } = true;
    }

    public class GridOptionsSelection : GridOptionsBase
    {
        private bool focusedCell = true, focusedRow = true, hideSelection = true, multiSelect;
        private GridMultiSelectMode multiSelectMode;

        internal GridOptionsSelection(Action changed) : base(changed)
        {
        }

        /// <summary>
        /// Stored only. The FocusedCell appearance is never applied here, whereas DevExpress draws
        /// the focused cell with it when this option is true.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get => focusedCell; set => Set(ref focusedCell, value); }

        // Whether the focused row is drawn in the FocusedRow appearance.
        public bool EnableAppearanceFocusedRow { get => focusedRow; set => Set(ref focusedRow, value); }

        /// <summary>
        /// Stored only. The focused row keeps its highlight when the grid loses focus, unlike
        /// DevExpress, which hides the selection look then when this option is true.
        /// </summary>
        public bool EnableAppearanceHideSelection { get => hideSelection; set => Set(ref hideSelection, value); }

        public bool MultiSelect { get => multiSelect; set => Set(ref multiSelect, value); }

        public GridMultiSelectMode MultiSelectMode { get => multiSelectMode; set => Set(ref multiSelectMode, value); }
    }

    public class GridOptionsView : GridOptionsBase
    {
        private bool columnAutoWidth = true, showAutoFilterRow, showColumnHeaders = true, showIndicator = true;
        private DefaultBoolean showVerticalLines;

        internal GridOptionsView(Action changed) : base(changed)
        {
        }

        // Whether the columns share the grid's width by their Width, instead of taking it in pixels.
        public bool ColumnAutoWidth { get => columnAutoWidth; set => Set(ref columnAutoWidth, value); }

        // The row under the headers where a text typed in a column's cell filters the rows.
        public bool ShowAutoFilterRow { get => showAutoFilterRow; set => Set(ref showAutoFilterRow, value); }

        public bool ShowColumnHeaders { get => showColumnHeaders; set => Set(ref showColumnHeaders, value); }

        // The row indicator column at the left.
        public bool ShowIndicator { get => showIndicator; set => Set(ref showIndicator, value); }

        public DefaultBoolean ShowVerticalLines { get => showVerticalLines; set => Set(ref showVerticalLines, value); }

        public FilterButtonShowMode HeaderFilterButtonShowMode { get; set; }

        /// <summary>
        /// Stored only, with a default of false. DevExpress defaults to true and shows expand
        /// buttons for detail views, which this stub never draws.
        /// </summary>
        public bool ShowDetailButtons { get; set; }

        /// <summary>
        /// Stored only. No filter panel is ever drawn, whereas DevExpress in Default mode shows one
        /// at the bottom of the view whenever a filter is applied.
        /// </summary>
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

        /// <summary>
        /// Stored only, with a default of false. DevExpress defaults to true and shows the group-by
        /// box above the headers, which this stub never draws.
        /// </summary>
        public bool ShowGroupPanel { get; set; }
    }

    // The appearances of the view's parts; enumerating them gives each one.
    public class GridViewAppearances : IEnumerable<AppearanceObject>
    {
        internal GridViewAppearances(Action changed)
        {
            foreach (AppearanceObject a in this)
                a.Changed += (s, e) => changed();
        }

        public AppearanceObject Empty { get; } = new AppearanceObject();

        public AppearanceObject Row { get; } = new AppearanceObject();

        public AppearanceObject FocusedRow { get; } = new AppearanceObject();

        public AppearanceObject FocusedCell { get; } = new AppearanceObject();

        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();

        public AppearanceObject HorzLine { get; } = new AppearanceObject();

        public AppearanceObject VertLine { get; } = new AppearanceObject();

        public AppearanceObject SelectedRow { get; } = new AppearanceObject();

        public IEnumerator<AppearanceObject> GetEnumerator()
        {
            yield return Empty;
            yield return Row;
            yield return FocusedRow;
            yield return FocusedCell;
            yield return HeaderPanel;
            yield return HorzLine;
            yield return VertLine;
            yield return SelectedRow;
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal enum GridMouse { Down, Move, Wheel }

    // The rows of the grid's DataSource as a table: filtered by the auto filter row, sorted by the sorted columns,
    // one focused row and column, and one in-place editor at a time (opened over the focused cell). A row handle is
    // the row's position as shown (0 the first); the auto filter row has GridControl.AutoFilterRowHandle.
    public class GridView : ColumnView
    {
        private const int InvalidRow = GridControl.InvalidRowHandle;
        private const int FilterRow = GridControl.AutoFilterRowHandle;

        private readonly Dictionary<GridColumn, string> filters = new Dictionary<GridColumn, string>();
        private List<object> rows = new List<object>();
        private List<int> shown = new List<int>();
        private IList sourceList;
        private PropertyDescriptorCollection props;
        private bool simpleRows;
        private int focusedRowHandle = InvalidRow;
        private GridColumn focusedColumn;
        private int rowHeight = -1;
        private int updateCount;
        private int lastRowCount;
        private int? pendingTopRow;
        private bool columnsDirty = true, rowHeightDirty, syncing;
        private BorderStyles borderStyle;
        private DrawFocusRectStyle focusRectStyle;

        private BaseEdit editor;
        private GridColumn editorColumn;
        private int editorRow;
        private RepositoryItem editorItem;
        private object editorOldValue;
        private bool closingEditor;
        private DateTime lastCellDown;
        private Point lastCellDownPoint;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            Appearance = new GridViewAppearances(SyncBox);
            OptionsBehavior = new GridOptionsBehavior(OnOptionsChanged);
            OptionsCustomization = new GridOptionsCustomization(SyncBox);
            OptionsSelection = new GridOptionsSelection(SyncBox);
            OptionsView = new GridOptionsView(OnViewOptionsChanged);
        }

        #region Events

        public event EventHandler Click;

        public event EventHandler DoubleClick;

        public event MouseEventHandler MouseDown;

        public event MouseEventHandler MouseMove;

        public event MouseEventHandler MouseWheel;

        public event EventHandler GotFocus;

        public event EventHandler LostFocus;

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public event EventHandler RowCountChanged;

        /// <summary>
        /// Raised here only from ShowEditor, as an editor opens. DevExpress also raises it for each
        /// cell it paints, so a repository item a handler gives here changes the opened editor but
        /// not how the cell is drawn.
        /// </summary>
        public event CustomRowCellEditEventHandler CustomRowCellEdit;

        public event RowCellStyleEventHandler RowCellStyle;

        public GridFormatRuleCollection FormatRules { get; } = new GridFormatRuleCollection();

        public event EventHandler ShownEditor;

        public event EventHandler HiddenEditor;

        /// <summary>
        /// When a handler sets Valid to false, this stub drops the value and still closes the
        /// editor (see CloseEditor). DevExpress instead keeps the editor open and shows the error.
        /// </summary>
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;

        // While an in-place editor's value changes, and after a changed value is saved to the row.
        public event CellValueChangedEventHandler CellValueChanging;

        public event CellValueChangedEventHandler CellValueChanged;

        // Raised when the view is printed; this grid does not print, so its handlers are not kept.
        public event PrintInitializeEventHandler PrintInitialize
        {
            add { }
            remove { }
        }

        #endregion

        #region Properties

        public GridColumnCollection Columns { get; }

        // The shown columns, by VisibleIndex.
        public ReadOnlyCollection<GridColumn> VisibleColumns =>
            Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ThenBy(c => c.AbsoluteIndex).ToList().AsReadOnly();

        public GridColumnSortInfoCollection SortInfo { get; }

        public GridViewAppearances Appearance { get; }

        public GridOptionsBehavior OptionsBehavior { get; }

        public GridOptionsCustomization OptionsCustomization { get; }

        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();

        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();

        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();

        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();

        public GridOptionsSelection OptionsSelection { get; }

        public GridOptionsView OptionsView { get; }

        public BorderStyles BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; SyncBox(); }
        }

        // DrawFocusRectStyle.None draws no dotted focus frame on the focused cell.
        public DrawFocusRectStyle FocusRectStyle
        {
            get => focusRectStyle;
            set { focusRectStyle = value; Box?.Invalidate(); }
        }

        // The rows shown (after the filter).
        public override int RowCount => shown.Count;

        // The height of the rows in pixels; -1 the default.
        public int RowHeight
        {
            get => rowHeight;
            set
            {
                if (rowHeight == value)
                    return;
                rowHeight = value;
                rowHeightDirty = true;
                SyncBox();
            }
        }

        public int FocusedRowHandle
        {
            get => focusedRowHandle;
            set
            {
                SetFocusedRow(value);
                ApplyFocusToBox();
            }
        }

        public GridColumn FocusedColumn
        {
            get => focusedColumn ?? VisibleColumns.FirstOrDefault();
            set
            {
                if (value != null && value.View != this)
                    return;
                if (editor != null && editorColumn != value)
                    CloseEditor();
                focusedColumn = value;
                ApplyFocusToBox();
            }
        }

        // The first data row shown at the top (the auto filter row, the grid's first row, scrolls with the rows).
        public int TopRowIndex
        {
            get
            {
                if (pendingTopRow.HasValue || Box == null || Box.RowCount == 0)
                    return pendingTopRow ?? 0;
                return Math.Max(0, Box.TopRow - FilterRowOffset);
            }
            set
            {
                pendingTopRow = Math.Max(0, Math.Min(value, shown.Count - 1));
                ApplyTopRow();
            }
        }

        // The open in-place editor, or null.
        public BaseEdit ActiveEditor => editor;

        private GridBox Box => GridControl?.Box;

        private bool FilterRowShown => OptionsView.ShowAutoFilterRow;

        private int FilterRowOffset => FilterRowShown ? 1 : 0;

        private bool IsLocked => updateCount > 0 || GridControl == null || GridControl.IsLocked;

        #endregion

        #region Updates

        public void BeginUpdate() => updateCount++;

        public void EndUpdate()
        {
            if (updateCount > 0)
                updateCount--;
            SyncBox();
        }

        public override void BeginInit() => BeginUpdate();

        public override void EndInit() => EndUpdate();

        protected override void OnGridControlChanged()
        {
            columnsDirty = true;
            if (GridControl != null && GridControl.MainView == null)
                GridControl.MainView = this;
            OnDataSourceChanged();
        }

        private void OnOptionsChanged()
        {
            if (editor != null && !OptionsBehavior.Editable && editorRow != FilterRow)
                HideEditor();
            SyncBox();
        }

        private void OnViewOptionsChanged()
        {
            columnsDirty = true;
            if (!FilterRowShown && focusedRowHandle == FilterRow)
            {
                if (editor != null)
                    HideEditor();
                SetFocusedRow(shown.Count > 0 ? 0 : InvalidRow);
            }
            SyncBox();
        }

        internal void OnColumnChanged(GridColumn column, bool layout)
        {
            if (layout)
            {
                columnsDirty = true;
                if (column.View != this)
                {
                    filters.Remove(column);
                    if (focusedColumn == column)
                        focusedColumn = null;
                    if (editorColumn == column)
                        HideEditor();
                }
            }
            SyncBox();
        }

        // Brings the DataGridView in line with the view: columns, styles, number of rows, focus.
        internal void SyncBox()
        {
            GridBox box = Box;
            if (box == null || IsLocked || syncing || GridControl.MainView != this)
                return;

            syncing = true;
            try
            {
                if (columnsDirty)
                {
                    if (editor != null)
                        CloseEditor();
                    RebuildBoxColumns();
                    columnsDirty = false;
                }
                ApplyStyle();

                int count = box.Columns.Count == 0 ? 0 : shown.Count + FilterRowOffset;
                if (rowHeightDirty)
                {
                    box.RowCount = 0;
                    rowHeightDirty = false;
                }
                box.RowTemplate.Height = rowHeight > 0 ? rowHeight : Math.Max(22, box.Font.Height + 9);
                if (box.RowCount != count)
                    box.RowCount = count;
                ApplyFocusToBoxCore();
                box.Invalidate();
            }
            finally
            {
                syncing = false;
            }
            ApplyTopRow();
            RepositionEditor();
        }

        private void RebuildBoxColumns()
        {
            GridBox box = Box;
            box.Columns.Clear();
            box.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            foreach (GridColumn column in VisibleColumns)
            {
                var c = new DataGridViewTextBoxColumn
                {
                    Tag = column,
                    Name = column.Name.Length > 0 ? column.Name : column.FieldName,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.Programmatic
                };
                box.Columns.Add(c);
            }
        }

        private void ApplyStyle()
        {
            GridBox box = Box;
            GridViewAppearances ap = Appearance;
            Font rowFont = ap.Row.Options.UseFont ? ap.Row.Font : GridControl.Font;
            Color rowBack = ap.Row.Options.UseBackColor ? ap.Row.BackColor : SystemColors.Window;
            Color rowFore = ap.Row.Options.UseForeColor ? ap.Row.ForeColor : SystemColors.WindowText;
            bool focusedLook = OptionsSelection.EnableAppearanceFocusedRow;

            box.BackgroundColor = ap.Empty.Options.UseBackColor ? ap.Empty.BackColor : SystemColors.Window;
            box.BorderStyle = borderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            box.GridColor = ap.HorzLine.Options.UseBackColor ? ap.HorzLine.BackColor : SystemColors.ControlDark;
            box.CellBorderStyle = OptionsView.ShowVerticalLines == DefaultBoolean.False ? DataGridViewCellBorderStyle.SingleHorizontal : DataGridViewCellBorderStyle.Single;
            box.RowHeadersVisible = OptionsView.ShowIndicator;
            box.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            box.MultiSelect = OptionsSelection.MultiSelect;
            box.SelectionMode = OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect
                ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;

            DataGridViewCellStyle cell = box.DefaultCellStyle;
            cell.BackColor = rowBack;
            cell.ForeColor = rowFore;
            cell.Font = rowFont;
            cell.SelectionBackColor = focusedLook ? ap.FocusedRow.Options.UseBackColor ? ap.FocusedRow.BackColor : SystemColors.Highlight : rowBack;
            cell.SelectionForeColor = focusedLook ? ap.FocusedRow.Options.UseForeColor ? ap.FocusedRow.ForeColor : SystemColors.HighlightText : rowFore;
            box.RowHeadersDefaultCellStyle.BackColor = rowBack;
            box.RowHeadersDefaultCellStyle.SelectionBackColor = cell.SelectionBackColor;

            AppearanceObject head = ap.HeaderPanel;
            box.EnableHeadersVisualStyles = false;
            DataGridViewCellStyle hs = box.ColumnHeadersDefaultCellStyle;
            hs.BackColor = head.Options.UseBackColor ? head.BackColor : SystemColors.Control;
            hs.SelectionBackColor = hs.BackColor;
            hs.ForeColor = head.Options.UseForeColor ? head.ForeColor : SystemColors.ControlText;
            hs.SelectionForeColor = hs.ForeColor;
            hs.Font = head.Options.UseFont ? head.Font : rowFont;
            hs.Alignment = Align(head.TextOptions.HAlignment, head.TextOptions.VAlignment, false);

            foreach (DataGridViewColumn c in box.Columns)
            {
                var column = (GridColumn)c.Tag;
                c.HeaderText = column.Caption;
                c.ToolTipText = column.ToolTip;
                bool fixedWidth = column.MaxWidth > 0 && column.MaxWidth <= column.MinWidth;
                c.MinimumWidth = Math.Max(2, column.MinWidth);
                if (OptionsView.ColumnAutoWidth && !fixedWidth)
                {
                    c.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                    c.FillWeight = Math.Max(1, Math.Min(10000, column.Width));
                }
                else
                {
                    c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    c.Width = Math.Max(c.MinimumWidth, fixedWidth ? column.MaxWidth : column.MaxWidth > 0 ? Math.Min(column.Width, column.MaxWidth) : column.Width);
                }

                AppearanceObject a = column.AppearanceCell;
                DataGridViewCellStyle cs = c.DefaultCellStyle;
                cs.ForeColor = a.Options.UseForeColor ? a.ForeColor : Color.Empty;
                cs.SelectionForeColor = a.Options.UseForeColor && !focusedLook ? a.ForeColor : Color.Empty;
                cs.BackColor = a.Options.UseBackColor ? a.BackColor : Color.Empty;
                cs.Font = a.Options.UseFont ? a.Font : null;
                cs.Alignment = Align(a.TextOptions.HAlignment, VertAlignment.Center, IsNumeric(FieldType(column)));

                AppearanceObject h = column.AppearanceHeader;
                c.HeaderCell.Style.Alignment = h.Options.UseTextOptions && h.TextOptions.HAlignment != HorzAlignment.Default
                    ? Align(h.TextOptions.HAlignment, head.TextOptions.VAlignment, false) : DataGridViewContentAlignment.NotSet;

                ColumnSortOrder order = GetSortOrder(column);
                c.HeaderCell.SortGlyphDirection = order == ColumnSortOrder.Ascending ? SortOrder.Ascending
                    : order == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
            }
        }

        private static DataGridViewContentAlignment Align(HorzAlignment h, VertAlignment v, bool numeric)
        {
            if (h == HorzAlignment.Default)
                h = numeric ? HorzAlignment.Far : HorzAlignment.Near;
            int col = h == HorzAlignment.Center ? 1 : h == HorzAlignment.Far ? 2 : 0;
            DataGridViewContentAlignment[] all = v == VertAlignment.Bottom
                ? new[] { DataGridViewContentAlignment.BottomLeft, DataGridViewContentAlignment.BottomCenter, DataGridViewContentAlignment.BottomRight }
                : new[] { DataGridViewContentAlignment.MiddleLeft, DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleRight };
            return all[col];
        }

        #endregion

        #region Data

        internal void OnDataSourceChanged()
        {
            LoadRows();
            SyncBox();
        }

        // Reads the rows of the data source again (a query runs again).
        public void RefreshData()
        {
            LoadRows();
            SyncBox();
        }

        private void LoadRows()
        {
            if (editor != null && editorRow != FilterRow)
                HideEditor();

            object source = GridControl?.DataSource;
            object list = source is IListSource ls ? ls.GetList() : source;
            sourceList = list as IList;
            rows = list == null ? new List<object>()
                : list is IEnumerable e && !(list is string) ? e.Cast<object>().ToList()
                : new List<object> { list };

            props = ItemProperties(list, out simpleRows);
            if (OptionsBehavior.AutoPopulateColumns && Columns.Count == 0 && list != null)
                PopulateColumns();
            RebuildShown();
        }

        // The fields of the rows: those a typed list gives, else the public properties of its element type.
        private static PropertyDescriptorCollection ItemProperties(object list, out bool simple)
        {
            simple = false;
            if (list == null)
                return PropertyDescriptorCollection.Empty;
            if (list is ITypedList typed)
                return typed.GetItemProperties(null);

            Type type = list is IQueryable q ? q.ElementType
                : list.GetType().GetInterfaces().Concat(new[] { list.GetType() })
                    .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                    .Select(i => i.GetGenericArguments()[0]).FirstOrDefault()
                ?? ListBindingHelper.GetListItemType(list);
            if (type == null || type == typeof(object))
                return PropertyDescriptorCollection.Empty;

            Type plain = Nullable.GetUnderlyingType(type) ?? type;
            if (plain.IsPrimitive || plain.IsEnum || plain == typeof(string) || plain == typeof(decimal) || plain == typeof(DateTime) || plain == typeof(Guid))
            {
                simple = true;
                return PropertyDescriptorCollection.Empty;
            }
            return TypeDescriptor.GetProperties(type);
        }

        private void PopulateColumns()
        {
            BeginUpdate();
            try
            {
                if (simpleRows)
                    Columns.AddField("Column");
                else
                    foreach (PropertyDescriptor p in props)
                        if (p.IsBrowsable)
                            Columns.AddField(p.Name).Caption = p.DisplayName;
            }
            finally
            {
                updateCount--;
            }
        }

        // The shown rows: those matching every filter text, in the order of the sorted columns.
        private void RebuildShown()
        {
            IEnumerable<int> all = Enumerable.Range(0, rows.Count);
            var active = filters.Where(f => !string.IsNullOrEmpty(f.Value) && f.Key.View == this).ToList();
            if (active.Count > 0)
                all = all.Where(i => active.All(f => Matches(GetDisplayText(rows[i], f.Key), f.Value, f.Key.OptionsFilter.AutoFilterCondition)));

            IOrderedEnumerable<int> sorted = null;
            foreach (GridColumnSortInfo info in SortInfo.Items)
            {
                GridColumn column = info.Column;
                Func<int, object> key = i => GetValue(rows[i], column);
                bool down = info.SortOrder == ColumnSortOrder.Descending;
                sorted = sorted == null
                    ? down ? all.OrderByDescending(key, ValueComparer.Instance) : all.OrderBy(key, ValueComparer.Instance)
                    : down ? sorted.ThenByDescending(key, ValueComparer.Instance) : sorted.ThenBy(key, ValueComparer.Instance);
            }
            shown = (sorted ?? all).ToList();

            if (focusedRowHandle >= shown.Count || focusedRowHandle == InvalidRow || focusedRowHandle < 0 && focusedRowHandle != FilterRow)
                SetFocusedRow(shown.Count > 0 ? focusedRowHandle >= shown.Count ? shown.Count - 1 : 0 : InvalidRow);

            if (shown.Count != lastRowCount)
            {
                lastRowCount = shown.Count;
                RowCountChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private static bool Matches(string text, string filter, AutoFilterCondition condition)
        {
            CompareInfo ci = CultureInfo.CurrentCulture.CompareInfo;
            const CompareOptions o = CompareOptions.IgnoreCase;
            switch (condition)
            {
                case AutoFilterCondition.Contains:
                    return ci.IndexOf(text, filter, o) >= 0;
                case AutoFilterCondition.Equals:
                    return ci.Compare(text, filter, o) == 0;
                case AutoFilterCondition.Like:
                    // % stands for any text; without one the text must start with the filter.
                    string[] parts = filter.Split('%');
                    if (!ci.IsPrefix(text, parts[0], o))
                        return false;
                    int at = parts[0].Length;
                    for (int i = 1; i < parts.Length; i++)
                    {
                        int found = parts[i].Length == 0 ? at : ci.IndexOf(text, parts[i], at, o);
                        if (found < 0)
                            return false;
                        at = found + parts[i].Length;
                    }
                    return parts.Length == 1 || parts[parts.Length - 1].Length == 0 || at == text.Length || ci.IsSuffix(text, parts[parts.Length - 1], o);
                default:
                    return ci.IsPrefix(text, filter, o);
            }
        }

        private sealed class ValueComparer : IComparer<object>
        {
            public static readonly ValueComparer Instance = new ValueComparer();

            public int Compare(object x, object y)
            {
                if (x == null || x is DBNull)
                    return y == null || y is DBNull ? 0 : -1;
                if (y == null || y is DBNull)
                    return 1;
                if (x is string sx && y is string sy)
                    return string.Compare(sx, sy, StringComparison.CurrentCultureIgnoreCase);
                if (x.GetType() == y.GetType() && x is IComparable c)
                    return c.CompareTo(y);
                if (IsNumeric(x.GetType()) && IsNumeric(y.GetType()))
                    return Convert.ToDecimal(x).CompareTo(Convert.ToDecimal(y));
                return string.Compare(Convert.ToString(x, CultureInfo.CurrentCulture), Convert.ToString(y, CultureInfo.CurrentCulture), StringComparison.CurrentCultureIgnoreCase);
            }
        }

        private static bool IsNumeric(Type type)
        {
            type = type == null ? null : Nullable.GetUnderlyingType(type) ?? type;
            return type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(byte) || type == typeof(sbyte)
                || type == typeof(uint) || type == typeof(ulong) || type == typeof(ushort) || type == typeof(decimal)
                || type == typeof(double) || type == typeof(float);
        }

        private object GetRow(int rowHandle) => rowHandle >= 0 && rowHandle < shown.Count ? rows[shown[rowHandle]] : null;

        private object GetValue(object row, GridColumn column)
        {
            if (row == null)
                return null;
            if (simpleRows)
                return column.FieldName == "Column" ? row : null;
            return props.Find(column.FieldName, false)?.GetValue(row);
        }

        private Type FieldType(GridColumn column) =>
            simpleRows ? rows.FirstOrDefault()?.GetType() : props?.Find(column.FieldName, false)?.PropertyType;

        // The text a cell shows: its value in the column's display format.
        private string GetDisplayText(object row, GridColumn column)
        {
            object value = GetValue(row, column);
            if (column.DisplayFormat.FormatType != FormatType.None && column.DisplayFormat.FormatString.Length > 0)
                return column.DisplayFormat.GetDisplayText(value);
            if (value is DateTime dt)
                return dt.ToString(dt.TimeOfDay == TimeSpan.Zero ? "d" : "g", CultureInfo.CurrentCulture);
            return value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            GridColumn column = Columns[fieldName];
            if (rowHandle == FilterRow)
                return column != null && filters.TryGetValue(column, out string text) ? text : null;
            object row = GetRow(rowHandle);
            if (row == null)
                return null;
            if (simpleRows)
                return fieldName == "Column" ? row : null;
            return props.Find(fieldName, false)?.GetValue(row);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column) =>
            rowHandle == FilterRow ? (filters.TryGetValue(column, out string text) ? text : null) : GetValue(GetRow(rowHandle), column);

        public object GetFocusedRow() => GetRow(focusedRowHandle);

        public bool IsFilterRow(int rowHandle) => rowHandle == FilterRow;

        // In the auto filter row the value is the column's filter text; in a data row it is saved to the row's field.
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column == null)
                return;
            if (rowHandle == FilterRow)
            {
                SetFilterText(column, value == null ? "" : Convert.ToString(value, CultureInfo.CurrentCulture));
                if (editor != null && editorRow == FilterRow && editorColumn == column)
                    editor.EditValue = value;
                return;
            }

            object row = GetRow(rowHandle);
            PropertyDescriptor p = simpleRows ? null : props.Find(column.FieldName, false);
            if (row == null || p == null || p.IsReadOnly)
                return;
            object converted = ConvertTo(value, p.PropertyType);
            p.SetValue(row, converted);
            InvalidateRow(rowHandle);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, converted));
        }

        private static object ConvertTo(object value, Type type)
        {
            Type plain = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull || value is string s && s.Length == 0 && plain != typeof(string))
                return !type.IsValueType || plain != type ? null : Activator.CreateInstance(type);
            if (plain.IsInstanceOfType(value))
                return value;
            if (value is string text)
                return TypeDescriptor.GetConverter(plain).ConvertFromString(null, CultureInfo.CurrentCulture, text);
            return plain.IsEnum ? Enum.ToObject(plain, value) : Convert.ChangeType(value, plain, CultureInfo.CurrentCulture);
        }

        // Removes the row from the view and, where the data source is a changeable list, from the list.
        public void DeleteRow(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row == null)
                return;
            if (editor != null && editorRow == rowHandle)
                HideEditor();
            if (sourceList != null && !sourceList.IsReadOnly && !sourceList.IsFixedSize)
                sourceList.Remove(row);
            int index = shown[rowHandle];
            rows.RemoveAt(index);
            RebuildShown();
            SyncBox();
        }

        public void ClearColumnsFilter()
        {
            if (filters.Count == 0)
                return;
            filters.Clear();
            if (editor != null && editorRow == FilterRow)
                HideEditor();
            RebuildShown();
            SyncBox();
        }

        private void SetFilterText(GridColumn column, string text)
        {
            filters.TryGetValue(column, out string old);
            if ((old ?? "") == (text ?? ""))
                return;
            filters[column] = text;
            RebuildShown();
            SyncBox();
        }

        #endregion

        #region Sorting

        internal ColumnSortOrder GetSortOrder(GridColumn column) =>
            SortInfo.Items.FirstOrDefault(i => i.Column == column)?.SortOrder ?? ColumnSortOrder.None;

        internal void SetSortOrder(GridColumn column, ColumnSortOrder order)
        {
            int at = SortInfo.Items.FindIndex(i => i.Column == column);
            if (order == ColumnSortOrder.None)
            {
                if (at < 0)
                    return;
                SortInfo.Items.RemoveAt(at);
            }
            else if (at >= 0)
                SortInfo.Items[at] = new GridColumnSortInfo(column, order);
            else
                SortInfo.Items.Add(new GridColumnSortInfo(column, order));
            RebuildShown();
            SyncBox();
        }

        public void ClearSorting()
        {
            if (SortInfo.Items.Count == 0)
                return;
            SortInfo.Items.Clear();
            RebuildShown();
            SyncBox();
        }

        #endregion

        #region Focus

        private void SetFocusedRow(int rowHandle)
        {
            if (rowHandle == FilterRow && !FilterRowShown)
                return;
            if (rowHandle != FilterRow)
                rowHandle = shown.Count == 0 ? InvalidRow : rowHandle < 0 ? (rowHandle == InvalidRow ? InvalidRow : 0) : Math.Min(rowHandle, shown.Count - 1);
            if (rowHandle == focusedRowHandle)
                return;
            if (editor != null && editorRow != rowHandle)
                CloseEditor();
            int prev = focusedRowHandle;
            focusedRowHandle = rowHandle;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, rowHandle));
        }

        private void ApplyFocusToBox()
        {
            if (syncing || Box == null || IsLocked)
                return;
            syncing = true;
            try
            {
                ApplyFocusToBoxCore();
            }
            finally
            {
                syncing = false;
            }
            RepositionEditor();
        }

        private void ApplyFocusToBoxCore()
        {
            GridBox box = Box;
            int boxRow = focusedRowHandle == FilterRow ? 0 : focusedRowHandle >= 0 ? focusedRowHandle + FilterRowOffset : -1;
            int boxColumn = BoxColumnOf(FocusedColumn);
            try
            {
                if (boxRow < 0 || boxRow >= box.RowCount || box.Columns.Count == 0)
                {
                    if (box.CurrentCell != null)
                        box.CurrentCell = null;
                    return;
                }
                if (boxColumn < 0)
                    boxColumn = 0;
                if (box.CurrentCell == null || box.CurrentCell.RowIndex != boxRow || box.CurrentCell.ColumnIndex != boxColumn)
                    box.CurrentCell = box[boxColumn, boxRow];
            }
            catch (InvalidOperationException)
            {
                // The DataGridView refuses a current cell while it commits; the focus is taken again at the next sync.
            }
        }

        private int BoxColumnOf(GridColumn column)
        {
            if (column == null || Box == null)
                return -1;
            foreach (DataGridViewColumn c in Box.Columns)
                if (c.Tag == column)
                    return c.Index;
            return -1;
        }

        private int ToHandle(int boxRow) => FilterRowShown && boxRow == 0 ? FilterRow : boxRow - FilterRowOffset;

        internal void OnBoxCurrentCellChanged()
        {
            if (syncing)
                return;
            DataGridViewCell cell = Box.CurrentCell;
            if (cell == null)
                return;
            var column = Box.Columns[cell.ColumnIndex].Tag as GridColumn;
            int handle = ToHandle(cell.RowIndex);
            if (editor != null && (editorRow != handle || editorColumn != column))
                CloseEditor();
            focusedColumn = column;
            SetFocusedRow(handle);
        }

        private void ApplyTopRow()
        {
            if (!pendingTopRow.HasValue || Box == null || IsLocked)
                return;
            int top = pendingTopRow.Value;
            pendingTopRow = null;
            // Row 0 brings the auto filter row back into sight.
            int boxRow = top == 0 ? 0 : top + FilterRowOffset;
            if (boxRow < Box.RowCount && top >= 0)
            {
                try
                {
                    Box.TopRow = boxRow;
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        // Gives the focus to the grid.
        public bool Focus()
        {
            if (GridControl == null)
                return false;
            if (editor != null && editorRow != FilterRow)
                CloseEditor();
            return Box.Focus();
        }

        internal void RaiseFocus(bool got) => (got ? GotFocus : LostFocus)?.Invoke(this, EventArgs.Empty);

        #endregion

        #region Editors

        private bool IsCheckColumn(GridColumn column)
        {
            if (column.ColumnEdit != null)
                return column.ColumnEdit is RepositoryItemCheckEdit;
            Type type = FieldType(column);
            return type == typeof(bool) || type == typeof(bool?);
        }

        private static bool IsButtonColumn(GridColumn column) =>
            column.ColumnEdit is RepositoryItemButtonEdit b && b.TextEditStyle == TextEditStyles.HideTextEditor;

        // Opens the editor of the focused cell: a filter text in the auto filter row, the cell's value in a data row
        // (read-only when the view or the column is).
        public void ShowEditor()
        {
            GridColumn column = FocusedColumn;
            if (column == null || GridControl == null)
                return;
            if (editor != null)
            {
                if (editorRow == focusedRowHandle && editorColumn == column)
                {
                    if (editor.Visible)
                        editor.Focus();
                    return;
                }
                CloseEditor();
            }

            int row = focusedRowHandle;
            RepositoryItem item;
            object value;
            if (row == FilterRow)
            {
                if (!FilterRowShown || !OptionsCustomization.AllowFilter || !column.OptionsFilter.AllowAutoFilter)
                    return;
                item = column.ColumnEdit as RepositoryItemTextEdit ?? new RepositoryItemTextEdit();
                value = filters.TryGetValue(column, out string text) ? text : null;
            }
            else if (row >= 0 && row < shown.Count)
            {
                if (!OptionsBehavior.Editable || !column.OptionsColumn.AllowEdit || IsButtonColumn(column))
                    return;
                item = column.ColumnEdit ?? (IsCheckColumn(column) ? new RepositoryItemCheckEdit() : (RepositoryItem)new RepositoryItemTextEdit());
                value = GetRowCellValue(row, column);
            }
            else
                return;

            var args = new CustomRowCellEditEventArgs(row, column, item);
            CustomRowCellEdit?.Invoke(this, args);
            item = args.RepositoryItem ?? item;

            BaseEdit edit = row == FilterRow ? new TextEdit()
                : item is RepositoryItemCheckEdit ? new CheckEdit()
                : item is RepositoryItemButtonEdit ? new ButtonEdit()
                : item is RepositoryItemTextEdit ? new TextEdit()
                : (BaseEdit)new TextEdit();
            edit.Properties.Assign(item);
            edit.Properties.AutoHeight = false;
            edit.Properties.BorderStyle = BorderStyles.NoBorder;
            edit.ReadOnly = row != FilterRow && (OptionsBehavior.ReadOnly || column.OptionsColumn.ReadOnly);
            edit.EditValue = value;
            edit.Visible = false;

            editor = edit;
            editorRow = row;
            editorColumn = column;
            editorItem = item;
            editorOldValue = value;

            item.PropertiesChanged += OnEditorItemChanged;
            edit.EditValueChanged += OnEditorValueChanged;
            edit.KeyDown += OnEditorKeyDown;
            edit.MouseDown += OnEditorMouseDown;
            edit.Enter += OnEditorEnter;
            edit.Leave += OnEditorLeave;

            Box.Controls.Add(edit);
            RepositionEditor();
            if (edit.Visible)
                edit.Focus();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        // Opens the focused cell's text editor with a typed text in place of the value.
        internal bool ShowEditorWithText(string text)
        {
            ShowEditor();
            if (!(editor is TextEdit t) || t.ReadOnly)
                return false;
            t.EditValue = text;
            t.SelectionStart = text.Length;
            return true;
        }

        // Saves the open editor's value to its cell (after ValidatingEditor) and closes it.
        public void CloseEditor()
        {
            if (editor == null || closingEditor)
                return;
            closingEditor = true;
            try
            {
                if (editorRow == FilterRow)
                    SetFilterText(editorColumn, editor.EditValue == null ? "" : Convert.ToString(editor.EditValue, CultureInfo.CurrentCulture));
                else if (!editor.ReadOnly)
                {
                    var args = new BaseContainerValidateEditorEventArgs(editor.EditValue);
                    ValidatingEditor?.Invoke(this, args);
                    // An invalid value is silently discarded and RemoveEditor still runs below,
                    // unlike DevExpress, which leaves the editor open on an invalid value.
                    if (args.Valid && !Equals(args.Value, editorOldValue) && !(IsEmpty(args.Value) && IsEmpty(editorOldValue)))
                    {
                        try
                        {
                            SetRowCellValue(editorRow, editorColumn, args.Value);
                        }
                        catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is NotSupportedException || ex is ArgumentException)
                        {
                            // A text that is no value of the field's type leaves the cell as it was.
                        }
                    }
                }
                RemoveEditor();
            }
            finally
            {
                closingEditor = false;
            }
        }

        // Closes the open editor without saving its value.
        public void HideEditor()
        {
            if (editor == null || closingEditor)
                return;
            closingEditor = true;
            try
            {
                RemoveEditor();
            }
            finally
            {
                closingEditor = false;
            }
        }

        // Saves the focused row's pending edit.
        public void UpdateCurrentRow()
        {
            CloseEditor();
            InvalidateRow(focusedRowHandle);
        }

        private static bool IsEmpty(object value) => value == null || value is DBNull || value is string s && s.Length == 0;

        private void RemoveEditor()
        {
            BaseEdit edit = editor;
            editorItem.PropertiesChanged -= OnEditorItemChanged;
            edit.EditValueChanged -= OnEditorValueChanged;
            edit.KeyDown -= OnEditorKeyDown;
            edit.MouseDown -= OnEditorMouseDown;
            edit.Enter -= OnEditorEnter;
            bool hadFocus = edit.ContainsFocus;
            if (hadFocus)
                Box.Focus();
            edit.Leave -= OnEditorLeave;
            editor = null;
            editorColumn = null;
            editorItem = null;
            Box.Controls.Remove(edit);
            edit.Dispose();
            Box.Invalidate();
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }

        // Keeps the editor over its cell; while the cell is scrolled out of sight the editor is hidden.
        internal void RepositionEditor()
        {
            if (editor == null || Box == null)
                return;
            int boxRow = editorRow == FilterRow ? 0 : editorRow + FilterRowOffset;
            int boxColumn = BoxColumnOf(editorColumn);
            Rectangle r = boxColumn >= 0 && boxRow < Box.RowCount ? Box.GetCellDisplayRectangle(boxColumn, boxRow, false) : Rectangle.Empty;
            if (r.Width <= 2 || r.Height <= 2)
            {
                if (editor.Visible)
                    editor.Visible = false;
                return;
            }
            r.Inflate(-1, -1);
            if (editor.Bounds != r)
                editor.Bounds = r;
            if (!editor.Visible)
            {
                editor.Visible = true;
                editor.BringToFront();
            }
        }

        private void OnEditorItemChanged(object sender, EventArgs e)
        {
            if (editor == null)
                return;
            // The cell's colours given to the open editor stay.
            var look = new AppearanceObject();
            look.Assign(editor.Properties.Appearance);
            editor.Properties.Assign(editorItem);
            editor.Properties.Appearance.Assign(look);
            editor.Properties.AutoHeight = false;
            editor.Properties.BorderStyle = BorderStyles.NoBorder;
        }

        private void OnEditorValueChanged(object sender, EventArgs e)
        {
            if (editor == null)
                return;
            if (editorRow == FilterRow)
                SetFilterText(editorColumn, editor.EditValue == null ? "" : Convert.ToString(editor.EditValue, CultureInfo.CurrentCulture));
            else
                CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(editorRow, editorColumn, editor.EditValue));
        }

        private void OnEditorEnter(object sender, EventArgs e) => (editorItem as RepositoryItemTextEdit)?.RaiseEnter(sender);

        // Focus leaving the editor closes it once the move is done.
        private void OnEditorLeave(object sender, EventArgs e)
        {
            (editorItem as RepositoryItemTextEdit)?.RaiseLeave(sender);
            var edit = (BaseEdit)sender;
            if (Box.IsHandleCreated)
                Box.BeginInvoke((Action)(() =>
                {
                    if (editor == edit && !edit.ContainsFocus)
                        CloseEditor();
                }));
            else
                CloseEditor();
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (GridControl.RaiseProcessGridKey(e))
            {
                e.SuppressKeyPress = true;
                return;
            }
            int row = editorRow;
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    e.Handled = e.SuppressKeyPress = true;
                    CloseEditor();
                    break;
                case Keys.Escape:
                    e.Handled = e.SuppressKeyPress = true;
                    HideEditor();
                    break;
                case Keys.Up:
                case Keys.Down:
                    if (e.Modifiers != Keys.None)
                        return;
                    e.Handled = e.SuppressKeyPress = true;
                    CloseEditor();
                    int next = e.KeyCode == Keys.Down ? (row == FilterRow ? 0 : row + 1) : (row == 0 && FilterRowShown ? FilterRow : row - 1);
                    if (next == FilterRow || next >= 0 && next < shown.Count)
                        FocusedRowHandle = next;
                    break;
            }
        }

        // The second click of a double click on a cell lands on the editor that the first one opened: the editor
        // gets it as its double click.
        private void OnEditorMouseDown(object sender, MouseEventArgs e)
        {
            Point at = ((Control)sender).PointToScreen(e.Location);
            Size size = SystemInformation.DoubleClickSize;
            bool near = Math.Abs(at.X - lastCellDownPoint.X) <= size.Width && Math.Abs(at.Y - lastCellDownPoint.Y) <= size.Height;
            if (e.Button == MouseButtons.Left && near && (DateTime.Now - lastCellDown).TotalMilliseconds <= SystemInformation.DoubleClickTime)
            {
                lastCellDown = DateTime.MinValue;
                ((BaseEdit)sender).RaiseDoubleClick();
                DoubleClick?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Box events

        internal void OnBoxCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.RowIndex >= 0)
            {
                lastCellDown = DateTime.Now;
                lastCellDownPoint = Control.MousePosition;
            }
        }

        // A click on a cell opens its editor (a check cell is toggled at once); a click on a button cell presses the
        // column's button.
        internal void OnBoxCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            var column = Box.Columns[e.ColumnIndex].Tag as GridColumn;
            int handle = ToHandle(e.RowIndex);
            if (column == null)
                return;
            focusedColumn = column;
            SetFocusedRow(handle);

            if (handle >= 0 && IsButtonColumn(column))
            {
                if (!column.OptionsColumn.AllowEdit)
                    return;
                var item = (RepositoryItemButtonEdit)column.ColumnEdit;
                EditorButton button = item.Buttons.FirstOrDefault(b => b.Visible);
                if (button != null)
                    item.RaiseButtonClick(GridControl, button);
                return;
            }

            ShowEditor();
            if (handle >= 0 && editor is CheckEdit check && !check.ReadOnly)
                check.EditValue = !(check.EditValue is bool b && b);
        }

        internal void OnBoxHeaderClick(DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.ColumnIndex < 0 || !OptionsCustomization.AllowSort)
                return;
            var column = Box.Columns[e.ColumnIndex].Tag as GridColumn;
            if (column == null || !column.OptionsColumn.AllowSort || IsButtonColumn(column))
                return;
            CloseEditor();
            // A column sorted ascending becomes descending and any other becomes ascending, so a
            // click never removes a column's sorting. In DevExpress a Ctrl+click clears a column's
            // sorting, whereas here Ctrl adds the column to the sorting just as Shift does.
            ColumnSortOrder order = GetSortOrder(column) == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            BeginUpdate();
            try
            {
                // Shift or Ctrl adds the column to the sorting; a plain click sorts by it alone.
                if ((Control.ModifierKeys & (Keys.Shift | Keys.Control)) == 0)
                    SortInfo.Items.Clear();
                SetSortOrder(column, order);
            }
            finally
            {
                EndUpdate();
            }
        }

        internal void RaiseMouse(GridMouse kind, MouseEventArgs e)
        {
            switch (kind)
            {
                case GridMouse.Down:
                    MouseDown?.Invoke(this, e);
                    break;
                case GridMouse.Move:
                    MouseMove?.Invoke(this, e);
                    break;
                default:
                    MouseWheel?.Invoke(this, e);
                    break;
            }
        }

        internal void RaiseClick(bool twice) => (twice ? DoubleClick : Click)?.Invoke(this, EventArgs.Empty);

        internal object GetBoxValue(int boxRow, int boxColumn)
        {
            var column = Box.Columns[boxColumn].Tag as GridColumn;
            int handle = ToHandle(boxRow);
            if (column == null)
                return null;
            if (handle == FilterRow)
                return column.OptionsFilter.AllowAutoFilter && filters.TryGetValue(column, out string text) ? text : "";
            object row = GetRow(handle);
            if (row == null || IsButtonColumn(column))
                return "";
            return IsCheckColumn(column) ? GetValue(row, column) : GetDisplayText(row, column);
        }

        internal void FormatBoxCell(DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            var column = Box.Columns[e.ColumnIndex].Tag as GridColumn;
            if (column == null)
                return;
            AppearanceObject a = CellAppearance(ToHandle(e.RowIndex), column);
            e.CellStyle.BackColor = a.BackColor;
            e.CellStyle.ForeColor = a.ForeColor;
            e.CellStyle.Font = a.Font;
            if (!OptionsSelection.EnableAppearanceFocusedRow)
            {
                e.CellStyle.SelectionBackColor = a.BackColor;
                e.CellStyle.SelectionForeColor = a.ForeColor;
            }
            e.CellStyle.Alignment = Align(a.TextOptions.HAlignment, VertAlignment.Center, IsNumeric(FieldType(column)));
        }

        // The row's appearance, then the column's own, then what RowCellStyle handlers make of them.
        private AppearanceObject CellAppearance(int rowHandle, GridColumn column)
        {
            var a = new AppearanceObject();
            AppearanceObject row = Appearance.Row;
            AppearanceObject cell = column.AppearanceCell;
            a.BackColor = cell.Options.UseBackColor ? cell.BackColor : row.Options.UseBackColor ? row.BackColor : SystemColors.Window;
            a.ForeColor = cell.Options.UseForeColor ? cell.ForeColor : row.Options.UseForeColor ? row.ForeColor : SystemColors.WindowText;
            a.Font = cell.Options.UseFont ? cell.Font : row.Options.UseFont ? row.Font : GridControl.Font;
            a.TextOptions.HAlignment = cell.TextOptions.HAlignment;
            foreach (GridFormatRule rule in FormatRules)
            {
                if ((rule.ColumnApplyTo ?? rule.Column) == column && rule.Rule != null && rule.Rule.IsFit(this, rowHandle))
                {
                    AppearanceObject r = rule.Rule.Appearance;
                    if (r.Options.UseBackColor) a.BackColor = r.BackColor;
                    if (r.Options.UseForeColor) a.ForeColor = r.ForeColor;
                    if (r.Options.UseFont) a.Font = r.Font;
                }
            }
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(rowHandle, column, a));
            return a;
        }

        // Check cells show a check box and button cells the column's button; FocusRectStyle None drops the focus frame.
        internal void PaintBoxCell(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            var column = Box.Columns[e.ColumnIndex].Tag as GridColumn;
            int handle = ToHandle(e.RowIndex);
            DataGridViewPaintParts parts = e.PaintParts;
            if (focusRectStyle == DrawFocusRectStyle.None)
                parts &= ~DataGridViewPaintParts.Focus;
            if (column == null || handle < 0)
            {
                if (parts != e.PaintParts)
                {
                    e.Paint(e.ClipBounds, parts);
                    e.Handled = true;
                }
                return;
            }

            Rectangle r = e.CellBounds;
            if (IsButtonColumn(column))
            {
                e.Paint(e.ClipBounds, parts & (DataGridViewPaintParts.Background | DataGridViewPaintParts.Border));
                var item = (RepositoryItemButtonEdit)column.ColumnEdit;
                EditorButton button = item.Buttons.FirstOrDefault(b => b.Visible);
                if (button != null)
                {
                    var br = new Rectangle(r.X + 2, r.Y + 2, Math.Max(1, r.Width - 5), Math.Max(1, r.Height - 5));
                    Color? fore = column.AppearanceCell.Options.UseForeColor ? column.AppearanceCell.ForeColor : (Color?)null;
                    ButtonEdit.DrawGlyphButton(e.Graphics, button, br, column.OptionsColumn.AllowEdit ? ButtonState.Normal : ButtonState.Inactive, e.CellStyle.Font ?? Box.Font, fore);
                }
                e.Handled = true;
            }
            else if (IsCheckColumn(column))
            {
                e.Paint(e.ClipBounds, parts & (DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground));
                int s = Math.Min(14, Math.Min(r.Width, r.Height) - 4);
                if (s > 4)
                {
                    bool on = e.Value is bool b && b;
                    ControlPaint.DrawCheckBox(e.Graphics, new Rectangle(r.X + (r.Width - s) / 2, r.Y + (r.Height - s) / 2, s, s),
                        (on ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat);
                }
                e.Handled = true;
            }
            else if (parts != e.PaintParts)
            {
                e.Paint(e.ClipBounds, parts);
                e.Handled = true;
            }
        }

        private void InvalidateRow(int rowHandle)
        {
            if (Box == null)
                return;
            int boxRow = rowHandle == FilterRow ? 0 : rowHandle + FilterRowOffset;
            if (boxRow >= 0 && boxRow < Box.RowCount)
                Box.InvalidateRow(boxRow);
        }

        #endregion

        #region Hit info and layout

        // What is at a point of the grid control (in its client coordinates).
        public GridHitInfo CalcHitInfo(Point pt)
        {
            // Only data rows, the filter row, row headers and column headers are told apart here.
            // DevExpress reports many more areas (for example footers and group rows) through a
            // HitTest value, which this stub's GridHitInfo does not have.
            var info = new GridHitInfo(pt);
            if (Box == null)
                return info;
            Point p = Box.PointToClient(GridControl.PointToScreen(pt));
            DataGridView.HitTestInfo hit = Box.HitTest(p.X, p.Y);
            if (hit.RowIndex >= 0 && (hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader))
            {
                info.RowHandle = ToHandle(hit.RowIndex);
                info.InRow = true;
                info.InRowCell = hit.Type == DataGridViewHitTestType.Cell;
                if (info.InRowCell)
                    info.Column = Box.Columns[hit.ColumnIndex].Tag as GridColumn;
            }
            else if (hit.Type == DataGridViewHitTestType.ColumnHeader && hit.ColumnIndex >= 0)
                info.Column = Box.Columns[hit.ColumnIndex].Tag as GridColumn;
            return info;
        }

        public GridViewInfo GetViewInfo() => new GridViewInfo(this);

        internal GridCellInfo CellInfo(GridHitInfo hit)
        {
            if (hit == null || !hit.InRowCell || hit.Column == null)
                return null;
            return new GridCellInfo(hit.RowHandle, hit.Column, CellAppearance(hit.RowHandle, hit.Column));
        }

        // Sets each shown column's width to what its header and texts need.
        public void BestFitColumns()
        {
            if (Box == null)
                return;
            Font font = Appearance.Row.Options.UseFont ? Appearance.Row.Font : GridControl.Font;
            Font headFont = Appearance.HeaderPanel.Options.UseFont ? Appearance.HeaderPanel.Font : font;
            BeginUpdate();
            try
            {
                foreach (GridColumn column in VisibleColumns)
                {
                    if (column.MaxWidth > 0 && column.MaxWidth <= column.MinWidth)
                        continue;
                    int width = TextRenderer.MeasureText(column.Caption, headFont).Width + 24;
                    // Only the first 2000 shown rows are measured, so a longer text further down
                    // can still be clipped after a best fit.
                    foreach (int i in shown.Take(2000))
                        width = Math.Max(width, TextRenderer.MeasureText(GetDisplayText(rows[i], column), font).Width + 10);
                    column.Width = Math.Max(column.MinWidth, column.MaxWidth > 0 ? Math.Min(width, column.MaxWidth) : width);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && editor != null)
                HideEditor();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    // What lies at a point of a grid: a row (and cell) of the view, or nothing.
    public class GridHitInfo
    {
        internal GridHitInfo(Point hitPoint)
        {
            HitPoint = hitPoint;
        }

        public Point HitPoint { get; }

        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;

        public GridColumn Column { get; internal set; }

        public bool InRow { get; internal set; }

        public bool InRowCell { get; internal set; }

        public bool InDataRow => InRow && RowHandle >= 0;

        // The filter panel at the bottom, which this grid does not show.
        public bool InFilterPanel => false;
    }

    public class GridViewInfo
    {
        private readonly GridView view;

        internal GridViewInfo(GridView view)
        {
            this.view = view;
        }

        // The cell at a hit point with its appearance, or null away from the cells.
        public GridCellInfo GetGridCellInfo(GridHitInfo hitInfo) => view.CellInfo(hitInfo);
    }

    public class GridCellInfo
    {
        internal GridCellInfo(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }

        public AppearanceObject Appearance { get; }
    }
}
