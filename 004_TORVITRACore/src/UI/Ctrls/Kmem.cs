/*
 * Hosts a DevExpress MemoEdit that fills the control and exposes its multi-line settings and caret
 * helpers. The constructor builds the editor, passes it to SetupBase, then applies the defaults.
 * Only allowNull is kept locally; ScrollBars and WordWrap read and write the editor's Properties
 * directly.
 */
using DevExpress.XtraEditors;
using TORVITRA.Core.Generics;
using TORVITRA.Core.UI.Auxiliaries;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORVITRA.Core.UI.Ctrls
{
    [Category("TORVITRA")]
    [ToolboxItem(true)]
    public class Kmem : DevExUC
    {
        private bool allowNull;
        private IContainer components = null;
        private MemoEdit Medit;

        /// <summary>
        /// Info is pinned to false and hidden from the designer and code editor, and any assignment
        /// is ignored.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Info { get => false; set { } }

        [Category("TORVITRA")]
        [DefaultValue(true)]
        public bool AllowNull
        {
            get => allowNull;
            set
            {
                allowNull = value;
                // allowNull is stored first, so the AllowNull getter read on this line already
                // returns the new value.
                Medit.Properties.AllowNullInput = AllowNull ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            }
        }

        [Category("TORVITRA")]
        [DefaultValue(typeof(ScrollBars), "Vertical")]
        public ScrollBars ScrollBars
        {
            get => Medit.Properties.ScrollBars;
            set
            {
                Medit.Properties.ScrollBars = value;
                // The property is read back after assigning; if IsIn matches Both or Horizontal,
                // word wrap is switched off, and a later WordWrap = true is needed to turn it back
                // on.
                if (ScrollBars.IsIn(ScrollBars.Both, ScrollBars.Horizontal))
                {
                    WordWrap = false;
                }
            }
        }

        [Category("TORVITRA")]
        [DefaultValue(true)]
        public bool WordWrap { get => Medit.Properties.WordWrap; set => Medit.Properties.WordWrap = value; }

        /// <summary>
        /// The back color is taken from the editor, and assignments are dropped.
        /// </summary>
        protected override Color BckColor { get => Medit.BackColor; set { } }
        public string GetSelected => Medit.SelectedText;

        public void SelectAll()
        {

            Medit.Focus();
            // Start is set before length; with start still at its old position the editor would
            // clamp the length to the text after it.
            Medit.SelectionStart = 0;
            Medit.SelectionLength = Medit.Text.Length;
        }

        public void DeselectAll()
        {
            Medit.DeselectAll();
        }

        public void SentToEnd(bool wFocus = true)
        {
            if (wFocus)
            {
                Medit.Focus();
            }
            // With text "abc" the caret ends at position 3 with nothing selected; focus is taken
            // only when wFocus is true.
            Medit.SelectionLength = 0;
            Medit.SelectionStart = Medit.Text.Length;
            DeselectAll();
        }

        public Kmem()
        {
            InitializeComponent();
            SetupBase(Medit);
            // WordWrap is set before ScrollBars, and Vertical does not trigger the wrap reset, so
            // both defaults hold.
            WordWrap = true;
            EnterToNextCtrl = false;
            AllowNull = true;
            ScrollBars = ScrollBars.Vertical;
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
            Medit = new DevExpress.XtraEditors.MemoEdit();
            Medit.Properties.BeginInit();
            SuspendLayout();
            // 
            // Medit
            // 
            Medit.Dock = DockStyle.Fill;
            Medit.Location = new Point(0, 0);
            Medit.Name = "Medit";
            Medit.Properties.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            Medit.Properties.Appearance.Options.UseBackColor = true;
            Medit.Properties.Appearance.Options.UseFont = true;
            Medit.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            Medit.Size = new Size(240, 52);
            Medit.TabIndex = 0;
            // 
            // Kmem
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(Medit);
            Name = "Kmem";
            Size = new Size(240, 52);
            Medit.Properties.EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
