using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;

namespace TORVITRA.Core.UI.Ctrls
{
    /// <summary>
    /// Text field: a DevExUC over a TextEdit.
    /// </summary>
    [Category("TORVITRA"), ToolboxItem(true)]
    public class Ktxt : DevExUC
    {
        public TextEdit Tedit;

        /// <summary>
        /// Hides the typed text behind the system password character.
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(false)]
        public bool PwdMask
        { get => this.Tedit.Properties.UseSystemPasswordChar; set => this.Tedit.Properties.UseSystemPasswordChar = value; }

        /// <summary>
        /// The most characters the field takes; 0 is no limit.
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(0)]
        public int MaxLength
        { get => this.Tedit.Properties.MaxLength; set => this.Tedit.Properties.MaxLength = value; }

        /// <summary>
        /// The grey hint the empty field shows.
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(null)]
        public string NullValuePrompt
        { get => this.Tedit.Properties.NullValuePrompt; set => this.Tedit.Properties.NullValuePrompt = value; }

        public Ktxt()
        {
            this.Tedit = this.NewTedit("Ktxt", new Size(200, 26), Color.WhiteSmoke);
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
    }
}
