// Stand-in for what the product library gives the Gantt chart with S-curve (005): whether a row is
// hidden from the bar chart, and the colour numbers a bar is drawn in (A_ACT column S_CCOL).
namespace Kouteizu.Network
{
    public partial class KzTreeNode
    {
        public bool IsHiddenInBarChart { get { return (S_STATUS & NodeDataStatus.NDS_UNVISIBLE) != 0; } }
    }

    public partial class ActivityBar
    {
        /// <summary>[0] the number of the colour the bar is filled with.</summary>
        public int[] S_CCOL { get; set; } = new int[1];
    }
}
