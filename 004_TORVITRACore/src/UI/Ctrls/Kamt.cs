/*
 * A toolbox-visible Knum whose only behaviour of its own is naming itself "Kamt" while it is
 * constructed.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace TORVITRA.Core.UI.Ctrls;

[Category("TORVITRA"), ToolboxItem(true)]
public class Kamt : Knum
{
    private IContainer components;

    public Kamt() {
            InitializeComponent();
        }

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
        /// Brackets the rename in Tedit's properties BeginInit/EndInit.
        /// </summary>
        private void InitializeComponent() {
            ((System.ComponentModel.ISupportInitialize)(Tedit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // Kamt
            // 
            this.Name = "Kamt";
            ((System.ComponentModel.ISupportInitialize)(Tedit.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
}
