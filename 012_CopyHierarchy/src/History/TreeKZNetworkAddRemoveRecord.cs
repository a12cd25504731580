/*
 * Undo and redo for adding or removing a node in the KZ tree. When viewNode is set, the real tree
 * node is taken from the given node's Tag. Its parent and index are recorded up front. AddTree
 * reinserts the node at that index and reattaches it in the document, and RemoveTree detaches it.
 */
using System.Windows.Forms;
using CopyHierarchy.Document;

namespace CopyHierarchy.History
{
	/// <summary>
	/// TreeNode（KZ横線図に登録されているもの）に対しての項目追加削除の記録を保持するクラス
	/// </summary>
	public class TreeKZNetworkAddRemoveRecord : IOperationHistoryRecord
	{
		private bool add;
		private UranDocument doc;
		private TreeNode kzParent;
		private TreeNode kzNode;
		private int kzIndex;

		public TreeKZNetworkAddRemoveRecord(bool add, TreeNode node, UranDocument doc, bool viewNode)
		{
			this.doc = doc;
			this.add = add;
			this.kzParent = (viewNode ? ((TreeNode)node.Tag).Parent : node.Parent);
			this.kzNode = (viewNode ? (TreeNode)node.Tag : node);
			// The index recorded here is where AddTree later reinserts the node under kzParent.
			this.kzIndex = kzNode.Index;
		}

		public void Undo()
		{
			if(add)
			{
				RemoveTree();
			}
			else
			{
				AddTree();
			}
		}

		public void Redo()
		{
			if(add)
			{
				AddTree();
			}
			else
			{
				RemoveTree();
			}
		}

		private void AddTree()
		{
			kzParent.Nodes.Insert(kzIndex, kzNode);
			doc.ReattachNode(kzNode);
		}

		private void RemoveTree()
		{
			doc.DetachNode(kzNode);
		}
	}
}
