/*
 * Keeps controls in a fixed set of slots along one axis and closes the gaps left by hidden
 * controls. AddCtrl records each control's Left or Top at the time it is added. Rearrange then
 * hands those recorded positions in order to the visible controls, packing them toward the
 * anchored side.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORVITRA.Core.Generics;

namespace TORVITRA.Core.UI.Tetris
{
  public class TetrisCtrls
  {
    int Cnt = 0;
    readonly AnchorStyles Anch;
    readonly List<Control> Ctrls = new();
    /// <summary>
    /// Pos[i] is the slot position captured when the i-th control was added.
    /// </summary>
    readonly List<int> Pos = new();

    public TetrisCtrls(AnchorStyles anchorStyle)
    {
      Anch = anchorStyle;
    }

    public void CtrlReset()
    {
      Ctrls.Clear();
      Pos.Clear();
      Cnt = 0;
    }

    public void AddCtrl(Control ctrl)
    {
      Ctrls.Add(ctrl);
      // IsLR must not change after adding, since it decides which coordinate was stored.
      Pos.Add(IsLR ? ctrl.Left : ctrl.Top);

      Cnt += 1;
    }

    public void Rearrange()
    {
      // Nothing moves when no anchor is set, the list is empty or every control is visible.
      if (Anch == AnchorStyles.None || Cnt == 0 || Ctrls.All(x => x.Visible))
        return;

      int j = 0;

      // Example: Left values 0, 40, 80 and 120 with control 1 hidden. Right anchoring walks from
      // the end, giving control 3 slot 120, control 2 slot 80 and control 0 slot 40. Left
      // anchoring gives controls 0, 2 and 3 slots 0, 40 and 80.
      if (Anch.IsIn(AnchorStyles.Right, AnchorStyles.Bottom))
      {
        for (int i = Cnt - 1; i >= 0; i--)
        {
          if (Ctrls[i].Visible)
          {
            var p = Pos[Cnt - j - 1];
            if (IsLR)
              Ctrls[i].Left = p;
            else
              Ctrls[i].Top = p;
            j++;
          }
        }
      }
      else
      {
        for (int i = 0; i < Cnt; i++)
        {
          if (Ctrls[i].Visible)
          {
            var p = Pos[j];
            if (IsLR)
              Ctrls[i].Left = p;
            else
              Ctrls[i].Top = p;
            j++;
          }
        }
      }
    }

    /// <summary>
    /// Only the exact Left or Right value counts as horizontal; every other anchor value, including
    /// combined flags, moves Top.
    /// </summary>
    bool IsLR => Anch == AnchorStyles.Left || Anch == AnchorStyles.Right;
  }
}
