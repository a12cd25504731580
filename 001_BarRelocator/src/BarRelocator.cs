/*
 * Moves activity bars from the rows under one tree node into new rows under destination nodes in
 * other trees. The constructor collects the source rows once. Relocate then picks the movable bars
 * on them and appends one blank row per bar-holding source row to each destination. It moves each
 * bar to its paired row and deletes the rows it left that end up empty and have siblings.
 */
using BarRelocator.Extensions;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BarRelocator
{
    public class BarRelocator
    {
        /// <summary>
        /// 移動対象のツリーノード
        /// </summary>
        public KzTreeNode SourceNode { get; private set; }

        /// <summary>
        /// Rows below a SUMMARY row are pruned from the walk, and group rows are dropped, so only
        /// plain rows remain.
        /// </summary>
        public BarRelocator(KZDocument kzDocument, KZCommand kzCommand, KzTreeNode soruceNode)
        {
            SourceNode = soruceNode;
            this.kzCommand = kzCommand;
            this.kzDocument = kzDocument;

            // 移動対象の行を抽出
            sourceTreeLineList = SourceNode.Descendants(node =>
            {
                //辿るのを抑制
                return node.S_STATUS.HasFlag(NODESTATUS.SUMMARY) ?
                    Extensions.TreePruning.SelfAndDescendants : Extensions.TreePruning.None;
            }).Where(node => !node.IsGroupNode).ToList();

        }

        /// <summary>
        /// 移動元の行
        /// </summary>
        public List<KzTreeNode> sourceTreeLineList;

        KZCommand kzCommand;

        KZDocument kzDocument;

        /// <summary>
        /// 移動先のノードへバーを移動する
        /// </summary>
        /// <param name="destinationNodes"></param>
        public void Relocate(IEnumerable<KzTreeNode> destinationNodes)
        {
            // A bar is kept if it overlaps the edit period: with from 10 and until 20, a bar from
            // 5 to 12 passes, but one starting at 20 fails.
            var editTermFrom = kzDocument.GetProjectEditFrom();
            var editTermUntil = kzDocument.GetProjectEditUntil();
            // 移動対象のバーを抽出
            var targetBars = sourceTreeLineList.SelectMany((treeNode) =>
                {
                    return treeNode.AbstractBars.OfType<ActivityBar>();
                })
                .Where(bar => !bar.IsGroupBar() && !bar.IsMilestone())
                .Where(bar => editTermFrom < bar.S_EF[0] && bar.S_ES[0] < editTermUntil)
                .Where(bar => (bar.S_STATUS & (NODESTATUS.OUT_STAGE | NODESTATUS.OUT_GOSEE_VIEW)) == 0)
                .ToList();

            // A row holding several target bars appears once here.
            HashSet<KzTreeNode> sourceBelongs = new HashSet<KzTreeNode>(targetBars.Select(bar => bar.GetTreeNode(SourceNode.TreeId)));

            // Filtering the ordered list keeps tree order, which the Zip below relies on to pair
            // each source row with one new row.
            var movingTargetTreeNodeList = sourceTreeLineList.Where(node => sourceBelongs.Contains(node)).ToList();
            //リロケーション設定に従って移動
            foreach (var destinationNode in destinationNodes)
            {
                //リロケーション元と移動先が同じならスキップ
                if (destinationNode.TreeId == SourceNode.TreeId)
                {
                    continue;
                }
                //移動先ノードにひな形行を追加する
                List<KzTreeNode> insertedNodeList = new List<KzTreeNode>();
                // One empty row is appended per source row that holds a target bar, in source
                // order.
                foreach (var srcTreeNodeIndex in Enumerable.Range(0, movingTargetTreeNodeList.Count))
                {
                    // Inserting at the current child count appends, and the count grows with each
                    // insert.
                    insertedNodeList.Add( 
                        kzCommand.InsertNode(destinationNode, destinationNode.Nodes.Count, false));
                }

                // ひな形子行とEditorのつくるクローンは別ものなので、目的のノードを探す必要があります
                // このツリーの途中で見つかったノードを辞書アクセスするようにしました。
                var cloneKzTreeNodeDic = movingTargetTreeNodeList.Zip(insertedNodeList, (src, dest) => Tuple.Create(src, dest))
                    .ToDictionary(tpl => tpl.Item1, tpl => tpl.Item2);
                
                //移動終了の行を記録しておく
                HashSet<KzTreeNode> vacatedRows = new HashSet<KzTreeNode>();

                //バーごとに、ひな型の行へ移動
                foreach (var bar in targetBars)
                {
                    // A bar that cannot attach to this tree stays where it is, though its blank
                    // row was still added.
                    if (bar.CanAttachToTreeNode(destinationNode.TreeId))
                    {
                        //移動終了の行に入れておく
                        vacatedRows.Add(bar.GetTreeNode(destinationNode.TreeId));
                        // The row is recorded before MoveBar, so it is the row the bar leaves in
                        // this tree.
                        var sourceNode = bar.GetTreeNode(SourceNode.TreeId);
                        var cloneNode = cloneKzTreeNodeDic[sourceNode];
                        kzCommand.MoveBar(bar, cloneNode);
                    }
                }

                // An emptied row is kept if it is its parent's only child.
                foreach (KzTreeNode node in vacatedRows)
                {
                    // バーがなく、兄弟行のある行は削除対象
                    if (node.AbstractBars.Count == 0 && node.Parent.Nodes.Count > 1)
                    {
                        kzCommand.RemoveNode(node, false);
                    }
                }
            }
        }
    }
}
