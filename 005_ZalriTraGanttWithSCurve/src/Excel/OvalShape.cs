/*
 * Draws an oval inside the given rectangle on the helper's current sheet, with a border and a fill
 * colour.
 */
using System.Drawing;
using Microsoft.Office.Core;

namespace ZalriTra.GanttWithSCurve.Excel
{
    public class OvalShape : ShapeObject
    {
        public OvalShape(ExcelHelper helper, RectangleF r, Color border, Color fill)
            : base(helper)
        {
            objShape = helper.Sheet.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, r.Left, r.Top, r.Width, r.Height);
            // This call needs objShape, so it comes after AddShape.
            SetColors(border, fill);
        }
    }
}
