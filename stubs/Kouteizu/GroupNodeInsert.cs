// Stand-in for the product library's KZCommand.InsertNode form that inserts a row as a group
// (Kouteizu.NetworkCommand) and hands it back through an out parameter.
using Kouteizu.Network;

namespace Kouteizu.NetworkCommand
{
    public partial class KZCommand
    {
        /// <summary>Creates an empty row under the parent at the index (-1 or Count appends),
        /// marked as a group when group is true.</summary>
        public bool InsertNode(KzTreeNode parent, int index, bool group, out KzTreeNode node, bool recordUndo)
        {
            node = InsertNode(parent, index);
            node.S_GROUP = group;
            return true;
        }
    }
}
