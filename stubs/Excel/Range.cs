// Stand-in for Excel's Range (a block of cells of one sheet) with its Interior and Borders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
    public partial class Range
    {
        /// <summary>What Count counts: Worksheet.Columns counts columns, Worksheet.Rows rows.</summary>
        internal enum CountBy { Cells, Columns, Rows }

        private readonly Worksheet sheet;
        private readonly CountBy countBy;

        internal Range(Worksheet sheet, int top, int left, int bottom, int right, CountBy countBy = CountBy.Cells)
        {
            this.sheet = sheet;
            Row = top;
            Column = left;
            LastRow = bottom;
            LastColumn = right;
            this.countBy = countBy;
        }

        public int Row { get; }
        public int Column { get; }
        internal int LastRow { get; }
        internal int LastColumn { get; }

        /// <summary>"A1" style: "A:C" for whole columns, "5:10" for whole rows.</summary>
        public string Address
        {
            // Excel's Address gives absolute references by default, such as "$A$1", "$A:$C" or
            // "$5:$10", but this one leaves out the dollar signs.
            get
            {
                if (Row == 1 && LastRow == Worksheet.MaxRows) return ColumnName(Column) + ":" + ColumnName(LastColumn);
                if (Column == 1 && LastColumn == Worksheet.MaxColumns) return Row + ":" + LastRow;
                string first = ColumnName(Column) + Row;
                return Row == LastRow && Column == LastColumn ? first : first + ":" + ColumnName(LastColumn) + LastRow;
            }
        }

        public int Count
        {
            get
            {
                int columns = LastColumn - Column + 1, rows = LastRow - Row + 1;
                return countBy == CountBy.Columns ? columns : countBy == CountBy.Rows ? rows : checked(columns * rows);
            }
        }

        private IEnumerable<int> ColumnNumbers { get { return Enumerable.Range(Column, LastColumn - Column + 1); } }
        private IEnumerable<int> RowNumbers { get { return Enumerable.Range(Row, LastRow - Row + 1); } }
        private bool AllColumns { get { return Column == 1 && LastColumn == Worksheet.MaxColumns; } }
        private bool AllRows { get { return Row == 1 && LastRow == Worksheet.MaxRows; } }

        /// <summary>Width in points: the sum of the columns.</summary>
        public double Width { get { return ColumnNumbers.Sum(c => Worksheet.ColumnPoints(sheet.ColumnWidth(c))); } }

        /// <summary>Distance in points from the top of the sheet: the sum of the rows above.</summary>
        public double Top { get { return Enumerable.Range(1, Row - 1).Sum(r => sheet.RowHeight(r)); } }

        /// <summary>The width in characters of the first column (Excel gives null when the columns differ).</summary>
        public double ColumnWidth
        {
            get { return sheet.ColumnWidth(Column); }
            set
            {
                sheet.ChangeCells(() =>
                {
                    if (AllColumns)
                    {
                        sheet.columnWidths.Clear();
                        sheet.defaultColumnWidth = value;
                    }
                    else
                    {
                        foreach (int n in ColumnNumbers) sheet.columnWidths[n] = value;
                    }
                });
            }
        }

        /// <summary>The height in points of the first row (Excel gives null when the rows differ).</summary>
        public double RowHeight
        {
            get { return sheet.RowHeight(Row); }
            set
            {
                sheet.ChangeCells(() =>
                {
                    if (AllRows)
                    {
                        sheet.rowHeights.Clear();
                        sheet.defaultRowHeight = value;
                    }
                    else
                    {
                        foreach (int n in RowNumbers) sheet.rowHeights[n] = value;
                    }
                });
            }
        }

        /// <summary>The value of the first cell; setting fills every cell of the range except those
        /// hidden inside a merged area.</summary>
        public object Value2
        {
            // For a block of cells, Excel reads an object[,] of all the values and writes an array
            // element by element; here reading gives only the first cell, and any value, array or
            // not, is stored whole in every cell.
            get { return sheet.values.TryGetValue((Row, Column), out object v) ? v : null; }
            set
            {
                foreach (int r in RowNumbers)
                {
                    foreach (int c in ColumnNumbers)
                    {
                        if (sheet.merges.Any(m => m.Contains(r, c) && (m.Row != r || m.Column != c))) continue;
                        if (value == null) sheet.values.Remove((r, c));
                        else sheet.values[(r, c)] = value;
                    }
                }
            }
        }

        /// <summary>Merging keeps the value of the first cell only, as Excel does.</summary>
        public bool MergeCells
        {
            get { return sheet.merges.Any(m => m.Contains(Row, Column) && m.Contains(LastRow, LastColumn)); }
            set
            {
                sheet.merges.RemoveAll(m => m.Overlaps(this));
                if (!value || Count == 1) return;
                foreach (var key in sheet.values.Keys.Where(k => Contains(k.row, k.column) && (k.row != Row || k.column != Column)).ToList())
                {
                    sheet.values.Remove(key);
                }
                sheet.merges.Add(this);
            }
        }

        public object HorizontalAlignment
        {
            get { return sheet.Format(Address).HorizontalAlignment ?? XlHAlign.xlHAlignGeneral; }
            set { sheet.Format(Address).HorizontalAlignment = value; }
        }

        public object VerticalAlignment
        {
            get { return sheet.Format(Address).VerticalAlignment ?? XlVAlign.xlVAlignBottom; }
            set { sheet.Format(Address).VerticalAlignment = value; }
        }

        public Interior Interior { get { return sheet.Format(Address).Interior; } }
        public Borders Borders { get { return sheet.Format(Address).Borders; } }

        public object Select()
        {
            sheet.Selection = Address;
            return true;
        }

        internal bool Contains(int row, int column)
        {
            return Row <= row && row <= LastRow && Column <= column && column <= LastColumn;
        }

        internal bool Overlaps(Range other)
        {
            return Row <= other.LastRow && other.Row <= LastRow && Column <= other.LastColumn && other.Column <= LastColumn;
        }

        /// <summary>1 is "A", 26 "Z", 27 "AA".</summary>
        internal static string ColumnName(int column)
        {
            string name = "";
            for (; column > 0; column = (column - 1) / 26) name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }

        private static readonly Regex Part = new Regex(@"^\$?([A-Za-z]*)\$?([0-9]*)$");

        /// <summary>Reads "A1", "A1:B4", "A:C" or "5:10".</summary>
        internal static Range Parse(Worksheet sheet, string address)
        {
            string[] parts = address.Split(':');
            if (parts.Length > 2) throw new ArgumentException("Not a range address: " + address);
            Match first = Part.Match(parts[0]), last = Part.Match(parts[parts.Length - 1]);
            if (!first.Success || !last.Success || first.Value.Length == 0) throw new ArgumentException("Not a range address: " + address);
            int c1 = ColumnNumber(first.Groups[1].Value, 1), c2 = ColumnNumber(last.Groups[1].Value, Worksheet.MaxColumns);
            int r1 = RowNumber(first.Groups[2].Value, 1), r2 = RowNumber(last.Groups[2].Value, Worksheet.MaxRows);
            return new Range(sheet, Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2));
        }

        private static int ColumnNumber(string letters, int whole)
        {
            if (letters.Length == 0) return whole;
            int n = letters.ToUpperInvariant().Aggregate(0, (acc, ch) => acc * 26 + ch - 'A' + 1);
            if (n > Worksheet.MaxColumns) throw new ArgumentException("No such column: " + letters);
            return n;
        }

        private static int RowNumber(string digits, int whole)
        {
            if (digits.Length == 0) return whole;
            int n = int.Parse(digits);
            if (n < 1 || n > Worksheet.MaxRows) throw new ArgumentException("No such row: " + digits);
            return n;
        }
    }

    /// <summary>The formats set on one range address.</summary>
    internal class RangeFormat
    {
        internal RangeFormat(string address)
        {
            Address = address;
        }

        internal string Address { get; }
        internal object HorizontalAlignment { get; set; }
        internal object VerticalAlignment { get; set; }
        internal Interior Interior { get; } = new Interior();
        internal Borders Borders { get; } = new Borders();

        public override string ToString()
        {
            var parts = new List<string>();
            if (HorizontalAlignment != null) parts.Add("align " + HorizontalAlignment);
            if (VerticalAlignment != null) parts.Add("align " + VerticalAlignment);
            if (Interior.ColorIndex != null) parts.Add("fill " + Interior);
            parts.AddRange(Borders.Select(b => "border " + b));
            return Address + ": " + string.Join("; ", parts);
        }
    }

    public partial class Interior
    {
        /// <summary>
        /// This is null until set, whereas Excel reads xlColorIndexNone (-4142) for a cell with no
        /// fill.
        /// </summary>
        public object ColorIndex { get; set; }
        public object Pattern { get; set; }
        public object PatternColorIndex { get; set; }

        public override string ToString()
        {
            return string.Format("ColorIndex {0} Pattern {1} PatternColorIndex {2}", ColorIndex, Pattern, PatternColorIndex);
        }
    }

    public partial class Borders : IEnumerable<Border>
    {
        private readonly SortedDictionary<XlBordersIndex, Border> borders = new SortedDictionary<XlBordersIndex, Border>();

        public Border this[XlBordersIndex index]
        {
            get
            {
                if (!borders.TryGetValue(index, out Border border)) borders[index] = border = new Border(index);
                return border;
            }
        }

        public IEnumerator<Border> GetEnumerator() { return borders.Values.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class Border
    {
        internal Border(XlBordersIndex index)
        {
            Index = index;
        }

        internal XlBordersIndex Index { get; }
        /// <summary>
        /// This starts as null, whereas Excel reads xlLineStyleNone (-4142) for an edge with no
        /// border.
        /// </summary>
        public object LineStyle { get; set; }
        public object Weight { get; set; }
        public object ColorIndex { get; set; }

        public override string ToString()
        {
            return string.Format("{0} {1} {2} {3}", Index, LineStyle, Weight, ColorIndex);
        }
    }
}
