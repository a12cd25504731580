// Stand-in for what the product library gives a bar chart: the symbols a bar is drawn with, the
// row status that hides a row from the chart, and the document's background calendar number.
using Kouteizu.DataType;

namespace Kouteizu.Network
{
    /// <summary>Row status flags as the chart tools name them.</summary>
    public static class NodeDataStatus
    {
        /// <summary>The row is hidden in the bar chart.</summary>
        public const NODESTATUS NDS_UNVISIBLE = (NODESTATUS)(1 << 9);
    }

    public partial class ActivityBar
    {
        /// <summary>The centre (line), left and right symbols of the bar, 0 for none; from the A_ACT
        /// columns S_CSYM, S_LSYM, S_RSYM. One symbol at one end and no line is a milestone-type bar.</summary>
        public int[] S_CSYM { get; set; } = new int[1];
        public int[] S_LSYM { get; set; } = new int[1];
        public int[] S_RSYM { get; set; } = new int[1];
    }

    public partial class KZDocument
    {
        /// <summary>The work pattern (WNUM) of the background calendar: the A_ODOC option BGCAL.</summary>
        public int GetBackgroundCalendarNumber() { return KZConvert.To<int>(GetOption("BGCAL")); }
    }
}
