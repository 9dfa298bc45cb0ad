/*
 * Numeric text box built on Ktxt's Tedit editor, holding a nullable decimal through ValueDecN and
 * formatting it with a DevExpress mask. Digits and ShowThousandSseparator each rebuild the display
 * format and mask through MakeFrmt. Optional minimum and maximum limits are enforced by a single
 * Changing handler, which SetEvent attaches at most once from either the Load event or SetLimits.
 * The handler asks Msgs to check the value and cancels the change when the check fails.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TORVITRA.Core.Generics;
using TORVITRA.Core.UI.Auxiliaries;

namespace TORVITRA.Core.UI.Ctrls
{
    [Category("TORVITRA")]
    [ToolboxItem(true)]
    public class Knum : Ktxt
    {
        /// <summary>
        /// Upper bound for Digits; larger requests are cut to this value by FixDigits.
        /// </summary>
        private const byte MaxDigits = 6;
        private byte digits;
        private bool eventSet=false;
        private IContainer components = null;
       
        #region "Properties"
        [Category("TORVITRA")]
        [DefaultValue(true)]
        public bool ShowThousandSseparator
        {
            get => showThousandSseparator;
            set
            {
                showThousandSseparator = value;
                // Both this setter and the Digits setter rebuild the format, so they may be set
                // in either order.
                MakeFrmt();
            }
        }

        [Category("TORVITRA")]
        [DefaultValue((byte)2)]
        public byte Digits
        {
            get => digits;
            set
            {
                // For example, 9 is stored as 6 and the format becomes "n6".
                digits = FixDigits(value);
                MakeFrmt();
            }
        }

        [Category("TORVITRA")]
        [DefaultValue(true)]
        public override bool AllowNull
        {
            get => base.AllowNull;
            set
            {
                base.AllowNull = value;
                // The base stores the flag first and the editor then mirrors it; while it is true
                // the Changing handler skips every limit check.
                Tedit.Properties.AllowNullInput = AllowNull ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            }
        }
       
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool Info { get => false; set { } }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool PwdMask { get => false; set { } }

        [Category("TORVITRA")]
        [DefaultValue(null)]
        public decimal? Value { get => ValueDecN; set => ValueDecN = value; }

        [Category("TORVITRA")]
        [DefaultValue(null)]
        public decimal? MinValue { get; set; }

        [Category("TORVITRA")]
        [DefaultValue(null)]
        public decimal? MaxValue { get; set; }


        [Category("TORVITRA")]
        [DefaultValue(null)]
        public string OutLimitsText { get; set; }

        [Category("TORVITRA")]
        [DefaultValue(HorizontalAlignment.Right)]
        public override HorizontalAlignment Align { get => base.Align; set => base.Align = value; }
        #endregion

        /// <summary>
        /// Field initializers run before the constructor body, so the Digits assignment there
        /// already builds the "n2" separator format.
        /// </summary>
        private bool showThousandSseparator = true;
        public Knum()
        {
            InitializeComponent();
            Digits = 2;
            Info = false;
            PwdMask = false;
            base.Align = HorizontalAlignment.Right;
        }

        private void Knum_Load(object sender, EventArgs args)
        {
            SetEvent();
        }

        #region Methods

        private void MakeFrmt()
        {
            if (ShowThousandSseparator)
            {
                // Digits 3 gives "n3", which is used both as the display format and as the edit
                // mask.
                Tedit.Properties.DisplayFormat.FormatString = string.Format("n{0}", Digits);
                Tedit.Properties.Mask.EditMask = Tedit.Properties.DisplayFormat.FormatString;
            }
            else
            {
                // Without separators the mask becomes the regular expression \d+, which accepts
                // only one or more digit characters.
                Tedit.Properties.DisplayFormat.FormatString = null;
                Tedit.Properties.DisplayFormat.FormatType = FormatType.Numeric;
                Tedit.Properties.EditFormat.FormatType = FormatType.Numeric;
                Tedit.Properties.Mask.EditMask = @"\d+";
                Tedit.Properties.Mask.MaskType = MaskType.RegEx;
            }
        }

        private static byte FixDigits(byte d) => (d <= MaxDigits) ? d : MaxDigits;

        public void SetLimits(decimal? minValue, decimal? maxValue, string msg)
        {
            // With neither limit given nothing changes: AllowNull, any earlier limits and the
            // message stay as they were.
            if (!minValue.HasValue && !maxValue.HasValue)
            {
                return;
            }
            // Limits are checked only while AllowNull is false, so it is cleared here.
            AllowNull = false;
            MinValue = minValue; 
            MaxValue = maxValue;
            OutLimitsText=msg;
            SetEvent();
        }

        private void SetEvent()
        {
            // Both Load and SetLimits call this method; the flag keeps the handler from being
            // added twice.
            if (eventSet)
            {
                return;
            }
            eventSet = true;
            Changing += (System.Object sender, System.ComponentModel.CancelEventArgs args) =>
            {
                if (AllowNull||(!MinValue.HasValue && !MaxValue.HasValue))
                {
                    return;
                }
                // With only MinValue set, for example 0, the value is checked as at least 0. With
                // both limits set, this branch falls through to the range check at the end.
                if (MinValue.HasValue)
                {
                    if (!MaxValue.HasValue)
                    {
                        args.Cancel = !Msgs.IsGreaterThanOrEqual(OutLimitsText, Value, (decimal)MinValue, true, false, true);
                        return;
                    }
                }
                else if (MaxValue.HasValue)
                {
                    // Reached only when MaxValue is set and MinValue is not.
                    args.Cancel=!Msgs.IsLessThanOrEqual(OutLimitsText, Value, (decimal)MaxValue, true, false, true);
                    return;
                }
                // Reached only when both limits are set; Cancel is the negation of the range
                // check's result, so a false result cancels the change.
                args.Cancel = !Msgs.IsBtwnCkMsg(OutLimitsText, Value, MinValue, MaxValue, false,true);
            };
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

        #region "Component Designer"

        private void InitializeComponent()
        {
            Tedit.Properties.BeginInit();
            SuspendLayout();
            // 
            // Tedit.Properties.Appearance
            // 
            Tedit.Properties.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            Tedit.Properties.Appearance.BorderColor = System.Drawing.Color.Silver;
            Tedit.Properties.Appearance.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F);
            Tedit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            Tedit.Properties.Appearance.Options.UseBackColor = true;
            Tedit.Properties.Appearance.Options.UseBorderColor = true;
            Tedit.Properties.Appearance.Options.UseFont = true;
            Tedit.Properties.Appearance.Options.UseForeColor = true;
            Tedit.Properties.Appearance.Options.UseTextOptions = true;
            Tedit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            Tedit.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            Tedit.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            Tedit.Properties.AppearanceFocused.Options.UseTextOptions = true;
            Tedit.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            Tedit.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            Tedit.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            Tedit.Properties.DisplayFormat.FormatString = "n2";
            Tedit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            Tedit.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            Tedit.Properties.Mask.EditMask = "n2";
            Tedit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            Tedit.Properties.Mask.UseMaskAsDisplayFormat = true;
            Tedit.Size = new System.Drawing.Size(110, 26);
            // 
            // Knum
            // 
            Name = "Knum";
            Size = new System.Drawing.Size(110, 26);
            Load += Knum_Load;
            Tedit.Properties.EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
