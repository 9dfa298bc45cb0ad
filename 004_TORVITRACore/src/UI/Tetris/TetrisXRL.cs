/*
 * Groups report labels into numbered lines that can be flagged hidden. On Rearrange the labels of
 * hidden lines are hidden. Under Top anchoring each visible line then takes the Y of the line
 * numbered by its rank. Every line must be added before Rearrange.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace TORVITRA.Core.UI.Tetris
{
  public class TetrisXRL
  {
    readonly List<XRLCtrlsOfLine> Lines = new();
    readonly AnchorStyles Anch;

    public TetrisXRL(AnchorStyles anchorStyle)
    {
      Anch = anchorStyle;
    }

    public void Add(int lineNo, IEnumerable<XRLabel> ctrls)
    {
      XRLCtrlsOfLine cl = new() { LineNo = lineNo };

      foreach (var ctrl in ctrls)
      {
        // The line's Y is taken from its first label; with no labels Y stays null.
        cl.Y ??= ctrl.LocationFloat.Y;
        cl.Ctrls.Add(ctrl);
      }
      Lines.Add(cl);
    }

    public void HideLine(int line)
    {
      HideLines(new[] { line });
    }

    public void HideLines(IEnumerable<int> lines)
    {
      foreach (var item in lines)
      {
        // Unknown line numbers are ignored, and if a number was added twice only the first line is
        // flagged.
        XRLCtrlsOfLine xt = Lines.FirstOrDefault(x => x.LineNo == item);
        if (xt != null)
          xt.Hide = true;
      }
    }

    public void Rearrange()
    {
      // Returns early unless some line is hidden, so labels are only hidden here. Only the Top
      // anchor also moves the remaining lines.
      if (Anch == AnchorStyles.None || !Lines.Any() || Lines.All(x => x.Visible))
        return;

      foreach (var ctrl in Lines.Where(x => x.Hide).SelectMany(x => x.Ctrls))
      {
        ctrl.Visible = false;
      }

      switch (Anch)
      {
        case AnchorStyles.Top:
          TopRearrange();
          break;
      }
    }

    private void TopRearrange()
    {
      int j = 0;
      foreach (XRLCtrlsOfLine line in Lines.Where(x => x.Visible).OrderBy(x => x.LineNo))
      {
        var lineNo = ++j;
        var x = Lines.FirstOrDefault(i => i.LineNo == lineNo)?.Y;
        // If no line carries the rank number, or that line has no Y, the visible line is left
        // where it is.
        if (x != null)
        {
          foreach (XRLabel ctrl in line.Ctrls)
          {
            ctrl.LocationFloat = new(ctrl.LocationFloat.X, (float)x);
          }
        }
      }
    }
  }
  internal class XRLCtrlsOfLine
  {
    internal bool Hide { set; get; }

    internal bool Visible => !Hide;
    
    internal int LineNo { set; get; }

    internal float? Y { set; get; }

    internal readonly List<XRLabel> Ctrls = new();
  }
}
