/*
 * Wraps a DevExpress grid control and its GridView for a parent form, configuring columns,
 * appearance, filtering, printing and editing in one `SetUpGrid` pass, then loading rows through a
 * query-returning delegate. The constructor hooks the parent form's delete command and Shown
 * event, so the grid must sit on a form of that type or be given one. Editor events capture the
 * value at editor open and republish it with the new value through `CellValueChanging` and
 * `ValidatingEditor`. A row-move mode swaps in-cell editing for drag-and-drop, which only reports
 * source and target row handles through `RowMoved`. Double-clicks raise `Dklik` only for columns
 * whose cell fore color or flags enable it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.GridCtrls;

namespace TORVITRA.Core.UI.Ctrls
{
    public sealed class DevExGrid
    {
        public delegate void CellValueChangingEventHandler(GridCtrls.ValidatingEditorEventArgs e);

        public delegate void ValidatingEditorEventHandler(GridCtrls.ValidatingEditorEventArgs e);

        private bool allowEdit = true;

        /// <summary>
        /// When this list has entries, `InitView` adds them as the view's sort in list order and
        /// ignores the single sort column passed to `SetUpGrid`.
        /// </summary>
        public readonly List<Tuple<GridColumn, ColumnSortOrder>> Sorting = new List<Tuple<GridColumn, ColumnSortOrder>>();

        private bool colAutoWidth = true;

        private GKcolumn[] cols = Array.Empty<GKcolumn>();

        private bool locked;

        /// <summary>
        /// Editor value captured when an in-place editor opens; both change events report it as
        /// `OldValue`, so handlers compare against the value at editor open, not the previous
        /// keystroke.
        /// </summary>
        private object oldValue = string.Empty;

        /// <summary>
        /// True while row-move mode is on; `InitRowMoveAndDoubleClick` reads it to choose between
        /// drag-and-drop handlers and in-place editor handlers.
        /// </summary>
        private bool RowMove;

        /// <summary>
        /// Backing store for `RS`; the same delegate is also installed as the sole `SetRS` handler,
        /// which `SetDataSource` invokes on every requery.
        /// </summary>
        private Func<IQueryable> rs;

        /// <summary>
        /// Guards `InitTtc` so the tooltip controller and its handler are created at most once,
        /// however many columns request it.
        /// </summary>
        private bool TtcInited;
        private DevExpress.Utils.ToolTipController Ttc;

        public DevExGrid(GridControl grid, F00 pareParFrm = null)
        {
            Grid = grid;

            // Forces the control to build its views so `MainView` below is available even before
            // the control is shown.
            Grid.ForceInitialize();
            // An explicit form wins over the grid's direct parent; a grid nested in another
            // container needs the form passed in, or the exception below is thrown.
            F00 parFrm = pareParFrm ?? Grid.Parent as F00;
            if (parFrm == null) {
              throw new TORVITRAAppEx(TORVITRA.Core.ABC.TxtTools.NotFoundTxt("form [DevExGrid]", false));
            }
            
            parFrm.DeleteAction += OnDeleteAction;
            // Once the form is visible, focus moves into the grid and onto the auto-filter row,
            // and `ParFrmAfterShown` runs after that focus is set.
            parFrm.Shown += delegate {
              Grid.Select();
              ShowFilterCursor();
              ParFrmAfterShown?.Invoke();
            };

            View = Grid.MainView as GridView;
            if (View == null) { throw new TORVITRAAppEx(TORVITRA.Core.ABC.TxtTools.NotFoundTxt("view [DevExGrid]", false)); }
        }

        /// <summary>
        ///     Fires when a cell is double-clicked, with the column's field name
        /// </summary>
        public event Action<string> Dklik;

        public event Action<int, int> RowMoved;

        public event Func<bool> DeleteAction;
        public event Action ParFrmAfterShown;

        public Func<IQueryable> RS
        {
            private get { return rs; }
            set
            {
                rs = value;
                // Plain assignment replaces any earlier handler, so at most one query source is
                // active; `SetDataSource` binds whatever this delegate returns.
                SetRS = RS;
            }
        }

        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyles { private get; set; }
        public bool DklikAnyway { private get; set; } = false;
        
        private bool Editable
        {
            get { return allowEdit; }
            set
            {
                allowEdit = value;
                // Changes the view option directly; `RowMoveMgt` turns it off while rows are being
                // dragged.
                View.OptionsBehavior.Editable = value;
            }
        }

        public bool Locked
        {
            get { return locked; }
            set
            {
                locked = value;
                View.OptionsBehavior.ReadOnly = value;
            }
        }


        public bool AllowFilter
        {
            // Reads the view setting live, so `InitColumns` sees the value set before `SetUpGrid`,
            // while `InitView` then turns it on unconditionally for the view itself.
            get { return View.OptionsCustomization.AllowFilter; }
            set { View.OptionsCustomization.AllowFilter = value; }
        }

        private bool EnterMoveNextColumn { get; set; }

        public bool ColumnAutoWidth
        {
            get { return colAutoWidth; }
            set
            {
                colAutoWidth = value;
                View.OptionsView.ColumnAutoWidth = colAutoWidth;
            }
        }

        public bool PageSettingsLandscape { get; set; } = false;
        public bool ShowHeads { private get; set; } = true;

        public bool ShowFltrs { private get; set; } = true;

        public int RowHeight { get { return View.RowHeight; }
        set { View.RowHeight = value; } }
        public int RowNo
        {
            get { return View.FocusedRowHandle; }
            set { View.FocusedRowHandle = value; }
        }

        public Color? BackColor { get; set; }
        public Color? ForeColor { get; set; }

        public GridColumn ColFocus { private get; set; }

        private event Func<IQueryable> SetRS;

        public GridControl Grid { get; private set; }

        public GridView View { get; private set; }

        public Klab ListCounter { private get; set; }
        
        public ToolStripMenuItem DeleteItem { get; set; }

        public Font FontSet { get; set; } = FontTools.Franklin;

        public void EndEdit()
        {
            // Closing the editor first pushes its text into the cell, and `UpdateCurrentRow` then
            // commits the row to the data source; `OnDeleteAction` and `RowMoveMgt` rely on this
            // before reading handles.
            View.CloseEditor();
            View.UpdateCurrentRow();
        }

        public void BestFitColumns(bool wBEupd = true)
        {
            // Batching the fit avoids a repaint per column; passing false runs the fit without
            // Begin/End calls, for callers already inside an update.
            UpdateGrid(true, wBEupd);
            View.BestFitColumns();
            UpdateGrid(false, wBEupd);
        }

        public void FixSpacesAtCaption()
        {
            // Overwrites every column caption with its field name, discarding any captions set on
            // the columns.
            foreach (GridColumn c in View.Columns) c.Caption = c.FieldName;
        }

        /// <summary>
        /// Begin locks the control and then the view, End releases them in the reverse order; each
        /// true call must be matched by a false call or the grid stays frozen.
        /// </summary>
        public void UpdateGrid(bool asBegin = true, bool apply = true)
        {
            if (!apply) return;

            if (asBegin)
            {
                Grid.BeginUpdate();
                View.BeginUpdate();
            }
            else { View.EndUpdate(); Grid.EndUpdate(); }
            
        }

        public object GetVal(string field, int? rowHandle = null) =>
            View.GetRowCellValue(rowHandle ?? View.FocusedRowHandle, field);

        /// <summary>
        /// With no query delegate set, the data source becomes null and the grid shows no rows.
        /// </summary>
        private void SetDataSource() => Grid.DataSource = SetRS?.Invoke();

        /// <summary>
        /// Puts the cursor in the first row, on `ColFocus` or else the first visible column, and
        /// opens its editor; nothing happens when the grid is locked.
        /// </summary>
        private void FocusToNew(bool aplly) {
            if (!aplly || Locked) return;
            View.FocusedRowHandle = 0;
            View.FocusedColumn = ColFocus ?? View.VisibleColumns[0];
            View.ShowEditor();
        }

        public void SetUpGrid() => SetUpGrid(new List<GKcolumn>());

        public void SetUpGrid(List<GKcolumn> cols, GKcolumn orby = null, ColumnSortOrder sortOrder = ColumnSortOrder.Ascending) =>
            SetUpGrid(cols.ToArray(), orby, sortOrder);

        /// <summary>
        /// Runs the whole setup inside one update batch and loads data only after the batch ends.
        /// The order matters: columns get their options before the view adds them, and editor and
        /// row-move handlers are wired before the first requery.
        /// </summary>
        public void SetUpGrid(GKcolumn[] cols, GKcolumn orby = null, ColumnSortOrder sortOrder = ColumnSortOrder.Ascending)
        {
            UpdateGrid(true);
            this.cols = cols;

            Grid.UseDisabledStatePainter = false;

            InitColumns();
            InitGrid();
            InitView(orby, sortOrder);
            InitCellChanged();

            InitRowMoveAndDoubleClick();

            UpdateGrid(false);
            Requery();
        }

        private void InitColumns()
        {
            foreach (var c in cols)
            {
                // Set when the column needs its own text editor, either for upper-casing or for
                // masked input.
                var f = false;
                c.OptionsColumn.AllowEdit = c.AllowEdit;
                c.OptionsColumn.ReadOnly = c.IsLocked;

                // Per-column filter options are applied only when the view allows filtering at the
                // time `SetUpGrid` runs; otherwise filtering is switched off for every column.
                if (AllowFilter)
                {
                    c.OptionsFilter.AllowAutoFilter = c.AllowFilter;
                    c.OptionsFilter.AllowFilter = c.AllowFilter;

                    // A column left at the default condition filters by substring, so typing "ab"
                    // in the filter row matches "cab".
                    if (c.AllowFilter) c.OptionsFilter.AutoFilterCondition = c.AutoFilterCondition == AutoFilterCondition.Default
                        ? AutoFilterCondition.Contains
                        : c.AutoFilterCondition;
                }
                else
                {
                    c.OptionsFilter.AllowAutoFilter = false;
                    c.OptionsFilter.AllowFilter = false;
                }

                // Columns marked for double-click, and not opted out of coloring, get the cell
                // color that `DklikInvoker` later checks to decide whether to fire.
                SetDklikColor(c, c.Dklik, c.DklikNoColoration);

                if (VsX.vs(c.TimeSpanFrm))
                {
                    c.DisplayFormat.FormatType = FormatType.Custom;
                    c.DisplayFormat.FormatString = c.TimeSpanFrm;
                }

                if (c.DTfrm != null)
                    GKTools.GridDateFormat(c, c.DTfrm.Value.ToStr());

                if (c.UpCase) f = true;
                if (c.Obfuscate) f = true;

                if (VsX.vs(c.NumFrm))
                {
                    // Summaries are set only for columns with a number format; for a format "N2"
                    // the footer uses "{0:N2}", and a custom summary keeps its own display format.
                    GKTools.GridMonetaryFormat(c, c.NumFrm);

                    if (c.SumAs != SumType.None)
                    {
                        c.SummaryItem.SummaryType = c.SumAs;
                        if (c.SumAs != SumType.Custom)
                            c.SummaryItem.DisplayFormat = "{0:" + c.NumFrm + "}";
                    }
                }

                if (f == true)
                {
                    var x = new RepositoryItemTextEdit { Name = c.Name };
                    if (c.UpCase) x.CharacterCasing = CharacterCasing.Upper;
                    if (c.Obfuscate)
                    {
                        // The password character is shown only while the editor has focus and
                        // cleared on leave, so the value is masked during entry but visible in the
                        // grid cells.
                        x.Enter += delegate { x.PasswordChar = '•'; };
                        x.Leave += delegate { x.PasswordChar = Convert.ToChar(0); };
                    }

                    c.ColumnEdit = x;
                }
                
                // Any column of this subtype turns on the grid-wide tooltip controller; the guard
                // in `InitTtc` keeps this to one instance.
                if (c is GKubi) InitTtc();
            }
        }

        private void InitGrid()
        {
            Grid.ProcessGridKey += delegate(object _, KeyEventArgs e)
            {
                // Marking Escape handled keeps the grid from processing the key at all.
                if (e.KeyCode == Keys.Escape) e.Handled = true;
            };

            Grid.UseEmbeddedNavigator = false;
        }

        private void InitView(GridColumn orby, ColumnSortOrder? sortOrder = null)
        {
            // Fixed default height; `OpenRowHeight` or the `RowHeight` property can change it
            // afterwards.
            RowHeight = 26;
            View.Appearance.Empty.Options.UseBackColor = true;
            View.Appearance.Empty.Options.UseBorderColor = true;
            View.Appearance.FocusedCell.Options.UseBackColor = true;
            View.Appearance.FocusedRow.Options.UseBackColor = true;
            View.Appearance.HeaderPanel.TextOptions.VAlignment = VertAlignment.Bottom;
            View.Appearance.HeaderPanel.ForeColor = ColorsTools.ComonFont;
            View.Appearance.HeaderPanel.Options.UseForeColor = true;
            View.Appearance.HorzLine.Options.UseBackColor = true;
            View.Appearance.Row.Options.UseBackColor = true;
            View.Appearance.Row.Options.UseBorderColor = true;
            View.Appearance.Row.Options.UseFont = true;
            View.Appearance.Row.Options.UseForeColor = true;

            GrigColors();

            View.BorderStyle = BorderStyles;
            View.FocusRectStyle = DrawFocusRectStyle.None;
            View.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            View.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            // Columns are generated from the data source only when no column definitions were
            // supplied, as in the parameterless `SetUpGrid`.
            View.OptionsBehavior.AutoPopulateColumns = !cols.Any();
            View.OptionsBehavior.FocusLeaveOnTab = true;
            View.OptionsCustomization.AllowFilter = true;
            View.OptionsDetail.EnableMasterViewMode = false;
            View.OptionsFilter.AllowAutoFilterConditionChange = DefaultBoolean.True;
            View.OptionsFilter.ColumnFilterPopupMode = ColumnFilterPopupMode.Classic;
            View.OptionsNavigation.EnterMoveNextColumn = EnterMoveNextColumn;
            View.OptionsPrint.AutoWidth = true;
            View.OptionsPrint.PrintFooter = true;
            View.OptionsPrint.PrintHeader = true;
            View.OptionsPrint.ShowPrintExportProgress = true;
            View.OptionsSelection.EnableAppearanceFocusedCell = false;
            View.OptionsSelection.EnableAppearanceFocusedRow = false;
            View.OptionsSelection.EnableAppearanceHideSelection = false;
            View.OptionsSelection.MultiSelect = false;
            View.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            View.OptionsView.ColumnAutoWidth = ColumnAutoWidth;
            View.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.Button;
            View.OptionsView.ShowAutoFilterRow = ShowFltrs;
            View.OptionsView.ShowColumnHeaders = ShowHeads;
            View.OptionsView.ShowDetailButtons = false;
            View.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            View.OptionsView.ShowGroupPanel = false;
            View.OptionsView.ShowIndicator = false;
            View.OptionsView.ShowVerticalLines = DefaultBoolean.False;

            View.FocusedRowChanged += delegate (object _, FocusedRowChangedEventArgs a)
            {
                // The delete menu entry shows only for a real data row; the filter row and the
                // no-row state have negative handles.
                if (DeleteItem != null) DeleteItem.Visible = a.FocusedRowHandle > -1;
            };

            View.GotFocus += delegate
            {
                if (DeleteItem != null) DeleteItem.Visible = true;
            };

            View.LostFocus += delegate
            {
                if (DeleteItem != null) DeleteItem.Visible = false;
            };

            View.PrintInitialize += delegate (object _, PrintInitializeEventArgs e)
            {
                var pss = ((DevExpress.XtraPrinting.PrintingSystemBase)e.PrintingSystem);
                // Prints use the orientation from `PageSettingsLandscape` and no page margins.
                pss.PageSettings.Landscape = PageSettingsLandscape;

                pss.PageSettings.TopMargin = 0;
                pss.PageSettings.BottomMargin = 0;
                pss.PageSettings.LeftMargin = 0;
                pss.PageSettings.RightMargin = 0;
            };

            // `Columns[i]` refers to the column just added only while the view starts with no
            // columns. Hidden columns get visible index -1, and the others keep their array
            // position, so hiding entries leaves gaps that the grid closes up.
            for (var i = 0; i < cols.Length; i++)
            {
                View.Columns.Add(cols[i]);
                View.Columns[i].Visible = !cols[i].Hide;
                View.Columns[i].VisibleIndex = cols[i].Hide ? -1 : i;
            }

            if (Sorting.Any())
            {
                foreach ((GridColumn f, ColumnSortOrder g) in Sorting)
                    View.SortInfo.Add(f,g);
            }
            else if (orby != null)
            {
                // A single sort column is used only when `Sorting` is empty; it defaults to
                // ascending when no order is given.
                View.SortInfo.AddRange(new[] { new GridColumnSortInfo((GridColumn)orby, sortOrder ?? ColumnSortOrder.Ascending) });
            }

            // The init flag makes this the only call that attaches the filter-row text color
            // handler, so later `FocusToFilter` calls do not stack duplicates.
            FocusToFilter(true);
            // False skips the update batch because `SetUpGrid` already holds one open.
            SetFont(FontSet, false);

            View.MouseWheel += delegate(object _, MouseEventArgs e)
            {
                // Each wheel notch scrolls a fixed three rows whatever the delta size: a delta of
                // 120 moves the top row up by 3, -120 moves it down by 3. Marking the event
                // handled stops the grid's own scrolling on top of this.
                View.TopRowIndex += e.Delta > 0 ? -3 : 3;
                if (e is DXMouseEventArgs args) args.Handled = true;
            };

            // The counter label is wired only if it was assigned before `SetUpGrid`; assigning it
            // later has no effect.
            if (ListCounter != null) View.RowCountChanged += delegate
            {
                ListCounter.Value = TORVITRA.Core.ABC.TxtTools.ListsCounter(View.RowCount);
            };
        }

        public void GrigColors(bool editable = false)
        {
            // Editable mode uses a fixed pair of colors and ignores `BackColor` and `ForeColor`;
            // otherwise those properties override the dark defaults.
            var Fbg = editable ? ColorsTools.HaysFonto : BackColor ?? ColorsTools.FbgDarker;
            var Fc = editable ? ColorsTools.FbgDarker : ForeColor ?? ColorsTools.Wsmoke;
            var LinesClr = ColorsTools.GridLine;

            View.Appearance.Empty.BackColor = Fbg;
            View.Appearance.Empty.BackColor2 = Fbg;
            View.Appearance.Empty.BorderColor = Fbg;

            View.Appearance.FocusedCell.BackColor = Fbg;
            View.Appearance.FocusedCell.ForeColor = Fc;

            View.Appearance.FocusedRow.BackColor = Fbg;

            View.Appearance.HorzLine.BackColor = LinesClr;

            View.Appearance.Row.BackColor = Fbg;
            View.Appearance.Row.BackColor2 = Fbg;
            View.Appearance.Row.BorderColor = Fbg;
            View.Appearance.Row.ForeColor = Fc;
        }

        public void Requery(GridFocusTo gridFocusTo = GridFocusTo.NoFocus)
        {
            // A plain requery keeps the scroll position and focused row handle. For example, with
            // row 7 focused and row 3 at the top, both come back after reload; they are restored
            // by position, so they can point to different records if the data changed.
            if (gridFocusTo != GridFocusTo.FocusToNew)
            {
                var tri = View.TopRowIndex;
                var fri = View.FocusedRowHandle;
                UpdateGrid();
                SetDataSource();
                View.FocusedRowHandle = fri;
                View.TopRowIndex = tri;
                UpdateGrid(false);
            } else
            {
                // Focus-to-new skips restoring the position because `FocusToNew` moves focus to
                // row 0 right after.
                SetDataSource();
            }

            if (gridFocusTo == GridFocusTo.FocusToFilter) { FocusToFilter(); }
            else if (gridFocusTo == GridFocusTo.FocusToNew) { FocusToNew(true); }
        }

        public void Refresh()
        {
            UpdateGrid();
            View.RefreshData();
            UpdateGrid(false);
        }

        public void ClearFilters() => View.ClearColumnsFilter();

        public void SetFilter(string colName, string value, Selection selection = Selection.DoNothing)
        {
            // Writing into the auto-filter row's cell applies that text as the column's filter,
            // exactly as if the user typed it.
            View.SetRowCellValue(GridControl.AutoFilterRowHandle, View.Columns[colName], value);
            if (selection != Selection.DoNothing) ShowFilterCursor(selection);
        }
        private void ShowFilterCursor(Selection selection = Selection.GoToEnd)
        {
            // Does nothing when the filter row is hidden. Otherwise it focuses that row, on
            // `ColFocus` when set, unlike `FocusToFilter`, which uses the column flagged in the
            // definitions.
            if (!ShowFltrs) return;
            View.FocusedRowHandle = GridControl.AutoFilterRowHandle;
            if (ColFocus != null)
                View.FocusedColumn = ColFocus;

            MakeSelection(selection);
        }

        public void FocusToFilter() => FocusToFilter(false);

        public void FocusTo(GridColumn col, Selection selection = Selection.GoToEnd) {
            View.FocusedColumn = col;
            
            MakeSelection(selection);
        }

        public void FocusTo(int rowNo, Selection selection = Selection.GoToEnd) {
            View.FocusedRowHandle = rowNo;

            MakeSelection(selection);
        }

        private void FocusToFilter(bool init)
        {
            if (!ShowFltrs) return;

            View.FocusedRowHandle = GridControl.AutoFilterRowHandle;
            // The first column definition flagged for filter focus wins; the view column is looked
            // up by field name.
            var c = cols.FirstOrDefault(col => col.FocusToFilter);
            if (c != null) View.FocusedColumn = View.Columns[c.FieldName];

            if (init)
                View.RowCellStyle += delegate (object _, RowCellStyleEventArgs e)
                {
                    if (!View.IsFilterRow(e.RowHandle)) return;
                    // Text typed in the filter row is drawn in light gray whatever the row palette
                    // is.
                    e.Appearance.ForeColor = Color.WhiteSmoke;
                };

            View.ShowEditor();
        }

        private void MakeSelection(Selection selection) {
            if (selection == Selection.DoNothing) return;

            // The editor must be open before its selection can be set; a read-only or non-editable
            // cell leaves no active editor and ends the method.
            View.ShowEditor();

            if (View.ActiveEditor == null) return;
            if (selection == Selection.All) { View.ActiveEditor.SelectAll(); return; }
            if (selection != Selection.GoToStart && selection != Selection.GoToEnd) return;
            if (!(View.ActiveEditor is TextEdit edit)) return;

            edit.SelectionLength = 0;
            // For text "abc", GoToStart puts the caret at 0 and GoToEnd at 3, with nothing
            // selected; other selection values stop earlier.
            edit.SelectionStart = selection == Selection.GoToStart ? 0 : selection == Selection.GoToEnd ? edit.Text.Length : edit.SelectionStart;
        }

        public void OpneFontDialog()
        {
            // The dialog starts from the current font; only OK applies the choice through
            // `SetFont`.
            using (var fontDialog1 = new FontDialog
            {
                Font = FontSet ?? FontTools.Franklin
            })
            {
                if (fontDialog1.ShowDialog() == DialogResult.OK) SetFont(fontDialog1.Font);
            }
        }

        public void SetFont(Font font, bool updGrid = true)
        {
            FontSet = font;

            UpdateGrid(true, updGrid);
            // Applies the same font to every appearance object of the view, including headers,
            // rows and the filter row.
            foreach (AppearanceObject a in View.Appearance) a.Font = FontSet;
            UpdateGrid(false, updGrid);
        }

        public void OpenRowHeight()
        {
            var inputBox = new InputBox()
            {
                PromptText = "Grid row height",
                Value = RowHeight.ToStr()
            };

            // Cancel leaves the height unchanged; on OK the entered text is converted to an
            // integer and applied inside an update batch.
            if (inputBox.Shw() != DialogResult.OK) return;
            UpdateGrid();
            RowHeight = inputBox.Value.ToInt();
            UpdateGrid(false);
        }

        private void InitCellChanged()
        {
            // The captured old value comes from `ShownEditor`; `CellValueChanging` fires while the
            // user types and `ValidatingEditor` when the value is committed.
            View.ShownEditor += CellChangedShownEditor;
            View.ValidatingEditor += CellChangedValidatingEditor;
            View.CellValueChanging += ViewOnCellValueChanging;
            View.CellValueChanged += delegate (object _, CellValueChangedEventArgs _) {};
        }

        private void CellChangedShownEditor(object sender, EventArgs e) =>
            oldValue = View.ActiveEditor.EditValue;

        public event CellValueChangingEventHandler CellValueChanging;

        private void ViewOnCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            var newValue = e.Value;
            // Republishes each keystroke change with the row, column, value at editor open and
            // current editor value; handlers cannot alter the edit from here.
            var args = new GridCtrls.ValidatingEditorEventArgs
            {
                Row = View.GetFocusedRow(),
                Column = View.FocusedColumn,
                OldValue = oldValue,
                NewValue = newValue
            };

            CellValueChanging?.Invoke(args);
        }

        public event ValidatingEditorEventHandler ValidatingEditor;

        private void CellChangedValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            var newValue = e.Value;
            var args = new GridCtrls.ValidatingEditorEventArgs
            {
                Row = View.GetFocusedRow(),
                Column = View.FocusedColumn,
                OldValue = oldValue,
                NewValue = newValue
            };

            // The handler may set `Cancel` or replace `NewValue` on the shared args object; those
            // changes are then copied back into the editor event.
            ValidatingEditor?.Invoke(args);

            // Cancel restores the value captured at editor open; a replaced `NewValue` is applied
            // after that, so a replacement wins when both are set.
            if (args.Cancel) e.Value = oldValue;
            if (args.NewValue != newValue) e.Value = args.NewValue;
        }

        private void OnDeleteAction()
        {
            // Commits any open edit first, so the focused handle and the row's data are current
            // before the delete decision.
            EndEdit();
            var eri = View.FocusedRowHandle;
            // Negative handles cover both an empty grid and focus on the filter row, which shows a
            // message and returns the cursor to the filter row.
            if (eri < 0)
            {
                Msgs.Mbox(TORVITRA.Core.ABC.TxtTools.ToEn(@"Δεν υπάρχουν δεδομένα για να διαγράψετε", @"No data to delete"));
                ShowFilterCursor();
                return;
            }

            // No subscriber means no delete. With several subscribers, only the last one's return
            // value decides; false refocuses the same row and reopens its editor.
            var dia = DeleteAction?.Invoke() ?? false;
            if (dia) 
            {
                View.DeleteRow(eri);
                ShowFilterCursor();
            }
            else { View.FocusedRowHandle = eri; View.ShowEditor(); }
        }

        /// <summary>
        /// Row-move mode makes the grid read-only, enables dropping and blocks header sorting, so
        /// rows keep the order the user drags them into; turning it off reverses each setting.
        /// </summary>
        public void RowMoveMgt(bool on)
        {
            EndEdit();
            RowMove = on;
            Editable = !on;
            Locked = on;
            Grid.AllowDrop = on;
            View.OptionsCustomization.AllowSort = !on;
            
            InitRowMoveAndDoubleClick();
        }

        private void InitRowMoveAndDoubleClick()
        {
            // Each handler is removed before it is added, so repeated calls never attach it twice.
            // Row-move mode listens for double-clicks on the view itself, while edit mode drops
            // those handlers and instead hooks each in-place editor as it opens.
            if (RowMove)
            {
                View.DoubleClick -= RowMove_DoubleClick;
                Grid.DragDrop -= RowMove_DragDrop;
                Grid.DragOver -= RowMove_DragOver;
                View.MouseDown -= RowMove_MouseDown;
                View.MouseMove -= RowMove_MouseMove;
                View.DoubleClick += RowMove_DoubleClick;
                Grid.DragDrop += RowMove_DragDrop;
                Grid.DragOver += RowMove_DragOver;
                View.MouseDown += RowMove_MouseDown;
                View.MouseMove += RowMove_MouseMove;

                View.ShownEditor -= ViewOnShownEditor;
                View.HiddenEditor -= ViewOnHiddenEditor;
            }
            else
            {
                View.DoubleClick -= RowMove_DoubleClick;
                Grid.DragDrop -= RowMove_DragDrop;
                Grid.DragOver -= RowMove_DragOver;
                View.MouseDown -= RowMove_MouseDown;
                View.MouseMove -= RowMove_MouseMove;
                
                View.ShownEditor -= ViewOnShownEditor;
                View.HiddenEditor -= ViewOnHiddenEditor;
                View.ShownEditor += ViewOnShownEditor;
                View.HiddenEditor += ViewOnHiddenEditor;
            }
        }
        private BaseEdit InplaceEditor { get; set; }
        private GridHitInfo InplaceHitInfo { get; set; }

        private void ViewOnShownEditor(object sender, EventArgs eventArgs)
        {
            // Hit info comes from where the editor stands, not the mouse, so an editor opened by
            // keyboard hits its own cell too.
            InplaceHitInfo = View.CalcHitInfo(Grid.PointToClient(View.ActiveEditor.PointToScreen(Point.Empty)));

            // Only editors in data cells or the filter panel get the double-click hook and cell
            // styling.
            if (!InplaceHitInfo.InRow && !InplaceHitInfo.InRowCell && !InplaceHitInfo.InFilterPanel) return;

            InplaceEditor = ((GridView)sender).ActiveEditor;
            InplaceEditor.DoubleClick += InplaceEditor_DoubleClick;

            // Copies the cell's resolved appearance onto the editor so an opened cell keeps the
            // grid's colors and font instead of the editor defaults.
            var info = ((GridViewInfo)View.GetViewInfo()).GetGridCellInfo(InplaceHitInfo);
            if (info == null) return;

            View.ActiveEditor.BackColor = info.Appearance.BackColor;
            View.ActiveEditor.ForeColor = info.Appearance.ForeColor;
            View.ActiveEditor.Font = info.Appearance.Font;
            View.ActiveEditor.Properties.Appearance.Assign(info.Appearance);
        }

        private void ViewOnHiddenEditor(object sender, EventArgs eventArgs)
        {
            InplaceHitInfo = null;

            // Clears the stored hit info and unhooks the double-click from the closing editor, so
            // a later double-click cannot use a stale editor.
            if (InplaceEditor == null) return;
            InplaceEditor.DoubleClick -= InplaceEditor_DoubleClick;
            InplaceEditor = null;
        }

        /// <summary>
        /// While a cell editor is open, the double-click lands on the editor rather than the view,
        /// so the column is taken from the hit info stored when the editor opened.
        /// </summary>
        private void InplaceEditor_DoubleClick(object sender, EventArgs e) => DklikInvoker(
            InplaceHitInfo.Column.AppearanceCell.ForeColor, InplaceHitInfo.Column.FieldName);

        private void RowMove_DoubleClick(object sender, EventArgs eventArgs)
        {
            // In row-move mode no editor opens, so the cell under the cursor is found from the
            // current screen position.
            var hitInfo = View.CalcHitInfo(View.GridControl.PointToClient(Cursor.Position));
            if (!hitInfo.InRow && !hitInfo.InRowCell) return;
            DklikInvoker(hitInfo.Column.AppearanceCell.ForeColor, hitInfo.Column.FieldName);
        }

        private void DklikInvoker(Color fColor, string fn)
        {
            // Fires when `DklikAnyway` is set, when the column's definition opts out of coloring,
            // or when the cell fore color is the double-click color. Recoloring a column through
            // `DklikColor1` with `off` therefore also stops its event.
            if (DklikAnyway || cols.Any(x => x.FieldName == fn && x.DklikNoColoration)
                || fColor == ColorsTools.Aquamarin) Dklik?.Invoke(fn);
        }

        private static void SetDklikColor(GridColumn column, bool dklik, bool dklikNoColoration) {
            if (dklikNoColoration || !dklik) return;
            
            column.AppearanceCell.Options.UseForeColor = true;
            column.AppearanceCell.ForeColor = ColorsTools.Aquamarin;
        }

        public static void DklikColor(IEnumerable<GridColumn> column, bool off = false, bool apply = true, Color? color = null)
        {
            foreach (var item in column) DklikColor1(item, off, apply, color);
        }
        public static Color DklikColor1(GridColumn column, bool off = false, bool apply = true, Color? color = null)
        {
            // With `apply` false nothing changes and the current color is returned. With `off`,
            // the given color or the common font color is set and the column's own fore color is
            // disabled.
            if (!apply) return column.AppearanceCell.ForeColor;

            column.AppearanceCell.ForeColor = !off ? ColorsTools.Aquamarin : color ?? ColorsTools.ComonFont;
            column.AppearanceCell.Options.UseForeColor = !off;
            return column.AppearanceCell.ForeColor;
        }

        private GridHitInfo DownHitInfo { get; set; }

        private void RowMove_DragDrop(object sender, DragEventArgs e)
        {
            if (!(e.Data.GetData(typeof(GridHitInfo)) is GridHitInfo sourceHitInfo)) return;
            var targetHitInfo = View.CalcHitInfo(Grid.PointToClient(new Point(e.X, e.Y)));

            var sourceRow = sourceHitInfo.RowHandle;
            var targetRow = targetHitInfo.RowHandle;

            RowMoveDo(sourceRow, targetRow);
        }

        private void RowMove_DragOver(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(typeof(GridHitInfo))) return;
            var sourceHitInfo = e.Data.GetData(typeof(GridHitInfo)) as GridHitInfo;
            if (sourceHitInfo == null) return;
            var hitInfo = View.CalcHitInfo(Grid.PointToClient(new Point(e.X, e.Y))); //calculate drag-to row
            // A move is allowed only over a different, valid row; anywhere else the drop cursor
            // shows no effect.
            if (hitInfo.InRow && hitInfo.RowHandle != sourceHitInfo.RowHandle && hitInfo.RowHandle != GridControl.InvalidRowHandle)
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }

        private void RowMove_MouseDown(object sender, MouseEventArgs e)
        {
            DownHitInfo = null;
            GridHitInfo hitInfo = View.CalcHitInfo(new Point(e.X, e.Y));
            // Only a left-button press on a valid row starts a possible drag; any other press
            // clears the start point.
            if (e.Button == MouseButtons.Left && hitInfo.InRow && hitInfo.RowHandle != GridControl.InvalidRowHandle)
                DownHitInfo = hitInfo;
        }

        private void RowMove_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || DownHitInfo == null) return;
            var dragOrigin = SystemInformation.DragSize;
            var bounds = new Rectangle(
                new Point(DownHitInfo.HitPoint.X - dragOrigin.Width / 2, DownHitInfo.HitPoint.Y - dragOrigin.Height / 2),
                dragOrigin);
            // The drag begins only after the pointer leaves a system drag-size box centered on the
            // press point. For a 4×4 box and a press at (100,50), the box spans x 98 to 101, so
            // moving to (102,50) starts the drag.
            if (bounds.Contains(new Point(e.X, e.Y))) return;
            // `DoDragDrop` returns once the drag ends, so clearing the start point afterwards
            // prevents the next mouse move from starting a second drag.
            View.GridControl.DoDragDrop(DownHitInfo, DragDropEffects.All);
            DownHitInfo = null;
        }

        /// <summary>
        /// The grid does not reorder anything itself; the `RowMoved` subscriber receives both row
        /// handles and must move the data and requery.
        /// </summary>
        private void RowMoveDo(int sourceRow, int targetRow) => RowMoved?.Invoke(sourceRow, targetRow);

        private void InitTtc()
        {
            if (TtcInited) return;
            TtcInited = true;
            Ttc = new ToolTipController();
            Ttc.GetActiveObjectInfo += delegate(object _, ToolTipControllerGetActiveObjectInfoEventArgs e) 
            {
                // Leaves the tooltip alone when another provider has already filled it or the
                // mouse is over a different control.
                if (e.Info != null || e.SelectedControl != Grid) return;

                var hi = View.CalcHitInfo(e.ControlMousePosition);

                if (!hi.InDataRow || hi.Column.ToolTip.Length == 0) return;
                // The object id pairs the row handle and column, so moving to another cell counts
                // as a new object and refreshes the tip; interval 0 shows it without delay.
                e.Info = new ToolTipControlInfo(hi.RowHandle + " - " + hi.Column, hi.Column.ToolTip)
                {
                  Interval = 0,
                  ToolTipType = ToolTipType.Standard
                };
            };

            Grid.ToolTipController = Ttc;
        }

        public void ReorderColumns() {
          foreach (GridColumn col in View.Columns) {
            // Visible columns take their absolute index as display position, restoring definition
            // order after the user drags headers; hidden columns keep index -1.
            if (col.Visible && col.VisibleIndex >= 0) col.VisibleIndex = col.AbsoluteIndex;
          }
        }
        
        public void ReoderRows(GridColumn col, ColumnSortOrder sortOrder = ColumnSortOrder.Ascending) {
          View.ClearSorting();
          // Clearing first makes this column the only sort key instead of adding it to the
          // existing sort.
          col.SortOrder = sortOrder;
        }

        public void ReoderRows(IEnumerable<GridColumn> cols, ColumnSortOrder sortOrder = ColumnSortOrder.Ascending) {
          if (cols == null) return;
          View.ClearSorting();
          // Each column in the sequence gets the same direction after the previous sort is
          // cleared; null leaves the current sort untouched.
          foreach (var col in cols) col.SortOrder = sortOrder;
        }

        public void ReoderRows(IEnumerable<GridColumn> cols, IEnumerable<ColumnSortOrder> sortOrders) {
          if (cols == null || sortOrders == null) return;
          var ocols = cols.ToList();
          var osortOrders = sortOrders.ToList();
          // Lists of different length leave the current sort untouched; otherwise the i-th column
          // gets the i-th order.
          if (ocols.Count != osortOrders.Count) return;
          View.ClearSorting();
          for (var i = 0; i < ocols.Count; i++)
            ocols[i].SortOrder = osortOrders[i];
        }

        public void BeginUpdate() {
          // Public counterpart of `UpdateGrid`, with the same lock and release order; each call
          // must be paired with `EndUpdate`.
          Grid.BeginUpdate();
          View.BeginUpdate();
        }
        
        public void EndUpdate() {
          View.EndUpdate();
          Grid.EndUpdate();
        }
    }
}
