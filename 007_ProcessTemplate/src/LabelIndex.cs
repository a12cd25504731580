namespace ProcessTemplate
{
	/// <summary>
	/// Labelコントロール管理用
	/// </summary>
	public enum LabelIndex : int
		{
		/// <summary>フォームタイトル</summary>
		FrameTitle = 0,
		/// <summary>グループボックス/作業情報</summary>
		GroupWBSINFO = 1,
		/// <summary>ラベル/作業コード</summary>
		WBSINFO_CODE = 2,
		/// <summary>ラベル/作業名称</summary>
		WBSINFO_DES = 3,
		/// <summary>ラベル/作業NOTE1</summary>
		WBSINFO_NOTE1 = 4,
		/// <summary>ラベル/作業NOTE2</summary>
		WBSINFO_NOTE2 = 5,
		/// <summary>ラベル/作業NOTE3</summary>
		WBSINFO_NOTE3 = 6,
		/// <summary>ラベル/作業NOTE4</summary>
		WBSINFO_NOTE4 = 7,
		/// <summary>ラベル/作業NOTE5</summary>
		WBSINFO_NOTE5 = 8,
		/// <summary>ラベル/発注ファイル</summary>
		OrderFiles = 9,
		/// <summary>ラベル/施工図ファイル</summary>
		StandardFiles = 10,
		/// <summary>ラベル/参照ファイル</summary>
		SharedFiles = 11,
		/// <summary>ラベル/新規発注</summary>
		NewOrder = 12,
		/// <summary>ボタン/作業を追加</summary>
		ButtonAddOrder = 13,
		/// <summary>ボタン/工程を追加</summary>
		ButtonAddPart = 14,
		/// <summary>ボタン/替え方１</summary>
		ButtonAddParts1 = 15,
		/// <summary>ボタン/替え方２</summary>
		ButtonAddParts2 = 16,
		/// <summary>ラベル/作業選択リスト</summary>
		OrderList = 17,
		/// <summary>列挙子の数</summary>
		Count
		}
	}
