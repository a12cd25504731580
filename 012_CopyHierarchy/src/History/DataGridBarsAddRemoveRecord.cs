/*
 * Undo and redo for adding or removing a set of activity bars in the resource data grid. The
 * constructor snapshots each bar's tree nodes at six levels, the endpoints of its constraints and
 * its resource bars. Undo and Redo run RemoveRows or AddRows depending on the add flag, then
 * replay the resource snapshot through RemoveResourceBarRecord. AddRows restores everything from
 * the snapshots, while RemoveRows hands the bars to doc.DeleteBars.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CopyHierarchy.Document;
using Kouteizu.Network;

namespace CopyHierarchy.History
{
	/// <summary>
	/// 選択中ノードに対して、リソースデータグリッドに行を追加削除した場合に、Undo、Redoすることが出来るオペレーション操作。
	/// </summary>
	public class DataGridBarsAddRemoveRecord : IOperationHistoryRecord
	{
		private readonly UranDocument doc;
		private readonly TREEID treeId;
		private readonly bool add;
		/// <summary>
		/// For each bar, its tree nodes in the order GetTreeNodes returns them; an entry is null
		/// where the bar has no node at that level.
		/// </summary>
		private readonly Dictionary<ActivityBar, TreeNode[]> nodes;
		/// <summary>
		/// Only each constraint's endpoints are kept; AddRows builds new Constraint objects from
		/// them.
		/// </summary>
		private readonly Dictionary<ActivityBar, ActivityBarPair[]> constraints;
		private readonly RemoveResourceBarRecord record;

		public DataGridBarsAddRemoveRecord(bool add, UranDocument doc, IEnumerable<ActivityBar> bars, TREEID treeId)
		{
			this.add = add;
			this.doc = doc;
			this.treeId = treeId;

			nodes = new Dictionary<ActivityBar, TreeNode[]>();
			constraints = new Dictionary<ActivityBar, ActivityBarPair[]>();
			record = new RemoveResourceBarRecord(doc);
			// A bar listed twice in bars makes Dictionary.Add throw.
			foreach (ActivityBar bar in bars)
			{
				nodes.Add(bar, GetTreeNodes(bar));

				List<ActivityBarPair> pairs = new List<ActivityBarPair>();
				foreach (Constraint constraint in bar.Constraints)
				{
					ActivityBarPair pair = new ActivityBarPair();
					pair.Prev = constraint.Precedence;
					pair.Next = constraint.Subsequent;
					pairs.Add(pair);
				}

				constraints.Add(bar, pairs.ToArray());

				// Captures the bar's current resource bars and their S_QTY values, which
				// record.Undo later restores.
				record.Add(new RemoveResourceBarInformation(bar, bar.ResourceBars.ToArray()));
			}
		}

		/// <summary>
		/// ActivityBar が保持するノードを配列で取得します。
		/// </summary>
		/// <param name="activityBar"></param>
		/// <returns></returns>
		private static TreeNode[] GetTreeNodes(ActivityBar activityBar)
		{
			//２次工程から 6次工程までのマスターを取得する
			return new TreeNode[]{
				activityBar.GetTreeNode(TREEID.SECOND),
				activityBar.GetTreeNode(TREEID.THIRD),
				activityBar.GetTreeNode(TREEID.FOURTH),
				activityBar.GetTreeNode(TREEID.FIFTH),
				activityBar.GetTreeNode(TREEID.SIXTH),
				activityBar.GetTreeNode(TREEID.NON)
				};
		}

		/// <summary>
		/// Undo処理。
		/// </summary>
		public void Undo()
		{
			if (add)
			{
				RemoveRows();
			}
			else
			{
				AddRows();
			}

			// The resource state is replayed after the rows have been added or removed.
			record.Undo();
		}

		/// <summary>
		/// Redo処理。
		/// </summary>
		public void Redo()
		{
			if (add)
			{
				AddRows();
			}
			else
			{
				RemoveRows();
			}

			record.Redo();
		}

		/// <summary>
		/// データグリッドだけに行を追加する。
		/// </summary>
		private void AddRows()
		{
			foreach (KeyValuePair<ActivityBar, TreeNode[]> pair in nodes)
			{
				ActivityBar activityBar = pair.Key;
				TreeNode[] treeNodes = pair.Value;

				//制約を外す
				activityBar.Constraints.Clear();
				// Rebuilds each recorded constraint as a new Constraint attached between the saved
				// predecessor and successor, and adds it to the document.
				foreach (ActivityBarPair data in constraints[activityBar])
				{
					Constraint c = new Constraint();
					c.Attach(data.Prev, data.Next);
					doc.Constraints.Add(c);
				}

				//ツリーノードに追加
				for (int i = 1; i < 7; i++)
				{
					// With i running from 1 to 6, index i-1 covers 0 to 5, which are the six
					// levels from GetTreeNodes; null levels are skipped.
					if (treeNodes[i - 1] != null)
					{
						((NodeTag)treeNodes[i - 1].Tag).AbstractBars.Add(activityBar);
					}
				}

				// The bar returns to the document after its constraints and tree-node links have
				// been restored.
				doc.ActivityBars.Add(activityBar);
			}
		}

		/// <summary>
		/// 制約の前後の工程の組。
		/// </summary>
		private struct ActivityBarPair
		{
			private ActivityBar prev;
			private ActivityBar next;

			public ActivityBar Prev
			{
				get
				{
					return prev;
				}
				set
				{
					prev = value;
				}
			}

			public ActivityBar Next
			{
				get
				{
					return next;
				}
				set
				{
					next = value;
				}
			}
		}

		/// <summary>
		/// データグリッドだけから行を削除する。
		/// </summary>
		private void RemoveRows()
		{
			// All recorded bars are deleted together under the tree id given at construction.
			doc.DeleteBars(nodes.Keys, treeId, false);
		}
	}
}
