// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System.Windows.Forms;

namespace DevExpress.XtraGrid
{
    // So far only named (typeof(GridControl).Assembly, for the library version): the grid's members come with their callers.
    public class GridControl : Control
    {
    }
}
