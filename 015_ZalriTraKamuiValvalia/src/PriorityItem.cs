/*
 * Holds one sort key of a scheduling priority rule, which XmlSerializer stores as a "key" element,
 * displays as a fixed Japanese label and compares by key value alone.
 */
using System;
using System.Xml.Serialization;

namespace ZalriTra.Kamui.Valvalia
{
	/// <summary>
	/// カムイ 優先ルールの項目
	/// </summary>
	public class PriorityItem
	{
		/// <summary>
		/// ソートキーを取得または設定します
		/// </summary>
		[XmlElement("key")]
		public PrioirtyItemKey Key { get; set; }

		/// <summary>
		/// PriorityItemクラスの新しいインスタンスを初期化します
		/// </summary>
		/// <param name="key">ソートキー</param>
		public PriorityItem(PrioirtyItemKey key)
		{
			Key = key;
		}

		/// <summary>
		/// パラメータレスコンストラクタ
		/// </summary>
		public PriorityItem()
		{

		}

		/// <summary>
		/// 文字列表現を返します
		/// </summary>
		/// <returns>文字列表現</returns>
		public override string ToString()
		{
			// Each known key maps to its own label, and any other value, such as an undefined enum
			// number, falls through to "未設定".
			switch (Key)
			{
				case PrioirtyItemKey.Group:
					return "グループ備考１(降順)";
				case PrioirtyItemKey.Forward:
					return "方向(フォワード)";
				case PrioirtyItemKey.EarlyStart:
					return "最早開始日(昇順)";
				case PrioirtyItemKey.LateFinish:
					return "最遅終了日(降順)";
				case PrioirtyItemKey.EarlyLate:
					return "最早最遅日(両順)";
				case PrioirtyItemKey.TotalFloat:
					return "総余裕期間(昇順)";
				case PrioirtyItemKey.Duration:
					return "工程期間(降順)";
				case PrioirtyItemKey.Backward:
					return "方向(バックワード)";
				case PrioirtyItemKey.LateStart:
					return "最遅開始日(昇順)";
				case PrioirtyItemKey.EarlyFinish:
					return "最早終了日(降順)";
				case PrioirtyItemKey.RequirementCost:
					return "必要資源コスト(降順)";
				default:
					return "未設定";
			}
		}

		/// <summary>
		/// ハッシュ値を返します
		/// </summary>
		/// <returns>ハッシュ値</returns>
		public override int GetHashCode()
		{
			// Only Key is hashed, matching Equals, so items with the same key land together in
			// dictionaries and hash sets.
			return Key.GetHashCode();
		}


		/// <summary>
		/// インスタンスが等しいかどうかを判定します
		/// </summary>
		/// <param name="obj">比較対象のオブジェクト</param>
		/// <returns>
		/// インスタンスが等しいならTrue、そうでないならFalse
		/// </returns>
		public override bool Equals(object obj)
		{
			// The exact type check means a derived-type instance never equals a PriorityItem, even
			// with the same key.
			if (obj == null || this.GetType() != obj.GetType())
				return false;

			var item = obj as PriorityItem;
			return this.Key.Equals(item.Key);
		}


	}
}
