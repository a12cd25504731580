/*
 * Text boxes with their border hidden, added to the helper's sheet in the constructor, with the
 * text and the font's name, point size, bold and italic copied to Excel. HorizontalText and
 * VerticalText choose the orientation, and the base constructor is protected, so boxes are made
 * through those two. GetBottom and SetFillVisible read and change a box after it is made.
 */
using System.Drawing;
using Microsoft.Office.Core;

namespace ZalriTra.ExcelBarChart.Excel
{
    /// <summary>
    /// 枠線のないテキストボックス
    /// </summary>
    public class TextBoxShape : ShapeObject
    {
        protected TextBoxShape(ExcelHelper helper, MsoTextOrientation orientation, string text, RectangleF rect, Font font)
        {
            objShape = helper.Sheet.Shapes.AddTextbox(orientation, rect.Left, rect.Top, rect.Width, rect.Height);
            // Hiding the line removes the border Excel draws around a new text box.
            objShape.Line.Visible = MsoTriState.msoFalse;
            var characters = objShape.TextFrame.Characters();
            characters.Text = text;
            characters.Font.Name = font.Name;
            // SizeInPoints is used because Excel font sizes are in points, whatever unit the Font
            // was created with.
            characters.Font.Size = font.SizeInPoints;
            characters.Font.Bold = font.Bold;
            characters.Font.Italic = font.Italic;
        }

        public double GetBottom()
        {
            // Top plus Height in sheet points, read back from Excel at the time of the call.
            return objShape.Top + objShape.Height;
        }

        public void SetFillVisible(bool visible)
        {
            // Passing false makes the box's background transparent.
            objShape.Fill.Visible = visible ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        }
    }

    /// <summary>
    /// 横書きテキスト
    /// </summary>
    public class HorizontalText : TextBoxShape
    {
        public HorizontalText(ExcelHelper helper, string text, RectangleF rect, Font font)
            : base(helper, MsoTextOrientation.msoTextOrientationHorizontal, text, rect, font)
        {
        }
    }

    /// <summary>
    /// 縦書きテキスト
    /// </summary>
    public class VerticalText : TextBoxShape
    {
        public VerticalText(ExcelHelper helper, string text, RectangleF rect, Font font)
            : base(helper, MsoTextOrientation.msoTextOrientationVerticalFarEast, text, rect, font)
        {
        }
    }
}
