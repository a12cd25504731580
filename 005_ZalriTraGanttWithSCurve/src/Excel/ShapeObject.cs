/*
 * Base of the sheet shapes. Each subclass constructor first creates objShape, either through
 * AddShape or through AddText, and then styles it. SetColors works on objShape, so it must run
 * after the shape exists. TranslateLineStyle maps GDI+ dash styles to Office dash styles and
 * treats any style without a match as solid.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.Office.Core;
using KzExcel = Microsoft.Office.Interop.Excel;

namespace ZalriTra.GanttWithSCurve.Excel
{
    /// <summary>
    /// A shape drawn on the helper's current sheet.
    /// </summary>
    public abstract class ShapeObject
    {
        /// <summary>
        /// Null until a subclass constructor creates the shape.
        /// </summary>
        protected KzExcel.Shape objShape;

        protected ShapeObject(ExcelHelper helper)
        {
            Helper = helper;
        }

        protected ExcelHelper Helper { get; }

        /// <summary>
        /// A transparent fill colour leaves the shape unfilled.
        /// </summary>
        protected void SetColors(Color border, Color fill)
        {
            // ToOle keeps only red, green and blue, so the alpha channel is checked separately
            // below.
            objShape.Line.ForeColor.RGB = ColorTranslator.ToOle(border);
            objShape.Fill.ForeColor.RGB = ColorTranslator.ToOle(fill);
            // For example, Color.Transparent has A 0, so the shape gets no fill. A
            // half-transparent colour with A 128 is still filled, fully opaque.
            if (fill.A == 0) objShape.Fill.Visible = MsoTriState.msoFalse;
        }

        /// <summary>
        /// A text box without fill or line, in the helper's standard font.
        /// </summary>
        protected void AddText(MsoTextOrientation orientation, RectangleF r, string text)
        {
            objShape = Helper.Sheet.Shapes.AddTextbox(orientation, r.Left, r.Top, r.Width, r.Height);
            objShape.Fill.Visible = MsoTriState.msoFalse;
            objShape.Line.Visible = MsoTriState.msoFalse;
            var characters = objShape.TextFrame.Characters();
            characters.Text = text;
            characters.Font.Name = Helper.GetStandardFont().Name;
            characters.Font.Size = Helper.GetStandardFont().SizeInPoints;
        }

        protected static MsoLineDashStyle TranslateLineStyle(DashStyle style)
        {
            switch (style)
            {
                case DashStyle.Dash: return MsoLineDashStyle.msoLineDash;
                case DashStyle.DashDot: return MsoLineDashStyle.msoLineDashDot;
                case DashStyle.DashDotDot: return MsoLineDashStyle.msoLineDashDotDot;
                case DashStyle.Dot: return MsoLineDashStyle.msoLineRoundDot;
                // Solid, Custom and any other style fall back to a solid line.
                default: return MsoLineDashStyle.msoLineSolid;
            }
        }
    }
}
