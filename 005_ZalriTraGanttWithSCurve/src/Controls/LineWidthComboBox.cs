/*
 * Drop-down of the predefined LineWidth values that reads and writes the selection as a point
 * width, with Medium selected at start.
 */
using System.Linq;
using System.Windows.Forms;

namespace ZalriTra.GanttWithSCurve.Controls
{
    public class LineWidthComboBox : LineAttributeComboBox<LineWidth>
    {
        public LineWidthComboBox()
        {
            foreach (var style in ZalriTra.GanttWithSCurve.Controls.LineWidth.Values)
            {
                Items.Add(style);
            }
            SelectedItem = ZalriTra.GanttWithSCurve.Controls.LineWidth.Medium;
        }

        public float LineWidth
        {
            get
            {
                // With no selection the getter reports Medium's width rather than zero.
                return CurrentStyle?.PointWidth ?? ZalriTra.GanttWithSCurve.Controls.LineWidth.Medium.PointWidth;
            }
            set
            {
                // The match uses exact float equality, so a width must equal a listed PointWidth
                // exactly; otherwise the selection is cleared.
                var width = Items.Cast<LineWidth>().FirstOrDefault(s => s.PointWidth == value);
                SelectedItem = width;
            }
        }
    }
}
