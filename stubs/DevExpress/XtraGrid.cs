// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    // A grid over a real DataGridView (in virtual mode): its main view (a GridView) lists, filters, sorts, focuses and
    // edits the rows of DataSource and paints them into the DataGridView.
    public class GridControl : Control, ISupportInitialize
    {
        // The handles of "no row" and of the auto filter row, as DevExpress numbers them.
        public const int InvalidRowHandle = int.MinValue;
        public const int AutoFilterRowHandle = -2147483646;

        private BaseView mainView;
        private object dataSource;
        private int updateCount;
        private ToolTipController toolTipController;

        public GridControl()
        {
            Box = new GridBox(this) { Dock = DockStyle.Fill };
            Controls.Add(Box);
            ViewCollection = new ViewRepositoryCollection(this);
            Enter += (s, e) => View?.RaiseFocus(true);
            Leave += (s, e) => View?.RaiseFocus(false);
        }

        // Keys pressed in the grid or in its editors, before the grid acts on them; a handler that sets Handled stops
        // the grid's own reaction.
        public event KeyEventHandler ProcessGridKey;

        public BaseView MainView
        {
            get => mainView;
            set
            {
                if (mainView == value)
                    return;
                mainView = value;
                if (mainView != null && mainView.GridControl != this)
                    mainView.GridControl = this;
                View?.OnDataSourceChanged();
            }
        }

        public BaseView DefaultView => MainView;

        public ViewRepositoryCollection ViewCollection { get; }

        // The rows: a list, a query, a BindingSource, a DataTable or DataView, or any other enumerable.
        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                View?.OnDataSourceChanged();
            }
        }

        public bool UseDisabledStatePainter { get; set; } = true;

        // The record navigator at the bottom, which this grid does not draw.
        public bool UseEmbeddedNavigator { get; set; }

        public ToolTipController ToolTipController
        {
            get => toolTipController;
            set
            {
                toolTipController = value;
                value?.Attach(this, Box);
            }
        }

        public override bool AllowDrop
        {
            get => base.AllowDrop;
            set
            {
                base.AllowDrop = value;
                Box.AllowDrop = value;
            }
        }

        internal GridBox Box { get; }

        internal GridView View => mainView as GridView;

        internal bool IsLocked => updateCount > 0;

        public void BeginUpdate() => updateCount++;

        public void EndUpdate()
        {
            if (updateCount > 0)
                updateCount--;
            if (updateCount == 0)
                View?.SyncBox();
        }

        public void BeginInit() => BeginUpdate();

        public void EndInit() => EndUpdate();

        // Binds the main view to the grid and shows its rows now, without waiting for the grid to be shown.
        public void ForceInitialize()
        {
            if (mainView != null && mainView.GridControl != this)
                mainView.GridControl = this;
            View?.SyncBox();
        }

        internal bool RaiseProcessGridKey(KeyEventArgs e)
        {
            ProcessGridKey?.Invoke(this, e);
            return e.Handled;
        }

        // Focus given to the grid goes to its open editor, else to the rows.
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (View?.ActiveEditor is Control editor && editor.Visible)
                editor.Focus();
            else
                Box.Focus();
        }

        internal void OnBoxDragOver(DragEventArgs e) => OnDragOver(e);

        internal void OnBoxDragDrop(DragEventArgs e) => OnDragDrop(e);

        internal void OnBoxDragEnter(DragEventArgs e) => OnDragEnter(e);
    }

    public class ViewRepositoryCollection : Collection<BaseView>
    {
        private readonly GridControl grid;

        internal ViewRepositoryCollection(GridControl grid)
        {
            this.grid = grid;
        }

        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
                Add(view);
        }

        protected override void InsertItem(int index, BaseView item)
        {
            base.InsertItem(index, item);
            if (item.GridControl == null)
                item.GridControl = grid;
        }
    }

    // The DataGridView that shows the main view: read-only itself (the view opens its own editors over the cells),
    // rows given on demand by the view.
    internal sealed class GridBox : DataGridView
    {
        private readonly GridControl grid;

        public GridBox(GridControl grid)
        {
            this.grid = grid;
            VirtualMode = true;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AllowUserToOrderColumns = false;
            StandardTab = true;
            AutoGenerateColumns = false;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            RowHeadersWidth = 20;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            DoubleBuffered = true;
        }

        // Mono's DataGridView scrolls only through its scroll bar handler (its FirstDisplayedScrollingRowIndex setter
        // records the row but does not scroll), so there the bar is moved and the handler called.
        private static readonly System.Reflection.MethodInfo MonoScroll = Type.GetType("Mono.Runtime") == null ? null
            : typeof(DataGridView).GetMethod("OnVScrollBarScroll", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

        private GridView View => grid.View;

        // The first row shown at the top.
        internal int TopRow
        {
            get
            {
                if (MonoScroll == null)
                    return FirstDisplayedScrollingRowIndex;
                return VerticalScrollBar.Visible ? VerticalScrollBar.Value / Math.Max(1, RowTemplate.Height) : 0;
            }
            set
            {
                if (value < 0 || value >= RowCount)
                    return;
                if (MonoScroll == null)
                {
                    FirstDisplayedScrollingRowIndex = value;
                    return;
                }
                ScrollBar bar = VerticalScrollBar;
                if (!bar.Visible)
                    return;
                int offset = Math.Max(bar.Minimum, Math.Min(value * RowTemplate.Height, bar.Maximum - bar.LargeChange + 1));
                bar.Value = offset;
                MonoScroll.Invoke(this, new object[] { bar, new ScrollEventArgs(ScrollEventType.ThumbPosition, offset) });
            }
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValueNeeded(e);
            e.Value = View?.GetBoxValue(e.RowIndex, e.ColumnIndex);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            View?.FormatBoxCell(e);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (!e.Handled)
                View?.PaintBoxCell(e);
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            View?.OnBoxCurrentCellChanged();
        }

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseDown(e);
            View?.OnBoxCellMouseDown(e);
        }

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseClick(e);
            View?.OnBoxCellMouseClick(e);
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            View?.OnBoxHeaderClick(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            View?.RaiseMouse(GridMouse.Down, ToGrid(e));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            View?.RaiseMouse(GridMouse.Move, ToGrid(e));
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            View?.RaiseClick(false);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            View?.RaiseClick(true);
        }

        // A handler of the view's MouseWheel that marks the arguments handled replaces the grid's own scrolling.
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            var args = new DXMouseEventArgs(e.Button, e.Clicks, e.X + Left, e.Y + Top, e.Delta);
            View?.RaiseMouse(GridMouse.Wheel, args);
            if (!args.Handled)
                base.OnMouseWheel(e);
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
            View?.RepositionEditor();
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            View?.RepositionEditor();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            View?.RepositionEditor();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            View?.RepositionEditor();
        }

        // The grid's key handlers come first; Enter and F2 open the focused cell's editor.
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            // Escape reaches the handlers through ProcessDialogKey.
            if (e.KeyCode != Keys.Escape && grid.RaiseProcessGridKey(e))
                return true;
            if ((e.KeyData == Keys.Enter || e.KeyData == Keys.F2) && View != null)
            {
                View.ShowEditor();
                return true;
            }
            return base.ProcessDataGridViewKey(e);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape && grid.RaiseProcessGridKey(new KeyEventArgs(keyData)))
                return true;
            return base.ProcessDialogKey(keyData);
        }

        // A typed character opens the editor of the focused cell with that character.
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled && !char.IsControl(e.KeyChar) && View != null)
                e.Handled = View.ShowEditorWithText(e.KeyChar.ToString());
        }

        protected override void OnDragEnter(DragEventArgs drgevent) => grid.OnBoxDragEnter(drgevent);

        protected override void OnDragOver(DragEventArgs drgevent) => grid.OnBoxDragOver(drgevent);

        protected override void OnDragDrop(DragEventArgs drgevent) => grid.OnBoxDragDrop(drgevent);

        private MouseEventArgs ToGrid(MouseEventArgs e) => new DXMouseEventArgs(e.Button, e.Clicks, e.X + Left, e.Y + Top, e.Delta);
    }
}
