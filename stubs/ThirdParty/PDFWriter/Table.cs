// Stand-in for the dbAutoTrack.PDFWriter.Graphics table types (third-party PDF library): a grid
// of text cells that PDFGraphics.DrawTable draws as framed boxes.
using System.Collections.Generic;
using System.Drawing;

namespace dbAutoTrack.PDFWriter.Graphics
{
    /// <summary>How the cells of a row look.</summary>
    public class TableStyle
    {
        /// <summary>A style whose cells are filled with the background colour.</summary>
        public TableStyle(PDFFont font, int size, PDFColor color, TextAlignment textAlignment, ContentAlignment contentAlignment,
            bool fillBackground, CMYKColor background, Border border, bool multiline)
            : this(font, size, color, textAlignment, contentAlignment, fillBackground, multiline, border)
        {
            Background = fillBackground ? background : null;
        }

        /// <summary>A style without background; with <paramref name="multiline"/> a cell's text breaks at its line feeds.</summary>
        public TableStyle(PDFFont font, int size, PDFColor color, TextAlignment textAlignment, ContentAlignment contentAlignment,
            bool fillBackground, bool multiline, Border border)
        {
            Font = font;
            Size = size;
            Color = color;
            TextAlignment = textAlignment;
            ContentAlignment = contentAlignment;
            Multiline = multiline;
            Border = border;
        }

        internal PDFFont Font { get; private set; }
        internal int Size { get; private set; }
        internal PDFColor Color { get; private set; }
        internal TextAlignment TextAlignment { get; private set; }
        /// <summary>The vertical place of the text in the cell (top, middle or bottom).</summary>
        internal ContentAlignment ContentAlignment { get; private set; }
        internal bool Multiline { get; private set; }
        internal CMYKColor Background { get; private set; }
        internal Border Border { get; private set; }
    }

    /// <summary>A table: column widths in points, rows of cells.</summary>
    public class Table
    {
        private readonly List<float> mColumns = new List<float>();
        private readonly List<Row> mRows = new List<Row>();

        public Table(TableStyle style)
        {
            Style = style;
        }

        internal TableStyle Style { get; private set; }

        /// <summary>Space between a cell's frame and its text, in points.</summary>
        public float CellPadding { get; set; }

        public List<float> Columns { get { return mColumns; } }

        public List<Row> Rows { get { return mRows; } }

        public float Width
        {
            get
            {
                float width = 0;
                foreach (float column in mColumns)
                    width += column;
                return width;
            }
        }

        public float Height
        {
            get
            {
                float height = 0;
                foreach (Row row in mRows)
                    height += row.Height;
                return height;
            }
        }
    }

    /// <summary>A row of a table.</summary>
    public class Row
    {
        private readonly Table mTable;
        private float mHeight;

        public Row(Table table, TableStyle style)
        {
            mTable = table;
            Style = style ?? table.Style;
            Cells = new CellCollection(this);
        }

        internal TableStyle Style { get; private set; }

        public CellCollection Cells { get; private set; }

        /// <summary>The row height; when not set, one line of text plus the cell padding.</summary>
        public float Height
        {
            get { return mHeight > 0 ? mHeight : Style.Size * 1.2f + 2 * mTable.CellPadding; }
            set { mHeight = value; }
        }
    }

    /// <summary>A cell: its text and how the text aligns.</summary>
    public class Cell
    {
        internal Cell(string text, TextAlignment textAlign)
        {
            Text = text ?? "";
            TextAlign = textAlign;
        }

        internal string Text { get; private set; }

        public TextAlignment TextAlign { get; set; }
    }

    /// <summary>The cells of a row, one per column.</summary>
    public class CellCollection : List<Cell>
    {
        private readonly Row mRow;

        internal CellCollection(Row row)
        {
            mRow = row;
        }

        /// <summary>Adds a cell with the text, aligned as the row's style says.</summary>
        public Cell Add(string text)
        {
            Cell cell = new Cell(text, mRow.Style.TextAlignment);
            base.Add(cell);
            return cell;
        }
    }
}
