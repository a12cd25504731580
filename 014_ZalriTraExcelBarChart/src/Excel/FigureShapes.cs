/*
 * Shape types that add a line, oval or rectangle to the helper's sheet in their constructor and
 * keep the resulting Excel shape in objShape. Colours go through ColorTranslator.ToOle, which
 * turns a System.Drawing colour into the OLE colour value that Excel's RGB properties take.
 * FilledShape's constructor is protected, so filled shapes are made through OvalShape and
 * RectangleShape.
 */
using System.Drawing;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;

namespace ZalriTra.ExcelBarChart.Excel
{
    /// <summary>
    /// 直線
    /// </summary>
    public class LineShape : ShapeObject
    {
        public LineShape(ExcelHelper helper, PointF from, PointF to, float weight, bool dashed, Color color)
        {
            // Coordinates are passed to Excel unchanged, so callers give positions in sheet
            // points.
            objShape = helper.Sheet.Shapes.AddLine(from.X, from.Y, to.X, to.Y);
            objShape.Line.ForeColor.RGB = ColorTranslator.ToOle(color);
            objShape.Line.Weight = weight;
            // dashed selects Excel's plain dash style, otherwise the line is solid.
            objShape.Line.DashStyle = dashed ? MsoLineDashStyle.msoLineDash : MsoLineDashStyle.msoLineSolid;
        }
    }

    /// <summary>
    /// 枠と内側の色を持つ図形
    /// </summary>
    public class FilledShape : ShapeObject
    {
        protected FilledShape(ExcelHelper helper, MsoAutoShapeType type, RectangleF rect, Color border, Color inside)
        {
            // The rectangle gives the shape's bounds, which for an oval is its bounding box. The
            // border colour goes to the outline and the inside colour to the fill.
            objShape = helper.Sheet.Shapes.AddShape(type, rect.Left, rect.Top, rect.Width, rect.Height);
            objShape.Line.ForeColor.RGB = ColorTranslator.ToOle(border);
            objShape.Fill.ForeColor.RGB = ColorTranslator.ToOle(inside);
        }
    }

    /// <summary>
    /// 円
    /// </summary>
    public class OvalShape : FilledShape
    {
        public OvalShape(ExcelHelper helper, RectangleF rect, Color border, Color inside)
            : base(helper, MsoAutoShapeType.msoShapeOval, rect, border, inside)
        {
        }
    }

    /// <summary>
    /// 四角
    /// </summary>
    public class RectangleShape : FilledShape
    {
        public RectangleShape(ExcelHelper helper, RectangleF rect, Color border, Color inside)
            : base(helper, MsoAutoShapeType.msoShapeRectangle, rect, border, inside)
        {
        }
    }
}
