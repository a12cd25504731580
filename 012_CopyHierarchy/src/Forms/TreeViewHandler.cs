/*
 * Runs copy, paste and delete for the tree view of an ITreeViewContainer. Copy stores a
 * StructureCopy of the selected node on Program.clipboard. Both paste commands read that copy back
 * and choose insert or merge mode and whether bars are copied, either from a dialog or from a
 * same-name prompt. They then call PasteHandler and refresh the tree and grid. Each TreeNode's Tag
 * is cast straight to its KzTreeNode, and the enable properties check the selection and clipboard
 * state that these commands read.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using CopyHierarchy.Document;
using CopyHierarchy.Utils;
using ZalriTra.WbsEditor;
using ZalriTra.WbsEditor.Properties;

namespace CopyHierarchy.Forms
{
    public class TreeViewHandler
    {
        private readonly ITreeViewContainer container;

        internal TreeViewHandler(ITreeViewContainer container) {
            this.container = container;
        }


        public bool EditCopyEnabled
        {
            get {
                var tn = container.TreeViewControl.SelectedNode;
                if (tn == null) {
                    return false;
                }
                // The cast is a direct one, so a Tag that is not a KzTreeNode throws
                // InvalidCastException.
                var node = (KzTreeNode)tn.Tag;
                // ルートは移動させない
                if (node.Level == 0) {
                    return false;
                }
                // 未所属ノードは移動させない
                if (KZCommand.IsUnsortedGroupNode(node, false)) {
                    return false;
                }
                return true;
            }
        }

        public bool EditPasteEnabled
        {
            get {
                // Null or any object other than a StructureCopy on the clipboard disables paste.
                return Program.clipboard.Get() is StructureCopy;
            }
        }

        #region OnEdit

        /// <summary>
        /// Only the selected node is copied into a new StructureCopy. With no selection, the
        /// clipboard keeps what it held.
        /// </summary>
        public void OnEditCopy()
        {
            var tn = container.TreeViewControl.SelectedNode;
            if (tn != null) {
                var nodes = new List<KzTreeNode>() { (KzTreeNode)tn.Tag };
                var structureCopy = new StructureCopy(container.Document, container.GetTreeId(), nodes);
                Program.clipboard.Set(structureCopy);
            }
        }

        public bool OnPaste()
        {
            var tn = container.TreeViewControl.SelectedNode;
            return Paste(tn, false);
        }

        public bool OnPasteDetail()
        {
            var tn = container.TreeViewControl.SelectedNode;
            return Paste(tn, true);
        }

        /// <summary>
        /// Returns false only when the user cancels the dialog or the prompt. With no selection, or
        /// with no StructureCopy on the clipboard, it returns true without pasting.
        /// </summary>
        private bool Paste(TreeNode selectedNode, bool detailPaste)
        {
            if (selectedNode == null) {
                return true;
            }
            var clipboardContent = Program.clipboard.Get();

            // クリップボードにノード情報がセットされているのを確認
            if (clipboardContent == null || !(clipboardContent is StructureCopy)) {
                return true;
            }
            var structureCopy = (StructureCopy)clipboardContent;

            // ActivityBarのコピー
            bool activityBarsCopyFlag = true;

            GroupMergeOption pasteModeThisHierarchy = GroupMergeOption.INSERT;

            if (detailPaste) {
                var pasteDlg = new PasteDialog();

                SettingDialogViewStatus(ref pasteDlg, structureCopy.Nodes); // クリップボード上のデータを評価して FormのViewstatusを決める

                if (pasteDlg.ShowDialog() == DialogResult.OK) {
                    // Any PasteMode other than the MERGE value becomes INSERT.
                    pasteModeThisHierarchy = (pasteDlg.PasteMode == (int)GroupMergeOption.MERGE) ? GroupMergeOption.MERGE : GroupMergeOption.INSERT;
                    activityBarsCopyFlag = pasteDlg.ActivityBarsCopyFlag;
                } else {
                    return false;
                }
            } else { // 詳細指定なし
                     // 単純貼付けの場合

                var sameNameNodes = Utilities.FindNodeByName(structureCopy.Nodes, selectedNode);
                // Only the first same-name node is named in the prompt. Yes keeps INSERT, No
                // switches to MERGE and Cancel aborts. With no match, a plain paste inserts
                // without asking.
                if (sameNameNodes.Count > 0) {
                    DialogResult dr = MessageBox.Show(Resources.LANG_MSG_THISGROUP1 + sameNameNodes[0].Text +
                                   Resources.LANG_MSG_THISGROUP2 + Resources.LANG_MSG_MERGEGROUP,
                                   Resources.LANG_MSG_CONF, MessageBoxButtons.YesNoCancel);
                    if (dr == DialogResult.Cancel) {
                        return false;
                    }
                    pasteModeThisHierarchy = dr == DialogResult.No ? GroupMergeOption.MERGE : GroupMergeOption.INSERT;
                }
            }
            // 貼付け対象のノード一覧

            if (PasteHandler.Paste(
                    container.Document,
                    (KzTreeNode)selectedNode.Tag,
                    structureCopy.Document,
                    structureCopy.TreeId,
                    structureCopy.Nodes,
                    activityBarsCopyFlag,
                    pasteModeThisHierarchy)) {
                // PasteHandler.Paste returns true whenever it finishes, so every paste that gets
                // this far refreshes both views and marks the document modified.
                container.UpdateTreeView();
                container.UpdateGridView(); // 図表を開いていればビューを更新，閉じていてもビュー情報はMargeで更新する
                container.Document.Modified = true;
            }

            return true;
        }


        /// <summary>
        /// Elements that are neither an ActivityBar nor a KzTreeNode are skipped and make the
        /// result false, but the accepted elements stay in the lists.
        /// </summary>
        private static bool AssortListObject(System.Collections.IEnumerable list,
                    ref List<ActivityBar> activityList, ref List<KzTreeNode> nodeList)
        {
            bool allAccepted = true;

            foreach (object ob in list) { // KzTreeNode,ActivityBarのみ受け付け，他は除外
                if (ob is ActivityBar) {
                    activityList.Add((ActivityBar)ob);
                } else if (ob is KzTreeNode) {
                    nodeList.Add((KzTreeNode)ob);
                } else // 全体で不正な要素があればreturn false
                    allAccepted = false;
            }
            return allAccepted;
        }

        /// <summary>
        /// Two facts set the dialog layout: whether any node reached from the clipboard roots
        /// carries bars, and whether any root is itself a group. The bar search stops at the first
        /// node that has bars; the group count looks only at the roots.
        /// </summary>
        private static void SettingDialogViewStatus(ref PasteDialog pasteDlg, IEnumerable<KzTreeNode> nodeList)
        {
            // クリップボードにActivityBarと構成を一緒に受け取ったかどうかのチェック
            bool hasBars = false;
            KZCommand.NODEPOSITION pos = new KZCommand.NODEPOSITION();
            foreach (KzTreeNode ntemp in nodeList) {
                KzTreeNode tnode = KZCommand.FirstNode(ntemp, -1, true, ref pos);

                while (tnode != null) {
                    if (tnode.AbstractBars.Count > 0) {
                        hasBars = true;
                        break;
                    }
                    tnode = KZCommand.NextNode(ref pos);
                }
                if (hasBars) break;
            }
            // クリップボードにグループを受け取ったかどうかのチェック
            int groupCount = 0;
            foreach (KzTreeNode ntemp in nodeList) {
                if (KZCommand.IsGroupNode(ntemp)) {
                    groupCount++;
                }
            }

            // Four argument sets come out of this. For example, one plain node with no bars gives
            // Initialize(true, false, false, 0, 1, 0), and one group whose subtree has bars gives
            // Initialize(true, true, false, 1, 0, 0).
            if (hasBars) {
                if (groupCount == 0) {
                    pasteDlg.Initialize(
                        true, // ボタン詳細enable
                        true, false, // ボタン詳細表示チェックON
                        1, 1, // Visible, MERGE
                        0);   // Detail
                } else {
                    pasteDlg.Initialize(
                        true, // ボタン詳細enable
                        true, false, // ボタン詳細表示チェックON
                        1, 0, // Visible, SINGLE
                        0);   // Detail
                }
            } else {
                if (groupCount == 0) {
                    pasteDlg.Initialize(
                        true, // ボタン詳細enable
                        false, false, // ボタン詳細表示チェックON
                        0, 1, // Visible, MERGE
                        0);   // Detail
                } else {
                    pasteDlg.Initialize(
                        true, // ボタン詳細enable
                        false, false, // ボタン詳細表示チェックON
                        0, 0, // Visible, SINGLE
                        0);   // Detail
                }
            }
        }

        #endregion

        #region OnTreeViewMenu

        /// <summary>
        /// The confirmation appears only when PossessionActivityBarOrSubGroupNode is true for the
        /// node. RemoveTree runs between BeginUndoChunk and EndUndoChunk, and both views are
        /// refreshed after the chunk closes.
        /// </summary>
        public void OnDeleteTree()
        {
            if (container.TreeViewControl.SelectedNode == null) {
                return;
            }
            var node = (KzTreeNode)container.TreeViewControl.SelectedNode.Tag;
            if (Utilities.PossessionActivityBarOrSubGroupNode(node)) {
                var dr = MessageBox.Show(Resources.LANG_MSG_SAMETIMEDELBAR, Resources.LANG_MSG_CONF,
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr != DialogResult.OK) {
                    return;
                }
            }
            container.Document.BeginUndoChunk();
            container.Document.RemoveTree(node);
            container.Document.EndUndoChunk();
            container.UpdateTreeView();
            container.UpdateGridView();
        }

        #endregion
    }
}
