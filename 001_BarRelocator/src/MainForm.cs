/*
 * Loads a document from the transport directory, finds the starting node whose stored node id
 * matches one of the given ids, and shows one row per view (Cts1 to Cts5) so the user can pick a
 * node in each other view. OK hands the source node and the chosen nodes to BarRelocator, saves
 * the document back to the same directory as UTF-8 CSV and closes. Each RowControl recomputes its
 * controls' state through UpdateState whenever its node, source flag or read-only flag changes.
 * The constructor must finish before any handler runs, since every handler looks up its row in
 * rowControls by the sending control.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Kouteizu;
using Kouteizu.DataType;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using Kouteizu.IO;

using BarRelocator.Extensions;
using BarRelocator.Util;

namespace BarRelocator
{
	public partial class MainForm : Form
	{
		#region RowControl
		/// <summary>
		/// Binds the controls of one table row to one TreeId, and derives whether they are enabled
		/// from treeNode, isSource and isReadOnly.
		/// </summary>
		private class RowControl
		{
			private KzTreeNode treeNode = null;
			private bool isSource = false;
			private bool isReadOnly = false;

			public CheckBox ViewCheck { get; private set; }
			public Label ViewLabel { get; private set; }
			public TextBox NodeText { get; private set; }
			public Button SelectNodeButton { get; private set; }
			public Button ClearNodeButton { get; private set; }
			public TreeId TreeId { get; private set; }
			public KzTreeNode TreeNode
			{
				get { return treeNode; }
				set
				{
					// Assigning the same node again does nothing; any other value rewrites the
					// text box with S_DES, or with an empty string when the value is null.
					if (treeNode != value)
					{
						treeNode = value;
						NodeText.Text = null != treeNode ? treeNode.S_DES : "";
						UpdateState();
					}
				}
			}
			public bool IsSource
			{
				get { return isSource; }
				set
				{
					isSource = value;
					UpdateState();
				}
			}
			public bool IsReadOnly
			{
				get { return isReadOnly; }
				set
				{
					isReadOnly = value;
					UpdateState();
				}
			}

			public RowControl(TreeId viewId, CheckBox viewCheck, Label viewLabel, TextBox nodeText, Button selectNodeButton, Button clearNodeButton)
			{
				TreeId = viewId;
				ViewCheck = viewCheck;
				ViewLabel = viewLabel;
				NodeText = nodeText;
				SelectNodeButton = selectNodeButton;
				ClearNodeButton = clearNodeButton;
			}

			/// <summary>
			/// For example, the source row with a node keeps its label and clear button disabled,
			/// so its node cannot be cleared. The check box is always hidden, whatever the flags
			/// are.
			/// </summary>
			internal void UpdateState()
			{
				ViewLabel.Enabled = !IsReadOnly && !IsSource;
				NodeText.Enabled = !IsReadOnly;
				SelectNodeButton.Enabled = !IsReadOnly;
				ClearNodeButton.Enabled = (null != TreeNode) && !IsSource;
				ViewCheck.Visible = false;
			}
			public string ViewName
			{
				get { return ViewLabel.Text; }
				set { ViewLabel.Text = value; }
			}
			/// <summary>
			/// True only for a row that is not the source and has a node selected.
			/// </summary>
			public bool IsDestination
			{
				get { return !IsSource && (null != TreeNode); }
			}
		}
		#endregion
		
		#region フィールド
		DirectoryInfo transportDir;
		KZDocument kzDocument;
		KZCommand kzCommand;
		RowControl[] rowControls;
		#endregion
		
		#region コンストラクタ
		public MainForm(DirectoryInfo transportDir, IEnumerable<string> initialNodeIds)
		{
			// A null or missing directory throws ArgumentException before any control is built.
			if (null == transportDir || !transportDir.Exists)
			{
				throw new ArgumentException();
			}

			InitializeComponent();

			// The row order here fixes which TreeId goes with which controls; InitializeComponent
			// must run first so these fields are not null.
			rowControls = new RowControl[]
			{
				new RowControl(TreeId.Cts1, viewNameCheck1, viewNameLabel1, nodeText1, selectNodeButton1, clearNodeButton1),
				new RowControl(TreeId.Cts2, viewNameCheck2, viewNameLabel2, nodeText2, selectNodeButton2, clearNodeButton2),
				new RowControl(TreeId.Cts3, viewNameCheck3, viewNameLabel3, nodeText3, selectNodeButton3, clearNodeButton3),
				new RowControl(TreeId.Cts4, viewNameCheck4, viewNameLabel4, nodeText4, selectNodeButton4, clearNodeButton4),
				new RowControl(TreeId.Cts5, viewNameCheck5, viewNameLabel5, nodeText5, selectNodeButton5, clearNodeButton5)
			};

			this.transportDir = transportDir;
			this.kzDocument = new KZDocument();
			this.kzCommand = new KZCommand(kzDocument);

			// The document must be loaded before the GetViewName and GetRootNode calls below.
			this.kzCommand.LoadDocument(this.transportDir.FullName, false);

			// Adds the default TreeId value to the five row views before Distinct removes repeats.
			var treeIdsInterestted = rowControls.Select(row => row.TreeId).Concat(new TreeId[1]).Distinct();
			var treeIdDictionary = treeIdsInterestted
				.ToDictionary(treeId => treeId, treeId => kzDocument.GetViewName(treeId));

			var nodeIds = new HashSet<UPString>(initialNodeIds.Select(id => new UPString(id)));
			KzTreeNode sourceNode = null;
			try
			{
				// If no node matches, First throws. A match in TreeId.All also throws. Both cases
				// become a BarRelocatorException that uses the view name, or a resource name when
				// that is null.
				sourceNode = treeIdsInterestted
					.SelectMany(treeId => kzDocument.GetRootNode(treeId).Descendants()).Where(node => nodeIds.Contains(node.S_STORED_NODEID))
					.First();
				if (sourceNode.TreeId == TreeId.All)
				{
					throw new Exception();
				}
			}
			catch (Exception ex)
			{
				throw new BarRelocatorException(string.Format(Properties.Resources.BadViewSelected, treeIdDictionary[TreeId.All] ?? Properties.Resources.ResourceViewName), ex);
			}
    		
			// チェックボックスに表示内容を設定
			foreach(RowControl rowControl in rowControls)
			{
				// A view is read-only if any A_GLOBAL row keyed by this view or by DOCUMENT has
				// bit 1 set in S_STATUS. For example, a status of 3 gives 3 & 1 = 1, so the row is
				// read-only. With no matching rows the Aggregate seed false is the result.
				rowControl.IsReadOnly = (from row in kzDocument.KZDataSet.Tables["A_GLOBAL"].Rows.OfType<DataRow>()
										where row["S_KEY"] as UPString == rowControl.TreeId.ToUPString() || row["S_KEY"] as UPString == new UPString("DOCUMENT")
										where 0u != (Convert.ToUInt32(row["S_STATUS"]) & 1u)
										select true)
										.Aggregate(false, /*WORKAROUND Sum*/(v, a) => a || v);

				rowControl.ViewName = treeIdDictionary[rowControl.TreeId];
				if (rowControl.TreeId == sourceNode.TreeId)
				{
					rowControl.IsSource = true;
					rowControl.TreeNode = sourceNode;
				}
			}
		}
		#endregion
		
		#region イベントハンドラ
		private void cancelButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// WORKAROUND Any()やAggregate()を使わずFirstやFirstOrDefaultを使って
			// 探せば,nullや値を持っているRowControlが見つかるので,そこでLinqを終了
			// させてしまえばRowControlの数だけ内部でループするのを防ぐ

			var sourceNode = (from rowControl in rowControls
							where rowControl.IsSource
							select rowControl.TreeNode).FirstOrDefault();

			// This query is deferred, so it reads the rows' current nodes each time it is
			// enumerated.
			var destNodes = from rowControl in rowControls
							where !rowControl.IsSource
							where rowControl.IsDestination
							select rowControl.TreeNode;

			if (Enumerable.Any(from destNode in destNodes
				where null == destNode
				select true) || null == sourceNode)
			{
				MessageBox.Show(this, Properties.Resources.GroupIsNotSelectedForSomeView);
			}
			else if (destNodes.Any())
			{
				var relocator = new BarRelocator(kzDocument, kzCommand, sourceNode);
				relocator.Relocate(destNodes);
				kzCommand.SaveDocument2(new StorageIOCsv(Encoding.UTF8), transportDir.FullName, false, false, false, false);

				Close();
			}
			else /* GROUP < 1 */
			{
				MessageBox.Show(this, Properties.Resources.NoTargetViewIsSelected);
			}
		}

		private void viewNameCheck_Click(object sender, EventArgs e)
		{
			rowControls.Where(row => sender == row.ViewCheck).First().UpdateState();
		}

		private void selectNodeButton_Click(object sender, EventArgs e)
		{
			var rowControl = rowControls.Where(row => sender == row.SelectNodeButton).First();
			// The picker starts at the root of this row's view and the current node. Only an OK
			// result replaces the row's node.
			using (var form = new NodeSelectorForm(kzDocument.GetRootNode(rowControl.TreeId), rowControl.TreeNode, rowControl.IsSource))
			{
				form.Text = rowControl.ViewName;
				if (DialogResult.OK == form.ShowDialog(this))
				{
					rowControl.TreeNode = form.SelectedNode;
				}
			}
		}

		private void clearNodeButton_Click(object sender, EventArgs e)
		{
			// Setting null empties the text box and, through UpdateState, disables this clear
			// button.
			rowControls.Where(row => sender == row.ClearNodeButton).First().TreeNode = null;
		}
		#endregion
	}
}
