using System.Windows.Forms;
using TORVITRA.Core.UI.Ctrls;
using TORVITRA.Core.XvaluesMgt.XVctrls;

namespace TORVITRA.Core.XvaluesMgt
{
    /// <summary>
    /// Every element of the list FieldsRows within XVPanel is converted into this structure, whcih gives 
    /// a more exact position (index) for the field, and the klab - user - control and xv-ctrl - at this specific row inside the xv panel.
    /// </summary>
    internal class XVControl
    {
        /// <summary>
        /// CI is the row index in the panel; CF, CL, CB and CC hold the field row, label, XV
        /// control and control placed at that row.
        /// </summary>
        internal int CI { get; set; }
        internal FieldRow CF { get; set; }
        internal Klab CL { get; set; }
        internal BaseXVctrl CB { get; set; }
        internal Control CC { get; set; }
    }
}
