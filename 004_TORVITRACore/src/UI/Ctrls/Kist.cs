/*
 * Wraps a DevExpress list box in a user control that tracks a selected value, turns each selection
 * change into a cancellable change cycle and draws an optional top rule line. Most value, index
 * and tooltip members pass through to a DevExList helper built around the list box. The list box's
 * Enter handler records the value on entry, Validating compares it with the current value and may
 * restore it, and Validated publishes the change and records the new baseline. Layout members
 * recompute the list box position whenever border or top-line settings change.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORVITRA.Core.UI.Ctrls {
   [Category("TORVITRA"), ToolboxItem(true)]
   [DefaultEvent("Dklik")]
   public class Kist : UserControl, INotifyPropertyChanging, INotifyPropertyChanged {
      #region Props, 
      /// <summary>
      /// Raised after a double-click, once validation has run, so subscribers see the committed
      /// value.
      /// </summary>
      [Category("TORVITRA")]
      public event System.Action Dklik;
      public object C1 { set => bx.C1 = value; }
      public object C2 { set => bx.C2 = value; }
      public object C2Dict { set => bx.C2Dict = value; }
      public object C2Tupl { set => bx.C2Tupl = value; }
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public string ValueMember => Lbox.ValueMember;
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public string DisplayMember => Lbox.DisplayMember;
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public int Index { get => bx.Index; set => bx.Index = value; }
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public int Count => Lbox.ItemCount;
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public int Count2 => (Lbox.DataSource as IList)?.Count ?? 0;
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public object ValueObj { get => bx.Value; set => bx.Value = value; }
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public string Value { get => (ValueObj as string) ?? ""; set => ValueObj = value; }
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public int ValueInt { get => ToX.ToInt(ValueObj); set => ValueObj = value; }
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public short ValueShort { get => ToX.ToShort(ValueObj); set => ValueObj = value; }
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public byte ValueByte { get => ToX.ToByte(ValueObj); set => ValueObj = value; }
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public object OldValueObj { get; private set; }
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public string OldValue => (OldValueObj as string) ?? "";
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public int OldValueInt => ToX.ToInt(OldValueObj);
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public short OldValueShort => ToX.ToShort(OldValueObj);
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public byte OldValueByte => ToX.ToByte(OldValueObj);
      bool showTopLine;
      [Category("TORVITRA"), DefaultValue(false)]
      public bool ShowTopLine {
         get => showTopLine;
         set {
            showTopLine = value;
            // The rule line depends on this setting and on ShowBorders, so both setters recompute
            // the layout.
            Set_Verticals();
         }
      }
      [Category("TORVITRA"), DefaultValue(true)]
      public bool ShowBorders {
         get => bx.ShowBorder;
         set {
            // bx must exist before this setter runs, which is why the constructor sets ShowBorders
            // only after building bx.
            bx.ShowBorder = value;
            Set_Verticals();
         }
      }
      bool asDklik;
      [Category("TORVITRA"), DefaultValue(false)]
      public bool AsDklik {
         get => asDklik;
         set {
            asDklik = value;
            Lbox.ForeColor = AsDklik ? ColorsTools.Aquamarin : ColorsTools.Wsmoke;
         }
      }
      [Category("TORVITRA"), DefaultValue(false)]
      public bool DeselectOnOutOfFocus { get; set; }
      [Category("TORVITRA"), DefaultValue("")]
      public string TipTxtHead { get => bx.TipTxtHead; set => bx.TipTxtHead = value; }
      [Category("TORVITRA"), DefaultValue("")]
      public string TipTxtBody { get => bx.TipTxtBody; set => bx.TipTxtBody = value; }
      [Category("TORVITRA"), DefaultValue("")]
      public string TipTxtFoot { get => bx.TipTxtFoot; set => bx.TipTxtFoot = value; }
      [Category("TORVITRA"), DefaultValue(typeof(AutoScaleMode), "None")]
      public new AutoScaleMode AutoScaleMode { get => AutoScaleMode.None; set { } }
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public new bool TabStop { get => false; set { } }
      #endregion Props

      #region Methods
      /// <summary>
      /// Returns the item object at the index, not its value member; compare GetItemsValuesList,
      /// which reads item values.
      /// </summary>
      public object GetAllItemsValues(int index) => Lbox.GetItem(index);

      /// <summary>
      /// Converts each item's value member to t with AnyToAny and collects them in list order.
      /// </summary>
      public IEnumerable<t> GetItemsValuesList<t>() {
         List<t> lt = [];
         for (int i = 0; i < Lbox.ItemCount; i++)
            lt.Add(Lbox.GetItemValue(i).AnyToAny<object, t>());
         return lt;
      }
      /// <summary>
      /// Joins item values converted to string; the separator defaults to "," with no space, while
      /// GetItemsText defaults to ", ".
      /// </summary>
      public string GetItemsValues(string sep = ",") => ToX.ToStrs(GetItemsValuesList<string>(), sep);

      public object GetAllItemsText(int index) => Lbox.GetItemText(index);

      public IEnumerable<string> GetItemsTextList() {
         List<string> lt = [];
         for (int i = 0; i < Count; i++)
            lt.Add(Lbox.GetItemText(i));
         return lt;
      }
      public string GetItemsText(string sep = ", ") => ToX.ToStrs(GetItemsTextList(), sep);

      public override void Refresh() {
         // Refreshes the helper before the control itself repaints.
         bx.Refresh();
         base.Refresh();
      }

      #region Events
      /// <summary>
      /// Receives the list box's Validating arguments; a handler that sets Cancel makes the control
      /// restore the old value.
      /// </summary>
      public delegate void ChangingEventHandler(object sender, CancelEventArgs args);
      [Category("TORVITRA")]
      public event ChangingEventHandler Changing;

      public delegate void ChangedEventHandler(object sender);
      [Category("TORVITRA")]
      public event ChangedEventHandler Changed;
      #endregion Events

      readonly DevExList bx;
      public Kist() {
         InitializeComponent();
         base.AutoScaleMode = AutoScaleMode.None;
         AutoScaleMode = AutoScaleMode.None;
         // Built after InitializeComponent so Lbox already exists when handed to the helper.
         bx = new DevExList(this, Lbox) {
            ShowSelection = true,
         };
         ShowBorders = true;
         Lbox.ItemHeight = 22;
         Lbox.UseDisabledStatePainter = false;
         Lbox.ShowFocusRect = false;
         Lbox.IncrementalSearch = true;
         Lbox.HighlightedItemStyle = HighlightStyle.Default;
         Lbox.BorderStyle = BorderStyles.NoBorder;
         Lbox.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         Lbox.LookAndFeel.UseDefaultLookAndFeel = false;
         // Runs while CutomDataBinding still holds its false initializer, so the handlers are
         // attached at construction.
         DataBindingMgt();
      }
      #endregion

      #region IBoundControl
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public bool CutomDataBinding { get; set; } = false;
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Bindable(true)]
      public object ControlSource { get => ValueObj; set => ValueObj = value; }
      #endregion

      #region INotify..
      public event PropertyChangingEventHandler PropertyChanging;
      public event PropertyChangedEventHandler PropertyChanged;
      protected void OnPropertyChanging(string propertyName) => PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
      protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
      #endregion

      private void DataBindingMgt() {
         if (CutomDataBinding)
            return;
         // Selection changes, Enter presses and double-clicks each request validation, so a new
         // selection is checked and published without waiting for focus to leave.
         Lbox.SelectedIndexChanged += (s, e) => Validate();
         bx.EnterPressed += (s) => Validate();
         Lbox.DoubleClick += (s, e) => {
            Validate();
            Dklik?.Invoke();
         };
         // Handlers for Lbox.Enter were also attached in InitializeComponent, which runs first.
         Lbox.Enter += (s, a) => OldValueObj = ValueObj;
         Lbox.Validating += (s, a) => {
            // No change since entry means no events and no rollback.
            if (ValueObj.ObjIsEqual(OldValueObj))
               return;

            OnPropertyChanging("ControlSource");
            Changing?.Invoke(s, a);
            // An uncanceled change continues to Validated.
            if (!a.Cancel)
               return;
            // The cancel flag is cleared so focus can still move, and the value is reverted
            // instead; with the value back at OldValueObj, Validated then finds no change and
            // stays silent.
            a.Cancel = false;
            ValueObj = OldValueObj;
         };
         Lbox.Validated += (s, a) => {
            if (ValueObj.ObjIsEqual(OldValueObj))
               return;

            // Sender passed to Changed is the list box, not this control.
            OnPropertyChanged("ControlSource");
            Changed?.Invoke(s);

            // Moving the baseline makes a second validation with no new selection a no-op.
            OldValueObj = ValueObj;
         }; // VALIDATION FROM Lbox.Validaing - Lbox.Validated
      }

      private void Set_Verticals() {
         // The line shows only with ShowTopLine on and ShowBorders off.
         L1.Visible = ShowTopLine && !ShowBorders;
         Set_LS();
      }
      private void Set_LS() {
         Lbox.BeginUpdate();
         // Reserves a 9-pixel band above the list when the line shows; for a 356x356 control the
         // list box moves to (0, 9) with size 356x347, otherwise (0, 0) and 356x356.
         int h = L1.Visible ? 9 : 0;
         Lbox.Location = new System.Drawing.Point(0, h);
         Lbox.Size = new System.Drawing.Size(Size.Width, Size.Height - h);
         Lbox.EndUpdate();
         Refresh();
      }

      void Lbox_Enter(object sender, System.EventArgs e) {
         // With DeselectOnOutOfFocus on, the list selects one item while focused and switches to
         // SelectionMode.None on leave.
         if (DeselectOnOutOfFocus)
            Lbox.SelectionMode = SelectionMode.One;
      }
      void Lbox_Leave(object sender, System.EventArgs e) {
         if (DeselectOnOutOfFocus)
            Lbox.SelectionMode = SelectionMode.None;
      }

      #region desigenr
      /// <summary>
      /// Designer-owned container; Dispose releases it only when disposing is true.
      /// </summary>
      private System.ComponentModel.IContainer components;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         Lbox = new DevExpress.XtraEditors.ListBoxControl();
         L1 = new System.Windows.Forms.Label();
         ((System.ComponentModel.ISupportInitialize)Lbox).BeginInit();
         SuspendLayout();
         // 
         // Lbox
         // 
         Lbox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
         Lbox.Appearance.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 161);
         Lbox.Appearance.ForeColor = System.Drawing.Color.WhiteSmoke;
         Lbox.Appearance.Options.UseFont = true;
         Lbox.Appearance.Options.UseForeColor = true;
         Lbox.Location = new System.Drawing.Point(0, 0);
         Lbox.Name = "Lbox";
         Lbox.Size = new System.Drawing.Size(356, 356);
         Lbox.TabIndex = 0;
         Lbox.Enter += Lbox_Enter;
         Lbox.Leave += Lbox_Leave;
         // 
         // L1
         // 
         L1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
         L1.BackColor = System.Drawing.Color.Silver;
         L1.Location = new System.Drawing.Point(0, 0);
         L1.Name = "L1";
         L1.Size = new System.Drawing.Size(356, 1);
         L1.TabIndex = 0;
         L1.Visible = true;
         // 
         // Kist
         // 
         Controls.Add(L1);
         Controls.Add(Lbox);
         Name = "Kist";
         Size = new System.Drawing.Size(356, 356);
         ((System.ComponentModel.ISupportInitialize)Lbox).EndInit();
         ResumeLayout(false);
      }
      #endregion
      #endregion

      /// <summary>
      /// Inner list box that supplies items, selection and the focus and validation events the
      /// change cycle listens to.
      /// </summary>
      private DevExpress.XtraEditors.ListBoxControl Lbox;
      /// <summary>
      /// One-pixel silver rule drawn across the top; Set_Verticals controls its visibility.
      /// </summary>
      private System.Windows.Forms.Label L1;
   }
}
