namespace TORVITRA.Core.UI;

using System.Windows.Forms;

public class TableLayout : TableLayoutPanel
{
    private bool disableHorizontal;

    private bool hiding;

    /// <summary>
    /// Double buffering cuts down flicker when the panel's rows are laid out again.
    /// </summary>
    public TableLayout() => DoubleBuffered = true;

    /// <summary>
    /// With AutoScroll on, only the rows scroll: the horizontal scrollbar that would come with the
    /// vertical one is kept off, and the columns keep to the width left beside the vertical one.
    /// </summary>
    public bool DisableHorizontal
    {
        get => disableHorizontal;
        set
        {
            disableHorizontal = value;
            HideHorizontal();
        }
    }

    protected override void OnLayout(LayoutEventArgs levent)
    {
        if (AutoScroll && !hiding)
        {
            // The rows of fixed height set the height to scroll through, also where the layout
            // engine (Mono's) reports none of its own.
            var rowsHeight = RowStyles.Cast<RowStyle>().Where(r => r.SizeType == SizeType.Absolute).Sum(r => (int)r.Height) + Padding.Vertical;
            var minSize = new Size(0, rowsHeight);
            if (AutoScrollMinSize != minSize)
            {
                AutoScrollMinSize = minSize;
            }
        }

        base.OnLayout(levent);
        if (disableHorizontal && HorizontalScroll.Visible)
        {
            HideHorizontal();
        }
    }

    private void HideHorizontal()
    {
        if (!disableHorizontal || !AutoScroll || hiding)
        {
            return;
        }

        hiding = true;
        try
        {
            // Turning AutoScroll off and on again is what makes the panel drop a horizontal range
            // it has already shown.
            HorizontalScroll.Maximum = 0;
            AutoScroll = false;
            HorizontalScroll.Visible = false;
            AutoScroll = true;
        }
        finally
        {
            hiding = false;
        }
    }

    protected override void OnControlAdded(ControlEventArgs e)
    {
        base.OnControlAdded(e);
        HideHorizontal();
    }
}
