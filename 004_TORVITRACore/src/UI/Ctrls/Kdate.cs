/*
 * Wraps a DevExpress DateEdit as a date picker that exposes the base class's stored value as a
 * DateTime, a nullable DateTime or text, along with the previous value. IsEdit and AllowNull
 * forward to the editor's text style and null input settings. When the calendar popup closes, the
 * editor is validated first and CaledarClosed is raised after that.
 */
#nullable disable
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORVITRA.Core.UI.Ctrls
{
    /// <inheritdoc />
    /// <summary>
    /// 일시용 닷엑스
    /// </summary>
    [ToolboxItem(true)]
    public sealed class Kdate : DevExUC
    {
        [Category("TORVITRA")]
        public event Action CaledarClosed;
        private IContainer components = null;
        private DateEdit Dedit;

        /// <summary>
        /// 값 date
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(typeof(DateTime), "")]
        public DateTime ValueDate
        {
            // ToDate does the conversion; callers that must tell an empty value apart use the
            // nullable ValueDateN below.
            get { return ValueObj.ToDate(); }
            set { ValueObj = value; }
        }

        /// <summary>
        /// 값
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(typeof(DateTime), null)]
        public DateTime? ValueDateN
        {
            get { return ValueObj.ToDateN(); }
            set { ValueObj = value; }
        }

        /// <summary>
        /// 값 date
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime OldValueDate => OldValueObj.ToDate();

        /// <summary>
        /// null 값
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime? OldValueDateN => OldValueObj.ToDateN();
        private bool isEdit = false;

        /// <summary>
        /// Edit용 False면 txt로 설정 됨
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(false)]
        public bool IsEdit
        {
            get { return isEdit; }
            set
            {
                isEdit = value;
                // With IsEdit false the text box is hidden, so a date can only be picked from the
                // calendar.
                Dedit.Properties.TextEditStyle = IsEdit ? TextEditStyles.Standard : TextEditStyles.HideTextEditor;
            }
        }

        /// <summary>
        /// null 허용과 높이 때문에 override(true)
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(true)]
        public override bool AllowNull
        {
            get => base.AllowNull;
            set
            {
                base.AllowNull = value;
                // Keeps the editor's null input setting in step with the base class's AllowNull.
                Dedit.Properties.AllowNullInput = AllowNull ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            }
        }

        /// <summary>
        /// 값 string
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(null)]
        public override string Value
        {
            // Returns the stored value as text, for example a DateTime set
            // through ValueDate.
            get { return ValueObj?.ToString(); }
            set { ValueObj = value; }
        }

        /// <summary>
        /// 일시 생성자
        /// </summary>
        public Kdate()
        {
            // The editor must exist before SetupBase receives it.
            InitializeComponent();
            SetupBase(Dedit);
        }

        /// <summary>
        /// edit창 후 제대로 변경됐다는 것을 알림
        /// </summary>
        private void Dedit_Properties_Closed(object sender, ClosedEventArgs e)
        {
            // Validating before raising CaledarClosed lets handlers read the date just picked
            // rather than the previous one.
            Dedit.DoValidate();
            CaledarClosed?.Invoke();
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
        /// Creates the DateEdit docked to fill the control, adds Combo buttons to the editor and to
        /// its time part, and hooks the popup Closed handler.
        /// </summary>
        private void InitializeComponent()
        {
            Dedit = new DateEdit();
            ((ISupportInitialize)Dedit.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)Dedit.Properties).BeginInit();
            SuspendLayout();

            Dedit.Dock = DockStyle.Fill;
            Dedit.EditValue = null;
            Dedit.Location = new Point(0, 0);
            Dedit.Name = "Dedit";
            Dedit.Properties.Appearance.BackColor = Color.WhiteSmoke;
            Dedit.Properties.Appearance.Options.UseBackColor = true;
            Dedit.Properties.Appearance.Options.UseFont = true;
            Dedit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            Dedit.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            Dedit.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            Dedit.Properties.Closed += Dedit_Properties_Closed;
            Dedit.Size = new Size(110, 26);
            Dedit.TabIndex = 0;

            Controls.Add(Dedit);
            Name = "Kdate";
            Size = new Size(110, 26);
            ((ISupportInitialize)Dedit.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)Dedit.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
