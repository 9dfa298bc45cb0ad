/*
 * Wraps a DevExpress BaseEdit that a subclass hands to SetupBase, often one built by NewTedit. Its
 * own flags (ReadOnly, Klik, Info, the colour switches, the border) are turned into the editor's
 * look by Setter, which runs on flag changes and on every repaint of the editor. Values go in and
 * out through ValueObj; the typed properties only convert. Setting ValueObj also records the
 * HasChanges baseline and pushes onto the undo stack. On Load, DataBindingMgt hooks the editor:
 * Enter snapshots OldValueObj, Validating and Validated raise Changing and Changed, and
 * EditValueChanging/Changed raise the per-edit events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace TORVITRA.Core.UI.Ctrls
{
    [Category("TORVITRA"), DefaultEvent("Changed"), ToolboxItem(false)]
    public class DevExUC : UserControl, INotifyPropertyChanging, INotifyPropertyChanged, IKcommonProps
    {
        #region Events & Delegates

        /// <summary>
        /// Raised from Validating/Validated, and only when the value differs from the one captured
        /// on Enter; a Changing handler that sets Cancel makes the control revert to the old value.
        /// </summary>
        [Category("TORVITRA")] public event ChangingEventHandler Changing;
        [Category("TORVITRA")] public event ChangedEventHandler Changed;

        /// <summary>
        /// Raised on every EditValue change, except while UseDataBinding is true and the control
        /// has no DataBindings.
        /// </summary>
        [Category("TORVITRA")] public event ChangingEventHandler ChangingValue;
        [Category("TORVITRA")] public event ChangedEventHandler ChangedValue;

        public delegate void ChangedEventHandler(object sender);
        public delegate void ChangingEventHandler(object sender, CancelEventArgs args);

        /// <summary>
        /// Raised on a double-click of the editor, and only while Klik is true.
        /// </summary>
        [Category("TORVITRA")] public event Action Dklik;

        #endregion

        #region Properties

        /// <summary>
        /// The wrapped editor; it is null until SetupBase runs, and most setters below dereference
        /// it.
        /// </summary>
        internal BaseEdit Ctrl { get; set; }

        /// <summary>
        /// Background for the editable state when neither Klik nor BackColorOn applies; SetupBase
        /// sets it to WhiteSmoke, or to BackColor if BackColorOn is already true.
        /// </summary>
        protected virtual Color BckColor { get; set; }

        /// <summary>
        /// When true, Setter paints the editor with this control's BackColor in both states,
        /// instead of BckColor or the parent form's colour.
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(false)]
        public virtual bool BackColorOn
        {
            get => backColor;
            set
            {
                backColor = value;
                Setter();
            }
        }

        [Category("TORVITRA")]
        [DefaultValue(false)]
        public bool ForeColorOn
        {
            get => foreColorOn;
            set
            {
                foreColorOn = value;
                Setter();
            }
        }

        /// <summary>
        /// Drives the Aquamarin text (read-only) or Aqualight background (editable), the "·· "
        /// tooltip prefix, and whether Dklik fires.
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(false)]
        public virtual bool Klik
        {
            get => klik;
            set
            {
                klik = value;
                Setter();
                SetTip();
            }
        }

        /// <summary>
        /// Gates the Ctrl+Z machinery; while false, Undo_KeyDown returns at once and Undo_Push
        /// stores nothing.
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(false)]
        public virtual bool UndoOn { get; set; }

        /// <summary>
        /// Besides Ctrl.ReadOnly, Setter then hides DateEdit/LookUpEdit buttons, drops the tab stop
        /// and turns off CausesValidation.
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(false)]
        public virtual bool ReadOnly
        {
            get => readOnly;
            set
            {
                readOnly = value;
                Setter();
            }
        }

        /// <summary>
        /// Read only in Setter's read-only branch, and only when Klik is false (NavajoWhite text).
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(false)]
        public virtual bool Info { get; set; }

        /// <summary>
        /// Assigning does not rerun Setter, so a new value shows at the editor's next paint; it is
        /// ignored in design mode.
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(true)]
        public virtual bool VisBorder
        {
            get => visBorder;
            set => visBorder = value;
        }


        /// <summary>
        /// Maps Left→Near, Center→Center, Right→Far; any other value keeps the current alignment.
        /// Setter copies it to the read-only, disabled and focused appearances.
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(HorizontalAlignment.Left)]
        public virtual HorizontalAlignment Align
        {
            get => align;
            set
            {
                align = value;

                Ctrl.Properties.Appearance.TextOptions.HAlignment = align switch
                {
                    HorizontalAlignment.Left => DevExpress.Utils.HorzAlignment.Near,
                    HorizontalAlignment.Center => DevExpress.Utils.HorzAlignment.Center,
                    HorizontalAlignment.Right => DevExpress.Utils.HorzAlignment.Far,
                    _ => Ctrl.Properties.Appearance.TextOptions.HAlignment
                };

            }
        }

        /// <summary>
        /// Before SetupBase the getter reports FontTools.Franklin; the setter needs Ctrl.
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(typeof(Font), "Franklin Gothic Medium, 11.25pt, style=Regular")]
        public Font FontSet
        {
            get => Ctrl != null ? Ctrl.Properties.Appearance.Font : FontTools.Franklin;
            set => Ctrl.Properties.Appearance.Font = value;
        }

        /// <summary>
        /// When true, DataBindingMgt hooks nothing on Load. No change events fire and OldValueObj
        /// is never updated.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CutomDataBinding { get; set; }

        /// <summary>
        /// When false, assigning null to ValueObj is dropped without error; SetupBase turns it on.
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(true)]
        public virtual bool AllowNull { get; set; }

        /// <summary>
        /// With Klik on, the title is shown prefixed by "·· " only when TipTitle.vs() holds;
        /// otherwise it is empty.
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(null)]
        public string TipTitle
        {
            get => tipTitle;
            set
            {
                tipTitle = value;
                SetTip();
            }
        }

        /// <summary>
        /// With Klik on, the text is shown only when TipText.vs() holds and TipTitle.vs() does not,
        /// so a title suppresses it.
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(null)]
        public string TipText
        {
            get => tipText;
            set
            {
                tipText = value;
                SetTip();
            }
        }

        /// <summary>
        /// Hides the base property: it always reports None and discards assignments; SetupBase sets
        /// base.AutoScaleMode directly.
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(AutoScaleMode.None)]
        public AutoScaleMode AutoScaleMode
        {
            get => AutoScaleMode.None;
            #pragma warning disable CA1822
            set
            #pragma warning restore CA1822
            {
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnterToNextCtrl
        {
            get => Ctrl.EnterMoveNextControl;
            set => Ctrl.EnterMoveNextControl = value;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected bool IsCombobox { get; set; }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ValueAsStr => ValueObj.ToStrViaObj();

        /// <summary>
        /// The getter yields EditValue unless EditValue.ToStrViaObj() is null, in which case it
        /// yields null, as it does while Ctrl is null. The setter writes the editor first, then
        /// records the HasChanges baseline and the undo entry, so both see the stored value.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ValueObj
        {
            get => Ctrl?.EditValue?.ToStrViaObj() != null ? Ctrl.EditValue : null;
            set
            {
                if (!AllowNull && value == null)
                    return;
                Ctrl.EditValue = value;
                HasChanges_NewValue(value);
                Undo_Push(value);
            }
        }

        /// <summary>
        /// Snapshot taken when the editor is entered and refreshed after each Validated that saw a
        /// change; the Old* views convert it.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object OldValueObj { get; private set; }

        /// <summary>
        /// Assigning stores the string itself as EditValue, not a converted value.
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(null)]
        public virtual string Value
        {
            get => ValueObj.ToStrViaObj();
            set => ValueObj = value;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string OldValue => OldValueObj.ToStrViaObj();

        /// <summary>
        /// Each typed getter converts ValueObj with an extension helper; each setter stores the
        /// typed value boxed, going through the same null, HasChanges and undo handling.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ValueBool
        {
            get => ValueObj.ToBool();
            set => ValueObj = value;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool OldValueBool => OldValueObj.ToBool();

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public byte ValueByte
        {
            get => ValueObj.ToByte();
            set => ValueObj = value;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public byte? ValueByteN
        {
            get => ValueObj.ToByteN();
            set => ValueObj = value;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public short ValueShort
        {
            get => ValueObj.ToShort();
            set => ValueObj = value;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public short? ValueShortN
        {
            get => ValueObj.ToShortN();
            set => ValueObj = value;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ValueInt
        {
            get => ValueObj.ToInt();
            set => ValueObj = value;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int? ValueIntN
        {
            get => ValueObj.ToIntN();
            set => ValueObj = value;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int OldValueInt => OldValueObj.ToInt();

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int? OldValueIntN => OldValueObj.ToIntN();

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal ValueDec
        {
            get => ValueObj.ToDec();
            set => ValueObj = value;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal? ValueDecN
        {
            get => ValueObj.ToDecN();
            set => ValueObj = value;
        }

        /// <summary>
        /// When true, ChangingValue/ChangedValue stay silent until the control has at least one
        /// data binding.
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(true)]
        public bool UseDataBinding { get; set; } = true;

        #endregion

        #region Backing Fields

        /// <summary>
        /// Holds values pushed by the ValueObj setter and by Return/Space/Delete; Ctrl+Z pops the
        /// latest one.
        /// </summary>
        private readonly Stack<object> UndoList = new();
        private bool backColor;
        private bool foreColorOn;
        private bool readOnly;
        private bool klik;
        private bool visBorder;
        private bool IsTextEdit;
        private string tipTitle;
        private string tipText;
        private HorizontalAlignment align;
        private TextEdit CtrlAsTextEdit;
        /// <summary>
        /// ufk marks that ufv, the value present before undo tracking began, has been captured;
        /// Ctrl+Z restores ufv when the stack is empty.
        /// </summary>
        private bool ufk;
        /// <summary>
        /// Set while undo itself writes ValueObj, so the restored value is not pushed straight
        /// back.
        /// </summary>
        private bool uoff;
        private object ufv;
        /// <summary>
        /// Whether a HasChanges baseline is armed, and the value HasChanges compares against.
        /// </summary>
        private bool hc_1st_val_exist;
        private object hc_1st_val;
        private IContainer components;

        #endregion


        protected DevExUC()
        {
            InitializeComponent();
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>
        /// Subclasses call this once with their editor. Ctrl is assigned first because the property
        /// setters that follow dereference it.
        /// </summary>
        protected void SetupBase(BaseEdit ctrl)
        {
            DoubleBuffered = true;

            SuspendLayout();

            Ctrl = ctrl;

            IsTextEdit = Ctrl is TextEdit;
            if (IsTextEdit)
                CtrlAsTextEdit = (TextEdit)Ctrl;

            AllowNull = true;
            EnterToNextCtrl = true;

            Ctrl.Properties.Appearance.Font = FontTools.Franklin;
            base.AutoScaleMode = AutoScaleMode.None;
            AutoScaleMode = AutoScaleMode.None;
            Align = HorizontalAlignment.Left;
            // Evaluated once, here; later flag changes are handled by Setter without recomputing
            // BckColor.
            BckColor = BackColorOn ? BackColor : Color.WhiteSmoke;
            Ctrl.BackColor = BckColor;
            ctrl.Properties.Appearance.BorderColor = Color.Silver;

            VisBorder = true;

            // Re-applies the appearance on every repaint, which is how VisBorder and parent-form
            // colours catch up.
            Ctrl.Paint += (s, e) =>
            {
                Setter();
            };

            Ctrl.DoubleClick += (s, e) =>
            {
                if (Klik)
                    Dklik?.Invoke();
            };
            // Hooking waits for Load so that CutomDataBinding, set after construction, is already
            // known.
            Load += (sender, args) => { DataBindingMgt(); };

            // Undo and first-keystroke tracking exist only for TextEdit-based editors.
            if (IsTextEdit) Ctrl.KeyDown += Undo_KeyDown;
            if (IsTextEdit) Ctrl.KeyPress += HasChanges_KeyPress;

            ResumeLayout();
        }

        /// <summary>
        /// For a field over a TextEdit (Ktxt, Klab): the editor, named Tedit, filling the field, which takes the name
        /// and size given; on backColor when given, out of the tab order unless tabStop. The field then calls
        /// SetupBase with it.
        /// </summary>
        protected TextEdit NewTedit(string name, Size size, Color? backColor = null, bool tabStop = true)
        {
            var tedit = new TextEdit();
            ((ISupportInitialize)tedit.Properties).BeginInit();
            SuspendLayout();
            tedit.Dock = DockStyle.Fill;
            tedit.Location = new Point(0, 0);
            tedit.Name = "Tedit";
            if (backColor != null)
            {
                tedit.Properties.Appearance.BackColor = backColor.Value;
                tedit.Properties.Appearance.Options.UseBackColor = true;
            }
            tedit.Properties.Appearance.Options.UseFont = true;
            tedit.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            tedit.Size = size;
            tedit.TabIndex = 0;
            if (!tabStop)
                tedit.TabStop = false;
            Controls.Add(tedit);
            Name = name;
            Size = size;
            ((ISupportInitialize)tedit.Properties).EndInit();
            ResumeLayout(false);
            return tedit;
        }

        public void SelectToStart(bool focus = true)
        {
            if (focus)
                CtrlAsTextEdit.Focus();
            // Moves the caret only when the editor is a TextEdit.
            if (IsTextEdit)
                CtrlAsTextEdit.SelectionStart = 0;
        }

        public void SelectToEnd(bool focus = true)
        {
            if (focus)
                CtrlAsTextEdit.Focus();
            // Puts the caret after the last character, e.g. text "abc" gives SelectionStart 3.
            if (IsTextEdit)
                CtrlAsTextEdit.SelectionStart = CtrlAsTextEdit.Text.Length;
        }

        /// <summary>
        /// Rebuilds the editor's state from the flags. Read-only text colour goes Klik, then Info,
        /// then ForeColorOn, then WhiteSmoke. Its background is BackColor if BackColorOn, else the
        /// parent form's colour, else Transparent. Editable text uses ForeColor or
        /// ColorsTools.ComonFont; the background goes Klik, then BackColorOn, then BckColor.
        /// </summary>
        private void Setter()
        {
            SuspendLayout();

            Ctrl.Properties.AppearanceReadOnly.TextOptions.HAlignment = Ctrl.Properties.Appearance.TextOptions.HAlignment;
            Ctrl.Properties.AppearanceDisabled.TextOptions.HAlignment = Ctrl.Properties.Appearance.TextOptions.HAlignment;
            Ctrl.Properties.AppearanceFocused.TextOptions.HAlignment = Ctrl.Properties.Appearance.TextOptions.HAlignment;

            Ctrl.Properties.AllowFocused = false;

            Ctrl.ReadOnly = ReadOnly;

            ReadOnly_ByCtrls();

            // Under WinForms rules, focusing a read-only editor then does not trigger validation
            // of the control being left.
            Ctrl.CausesValidation = !ReadOnly;

            if (!DesignMode)
                Ctrl.BorderStyle = VisBorder ? DevExpress.XtraEditors.Controls.BorderStyles.Simple : DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

            if (ReadOnly)
            {
                TabStop = false;

                Ctrl.ForeColor = Klik ? ColorsTools.Aquamarin : Info ? Color.NavajoWhite : ForeColorOn ? ForeColor : Color.WhiteSmoke;

                Ctrl.BackColor = BackColorOn ? BackColor : ParentForm?.BackColor ?? Color.Transparent;
                ResumeLayout();
                return;
            }

            Ctrl.ForeColor = ForeColorOn ? ForeColor : ColorsTools.ComonFont;
            
            Ctrl.BackColor = Klik ? ColorsTools.Aqualight : BackColorOn ? BackColor : BckColor;

            ResumeLayout();
        }

        /// <summary>
        /// Only DateEdit and LookUpEdit get extra handling. Buttons are only ever hidden here, so
        /// clearing ReadOnly later leaves them hidden and keeps the Standard text style.
        /// </summary>
        private void ReadOnly_ByCtrls()
        {
            switch (Ctrl)
            {
                case DateEdit de:
                    ButtonsMgt(de.Properties.Buttons, ReadOnly);
                    if (ReadOnly) de.Properties.TextEditStyle = TextEditStyles.Standard;
                    break;
                case LookUpEdit le:
                    ButtonsMgt(le.Properties.Buttons, ReadOnly);
                    if (ReadOnly) le.Properties.TextEditStyle = TextEditStyles.Standard;
                    break;
            }
        }

        private static void ButtonsMgt(EditorButtonCollection buttons, bool isReadOnly)
        {
            foreach (EditorButton b in buttons)
                if (isReadOnly) b.Visible = false;
        }

        /// <summary>
        /// Called when Klik, TipTitle or TipText changes; with Klik off both strings pass through
        /// unchanged.
        /// </summary>
        private void SetTip()
        {
            if (Klik)
            {
                Ctrl.ToolTipTitle = (TipTitle.vs()) ? "·· " + TipTitle : "";
                Ctrl.ToolTip = (TipText.vs() && !TipTitle.vs()) ? "·· " + TipText : "";
            }
            else
            {
                Ctrl.ToolTipTitle = TipTitle;
                Ctrl.ToolTip = TipText;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ControlSource
        {
            get => ValueObj;
            set => ValueObj = value;
        }

        #region INotify Interface

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanging(string propertyName)
        {
            PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises the same PropertyChanging event, with the same argument shape, as
        /// OnPropertyChanging.
        /// </summary>
        protected void OnPropertyChangingValue(string propertyName)
        {
            PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
        }

        /// <summary>
        /// Raises the same PropertyChanged event as OnPropertyChanged.
        /// </summary>
        protected void OnPropertyChangedValue(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region INotify Holders

        /// <summary>
        /// Runs once per Load. InvalidValue is set to ExceptionMode.Ignore so the editor takes no
        /// error action on bad input.
        /// </summary>
        private void DataBindingMgt()
        {
            if (CutomDataBinding) return;
            Ctrl.InvalidValue += (s, a) =>
            {
                a.ExceptionMode = ExceptionMode.Ignore;
            };
            Ctrl.EditValueChanging += (s, a) =>
            {
                if (UseDataBinding && DataBindings.Count == 0) return;
                OnPropertyChangingValue(nameof(ControlSource));
                ChangingValue?.Invoke(s, a);
            };
            Ctrl.EditValueChanged += (s, a) =>
            {
                if (UseDataBinding && DataBindings.Count == 0) return;
                OnPropertyChangedValue(nameof(ControlSource));
                ChangedValue?.Invoke(s);
            };
            Ctrl.Enter += (s, a) =>
            {
                OldValueObj = ValueObj;
            };
            // Example: the editor is entered holding 5 and the user types 7. If a Changing handler
            // cancels, Cancel is cleared so focus can still leave, and the value goes back to 5.
            // Validated then sees 5 equal to OldValueObj and raises nothing.
            Ctrl.Validating += (s, a) =>
            {
                if (ValueObj.ObjIsEqual(OldValueObj)) return;
                OnPropertyChanging(nameof(ControlSource));
                Changing?.Invoke(s, a);
                if (!a.Cancel) return;
                a.Cancel = false;
                ValueObj = OldValueObj;
            };
            // Moving OldValueObj forward after Changed makes the next edit compare against the
            // committed value.
            Ctrl.Validated += (s, a) =>
            {
                if (ValueObj.ObjIsEqual(OldValueObj)) return;
                OnPropertyChanged(nameof(ControlSource));
                Changed?.Invoke(s);
                OldValueObj = ValueObj;
            };
        }

        #endregion

        #region Undo

        /// <summary>
        /// Pushes happen on KeyDown, before the key edits the text. Example: with text "ab", Space
        /// pushes "ab" and then shows "ab "; Ctrl+Z pops and restores "ab". Typing other characters
        /// pushes nothing.
        /// </summary>
        private void Undo_KeyDown(object sender, KeyEventArgs e)
        {
            if (!UndoOn) return;
            Undo_1stVal();
            switch (e.KeyCode)
            {
                case Keys.Return:
                case Keys.Space:
                case Keys.Delete:
                    Undo_Push(Value);
                    break;
                // Handled stops the editor's own Ctrl+Z; an empty stack falls back to the first
                // captured value, with uoff set so that restore is not pushed.
                case Keys.Z when e.Control:
                    e.Handled = true;
                    if (UndoList.Count > 0)
                    {
                        Undo_Pop();
                        SelectToEnd(false);
                    }
                    else
                    {
                        uoff = true;
                        ValueObj = ufv;
                        uoff = false;
                        SelectToEnd(false);
                    }
                    break;
            }
        }

        /// <summary>
        /// Captures only on the first call; nothing shown here clears ufk, so ufv stays fixed for
        /// the control's lifetime.
        /// </summary>
        private void Undo_1stVal()
        {
            if (ufk) return;
            ufk = true;
            ufv = ValueObj;
        }

        private void Undo_Push(object v)
        {
            if (!UndoOn || uoff) return;
            Undo_1stVal();
            UndoList.Push(v);
        }

        /// <summary>
        /// uoff brackets the write so the ValueObj setter does not push the popped value again.
        /// </summary>
        private void Undo_Pop()
        {
            uoff = true;
            ValueObj = UndoList.Pop();
            uoff = false;
        }

        #endregion

        #region HasChanges Holders

        /// <summary>
        /// True only after a baseline is armed and the current ValueObj differs under object !=,
        /// which compares references.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool HasChanges => hc_1st_val_exist && hc_1st_val != ValueObj;

        /// <summary>
        /// Disarms tracking and stores the current value as the baseline. A later keypress re-arms
        /// it without replacing that baseline.
        /// </summary>
        public virtual void HasChanges_Reset()
        {
            hc_1st_val_exist = false;
            hc_1st_val = ValueObj;
        }

        /// <summary>
        /// Arms tracking on the first keypress, keeping whatever baseline is already stored.
        /// </summary>
        private void HasChanges_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (hc_1st_val_exist) return;
            hc_1st_val_exist = true;
        }

        /// <summary>
        /// Only the first value recorded after a reset counts; values for which nvs() holds are
        /// skipped while nothing is armed.
        /// </summary>
        private void HasChanges_NewValue(object v)
        {
            if (hc_1st_val_exist) return;
            if (!hc_1st_val_exist && v.nvs()) return;
            hc_1st_val_exist = true;
            hc_1st_val = v;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Only creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
