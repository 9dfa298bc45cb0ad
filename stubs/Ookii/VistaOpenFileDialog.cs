// Stand-in for Ookii.Dialogs (not available here): only the members that TORVITRA.Core calls, over the framework's OpenFileDialog.
using System.Windows.Forms;

namespace Ookii.Dialogs
{
    // The open dialog of Windows Vista and later; here the framework's OpenFileDialog.
    public class VistaOpenFileDialog : VistaFileDialog
    {
        public VistaOpenFileDialog() : base(new OpenFileDialog()) { }
    }
}
