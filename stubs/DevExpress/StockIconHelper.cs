// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;

namespace DevExpress.Utils.Drawing.Helpers
{
    public static class StockIconHelper
    {
        // Draws the flat (Windows 8 style) counterpart of a system message icon; any other icon comes back as a copy.
        public static Icon GetWindows8AssociatedIcon(Icon icon)
        {
            if (icon == null)
                return null;

            Color color;
            string glyph;
            bool triangle = false;

            if (Is(icon, SystemIcons.Hand) || Is(icon, SystemIcons.Error))
            {
                color = Color.FromArgb(232, 17, 35);
                glyph = null;
            }
            else if (Is(icon, SystemIcons.Question))
            {
                color = Color.FromArgb(0, 120, 215);
                glyph = "?";
            }
            else if (Is(icon, SystemIcons.Exclamation) || Is(icon, SystemIcons.Warning))
            {
                color = Color.FromArgb(255, 185, 0);
                glyph = "!";
                triangle = true;
            }
            else if (Is(icon, SystemIcons.Asterisk) || Is(icon, SystemIcons.Information))
            {
                color = Color.FromArgb(0, 120, 215);
                glyph = "i";
            }
            else
                return (Icon)icon.Clone();

            int s = Math.Max(32, icon.Width);
            using (var bmp = new Bitmap(s, s, PixelFormat.Format32bppArgb))
            {
                using (var g = Graphics.FromImage(bmp))
                using (var brush = new SolidBrush(color))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.TextRenderingHint = TextRenderingHint.AntiAlias;
                    g.Clear(Color.Transparent);

                    if (triangle)
                        g.FillPolygon(brush, new[] { new PointF(s / 2f, 1), new PointF(s - 1, s - 2), new PointF(1, s - 2) });
                    else
                        g.FillEllipse(brush, 1, 1, s - 3, s - 3);

                    Color ink = triangle ? Color.Black : Color.White;
                    if (glyph == null)
                    {
                        using (var pen = new Pen(ink, s / 10f))
                        {
                            float a = s * 0.33f, b = s * 0.64f;
                            g.DrawLine(pen, a, a, b, b);
                            g.DrawLine(pen, b, a, a, b);
                        }
                    }
                    else
                    {
                        using (var font = new Font(FontFamily.GenericSansSerif, s * 0.5f, FontStyle.Bold, GraphicsUnit.Pixel))
                        using (var fmt = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                        using (var inkBrush = new SolidBrush(ink))
                            g.DrawString(glyph, font, inkBrush, new RectangleF(0, triangle ? s * 0.12f : 0, s, s), fmt);
                    }
                }
                return ToIcon(bmp);
            }
        }

        private static bool Is(Icon icon, Icon system) => ReferenceEquals(icon, system) || icon.Handle == system.Handle;

        // One 32-bit entry: header, directory, BITMAPINFOHEADER (double height), bottom-up BGRA rows, empty AND mask.
        private static Icon ToIcon(Bitmap bmp)
        {
            int w = bmp.Width, h = bmp.Height, maskStride = (w + 31) / 32 * 4;
            int imageSize = w * h * 4 + maskStride * h;

            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);
            bw.Write((short)0);
            bw.Write((short)1);
            bw.Write((short)1);
            bw.Write((byte)(w >= 256 ? 0 : w));
            bw.Write((byte)(h >= 256 ? 0 : h));
            bw.Write((byte)0);
            bw.Write((byte)0);
            bw.Write((short)1);
            bw.Write((short)32);
            bw.Write(40 + imageSize);
            bw.Write(22);

            bw.Write(40);
            bw.Write(w);
            bw.Write(h * 2);
            bw.Write((short)1);
            bw.Write((short)32);
            bw.Write(0);
            bw.Write(imageSize);
            bw.Write(0);
            bw.Write(0);
            bw.Write(0);
            bw.Write(0);

            for (int y = h - 1; y >= 0; y--)
                for (int x = 0; x < w; x++)
                {
                    Color c = bmp.GetPixel(x, y);
                    bw.Write(c.B);
                    bw.Write(c.G);
                    bw.Write(c.R);
                    bw.Write(c.A);
                }
            bw.Write(new byte[maskStride * h]);
            bw.Flush();

            ms.Position = 0;
            return new Icon(ms);
        }
    }
}
