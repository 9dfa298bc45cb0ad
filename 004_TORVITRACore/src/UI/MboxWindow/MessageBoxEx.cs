namespace TORVITRA.Core.UI.MboxWindow;

/// <summary>
/// The message box of the application, over its owner form when it has one.
/// </summary>
public static class MessageBoxEx
{
    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defButton) =>
        owner == null
            ? MessageBox.Show(text, caption, buttons, icon, defButton)
            : MessageBox.Show(owner, text, caption, buttons, icon, defButton);
}
