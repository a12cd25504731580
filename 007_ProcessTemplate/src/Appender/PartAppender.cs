/*
 * Pastes template schedules into the displayed schedule document. The static AddPart loads each
 * file and hands it to one shared instance. For each file, the instance AddPart runs a fixed
 * pipeline: collect the source's activity bars, compute their earliest start and finish dates with
 * the target's calendars, copy the source WBS hierarchy and the order node's hierarchy into the
 * target, build a source-to-new node map from both copies, and copy the bars through that map. The
 * calendars and today's date are captured once in the constructor and shared by every file pasted
 * in one call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Kouteizu.KzUtility;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using KZCalendar;

namespace ProcessTemplate.Appender
{
	/// <summary>
	/// 作業テンプレートを、現在の工程表に貼り付けます。
	/// </summary>
	internal class PartAppender
		{
		/// <summary>
		/// 貼り付けるテンプレートの親作業
		/// </summary>
		private readonly KzTreeNode orderNode;
		/// <summary>
		/// 現在表示している(貼り付ける先の)工程表
		/// </summary>
		private readonly KZDocument m_kzdoc;
		/// <summary>
		/// calendars for DOCS.
		/// </summary>
		private readonly KZCalendar.CSingleCalendar calendars;
		/// <summary>
		/// now.
		/// </summary>
		private readonly long timeNow;
		/// <summary>
		/// 1分あたりのティック数
		/// </summary>
		private const long TicksPerMinute = 600000000L;

		/// <summary>
		/// 工程細目貼り付けの準備
		/// <para />MainReadからParts(工程)を追加するときに使います
		/// </summary>
		/// <param name="kzdoc">現在表示している(貼りつける先の)工程表</param>
		/// <param name="orderNode">貼りつける作業</param>
		internal PartAppender(KZDocument kzdoc, KzTreeNode orderNode)
			{
			m_kzdoc = kzdoc;
			this.orderNode = orderNode;

			// Calendars come from the target document, so the computed dates follow the
			// destination schedule's calendars.
			calendars = AppenderHelper.CreateCalendar(kzdoc);
			// Midnight of today in ticks; CheckPrecedents uses it as the floor, so no pasted bar
			// is given an earliest start before today.
			timeNow = DateTime.Today.Ticks;
			}

		/// <summary>
		/// 工程をファイルから作業に貼り付ける。挿入場所を、nodeInsertの下に指定する
		/// <para />MainReadからParts(工程)を追加するときに使います
		/// </summary>
		/// <param name="pathnames">ファイルのパス名</param>
		/// <param name="kzdoc">現在表示している(貼りつける先の)工程表</param>
		/// <param name="parentNode">貼りつける WBS の親の作業</param>
		/// <param name="insertBefore">insertBefore より前に挿入する WBS</param>
		/// <param name="orderNode">挿入する order</param>
		internal static void AddPart(IEnumerable<string> pathnames, KZDocument kzdoc, KzTreeNode parentNode, KzTreeNode insertBefore, KzTreeNode orderNode)
			{
			// パラメタを初期化して、マージ開始
			PartAppender kzMerge = new PartAppender(kzdoc, orderNode);
			// One instance serves every path, so all files share the same calendars and the same
			// today value.
			foreach (string pa in pathnames)
				{
				// ファイル読み込み
				if (File.Exists(pa) == false)
					{
					// This is thrown outside the try block, so its message is not rewrapped with
					// the read-failure text below.
					throw new ApplicationException("ファイルが見つかりません。\n" + pa);
					}
				try
					{
					KZDocument docSource = AppenderHelper.LoadDocument(pa);
					kzMerge.AddPart(docSource, parentNode, insertBefore);
					}
				catch (Exception e)
					{
					// Any load or paste failure stops the loop; files pasted earlier in the loop
					// stay in the target because nothing here undoes them.
					throw new ApplicationException(pa + "を読み込むことができません。\r\n\r\n" + e.Message, e);
					}
				}
			// マージ終了
			}

		/// <summary>
		/// このオブジェクトの持つ工程表を、現在表示している(貼りつける先の)工程表に貼り付けます
		/// </summary>
		/// <param name="docPart">貼りつける作業のドキュメント</param>
		/// <param name="parentNode">貼りつける WBS の親の作業(null ならルートに追加)</param>
		/// <param name="insertBefore">insertBefore より前に挿入する WBS</param>
		internal void AddPart(KZDocument docPart, KzTreeNode parentNode, KzTreeNode insertBefore)
			{
			// KZActivityBar を保持するリストを取得する
			List<ActivityBar> bars = CreateBarList(docPart);
			// 最早開始日を求める
			CalculateStartDates(bars);
			// 取出し元のノードと挿入先のノードの対応を作る
			// ここでは細目(WBS)だけ用意する
			Dictionary<KzTreeNode, KzTreeNode> mapSrcNodeToNewNode1 = CreateTree1(docPart, parentNode, insertBefore);
			// Dates are computed before copying so the copied bars carry them. Both hierarchy
			// copies must exist before CreateTreeMap looks nodes up in their maps.
			Dictionary<KzTreeNode, KzTreeNode> mapSrcNodeToNewNode2 = CreateTree2();
			// 取出し元のノードと挿入先のノードの対応を作る - もうひとつ
			Dictionary<KzTreeNode, KzTreeNode> treeMap = CreateTreeMap(bars, mapSrcNodeToNewNode1, mapSrcNodeToNewNode2);
			// バーとリンクを挿入する
			CopyBars(docPart, bars, treeMap);
			}

		/// <summary>
		/// KZActivityBar のリストを生成する
		/// </summary>
		/// <param name="docPart"></param>
		private static List<ActivityBar> CreateBarList(KZDocument docPart)
			{
			List<ActivityBar> refListBar = new List<ActivityBar>();

			KzTreeNode treeNode = docPart.GetRootNode(TreeId.WBSINFO);

			KZCommand.NODEPOSITION nodePosition;
			nodePosition = new KZCommand.NODEPOSITION();

			// Walks the subtrees of top-level WBS nodes and collects the activity bar behind every
			// bar on every visited node.
			for (int i = 0, loopTo = treeNode.Nodes.Count - 1; i < loopTo; i++)
				{
				// FirstNode sets the nodePosition cursor, and NextNode advances that same cursor
				// until it returns null.
				KzTreeNode node = KZCommand.FirstNode(treeNode.Nodes[i], -1, true, ref nodePosition);
				while (node != null)
					{
					foreach (AbstractBar bar in node.AbstractBars)
						{
						refListBar.Add(bar.GetActivityBar());
						}
					node = KZCommand.NextNode(ref nodePosition);
					}
				}

			return refListBar;
			}

		/// <summary>
		/// 最早開始日を求めて、bar を更新する。（貼りつける工程表のカレンダーを使う）
		/// </summary>
		/// <param name="bars"></param>
		private void CalculateStartDates(IEnumerable<ActivityBar> bars)
			{
			// value には計算完了したか
			Dictionary<ActivityBar, bool> processedBars = new Dictionary<ActivityBar, bool>();
			// Every bar starts as not yet computed; a bar listed twice would make Add throw on the
			// duplicate key.
			foreach (ActivityBar bar in bars)
				{
				processedBars.Add(bar, false);
				}

			// すべてのアクティビティバーについて、最早開始時刻が決まるまで繰り返す
			for (; ; )
				{
				// count holds the bars resolved in this pass. processedBars is updated at once, so
				// a bar later in the list can resolve in the same pass as its precedent.
				int count = 0;
				foreach (ActivityBar bar in bars)
					{
					if (processedBars[bar] == false)
						{
						// アクティビティバーの先行工程の終了日を求める
						long startRecord = CheckPrecedents(bar, processedBars);

						// A negative result means a precedent is still pending, so the bar waits
						// for a later pass. Otherwise the start goes through the bar's calendar
						// (index S_WPN, 0 when null), and the finish adds S_DU minutes at
						// 600,000,000 ticks per minute; 90 minutes gives 54,000,000,000 ticks.
						if (startRecord >= 0L)
							{
							// 計算できた
							// この日から余裕を見て作業ができる日
							COneCalendar calendar = calendars.GetOneCalendar(bar.S_WPN ?? 0);

							// 最早開始日を求めて結果を記録する
							bar.S_ES[0] = new DateTime(calendar.TimePlusDuration(startRecord, 0L, true));

							// 最早終了日も書いておく
							bar.S_EF[0] = new DateTime(calendar.TimePlusDuration(bar.S_ES[0].Ticks, (bar.S_DU ?? 0) * TicksPerMinute, false));

							processedBars[bar] = true;
							count += 1;
							}
						}
					}

				// A pass with no progress ends the loop; bars whose precedents form a cycle never
				// resolve and keep their existing S_ES and S_EF.
				if (count == 0)
					{
					// 計算できるバーがなくなった
					break;
					}
				}
			}

		/// <summary>
		/// バーの先行工程が終わる最早終了日を取得する。
		/// 値が負 == まだ計算していない先行工程がある 
		/// </summary>
		/// <param name="bar"></param>
		/// <param name="processedBars"></param>
		private long CheckPrecedents(ActivityBar bar, IDictionary<ActivityBar, bool> processedBars)
			{
			// The result is the later of today and the earliest finish of every type-0 precedent;
			// today against a precedent finishing three days from now yields that later finish's
			// ticks.
			long d = timeNow;

			foreach (Constraint constraint in bar.Constraints)
				{
				// bar が後続バーである制約
				if (constraint.Subsequent == bar && constraint.S_TYPEC == 0)
					{
					// Precedents outside the pasted bar set are absent from the dictionary and are
					// skipped, so they do not delay the start.
					if (processedBars.TryGetValue(constraint.Precedence, out bool flag))
						{
						if (flag == false)
							{
							// 先行工程の計算がまだ終わっていない
							return -1L;
							}

						d = Math.Max(constraint.Precedence.S_EF[0].Ticks, d);
						}
					}
				}
			return d;
			}

		/// <summary>
		/// 現在表示している(挿入される先の)工程表に、工程表1の WBS を作る
		/// </summary>
		private Dictionary<KzTreeNode, KzTreeNode> CreateTree1(KZDocument docPart, KzTreeNode parentNode, KzTreeNode insertBefore)
			{
			Dictionary<KzTreeNode, KzTreeNode> mapSrcNodeToNewNode = new Dictionary<KzTreeNode, KzTreeNode>();

			IList<KzTreeNode> nodes = docPart.GetRootNode(TreeId.WBSINFO).Nodes;
			for (int i = 0, loopTo = nodes.Count - 1; i < loopTo; i++)
				{
				var copySrcInfo = new KZCommand.COPY_SRCINFO
					{
					nodeSource = nodes[i],
					iDepth = -1,
					bCopyOnlyNodesOfBars = false,
					bCopyActivityBars = false
					};

				// The source node is copied under parentNode in the target's WBS tree, at
				// insertBefore's index or appended with -1 when it is null; the shared map
				// collects source-to-new node pairs across all copies.
				_ = KZCommand.DOCSCopyHierarchies(m_kzdoc, parentNode, TreeId.WBSINFO, insertBefore is null ? -1 : insertBefore.Index, docPart, new[] { copySrcInfo }, mapSrcNodeToNewNode);
				}

			return mapSrcNodeToNewNode;
			}

		/// <summary>
		/// 現在表示している(挿入される先の)工程表に、工程表2 の作業を作る
		/// </summary>
		private Dictionary<KzTreeNode, KzTreeNode> CreateTree2()
			{
			Dictionary<KzTreeNode, KzTreeNode> mapSrcNodeToNewNode = new Dictionary<KzTreeNode, KzTreeNode>();

			var copySrcInfo = new KZCommand.COPY_SRCINFO
				{
				nodeSource = orderNode,
				iDepth = -1,
				bCopyOnlyNodesOfBars = false,
				bCopyActivityBars = false
				};

			// Copies the order node's hierarchy within the target document, under the organization
			// root with the PROCESS tree id, recording old-to-new node pairs.
			_ = KZCommand.DOCSCopyHierarchies(m_kzdoc, m_kzdoc.RootNodes[(int)TreeId.ORGANIZATION],
				TreeId.PROCESS, -1, m_kzdoc, new[] { copySrcInfo }, mapSrcNodeToNewNode);

			return mapSrcNodeToNewNode;
			}

		/// <summary>
		/// バー／リンク挿入に必要なWBSのマッピングを作る
		/// </summary>
		/// <param name="arrayActivityBars"></param>
		/// <param name="mapSrcNodeToNewNode1"></param>
		/// <param name="mapSrcNodeToNewNode2"></param>
		/// <returns></returns>
		private static Dictionary<KzTreeNode, KzTreeNode> CreateTreeMap(IEnumerable<ActivityBar> arrayActivityBars,
			IDictionary<KzTreeNode, KzTreeNode> mapSrcNodeToNewNode1, Dictionary<KzTreeNode, KzTreeNode> mapSrcNodeToNewNode2)
			{
			Dictionary<KzTreeNode, KzTreeNode> treeMap = new Dictionary<KzTreeNode, KzTreeNode>();

			// Only bars whose WBS node was copied contribute. Their WBS node maps to its copy, and
			// their organization node maps to the second map's entry keyed by that new WBS node,
			// when one exists.
			foreach (ActivityBar bar in arrayActivityBars)
				{
				KzTreeNode key = bar.GetTreeNode(TreeId.WBSINFO);
				if (key != null && mapSrcNodeToNewNode1.ContainsKey(key))
					{
					KzTreeNode node1 = mapSrcNodeToNewNode1[key];
					// The first mapping found for a node is kept; later bars sharing that node do
					// not overwrite it.
					if (treeMap.ContainsKey(key) == false)
						{
						treeMap.Add(key, node1);
						}

					KzTreeNode key2 = bar.GetTreeNode(TreeId.ORGANIZATION);
					if (key2 != null && mapSrcNodeToNewNode2.ContainsKey(node1))
						{
						KzTreeNode node2 = mapSrcNodeToNewNode2[node1];
						if (treeMap.ContainsKey(key2) == false)
							{
							treeMap.Add(key2, node2);
							}
						}
					}
				}

			return treeMap;
			}

		/// <summary>
		/// 現在表示している(挿入される先の)工程表に作業バーを挿入する
		/// </summary>
		private void CopyBars(KZDocument docPart, IEnumerable<ActivityBar> bars, Dictionary<KzTreeNode, KzTreeNode> nodeMap)
			{
			// Builds one destination descriptor per tree id, indexed in KZDocument.TreeIds order;
			// each gets paste mode 0 (merge, per the field name), no parent node, index -1 and no
			// root.
			KZCommand.COPY_DSTINFO[] dstinfos = new KZCommand.COPY_DSTINFO[KZDocument.TreeIds.Length];

			for (int i = 0; i < KZDocument.TreeIds.Length; i++)
				{
				dstinfos[i].idTreeID = KZDocument.TreeIds[i].ToTREEID();
				dstinfos[i].iPasteMode_0Merge_1Insert_2Unsorted_3Flat = 0;
				dstinfos[i].nodeParent = null;
				dstinfos[i].iIndex = -1;
				dstinfos[i].bIncludeRoot = false;
				}

			// WBSINFO
			dstinfos[(int)TreeId.WBSINFO].idTreeID = (TREEID)TreeId.WBSINFO;
			dstinfos[(int)TreeId.WBSINFO].iPasteMode_0Merge_1Insert_2Unsorted_3Flat = 0;
			dstinfos[(int)TreeId.WBSINFO].nodeParent = null;
			dstinfos[(int)TreeId.WBSINFO].iIndex = -1;
			dstinfos[(int)TreeId.WBSINFO].bIncludeRoot = false;
			dstinfos[(int)TreeId.ORGANIZATION].idTreeID = (TREEID)TreeId.ORGANIZATION;
			dstinfos[(int)TreeId.ORGANIZATION].iPasteMode_0Merge_1Insert_2Unsorted_3Flat = 0;
			dstinfos[(int)TreeId.ORGANIZATION].nodeParent = null;
			dstinfos[(int)TreeId.ORGANIZATION].iIndex = -1;
			dstinfos[(int)TreeId.ORGANIZATION].bIncludeRoot = false;
			// nodeMap supplies the new WBS and organization nodes for the copied bars.
			_ = KZCommand.DOCSCopyActivityBarsEx(m_kzdoc, dstinfos, docPart, bars, nodeMap, false);
			}
		}
	}
