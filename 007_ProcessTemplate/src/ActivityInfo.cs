/*
 * Resolves, once at construction, the tree nodes an ActivityBar is linked to in the Manufacture
 * and Machine trees, and exposes their codes, descriptions and notes as strings. When a node is
 * missing, the matching properties return null, or five null notes, so callers can read every
 * property without checking first.
 */
using Kouteizu.Network;

namespace ProcessTemplate
{
    class ActivityInfo
    {
        private readonly KzTreeNode procNode;
        private readonly KzTreeNode partNode;
        private readonly KzTreeNode machineNode;

        public ActivityInfo(ActivityBar bar)
        {
            // The process and the part both come from the same Manufacture node, taken at
            // different depths.
            procNode = GetTopLevelNode(bar, TreeId.Manufacture);
            machineNode = GetTopLevelNode(bar, TreeId.Machine);
            partNode = GetSecondLevelNode(bar, TreeId.Manufacture);
        }

        public string ProcNumber
        {
            get
            {
                return procNode == null ? null : procNode.S_CODE.ToString();
            }
        }

        public string ProcName
        {
            get
            {
                return procNode == null ? null : procNode.S_DES;
            }
        }

        public string[] ProcNote
        {
            get
            {
                return procNode == null ? new string[5] : procNode.S_NOTE;
            }
        }

        public string PartName
        {
            get
            {
                return partNode == null ? null : partNode.S_DES;
            }
        }

        public string MachineNumber
        {
            get
            {
                return machineNode == null ? null : machineNode.S_CODE.ToString();
            }
        }

        public string MachineName
        {
            get
            {
                return machineNode == null ? null : machineNode.S_DES;
            }
        }

        private static KzTreeNode GetTopLevelNode(ActivityBar bar, TreeId treeId)
        {
            KzTreeNode node = bar.GetTreeNode(treeId);
            // A missing node, or a node with no parent, yields null.
            if (node == null || node.Parent == null)
                return null;

            // Climbs until the node's parent is the root, so for the chain root > A > B > C,
            // starting at C gives A.
            while (node.Parent.Parent != null)
                node = node.Parent;
            return node;
        }

        private static KzTreeNode GetSecondLevelNode(ActivityBar bar, TreeId treeId)
        {
            KzTreeNode node = bar.GetTreeNode(treeId);
            if (node == null || node.Parent == null)
                return null;

            // Stops at the first ancestor whose Level is 2 or less; a start node already at that
            // level is returned unchanged.
            while (node.Level > 2)
                node = node.Parent;
            return node;
        }
    }
}
