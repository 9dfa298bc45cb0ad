/*
 * Checks for a single modifier key held on its own.
 */
namespace TORVITRA.Core.WinInfra;

public static class KeyboardTools
{
  /// <summary>
  /// Equality means this modifier alone, so Shift+Ctrl makes both flags false.
  /// </summary>
  public static bool ShiftIsDown => Control.ModifierKeys == Keys.Shift;
  public static bool CtrlIsDown => Control.ModifierKeys == Keys.Control;
  public static bool AltIsDown => Control.ModifierKeys == Keys.Alt;
}
