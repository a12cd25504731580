// Stand-in for Excel's Worksheet: cell values, merged areas, the formats applied to ranges, column
// widths and row heights with Excel's point arithmetic, the page setup and the shapes; Write gives
// all of it as readable text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public partial class Worksheet
    {
        public const int MaxRows = 1048576, MaxColumns = 16384;
        /// <summary>Excel's default width in characters and height in points for an 11pt Calibri Normal style.</summary>
        public const double StandardWidth = 8.43, StandardHeight = 15;

        internal readonly Dictionary<int, double> columnWidths = new Dictionary<int, double>();
        internal readonly Dictionary<int, double> rowHeights = new Dictionary<int, double>();
        internal double defaultColumnWidth = StandardWidth, defaultRowHeight = StandardHeight;
        internal readonly SortedDictionary<(int row, int column), object> values = new SortedDictionary<(int, int), object>();
        internal readonly List<Range> merges = new List<Range>();
        /// <summary>The formats set on ranges, one entry an address, in the order first set.</summary>
        internal readonly List<RangeFormat> formats = new List<RangeFormat>();

        internal Worksheet(Workbook parent, string name)
        {
            Parent = parent;
            Name = name;
            Shapes = new Shapes();
        }

        public Workbook Parent { get; }
        public string Name { get; set; }
        public PageSetup PageSetup { get; } = new PageSetup();
        public Shapes Shapes { get; }
        public string Selection { get; internal set; } = "A1";

        /// <summary>The range at an address such as "A1", "A1:B4", "A:C" or "5:10".</summary>
        public Range this[string address] { get { return Range.Parse(this, address); } }

        public Range Columns { get { return new Range(this, 1, 1, MaxRows, MaxColumns, Range.CountBy.Columns); } }
        public Range Rows { get { return new Range(this, 1, 1, MaxRows, MaxColumns, Range.CountBy.Rows); } }

        internal double ColumnWidth(int column)
        {
            return columnWidths.TryGetValue(column, out double w) ? w : defaultColumnWidth;
        }

        internal double RowHeight(int row)
        {
            return rowHeights.TryGetValue(row, out double h) ? h : defaultRowHeight;
        }

        /// <summary>The width in points of a column ColumnWidth characters wide: whole pixels (0.75pt),
        /// 7 a character plus 5 of padding; below one character 12 pixels a character.</summary>
        internal static double ColumnPoints(double width)
        {
            return (width < 1 ? Math.Round(width * 12) : Math.Round(width * 7 + 5)) * 0.75;
        }

        private double ColumnPointsAt(int column) { return ColumnPoints(ColumnWidth(column)); }

        /// <summary>Changes column widths or row heights keeping the shapes on their cells, as Excel
        /// does: each keeps the cell and offset of its top-left corner, and an xlMoveAndSize shape
        /// also those of its bottom-right corner; xlFreeFloating shapes stay.</summary>
        internal void ChangeCells(Action change)
        {
            var anchors = Shapes.items.Where(s => s.Placement != XlPlacement.xlFreeFloating).Select(s => new
            {
                s, left = Anchor(s.Left, ColumnPointsAt), top = Anchor(s.Top, RowHeight),
                right = Anchor(s.Left + s.Width, ColumnPointsAt), bottom = Anchor(s.Top + s.Height, RowHeight),
            }).ToList();
            change();
            foreach (var a in anchors)
            {
                a.s.Place(Position(a.left, ColumnPointsAt), Position(a.top, RowHeight), Position(a.right, ColumnPointsAt), Position(a.bottom, RowHeight));
            }
        }

        private static (int cell, double offset) Anchor(double at, Func<int, double> size)
        {
            int cell = 1;
            double start = 0;
            for (; start + size(cell) <= at && cell < MaxRows; cell++) start += size(cell);
            return (cell, at - start);
        }

        private static float Position((int cell, double offset) anchor, Func<int, double> size)
        {
            return (float)(Enumerable.Range(1, anchor.cell - 1).Sum(size) + Math.Min(anchor.offset, size(anchor.cell)));
        }

        internal RangeFormat Format(string address)
        {
            RangeFormat format = formats.Find(f => f.Address == address);
            if (format == null) formats.Add(format = new RangeFormat(address));
            return format;
        }

        /// <summary>Writes the sheet: page setup, custom column widths and row heights, merged areas,
        /// cell values, the formats set on ranges, and the shapes from back to front.</summary>
        public void Write(TextWriter writer)
        {
            writer.WriteLine();
            writer.WriteLine("Sheet " + Name + " (selected " + Selection + ")");
            writer.WriteLine("Page setup: " + PageSetup);
            writer.WriteLine(string.Format("Columns ({0} wide, {1}pt unless listed):", Num(defaultColumnWidth), Num(ColumnPoints(defaultColumnWidth))));
            foreach (var c in columnWidths.OrderBy(c => c.Key))
            {
                writer.WriteLine(string.Format("  {0}: {1} ({2}pt)", Range.ColumnName(c.Key), Num(c.Value), Num(ColumnPoints(c.Value))));
            }
            writer.WriteLine(string.Format("Rows ({0}pt high unless listed):", Num(defaultRowHeight)));
            foreach (var r in rowHeights.OrderBy(r => r.Key))
            {
                writer.WriteLine(string.Format("  {0}: {1}pt", r.Key, Num(r.Value)));
            }
            writer.WriteLine("Merged: " + string.Join(" ", merges.Select(m => m.Address)));
            writer.WriteLine("Cells:");
            foreach (var v in values)
            {
                writer.WriteLine(string.Format("  {0}{1} = {2}", Range.ColumnName(v.Key.column), v.Key.row, v.Value));
            }
            writer.WriteLine("Formats:");
            foreach (RangeFormat f in formats) writer.WriteLine("  " + f);
            writer.WriteLine("Shapes (back to front):");
            foreach (Shape s in Shapes) s.Write(writer, "  ");
            WriteCellsAndCharts(writer);
        }

        internal static string Num(double value)
        {
            return Math.Round(value, 2).ToString(CultureInfo.InvariantCulture);
        }
    }

    public partial class PageSetup
    {
        public XlPageOrientation Orientation { get; set; } = XlPageOrientation.xlPortrait;
        public XlPaperSize PaperSize { get; set; } = XlPaperSize.xlPaperA4;
        public object Zoom { get; set; } = 100;
        public object FitToPagesWide { get; set; } = 1;
        public object FitToPagesTall { get; set; } = 1;

        public override string ToString()
        {
            return string.Format("{0} {1}, zoom {2}, fit to {3} x {4} pages", Orientation, PaperSize, Zoom, FitToPagesWide, FitToPagesTall);
        }
    }
}
