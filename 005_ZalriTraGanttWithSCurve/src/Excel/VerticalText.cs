using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace ZalriTra.GanttWithSCurve.Excel
{
    /// <summary>
    /// Text reading upward from the top of the rectangle; the box grows down to the text's length.
    /// </summary>
    public class VerticalText : ShapeObject
    {
        public VerticalText(ExcelHelper helper, RectangleF r, string text)
            : base(helper)
        {
            AddText(MsoTextOrientation.msoTextOrientationUpward, r, text);
            // The text's width in pixels (96 per inch) as points, plus the box's top and bottom margins.
            objShape.Height = TextRenderer.MeasureText(text ?? "", helper.GetStandardFont()).Width * 0.75f + 7.2f;
        }

        public float GetHeight()
        {
            return objShape.Height;
        }
    }
}
