using System;
using Kouteizu.DataType;
using Kouteizu.Network;
using CopyHierarchy.Document;
using CopyHierarchy.Document.Data;

namespace CopyHierarchy.DataView
{
	public class GroupNodeItem : ProgressItem
	{
		public int rn;
		private KzTreeNode node;
		private ActivityBar groupBar;

		#region プロパティ
		#region WBS情報

		/// <summary>
		/// WBS 情報ノード
		/// </summary>
		public KzTreeNode Node
		{
			get
			{
				return node;
			}
			// Setting the node copies its values and clears GroupBar, so a bar must be assigned
			// after the node and not before.
			set
			{
				node = value;
				groupBar = null;
				// Throws when the node is null.
				wbslevel = node.Level;
				code = node.S_CODE;
				des = node.S_DES;
				for (var i = 0; i < notes.Length; ++i)
				{
					// Node notes are copied one by one so the item keeps its own array; this
					// relies on S_NOTE holding at least ten entries.
					notes[i] = node.S_NOTE[i];
				}
			}
		}
		/// <summary>
		/// 要素情報バーの情報
		/// </summary>
		/// <remarks>
		/// バーがなく Node だけであることもあるので、常に値を返せるわけではない
		/// </remarks>
		public ActivityBar GroupBar
		{
			get
			{
				return groupBar;
			}
			set
			{
				groupBar = value;
				// A null bar clears every bar-derived field, so stale dates are never shown for a
				// node with no bar.
				if (groupBar == null)
				{
					es1 = null;
					ef1 = null;
					du = null;
					calendar = null;
					pc = null;
					rdu = null;
					cdu = null;
					qty = null;
					for (var i = 0; i < barNotes.Length; ++i)
					{
						barNotes[i] = null;
					}
				}
				else
				{
					// Only the first start and finish entries of the bar are mirrored here.
					es1 = groupBar.S_ES[0];
					ef1 = groupBar.S_EF[0];
					du = groupBar.S_DU;
					calendar = groupBar.WorkPattern;
					pc = groupBar.S_PC;
					rdu = groupBar.S_RDU;
					cdu = groupBar.S_CDU;
					qty = groupBar.S_QTY;
					for (var i = 0; i < barNotes.Length; ++i)
					{
						barNotes[i] = groupBar.S_NOTE[i];
					}
				}
			}
		}
		#endregion // WBS情報

		/// <summary>
		/// 行数
		/// </summary>
		public int RN
		{
			get
			{
				return rn;
			}
		}

		// WBS Level
		private int? wbslevel;
		/// <summary>
		/// WBS 階層レベル
		/// </summary>
		/// <remarks>
		/// WBS のルートが 0
		/// </remarks>
		public int? WbsLevel
		{
			get
			{
				return wbslevel;
			}
		}

		// Code
		UPString code = new UPString();
		/// <summary>
		/// WBS code (ID)
		/// </summary>
		public string CODE
		{
			get
			{
				return (string)code;
			}
			set
			{
				// The code is upper-cased before storing; a null value passes through. The view
				// writes it to the group and its bar (UranDocument.UpdateGroupNode), so undo keeps both.
				var text = value != null ? value.ToUpper() : value;
				code = new UPString(text);
			}
		}

		// Name (DES)
		private string des;
		/// <summary>
		/// WBS/要素情報名
		/// </summary>
		public string DES
		{
			get
			{
				return des;
			}
			set
			{
				des = value;
			}
		}

		// リソース名(Resources)
		private string resources;
		/// <summary>
		/// リソース名の一覧
		/// </summary>
		public string Resources
		{
			get
			{
				return resources;
			}
			set
			{
				this.resources = value;
			}
		}

		// ES1
		private DateTime? es1;
		/// <summary>
		/// はじめの四針の予定開始日時
		/// </summary>
		public DateTime? ES1
		{
			get
			{
				return es1;
			}
			set
			{
				es1 = value;
			}
		}

		// EF1
		private DateTime? ef1;
		/// <summary>
		/// はじめの四針の予定終了日時
		/// </summary>
		public DateTime? EF1
		{
			get
			{
				return ef1;
			}
			set
			{
				ef1 = value;
			}
		}

		// 稼働カレンダー (Calendar)
		private int? calendar;
		/// <summary>
		/// ワークパターン (Pattern)
		/// </summary>
		public int? Calendar
		{
			get
			{
				return calendar;
			}
			set
			{
				calendar = value;
			}
		}

		// 注釈1 -- 注釈10 (Notes)
		string[] notes = new string[10];
		public string Note1
		{
			get
			{
				return notes[0];
			}
			set
			{
				notes[0] = value;
			}
		}
		public string Note2
		{
			get
			{
				return notes[1];
			}
			set
			{
				notes[1] = value;
			}
		}
		public string Note3
		{
			get
			{
				return notes[2];
			}
			set
			{
				notes[2] = value;
			}
		}
		public string Note4
		{
			get
			{
				return notes[3];
			}
			set
			{
				notes[3] = value;
			}
		}
		public string Note5
		{
			get
			{
				return notes[4];
			}
			set
			{
				notes[4] = value;
			}
		}
		public string Note6
		{
			get
			{
				return notes[5];
			}
			set
			{
				notes[5] = value;
			}
		}
		public string Note7
		{
			get
			{
				return notes[6];
			}
			set
			{
				notes[6] = value;
			}
		}
		public string Note8
		{
			get
			{
				return notes[7];
			}
			set
			{
				notes[7] = value;
			}
		}
		public string Note9
		{
			get
			{
				return notes[8];
			}
			set
			{
				notes[8] = value;
			}
		}
		public string Note10
		{
			get
			{
				return notes[9];
			}
			set
			{
				notes[9] = value;
			}
		}
		public string[] Notes
		{
			get
			{
				// The live array is returned, so a caller's writes change Note1 through Note10
				// directly.
				return notes;
			}
		}
		#region 要素情報注釈
		string[] barNotes = new string[10];
		/// <summary>
		/// 要素情報の注釈1
		/// </summary>
		public string BarNote1
		{
			get
			{
				return barNotes[0];
			}
			set
			{
				barNotes[0] = value;
			}
		}
		/// <summary>
		/// 要素情報の注釈2
		/// </summary>
		public string BarNote2
		{
			get
			{
				return barNotes[1];
			}
			set
			{
				barNotes[1] = value;
			}
		}
		/// <summary>
		/// 要素情報の注釈3
		/// </summary>
		public string BarNote3
		{
			get
			{
				return barNotes[2];
			}
			set
			{
				barNotes[2] = value;
			}
		}
		/// <summary>
		/// 要素情報の注釈4
		/// </summary>
		public string BarNote4
		{
			get
			{
				return barNotes[3];
			}
			set
			{
				barNotes[3] = value;
			}
		}
		/// <summary>
		/// 要素情報の注釈5
		/// </summary>
		public string BarNote5
		{
			get
			{
				return barNotes[4];
			}
			set
			{
				barNotes[4] = value;
			}
		}
		/// <summary>
		/// 要素情報の注釈6
		/// </summary>
		public string BarNote6
		{
			get
			{
				return barNotes[5];
			}
			set
			{
				barNotes[5] = value;
			}
		}
		/// <summary>
		/// 要素情報の注釈7
		/// </summary>
		public string BarNote7
		{
			get
			{
				return barNotes[6];
			}
			set
			{
				barNotes[6] = value;
			}
		}
		/// <summary>
		/// 要素情報の注釈8
		/// </summary>
		public string BarNote8
		{
			get
			{
				return barNotes[7];
			}
			set
			{
				barNotes[7] = value;
			}
		}
		/// <summary>
		/// 要素情報の注釈9
		/// </summary>
		public string BarNote9
		{
			get
			{
				return barNotes[8];
			}
			set
			{
				barNotes[8] = value;
			}
		}
		/// <summary>
		/// 要素情報の注釈10
		/// </summary>
		public string BarNote10
		{
			get
			{
				return barNotes[9];
			}
			set
			{
				barNotes[9] = value;
			}
		}
		/// <summary>
		/// 要素情報の注釈の配列
		/// </summary>
		public string[] BarNotes
		{
			get
			{
				// The live array is returned, so writes change the BarNote properties but never
				// reach the bar.
				return barNotes;
			}
		}
		#endregion // 要素情報注釈
		#endregion // プロパティ
	}
}
