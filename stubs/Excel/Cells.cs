// Stand-in for the Excel members that address cells by row and column number (Worksheet.Cells,
// Worksheet.Range[cell, cell], Rows[n]), cell values and formulas, number formats, the sheet's cell
// font, adding and selecting sheets; and the text these add to a written sheet.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public partial class Worksheet
    {
        /// <summary>The number formats set on ranges, by address, in the order first set.</summary>
        internal readonly List<KeyValuePair<string, object>> numberFormats = new List<KeyValuePair<string, object>>();

        /// <summary>The font of every cell of the sheet (this stand-in keeps one a sheet).</summary>
        internal Font CellFont { get; } = new Font { Name = "Calibri", Size = 11.0 };

        /// <summary>All cells; Cells[row, column] is one cell.</summary>
        public Range Cells { get { return new Range(this, 1, 1, MaxRows, MaxColumns); } }

        /// <summary>Range[cell1, cell2] is the block from one cell to the other.</summary>
        public Range Range { get { return Cells; } }

        public void Select(object Replace = null)
        {
            Parent.ActiveSheet = this;
        }

        private void WriteCellsAndCharts(TextWriter writer)
        {
            writer.WriteLine("Cell font: " + CellFont);
            writer.WriteLine("Number formats:");
            foreach (var f in numberFormats) writer.WriteLine("  " + f.Key + ": " + f.Value);
            writer.WriteLine("Charts:");
            foreach (Shape s in Shapes.Where(s => s.Chart != null)) s.Chart.Write(writer, s.Name);
        }
    }

    public partial class Range
    {
        /// <summary>With two cells, the block between them; with numbers, the cell at that row and
        /// column counted from this range's first cell.</summary>
        public Range this[object RowIndex, object ColumnIndex]
        {
            get
            {
                if (RowIndex is Range a && ColumnIndex is Range b)
                {
                    return new Range(sheet, Math.Min(a.Row, b.Row), Math.Min(a.Column, b.Column), Math.Max(a.LastRow, b.LastRow), Math.Max(a.LastColumn, b.LastColumn));
                }
                int row = Row + Convert.ToInt32(RowIndex) - 1, column = Column + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(sheet, row, column, row, column);
            }
        }

        /// <summary>Of Worksheet.Columns the n-th column, else the n-th row.</summary>
        public Range this[object index]
        {
            get
            {
                int n = Convert.ToInt32(index);
                return countBy == CountBy.Columns ? new Range(sheet, 1, Column + n - 1, Worksheet.MaxRows, Column + n - 1)
                    : new Range(sheet, Row + n - 1, 1, Row + n - 1, Worksheet.MaxColumns);
            }
        }

        internal Worksheet Sheet { get { return sheet; } }

        /// <summary>Distance in points from the sheet's left edge: the sum of the columns before.</summary>
        public double Left { get { return Enumerable.Range(1, Column - 1).Sum(c => Worksheet.ColumnPoints(sheet.ColumnWidth(c))); } }

        /// <summary>Height in points: the sum of the rows.</summary>
        public double Height { get { return Enumerable.Range(Row, LastRow - Row + 1).Sum(r => sheet.RowHeight(r)); } }

        public object Value { get { return Value2; } set { Value2 = value; } }

        /// <summary>The formula is kept as the cell's content; the stand-in does not calculate.</summary>
        public object FormulaR1C1 { get { return Value2; } set { Value2 = value; } }

        public object NumberFormatLocal
        {
            get { return sheet.numberFormats.LastOrDefault(f => f.Key == Address).Value ?? "General"; }
            set { sheet.numberFormats.Add(new KeyValuePair<string, object>(Address, value)); }
        }

        public Font Font { get { return sheet.CellFont; } }
    }

    public partial class Workbook
    {
        private Worksheet activeSheet;

        public Worksheet ActiveSheet { get { return activeSheet ?? Worksheets[1]; } internal set { activeSheet = value; } }
    }

    public partial class Sheets
    {
        public Worksheet this[string name] { get { return Find(s => s.Name == name); } }

        /// <summary>A new sheet after After, else before Before, else before the first sheet; named
        /// Sheet1, Sheet2, … by the number of sheets.</summary>
        public Worksheet Add(object Before, object After, object Count, object Type)
        {
            var sheet = new Worksheet(base[0].Parent, "Sheet" + (base.Count + 1));
            int at = After is Worksheet after ? IndexOf(after) + 1 : Before is Worksheet before ? IndexOf(before) : 0;
            Insert(at, sheet);
            return sheet;
        }
    }
}
