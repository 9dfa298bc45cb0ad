// Stand-in for DevExpress BarCodes (DevExpress.Docs, not available here): only the members that TORVITRA.Core calls; QR codes made by QRCoder and drawn on a System.Drawing bitmap.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using DevExpress.Drawing;
using QRCoder;

namespace DevExpress.BarCodes
{
    public enum Symbology { QRCode }

    public enum QRCodeCompactionMode { AlphaNumeric, Byte, Numeric }

    public enum QRCodeErrorLevel { L, M, Q, H }

    public class QRCodeOptions
    {
        public QRCodeCompactionMode CompactionMode { get; set; } = QRCodeCompactionMode.Byte;
        public QRCodeErrorLevel ErrorLevel { get; set; } = QRCodeErrorLevel.M;
    }

    public class BarCodeOptions
    {
        public QRCodeOptions QRCode { get; } = new QRCodeOptions();
        public bool ShowCodeText { get; set; } = true;
    }

    /// <summary>
    /// A bar code made and saved as an image. Module is the width of one module in millimetres, drawn at DpiX/DpiY.
    /// </summary>
    public class BarCode
    {
        public Symbology Symbology { get; set; } = Symbology.QRCode;
        public string CodeText { get; set; } = "";
        public byte[] CodeBinaryData { get; set; }
        public Color BackColor { get; set; } = Color.White;
        public Color ForeColor { get; set; } = Color.Black;
        public float RotationAngle { get; set; }
        public float DpiX { get; set; } = 96;
        public float DpiY { get; set; } = 96;
        public double Module { get; set; } = 0.5;
        public BarCodeOptions Options { get; } = new BarCodeOptions();

        private static QRCodeGenerator.ECCLevel Ecc(QRCodeErrorLevel level) => level switch
        {
            QRCodeErrorLevel.L => QRCodeGenerator.ECCLevel.L,
            QRCodeErrorLevel.Q => QRCodeGenerator.ECCLevel.Q,
            QRCodeErrorLevel.H => QRCodeGenerator.ECCLevel.H,
            _ => QRCodeGenerator.ECCLevel.M
        };

        /// <summary>
        /// The code as a bitmap: a quiet zone of four modules around the matrix, the text below it when ShowCodeText is on.
        /// </summary>
        public Bitmap BarCodeImage
        {
            get
            {
                var ecc = Ecc(Options.QRCode.ErrorLevel);
                var bytes = Options.QRCode.CompactionMode == QRCodeCompactionMode.Byte && CodeBinaryData != null
                    ? CodeBinaryData
                    : Encoding.UTF8.GetBytes(CodeText ?? "");
                using var gen = new QRCodeGenerator();
                using var data = gen.CreateQrCode(bytes, ecc);
                var matrix = data.ModuleMatrix;
                var n = matrix.Count;
                var px = Math.Max(1, (int)Math.Round(Module * DpiX / 25.4));
                var textH = Options.ShowCodeText ? 16 : 0;
                var bmp = new Bitmap((n + 8) * px, (n + 8) * px + textH);
                bmp.SetResolution(DpiX, DpiY);
                using (var g = Graphics.FromImage(bmp))
                using (var fore = new SolidBrush(ForeColor))
                {
                    g.Clear(BackColor);
                    for (var y = 0; y < n; y++)
                        for (var x = 0; x < n; x++)
                            if (matrix[y][x]) g.FillRectangle(fore, (x + 4) * px, (y + 4) * px, px, px);
                    if (Options.ShowCodeText)
                        using (var font = new Font(FontFamily.GenericSansSerif, 8f))
                            g.DrawString(CodeText ?? "", font, fore, new RectangleF(0, (n + 8) * px, bmp.Width, textH));
                }
                if (RotationAngle % 360 != 0)
                {
                    var turn = ((int)Math.Round(RotationAngle / 90) % 4 + 4) % 4;
                    bmp.RotateFlip(turn switch { 1 => RotateFlipType.Rotate90FlipNone, 2 => RotateFlipType.Rotate180FlipNone, 3 => RotateFlipType.Rotate270FlipNone, _ => RotateFlipType.RotateNoneFlipNone });
                }
                return bmp;
            }
        }

        /// <summary>
        /// Written through a file stream, whose open maps a Windows path under Mono (MONO_IOMAP); the image's own save does not.
        /// </summary>
        public void Save(string fileName, DXImageFormat format)
        {
            using var file = File.Create(fileName);
            Save(file, format);
        }

        public void Save(Stream stream, DXImageFormat format)
        {
            using var bmp = BarCodeImage;
            bmp.Save(stream, format.ToImageFormat());
        }
    }
}

namespace DevExpress.Drawing
{
    public enum DXImageFormat { Png, Bmp, Jpeg, Gif, Tiff }

    public static class DXImageFormatExtensions
    {
        public static System.Drawing.Imaging.ImageFormat ToImageFormat(this DXImageFormat format) => format switch
        {
            DXImageFormat.Bmp => System.Drawing.Imaging.ImageFormat.Bmp,
            DXImageFormat.Jpeg => System.Drawing.Imaging.ImageFormat.Jpeg,
            DXImageFormat.Gif => System.Drawing.Imaging.ImageFormat.Gif,
            DXImageFormat.Tiff => System.Drawing.Imaging.ImageFormat.Tiff,
            _ => System.Drawing.Imaging.ImageFormat.Png
        };
    }
}
