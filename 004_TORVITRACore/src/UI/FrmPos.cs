/*
 * Serializable snapshot of a window's bounds and maximized state. It also records the screen count
 * and primary-screen size that were current when the instance was created.
 */
namespace TORVITRA.Core.UI;

using System.Windows.Forms;

[Serializable]
public class FrmPos
{
    private bool winPosMaximized;

    public int WinPosTop { get; set; }
    public int WinPosLeft { get; set; }
    public int WinPosWidth { get; set; }
    public int WinPosHeight { get; set; }

    public bool WinPosMaximized
    {
        get => winPosMaximized;
        set
        {
            winPosMaximized = value;

            // Setting maximized to true clears all four bounds. Any bounds assigned before it are
            // lost, so assign bounds after this flag.
            if (!WinPosMaximized) return;

            WinPosTop = 0;
            WinPosLeft = 0;
            WinPosWidth = 0;
            WinPosHeight = 0;
        }
    }

    /// <summary>
    /// These defaults read the live screen setup at construction.
    /// </summary>
    public int Screens { get; set; } = Screen.AllScreens.Length;
    public int ScrnWidth { get; set; } = Screen.PrimaryScreen.Bounds.Width;
    public int ScrnHeight { get; set; } = Screen.PrimaryScreen.Bounds.Height;
}
