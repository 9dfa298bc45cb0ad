// Stand-in for Ookii.Dialogs (not available here): only the members that TORVITRA.Core calls, over the framework's OpenFileDialog.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ookii.Dialogs
{
    // The open dialog of Windows Vista and later; here the framework's OpenFileDialog.
    public class VistaOpenFileDialog : Component
    {
        private readonly OpenFileDialog dialog = new OpenFileDialog();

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

        public bool CheckFileExists
        {
            get => dialog.CheckFileExists;
            set => dialog.CheckFileExists = value;
        }

        public DialogResult ShowDialog() => dialog.ShowDialog();

        public DialogResult ShowDialog(IWin32Window owner) => dialog.ShowDialog(owner);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                dialog.Dispose();
            base.Dispose(disposing);
        }
    }
}
