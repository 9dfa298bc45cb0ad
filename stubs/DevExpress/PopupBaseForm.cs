// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Popup
{
    // The borderless drop-down window of an editor. Escape, losing focus, or a press anywhere outside closes (hides) it;
    // a press on the editor itself is remembered, so that the editor's button does not open it again at once.
    public abstract class PopupBaseForm : Form, IMessageFilter
    {
        private readonly Control editor;

        protected PopupBaseForm(Control editor)
        {
            this.editor = editor;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
        }

        internal event EventHandler Dismissed;

        internal int ClosedByEditorClick { get; private set; } = Environment.TickCount - 1000;

        // Shows the window owned by the editor's form and watches the presses outside it.
        protected void ShowOver(Form owner)
        {
            Application.AddMessageFilter(this);
            Show(owner);
            Activate();
        }

        internal void Dismiss()
        {
            if (!Visible)
                return;
            Application.RemoveMessageFilter(this);
            Hide();
            Dismissed?.Invoke(this, EventArgs.Empty);
        }

        public bool PreFilterMessage(ref Message m)
        {
            const int WM_NCLBUTTONDOWN = 0xA1, WM_NCRBUTTONDOWN = 0xA4, WM_LBUTTONDOWN = 0x201, WM_RBUTTONDOWN = 0x204, WM_MBUTTONDOWN = 0x207;
            if (m.Msg != WM_LBUTTONDOWN && m.Msg != WM_RBUTTONDOWN && m.Msg != WM_MBUTTONDOWN && m.Msg != WM_NCLBUTTONDOWN && m.Msg != WM_NCRBUTTONDOWN)
                return false;
            Point at = Cursor.Position;
            if (Bounds.Contains(at))
                return false;
            if (editor.RectangleToScreen(editor.ClientRectangle).Contains(at))
                ClosedByEditorClick = Environment.TickCount;
            Dismiss();
            return false;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Dismiss();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            Dismiss();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Dismiss();
            }
            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Application.RemoveMessageFilter(this);
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraEditors
{
    // A button editor with a drop-down window (DateEdit, LookUpEdit): Enter validates the typed text before the form
    // takes the key, and the drop-down goes with the editor.
    public abstract class PopupBaseEdit : ButtonEdit
    {
        // The drop-down window, once it has been opened; else null.
        protected abstract Popup.PopupBaseForm PopupForm { get; }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter && ContainsFocus && !DoValidate())
                return true;
            return base.ProcessDialogKey(keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                PopupForm?.Dispose();
            base.Dispose(disposing);
        }
    }
}
