// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }

    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}

namespace DevExpress.Utils
{
    public enum FormatType { None, Numeric, DateTime, Custom }

    // How a value is turned into the text shown: FormatString is a .NET format ("n2", "dd/MM/yyyy") or a composite
    // one ("{0:n2} €").
    public class FormatInfo
    {
        private FormatType formatType;
        private string formatString = "";

        internal event EventHandler Changed;

        public FormatType FormatType
        {
            get => formatType;
            set { formatType = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public string FormatString
        {
            get => formatString;
            set { formatString = value ?? ""; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull)
                return "";
            if (formatType != FormatType.None && formatString.Length > 0)
            {
                try
                {
                    if (formatString.Contains("{0"))
                        return string.Format(CultureInfo.CurrentCulture, formatString, value);
                    if (value is IFormattable f)
                        return f.ToString(formatString, CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                }
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith }

    public enum ColumnFilterPopupMode { Default, Classic, Excel }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;

        public bool ReadOnly { get; set; }

        // Whether Tab stops on the column's cells.
        public bool TabStop { get; set; } = true;

        public bool AllowSort { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        private readonly GridColumn owner;
        private bool allowAutoFilter = true;

        internal OptionsColumnFilter(GridColumn owner)
        {
            this.owner = owner;
        }

        // Whether the column's cell in the auto filter row takes a filter text.
        public bool AllowAutoFilter
        {
            get => allowAutoFilter;
            set { allowAutoFilter = value; owner.OnChanged(false); }
        }

        public bool AllowFilter { get; set; } = true;

        // How the filter text is matched; Default matches the start of the shown text.
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }

    // A summary of the column's values; shown in a footer, which this grid does not draw.
    public class GridColumnSummaryItem
    {
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;

        public string DisplayFormat { get; set; } = "";
    }

    // One column of a grid view: the field of the row objects it shows, its caption, width, editor and appearance.
    public class GridColumn : Component
    {
        private string fieldName = "";
        private string caption;
        private int visibleIndex = -1;
        private int width = 75;
        private int minWidth = 20;
        private int maxWidth;
        private RepositoryItem columnEdit;

        public GridColumn()
        {
            AppearanceCell = new AppearanceObject();
            AppearanceHeader = new AppearanceObject();
            AppearanceCell.Changed += (s, e) => OnChanged(false);
            AppearanceHeader.Changed += (s, e) => OnChanged(false);
            OptionsFilter = new OptionsColumnFilter(this);
            DisplayFormat.Changed += (s, e) => OnChanged(false);
        }

        // The view the column was added to.
        public GridView View { get; internal set; }

        public string Name { get; set; } = "";

        public object Tag { get; set; }

        public string FieldName
        {
            get => fieldName;
            set { fieldName = value ?? ""; OnChanged(true); }
        }

        // The header text; without one the field name.
        public string Caption
        {
            get => caption ?? fieldName;
            set { caption = value; OnChanged(true); }
        }

        public string ToolTip { get; set; } = "";

        // A column is shown when its VisibleIndex is 0 or more; the shown columns go by VisibleIndex.
        public bool Visible
        {
            get => visibleIndex >= 0;
            set
            {
                if (value == Visible)
                    return;
                visibleIndex = value ? (View?.Columns.Where(c => c.Visible).Select(c => c.VisibleIndex + 1).DefaultIfEmpty(0).Max() ?? 0) : -1;
                OnChanged(true);
            }
        }

        public int VisibleIndex
        {
            get => visibleIndex;
            set { visibleIndex = Math.Max(-1, value); OnChanged(true); }
        }

        // The position in the view's Columns.
        public int AbsoluteIndex => View?.Columns.IndexOf(this) ?? -1;

        // With ColumnAutoWidth the widths are shares of the grid's width, else pixels.
        public int Width
        {
            get => width;
            set { width = Math.Max(1, value); OnChanged(false); }
        }

        public int MinWidth
        {
            get => minWidth;
            set { minWidth = Math.Max(0, value); OnChanged(false); }
        }

        // 0: no limit.
        public int MaxWidth
        {
            get => maxWidth;
            set { maxWidth = Math.Max(0, value); OnChanged(false); }
        }

        public AppearanceObject AppearanceCell { get; }

        public AppearanceObject AppearanceHeader { get; }

        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        public OptionsColumnFilter OptionsFilter { get; }

        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();

        // The editor of the column's cells; without one the view picks it by the field's type.
        public RepositoryItem ColumnEdit
        {
            get => columnEdit;
            set { columnEdit = value; OnChanged(true); }
        }

        // Setting a sort order adds the column to the view's sorting (after the columns sorted already).
        public ColumnSortOrder SortOrder
        {
            get => View?.GetSortOrder(this) ?? ColumnSortOrder.None;
            set => View?.SetSortOrder(this, value);
        }

        internal void OnChanged(bool layout) => View?.OnColumnChanged(this, layout);

        public override string ToString() => Caption;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                View?.Columns.Remove(this);
            base.Dispose(disposing);
        }
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> list = new List<GridColumn>();
        private readonly GridView view;

        internal GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        public int Count => list.Count;

        public GridColumn this[int index] => list[index];

        // The column of that field, or null.
        public GridColumn this[string fieldName] => list.FirstOrDefault(c => c.FieldName == fieldName);

        public GridColumn Add(GridColumn column)
        {
            if (column.View != null && column.View != view)
                column.View.Columns.Remove(column);
            if (!list.Contains(column))
                list.Add(column);
            column.View = view;
            view.OnColumnChanged(column, true);
            return column;
        }

        public GridColumn AddField(string fieldName) => Add(new GridColumn { FieldName = fieldName, VisibleIndex = list.Count(c => c.Visible) });

        public void Remove(GridColumn column)
        {
            if (!list.Remove(column))
                return;
            view.SetSortOrder(column, ColumnSortOrder.None);
            column.View = null;
            view.OnColumnChanged(column, true);
        }

        public void Clear()
        {
            foreach (GridColumn column in list.ToList())
                Remove(column);
        }

        public int IndexOf(GridColumn column) => list.IndexOf(column);

        public IEnumerator<GridColumn> GetEnumerator() => list.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; }

        public ColumnSortOrder SortOrder { get; }
    }

    // The sorting of a view: its columns in order of precedence.
    public class GridColumnSortInfoCollection : IEnumerable<GridColumnSortInfo>
    {
        private readonly GridView view;

        internal GridColumnSortInfoCollection(GridView view)
        {
            this.view = view;
        }

        internal List<GridColumnSortInfo> Items { get; } = new List<GridColumnSortInfo>();

        public int Count => Items.Count;

        public GridColumnSortInfo this[int index] => Items[index];

        public void Add(GridColumn column, ColumnSortOrder sortOrder) => view.SetSortOrder(column, sortOrder);

        public void Add(GridColumnSortInfo info) => view.SetSortOrder(info.Column, info.SortOrder);

        public void AddRange(GridColumnSortInfo[] infos)
        {
            view.BeginUpdate();
            try
            {
                foreach (GridColumnSortInfo info in infos)
                    Add(info);
            }
            finally
            {
                view.EndUpdate();
            }
        }

        public IEnumerator<GridColumnSortInfo> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
