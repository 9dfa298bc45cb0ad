/*
 * Form that hosts an XVpanel for editing the given values infrastructure, initializing the panel
 * on load and focusing its search once shown.
 */
using System.Windows.Forms;
using TORVITRA.Core.ABC;
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.Ctrls;

namespace TORVITRA.Core.XvaluesMgt
{
    /// <summary>
    /// For the editing of a FieldsTbl provided as XIV
    /// </summary>
    public partial class XVUI: A11
    {
        public XVUI(ValuesMgtInfra XVI)
        {
            InitializeComponent();
            // Assigned before Load so the panel has its data when Init runs.
            XVP.XVI = XVI;
            Load += (sender, args) =>
            {
                XVP.Init();
                Text = VsX.vs(Text) ? Text : TxtTools.ToEn("Επεξεργασία παραμέτρων", "Parameters editing");

            };
            Shown += (sender, args) =>
            {
                XVP.SearchFocus();
            };
        }     
    }
}
