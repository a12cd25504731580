/*
 * Declares what a grid host must supply: column width arrays for five row kinds, the DataGridView
 * itself, focus and tree state, an image list, and a tree refresh call.
 */
using System.Windows.Forms;

using CopyHierarchy.Utils;
using Kouteizu.Network;

namespace CopyHierarchy.DataView {
    interface IDataGridViewContainer  {
        int[] GroupColumnWidth { get; }
        int[] ActivityColumnWidth { get; }
        int[] MilestoneColumnWidth { get; }
        int[] ResourceDefColumnWidth { get; }
        int[] ResourceBarColumnWidth { get; }

        DataGridView GetControl();
        FOCUSINDEX GetFocusIndex();
        bool GetShowDescdentFlag();

        TreeId GetTreeId();
        TreeNode GetSelectedTreeNode();
        ImageList GetImageList();
        void UpdateTreeView();
    }
}
