/*
 * Wraps a DevExpress LookUpEdit as a combo box whose list comes from one of several setters (C1L,
 * C1, C2, C3S1, C3S2, C3S3). Each of these setters assigns DataSource and clears the value when
 * the source is null; otherwise it rebuilds the columns through PopulateColumns and chooses which
 * column is hidden, shown and searched. The selected value flows through the base class's ValueObj
 * under the names Value and ValueStr. PopulateColumns and RowsLimit both call SetDropDownRows,
 * which sizes the dropdown from a row count that C1L caches or that is worked out from the kind of
 * data source. Other properties forward their settings to the editor's Properties, and editor
 * events become the Closed and Bklick events or are handled here for clearing, the mouse wheel,
 * new entries and popup width.
 */
#nullable disable
using DevExpress.Data.Linq.Helpers;
using DevExpress.Utils;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORVITRA.Core.UI.Ctrls
{
    /// <inheritdoc />
    /// <summary>
    /// 콤보용 닷엑스
    /// </summary>
    [Category("TORVITRA")]
    [DefaultEvent("Changed")]
    [ToolboxItem(true)]
    public class Kcmb : DevExUC
    {
        /// <summary>
        /// Default and fallback number of visible dropdown rows, used when no RowsLimit is set or
        /// when the row count cannot be determined.
        /// </summary>
        private const byte DefDropDownRows = 9;
        [Category("TORVITRA")]
        public event Action Closed;
        [Category("TORVITRA")]
        public event Action Bklick;
        /// <summary>
        /// Clear button; the constructor's SetAllowNull(true) call adds it to the editor once, and
        /// afterwards only its visibility follows AllowNull.
        /// </summary>
        private readonly EditorButton eb = new EditorButton(ButtonPredefines.Delete);
        private int? rowsLimit = null;
        private bool allowNull = false;
        private bool filterModeContains = false;
        private bool showFooter = false;
        /// <summary>
        /// Row count cached by C1L, because none of the cases in Count recognizes its ordered
        /// sequence; once set, it takes precedence over the data source in Count.
        /// </summary>
        private int? count = null;
        /// <summary>
        /// Guards AddButton so that at most one extra button is added per control.
        /// </summary>
        private bool buttonAdded = false;
        private IContainer components = null;
        protected Klab Solo;
        protected LookUpEdit Cedit;

        /// <summary>
        /// DataSource
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource
        {
            get { return Cedit.Properties.DataSource; }
            set { Cedit.Properties.DataSource = value; }
        }

        /// <summary>
        /// Columns
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LookUpColumnInfoCollection Columns => Cedit.Properties.Columns;

        /// <summary>
        /// ValueMember
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ValueMember
        {
            get { return Cedit.Properties.ValueMember; }
            set { Cedit.Properties.ValueMember = value; }
        }

        /// <summary>
        /// DisplayMember
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DisplayMember
        {
            get { return Cedit.Properties.DisplayMember; }
            set { Cedit.Properties.DisplayMember = value; }
        }

        /// <summary>
        /// 콤보 보이는 행수 최대
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(null)]
        public int? RowsLimit
        {
            get { return rowsLimit; }
            set
            {
                rowsLimit = value;
                // Recomputes the dropdown rows at once so a new limit applies to the current data,
                // e.g. a limit of 5 with 12 known rows gives 5 visible rows.
                SetDropDownRows();
            }
        }

        /// <summary>
        /// 클릭해서 선택 가능?(default)
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(false)]
        public override bool Klik
        {
            get { return base.Klik; }
            set
            {
                base.Klik = value;
                Cedit.Properties.AppearanceDropDown.BackColor = Ctrl.BackColor;
                // When Klik is true a single click opens the list, otherwise a double click is
                // needed; until this setter runs, the constructor's ShowDropDown.Never applies.
                Cedit.Properties.ShowDropDown = Klik ? ShowDropDown.SingleClick : ShowDropDown.DoubleClick;
            }
        }

        /// <summary>
        /// 콤보에서 Info는 사용안함
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Info
        {
            // Always reports false and ignores assignments, so Info has no effect on this control.
            get { return false; }
            set { }
        }

        /// <summary>
        /// 마우스 휠 이벤트 활성
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(false)]
        public virtual bool MouseWheelActive { get; set; } = false;

        /// <summary>
        /// 수정값 추가 가능?(!AllowTextEditor, acceptNewValue: false시 추가 불가)
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(false)]
        public virtual bool AcceptNewValue { get; set; } = false;
        private bool allowTextEditor = true;

        /// <summary>
        /// 텍스트 에디터 가능
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(true)]
        public virtual bool AllowTextEditor
        {
            get { return allowTextEditor; }
            set
            {
                allowTextEditor = value;
                // HideTextEditor stops typing, so values can only be picked from the list; it also
                // turns off C1L's blank first entry and the additions made by OnNewValue.
                Cedit.Properties.TextEditStyle = allowTextEditor
                    ? TextEditStyles.Standard
                    : TextEditStyles.HideTextEditor;
            }
        }

        /// <summary>
        /// null 허용(스타일에서 clear 버튼 추가됨)
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(false)]
        public bool AllowNull
        {
            get { return allowNull; }
            set
            {
                allowNull = value;
                SetAllowNull();
            }
        }

        /// <summary>
        /// 필터 방식 섞기(포함된 것만 찾기)
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(false)]
        public bool FilterModeContains
        {
            get { return filterModeContains; }
            set
            {
                filterModeContains = value;
                // Contains matches typed text anywhere in an item, while StartsWith matches only
                // at its start.
                Cedit.Properties.PopupFilterMode = filterModeContains
                    ? PopupFilterMode.Contains
                    : PopupFilterMode.StartsWith;
            }
        }

        /// <summary>
        /// 밑에 행수 보이는 라인(기본 false)
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(false)]
        public bool ShowFooter
        {
            get { return showFooter; }
            set
            {
                showFooter = value;
                Cedit.Properties.ShowFooter = showFooter;
            }
        }

        /// <summary>
        /// 읽기전용(select만 제한)
        /// </summary>
        public override bool ReadOnly
        {
            get { return base.ReadOnly; }
            set
            {
                base.ReadOnly = value;
                // When read-only is cleared, every Combo-kind button is made visible again;
                // setting read-only changes nothing here beyond the base class.
                if (!value)
                {
                    ShowComboButton();
                }
            }
        }

        /// <summary>
        /// 값 object
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Value
        {
            // Value and ValueStr both read and write the base class's ValueObj through the private
            // hiding property below; ValueStr converts on read and stores the string itself on
            // write.
            get { return ValueObj; }
            set { ValueObj = value; }
        }

        /// <summary>
        /// 값 str
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ValueStr
        {
            get { return ValueObj.ToStrViaObj(); }
            set { ValueObj = value; }
        }

        /// <summary>
        /// 값 object(상속용)
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private new object ValueObj { get => base.ValueObj; set => base.ValueObj = value; }

        /// <summary>
        /// Column 직접 가져가기(1부터)
        /// </summary>
        /// <param name="colNo"></param>
        /// <returns></returns>
        public string Column(int colNo)
        {
            // Column numbers are 1-based; zero, negative or too-large numbers and an empty column
            // list return an empty string instead of throwing.
            if (colNo < 1 || ColumnsCount == 0 || colNo > ColumnsCount)
            {
                return "";
            }

            // Reads that column's field from the row at the editor's current ItemIndex, so the
            // result follows the selected item.
            return Cedit.Properties.GetDataSourceValue(Columns[colNo - 1].FieldName, Cedit.ItemIndex).ToStrViaObj();
        }

        /// <summary>
        /// Column count
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ColumnsCount => Columns.Count;

        /// <summary>
        /// Count
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private int? Count
        {
            get
            {
                // A count cached by C1L wins over inspecting the data source.
                if (count.HasValue)
                {
                    return count.Value;
                }

                // A null source or an unmatched type such as a plain IEnumerable yields null, and
                // SetDropDownRows then keeps its default; an IQueryable is counted by running
                // Count on it.
                switch (DataSource)
                {
                    case IQueryable q:
                        return q.Count();

                    case DataTable d:
                        return d.Rows.Count;

                    case ICollection c:
                        return c.Count;
                }

                return null;
            }
        }

        /// <summary>
        /// 콤보 popup 레이어 보기
        /// </summary>
        public void ShowPopup()
        {
            Cedit.ShowPopup();
        }

        /// <summary>
        /// 빈 칸 한칸 추가(List C1)
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<string> C1L
        {
            set
            {
                if (AllowTextEditor)
                {
                    // A null placeholder goes first so the list offers an empty choice; the
                    // default string ordering puts null before any string, so it stays at the top
                    // after sorting.
                    List<string> l = new List<string> { null };
                    l.AddRange(value);
                    DataSource = l.OrderBy(x => x);
                    // Caches the count, blank entry included, before PopulateColumns runs, because
                    // Count cannot measure the sorted sequence; e.g. three strings give a count of
                    // 4 and 4 dropdown rows.
                    count = l.Count;
                }
                else
                {
                    // Without a text editor the list is used as given, unsorted and without a
                    // blank entry.
                    DataSource = value;
                }

                if (DataSource == null)
                {
                    Value = null;
                }
                else
                {
                    PopulateColumns();
                }
            }
        }

        /// <summary>
        /// 기본(List C1)
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object C1
        {
            // Uses the object as given; PopulateColumns builds the columns, and no value or
            // display member is chosen here.
            set
            {
                DataSource = value;

                if (DataSource == null)
                {
                    Value = null;
                }
                else
                {
                    PopulateColumns();
                }
            }
        }

        /// <summary>
        /// 기본(DataSource C2)
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object C2
        {
            get => DataSource;
            // Expects a key column and a display column: the first is hidden and used as the
            // value, the second is shown and searched, and the footer is then turned off through
            // ShowFooter.
            set
            {
                DataSource = value;

                if (DataSource == null)
                {
                    Value = null;
                }
                else if (PopulateColumns())
                {
                    Columns[0].Visible = false;
                    ValueMember = Columns[0].FieldName;
                    DisplayMember = Columns[1].FieldName;
                    Cedit.Properties.AutoSearchColumnIndex = 1;

                    ShowFooter = false;
                }
            }
        }

        /// <summary>
        /// 기본(DataSource C3S1)
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object C3S1
        {
            // Three-column layout where only the third column is shown; the first column supplies
            // the value and typing autocompletes.
            set
            {
                DataSource = value;

                if (DataSource == null)
                {
                    Value = null;
                }
                else if (PopulateColumns())
                {
                    Columns[0].Visible = false;
                    Columns[1].Visible = false;
                    ValueMember = Columns[0].FieldName;
                    DisplayMember = Columns[2].FieldName;
                    Cedit.Properties.SearchMode = SearchMode.AutoComplete;
                    Cedit.Properties.AutoSearchColumnIndex = 2;
                }
            }
        }

        /// <summary>
        /// 기본(DataSource C3S2)
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object C3S2
        {
            // Like C3S1, but the second column stays visible and serves as the display text.
            set
            {
                DataSource = value;

                if (DataSource == null)
                {
                    Value = null;
                }
                else if (PopulateColumns())
                {
                    Columns[0].Visible = false;
                    Columns[1].Visible = true;
                    ValueMember = Columns[0].FieldName;
                    DisplayMember = Columns[1].FieldName;
                    Cedit.Properties.SearchMode = SearchMode.AutoComplete;
                    Cedit.Properties.AutoSearchColumnIndex = 2;
                }
            }
        }

        /// <summary>
        /// 기본(DataSource C3S3)
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object C3S3
        {
            // Keeps the second column visible, takes the first as the value and the third as
            // display text, with autocomplete enabled.
            set
            {
                DataSource = value;

                if (DataSource == null)
                {
                    Value = null;
                }
                else if (PopulateColumns())
                {
                    Columns[0].Visible = false;
                    Columns[1].Visible = true;
                    ValueMember = Columns[0].FieldName;
                    DisplayMember = Columns[2].FieldName;
                    Cedit.Properties.SearchMode = SearchMode.AutoComplete;
                    Cedit.Properties.AutoSearchColumnIndex = 3;
                }
            }
        }

        /// <summary>
        /// 팝업 창 넓이를 기본 컨트롤러와 동일하도록
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(true)]
        public bool PopupWidthSameCtrlWidth { get; set; } = true;

        /// <summary>
        /// 콤보 생성자
        /// </summary>
        public Kcmb()
        {
            // InitializeComponent creates the child editors, so the event wiring below must come
            // after it.
            InitializeComponent();
            Cedit.MouseWheel += OnMouseWheel;
            Cedit.ProcessNewValue += OnNewValue;
            // Raises this control's Closed event each time the lookup popup closes.
            Cedit.Properties.Closed += (_, _) => Closed?.Invoke();
            Cedit.Properties.Popup += PropertiesOnPopup;

            // Starting defaults: typing allowed, no header, footer or shadow, and an empty display
            // for a null value.
            Cedit.Properties.TextEditStyle = TextEditStyles.Standard;
            Cedit.Properties.ImmediatePopup = false;
            Cedit.Properties.NullText = "";
            Cedit.Properties.SearchMode = SearchMode.AutoFilter;
            Cedit.Properties.ShowDropDown = ShowDropDown.Never; // Klick 기능 아래 참고
            Cedit.Properties.ShowFooter = false;
            Cedit.Properties.ShowHeader = false;
            Cedit.Properties.ShowPopupShadow = false;
            IsCombobox = true;

            // The only call that passes onInit true, so the clear button and its click handler are
            // attached exactly once.
            SetAllowNull(true);
            SetupBase(Cedit);
        }

        /// <summary>
        /// 무조건 콤보버튼 보이게
        /// </summary>
        private void ShowComboButton()
        {
            // Changes only Combo-kind buttons; the Delete-kind clear button keeps the visibility
            // set by AllowNull.
            foreach (EditorButton b in Cedit.Properties.Buttons)
            {
                if (b.Kind == ButtonPredefines.Combo)
                {
                    b.Visible = true;
                }
            }
        }

        /// <summary>
        /// 콤보 내에 버튼 추가(중복불가능)
        /// </summary>
        /// <param name="toolTip"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        public bool AddButton(string toolTip = "", ButtonPredefines style = ButtonPredefines.Combo)
        {
            // A second call changes nothing and returns false, whatever style or tooltip it
            // passes.
            if (buttonAdded)
            {
                return false;
            }
            buttonAdded = true;
            // Each call creates a separate button; its click raises Bklick and does not change the
            // value.
            EditorButton eb = new EditorButton(style);
            eb.ToolTip = toolTip;
            eb.Click += (_, _) => Bklick?.Invoke();
            Cedit.Properties.Buttons.Add(eb);
            return true;
        }

        /// <summary>
        /// width를 (;)로 주어 씀(ident:x)
        /// </summary>
        /// <param name="widths"></param>
        public void ColumnWidths(string widths)
        {
            // Splits the text on ";" and passes each piece, numbered from 1, to ColumnWidth, which
            // ignores pieces beyond the column count.
            for (int i = 1; i <= widths.CountArgs(";"); i++)
            {
                ColumnWidth(i, widths.GetArg(i, ";", true, true).ToInt());
            }
        }

        /// <summary>
        /// 특정 칼럼 넓이 설정(ident:0)
        /// </summary>
        /// <param name="colNo"></param>
        /// <param name="width"></param>
        public void ColumnWidth(int colNo, int width)
        {
            // Uses the same 1-based range check as Column; out-of-range numbers are skipped
            // without an error.
            if (colNo < 1 || ColumnsCount == 0 || colNo > ColumnsCount)
            {
                return;
            }
            Columns[colNo - 1].Width = width;
        }

        private void OnMouseWheel(object sender, MouseEventArgs a)
        {
            // Marking the wheel event handled suppresses the editor's own wheel processing, so by
            // default scrolling over the combo does not change the selection.
            DXMouseEventArgs args = DXMouseEventArgs.GetMouseArgs(a);
            args.Handled = !MouseWheelActive;
        }

        /// <summary>
        /// element가 1 이상 갯수인지 확인
        /// </summary>
        /// <returns></returns>
        private bool PopulateColumns()
        {
            // Builds the editor's columns from the current data source and returns whether any
            // were created; the C2 and C3 setters index Columns only when this returns true.
            Cedit.SuspendLayout();
            // Makes the editor's properties ready before columns are generated from the data
            // source.
            Cedit.Properties.ForceInitialize();
            Cedit.Properties.PopulateColumns();
            // Resizing happens here so that every data source setter gets it.
            SetDropDownRows();
            Cedit.ResumeLayout();

            return Columns.Any();
        }

        /// <summary>
        /// 콤보 행 갯수
        /// </summary>
        private void SetDropDownRows()
        {
            // Skipped in the designer, so DropDownRows there stays at whatever value was last set.
            if (DesignMode)
            {
                return;
            }

            // Worked cases: an unknown count gives 9; a count of 4 with no limit gives 4; 30 rows
            // with RowsLimit 15 give 15; 3 rows with RowsLimit 15 give 3. A limit can therefore
            // exceed the default of 9.
            int id = DefDropDownRows;
            if (Count.HasValue)
            {
                if (RowsLimit.HasValue)
                {
                    id = Count.Value > RowsLimit.Value ? RowsLimit.Value : Count.Value;
                }
                else
                {
                    id = Count.Value > DefDropDownRows ? DefDropDownRows : Count.Value;
                }
            }

            Cedit.Properties.DropDownRows = id;
        }

        /// <summary>
        /// null 허용 표시
        /// </summary>
        private void SetAllowNull(bool onInit = false)
        {
            // Runs on every AllowNull change to sync null input and the clear button's visibility;
            // only the constructor passes onInit true and goes on to attach the button.
            Cedit.Properties.AllowNullInput = AllowNull ? DefaultBoolean.True : DefaultBoolean.False;
            eb.Visible = AllowNull;
            if (!onInit)
            {
                return;
            }

            Cedit.Properties.Buttons.Add(eb);
            // A click on any Delete-kind button clears the value by setting EditValue to null.
            Cedit.ButtonClick += (_, e) =>
            {
                if (e.Button.Kind == ButtonPredefines.Delete)
                {
                    Cedit.EditValue = null;
                }
            };
        }

        /// <summary>
        /// 입력한 값 추가가능(AllowTextEditor 불러가능할때만 가능)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNewValue(object sender, ProcessNewValueEventArgs e)
        {
            // Adds only when new values are accepted, typing is allowed, a source exists and it
            // has a single column, as with a plain string list.
            if (!AcceptNewValue || !AllowTextEditor || DataSource == null || ColumnsCount != 1)
            {
                return;
            }

            string newValue = e.DisplayValue.ToStrViaObj();
            // Reads the current items back as strings, appends the typed text and re-sorts, so the
            // new entry takes its sorted place in a new sequence.
            List<string> l = ((IEnumerable)DataSource).Cast<string>().ToList();
            l.Add(newValue);
            DataSource = l.OrderBy(i => i);
            // Showing the text and setting Handled tells the editor that the entry was processed,
            // so the editor does not reject the unknown value.
            Cedit.Text = newValue;
            e.Handled = true;
        }

        /// <summary>
        /// popupForm의 창 넓이 수정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void PropertiesOnPopup(object sender, EventArgs eventArgs)
        {
            if (!PopupWidthSameCtrlWidth)
            {
                return;
            } //문제가 있다면 false로

            // Runs each time the popup opens and sets the lookup popup form to the editor's
            // current width.
            if (((IPopupControl)Cedit).PopupWindow is PopupLookUpEditForm { } p)
            {
                p.Width = Cedit.Width;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the label Solo and the lookup editor, both docked to fill the control, and gives
        /// the editor its fonts, back color and a Combo button, all between BeginInit and EndInit.
        /// </summary>
        private void InitializeComponent()
        {
            Solo = new Klab();
            Cedit = new LookUpEdit();
            ((ISupportInitialize)Cedit.Properties).BeginInit();
            SuspendLayout();

            Solo.Dock = DockStyle.Fill;
            Solo.Location = new Point(0, 0);
            Solo.Name = "Solo";
            Solo.Size = new Size(240, 26);
            Solo.TabIndex = 0;

            Cedit.Dock = DockStyle.Fill;
            Cedit.Location = new Point(0, 0);
            Cedit.Name = "Cedit";
            Cedit.Properties.Appearance.BackColor = Color.WhiteSmoke;
            Cedit.Properties.Appearance.Font = new Font("Franklin Gothic Medium", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 161);
            Cedit.Properties.Appearance.Options.UseBackColor = true;
            Cedit.Properties.Appearance.Options.UseFont = true;
            Cedit.Properties.AppearanceDropDown.Font = new Font("Franklin Gothic Medium", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 161);
            Cedit.Properties.AppearanceDropDown.Options.UseBackColor = true;
            Cedit.Properties.AppearanceDropDown.Options.UseFont = true;
            Cedit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            Cedit.Size = new Size(240, 26);
            Cedit.TabIndex = 1;

            Controls.Add(Cedit);
            Controls.Add(Solo);
            Name = "Kcmb";
            Size = new Size(240, 26);
            ((ISupportInitialize)Cedit.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
