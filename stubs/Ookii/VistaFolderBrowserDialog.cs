// Stand-in for Ookii.Dialogs (not available here): only the members that TORVITRA.Core calls, over the framework's FolderBrowserDialog.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ookii.Dialogs
{
    // The folder dialog of Windows Vista and later; here the framework's FolderBrowserDialog.
    public class VistaFolderBrowserDialog : Component
    {
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog { ShowNewFolderButton = true };

        public string Description
        {
            get => dialog.Description;
            set => dialog.Description = value;
        }

        public string SelectedPath
        {
            get => dialog.SelectedPath;
            set => dialog.SelectedPath = value;
        }

        public DialogResult ShowDialog(IWin32Window owner) => dialog.ShowDialog(owner);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                dialog.Dispose();
            base.Dispose(disposing);
        }
    }
}
