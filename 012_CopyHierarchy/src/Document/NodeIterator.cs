/*
 * Walks a TreeNode subtree depth-first in pre-order, calling the delegate on each node before
 * recursing into its children.
 */
using System.Windows.Forms;

namespace CopyHierarchy.Document
{
	///
	///<summary>
	///TreeNode配下のTreeNodeコレクションを反復処理できるイテレータクラスです。
	///この実装を共通化するためにここに持ちます。
	///</summary>
	///
	class NodeIterator
	{
		///
		///<summary>
		///指定されたノードの下にある子ノードを順次訪問します。
		///</summary>
		///
		///<param name="node">訪問する子ノードの親となるTreeNode。</param>
		///<param name="visit">TreeNodeを引数に持ち戻り値を持たないデリゲート。
		///             指定したTreeNodeを訪問する際に行う処理を実装した実装を受け取ります。</param>
		///
		internal static void Traverse(TreeNode node, Visit visit)
		{
			// The starting node is visited too, not only its descendants.
			visit(node);

			foreach (TreeNode child in node.Nodes)
			{
				Traverse(child, visit);
			}
		}

		internal delegate void Visit(TreeNode node);
	}
}
