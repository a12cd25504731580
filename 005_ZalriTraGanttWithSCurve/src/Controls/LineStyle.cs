/*
 * Defines the fixed choices for a chart line's dash pattern and thickness, each a preset instance
 * listed in its class's Values array and shown by its Name through ToString. Both kinds build
 * preview pens through the shared CreatePen, so a caller can treat a style and a width alike.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ZalriTra.GanttWithSCurve.Properties;

namespace ZalriTra.GanttWithSCurve.Controls {
    /// <summary>
    /// Shared by the style and width choices offered for chart lines. The combo boxes draw each
    /// choice's preview with CreatePen.
    /// </summary>
    public interface LineAttribute {
        Pen CreatePen(Color color, float width);
    }

    public class LineStyle: LineAttribute {
        /// <summary>
        /// Each preset pairs a localized resource caption with the GDI+ dash pattern that CreatePen
        /// applies, and Values fixes the order in which the presets are listed.
        /// </summary>
        public static LineStyle Solid = new LineStyle() { Name = Resources.LANG_MSG_SOLID, Style = DashStyle.Solid };
        public static LineStyle Dash = new LineStyle() { Name = Resources.LANG_MSG_DASH, Style = DashStyle.Dash };
        public static LineStyle DashDot = new LineStyle() { Name = Resources.LANG_MSG_DOT, Style = DashStyle.DashDot };
        public static LineStyle DashDotDot = new LineStyle() { Name = Resources.LANG_MSG_CHAIN, Style = DashStyle.DashDotDot };
        public static LineStyle Dot = new LineStyle() { Name = Resources.LANG_MSG_DOTL, Style = DashStyle.Dot };
        public static LineStyle[] Values = new LineStyle[] { Solid, Dash, DashDot, DashDotDot, Dot };

        public string Name { get; set; }
        public DashStyle Style { get; set; }

        public Pen CreatePen(Color color, float width) {
            return new Pen(color, width) { DashStyle = Style };
        }

        public override string ToString() {
            return Name;
        }
    }

    public class LineWidth: LineAttribute {
        /// <summary>
        /// Name and PointWidth give the thickness in points, while Width is the pen width that
        /// CreatePen draws with. For example, Medium shows as 2.25pt but previews 3 units wide.
        /// </summary>
        public static LineWidth Hairline = new LineWidth() { Name = "0.75pt", Width = 1f, PointWidth = 0.75f };
        public static LineWidth Thin = new LineWidth() { Name = "1.5pt", Width = 2f, PointWidth = 1.5f };
        public static LineWidth Medium = new LineWidth() { Name = "2.25pt", Width = 3f, PointWidth = 2.25f };
        public static LineWidth Thick = new LineWidth() { Name = "3pt", Width = 4f, PointWidth = 3.00f };
        public static LineWidth[] Values = new LineWidth[] { Hairline, Thin, Medium, Thick };

        public string Name { get; set; }
        public float Width { get; set; }
        public float PointWidth { get; set; }

        /// <summary>
        /// The width argument is not used: the pen always takes this preset's Width, so a preview
        /// shows the thickness being offered rather than the caller's width.
        /// </summary>
        public Pen CreatePen(Color color, float ignoredWidth) {
            return new Pen(color, Width);
        }

        public override string ToString() {
            return Name;
        }
    }
}
