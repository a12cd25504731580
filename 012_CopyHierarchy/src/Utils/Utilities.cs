using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;

namespace CopyHierarchy.Utils
{
    /// <summary>Helpers shared by the tree and grid views.</summary>
    public static class Utilities
    {
        /// <summary>
        /// A TreeView copy of the group rows of a tree: each display node shows the row's name and
        /// holds the row in its Tag. Rows that are not groups (the activity rows) are left out.
        /// </summary>
        public static TreeNode BuildDisplayTree(KzTreeNode root)
        {
            var display = new TreeNode(root.S_DES) { Tag = root, ImageIndex = 1, SelectedImageIndex = 1 };
            foreach (KzTreeNode child in root.Nodes)
            {
                if (KZCommand.IsGroupNode(child))
                {
                    display.Nodes.Add(BuildDisplayTree(child));
                }
            }
            return display;
        }

        /// <summary>True when item is parent or lies below it.</summary>
        public static bool IsChildNode(KzTreeNode item, KzTreeNode parent)
        {
            for (KzTreeNode node = item; node != null; node = node.Parent)
            {
                if (node == parent)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>The rows under the target (a display node holding a row) that have the name of one of the nodes.</summary>
        public static List<KzTreeNode> FindNodeByName(IEnumerable<KzTreeNode> nodes, TreeNode target)
        {
            var names = new HashSet<string>(nodes.Select(n => n.S_DES));
            return ((KzTreeNode)target.Tag).Nodes.Where(n => names.Contains(n.S_DES)).ToList();
        }

        /// <summary>True when the row has sub-groups or bars on it or on any row below it.</summary>
        public static bool PossessionActivityBarOrSubGroupNode(KzTreeNode node)
        {
            return node.EnumerateSelfAndDescendants().Any(n => n.AbstractBars.Count > 0 || (n != node && KZCommand.IsGroupNode(n)));
        }

        /// <summary>The selected rows and the rows of the selected cells, in grid order, without the new row.</summary>
        public static IEnumerable<DataGridViewRow> GetSelectedRows(DataGridView grid)
        {
            return grid.SelectedRows.Cast<DataGridViewRow>().Concat(GetRowsFromCells(grid, grid.SelectedCells))
                .Where(r => !r.IsNewRow).Distinct().OrderBy(r => r.Index).ToList();
        }

        /// <summary>The rows the cells are in, each once, in grid order.</summary>
        public static IEnumerable<DataGridViewRow> GetRowsFromCells(DataGridView grid, DataGridViewSelectedCellCollection cells)
        {
            return cells.Cast<DataGridViewCell>().Select(c => c.OwningRow).Distinct().OrderBy(r => r.Index).ToList();
        }
    }
}
