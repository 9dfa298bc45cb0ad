// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public enum SplitFixedPanel
    {
        None,
        Panel1,
        Panel2
    }

    public enum SplitPanelVisibility
    {
        Both,
        Panel1,
        Panel2
    }

    // One side of a split container: a panel that fills the WinForms splitter panel.
    public class SplitGroupPanel : Panel, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    // A split container over a real SplitContainer: Horizontal puts the panels side by side (else one above the
    // other), SplitterPosition is the size of the first panel, PanelVisibility collapses one panel.
    public class SplitContainerControl : SplitContainer
    {
        private readonly SplitGroupPanel panel1 = new SplitGroupPanel { Dock = DockStyle.Fill };
        private readonly SplitGroupPanel panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
        private SplitPanelVisibility panelVisibility = SplitPanelVisibility.Both;

        public SplitContainerControl()
        {
            base.Panel1.Controls.Add(panel1);
            base.Panel2.Controls.Add(panel2);
            Orientation = Orientation.Vertical;
        }

        public new SplitGroupPanel Panel1 => panel1;

        public new SplitGroupPanel Panel2 => panel2;

        public bool Horizontal
        {
            get => Orientation == Orientation.Vertical;
            set => Orientation = value ? Orientation.Vertical : Orientation.Horizontal;
        }

        public new SplitFixedPanel FixedPanel
        {
            get => base.FixedPanel switch
            {
                System.Windows.Forms.FixedPanel.Panel1 => SplitFixedPanel.Panel1,
                System.Windows.Forms.FixedPanel.Panel2 => SplitFixedPanel.Panel2,
                _ => SplitFixedPanel.None
            };
            set => base.FixedPanel = value switch
            {
                SplitFixedPanel.Panel1 => System.Windows.Forms.FixedPanel.Panel1,
                SplitFixedPanel.Panel2 => System.Windows.Forms.FixedPanel.Panel2,
                _ => System.Windows.Forms.FixedPanel.None
            };
        }

        public int SplitterPosition
        {
            get => SplitterDistance;
            set
            {
                int max = (Orientation == Orientation.Vertical ? Width : Height) - SplitterWidth - Panel2MinSize;
                SplitterDistance = Math.Max(Panel1MinSize, Math.Min(value, Math.Max(Panel1MinSize, max)));
            }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get => panelVisibility;
            set
            {
                panelVisibility = value;
                Panel1Collapsed = value == SplitPanelVisibility.Panel2;
                Panel2Collapsed = value == SplitPanelVisibility.Panel1;
            }
        }
    }
}
