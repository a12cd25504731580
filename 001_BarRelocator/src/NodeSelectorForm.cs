/*
 * Shows the group nodes of a KzTreeNode hierarchy in a modal dialog and returns the one the user
 * picks through SelectedNode. The constructor restores the window bounds and state saved by
 * OnFormClosing, builds the tree recursively and preselects the initial node. Greyed nodes cannot
 * be selected, and OK is disabled whenever isSource is true.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Kouteizu.Network;

namespace BarRelocator
{
	public partial class NodeSelectorForm : Form
	{
		#region [ Latest State ]
		/// <summary>
		/// Static, so every dialog opens where the last one closed; Empty means nothing has been
		/// saved yet.
		/// </summary>
		static Rectangle LatestRestoreBounds = Rectangle.Empty;
		static FormWindowState LatestWindowState = FormWindowState.Normal;
		#endregion

		bool isSource;

		public KzTreeNode RootNode { get; private set; }
		public KzTreeNode SelectedNode { get; private set; }
		public NodeSelectorForm(KzTreeNode rootNode, KzTreeNode initialSelectedNode, bool isSource)
		{
			InitializeComponent();
			if (!LatestRestoreBounds.IsEmpty)
			{
				this.StartPosition = FormStartPosition.Manual;
				this.UpdateBounds(LatestRestoreBounds.X, LatestRestoreBounds.Y, LatestRestoreBounds.Width, LatestRestoreBounds.Height);
			}
			this.WindowState = LatestWindowState;
			this.isSource = isSource;
			this.RootNode = rootNode;
			this.SelectedNode = initialSelectedNode;
			this.BuildNodeTree(this.nodeTreeView.Nodes, rootNode, false);
			this.okButton.Enabled = this.nodeTreeView.SelectedNode != null && !this.isSource;
			this.nodeTreeView.ExpandAll();
		}
		void BuildNodeTree(TreeNodeCollection destinationNodes, KzTreeNode parentSourceNode, bool forbidDescendants)
		{
			var srcs = from n in parentSourceNode.Nodes
								 where n.IsGroupNode && !n.S_STATUS.HasFlag(NODESTATUS.OUTSIDE_DB)
								 select n;
			foreach(var src in srcs)
			{
				TreeNode newNode = destinationNodes.Add(src.S_DES);
				newNode.Tag = src;
				// The forbidden state is inherited from the parent. SHOULD_REUSE forbids this node
				// and its subtree, and HAVING_RORIGIN (checked only without SHOULD_REUSE) lifts it
				// again.
				bool descendantsForbidden = forbidDescendants;
				if (src.S_STATUS.HasFlag(NODESTATUS.SHOULD_REUSE))
					descendantsForbidden = true;
				else if (src.S_STATUS.HasFlag(NODESTATUS.HAVING_RORIGIN))
					descendantsForbidden = false;
				if(descendantsForbidden)
					newNode.ForeColor = SystemColors.GrayText;
				BuildNodeTree(newNode.Nodes, src, descendantsForbidden);
				// Reference comparison of the node's Tag against the initial node, made after its
				// children are built.
				if (newNode.Tag == this.SelectedNode)
					nodeTreeView.SelectedNode = newNode;
			}
		}

		void cancelButton_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		void okButton_Click(object sender, EventArgs e)
		{
			if(nodeTreeView.SelectedNode != null)
				this.SelectedNode = nodeTreeView.SelectedNode.Tag as KzTreeNode;
			else
				this.SelectedNode = null;
			this.DialogResult = DialogResult.OK;
		}

		void nodeTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			// The grey colour set in BuildNodeTree is the only marker of a forbidden node.
			e.Cancel = e.Node.ForeColor == SystemColors.GrayText;
		}

		void nodeTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			this.okButton.Enabled = (this.nodeTreeView.SelectedNode != null && !this.isSource);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			// While the window is maximized or minimized, RestoreBounds gives its normal-state
			// size, so a later dialog reopens at normal size.
			if (this.WindowState != FormWindowState.Normal)
			{
				LatestRestoreBounds = this.RestoreBounds;
			}
			else
			{
				LatestRestoreBounds = this.DesktopBounds;
			}
			LatestWindowState = this.WindowState;
		}
	}
}
