using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORVITRA.Core.UI.Ctrls
{
    /// <summary>
    /// Label: a read-only DevExUC over a borderless TextEdit, on the form's background.
    /// </summary>
    [Category("TORVITRA"), ToolboxItem(true)]
    public class Klab : DevExUC
    {
        private IContainer components;
        private TextEdit Tedit;

        public Klab()
        {
            this.InitializeComponent();
            this.SetupBase(this.Tedit);

            // Shown text only: never edited, never a tab stop, and no border unless asked for.
            this.ReadOnly = true;
            this.VisBorder = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Tedit = new TextEdit();
            ((ISupportInitialize)this.Tedit.Properties).BeginInit();
            this.SuspendLayout();
            this.Tedit.Dock = DockStyle.Fill;
            this.Tedit.Location = new Point(0, 0);
            this.Tedit.Name = "Tedit";
            this.Tedit.Properties.Appearance.Options.UseFont = true;
            this.Tedit.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Tedit.Size = new Size(150, 26);
            this.Tedit.TabIndex = 0;
            this.Tedit.TabStop = false;
            this.Controls.Add(this.Tedit);
            this.Name = "Klab";
            this.Size = new Size(150, 26);
            ((ISupportInitialize)this.Tedit.Properties).EndInit();
            this.ResumeLayout(false);
        }
    }
}
