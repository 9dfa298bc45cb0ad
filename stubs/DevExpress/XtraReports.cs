// Stand-in for DevExpress XtraReports (not available here): only the members that TORVITRA.Core calls.
using System.Drawing;

namespace DevExpress.Utils
{
    // A point with float co-ordinates (a report control's place on its band, in report units).
    public struct PointFloat
    {
        public PointFloat(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }

        public float Y { get; set; }

        public static implicit operator PointF(PointFloat p) => new PointF(p.X, p.Y);

        public override string ToString() => "{X=" + X + ", Y=" + Y + "}";
    }
}

namespace DevExpress.XtraReports.UI
{
    using DevExpress.Utils;

    // A control placed on a report band; a hidden one is left out of the printed page.
    public class XRControl
    {
        public PointFloat LocationFloat { get; set; }

        public bool Visible { get; set; } = true;
    }

    // A report label: text at a place on the band.
    public class XRLabel : XRControl
    {
    }
}
