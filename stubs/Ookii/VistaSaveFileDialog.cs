// Stand-in for Ookii.Dialogs (not available here): only the members that TORVITRA.Core calls, over the framework's SaveFileDialog.
using System.Windows.Forms;

namespace Ookii.Dialogs
{
    // The save dialog of Windows Vista and later; here the framework's SaveFileDialog, which asks before overwriting a file.
    public class VistaSaveFileDialog : VistaFileDialog
    {
        public VistaSaveFileDialog() : base(new SaveFileDialog { OverwritePrompt = true, AddExtension = true }) { }
    }
}
