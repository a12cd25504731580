/*
 * Draws text left to right in the given rectangle, as an unfilled, borderless box in the standard
 * font.
 */
using System.Drawing;
using Microsoft.Office.Core;

namespace ZalriTra.GanttWithSCurve.Excel
{
    public class HorizontalText : ShapeObject
    {
        public HorizontalText(ExcelHelper helper, RectangleF r, string text)
            : base(helper)
        {
            AddText(MsoTextOrientation.msoTextOrientationHorizontal, r, text);
        }
    }
}
