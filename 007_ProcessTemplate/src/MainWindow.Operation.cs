/*
 * Keeps the order tree view in step with the WBS tree of the loaded document, and adds three kinds
 * of content: whole orders read from selected files, new orders typed into the new-order tab, and
 * parts read from files under the selected tree node. Each add first changes m_kzdoc through
 * OrderAppender, PartAppender or m_kzcommand. It then calls RecreateOrderList to rebuild the view
 * from the document. Only after that does it find the view node to select, by comparing each
 * TreeNode's Tag with the document node. The three file list views are refilled through
 * UpdateKZTListView, which takes an updater delegate for each folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using Kouteizu.DataType;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using ProcessTemplate.Appender;

namespace ProcessTemplate
{
	public partial class MainWindow : Form
	{
		#region Operation all

		/// <summary>
		/// Signature shared by StandardFolderUpdater.Update and FileListUpdater.Update, each of
		/// which fills a cleared list view from a folder.
		/// </summary>
		delegate void UpdateListView(ListView listView, string foldername);

		/// <summary>
		/// Parameterless refresh callback; ChooseFolder calls it to rebuild the list for the folder
		/// just chosen.
		/// </summary>
		delegate void UpdateViewDelegate();

		public void RecreateKZTListViewStandard()
		{
			// The standard tab has its own updater, while the shared and order tabs below both use
			// FileListUpdater.
			UpdateKZTListView(listViewStandard, textStandardFolderPath.Text, StandardFolderUpdater.Update);
		}

		public void RecreateKZTListViewShared()
		{
			UpdateKZTListView(listViewShared, textSharedFolderPath.Text, FileListUpdater.Update);
		}

		public void RecreateKZTListViewOrder()
		{
			UpdateKZTListView(listViewOrder, textOrderFolderPath.Text, FileListUpdater.Update);
		}

		/// <summary>
		/// Clears items and groups, then fills the view only when the folder exists, so an empty or
		/// missing path leaves an empty list. Every exception from the updater is shown in a
		/// message box and swallowed. EndUpdate sits after the catch blocks, so painting resumes on
		/// both the normal and the error path.
		/// </summary>
		private static void UpdateKZTListView(ListView listView, string foldername, UpdateListView update)
		{
			listView.BeginUpdate();
			try
			{
				listView.Items.Clear();
				listView.Groups.Clear();
				if (Directory.Exists(foldername))
				{
					update(listView, foldername);
				}
			}
			catch (System.Security.SecurityException ex)
			{
				MessageBox.Show("フォルダにアクセスできません。: " + ex.Source + "\r\n\r\n" + ex.Message);
			}
			catch (FileNotFoundException ex)
			{
				MessageBox.Show("フォルダまたはフォルダが存在しません。: " + ex.Source + "\r\n\r\n" + ex.Message);
			}
			catch (ArgumentException ex)
			{
				MessageBox.Show("フォルダまたはフォルダが存在しません。" + "\r\n\r\n" + ex.Message);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
			listView.EndUpdate();
		}


		#endregion

		#region 製番/部品別工程

		// 新規作成ボタン用の処理
		public void AddKzdIncludingOrderAndPart(
			TabPage tabpage, ListView listSrcView)
		{
			// Nothing is read when no file is selected; the prompt names the tab the user should
			// pick from.
			if (listSrcView.SelectedItems.Count == 0)
			{
				MessageBox.Show(tabpage.Text + "を選択してください");
				return;
			}

			List<string> filenames = new List<string>();
			foreach (ListViewItem item in listSrcView.SelectedItems)
			{
				// Each list item's Tag is cast to FileInfo to obtain the full path that is handed
				// to the appender.
				filenames.Add(((FileInfo)(item.Tag)).FullName);
			}

			try
			{
				// A read failure reported as ApplicationException is only shown. The tree is still
				// rebuilt below, so whatever the document holds after the failure becomes visible.
				OrderAppender.AddOrder(filenames, m_kzdoc);
			}
			catch (ApplicationException ae)
			{
				MessageBox.Show(ae.Message, @"リードエラー");
			}

			// 後始末

			TreeNode moveNode = AddKzdIncludingOrderAndPart_Settlement( treeOrderList.TopNode);
			if (moveNode != null)
			{
				treeOrderList.SelectedNode = moveNode;
				treeOrderList.Focus();
			}
		}

		/// <summary>
		/// 追加後に選択するノードを決める
		/// </summary>
		/// <param name="tempNode"></param>
		/// <returns>選択するノード</returns>
		private TreeNode AddKzdIncludingOrderAndPart_Settlement(TreeNode tempNode)
		{
			// The view is rebuilt first so the loop compares against fresh nodes. With no previous
			// top node, dst ends as the last top-level node. Otherwise dst is the last top-level
			// node whose Tag differs from the Tag of some child of the old top node. It is null if
			// that old node had no children.
			RecreateOrderList();

			TreeNode dst = null;
			foreach (TreeNode t in treeOrderList.Nodes)
			{
				if (tempNode != null)
				{
					foreach (TreeNode child in tempNode.Nodes)
					{
						if (t.Tag != child.Tag)
						{
							dst = t;
						}
					}
				}
				else
				{
					dst = t;
				}
			}

			return dst;
		}
		// 新規作成ボタンの処理終了

		#endregion

		#region 新規 製番 工程

		// 内部処理 Start
		public bool AddNewOrder(bool bTestOnly)
		{
			TreeNode moveNode = null;
			bool bResult = _InnerAddNewOrder(bTestOnly, ref moveNode);
			// The selection is set even when the add fails; moveNode is then null, which clears
			// the selection.
			treeOrderList.SelectedNode = moveNode;
			treeOrderList.Focus();
			return bResult;
		}

		private bool _InnerAddNewOrder(bool bTestOnly, ref TreeNode moveNode)
		{
			// 入力チェック
			if (textCODE.Text.Length == 0 || textDES.Text.Length == 0)
			{
				// In test mode the check runs silently and only the result is returned.
				if (!bTestOnly)
				{
					MessageBox.Show(m_settings.bkgd.m_szControlLabels[(int)LabelIndex.WBSINFO_CODE] + "と、" + m_settings.bkgd.m_szControlLabels[(int)LabelIndex.WBSINFO_DES] + "を入力してください。");
				}
				return false;
			}

			if (textCODE.Text.Length > 0 && !bTestOnly)
			{
				// Groups for which KZCommand.IsUnsortedGroupNode is true are skipped. A matching
				// code only prompts, and OK goes on to add a second order with the same code.
				foreach (KzTreeNode kznode in m_kzdoc.GetRootNode(TreeId.WBS).Nodes.Where(node => !KZCommand.IsUnsortedGroupNode(node, false)))
				{
					if ((kznode.S_CODE).CompareTo(new UPString(textCODE.Text)) == 0)
					{
						if (DialogResult.OK != MessageBox.Show(
							"指定された" + m_settings.bkgd.m_szControlLabels[(int)LabelIndex.WBSINFO_CODE] + "は、使われていますがよろしいですか？", "確認",
							MessageBoxButtons.OKCancel)) return false;
					}
				}
			}

			// In test mode true means code and description are both filled; the duplicate check is
			// skipped and nothing changes.
			if (bTestOnly)
			{
				return true;
			}

			KzTreeNode newKZNode = AddNewOrder_Add();
			moveNode =  AddNewOrder_Settlement( moveNode, newKZNode);
			return true;
		}

		/// <summary>
		/// 新規製番ノードを追加する
		/// </summary>
		private KzTreeNode AddNewOrder_Add()
		{
			KzTreeNode newKZNode;
			KzTreeNode root = m_kzdoc.GetRootNode(TreeId.WBS);
			// The position passed is Count - 1, the same last child that RecreateOrderList leaves
			// out of the view. Fields are filled only when InsertNode reports success.
			if (m_kzcommand.InsertNode(root, root.Nodes.Count - 1, true, out newKZNode, false))
			{
				newKZNode.S_CODE = new UPString(textCODE.Text);
				newKZNode.S_DES = textDES.Text;
				newKZNode.S_NOTE[0] = textNOTE1.Text;
				newKZNode.S_NOTE[1] = textNOTE2.Text;
				newKZNode.S_NOTE[2] = textNOTE3.Text;
				newKZNode.S_NOTE[3] = textNOTE4.Text;
				newKZNode.S_NOTE[4] = textNOTE5.Text;
			}
			return newKZNode;
		}
		// 専用ノード作成 End

		private TreeNode AddNewOrder_Settlement(TreeNode moveNode, KzTreeNode newKZNode)
		{
			// クリア
			textCODE.Text = "";
			// Only code and description are cleared; the five note boxes keep their text for the
			// next order.
			textDES.Text = "";

			RecreateOrderList();

			// 移動するノードの決定
			TreeNode retnode = null;
			// Searches the rebuilt view depth-first for the node tagged with the new document
			// node. If none matches, the caller's moveNode is returned unchanged.
			foreach (TreeNode t in treeOrderList.Nodes)
			{
				foreach (var node in Flatten(t))
				{
					if (node.Tag == newKZNode)
					{
						retnode = node;
						break;
					}
				}
				if (retnode != null)
				{
					break;
				}
			}
			if (retnode != null)
			{
				moveNode = retnode;
			}
			return moveNode;
		}

		#endregion

		#region 部品追加

		// 子に追加
		public void AddPartInChild(TabPage tabPage, ListView listView)
		{
			if (treeOrderList.SelectedNode == null)
			{
				MessageBox.Show("追加先を選択してください");
				return;
			}

			TreeNode moveNode = AddPart(tabPage, listView, treeOrderList.SelectedNode, null);
			if (moveNode == null) return;

			// With no before node, moveNode is the last child of the target, so its Parent is the
			// target itself, which is expanded and selected.
			if (moveNode.Parent != null){
				moveNode.Parent.Expand();
				treeOrderList.SelectedNode = moveNode.Parent;
				treeOrderList.Focus();
			}
		}

		// 同じレベルに追加
		public void AddPartInThis(TabPage tabPage, ListView listView)
		{
			if (treeOrderList.SelectedNode == null)
			{
				MessageBox.Show("追加先を選択してください");
				return;
			}
			// The new parts go before this sibling, or at the end when the selection is the last
			// child.
			TreeNode preChildNode = treeOrderList.SelectedNode.NextNode;
			// A top-level order node has no parent to add siblings under, so it is refused.
			if (treeOrderList.SelectedNode.Parent == null)
			{
				MessageBox.Show("追加先を選択してください");
				return;
			}

			TreeNode moveNode = AddPart(tabPage, listView, treeOrderList.SelectedNode.Parent, preChildNode);
			if (moveNode == null) return;

			// AddPart_Settlement returns the node now directly before the remembered sibling.
			treeOrderList.SelectedNode = moveNode;
			treeOrderList.Focus();
		}

		private TreeNode AddPart(TabPage tabpage, ListView listSrcView, TreeNode treeNode, TreeNode before)
		{
			if (listSrcView.SelectedItems.Count == 0)
			{
				MessageBox.Show(tabpage.Text + "を選択してください");
				return null;
			}

			var filenames = GetSelectedPathnames(listSrcView);


			// The order node is the level-0 ancestor of the target, and PartAppender receives it
			// together with the target and the sibling to insert before.
			KzTreeNode rootNode = GetOrderNode(treeNode).Tag as KzTreeNode;
			KzTreeNode parentNode = treeNode.Tag as KzTreeNode;
			KzTreeNode treenodeBefore = before == null ? null : before.Tag as KzTreeNode;
			try
			{
				PartAppender.AddPart(filenames, m_kzdoc, parentNode, treenodeBefore, rootNode);
			}
			catch (ApplicationException ae)
			{
				MessageBox.Show(ae.Message, @"リードエラー");
			}

			// 後始末
			
			return AddPart_Settlement( parentNode, treenodeBefore);
		}

		/// <summary>
		/// リストビューから選択名を配列にする
		/// </summary>
		private static List<string> GetSelectedPathnames(ListView view)
		{
			List<string> filenames = new List<string>();
			foreach (ListViewItem item in view.SelectedItems)
			{
				filenames.Add(((FileInfo)(item.Tag)).FullName);
			}
			return filenames;
		}

		private static TreeNode GetOrderNode(TreeNode node)
		{
			// Climbs Parent links until Level is 0; a node already at the top level is returned as
			// it is.
			while (node.Level > 0)
			{
				node = node.Parent;
			}
			return node;
		}

		/// <summary>
		/// 決定
		/// </summary>
		private TreeNode AddPart_Settlement(KzTreeNode parentNode, KzTreeNode before)
		{
			// With a before node whose new previous sibling exists, that sibling is returned.
			// Otherwise the result is the last child of the view node tagged with parentNode, or
			// null if neither is found.
			RecreateOrderList();

			TreeNode dst = null;

			foreach (TreeNode t in treeOrderList.Nodes)
			{
				foreach (TreeNode child in Flatten(t))
				{
					if (before != null && child.Tag == before && child.PrevNode != null)
					{
						return child.PrevNode;
					}
					if (child.Tag == parentNode)
					{
						dst = child;
					}
				}

			}

			if (dst != null)
			{
				return dst.LastNode;
			}
			return null;
		}

		#endregion

		#region Calendar

		private KZCalendar.CSingleCalendar CreateInOutDocCalendar()
		{
			var sc = new KZCalendar.CSingleCalendar();
			sc.Initialize();

			// Each A_WPN row supplies a date range, time range, day-of-week text, type and WNUM id
			// to Creation_AddRecord; Creation_Complete runs once after all rows.
			foreach (System.Data.DataRow row in m_kzdoc.KZDataSet.Tables["A_WPN"].Rows)
			{
				DateTime dt1; KZConvert.To(out dt1, row["dateFrom"]);
				DateTime dt2; KZConvert.To(out dt2, row["dateUntil"]);
				string local1; KZConvert.To(out local1, row["timeFrom"]);
				string local2; KZConvert.To(out local2, row["timeUntil"]);
				string day; KZConvert.To(out day, row["szDayOfWeek"]);
				string type; KZConvert.To(out type, row["szType"]);
				int patid = KZConvert.To<int>(row["WNUM"]);

				sc.Creation_AddRecord(patid, dt1, dt2, local1, local2, day, type);
			}
			sc.Creation_Complete();

			return sc;
		}

		#endregion

		#region NodeManipulate

		private void DeleteNode(KzTreeNode nodeTREEID_1)
		{
			m_kzcommand.RemoveNode(nodeTREEID_1, false);
			// The view is rebuilt after removal because the removed node's TreeNode and its
			// subtree would otherwise remain shown.
			RecreateOrderList();
		}

		TreeNode CreateChildViewNode(KzTreeNode kznode)
		{
			var treenode = new TreeNode
			{
				Tag = kznode,
				Text = kznode.S_DES,
			};
			// Only children for which KZCommand.IsGroupNode is true are mirrored, recursively;
			// other nodes get no view node. Child text is the description alone.
			for (int i = 0; i < kznode.Nodes.Count; i++)
			{
				if (KZCommand.IsGroupNode(kznode.Nodes[i]))
				{
					treenode.Nodes.Add(CreateChildViewNode(kznode.Nodes[i]));
				}
			}
			return treenode;
		}

		private TreeNode CreateTopLevelViewNode(KzTreeNode kznodeMainGroup)
		{
			// Top-level text is CODE:DES, so code A1 with description Frame shows as "A1:Frame".
			var treenode = new TreeNode
			{
				Tag = kznodeMainGroup,
				Text = ((string)kznodeMainGroup.S_CODE) + ":" + kznodeMainGroup.S_DES,
			};
			for (int i = 0; i < kznodeMainGroup.Nodes.Count; i++)
			{
				if (KZCommand.IsGroupNode(kznodeMainGroup.Nodes[i]))
				{
					treenode.Nodes.Add(CreateChildViewNode(kznodeMainGroup.Nodes[i]));
				}
			}
			return treenode;
		}

		// flatten
		private List<TreeNode> Flatten(TreeNode node)
		{
			List<TreeNode> dst = new List<TreeNode>();
			Visit(node, dst.Add);
			return dst;
		}

		// visit
		private void Visit(TreeNode node, Action<TreeNode> action)
		{
			// すべてのノードが一度ずつ来る様にしたい。
			action.Invoke(node);
			// Pre-order walk: each node is passed to the action before its children, so Flatten
			// lists a parent ahead of its subtree.
			foreach (TreeNode child in node.Nodes)
			{
				Visit(child, action);
			}
		}

		private IEnumerable<TreeNode> TopLevelNodes()
		{
			return treeOrderList.Nodes.Cast<TreeNode>();
		}

		public void RecreateOrderList()
		{
			// Collects the document nodes of expanded view nodes before clearing, so the expand
			// state can be restored by Tag on the new nodes.
			HashSet<KzTreeNode> openNodes = new HashSet<KzTreeNode>(
				TopLevelNodes()
				.SelectMany(top => Flatten(top).Where(node => node.IsExpanded))
				.Select(node => node.Tag).Cast<KzTreeNode>());


			// 手駒をかき集める
			treeOrderList.BeginUpdate();
			treeOrderList.Nodes.Clear();

			KzTreeNode rootGroup = m_kzdoc.GetRootNode(TreeId.WBS);

			// imax = Count - 1 leaves out the root's last child. For example, with 3 children only
			// indices 0 and 1 become view nodes.
			for (int i = 0, imax = rootGroup.Nodes.Count - 1; i < imax; i++)
			{
				if (KZCommand.IsGroupNode(rootGroup.Nodes[i]))
				{
					treeOrderList.Nodes.Add(CreateTopLevelViewNode(rootGroup.Nodes[i]));
				}
			}

			// Expansion is applied after all nodes exist; a node opens only if its document node
			// was expanded before the rebuild.
			foreach (TreeNode open in TopLevelNodes()
					.SelectMany(top => Flatten(top).Where(node => openNodes.Contains(node.Tag))))
			{
				open.Expand();
			}
			treeOrderList.EndUpdate();
		}

		#endregion
	}
}
