using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;

namespace TORVITRA.Core.UI.Ctrls
{
    /// <summary>
    /// Label: a read-only DevExUC over a borderless TextEdit, on the form's background.
    /// </summary>
    [Category("TORVITRA"), ToolboxItem(true)]
    public class Klab : DevExUC
    {
        private TextEdit Tedit;

        public Klab()
        {
            this.Tedit = this.NewTedit("Klab", new Size(150, 26), tabStop: false);
            this.SetupBase(this.Tedit);

            // Shown text only: never edited, never a tab stop, and no border unless asked for.
            this.ReadOnly = true;
            this.VisBorder = false;
        }
    }
}
