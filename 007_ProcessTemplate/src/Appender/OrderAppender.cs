/*
 * Appends other process documents into one target document. The static AddOrder loads each file
 * with AppenderHelper.LoadDocument and passes it to one OrderAppender, whose calendar is built
 * once from the target's A_WPN table. For each part, its activity bars are collected and re-dated
 * against that calendar. The part's tree 1 hierarchy and its bar-bearing nodes are then copied
 * into the target, the two node maps are merged, and the bars are pasted using the merged map.
 * Each step in AddOrder(KZDocument) needs the one before it.
 */
using System;
using KZCalendar;
using Kouteizu.Network;
using Kouteizu.DataType;
using System.Collections.Generic;
using System.IO;
using Kouteizu.NetworkCommand;
using Kouteizu.Network.Edit;


namespace ProcessTemplate.Appender
{
    /// <summary>
    /// 発注書アペンダークラス
    /// </summary>
    class AppenderHelper
    {
        /// <summary>
        /// 休稼動カレンダー作成 
        /// </summary>
        /// <param name="kzdoc">休稼動データを含むネットワークデータ</param>
        /// <returns>休稼動カレンダー</returns>
        internal static CSingleCalendar CreateCalendar(KZDocument kzdoc)
        {
            // Initialize is called before any record is added and Creation_Complete after the last
            // one, so the calendar is returned only once it is complete.
            CSingleCalendar kzCalendar = new CSingleCalendar();
            kzCalendar.Initialize();

            // Every A_WPN row becomes one calendar record for its WNUM; an empty table still
            // yields a completed calendar.
            foreach (System.Data.DataRow dataRow in kzdoc.KZDataSet.Tables["A_WPN"].Rows)
            {
                int wnum;
                DateTime from;
                DateTime until;
                string szfromTime;
                string szuntilTime;
                string szDayOfWeek;
                string szType;

                wnum = KZConvert.To<int>(dataRow["WNUM"]);
                KZConvert.To(out from, dataRow["dateFrom"]);
                KZConvert.To(out until, dataRow["dateUntil"]);
                KZConvert.To(out szfromTime, dataRow["timeFrom"]);
                KZConvert.To(out szuntilTime, dataRow["timeUntil"]);
                KZConvert.To(out szDayOfWeek, dataRow["szDayOfWeek"]);
                KZConvert.To(out szType, dataRow["szType"]);

                kzCalendar.Creation_AddRecord(wnum, from, until, szfromTime, szuntilTime, szDayOfWeek, szType);
            }

            kzCalendar.Creation_Complete();

            return kzCalendar;
        }

        /// <summary>
        /// kzドキュメントを読み込む。
        /// </summary>
        /// <param name="szPath">読み込むファイル名(パス付き)</param>
        /// <returns>kzドキュメント</returns>
        internal static KZDocument LoadDocument(string szPath)
        {
            KZDocument doc = new KZDocument();
            KZCommand command = new KZCommand(doc);
            // Load failures are not caught here; they propagate to the static AddOrder, which
            // wraps them with the file path.
            command.LoadDocument(szPath,false);
            return doc;
        }
    }

    class OrderAppender
    {
        private readonly KZDocument m_kzdoc;
        private readonly CSingleCalendar calendars;
        /// <summary>
        /// A DateTime tick is 100 ns, so one minute is 60 × 10,000,000 = 600,000,000 ticks;
        /// durations are multiplied by this to become tick offsets.
        /// </summary>
        private const long TicksPerMinute = 600000000L;

        internal OrderAppender(KZDocument kzdoc)
        {
            this.m_kzdoc = kzdoc;
            // The calendar comes from the target document, not from the parts, so every appended
            // part is dated with the target's working and non-working days.
            calendars = AppenderHelper.CreateCalendar(kzdoc);
        }

        /// <summary>
        /// Files are handled in the given order with one shared appender; an empty sequence appends
        /// nothing, and processing stops at the first missing or failing file without undoing
        /// earlier ones here.
        /// </summary>
        internal static void AddOrder(IEnumerable<string> pathnames, KZDocument kzdoc)
        {
            OrderAppender creator = new OrderAppender(kzdoc);

            foreach (string pathname in pathnames)
            {
                // This exception is raised outside the try block, so it reaches the caller without
                // the extra wrapping below.
                if (!File.Exists(pathname))
                    throw new ApplicationException("ファイルが見つかりません。" + "\n" + pathname);

                try
                {
                    KZDocument docPart = AppenderHelper.LoadDocument(pathname);

                    creator.AddOrder(docPart);
                }
                catch (Exception e)
                {
                    // The path and original message go into the text, and the original exception
                    // is kept as InnerException.
                    throw new ApplicationException(pathname + "を読み込むことができません。" + "\r\n\r\n" + e.Message, e);
                }
            }
        }

        internal void AddOrder(KZDocument docPart)
        {
            KZCommand kzPart = new KZCommand(docPart);

            // Bars are collected first because CalculateDates changes their start and finish in
            // place before they are pasted.
            List<ActivityBar> bars = CreateBars(docPart);

            //既存バーのクロック時刻をもとに、各バーの日付を計算する（休稼日のことを考慮している）
            CalculateDates(bars);

            // 既存のレイアウトを使用する
            kzPart.DOCSCopyView(TREEID.TREE1, TREEID.TREE2, false);

            //ツリー１の親ノードの下にあるノードマップを作る。
            var kzrnMapIn = CreateTree1(docPart);
            var kzrnMapOut = this.CreateTree2(docPart);

            // CreateTreeMap adds entries into kzrnMapIn, so the CopyBars call below also sees the
            // tree 2 source nodes.
            CreateTreeMap(bars, kzrnMapIn, kzrnMapOut);

            this.CopyBars(docPart, bars, kzrnMapIn);
        }

        //既存バーリストを順序良く作る。（ツリー１の順にコピーされるため、同じ順でないとバーとノードの対応がおかしくなる）
        private static List<ActivityBar> CreateBars(KZDocument docPart)
        {
            List<ActivityBar> bars = new List<ActivityBar>();
            KZCommand.NODEPOSITION nodePosition = new KZCommand.NODEPOSITION();
            KzTreeNode tree1Root = docPart.GetRootNode(Kouteizu.Network.TreeId.TREE1);
            // The loop stops before the root's last child; CreateTree1 and CreateTree2 use the
            // same range, which keeps this bar list in step with the copied nodes.
            for (int idx = 0, cnt = tree1Root.Nodes.Count - 1; idx < cnt; idx++)
            {
                // FirstNode and NextNode walk each child's subtree through the shared
                // nodePosition, and every bar on each visited node is added, so the list order
                // follows tree 1.
                KzTreeNode kzrn = KZCommand.FirstNode(tree1Root.Nodes[idx], -1, true, ref nodePosition);
                for (; kzrn != null; kzrn = KZCommand.NextNode(ref nodePosition))
                    foreach (AbstractBar bar in kzrn.AbstractBars)
                        bars.Add(bar.GetActivityBar());
            }

            return bars;
        }

        private void CalculateDates(IEnumerable<ActivityBar> bars)
        {
            // 各バーの日付とか計算する。休みの日のことを考慮する。
            // （言い方を変えれば、計画線クロック時刻とセットされている休稼日とから、一応の実線クロック時刻を計算しなおす）

            foreach (ActivityBar bar in bars)
            {
                // Bars with no S_WPN use calendar 0. The start is first passed through
                // TimePlusDuration with zero duration, and the finish is then computed from that
                // new start, so the two assignments below must stay in this order. Example: an
                // S_DU of 90 adds 90 × 600,000,000 = 54,000,000,000 ticks through the calendar; a
                // null S_DU adds nothing.
                COneCalendar oneCalendar = this.calendars.GetOneCalendar(bar.S_WPN ?? 0);

                //TC L1計算開始日=ES L1,1
                bar.S_ES[0] = new DateTime(oneCalendar.TimePlusDuration(bar.S_ES[0].Ticks, 0L, true));

                //FC L1計算完了日=ES L1,1+継続時間の休稼日を考慮した実継続時間
                bar.S_EF[0] = new DateTime(oneCalendar.TimePlusDuration(bar.S_ES[0].Ticks, (bar.S_DU ?? 0) * TicksPerMinute, false));
            }
        }

        /// <summary>
        /// Copies each chosen child subtree of the part's tree 1 root, at full depth and without
        /// bars, under the target's tree 1 root; every call fills the same mapping, which is then
        /// used by CreateTreeMap and CopyBars.
        /// </summary>
        private Dictionary<KzTreeNode, KzTreeNode> CreateTree1(KZDocument docPart)
        {
            Dictionary<KzTreeNode, KzTreeNode> mapping = new Dictionary<KzTreeNode, KzTreeNode>();
            KzTreeNode tree1Root = docPart.GetRootNode(Kouteizu.Network.TreeId.TREE1);
            //ツリー１の親ノードの下にあるノードごとにイテレータを回す
            for (int cnt = tree1Root.Nodes.Count - 1, idx = 0; idx < cnt; idx++)
            {
                //ﾂﾘ-ノード用の構造体を作る
                KZCommand.COPY_SRCINFO COPY_SRCINFO = new KZCommand.COPY_SRCINFO()
                {
                    nodeSource = tree1Root.Nodes[idx],   //親ノードの下にあるノード
                    iDepth = -1,			    //すべて（不定）
                    bCopyOnlyNodesOfBars = false,
                    bCopyActivityBars = false
                };

                //生成したこの構造体を使って、ﾂﾘ-ﾉｰﾄﾞをコピーする
                KZCommand.DOCSCopyHierarchies(           //●複数の階層の●コピー
                    m_kzdoc,            //●コピー先のﾄﾞｷｭﾒﾝﾄ
                    m_kzdoc.GetRootNode(Kouteizu.Network.TreeId.TREE1), //●コピー先階層のルートノード。ﾊﾟﾌﾞﾘｯｸ変数としてﾄｯﾌﾟに用意済み
                    1,              //●来た側のID
                    -1,                 //●高さ
                    docPart,            //●コピー元のﾄﾞｷｭﾒﾝﾄ
                    new[] { COPY_SRCINFO },//●上記で用意した構造体
                    mapping,            //●来た側のﾂﾘ-ﾉｰﾄﾞ：pasteして作られた側のﾂﾘ-ﾉｰﾄﾞ
                    false);                //●UNDO情報を記録
            }

            return mapping;
        }

        /// <summary>
        /// Works like CreateTree1 but pastes under the target's tree 2 root with
        /// bCopyOnlyNodesOfBars set; the source is still the part's tree 1 children.
        /// </summary>
        private Dictionary<KzTreeNode, KzTreeNode> CreateTree2(KZDocument docPart)
        {
            Dictionary<KzTreeNode, KzTreeNode> mapping = new Dictionary<KzTreeNode, KzTreeNode>();
            KzTreeNode tree1Root = docPart.GetRootNode(Kouteizu.Network.TreeId.TREE1);
            for (int cnt = tree1Root.Nodes.Count - 1, idx = 0; idx < cnt; idx++)
            {
                KZCommand.COPY_SRCINFO COPY_SRCINFO = new KZCommand.COPY_SRCINFO()
                {
                    nodeSource = tree1Root.Nodes[idx],
                    iDepth = -1,
                    bCopyOnlyNodesOfBars = true,
                    bCopyActivityBars = false
                };

                KZCommand.DOCSCopyHierarchies(
                    m_kzdoc,
                    m_kzdoc.GetRootNode(Kouteizu.Network.TreeId.TREE2),
                    1,
                    -1,
                    docPart,
                    new[] { COPY_SRCINFO },
                    mapping,
                    false);
            }

            return mapping;
        }

        //_falseや_trueに対応したノードマップを作る。__↑でﾂﾘ-の階層コピーして作ったmapping（所謂ﾊｯｼｭ表）を使う。
        private static void CreateTreeMap(IEnumerable<ActivityBar> bars, IDictionary<KzTreeNode, KzTreeNode> mapSrcNodeToNewNode1, IDictionary<KzTreeNode, KzTreeNode> mapSrcNodeToNewNode2)
        {
            // For each bar, its tree 2 node becomes a key in the first map, pointing to the node
            // that the second map holds for the bar's tree 1 node. A bar with no tree 2 node, or
            // whose node is already a key, is skipped. The lookup in the second map throws
            // KeyNotFoundException if the bar's tree 1 node was not copied.
            foreach (ActivityBar bar in bars)
            {
                //_falseに対応したﾉｰﾄﾞ　＊工程ﾃﾞｰﾀｼｰﾄ(tree2)だとﾚｲｱｳﾄ(tree1)を参照する
                KzTreeNode node = bar.GetTreeNode(Kouteizu.Network.TreeId.TREE2);

                //_falseﾉｰﾄﾞはﾚｲｱｳﾄをたどっても辿り着かない場合がある。
                //その場合はﾏｯﾌﾟに登録されていないので登録して終わり。
                //ここでは工程データシートを漁っているが、
                //ツリー1の"ラベル"というﾂﾘｰなら工程データシートにpasteされるｺﾝﾎﾟｰﾈﾝﾄに対して
                //レイアウトにはpasteする部分が無い。
                //なので、ツリー1のpaste先の、ほんとの親ノードを取得する必要がある。
                //それが_trueで、"ラベル"のﾏｯﾋﾟﾝｸﾞｷｰは"ラベル"の親ノードが__↑のﾊｯｼｭで持っているmapping
                //　＊遊園地入口①のラベル　がんばって（） →↑　　　　＊ラベルをmapping[kzrn]で親子関係を結びなおせば大丈夫
                if (node != null && !mapSrcNodeToNewNode1.ContainsKey(node))
                    mapSrcNodeToNewNode1.Add(node, mapSrcNodeToNewNode2[bar.GetTreeNode(Kouteizu.Network.TreeId.TREE1)]);
            }
        }

        private void CopyBars(KZDocument docPart, IEnumerable<ActivityBar> bars, Dictionary<KzTreeNode, KzTreeNode> nodeMap)
        {
            //PASTE先情報作る（この場合は使いまわすので、ちゃんと作らなければならない）
            KZCommand.COPY_DSTINFO[] infoDestination = new KZCommand.COPY_DSTINFO[Kouteizu.Network.KZDocument.TreeIds.Length];
            // Every tree first gets a merge-mode entry with no parent, index -1 and no root; the
            // tree 1 and tree 2 entries are then overwritten to point at the target's root nodes.
            for (int idx = 0; idx < infoDestination.Length; idx++)
            {
                infoDestination[idx].idTreeID = KZDocument.TreeIds[idx].ToTREEID();
                infoDestination[idx].iPasteMode_0Merge_1Insert_2Unsorted_3Flat = 0; // マージ（実際には上書きならこれでよい。）
                infoDestination[idx].nodeParent = null; // なぜかツリー0にはPASTE先情報が入っていない
                infoDestination[idx].iIndex = -1;
                infoDestination[idx].bIncludeRoot = false;
            }
            // The TreeId value cast to int selects which array entry is overwritten.
            infoDestination[(int)Kouteizu.Network.TreeId.TREE1].idTreeID = TREEID.TREE1;
            infoDestination[(int)Kouteizu.Network.TreeId.TREE1].iPasteMode_0Merge_1Insert_2Unsorted_3Flat = 0; // マージ（実際には上書きならこれでよい。）
            infoDestination[(int)Kouteizu.Network.TreeId.TREE1].nodeParent = this.m_kzdoc.RootNodes[(int)Kouteizu.Network.TreeId.TREE1];
            infoDestination[(int)Kouteizu.Network.TreeId.TREE1].iIndex = -1;
            infoDestination[(int)Kouteizu.Network.TreeId.TREE1].bIncludeRoot = false;
            infoDestination[(int)Kouteizu.Network.TreeId.TREE2].idTreeID = TREEID.TREE2;
            infoDestination[(int)Kouteizu.Network.TreeId.TREE2].iPasteMode_0Merge_1Insert_2Unsorted_3Flat = 0; // マージ（実際には上書きならこれでよい。）
            infoDestination[(int)Kouteizu.Network.TreeId.TREE2].nodeParent = this.m_kzdoc.RootNodes[(int)Kouteizu.Network.TreeId.TREE2];
            infoDestination[(int)Kouteizu.Network.TreeId.TREE2].iIndex = -1;
            infoDestination[(int)Kouteizu.Network.TreeId.TREE2].bIncludeRoot = false;

            //バーの複写
            KZCommand.DOCSCopyActivityBarsEx(      //●複数の工程ﾊﾞｰの●ｺﾋﾟｰ
                this.m_kzdoc,           //●来た側のﾄﾞｷｭﾒﾝﾄ
                infoDestination,   //●ﾊﾟｽﾄ先の情報。直上で作ってある。
                docPart, //●ｺﾋﾟｰ元のﾄﾞｷｭﾒﾝﾄ
                bars,    //●ｺﾋﾟｰ元の工程ﾊﾞｰ(ItemCollection)。これを上で作った工程ﾂﾘｰに上記ﾊﾟｽﾄ先にﾊﾟｽﾄする。
                nodeMap,           //●ｺﾋﾟｰ先のﾂﾘｰﾉｰﾄﾞ：すでにﾊﾟｽﾄされてる側のﾂﾘｰﾉｰﾄﾞ
                false);
        }
    }
}
