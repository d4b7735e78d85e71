// Stand-in for the dbAutoTrack.PDFWriter.Graphics drawing types (third-party PDF library): fonts,
// colours, borders and the page drawing surface that records PDF content operators.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using dbAutoTrack.PDFWriter;

namespace dbAutoTrack.PDFWriter.Graphics
{
    #region Enumerations
    public enum StandardFonts
    {
        Helvetica
    }

    /// <summary>The CJK fonts every PDF reader has (not embedded).</summary>
    public enum CJKFontFace
    {
        Japanese_HeiseiKakuGothic_W5,
        Chinese_STSong_Light,
        Korean_HLaTeilHyeonggiSare_Light
    }

    public enum LineStyle
    {
        Solid
    }

    public enum TextAlignment
    {
        Left,
        Center
    }

    /// <summary>Where a scaled picture sits in its box, horizontally and vertically.</summary>
    public enum PictureAlignment
    {
        Center,
        Far
    }

    public enum SizeMode
    {
        /// <summary>Fit into the box, keeping the aspect ratio.</summary>
        Scaled
    }
    #endregion

    /// <summary>An RGB colour.</summary>
    public class PDFColor
    {
        public static readonly PDFColor Black = new PDFColor(0, 0, 0);
        public static readonly PDFColor White = new PDFColor(1, 1, 1);
        public static readonly PDFColor Blue = new PDFColor(0, 0, 1);
        public static readonly PDFColor Green = new PDFColor(0, 0.5f, 0);
        public static readonly PDFColor Red = new PDFColor(1, 0, 0);

        private readonly string mComponents;

        private PDFColor(float red, float green, float blue)
        {
            mComponents = Document.Number(red) + " " + Document.Number(green) + " " + Document.Number(blue);
        }

        internal string Fill { get { return mComponents + " rg"; } }

        internal string Stroke { get { return mComponents + " RG"; } }
    }

    /// <summary>A CMYK colour, each component 0..255.</summary>
    public class CMYKColor
    {
        private readonly string mFill;

        public CMYKColor(int cyan, int magenta, int yellow, int black)
        {
            mFill = string.Format("{0} {1} {2} {3} k", Document.Number(cyan / 255f), Document.Number(magenta / 255f),
                Document.Number(yellow / 255f), Document.Number(black / 255f));
        }

        internal string Fill { get { return mFill; } }
    }

    /// <summary>A frame line: width in points, colour and style.</summary>
    public class Border
    {
        public Border(float width, PDFColor color, LineStyle style)
        {
            Width = width;
            Color = color;
        }

        internal float Width { get; private set; }

        internal PDFColor Color { get; private set; }
    }

    /// <summary>
    /// A font: Helvetica (regular or bold, with its real character widths) or a CJK font used
    /// through its UCS-2 encoding.
    /// </summary>
    public class PDFFont
    {
        #region Fields
        // Advance widths (1/1000 em) of the characters 32..126.
        private static readonly short[] HelveticaWidths = {
            278, 278, 355, 556, 556, 889, 667, 191, 333, 333, 389, 584, 278, 333, 278, 278, 556, 556, 556, 556, 556, 556, 556, 556,
            556, 556, 278, 278, 584, 584, 584, 556, 1015, 667, 667, 722, 722, 667, 611, 778, 722, 278, 500, 667, 556, 833, 722, 778,
            667, 778, 722, 667, 611, 722, 667, 944, 667, 667, 611, 278, 278, 278, 469, 556, 333, 556, 556, 500, 556, 556, 278, 556,
            556, 222, 222, 500, 222, 833, 556, 556, 556, 556, 333, 500, 278, 556, 500, 722, 500, 500, 500, 334, 260, 334, 584 };
        private static readonly short[] HelveticaBoldWidths = {
            278, 333, 474, 556, 556, 889, 722, 238, 333, 333, 389, 584, 278, 333, 278, 278, 556, 556, 556, 556, 556, 556, 556, 556,
            556, 556, 333, 333, 584, 584, 584, 611, 975, 722, 722, 722, 722, 667, 611, 778, 722, 278, 556, 722, 611, 833, 722, 778,
            667, 778, 722, 667, 611, 722, 667, 944, 667, 667, 611, 333, 278, 333, 584, 556, 333, 556, 611, 556, 611, 556, 333, 611,
            611, 278, 278, 556, 278, 889, 611, 611, 611, 611, 389, 556, 333, 611, 556, 778, 556, 556, 500, 389, 280, 389, 584 };
        // Per CJK face: font name, character collection, encoding.
        private static readonly string[,] CJKFonts = {
            { "HeiseiKakuGo-W5", "Japan1", "UniJIS-UCS2-H" },
            { "STSong-Light", "GB1", "UniGB-UCS2-H" },
            { "HYGoThic-Medium", "Korea1", "UniKS-UCS2-H" } };

        private readonly bool mBold;
        private readonly int mFace = -1;
        #endregion

        public PDFFont(CJKFontFace face)
        {
            mFace = (int)face;
        }

        public PDFFont(StandardFonts font, FontStyle style)
        {
            mBold = (style & FontStyle.Bold) != 0;
        }

        /// <summary>The name the page resources give the font.</summary>
        internal string ResourceName
        {
            get { return mFace >= 0 ? "C" + mFace : (mBold ? "HB" : "H"); }
        }

        /// <summary>The width of the text in points at the given size.</summary>
        public float GetTextWidth(string text, int size)
        {
            float width = 0;
            foreach (char c in text ?? "")
            {
                if (mFace >= 0)
                    width += c < 128 ? 500 : 1000;
                else
                    width += c >= 32 && c <= 126 ? (mBold ? HelveticaBoldWidths : HelveticaWidths)[c - 32] : 556;
            }
            return width * size / 1000f;
        }

        /// <summary>The text as a PDF hex string in the font's encoding.</summary>
        internal string Encode(string text)
        {
            StringBuilder hex = new StringBuilder("<");
            foreach (char c in text ?? "")
                hex.Append(mFace >= 0 ? ((int)c).ToString("X4") : (c < 256 ? (int)c : '?').ToString("X2"));
            return hex.Append('>').ToString();
        }

        /// <summary>Writes the font's objects into the document and returns the number of the font object.</summary>
        internal int WriteObjects(Document document)
        {
            int font = document.NewObject();
            if (mFace < 0)
            {
                document.WriteObject(font, string.Format("<< /Type /Font /Subtype /Type1 /BaseFont /{0} /Encoding /WinAnsiEncoding >>",
                    mBold ? "Helvetica-Bold" : "Helvetica"));
                return font;
            }
            int descendant = document.NewObject(), descriptor = document.NewObject();
            string name = CJKFonts[mFace, 0];
            document.WriteObject(font, string.Format("<< /Type /Font /Subtype /Type0 /BaseFont /{0}-{1} /Encoding /{1} /DescendantFonts [{2} 0 R] >>",
                name, CJKFonts[mFace, 2], descendant));
            document.WriteObject(descendant, string.Format("<< /Type /Font /Subtype /CIDFontType0 /BaseFont /{0} /CIDSystemInfo << /Registry (Adobe) /Ordering ({1}) /Supplement 2 >> /FontDescriptor {2} 0 R /DW 1000 /W [1 95 500] >>",
                name, CJKFonts[mFace, 1], descriptor));
            document.WriteObject(descriptor, string.Format("<< /Type /FontDescriptor /FontName /{0} /Flags 4 /FontBBox [0 -200 1000 900] /ItalicAngle 0 /Ascent 880 /Descent -120 /CapHeight 700 /StemV 80 >>", name));
            return font;
        }
    }

    /// <summary>
    /// The drawing surface of a page. Positions are points from the top left corner of the page;
    /// a text position is the top of its line.
    /// </summary>
    public class PDFGraphics
    {
        /// <summary>An image placed on the page, kept as JPEG.</summary>
        internal class PageImage
        {
            public int Width;
            public int Height;
            public byte[] Jpeg;
        }

        #region Fields
        private readonly Page mPage;
        private readonly StringBuilder mContent = new StringBuilder();
        private readonly Dictionary<string, PDFFont> mFonts = new Dictionary<string, PDFFont>();
        private readonly List<PageImage> mImages = new List<PageImage>();
        private readonly List<string> mAnnotations = new List<string>();
        #endregion

        internal PDFGraphics(Page page)
        {
            mPage = page;
        }

        #region Recorded content
        internal string Content { get { return mContent.ToString(); } }

        internal ICollection<PDFFont> Fonts { get { return mFonts.Values; } }

        internal List<PageImage> Images { get { return mImages; } }

        internal List<string> Annotations { get { return mAnnotations; } }
        #endregion

        #region Text
        public void DrawString(float x, float y, string text, PDFFont font, int size)
        {
            DrawString(x, y, text, PDFColor.Black, font, size, false, false);
        }

        public void DrawString(float x, float y, string text, PDFColor color, PDFFont font, int size)
        {
            DrawString(x, y, text, color, font, size, false, false);
        }

        /// <summary>Draws one line of text, optionally underlined and/or struck out.</summary>
        public void DrawString(float x, float y, string text, PDFColor color, PDFFont font, int size, bool underline, bool strikeout)
        {
            mFonts[font.ResourceName] = font;
            float baseline = mPage.Height - y - size * 0.8f;
            mContent.AppendFormat("BT /{0} {1} Tf {2} {3} {4} Td {5} Tj ET\n", font.ResourceName, size, color.Fill,
                Document.Number(x), Document.Number(baseline), font.Encode(text));
            float width = font.GetTextWidth(text, size);
            if (underline)
                Line(x, baseline - size * 0.12f, width, size / 16f, color);
            if (strikeout)
                Line(x, baseline + size * 0.3f, width, size / 16f, color);
        }

        /// <summary>Draws the text as a link that opens the address.</summary>
        public void DrawLinkToURI(string uri, string text, PDFFont font, int size, PDFColor color, float x, float y, bool underline)
        {
            DrawString(x, y, text, color, font, size, underline, false);
            float top = mPage.Height - y;
            mAnnotations.Add(string.Format("<< /Type /Annot /Subtype /Link /Rect [{0} {1} {2} {3}] /Border [0 0 0] /A << /S /URI /URI ({4}) >> >>",
                Document.Number(x), Document.Number(top - size * 1.1f), Document.Number(x + font.GetTextWidth(text, size)), Document.Number(top),
                uri.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")));
        }
        #endregion

        #region Images
        /// <summary>Draws the image scaled into the box (keeping its aspect ratio), placed in the box by the alignment.</summary>
        public void DrawImage(Image image, float x, float y, float width, float height, PictureAlignment alignment, SizeMode mode)
        {
            if (image == null || image.Width == 0 || image.Height == 0)
                return;
            float scale = Math.Min(width / image.Width, height / image.Height);
            float w = image.Width * scale, h = image.Height * scale;
            float share = alignment == PictureAlignment.Center ? 0.5f : 1f;
            float left = x + (width - w) * share, top = y + (height - h) * share;

            // Flattened onto white, so transparent parts stay white in the JPEG.
            PageImage pageImage = new PageImage();
            pageImage.Width = image.Width;
            pageImage.Height = image.Height;
            using (Bitmap flat = new Bitmap(image.Width, image.Height))
            using (MemoryStream jpeg = new MemoryStream())
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(flat))
                {
                    g.Clear(Color.White);
                    g.DrawImage(image, 0, 0, image.Width, image.Height);
                }
                flat.Save(jpeg, ImageFormat.Jpeg);
                pageImage.Jpeg = jpeg.ToArray();
            }
            mImages.Add(pageImage);
            mContent.AppendFormat("q {0} 0 0 {1} {2} {3} cm /Im{4} Do Q\n", Document.Number(w), Document.Number(h),
                Document.Number(left), Document.Number(mPage.Height - top - h), mImages.Count - 1);
        }

        /// <summary>Draws one frame of a (multi-frame) image into the box and frames the box with the border.</summary>
        public void DrawImageFrame(Image image, int frame, float x, float y, float width, float height, PictureAlignment alignment, SizeMode mode, Border border)
        {
            if (image != null && frame > 0)
                image.SelectActiveFrame(new FrameDimension(image.FrameDimensionsList[0]), frame);
            DrawImage(image, x, y, width, height, alignment, mode);
            Rectangle(x, y, width, height, null, border);
        }
        #endregion

        #region Tables and lines
        /// <summary>Draws the table with its top left corner at the position.</summary>
        public void DrawTable(float x, float y, Table table)
        {
            float top = y;
            foreach (Row row in table.Rows)
            {
                TableStyle style = row.Style;
                float rowHeight = row.Height, left = x;
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    float width = table.Columns[i];
                    Rectangle(left, top, width, rowHeight, style.Background, style.Border);
                    if (i < row.Cells.Count)
                        DrawCellText(row.Cells[i], style, left, top, width, rowHeight, table.CellPadding);
                    left += width;
                }
                top += rowHeight;
            }
        }

        private void DrawCellText(Cell cell, TableStyle style, float left, float top, float width, float height, float padding)
        {
            string[] lines = style.Multiline ? cell.Text.Split('\n') : new string[] { cell.Text };
            float lineHeight = style.Size * 1.2f;
            int vertical = (int)style.ContentAlignment;
            float textTop = top + padding;
            if ((vertical & 0x070) != 0)
                textTop = top + (height - lineHeight * lines.Length) / 2 + style.Size * 0.1f;
            else if ((vertical & 0x700) != 0)
                textTop = top + height - padding - lineHeight * lines.Length;
            foreach (string line in lines)
            {
                float textWidth = style.Font.GetTextWidth(line, style.Size);
                float textLeft = cell.TextAlign == TextAlignment.Center ? left + (width - textWidth) / 2 : left + padding;
                DrawString(textLeft, textTop, line, style.Color, style.Font, style.Size);
                textTop += lineHeight;
            }
        }

        private void Line(float x, float pdfY, float width, float thickness, PDFColor color)
        {
            mContent.AppendFormat("{0} w {1} {2} {3} m {4} {3} l S\n", Document.Number(thickness), color.Stroke,
                Document.Number(x), Document.Number(pdfY), Document.Number(x + width));
        }

        /// <summary>Fills (when a fill colour is given) and frames (when a border is given) a box.</summary>
        private void Rectangle(float x, float y, float width, float height, CMYKColor fill, Border border)
        {
            string box = string.Format("{0} {1} {2} {3} re", Document.Number(x), Document.Number(mPage.Height - y - height),
                Document.Number(width), Document.Number(height));
            if (fill != null)
                mContent.AppendFormat("{0} {1} f\n", fill.Fill, box);
            if (border != null)
                mContent.AppendFormat("[] 0 d {0} w {1} {2} S\n", Document.Number(border.Width), border.Color.Stroke, box);
        }
        #endregion
    }
}
