/*
 * Wraps a DevExpress checked list box in a user control with an optional toolbar of five image
 * buttons (check all, uncheck all, invert, reset, accept) and thin label lines that act as
 * borders. Data comes in through C1, C2 or C3chk, which hand the source to the bx helper, and the
 * current value is read and written through bx.Value. The Show* properties call Set_* methods that
 * switch button visibility, move the buttons and resize the list below the toolbar. Entering the
 * list records OldValueObj, and each check change forces a validation that can roll back to that
 * value. CheckAll, UnCheckAll and Invert set MassUpd so the click filter lets their changes
 * through.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using TORVITRA.Core.ABC;
using TORVITRA.Core.UI.BaseForms;

namespace TORVITRA.Core.UI.Ctrls {
  [Category("TORVITRA")]
  [ToolboxItem(true)]
  [DefaultEvent("Accept")]
  public partial class KistCk : UserControl, INotifyPropertyChanging, INotifyPropertyChanged {
    /// <summary>
    /// Changing gets the Validating arguments. Setting Cancel rolls ValueObj back to the value
    /// recorded on Enter, and focus can still leave.
    /// </summary>
    public delegate void ChangingEventHandler(object sender, CancelEventArgs args); [Category("TORVITRA")] public event ChangingEventHandler? Changing;
    public delegate void ChangedEventHandler(object sender); [Category("TORVITRA")] public event ChangedEventHandler? Changed;
    public event Action? Accept;
    public event Action? Closed;

    /// <summary>
    /// C1 and C2 store the source in bx and bind it. The reset button picks which of C1, C2 or
    /// C3chk to reassign from bx.ColumnsCount.
    /// </summary>
    public object? C1 { set { bx.C1 = value; bx.DataSource = value; } }
    public object? C2 { set { bx.C2 = value; bx.DataSource = value; } }
    /// <summary>
    /// Maps bx.Columns entries 0, 1 and 2 to the value, check and display members, so bx.Columns
    /// needs at least three entries after the source is assigned.
    /// </summary>
    public object? C3chk { set { bx.C3chk = value; bx.DataSource = value; Lbox.ValueMember = bx.Columns[0]; Lbox.CheckMember = bx.Columns[1]; Lbox.DisplayMember = bx.Columns[2]; } }
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public string? ValueMember => Lbox.ValueMember;
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public string? CheckMember => Lbox.CheckMember;
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public string? DisplayMember => Lbox.DisplayMember;
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public int Index { get => bx.Index; set => bx.Index = value; }
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public int Count => Lbox.ItemCount;
    /// <summary>
    /// Count is the number of rows in the list. Count2 counts the bound source only when it is an
    /// IList; any other source gives 0.
    /// </summary>
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public int Count2 => Lbox.DataSource is System.Collections.IList li ? li.Count : 0;
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public int ChkCount => Lbox.CheckedItemsCount;

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public object? ValueObj { get => bx.Value; set => bx.Value = value; }
    /// <summary>
    /// Returns "" whenever the stored value is not a string, for example an int id. The numeric
    /// variants convert through ToX instead.
    /// </summary>
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public string Value { get => ValueObj as string ?? ""; set => ValueObj = value; }
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public int ValueInt { get => ToX.ToInt(ValueObj); set => ValueObj = value; }
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public short ValueShort { get => ToX.ToShort(ValueObj); set => ValueObj = value; }
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public byte ValueByte { get => ToX.ToByte(ValueObj); set => ValueObj = value; }

    /// <summary>
    /// Set on Enter and again after each successful Validated. It is the value restored when a
    /// Changing handler cancels.
    /// </summary>
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public object? OldValueObj { get; private set; }
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public string OldValue => OldValueObj as string ?? "";
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public int OldValueInt => ToX.ToInt(OldValueObj);
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public short OldValueShort => ToX.ToShort(OldValueObj);
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public byte OldValueByte => ToX.ToByte(OldValueObj);

    /// <summary>
    /// Backs VisDef, which shows K4 directly, without checking ShowUtils.
    /// </summary>
    bool visDef;

    /// <summary>
    /// ShowUtils is the master switch for the toolbar: each button is visible only when ShowUtils
    /// and its own Show* flag are both true, and changing ShowUtils reruns the whole layout.
    /// </summary>
    [Category("TORVITRA"), DefaultValue(false)] public bool ShowUtils { get => showUtils; set { showUtils = value; Set_Utils(); } }
    [Category("TORVITRA"), DefaultValue(false)] public bool ShowSelectAll { get => showSelectAll; set { showSelectAll = value; Set_SelectAll(); } }
    bool showUtils, showSelectAll;
    [Category("TORVITRA"), DefaultValue(false)] public bool ShowDeselectAll { get => showDeselectAll; set { showDeselectAll = value; Set_DeselectAll(); } }
    [Category("TORVITRA"), DefaultValue(false)] public bool ShowInvert { get => showInvert; set { showInvert = value; Set_Invert(); } }
    [Category("TORVITRA"), DefaultValue(false)] public bool ShowReset { get => showReset; set { showReset = value; Set_Reset(); } }
    [Category("TORVITRA"), DefaultValue(false)] public bool ShowAccept { get => showAccept; set { showAccept = value; Set_Accept(); } }
    [Category("TORVITRA"), DefaultValue(false)] public bool ShowTopLine { get => showTopLine; set { showTopLine = value; Set_Verticals(); } }
    [Category("TORVITRA"), DefaultValue(false)] public bool ShowMidLine { get => showMidLine; set { showMidLine = value; Set_Verticals(); } }
    [Category("TORVITRA"), DefaultValue(false)] public bool ShowBorders { get => bx.ShowBorder; set { bx.ShowBorder = value; Set_Borders(); } }
    [Category("TORVITRA"), DefaultValue(false)] public bool ShowSelection { get => bx.ShowSelection; set { bx.ShowSelection = value; } }
    /// <summary>
    /// When true, a mouse click toggles an item only if it lands inside the check box glyph (see
    /// LboxOnItemChecking).
    /// </summary>
    [Category("TORVITRA"), DefaultValue(true)] public bool ChkBoxOnly { get; set; } = true;
    /// <summary>
    /// Read each time the list asks whether an item is enabled, so every item is disabled while
    /// this is true.
    /// </summary>
    [Category("TORVITRA"), DefaultValue(false)] public bool IsLock { get; set; }
    bool showAccept, showReset, showInvert, showDeselectAll, showTopLine, showMidLine;

    [Category("TORVITRA"), DefaultValue(false)] public bool VisDef { get => visDef; set { visDef = value; K4.Visible = VisDef; } }

    [Category("TORVITRA"), DefaultValue("")] public string TipTxtHead { get => bx.TipTxtHead; set => bx.TipTxtHead = value; }
    [Category("TORVITRA"), DefaultValue("")] public string TipTxtBody { get => bx.TipTxtBody; set => bx.TipTxtBody = value; }
    [Category("TORVITRA"), DefaultValue("")] public string TipTxtFoot { get => bx.TipTxtFoot; set => bx.TipTxtFoot = value; }

    /// <summary>
    /// Hides the base property. The getter always reports None and the setter ignores its value, so
    /// the fixed pixel offsets in Set_Borders and Set_LS keep their meaning.
    /// </summary>
    [DefaultValue(typeof(AutoScaleMode), "None")] public new AutoScaleMode AutoScaleMode { get => AutoScaleMode.None; set { } }

    [Category("TORVITRA"), DefaultValue(true)] public bool DeselectOnOutOfFocus { get; set; } = true;
    /// <summary>
    /// After Accept, the parent form is closed only when it is an F01.
    /// </summary>
    [Category("TORVITRA"), DefaultValue(true)] public bool CloseOnKlikOk { get; set; } = true;

    public KistCk() {
      InitializeComponent();

      base.AutoScaleMode = AutoScaleMode.None;
      // Only base.AutoScaleMode has an effect; the hidden property's setter ignores the value.
      AutoScaleMode = AutoScaleMode.None;

      // Must follow InitializeComponent, because the helper needs the Lbox instance created there.
      bx = new DevExList(this, Lbox);

      K1.Tip1 = TxtTools.CheckAllTxt; K1.Click += (s, e) => CheckAll();
      K2.Tip1 = TxtTools.UncheckAllTxt; K2.Click += (s, e) => UnCheckAll();
      K3.Tip1 = TxtTools.InvertTxt; K3.Click += (s, e) => Invert();
      // Reset assigns null and then the same source again through the setter that matches the
      // column count, so the binding is rebuilt from the source. Column counts other than 1, 2 or
      // 3 do nothing.
      K4.Tip1 = TxtTools.UndoChangesTxt; K4.Click += (s, e) => { var ds = bx.DataSource; switch (bx.ColumnsCount) { case 1: C1 = null; C1 = ds; break; case 2: C2 = null; C2 = ds; break; case 3: C3chk = null; C3chk = ds; break; } };
      K5.Tip1 = TxtTools.AcceptTxt;
      // Accept runs first, then the optional close, and Closed is raised in either case.
      K5.Click += (s, e) => {
        Accept?.Invoke();
        if (CloseOnKlikOk && ParentForm is F01 frm)
          frm.Close();
        Closed?.Invoke();
      };

      // A single click toggles an item; LboxOnItemChecking can still cancel that toggle.
      Lbox.CheckOnClick = true;
      Lbox.ItemHeight = 22;
      Lbox.UseDisabledStatePainter = false;
      Lbox.ShowFocusRect = false;
      Lbox.IncrementalSearch = true;
      Lbox.HighlightedItemStyle = HighlightStyle.Default;
      Lbox.BorderStyle = BorderStyles.NoBorder;
      Lbox.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      Lbox.LookAndFeel.UseDefaultLookAndFeel = false;
      Lbox.CheckStyle = CheckStyles.Default;
      Lbox.GetItemEnabled += (s, e) => { if (IsLock) e.Enabled = false; };
      Lbox.ItemChecking += LboxOnItemChecking;

      DataBindingMgt();
    }

    /// <summary>
    /// The early return only matters if CutomDataBinding is true when this runs. In the constructor
    /// it is still false, so the handlers are always attached, and each one checks the flag again
    /// when it fires.
    /// </summary>
    void DataBindingMgt() {
      if (CutomDataBinding)
        return;

      // A check change, or Enter pressed through bx, forces validation at once instead of waiting
      // for focus to leave.
      Lbox.ItemCheck += (sender, args) => { if (!CutomDataBinding) Validate(); };
      bx.EnterPressed += (s) => { if (!CutomDataBinding) Validate(); };
      Lbox.Enter += (s, a) => { if (!CutomDataBinding) OldValueObj = ValueObj; };
      // PropertyChanging and then Changing run first. On cancel, Cancel is cleared so focus is not
      // trapped, and the old value is restored.
      Lbox.Validating += (s, a) => { if (CutomDataBinding) return; OnPropertyChanging("ControlSource"); Changing?.Invoke(s, a); if (a.Cancel) { a.Cancel = false; ValueObj = OldValueObj; } };
      // After notifying listeners, the new value becomes the baseline for the next cancel.
      Lbox.Validated += (s, a) => { if (CutomDataBinding) return; OnPropertyChanged("ControlSource"); Changed?.Invoke(s); OldValueObj = ValueObj; };
    }

    /// <summary>
    /// Hit-tests the current cursor position against the item under it. For example, with
    /// ChkBoxOnly on, a click on an item's text falls outside CheckArgs.Bounds and the check is
    /// cancelled. If no checked item lies under the cursor, nothing is cancelled.
    /// </summary>
    private void LboxOnItemChecking(object? sender, ItemCheckingEventArgs e) {
      if (MassUpd || !ChkBoxOnly) return;
      var clb = sender as CheckedListBoxControl;
      if (clb == null) return;
      var point = clb.PointToClient(MousePosition);
      if (clb.GetViewInfo() is CheckedListBoxViewInfo vi) {
        if (vi.GetItemInfoByPoint(point) is CheckedListBoxViewInfo.CheckedItemInfo item)
          e.Cancel = !item.CheckArgs.Bounds.Contains(point);
      }
    }

    /// <summary>
    /// Always reports false, and assignments are ignored.
    /// </summary>
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public new bool TabStop { get => false; set { } }

    readonly DevExList bx;
    public object? RecByIdx(int idx) => Lbox.GetItem(idx);
    public object? StrByIdx(int idx) => Lbox.GetItemText(idx);
    /// <summary>
    /// Scans the rows in order and compares each value, converted by ToIntN, with id. It returns
    /// the first match's text, or "" when none matches.
    /// </summary>
    public string StrById(int id) {
      for (int i = 0; i < Count; i++)
        if (ToX.ToIntN(Lbox.GetItemValue(i)) == id)
          return Lbox.GetItemText(i);
      return "";
    }
    /// <summary>
    /// Reads CheckedItems from 0 to ChkCount-1 and converts each with AnyToAny. orderBy sorts with
    /// T's default comparer.
    /// </summary>
    public System.Collections.Generic.List<T> ToIDsList<T>(bool orderBy = false) {
      var lst = new System.Collections.Generic.List<T>();
      for (int i = 0; i < ChkCount; i++)
        lst.Add(ToX.AnyToAny<object, T>(Lbox.CheckedItems[i]));
      if (!orderBy) return lst;
      return lst.OrderBy(x=>x).ToList();
    }
    /// <summary>
    /// With T as string, sorting is by text. Entries "9" and "10" sort to "10,9".
    /// </summary>
    public string ToIDsStrs(string sep = ",", bool orderBy = false) => ToX.ToStrs(ToIDsList<string>(orderBy), sep);
    /// <summary>
    /// Collects the display text of each checked row by scanning every row, not CheckedItems.
    /// </summary>
    public System.Collections.Generic.List<string> ToStrList(bool orderBy = false) {
      var lst = new System.Collections.Generic.List<string>();
      for (int i = 0; i < Count; i++)
        if (Lbox.GetItemChecked(i)) lst.Add(Lbox.GetItemText(i));
      if (!orderBy) return lst;
      return lst.OrderBy(x=>x).ToList();
    }
    public string ToStrs(string sep = ", ", bool orderBy = false) => ToX.ToStrs(ToStrList(orderBy), sep);
    public void SetChkValue(int index, bool value) => Lbox.SetItemChecked(index, value);

    /// <summary>
    /// True only during CheckAll, UnCheckAll and Invert, so LboxOnItemChecking does not cancel
    /// these changes based on wherever the mouse happens to be.
    /// </summary>
    bool MassUpd;
    public void CheckAll() { MassUpdBef(); Lbox.CheckAll(); MassUpdAft(); }
    public void UnCheckAll() { MassUpdBef(); Lbox.UnCheckAll(); MassUpdAft(); }
    /// <summary>
    /// Sets each row to the opposite of its current state, one row at a time.
    /// </summary>
    public void Invert() { MassUpdBef(); for (int i = 0; i < Lbox.ItemCount; i++) Lbox.SetItemChecked(i, !Lbox.GetItemChecked(i)); MassUpdAft(); }
    void MassUpdBef() { Lbox.BeginUpdate(); MassUpd = true; Lbox.EndUpdate(); }
    void MassUpdAft() { Lbox.BeginUpdate(); MassUpd = false; Lbox.EndUpdate(); }

    public override void Refresh() { bx.Refresh(); base.Refresh(); }

    void Set_SelectAll() => K1.Visible = ShowUtils && ShowSelectAll;
    void Set_DeselectAll() => K2.Visible = ShowUtils && ShowDeselectAll;
    void Set_Invert() => K3.Visible = ShowUtils && ShowInvert;
    void Set_Reset() => K4.Visible = ShowUtils && ShowReset;
    void Set_Accept() => K5.Visible = ShowUtils && ShowAccept;
    /// <summary>
    /// Set_Borders(false) skips the list layout, and the following Set_Verticals() does it once.
    /// Button visibility is then recomputed.
    /// </summary>
    void Set_Utils() { Set_Borders(false); Set_Verticals(); Set_SelectAll(); Set_DeselectAll(); Set_Invert(); Set_Reset(); Set_Accept(); }
    /// <summary>
    /// Side lines L2 and L3 need both borders and utils. With borders: ldrw 0, ldrh 8, buttons at x
    /// 8, 38, 68, 98 and Width-36. Without borders: ldrw 8, ldrh 6, buttons at x 0, 30, 60, 90 and
    /// Width-28.
    /// </summary>
    void Set_Borders(bool setLS = true) { bool ldr = ShowBorders && ShowUtils; L2.Visible = ldr; L3.Visible = ldr; int ldrw = ShowBorders ? 0 : 8; int ldrh = ShowBorders ? 8 : 3 + 3; K1.Location = new System.Drawing.Point(2 + 6 - ldrw, ldrh); K2.Location = new System.Drawing.Point(30 + 8 - ldrw, ldrh); K3.Location = new System.Drawing.Point(60 + 8 - ldrw, ldrh); K4.Location = new System.Drawing.Point(88 + 10 - ldrw, ldrh); K5.Location = new System.Drawing.Point(Size.Width - 36 + ldrw, ldrh); Set_Verticals(setLS); }
    /// <summary>
    /// The top line shows for either the top line or borders. The mid line (y 35) shows only with
    /// utils and without borders.
    /// </summary>
    void Set_Verticals(bool setLS = true) { L1.Visible = ShowTopLine || ShowBorders; L4.Visible = ShowMidLine && ShowUtils && !ShowBorders; if (setLS) Set_LS(); }
    /// <summary>
    /// top is 39 below the toolbar, 5 for a top line, otherwise 0. The size stretches to the
    /// control's edges: a 356x396 control with utils and no borders gets the list at (-3,39), sized
    /// 359x357.
    /// </summary>
    void Set_LS() { Lbox.BeginUpdate(); int left = ShowBorders ? 0 : -3; int top = ShowUtils ? 39 : ShowTopLine ? 5 : 0; Lbox.Location = new System.Drawing.Point(left, top); Lbox.Size = new System.Drawing.Size(Size.Width - left, Size.Height - top); Lbox.EndUpdate(); Refresh(); }

    /// <summary>
    /// ShowSelection off gives no selection. ShowSelection on with DeselectOnOutOfFocus on gives
    /// single selection. ShowSelection on with DeselectOnOutOfFocus off leaves the mode as it was.
    /// </summary>
    void Lbox_Enter(object sender, System.EventArgs e) { if (ShowSelection) { if (DeselectOnOutOfFocus) { Lbox.SelectionMode = System.Windows.Forms.SelectionMode.One; } } else Lbox.SelectionMode = System.Windows.Forms.SelectionMode.None; }
    void Lbox_Leave(object sender, System.EventArgs e) { if (DeselectOnOutOfFocus) Lbox.SelectionMode = SelectionMode.None; }

    protected override void Dispose(bool disposing) { if (disposing && components != null) { components.Dispose(); } base.Dispose(disposing); }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public bool CutomDataBinding { get; set; }
    /// <summary>
    /// Bindable alias of ValueObj. Its name matches the "ControlSource" string used in the change
    /// notifications.
    /// </summary>
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(true)]
    public object? ControlSource { get => ValueObj; set => ValueObj = value; }
    public event PropertyChangingEventHandler? PropertyChanging;
    public event PropertyChangedEventHandler? PropertyChanged;
    protected void OnPropertyChanging(string propertyName) => PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
    protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
  }
}
