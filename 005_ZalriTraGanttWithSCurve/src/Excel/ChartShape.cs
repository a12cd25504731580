/*
 * Creates a line-with-markers chart on the helper's sheet and strips it to a bare plot: no fill or
 * border, no category axis, no value gridlines, and a value scale topped at 100. SetSourceData
 * then feeds the stored Chart a worksheet range, after which SetSeriesLineAttribute can restyle
 * the series that range produced.
 */
using System;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;
using ZalriTra.KzTools;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using KzExcel = Microsoft.Office.Interop.Excel;

namespace ZalriTra.GanttWithSCurve.Excel
{
    public class ChartShape : ShapeObject
    {
        /// <summary>
        /// チャートオブジェクト
        /// </summary>
        private KzExcel.Chart Chart { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ChartShape(ExcelHelper helper, float left, float top, float width, float height)
            : base(helper)
        {
            // The outer shape extends 40 points left, 13 up, 50 wider and 18 taller than the
            // requested box, leaving margin around the plot area, whose inner size is set back to
            // width by height below.
            objShape = helper.Sheet.Shapes.AddChart2(332, XlChartType.xlLineMarkers, left - 40, top - 13, width + 50, height + 18);
            // Selecting makes this chart the active one, which the line that stores Chart reads.
            objShape.Select();
            objShape.Fill.Visible = MsoTriState.msoFalse;
            objShape.Line.Visible = MsoTriState.msoFalse;
            this.Chart = helper.ActiveChart;

            dynamic catAxis = this.Chart.Axes(XlAxisType.xlCategory, XlAxisGroup.xlPrimary);
            // Set before the axis is deleted so the first and last points sit on the plot edges.
            catAxis.AxisBetweenCategories = MsoTriState.msoFalse;
            catAxis.Delete();
            dynamic valAxis = this.Chart.Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary);
            valAxis.MaximumScale = 100.0;
            valAxis.HasMajorGridLines = MsoTriState.msoFalse;
            KzExcel.PlotArea plotArea = Chart.PlotArea;


            plotArea.InsideLeft = 41;
            plotArea.InsideTop = 9.5;
            plotArea.InsideWidth = width;
            plotArea.InsideHeight = height;
        }

        /// <summary>
        /// データのソースをセットする
        /// </summary>
        public void SetSourceData(string sheetName, int row, int col, int height, int width)
        {
            KzExcel.Worksheet sheet = Helper.GetSheet(sheetName);
            KzExcel.Range source = Helper.MakeRange(sheet, row, col, height, width);

            Chart.SetSourceData(source);
        }

        internal void SetSeriesLineAttribute(int index, Color color, DashStyle lineStyle, float lineWidth)
        {
            // Index is Excel's 1-based series position.
            dynamic series = Chart.FullSeriesCollection(index);
            dynamic fmt = series.Format;
            dynamic line = fmt.Line;
            dynamic fore = line.ForeColor;
            int rgbColor = ColorTranslator.ToOle(color);
            fore.RGB = rgbColor;
            line.Weight = lineWidth;
            line.DashStyle = TranslateLineStyle(lineStyle);
        }
    }
}
