/*
 * Reads and sets the Num Lock and Caps Lock states through `GetKeyState` and `keybd_event`. Each
 * setter first reads the current state and synthesises a key press only when a change is needed.
 */
namespace TORVITRA.Core.WinInfra;

using static NativeMethods;
public static class CtrlKeys
{
    private const byte VK_NUMLOCK = 0x90;
    private const byte VK_CAPSLOCK = 0x14;
    private const uint KEYEVENTF_EXTENDEDKEY = 0x0001;
    private const int KEYEVENTF_KEYUP = 0x0002;
    private const int KEYEVENTF_KEYDOWN = 0x0000;

    public static bool KeyShiftPressed { get { return Control.ModifierKeys == Keys.Shift; } }

    /// <summary>
    /// `GetKeyState` sets the high bit while the key is held and the low bit while the key is
    /// toggled on. Any nonzero value gives true, so holding the key also counts.
    /// </summary>
    public static bool GetNumLock()
    {
        short num = GetKeyState(VK_NUMLOCK);
        ushort unum = (ushort)num;
        int x = (unum & 0xffff);
        return (x != 0);
    }

    public static bool GetCapsLock()
    {
        short num = GetKeyState(VK_CAPSLOCK);
        ushort unum = (ushort)num;
        int x = (unum & 0xffff);
        return (x != 0);
    }

    public static void SetNumLock(bool setON)
    {
        // Returns early when the state already matches, because a synthesised press would flip a
        // correct state.
        if (GetNumLock() == setON) return;
        // A press followed by a release is one keystroke, which toggles the lock once.
        keybd_event(VK_NUMLOCK, 0x45, KEYEVENTF_EXTENDEDKEY, 0);
        keybd_event(VK_NUMLOCK, 0x45, KEYEVENTF_EXTENDEDKEY | KEYEVENTF_KEYUP, 0);
    }

    public static void SetCapsLock(bool setON)
    {
        if (GetCapsLock() == setON) return;
        keybd_event(VK_CAPSLOCK, 0x45, KEYEVENTF_EXTENDEDKEY, 0);
        keybd_event(VK_CAPSLOCK, 0x45, KEYEVENTF_EXTENDEDKEY | KEYEVENTF_KEYUP, 0);
    }
}
