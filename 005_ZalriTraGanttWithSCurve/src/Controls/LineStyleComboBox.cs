/*
 * Drop-down of the predefined LineStyle values that reads and writes the selection as a DashStyle,
 * with Solid selected at start.
 */
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace ZalriTra.GanttWithSCurve.Controls
{
    public class LineStyleComboBox : LineAttributeComboBox<LineStyle>
    {
        public LineStyleComboBox()
        {
            // The property named LineStyle hides the type name inside this class, so its static
            // members need the full name.
            foreach (var style in ZalriTra.GanttWithSCurve.Controls.LineStyle.Values)
            {
                Items.Add(style);
            }
            SelectedItem = ZalriTra.GanttWithSCurve.Controls.LineStyle.Solid;
        }

        public DashStyle LineStyle
        {
            get
            {
                return CurrentStyle?.Style ?? DashStyle.Solid;
            }
            set
            {
                // An unmatched DashStyle gives null here, which clears the selection.
                var style = Items.Cast<LineStyle>().FirstOrDefault(s => s.Style == value);
                SelectedItem = style;
            }
        }
    }

}
