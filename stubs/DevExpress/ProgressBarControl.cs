// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    // A progress editor over a real ProgressBar (0 to 100), painted in the appearance's colours, with the percentage
    // as title when ShowTitle is set. EditValue is the position.
    public class ProgressBarControl : BaseEdit
    {
        /// <summary>
        /// The bar keeps the WinForms ProgressBar's default range of 0 to 100, and nothing here
        /// changes it, so Position and EditValue are clamped to that range. In DevExpress,
        /// Properties.Minimum and Maximum set the range.
        /// </summary>
        private readonly Bar bar;

        public ProgressBarControl()
        {
            bar = new Bar(this);
            InitEditValue(0);
            SetInner(bar);
        }

        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;

        public int Position
        {
            get => bar.Value;
            set => EditValue = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value));
        }

        // A Windows taskbar feature: only kept.
        public bool ShowProgressInTaskBar { get; set; }

        protected override Color DefaultEditorForeColor => SystemColors.Highlight;

        protected override RepositoryItem CreateProperties() => new RepositoryItemProgressBar();

        protected override void UpdateDisplay()
        {
            if (bar == null)
                return;
            int value;
            try
            {
                value = Convert.ToInt32(EditValue ?? 0);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                value = 0;
            }
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value));
            bar.Invalidate();
        }

        protected override void ApplyProperties()
        {
            bar.Step = Properties.Step;
        }

        private sealed class Bar : ProgressBar
        {
            private readonly ProgressBarControl owner;

            public Bar(ProgressBarControl owner)
            {
                this.owner = owner;
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                Rectangle r = ClientRectangle;
                if (r.Width <= 0 || r.Height <= 0)
                    return;

                Color back = owner.EditorBackColor, fore = owner.EditorForeColor, fore2 = owner.Properties.Appearance.ForeColor2;
                using (var brush = new SolidBrush(back))
                    g.FillRectangle(brush, r);

                int span = Math.Max(1, Maximum - Minimum);
                var fill = new Rectangle(r.X, r.Y, (int)((long)r.Width * (Value - Minimum) / span), r.Height);
                if (fill.Width > 0)
                    using (Brush brush = fore2.IsEmpty ? new SolidBrush(fore) : (Brush)new LinearGradientBrush(r, fore, fore2, LinearGradientMode.Vertical))
                        g.FillRectangle(brush, fill);

                if (!owner.Properties.ShowTitle)
                    return;

                // The title is drawn in the background colour over the bar and in the bar colour elsewhere.
                string title = $"{100 * (Value - Minimum) / span}%";
                using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                using (var onBar = new SolidBrush(back))
                using (var offBar = new SolidBrush(fore))
                {
                    GraphicsState state = g.Save();
                    g.SetClip(fill);
                    g.DrawString(title, Font, onBar, r, format);
                    g.SetClip(r);
                    g.ExcludeClip(fill);
                    g.DrawString(title, Font, offBar, r, format);
                    g.Restore(state);
                }
            }
        }
    }
}
