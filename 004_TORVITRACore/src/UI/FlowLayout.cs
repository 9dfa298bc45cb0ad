/*
 * FlowLayoutPanel that switches on double buffering when it is built, to reduce repaint flicker.
 */
namespace TORVITRA.Core.UI;

using System.Windows.Forms;

public sealed class FlowLayout : FlowLayoutPanel
{
    public FlowLayout() => DoubleBuffered = true;
}
