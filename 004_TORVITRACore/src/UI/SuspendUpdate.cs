/*
 * Stops and restarts a control's repainting by sending WM_SETREDRAW to its handle through the
 * default window procedure. Call Suspend before a batch of changes and Resume afterwards, since
 * Resume is what turns drawing back on and forces a repaint.
 */
namespace TORVITRA.Core.UI;

using System.Windows.Forms;

public static class SuspendUpdate
{
    private const int WM_SETREDRAW = 0x000B;

    public static void Suspend(Control control)
    {
        // A wParam of zero tells the window to stop redrawing.
        var msg = Message.Create(control.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
        NativeWindow window = NativeWindow.FromHandle(control.Handle);
        window.DefWndProc(ref msg);
    }

    public static void Resume(Control control)
    {
        var wparam = new IntPtr(1);
        var msg = Message.Create(control.Handle, WM_SETREDRAW, wparam, IntPtr.Zero);
        NativeWindow window = NativeWindow.FromHandle(control.Handle);
        window.DefWndProc(ref msg);
        // Turning redraw back on does not repaint what changed meanwhile, so the control is
        // invalidated explicitly.
        control.Invalidate();
    }
}
