/*
 * Form that only builds its designer-defined layout on top of A10.
 */
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.Ctrls;
using LicMgt.BizApp.Properties;
using System.Windows.Forms;

namespace LicMgt.BizApp
{
public sealed partial class LicenseMgtFrm: A10
{
public LicenseMgtFrm()
{
InitializeComponent();
}

}//class
}//ns
