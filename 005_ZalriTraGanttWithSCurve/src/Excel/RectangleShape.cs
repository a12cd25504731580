/*
 * Draws a rectangle on the helper's current sheet, with a border and a fill colour.
 */
using System.Drawing;
using Microsoft.Office.Core;

namespace ZalriTra.GanttWithSCurve.Excel
{
    public class RectangleShape : ShapeObject
    {
        public RectangleShape(ExcelHelper helper, RectangleF r, Color border, Color fill)
            : base(helper)
        {
            objShape = helper.Sheet.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, r.Left, r.Top, r.Width, r.Height);
            // This call needs objShape, so it comes after AddShape.
            SetColors(border, fill);
        }
    }
}
