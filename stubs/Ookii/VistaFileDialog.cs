// Stand-in for Ookii.Dialogs (not available here): only the members that TORVITRA.Core calls, over the framework's file dialogs.
using System.ComponentModel;
using System.Windows.Forms;

namespace Ookii.Dialogs
{
    // The file dialogs of Windows Vista and later; here the framework's FileDialog that the derived dialog hands in.
    public abstract class VistaFileDialog : Component
    {
        private readonly FileDialog dialog;

        protected VistaFileDialog(FileDialog dialog) => this.dialog = dialog;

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
