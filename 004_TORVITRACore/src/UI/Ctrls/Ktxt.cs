using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORVITRA.Core.UI.Ctrls
{
    /// <summary>
    /// Text field: a DevExUC over a TextEdit.
    /// </summary>
    [Category("TORVITRA"), ToolboxItem(true)]
    public class Ktxt : DevExUC
    {
        private IContainer components;
        public TextEdit Tedit;

        /// <summary>
        /// Hides the typed text behind the system password character.
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(false)]
        public bool PwdMask
        { get => this.Tedit.Properties.UseSystemPasswordChar; set => this.Tedit.Properties.UseSystemPasswordChar = value; }

        public Ktxt()
        {
            this.InitializeComponent();
            this.SetupBase(this.Tedit);
        }

        /// <summary>
        /// Puts the caret after the last character with nothing selected, so the end of a long text stays in view;
        /// with wFocus the field takes the focus first.
        /// </summary>
        public void SentToEnd(bool wFocus = true)
        {
            if (wFocus)
            {
                this.Tedit.Focus();
            }

            this.Tedit.SelectionLength = 0;
            this.Tedit.SelectionStart = this.Tedit.Text.Length;
            this.Tedit.DeselectAll();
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
            this.Tedit.Properties.Appearance.BackColor = Color.WhiteSmoke;
            this.Tedit.Properties.Appearance.Options.UseBackColor = true;
            this.Tedit.Properties.Appearance.Options.UseFont = true;
            this.Tedit.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Tedit.Size = new Size(200, 26);
            this.Tedit.TabIndex = 0;
            this.Controls.Add(this.Tedit);
            this.Name = "Ktxt";
            this.Size = new Size(200, 26);
            ((ISupportInitialize)this.Tedit.Properties).EndInit();
            this.ResumeLayout(false);
        }
    }
}
