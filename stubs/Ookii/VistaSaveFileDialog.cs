// Stand-in for Ookii.Dialogs (not available here): only the members that TORVITRA.Core calls, over the framework's SaveFileDialog.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ookii.Dialogs
{
    // The save dialog of Windows Vista and later; here the framework's SaveFileDialog, which asks before overwriting a file.
    public class VistaSaveFileDialog : Component
    {
        private readonly SaveFileDialog dialog = new SaveFileDialog { OverwritePrompt = true, AddExtension = true };

        public string Title
        {
            get => dialog.Title;
            set => dialog.Title = value;
        }

        public string Filter
        {
            get => dialog.Filter;
            set => dialog.Filter = value;
        }

        public string InitialDirectory
        {
            get => dialog.InitialDirectory;
            set => dialog.InitialDirectory = value;
        }

        public string FileName
        {
            get => dialog.FileName;
            set => dialog.FileName = value;
        }

        public DialogResult ShowDialog() => dialog.ShowDialog();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                dialog.Dispose();
            base.Dispose(disposing);
        }
    }
}
