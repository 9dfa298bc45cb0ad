// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    // A multi-line text editor: the TextEdit's TextBox with several lines, Enter for a new line, and the scroll bars
    // and word wrap of its settings.
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Box.Multiline = true;
            Box.AcceptsReturn = true;
            ApplyProperties();
        }

        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;

        public string SelectedText
        {
            get => Box.SelectedText;
            set => Box.SelectedText = value;
        }

        // The editor keeps the height it is given.
        protected override int AutoHeightValue => 0;

        protected override RepositoryItem CreateProperties() => new RepositoryItemMemoEdit();

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (Box == null)
                return;
            Box.ScrollBars = Properties.ScrollBars;
            Box.WordWrap = Properties.WordWrap;
        }

        // The text box takes the whole content area, not one line of it.
        protected override Rectangle InnerBounds(Rectangle content)
        {
            base.InnerBounds(content);
            content.Inflate(-2, -1);
            return content;
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars scrollBars = ScrollBars.Vertical;
        private bool wordWrap = true;

        public ScrollBars ScrollBars { get => scrollBars; set => Set(ref scrollBars, value); }

        public bool WordWrap { get => wordWrap; set => Set(ref wordWrap, value); }
    }
}
