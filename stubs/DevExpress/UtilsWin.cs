// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System.Windows.Forms;

namespace DevExpress.Utils
{
    // Mouse arguments that a handler can mark as handled, so the editor skips its own reaction (e.g. to the wheel).
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta)
            : base(buttons, clicks, x, y, delta)
        {
        }

        public bool Handled { get; set; }

        // The same arguments when they already are DXMouseEventArgs, else a copy that can be marked.
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e) =>
            e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
    }
}

namespace DevExpress.Utils.Win
{
    // An editor with a drop-down window.
    public interface IPopupControl
    {
        // The drop-down window, or null before it first opens.
        Control PopupWindow { get; }
    }
}
