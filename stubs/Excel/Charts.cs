// Stand-in for Excel's charts (Shapes.AddChart2, Application.ActiveChart, Chart, Axis, PlotArea,
// Series) and connectors (Shapes.AddConnector, the line's back colour and arrowheads). A chart's
// series are the rows of its source range (the columns when it is taller than wide): the first
// cell names the series, the others are its values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlChartType { xlLine = 4, xlLineMarkers = 65 }

    public enum XlAxisType { xlCategory = 1, xlValue = 2, xlSeriesAxis = 3 }

    public enum XlAxisGroup { xlPrimary = 1, xlSecondary = 2 }

    public partial class Application
    {
        /// <summary>The chart last added to the active sheet of the active workbook.</summary>
        public Chart ActiveChart
        {
            // In Excel, ActiveChart is null until a chart is selected or activated, but here it
            // gives the last chart on the active sheet either way.
            get { return ActiveWorkbook?.ActiveSheet.Shapes.Where(s => s.Chart != null).LastOrDefault()?.Chart; }
        }
    }

    public partial class Shapes
    {
        public Shape AddChart2(int Style, XlChartType XlChartType, float Left, float Top, float Width, float Height)
        {
            var shape = new Shape(this, "Chart", Left, Top, Width, Height);
            shape.Chart = new Chart(Style, XlChartType);
            return Add(shape);
        }

        public Shape AddConnector(MsoConnectorType Type, float BeginX, float BeginY, float EndX, float EndY)
        {
            // The connector type is ignored and a straight line is added, whereas Excel draws
            // elbow and curved connectors as such.
            return AddLine(BeginX, BeginY, EndX, EndY);
        }
    }

    public partial class Shape
    {
        public Chart Chart { get; internal set; }

        /// <summary>
        /// This does nothing, whereas Excel selects the shape.
        /// </summary>
        public void Select(object Replace = null) { }
    }

    public partial class LineFormat
    {
        public ColorFormat BackColor { get; } = new ColorFormat();
        public object BeginArrowheadStyle { get; set; }
        public object EndArrowheadStyle { get; set; }
    }

    public partial class Chart
    {
        private readonly Dictionary<XlAxisType, Axis> axes = new Dictionary<XlAxisType, Axis>();
        private readonly List<Series> series = new List<Series>();
        private Range source;

        internal Chart(int style, XlChartType type)
        {
            Style = style;
            ChartType = type;
        }

        public int Style { get; }
        public XlChartType ChartType { get; set; }
        public PlotArea PlotArea { get; } = new PlotArea();

        public object Axes(object Type, object AxisGroup = null)
        {
            // AxisGroup is ignored, so the primary and secondary axes of one type are the same
            // object, unlike in Excel.
            var type = (XlAxisType)Convert.ToInt32(Type);
            if (!axes.TryGetValue(type, out Axis axis)) axes[type] = axis = new Axis();
            return axis;
        }

        public void SetSourceData(Range Source, object PlotBy = null)
        {
            source = Source;
            // PlotBy is ignored: series run along rows when the range is at least as wide as tall,
            // else along columns, whereas Excel follows PlotBy when it is given.
            bool byRows = Source.LastColumn - Source.Column >= Source.LastRow - Source.Row;
            int count = byRows ? Source.LastRow - Source.Row + 1 : Source.LastColumn - Source.Column + 1;
            series.Clear();
            for (int i = 0; i < count; i++)
            {
                series.Add(byRows ? new Series(Source.Sheet, Source.Row + i, Source.Column, Source.Row + i, Source.LastColumn)
                    : new Series(Source.Sheet, Source.Row, Source.Column + i, Source.LastRow, Source.Column + i));
            }
        }

        /// <summary>The series by its 1-based number.</summary>
        public object FullSeriesCollection(object Index)
        {
            return series[Convert.ToInt32(Index) - 1];
        }

        internal void Write(TextWriter writer, string name)
        {
            writer.WriteLine(string.Format("  {0}: {1}, style {2}, source {3}", name, ChartType, Style, source == null ? "none" : source.Sheet.Name + "!" + source.Address));
            writer.WriteLine("    plot area inside " + PlotArea);
            foreach (var axis in axes.OrderBy(a => a.Key)) writer.WriteLine("    axis " + axis.Key + ": " + axis.Value);
            foreach (Series s in series) writer.WriteLine("    series " + s);
        }
    }

    public partial class PlotArea
    {
        public double InsideLeft { get; set; }
        public double InsideTop { get; set; }
        public double InsideWidth { get; set; }
        public double InsideHeight { get; set; }

        public override string ToString()
        {
            return string.Format("left {0} top {1} width {2} height {3}", Worksheet.Num(InsideLeft), Worksheet.Num(InsideTop), Worksheet.Num(InsideWidth), Worksheet.Num(InsideHeight));
        }
    }

    public partial class Axis
    {
        public object AxisBetweenCategories { get; set; }
        public object MaximumScale { get; set; }
        public object HasMajorGridLines { get; set; }
        public bool Deleted { get; private set; }

        public object Delete()
        {
            Deleted = true;
            return true;
        }

        public override string ToString()
        {
            return Deleted ? "deleted" : string.Format("maximum {0}, major grid lines {1}, between categories {2}", MaximumScale ?? "auto", HasMajorGridLines, AxisBetweenCategories);
        }
    }

    /// <summary>A series reading its name and values from the sheet's cells when it is written.</summary>
    public partial class Series
    {
        private readonly Range cells;

        internal Series(Worksheet sheet, int top, int left, int bottom, int right)
        {
            cells = new Range(sheet, top, left, bottom, right);
        }

        public ChartFormat Format { get; } = new ChartFormat();

        public override string ToString()
        {
            var values = Enumerable.Range(2, cells.Count - 1).Select(i => cells.LastRow == cells.Row ? cells[1, i] : cells[i, 1]).Select(c => c.Value2);
            return string.Format("\"{0}\" [{1}] line {2}", cells[1, 1].Value2, string.Join(", ", values.Select(v => v is double d ? Worksheet.Num(d) : (object)v)), Format.Line);
        }
    }

    public partial class ChartFormat
    {
        public LineFormat Line { get; } = new LineFormat();
    }
}
