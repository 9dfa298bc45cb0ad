// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum ShowDropDown { SingleClick, DoubleClick, Never }

    /// <summary>
    /// The stub has only these two search modes; DevExpress also has others, such as OnlyInPopup,
    /// where typing in the editor does not search the list.
    /// </summary>
    public enum SearchMode { AutoFilter, AutoComplete }

    public enum PopupFilterMode { StartsWith, Contains }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }

    public delegate void ProcessNewValueEventHandler(object sender, ProcessNewValueEventArgs e);

    // A typed text that matches no row; a handler that adds it to the rows sets Handled.
    public class ProcessNewValueEventArgs : EventArgs
    {
        public ProcessNewValueEventArgs(object displayValue)
        {
            DisplayValue = displayValue;
        }

        public object DisplayValue { get; set; }

        public bool Handled { get; set; }
    }

    // One column of the drop-down list: the field it shows (empty for rows that are plain values), its caption and width.
    public class LookUpColumnInfo
    {
        private int width = 20;
        private bool visible = true;

        public LookUpColumnInfo(string fieldName, string caption)
        {
            FieldName = fieldName ?? "";
            Caption = caption ?? "";
        }

        public string FieldName { get; }

        public string Caption { get; }

        public int Width
        {
            get => width;
            set
            {
                if (width == value)
                    return;
                width = value;
                Changed?.Invoke();
            }
        }

        public bool Visible
        {
            get => visible;
            set
            {
                if (visible == value)
                    return;
                visible = value;
                Changed?.Invoke();
            }
        }

        internal Action Changed { get; set; }
    }

    public class LookUpColumnInfoCollection : OwnedCollection<LookUpColumnInfo>
    {
        internal LookUpColumnInfoCollection(Action changed) : base(changed, (column, callback) => column.Changed = callback)
        {
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    // The rows of a lookup come from DataSource (a list, a query, a DataTable or DataView); ValueMember names the field
    // that is the editor's value and DisplayMember the field shown. Rows that are plain values (strings, numbers) are
    // their own value and text.
    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object dataSource;
        private string valueMember = "";
        private string displayMember = "";
        private string nullText = "[EditValue is null]";
        private List<object> rows;
        private PropertyDescriptorCollection fields;
        private bool simpleRows;
        private IBindingList watched;

        public RepositoryItemLookUpEdit()
        {
            Columns = new LookUpColumnInfoCollection(OnListChanged);
            AppearanceDropDown = new AppearanceObject();
        }

        public event ClosedEventHandler Closed;

        public event EventHandler Popup;

        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                Reset();
            }
        }

        public LookUpColumnInfoCollection Columns { get; }

        public string ValueMember
        {
            get => valueMember;
            set
            {
                valueMember = value ?? "";
                OnListChanged();
            }
        }

        public string DisplayMember
        {
            get => displayMember;
            set
            {
                displayMember = value ?? "";
                OnListChanged();
            }
        }

        public string NullText
        {
            get => nullText;
            set
            {
                nullText = value ?? "";
                OnListChanged();
            }
        }

        public AppearanceObject AppearanceDropDown { get; }

        public ShowDropDown ShowDropDown { get; set; }

        public SearchMode SearchMode { get; set; }

        public PopupFilterMode PopupFilterMode { get; set; }

        public int AutoSearchColumnIndex { get; set; }

        public bool ImmediatePopup { get; set; }

        public bool ShowHeader { get; set; } = true;

        public bool ShowFooter { get; set; } = true;

        // The popup is drawn without a shadow: only kept.
        public bool ShowPopupShadow { get; set; } = true;

        public int DropDownRows { get; set; } = 7;

        // Reads the data source again, e.g. after its rows were changed.
        public void ForceInitialize() => Reset();

        // One column per field of the rows (one for rows that are plain values), in the order the fields are declared.
        public void PopulateColumns()
        {
            Load();
            Columns.Clear();
            if (simpleRows)
                Columns.Add(new LookUpColumnInfo("", ""));
            else
                foreach (PropertyDescriptor field in fields)
                    Columns.Add(new LookUpColumnInfo(field.Name, field.DisplayName));
        }

        public object GetDataSourceValue(string fieldName, int rowIndex)
        {
            List<object> list = Rows;
            return rowIndex >= 0 && rowIndex < list.Count ? FieldValue(list[rowIndex], fieldName) : null;
        }

        #region Rows

        internal List<object> Rows
        {
            get
            {
                Load();
                return rows;
            }
        }

        internal object ValueOf(object row) => valueMember.Length == 0 ? row : FieldValue(row, valueMember);

        internal string DisplayTextOf(object row)
        {
            Load();
            if (displayMember.Length > 0)
                return Format(FieldValue(row, displayMember));
            if (simpleRows || fields.Count == 0)
                return Format(row);
            return Format(fields[0].GetValue(row));
        }

        // The text that typing is matched against: the AutoSearchColumnIndex column, else the shown text.
        internal string SearchTextOf(object row)
        {
            // Index 0 falls back to the shown text here, so the first column is never searched by
            // index; in DevExpress, AutoSearchColumnIndex 0 means the first column of Columns.
            if (AutoSearchColumnIndex > 0 && AutoSearchColumnIndex < Columns.Count)
                return Format(FieldValue(row, Columns[AutoSearchColumnIndex].FieldName));
            return DisplayTextOf(row);
        }

        internal object FieldValue(object row, string fieldName)
        {
            Load();
            if (row == null || row is DBNull)
                return null;
            if (string.IsNullOrEmpty(fieldName))
                return row;
            PropertyDescriptor field = fields.Find(fieldName, true);
            if (field == null)
                return null;
            object value = field.GetValue(row);
            return value is DBNull ? null : value;
        }

        // The row index of a value, or -1; a value matches as itself or as the same text (5 and "5").
        internal int IndexOfValue(object value)
        {
            if (value == null || value is DBNull)
                return -1;
            List<object> list = Rows;
            for (int i = 0; i < list.Count; i++)
                if (SameValue(ValueOf(list[i]), value))
                    return i;
            return -1;
        }

        internal static bool SameValue(object a, object b)
        {
            if (a is DBNull)
                a = null;
            if (b is DBNull)
                b = null;
            if (Equals(a, b))
                return true;
            return a != null && b != null && string.Equals(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture));
        }

        internal static string Format(object value) =>
            value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);

        private void Reset()
        {
            if (watched != null)
                watched.ListChanged -= OnWatchedListChanged;
            watched = null;
            rows = null;
            fields = null;
            OnListChanged();
        }

        private void OnWatchedListChanged(object sender, ListChangedEventArgs e)
        {
            rows = null;
            OnListChanged();
        }

        private void Load()
        {
            if (rows != null)
                return;

            rows = new List<object>();
            object list = dataSource is IListSource source ? source.GetList() : dataSource;
            if (list is IEnumerable items && !(list is string))
                foreach (object row in items)
                    rows.Add(row);

            if (list is IBindingList bindingList)
            {
                watched = bindingList;
                watched.ListChanged += OnWatchedListChanged;
            }

            if (list is ITypedList typed)
            {
                simpleRows = false;
                fields = typed.GetItemProperties(null);
                return;
            }

            Type itemType = ItemType(list) ?? rows.FirstOrDefault(r => r != null)?.GetType();
            simpleRows = itemType == null || IsSimple(itemType);
            fields = simpleRows ? PropertyDescriptorCollection.Empty : DeclaredFields(itemType);
        }

        private static Type ItemType(object list)
        {
            if (list == null)
                return null;
            Type listType = list.GetType();
            if (listType.IsArray)
                return listType.GetElementType();
            Type enumerable = listType.IsGenericType && listType.GetGenericTypeDefinition() == typeof(IEnumerable<>)
                ? listType
                : listType.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            Type itemType = enumerable?.GetGenericArguments()[0];
            return itemType == typeof(object) ? null : itemType;
        }

        private static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid);
        }

        // The fields of a row type, the base class's first, each class's in the order it declares them.
        private static PropertyDescriptorCollection DeclaredFields(Type type)
        {
            PropertyDescriptorCollection all = TypeDescriptor.GetProperties(type);
            var chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                chain.Insert(0, t);

            var ordered = new List<PropertyDescriptor>();
            foreach (Type t in chain)
                foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).OrderBy(p => p.MetadataToken))
                {
                    PropertyDescriptor field = all[p.Name];
                    if (field != null && field.IsBrowsable && p.GetIndexParameters().Length == 0 && !ordered.Contains(field))
                        ordered.Add(field);
                }
            return new PropertyDescriptorCollection(ordered.ToArray(), true);
        }

        private void OnListChanged() => (OwnerEdit as LookUpEdit)?.OnListChanged();

        #endregion

        internal void RaisePopup() => Popup?.Invoke(OwnerEdit, EventArgs.Empty);

        internal void RaiseClosed() => Closed?.Invoke(OwnerEdit, new ClosedEventArgs());
    }
}

namespace DevExpress.XtraEditors
{
    // A lookup editor: its value is the ValueMember of the row picked in the drop-down list (combo button, F4,
    // Alt+Down, or a click on the text as ShowDropDown says); typed text picks the row that shows it when validated,
    // Up/Down and the wheel step through the rows.
    public class LookUpEdit : PopupBaseEdit, IPopupControl
    {
        private PopupLookUpEditForm popup;
        private bool dirty;
        private bool completing;
        private string typed = "";

        public LookUpEdit()
        {
            Box.Click += (s, e) =>
            {
                if (Properties.ShowDropDown == ShowDropDown.SingleClick)
                    ShowPopup();
            };
            Box.DoubleClick += (s, e) =>
            {
                if (Properties.ShowDropDown == ShowDropDown.DoubleClick)
                    ShowPopup();
            };
            Box.MouseWheel += (s, e) =>
            {
                // Handled here, so that the wheel does not reach the editor a second time through the text box's parent.
                if (e is HandledMouseEventArgs h)
                    h.Handled = true;
                OnMouseWheel(new DXMouseEventArgs(e.Button, e.Clicks, e.X + Box.Left, e.Y + Box.Top, e.Delta));
            };
        }

        public event ProcessNewValueEventHandler ProcessNewValue;

        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;

        // The index of the row whose value is EditValue, or -1.
        public int ItemIndex
        {
            get => Properties.IndexOfValue(EditValue);
            set
            {
                List<object> rows = Properties.Rows;
                EditValue = value >= 0 && value < rows.Count ? Properties.ValueOf(rows[value]) : null;
            }
        }

        Control IPopupControl.PopupWindow => popup;

        protected override PopupBaseForm PopupForm => popup;

        internal bool IsPopupOpen => popup != null && popup.Visible;

        protected override RepositoryItem CreateProperties() => new RepositoryItemLookUpEdit();

        // The shown text of the value's row; a value no row has is shown as it is.
        protected override string FormatEditValue(object value)
        {
            if (value == null || value is DBNull)
                return Properties.NullText;
            int index = Properties.IndexOfValue(value);
            return index >= 0 ? Properties.DisplayTextOf(Properties.Rows[index]) : base.FormatEditValue(value);
        }

        protected override void UpdateDisplay()
        {
            base.UpdateDisplay();
            dirty = false;
            typed = Box.Text;
        }

        internal void OnListChanged()
        {
            if (!dirty)
                UpdateDisplay();
            if (IsPopupOpen)
                popup.Fill(dirty && Properties.SearchMode == SearchMode.AutoFilter ? Box.Text : null);
        }

        #region Typing

        protected override void OnTextEdited()
        {
            if (completing)
                return;
            dirty = true;
            string text = Box.Text;
            bool added = text.Length > typed.Length && Box.SelectionStart == text.Length;
            typed = text;

            // AutoFilter opens the list on typing, with the matching rows only; AutoComplete fills in the first match
            // and opens the list on typing only with ImmediatePopup.
            if (Properties.SearchMode == SearchMode.AutoComplete)
            {
                if (added)
                    Complete(text);
                if (IsPopupOpen)
                    popup.FocusRow(FindRow(text, true));
                else if (Properties.ImmediatePopup && added)
                    ShowPopup();
            }
            else if (IsPopupOpen)
                popup.Fill(text);
            else if (added)
                ShowPopup();
        }

        // Fills in the rest of the first row that starts with the typed text, selected, so that typing on replaces it.
        private void Complete(string text)
        {
            int index = FindRow(text, true);
            if (index < 0)
                return;
            string found = Properties.SearchTextOf(Properties.Rows[index]);
            if (found.Length <= text.Length)
                return;
            completing = true;
            try
            {
                Box.Text = text + found.Substring(text.Length);
                Box.SelectionStart = text.Length;
                Box.SelectionLength = found.Length - text.Length;
            }
            finally
            {
                completing = false;
            }
        }

        // The first row whose search text starts with (or, with prefix false, is) the text, ignoring case; -1 if none.
        internal int FindRow(string text, bool prefix)
        {
            if (string.IsNullOrEmpty(text))
                return -1;
            List<object> rows = Properties.Rows;
            for (int i = 0; i < rows.Count; i++)
            {
                string search = Properties.SearchTextOf(rows[i]);
                if (prefix ? search.StartsWith(text, StringComparison.CurrentCultureIgnoreCase) : string.Equals(search, text, StringComparison.CurrentCultureIgnoreCase))
                    return i;
            }
            return -1;
        }

        // A typed text becomes the value of the row that shows it; an unknown one is offered through ProcessNewValue and
        // otherwise given up; an empty one clears the value where null is allowed.
        public override bool DoValidate()
        {
            if (!dirty)
                return true;

            string text = Box.Text.Trim();
            if (text.Length == 0)
            {
                if (Properties.AllowNullInput != DefaultBoolean.False)
                    SetEditValue(null, true);
                else
                    UpdateDisplay();
                return true;
            }

            int index = FindShown(text);
            if (index < 0)
            {
                var args = new ProcessNewValueEventArgs(text);
                ProcessNewValue?.Invoke(this, args);
                if (args.Handled)
                    index = FindShown(Convert.ToString(args.DisplayValue, CultureInfo.CurrentCulture));
            }

            if (index >= 0)
                SetEditValue(Properties.ValueOf(Properties.Rows[index]), true);
            else
                UpdateDisplay();
            ClearError();
            return true;
        }

        private int FindShown(string text)
        {
            List<object> rows = Properties.Rows;
            for (int i = 0; i < rows.Count; i++)
                if (string.Equals(Properties.DisplayTextOf(rows[i]), text, StringComparison.CurrentCultureIgnoreCase))
                    return i;
            return FindRow(text, false);
        }

        #endregion

        #region Drop-down

        public void ShowPopup()
        {
            if (!Enabled || ReadOnly || IsPopupOpen || (popup != null && Environment.TickCount - popup.ClosedByEditorClick < 300))
                return;

            if (popup == null)
            {
                popup = new PopupLookUpEditForm(this);
                popup.Dismissed += (s, e) =>
                {
                    if (Box.Visible)
                        Box.Focus();
                    else
                        Focus();
                    Properties.RaiseClosed();
                };
            }

            popup.Open(dirty && Properties.SearchMode == SearchMode.AutoFilter ? Box.Text : null);
            Properties.RaisePopup();
        }

        // A row picked in the list becomes the value.
        internal void Pick(int rowIndex)
        {
            if (rowIndex >= 0 && rowIndex < Properties.Rows.Count)
                SetEditValue(Properties.ValueOf(Properties.Rows[rowIndex]), true);
            else
                UpdateDisplay();
            ClearError();
            popup?.Dismiss();
        }

        // A key typed in the open list edits the text, as if typed in the editor: the first one replaces the value's text.
        internal void TypeInPopup(char c)
        {
            if (!Box.Visible || ReadOnly)
                return;
            string start = dirty ? typed : "";
            string text = c == '\b' ? (start.Length > 0 ? start.Substring(0, start.Length - 1) : "") : start + c;
            Box.Text = text;
            Box.SelectionStart = Box.Text.Length;
        }

        // Enter in the list with no row to pick: the typed text is validated as if Enter was pressed in the editor.
        internal void AcceptTyped()
        {
            popup?.Dismiss();
            DoValidate();
        }

        private void Step(int by)
        {
            if (!Enabled || ReadOnly)
                return;
            int count = Properties.Rows.Count;
            if (count == 0)
                return;
            int index = ItemIndex;
            index = index < 0 ? (by > 0 ? 0 : count - 1) : Math.Max(0, Math.Min(count - 1, index + by));
            SetEditValue(Properties.ValueOf(Properties.Rows[index]), true);
        }

        protected override void OnButtonClick(EditorButton button)
        {
            // The first button is the drop-down button; the others are reported as pressed.
            if (Properties.Buttons.Count > 0 && button == Properties.Buttons[0])
                ShowPopup();
            else
                base.OnButtonClick(button);
        }

        protected override void OnEditorClick() => ShowPopup();

        protected override bool IsInputKey(Keys keyData) => keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            DXMouseEventArgs args = DXMouseEventArgs.GetMouseArgs(e);
            base.OnMouseWheel(args);
            if (!args.Handled && !IsPopupOpen && args.Delta != 0)
            {
                DoValidate();
                Step(args.Delta > 0 ? -1 : 1);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
                return;
            switch (e.KeyData)
            {
                case Keys.F4:
                case Keys.Alt | Keys.Down:
                    e.Handled = e.SuppressKeyPress = true;
                    ShowPopup();
                    break;
                case Keys.Up:
                case Keys.Down:
                    e.Handled = e.SuppressKeyPress = true;
                    DoValidate();
                    Step(e.KeyData == Keys.Up ? -1 : 1);
                    break;
                case Keys.Escape:
                    if (dirty)
                    {
                        e.Handled = e.SuppressKeyPress = true;
                        UpdateDisplay();
                    }
                    break;
                case Keys.Enter:
                    DoValidate();
                    break;
            }
        }

        #endregion
    }
}

namespace DevExpress.XtraEditors.Popup
{
    // The drop-down of a lookup: a borderless window with the rows in a list drawn in the visible columns, with the
    // captions above and the row count below as ShowHeader and ShowFooter say. The row under the mouse is highlighted;
    // a click or Enter picks a row; Escape, or a press anywhere outside, closes it.
    public class PopupLookUpEditForm : PopupBaseForm
    {
        private readonly LookUpEdit owner;
        private readonly ListBox list;
        private readonly Panel header;
        private readonly Label footer;
        private List<LookUpColumnInfo> shown = new List<LookUpColumnInfo>();
        private List<int> rowIndexes = new List<int>();
        private int[] widths = new int[0];

        internal PopupLookUpEditForm(LookUpEdit owner) : base(owner)
        {
            this.owner = owner;
            BackColor = SystemColors.ControlDark;
            Padding = new Padding(1);

            list = new ListBox
            {
                DrawMode = DrawMode.OwnerDrawFixed,
                IntegralHeight = false,
                BorderStyle = System.Windows.Forms.BorderStyle.None,
                Dock = DockStyle.Fill
            };
            list.DrawItem += DrawRow;
            list.MouseMove += (s, e) =>
            {
                int index = list.IndexFromPoint(e.Location);
                if (index >= 0 && index != list.SelectedIndex)
                    list.SelectedIndex = index;
            };
            list.MouseUp += (s, e) =>
            {
                if (e.Button != MouseButtons.Left)
                    return;
                int index = list.IndexFromPoint(e.Location);
                if (index >= 0)
                    owner.Pick(rowIndexes[index]);
            };
            list.KeyDown += (s, e) =>
            {
                if (e.KeyData == Keys.Enter)
                {
                    e.Handled = e.SuppressKeyPress = true;
                    PickSelected();
                }
            };
            list.KeyPress += (s, e) =>
            {
                if (e.KeyChar == '\b' || !char.IsControl(e.KeyChar))
                {
                    e.Handled = true;
                    owner.TypeInPopup(e.KeyChar);
                }
            };

            header = new Panel { Dock = DockStyle.Top, Visible = false, BackColor = SystemColors.Control };
            header.Paint += DrawHeader;

            footer = new Label { Dock = DockStyle.Bottom, TextAlign = ContentAlignment.MiddleRight, Visible = false, UseMnemonic = false, BackColor = SystemColors.Control };

            Controls.Add(list);
            Controls.Add(header);
            Controls.Add(footer);
            Resize += (s, e) => FitColumns();
        }

        private RepositoryItemLookUpEdit Properties => owner.Properties;

        internal void Open(string filter)
        {
            AppearanceObject appearance = Properties.AppearanceDropDown;
            Font font = appearance.Options.UseFont ? appearance.Font : owner.Font;
            Font = font;
            list.Font = font;
            list.ItemHeight = font.Height + 4;
            list.BackColor = appearance.Options.UseBackColor && appearance.BackColor.A == 255 ? appearance.BackColor : SystemColors.Window;
            list.ForeColor = appearance.Options.UseForeColor ? appearance.ForeColor : SystemColors.WindowText;
            header.Visible = Properties.ShowHeader;
            header.Height = font.Height + 6;
            footer.Visible = Properties.ShowFooter;
            footer.Height = font.Height + 6;

            Fill(filter);

            // Below the editor, or above it when there is no room below.
            Rectangle work = Screen.FromControl(owner).WorkingArea;
            Point below = owner.PointToScreen(new Point(0, owner.Height));
            Width = Math.Max(owner.Width, shown.Sum(c => c.Width) + SystemInformation.VerticalScrollBarWidth + 2);
            Height = PopupHeight();
            int y = below.Y + Height <= work.Bottom ? below.Y : Math.Max(work.Top, below.Y - owner.Height - Height);
            Location = new Point(Math.Max(work.Left, Math.Min(below.X, work.Right - Width)), y);

            ShowOver(owner.TopLevelControl as Form ?? owner.FindForm());
            list.Focus();
        }

        // Lists the rows, those matching the filter text only when one is given, and selects the first match when
        // filtered, else the value's row.
        internal void Fill(string filter)
        {
            shown = Properties.Columns.Where(c => c.Visible).ToList();
            if (shown.Count == 0)
                shown.Add(new LookUpColumnInfo("", ""));

            List<object> rows = Properties.Rows;
            rowIndexes = new List<int>();
            for (int i = 0; i < rows.Count; i++)
                if (string.IsNullOrEmpty(filter) || Matches(Properties.SearchTextOf(rows[i]), filter))
                    rowIndexes.Add(i);

            list.BeginUpdate();
            try
            {
                list.Items.Clear();
                foreach (int index in rowIndexes)
                    list.Items.Add(index);
            }
            finally
            {
                list.EndUpdate();
            }

            footer.Text = rowIndexes.Count == rows.Count ? rows.Count.ToString(CultureInfo.CurrentCulture)
                : rowIndexes.Count.ToString(CultureInfo.CurrentCulture) + " / " + rows.Count.ToString(CultureInfo.CurrentCulture);

            FocusItem(!string.IsNullOrEmpty(filter) ? 0 : rowIndexes.IndexOf(owner.ItemIndex));
            FitColumns();
        }

        internal void FocusRow(int rowIndex) => FocusItem(rowIndexes.IndexOf(rowIndex));

        private void FocusItem(int itemIndex) => list.SelectedIndex = itemIndex >= 0 && itemIndex < list.Items.Count ? itemIndex : -1;

        private bool Matches(string text, string filter) => Properties.PopupFilterMode == PopupFilterMode.Contains
            ? CultureInfo.CurrentCulture.CompareInfo.IndexOf(text, filter, CompareOptions.IgnoreCase) >= 0
            : text.StartsWith(filter, StringComparison.CurrentCultureIgnoreCase);

        // A column without a field (rows that are plain values) shows the row's text.
        private string Cell(object row, LookUpColumnInfo column) => column.FieldName.Length == 0
            ? Properties.DisplayTextOf(row)
            : RepositoryItemLookUpEdit.Format(Properties.FieldValue(row, column.FieldName));

        private void DrawRow(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= rowIndexes.Count)
                return;
            bool selected = (e.State & DrawItemState.Selected) != 0;
            using (var back = new SolidBrush(selected ? SystemColors.Highlight : list.BackColor))
                e.Graphics.FillRectangle(back, e.Bounds);
            object row = Properties.Rows[rowIndexes[e.Index]];
            Color fore = selected ? SystemColors.HighlightText : list.ForeColor;
            int x = e.Bounds.X;
            for (int c = 0; c < shown.Count && c < widths.Length; c++)
            {
                var cell = new Rectangle(x + 2, e.Bounds.Y, Math.Max(0, widths[c] - 4), e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, Cell(row, shown[c]), list.Font, cell, fore,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                x += widths[c];
            }
        }

        /// <summary>
        /// The header is only drawn: a click on a caption does not sort the rows, unlike
        /// DevExpress, where clicking a column header in the drop-down sorts the list.
        /// </summary>
        private void DrawHeader(object sender, PaintEventArgs e)
        {
            int x = 0;
            for (int c = 0; c < shown.Count && c < widths.Length; c++)
            {
                var cell = new Rectangle(x, 0, widths[c], header.Height);
                ControlPaint.DrawBorder3D(e.Graphics, cell, Border3DStyle.Etched, Border3DSide.Right | Border3DSide.Bottom);
                cell.Inflate(-2, 0);
                TextRenderer.DrawText(e.Graphics, shown[c].Caption, header.Font, cell, SystemColors.ControlText,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                x += widths[c];
            }
        }

        // DropDownRows rows high (fewer when there are fewer rows), plus header, footer and border.
        private int PopupHeight()
        {
            int rows = Math.Max(1, Math.Min(Properties.DropDownRows, list.Items.Count));
            return rows * list.ItemHeight + (header.Visible ? header.Height : 0) + (footer.Visible ? footer.Height : 0) + Padding.Vertical;
        }

        // The visible columns share the width beside the scrollbar in proportion to their widths.
        private void FitColumns()
        {
            int width = list.ClientSize.Width;
            if (width <= 0)
                return;
            int total = Math.Max(1, shown.Sum(c => Math.Max(1, c.Width)));
            widths = new int[shown.Count];
            int left = width;
            for (int i = 0; i < shown.Count; i++)
            {
                widths[i] = i == shown.Count - 1 ? left : width * Math.Max(1, shown[i].Width) / total;
                left -= widths[i];
            }
            list.Invalidate();
            header.Invalidate();
        }

        private void PickSelected()
        {
            if (list.SelectedIndex >= 0)
                owner.Pick(rowIndexes[list.SelectedIndex]);
            else
                owner.AcceptTyped();
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Escape:
                case Keys.Alt | Keys.Up:
                case Keys.F4:
                    Dismiss();
                    return true;
                case Keys.Enter:
                    PickSelected();
                    return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
