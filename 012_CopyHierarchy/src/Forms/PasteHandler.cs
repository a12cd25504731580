/*
 * Copies chosen source nodes, with their subtrees, under a target node of another document, and
 * then copies the activity bars found in those subtrees. The static Paste builds a one-off handler
 * bound to the target document and node. The instance Paste builds one copy descriptor per root
 * node and hands them to the target document's CopyTree together with an empty node map. It then
 * collects the bars and passes them, with that same map, to CopyActivityBars. Either the whole
 * sequence runs and true is returned, or an exception escapes.
 */
using System.Collections.Generic;
using CopyHierarchy.Document;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;

namespace CopyHierarchy.Forms
{
    public class PasteHandler
    {
        private readonly UranDocument targetDoc;
        private readonly KzTreeNode targetNode;

        public static bool Paste(UranDocument targetDoc, KzTreeNode targetNode, KZDocument sourceDoc, TreeId sourceTreeId,
            IEnumerable<KzTreeNode> nodelist, bool activityBarsCopyFlag, GroupMergeOption pasteModeThisHierarchy)
        {
            return new PasteHandler(targetDoc, targetNode).Paste(sourceDoc, sourceTreeId, nodelist, activityBarsCopyFlag, pasteModeThisHierarchy);
        }

        private PasteHandler(UranDocument targetDoc, KzTreeNode targetNode) {
            this.targetDoc = targetDoc;
            this.targetNode = targetNode;
        }

        /// <summary>
        /// activityBarsCopyFlag only filters the bar list; the tree descriptors are always built
        /// with bCopyActivityBars set to true. nodeList is enumerated twice, once in each helper,
        /// so a lazy sequence is evaluated twice.
        /// </summary>
        private bool Paste(KZDocument sourceDocument, TreeId sourceTreeId, IEnumerable<KzTreeNode> nodeList, bool activityBarsCopyFlag, GroupMergeOption pasteModeThisHierarchy)
        {
            // コピー-貼り付け対象ノードの貼付け先ノードを保存する
            var pastedNodeMap = new Dictionary<KzTreeNode, KzTreeNode>();

            // 先にソースノードリストを作っておく．
            List<KZCommand.COPY_SRCINFO> sourceInfos = MakeSrcinfo(nodeList, true);

            // 貼付け先treedocumentにコピー元ノード群を反映する
            targetDoc.CopyTree(pasteModeThisHierarchy, targetNode, sourceDocument,
                       sourceInfos, pastedNodeMap);

            // ActivityBarのコピー (リンクしているACTのコピーが発生しうる)
            List<ActivityBar> barList = MakeBarList(nodeList, activityBarsCopyFlag);
            // Bars go after the tree copy, because pastedNodeMap is only filled by CopyTree and maps
            // each source node to its pasted node.
            targetDoc.CopyActivityBars(targetNode, sourceDocument, sourceTreeId, barList, pastedNodeMap);

            return true;

        }
        /// <summary>
        /// The bars from all roots go into one list in nodeList order, and no duplicate check is
        /// made.
        /// </summary>
        private static List<ActivityBar> MakeBarList(IEnumerable<KzTreeNode> nodeList, bool activityBarsCopyFlag)
        {
            var barList = new List<ActivityBar>();
            foreach (var node in nodeList) {
                GetBars(barList, node, activityBarsCopyFlag);
            }
            return barList;
        }
        /// <summary>
        /// Uses one NODEPOSITION cursor that FirstNode starts and NextNode advances until it
        /// returns null. Group bars are always taken; any other bar is taken only when
        /// activityBarsCopyFlag is true.
        /// </summary>
        private static void GetBars(ICollection<ActivityBar> bars, KzTreeNode node, bool activityBarsCopyFlag)
        {
            KZCommand.NODEPOSITION pos = new KZCommand.NODEPOSITION();
            KzTreeNode tnode = KZCommand.FirstNode(node, -1, true, ref pos);
            while (tnode != null) {
                foreach (ActivityBar b in tnode.AbstractBars) {
                    if (b.IsGroupBar() || activityBarsCopyFlag) {
                        bars.Add(b);
                    }
                }
                tnode = KZCommand.NextNode(ref pos);
            }
        }

        /// <summary>
        /// Gives one descriptor per root, in nodeList order, each with unlimited depth and
        /// bCopyOnlyNodesOfBars false. An empty nodeList gives an empty list.
        /// </summary>
        private List<KZCommand.COPY_SRCINFO> MakeSrcinfo(IEnumerable<KzTreeNode> nodeList, bool bCopyActivityBars)
        {
            List<KZCommand.COPY_SRCINFO> sourceInfos = new List<KZCommand.COPY_SRCINFO>();

            foreach (KzTreeNode copyRoot in nodeList) {
                KZCommand.COPY_SRCINFO srcinfo = new KZCommand.COPY_SRCINFO();
                srcinfo.nodeSource = copyRoot;
                srcinfo.iDepth = -1; // 階層の深さは無限に
                srcinfo.bCopyActivityBars = bCopyActivityBars;
                srcinfo.bCopyOnlyNodesOfBars = false;
                sourceInfos.Add(srcinfo);
            }
            return sourceInfos;
        }
    }
}
