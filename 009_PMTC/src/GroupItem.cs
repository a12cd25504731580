using System.Collections.Generic;
using Kouteizu.Network;

namespace PMTC
{
	/// <summary>
	/// データグリッドビューに表示するアイテム
	/// </summary>
	public class GroupItem
	{
		/// <summary>
		/// ネットノードの情報（ネットカードタイトル、カード枝数）
		/// </summary>
		public KzTreeNode Node { get; set; }


		/// <summary>
		/// 工程の情報（工程情報対応）
		/// </summary>
		public List<ActivityBar> ActualBars { get; set; }


		/// <summary>
		/// （基準工程表の）工程の情報（工程情報対応）
		/// </summary>
		public List<ActivityBar> PlannedBars { get; set; }


		/// <summary>
		/// 新規作成された進行度曲線シリーズに関する情報を保持するクラス
		/// </summary>
		public GroupSeries GroupSeries { get; set; }


		/// <summary>
		/// 画面表示の工事名
		/// </summary>
		public string Name
		{
			// Throws if Node has not been set, since the display name is read straight from the
			// node.
			get { return Node.S_DES; }
		}
	}
}
