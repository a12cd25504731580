/*
 * Shows a modal picker where the user chooses a group node from one tree of the document, with the
 * current group selected first. The constructor builds a display copy of the tree whose nodes
 * carry the document's KzTreeNode in Tag, and lists the root's children at the top level. OK
 * copies the selected node's Tag into SelectedGroupNode; with no selection it warns and keeps the
 * form open through a Retry result that FormClosing cancels.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using CopyHierarchy.Document;
using CopyHierarchy.Utils;
using Kouteizu.Network;
using ZalriTra.KzdLib.KzTools;
using ZalriTra.WbsEditor.Properties;

namespace CopyHierarchy.Forms
{
    public partial class AttachHierarchyDialog : Form
    {
        private readonly TreeNode rootNode;
        private KzTreeNode selectedGroupNode;

        public KzTreeNode SelectedGroupNode
        {
            get { return selectedGroupNode; }
        }

        public sealed override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        public AttachHierarchyDialog(UranDocument doc, TreeId treeId, ImageList imageList, string sectionName, KzTreeNode currentGroup)
        {
            // The UI culture is set before InitializeComponent so the resource manager applies the
            // matching localized texts and layout.
            Thread.CurrentThread.CurrentUICulture = UiCulture.GetUICulture();
            
            rootNode = Utilities.BuildDisplayTree(doc.GetRootNode(treeId));
            MainForm.SetRootImage(rootNode, treeId);

            InitializeComponent();
            
            treeHierarchy.ImageList = imageList;
            ListupGroupNodes();

            Text = sectionName + Resources.LANG_MSG_SETTING;
            selectedGroupNode = currentGroup;
        }

        private void ListupGroupNodes()
        {
            treeHierarchy.Nodes.Clear();
            treeHierarchy.Nodes.AddRange(GetSecondLevelNodes());
            treeHierarchy.ExpandAll();
        }

        private TreeNode[] GetSecondLevelNodes()
        {
            var nodes = new TreeNode[rootNode.Nodes.Count];
            for (var i = 0; i < nodes.Length; i++)
            {
                nodes[i] = rootNode.Nodes[i];
            }
            return nodes;
        }

        private void ClickButtonOk(object sender, EventArgs e)
        {
            if (treeHierarchy.SelectedNode == null)
            {
                MessageBox.Show(this, Resources.LANG_MSG_NOTSELECTGP,
                    Resources.LANG_MSG_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The OK button has already set DialogResult to OK; replacing it with Retry makes
                // FormClosing cancel the close, so the user can still pick a node.
                DialogResult = DialogResult.Retry;
                return;
            }

            selectedGroupNode = (KzTreeNode)treeHierarchy.SelectedNode.Tag;
        }

        private void MouseClickTreeHierarchy(object sender, MouseEventArgs e)
        {
            treeHierarchy.SelectedNode = treeHierarchy.GetNodeAt(e.Location);
        }

        private void FormClosingAttachHierarchyDialog(object sender, FormClosingEventArgs e)
        {
            if(DialogResult == DialogResult.Retry)e.Cancel = true;
        }

        /// <summary>
        /// Recursive search by reference on Tag; a match stops the descent below it but siblings
        /// are still searched, so with several matches the last one found stays selected.
        /// </summary>
        private void SelectNode(TreeNode parent, KzTreeNode group)
        {
            if (parent.Tag == group)
            {
                treeHierarchy.SelectedNode = parent;
                return;
            }

            foreach (TreeNode node in parent.Nodes)
            {
                SelectNode(node, group);
            }
        }

        private void AttachHierarchyDialogShown(object sender, EventArgs e)
        {
            // Clearing first leaves nothing selected when the current group is null or not in the
            // tree, so OK then asks for a choice.
            treeHierarchy.SelectedNode = null;
            SelectNode(rootNode, selectedGroupNode);
        }
    }
}
