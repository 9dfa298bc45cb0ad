/*
 * Percent variant of Knum whose Digits builds a "p" edit mask instead of Knum's "n" format.
 */
using System.ComponentModel;

namespace TORVITRA.Core.UI.Ctrls
{
    [Category("TORVITRA")]
    [ToolboxItem(true)]
    public class Kprc : Knum
    {
        private byte digits;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This hides Knum.Digits rather than overriding it, so code holding a Knum reference still
        /// reaches Knum's setter; 3 gives mask "p3".
        /// </summary>
        [System.ComponentModel.DefaultValue((byte)2)]
        public new byte Digits
        {
            get => digits;
            set
            {
                digits = value > 6 ? (byte)6 : value;
                Tedit.Properties.Mask.EditMask = "p"+ Digits;
            }
        }

        public Kprc()
        {
            InitializeComponent();
            // Setting the field directly leaves the "p2" mask from InitializeComponent in place.
            digits = 2;
        }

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
            this.SuspendLayout();
            // 
            // Tedit.Properties.Appearance
            // 
            Tedit.Properties.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            Tedit.Properties.Appearance.BorderColor = System.Drawing.Color.Silver;
            Tedit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            Tedit.Properties.Appearance.Options.UseBackColor = true;
            Tedit.Properties.Appearance.Options.UseBorderColor = true;
            Tedit.Properties.Appearance.Options.UseFont = true;
            Tedit.Properties.Appearance.Options.UseForeColor = true;
            Tedit.Properties.Appearance.Options.UseTextOptions = true;
            Tedit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            Tedit.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            Tedit.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            Tedit.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            Tedit.Properties.Mask.EditMask = "p2";
            Tedit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            Tedit.Properties.Mask.UseMaskAsDisplayFormat = true;
            // 
            // Kprc
            // 
            this.Name = "Kprc";
            Tedit.Properties.EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
