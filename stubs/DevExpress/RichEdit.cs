// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraPrinting
{
    /// <summary>
    /// Only High is defined in this stub. DevExpress's enum also has Lowest, Low, Medium and
    /// Highest.
    /// </summary>
    public enum PdfJpegImageQuality { High }

    public class PdfExportOptions
    {
        public PdfJpegImageQuality ImageQuality { get; set; } = PdfJpegImageQuality.High;
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    // Sizes are in document units, 1/300 inch; a new document has one A4 section with 1 inch margins.
    public class Document : IDisposable
    {
        internal Document()
        {
            Sections = new SectionCollection(new List<Section> { new Section() });
            Images = new DocumentImageCollection();
        }

        public SectionCollection Sections { get; }

        public DocumentImageCollection Images { get; }

        public void Dispose() => Images.Dispose();

        // The text of an editor's document lives in the editor's RichTextBox; a server document keeps its own.
        private readonly System.Windows.Forms.RichTextBox box;
        private string text = "";

        internal Document(System.Windows.Forms.RichTextBox box) : this()
        {
            this.box = box;
            DefaultCharacterProperties = new CharacterProperties(box);
        }

        // The font of the document's text: in an editor, the box's font.
        public CharacterProperties DefaultCharacterProperties { get; private set; } = new CharacterProperties(null);

        private string Text => box != null ? box.Text : text;

        // Each paragraph ends in a paragraph mark, the last one too.
        public DocumentRange Range => new DocumentRange(0, Text.Length + 1);

        public DocumentRange Selection => box != null ? new DocumentRange(box.SelectionStart, box.SelectionLength) : new DocumentRange(0, 0);

        public ParagraphCollection Paragraphs => new ParagraphCollection(Text.Split('\n').Length);

        public string GetText(DocumentRange range)
        {
            var t = Text;
            var start = Math.Max(0, Math.Min(range.Start, t.Length));
            return t.Substring(start, Math.Max(0, Math.Min(range.Length, t.Length - start)));
        }

        /// <summary>
        /// Returns nothing here, whereas DevExpress returns the DocumentRange of the appended text.
        /// </summary>
        public void AppendText(string value)
        {
            if (box != null) box.AppendText(value ?? "");
            else text += value;
        }
    }

    public class CharacterProperties
    {
        private readonly System.Windows.Forms.RichTextBox box;
        private string fontName;
        private float? fontSize;

        internal CharacterProperties(System.Windows.Forms.RichTextBox box) => this.box = box;

        public string FontName
        {
            get => box != null ? box.Font.Name : fontName;
            set
            {
                fontName = value;
                if (box != null && !string.IsNullOrEmpty(value))
                    box.Font = new System.Drawing.Font(value, box.Font.Size, box.Font.Style);
            }
        }

        public float? FontSize
        {
            get => box != null ? box.Font.Size : fontSize;
            set
            {
                fontSize = value;
                if (box != null && value > 0)
                    box.Font = new System.Drawing.Font(box.Font.FontFamily, value.Value, box.Font.Style);
            }
        }
    }

    public class DocumentRange
    {
        public DocumentRange(int start, int length)
        {
            Start = start;
            Length = length;
        }

        public int Start { get; }

        public int Length { get; }
    }

    public class ParagraphCollection
    {
        internal ParagraphCollection(int count) => Count = count;

        public int Count { get; }
    }

    public class SectionCollection : ReadOnlyCollection<Section>
    {
        internal SectionCollection(IList<Section> sections) : base(sections)
        {
        }
    }

    public class Section
    {
        internal Section()
        {
        }

        public SectionMargins Margins { get; } = new SectionMargins();

        public SectionPage Page { get; } = new SectionPage();
    }

    public class SectionMargins
    {
        public float Left { get; set; } = 300f;

        public float Right { get; set; } = 300f;

        public float Top { get; set; } = 300f;

        public float Bottom { get; set; } = 300f;
    }

    public class SectionPage
    {
        public float Width { get; set; } = 2480.3f;

        public float Height { get; set; } = 3507.9f;
    }

    public class DocumentImageCollection : IEnumerable<DocumentImage>, IDisposable
    {
        private readonly List<DocumentImage> images = new List<DocumentImage>();

        internal DocumentImageCollection()
        {
        }

        // The document keeps its own copy, so the caller may dispose the image it passed.
        public DocumentImage Append(Image image)
        {
            var documentImage = new DocumentImage((Image)image.Clone());
            images.Add(documentImage);
            return documentImage;
        }

        public IEnumerator<DocumentImage> GetEnumerator() => images.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose()
        {
            foreach (DocumentImage image in images)
                image.Image.Dispose();
            images.Clear();
        }
    }

    public class DocumentImage
    {
        internal DocumentImage(Image image)
        {
            Image = image;
        }

        internal Image Image { get; }

        public SizeF Size => new SizeF(Image.Width * 300f / Dpi(Image.HorizontalResolution), Image.Height * 300f / Dpi(Image.VerticalResolution));

        private static float Dpi(float resolution) => resolution > 0 ? resolution : 96f;
    }
}

namespace DevExpress.XtraRichEdit
{
    public class RichEditDocumentServer : IDisposable
    {
        public Document Document { get; } = new Document();

        /// <summary>
        /// Only the document's images reach the PDF; its text and fonts are not written. DevExpress
        /// exports the whole laid-out document.
        /// </summary>
        public void ExportToPdf(Stream stream, PdfExportOptions options) => PdfWriter.Write(Document, stream, options ?? new PdfExportOptions());

        public void Dispose() => Document.Dispose();
    }

    // Writes the document's images as JPEG pictures on PDF pages of the first section's size: they run down from the
    // top margin at the left margin, and one that does not fit below the previous one starts a new page.
    internal static class PdfWriter
    {
        private const float PointsPerUnit = 72f / 300f;

        public static void Write(Document document, Stream stream, PdfExportOptions options)
        {
            Section section = document.Sections[0];
            SectionMargins m = section.Margins;
            float pageWidth = section.Page.Width, pageHeight = section.Page.Height;

            var pages = new List<List<(int Image, float X, float Y, SizeF Size)>> { new List<(int, float, float, SizeF)>() };
            List<DocumentImage> images = document.Images.ToList();
            float y = m.Top;
            for (int i = 0; i < images.Count; i++)
            {
                SizeF size = images[i].Size;
                if (y > m.Top && y + size.Height > pageHeight - m.Bottom + 0.5f)
                {
                    pages.Add(new List<(int, float, float, SizeF)>());
                    y = m.Top;
                }
                pages[pages.Count - 1].Add((i, m.Left, y, size));
                y += size.Height;
            }

            long quality = options.ImageQuality == PdfJpegImageQuality.High ? 90L : 75L;
            int firstPage = 3 + images.Count;
            int objects = firstPage - 1 + 2 * pages.Count;
            var offsets = new long[objects + 1];
            var pdf = new Output(stream);

            pdf.Write("%PDF-1.4\n%\u00E2\u00E3\u00CF\u00D3\n");

            offsets[1] = pdf.Position;
            pdf.Write("1 0 obj\n<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");

            offsets[2] = pdf.Position;
            string kids = string.Join(" ", Enumerable.Range(0, pages.Count).Select(p => $"{firstPage + 2 * p} 0 R"));
            pdf.Write($"2 0 obj\n<< /Type /Pages /Kids [{kids}] /Count {pages.Count} >>\nendobj\n");

            for (int i = 0; i < images.Count; i++)
            {
                Image image = images[i].Image;
                byte[] jpeg = Jpeg(image, quality);
                offsets[3 + i] = pdf.Position;
                pdf.Write($"{3 + i} 0 obj\n<< /Type /XObject /Subtype /Image /Width {image.Width} /Height {image.Height} /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length {jpeg.Length} >>\nstream\n");
                pdf.Write(jpeg);
                pdf.Write("\nendstream\nendobj\n");
            }

            for (int p = 0; p < pages.Count; p++)
            {
                int pageObject = firstPage + 2 * p;
                string content = string.Concat(pages[p].Select(placed =>
                    $"q {N(placed.Size.Width * PointsPerUnit)} 0 0 {N(placed.Size.Height * PointsPerUnit)} {N(placed.X * PointsPerUnit)} {N((pageHeight - placed.Y - placed.Size.Height) * PointsPerUnit)} cm /Im{placed.Image} Do Q\n"));
                string xObjects = string.Join(" ", pages[p].Select(placed => $"/Im{placed.Image} {3 + placed.Image} 0 R"));

                offsets[pageObject] = pdf.Position;
                pdf.Write($"{pageObject} 0 obj\n<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {N(pageWidth * PointsPerUnit)} {N(pageHeight * PointsPerUnit)}] /Resources << /XObject << {xObjects} >> >> /Contents {pageObject + 1} 0 R >>\nendobj\n");

                offsets[pageObject + 1] = pdf.Position;
                pdf.Write($"{pageObject + 1} 0 obj\n<< /Length {content.Length} >>\nstream\n{content}endstream\nendobj\n");
            }

            long xref = pdf.Position;
            pdf.Write($"xref\n0 {objects + 1}\n0000000000 65535 f \n");
            for (int i = 1; i <= objects; i++)
                pdf.Write($"{offsets[i]:D10} 00000 n \n");
            pdf.Write($"trailer\n<< /Size {objects + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            stream.Flush();
        }

        private static string N(float value) => Math.Round(value, 3).ToString("0.###", CultureInfo.InvariantCulture);

        // Drawn on white first, as JPEG has no transparency.
        private static byte[] Jpeg(Image image, long quality)
        {
            using (var rgb = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(rgb))
                {
                    g.Clear(Color.White);
                    g.DrawImage(image, 0, 0, image.Width, image.Height);
                }
                ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                using (var parameters = new EncoderParameters(1))
                using (var ms = new MemoryStream())
                {
                    parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                    rgb.Save(ms, codec, parameters);
                    return ms.ToArray();
                }
            }
        }

        private sealed class Output
        {
            private readonly Stream stream;

            public Output(Stream stream)
            {
                this.stream = stream;
            }

            public long Position { get; private set; }

            public void Write(string text) => Write(text.Select(c => (byte)c).ToArray());

            public void Write(byte[] bytes)
            {
                stream.Write(bytes, 0, bytes.Length);
                Position += bytes.Length;
            }
        }
    }
}
