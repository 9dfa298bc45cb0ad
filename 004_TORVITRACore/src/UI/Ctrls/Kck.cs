/*
 * Shows a single check box: the DevExpress CheckEdit built by InitializeComponent is handed to
 * DevExUC through SetupBase, and Value and ControlSource both read and write the inherited
 * ValueBool, so either one changes the same check state.
 */
using DevExpress.XtraEditors.Controls;
using System.ComponentModel;
using System.Windows.Forms;


namespace TORVITRA.Core.UI.Ctrls
{
    [Category("TORVITRA")]
    [ToolboxItem(true)]
    public partial class Kck : DevExUC
    {
        /// <summary>
        /// チェックのオン・オフを取得／設定します。
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(false)]
        public bool Value 
        {
            get => this.ValueBool;
            set => this.ValueBool = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool ControlSource
        {
            get { return this.ValueBool; }
            set { this.ValueBool = value; }
        }

        /// <summary>
        /// The setter drops every value, so only base.VisBorder can change the border.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool VisBorder { get => base.VisBorder; set { } }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool BackColorOn { get => base.BackColorOn; set { } }

        public Kck()
        {
            this.InitializeComponent();

            // Runs after InitializeComponent, since Cedit is null until that call creates it.
            this.SetupBase(Cedit);

            // Written through base because the overridden VisBorder and BackColorOn setters ignore
            // assignments.
            base.VisBorder = false;
            base.BackColorOn = true;
            this.EnterToNextCtrl = false;

            this.Cedit.Properties.CheckBoxOptions.Style = CheckBoxStyle.SvgCheckBox1;
        }
    }
}
