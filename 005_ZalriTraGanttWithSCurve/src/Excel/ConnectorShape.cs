/*
 * Draws a straight connector between two points on the helper's sheet and styles its line with one
 * color, a dash pattern, a weight and oval ends.
 */
using KzExcel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZalriTra.GanttWithSCurve.Excel
{
    public class ConnectorShape : ShapeObject
    {
        private KzExcel.LineFormat line;

        public ConnectorShape(ExcelHelper helper, float x1, float y1, float x2, float y2)
            : base(helper)
        {
            objShape = helper.Sheet.Shapes.AddConnector(MsoConnectorType.msoConnectorStraight, x1, y1, x2, y2);
            // The line format is cached once here, and SetLineAttribute writes to it directly.
            line = objShape.Line;
        }

        public void SetLineAttribute(Color color, DashStyle dashStyle, float weight)
        {
            // ToOle yields the BGR-ordered integer that Excel's RGB property takes.
            line.ForeColor.RGB = ColorTranslator.ToOle(color);
            line.BackColor.RGB = ColorTranslator.ToOle(color);
            line.Weight = weight;
            line.DashStyle = TranslateLineStyle(dashStyle);
            line.BeginArrowheadStyle = MsoArrowheadStyle.msoArrowheadOval;
            line.EndArrowheadStyle = MsoArrowheadStyle.msoArrowheadOval;
        }
    }
}
