// Stand-in for the dbAutoTrack.PDFWriter document model (third-party PDF library): a document of
// pages that writes itself as a PDF 1.4 file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using dbAutoTrack.PDFWriter.Graphics;

namespace dbAutoTrack.PDFWriter
{
    /// <summary>Paper sizes.</summary>
    public enum PageSize
    {
        A4
    }

    /// <summary>One page; coordinates are points from the top left corner.</summary>
    public class Page
    {
        private PDFGraphics mGraphics;

        public Page(PageSize size)
        {
            // A4 in points (1/72 inch)
            Width = 595.28f;
            Height = 841.89f;
        }

        public float Width { get; private set; }

        public float Height { get; private set; }

        /// <summary>The drawing surface of the page, created on first use.</summary>
        public PDFGraphics Graphics
        {
            get
            {
                if (mGraphics == null)
                    mGraphics = new PDFGraphics(this);
                return mGraphics;
            }
        }
    }

    /// <summary>A PDF document: its pages and its information entries.</summary>
    public class Document
    {
        #region Fields
        private readonly List<Page> mPages = new List<Page>();
        private MemoryStream mOutput;
        private List<long> mOffsets;
        #endregion

        #region Properties
        /// <summary>The licence key of the library; the stand-in has no licensed features and only keeps it.</summary>
        public string LicenseKey { get; set; }

        /// <summary>The licence hash of the library; the stand-in only keeps it.</summary>
        public string LicenseHash { get; set; }

        public string Author { get; set; }

        public string Title { get; set; }

        public string Subject { get; set; }

        public string Keywords { get; set; }

        public List<Page> Pages
        {
            get { return mPages; }
        }
        #endregion

        /// <summary>Writes the document as a PDF file to the stream.</summary>
        public void Generate(Stream stream)
        {
            mOutput = new MemoryStream();
            mOffsets = new List<long>();
            Write("%PDF-1.4\n%\u00e2\u00e3\u00cf\u00d3\n");
            int catalog = NewObject(), pages = NewObject(), info = NewObject();
            Dictionary<string, int> fonts = new Dictionary<string, int>();
            StringBuilder kids = new StringBuilder();
            foreach (Page page in mPages)
            {
                PDFGraphics g = page.Graphics;
                StringBuilder resources = new StringBuilder("/Font <<");
                foreach (PDFFont font in g.Fonts)
                {
                    int fontObject;
                    if (!fonts.TryGetValue(font.ResourceName, out fontObject))
                    {
                        fontObject = font.WriteObjects(this);
                        fonts.Add(font.ResourceName, fontObject);
                    }
                    resources.AppendFormat(" /{0} {1} 0 R", font.ResourceName, fontObject);
                }
                resources.Append(" >> /XObject <<");
                for (int i = 0; i < g.Images.Count; i++)
                {
                    int image = NewObject();
                    WriteStream(image, string.Format("/Type /XObject /Subtype /Image /Width {0} /Height {1} /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode",
                        g.Images[i].Width, g.Images[i].Height), g.Images[i].Jpeg);
                    resources.AppendFormat(" /Im{0} {1} 0 R", i, image);
                }
                resources.Append(" >>");
                int content = NewObject();
                WriteStream(content, "", Encoding.ASCII.GetBytes(g.Content));
                int pageObject = NewObject();
                WriteObject(pageObject, string.Format("<< /Type /Page /Parent {0} 0 R /MediaBox [0 0 {1} {2}] /Resources << {3} >> /Contents {4} 0 R /Annots [{5}] >>",
                    pages, Number(page.Width), Number(page.Height), resources, content, string.Join(" ", g.Annotations.ToArray())));
                kids.AppendFormat("{0} 0 R ", pageObject);
            }
            WriteObject(pages, string.Format("<< /Type /Pages /Kids [{0}] /Count {1} >>", kids, mPages.Count));
            WriteObject(catalog, string.Format("<< /Type /Catalog /Pages {0} 0 R >>", pages));
            WriteObject(info, string.Format("<< /Producer {0} /Author {1} /Title {2} /Subject {3} /Keywords {4} /CreationDate {5} >>",
                TextString("dbAutoTrack.PDFWriter stand-in"), TextString(Author), TextString(Title), TextString(Subject), TextString(Keywords),
                TextString(DateTime.Now.ToString("'D:'yyyyMMddHHmmss", CultureInfo.InvariantCulture))));
            long xref = mOutput.Position;
            StringBuilder table = new StringBuilder();
            table.AppendFormat("xref\n0 {0}\n0000000000 65535 f \n", mOffsets.Count + 1);
            foreach (long offset in mOffsets)
                table.AppendFormat("{0:D10} 00000 n \n", offset);
            table.AppendFormat("trailer\n<< /Size {0} /Root {1} 0 R /Info {2} 0 R >>\nstartxref\n{3}\n%%EOF\n", mOffsets.Count + 1, catalog, info, xref);
            Write(table.ToString());
            mOutput.WriteTo(stream);
        }

        #region Writing helpers
        /// <summary>Reserves the next object number.</summary>
        internal int NewObject()
        {
            mOffsets.Add(0);
            return mOffsets.Count;
        }

        internal void WriteObject(int number, string body)
        {
            mOffsets[number - 1] = mOutput.Position;
            Write(string.Format("{0} 0 obj\n{1}\nendobj\n", number, body));
        }

        internal void WriteStream(int number, string dictionary, byte[] data)
        {
            mOffsets[number - 1] = mOutput.Position;
            Write(string.Format("{0} 0 obj\n<< {1} /Length {2} >>\nstream\n", number, dictionary, data.Length));
            mOutput.Write(data, 0, data.Length);
            Write("\nendstream\nendobj\n");
        }

        private void Write(string text)
        {
            byte[] bytes = Encoding.GetEncoding("iso-8859-1").GetBytes(text);
            mOutput.Write(bytes, 0, bytes.Length);
        }

        /// <summary>A number as PDF writes it (invariant, at most three decimals).</summary>
        internal static string Number(float value)
        {
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }

        /// <summary>A text string in UTF-16 with byte order mark, as a hex string.</summary>
        internal static string TextString(string text)
        {
            StringBuilder hex = new StringBuilder("<FEFF");
            foreach (char c in text ?? "")
                hex.Append(((int)c).ToString("X4"));
            return hex.Append('>').ToString();
        }
        #endregion
    }
}
