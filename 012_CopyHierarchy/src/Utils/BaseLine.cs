/*
 * Builds the rows of a monthly listing of activities. BaseLine exposes a row number and string
 * columns (date, remark, group, id, name and ten notes) that each call an abstract getter.
 * ActivityLine reads these from one activity bar. TotalLine sums the notes of the activity lines
 * it holds for one month. AllTotalLine sums the notes across a dictionary of TotalLines. Note
 * values are cut to whole numbers before they are shown or summed, so totals match the figures
 * shown in the activity rows.
 */
using System;

namespace CopyHierarchy.Utils
{
    public abstract class BaseLine
    {
        #region 変数
        /// <summary>
        /// Row number; it is not computed by these classes, so the code that fills the listing
        /// assigns it.
        /// </summary>
        protected uint number = 0;
        #endregion

        #region プロパティ
        /// 行番号（No）
        public uint Number
        {
            get { return number; }
            set { number = value; }
        }

        /// 年月
        public string Date
        {
            get { return GetDate(); }
        }

        /// 備考
        public string Remark
        {
            get { return GetRemark(); }
        }

        /// 作業グループ(WBSレベル1)
        public string Group
        {
            get { return GetGroup(); }
        }

        /// 作業ID
        public string Id
        {
            get { return GetId(); }
        }

        /// 作業名
        public string Name
        {
            get { return GetName(); }
        }

        /// ノート１
        public string Note1
        {
            // Note1 to Note10 map to note indexes 0 to 9 of the getter.
            get { return GetNote(0); }
        }
        /// ノート２
        public string Note2
        {
            get { return GetNote(1); }
        }
        /// ノート３
        public string Note3
        {
            get { return GetNote(2); }
        }
        /// ノート４
        public string Note4
        {
            get { return GetNote(3); }
        }
        /// ノート５
        public string Note5
        {
            get { return GetNote(4); }
        }
        /// ノート６
        public string Note6
        {
            get { return GetNote(5); }
        }
        /// ノート７
        public string Note7
        {
            get { return GetNote(6); }
        }
        /// ノート８
        public string Note8
        {
            get { return GetNote(7); }
        }
        /// ノート９
        public string Note9
        {
            get { return GetNote(8); }
        }
        /// ノート１０
        public string Note10
        {
            get { return GetNote(9); }
        }
        #endregion
        #region メソッド

        #region 抽象メソッド
        // ここだけ派生クラスが実装する

        /// 年月
        protected abstract String GetDate();

        /// 備考
        protected abstract String GetRemark();

        /// 作業グループ(WBSレベル1)
        protected abstract String GetGroup();

        /// 作業ID
        protected abstract String GetId();

        /// 作業名
        protected abstract String GetName();

        /// ノート
        /// @param	index	ノート番号-1
        protected abstract String GetNote(int index);
        #endregion //抽象メソッド
        #endregion //メソッド
    }

#region 活動行
    public class ActivityLine : BaseLine
    {

#region プロパティ
        /// 活動バー
        public Kouteizu.Network.ActivityBar ActivityBar
        {
            get { return activityBar; }
        }

        /// <summary>
        /// WBS階層レベル
        /// </summary>
        public int WbsLevel { get { return wbsLevel; } }
        #endregion //プロパティ

#region 変数
        private Kouteizu.Network.ActivityBar activityBar;
        private int wbsLevel;
        /// <summary>
        /// Used only by GetDate to decide whether a midnight finish belongs to the previous day.
        /// </summary>
        private int unit;

        /// ツリーID
        private Kouteizu.Network.TreeId treeId;
#endregion //変数

#region コンストラクタ
        public ActivityLine(Kouteizu.Network.ActivityBar activityBar, int wbsLevel, int unit, Kouteizu.Network.TreeId treeId)
        {
            this.activityBar = activityBar;
            this.wbsLevel = wbsLevel;
            this.unit = unit;
            this.treeId = treeId;
        }
#endregion //コンストラクタ
#region private method

        /// WBS level から上がっていって、WBS level の作業グループを見つける
        /// @param	group	起点となる作業（作業グループでも、活動でもいい）
        /// @param	wbsLevel アンカーからの相対 Level
        private static Kouteizu.Network.KzTreeNode GetWbsParentGroup(Kouteizu.Network.KzTreeNode group, int wbsLevel)
        {
            Kouteizu.Network.KzTreeNode ancestor = group;
            // Climbs parents until it reaches Level wbsLevel+1; the start node must sit at that
            // level or deeper, which GetGroup checks before calling. With wbsLevel 1 and a start
            // at Level 4, it climbs two steps to the Level 2 ancestor.
            while (ancestor.Level != wbsLevel + 1)
            {
                ancestor = ancestor.Parent;
            }
            return ancestor;
        }
#endregion //プライベート
#region BaseLine implementation
        /// 年月
        protected override string GetDate()
        {
            DateTime ef = this.activityBar.S_EF[0];
            // With a unit below 60, a finish exactly at midnight is treated as the end of the
            // previous day, so an activity that finishes at 00:00 on the first of a month is
            // listed under the previous month.
            if(this.unit < 60 && ef.Hour == 0 && ef.Minute == 0)
            {
                return ef.Subtract(TimeSpan.FromDays(1)).ToString("yyyyMM");
            }
            else
            {
                return ef.ToString("yyyyMM");
            }
        }

        /// 備考
        protected override string GetRemark()
        {
            return "";
        }

        /// 作業グループ(WBSレベル1)
        protected override string GetGroup()
        {
            // The group is taken from the parent of the activity's node in the tree chosen by
            // treeId.
            var parent = this.activityBar.GetTreeNode(this.treeId).Parent;
            var cwbsLevel = wbsLevel + 1;
            // Above level 5 the immediate parent's description is returned without climbing.
            if (cwbsLevel > 5)
            {
                return parent.S_DES;
            }
            
            var hierarchyLevel = parent.Level;
            // When the parent is shallower than the wanted level there is no ancestor at that
            // level: with wbsLevel 2 and a parent at Level 2, 3 > 2 and the group is empty.
            if (cwbsLevel > hierarchyLevel)
            {
                return "";
            }
            else
            {
                var pwbs = GetWbsParentGroup(parent, wbsLevel);
                return pwbs.S_DES;
            }
            
        }

        /// 作業ID
        protected override string GetId()
        {
            return (string)this.activityBar.S_CODE;
        }

        /// 作業名
        protected override string GetName()
        {
            return this.activityBar.S_DES;
        }

        /// ノート
        /// @param	index	ノート番号-1
        protected override string GetNote(int index)
        {
            // Parsing uses the current culture; text that is not a number gives an empty string,
            // not zero.
            decimal result;
            if (decimal.TryParse(this.activityBar.S_NOTE[index], out result))
            {
                // Truncation goes toward zero and N0 adds group separators, so 1234.9 is shown as
                // 1,234 in a culture that uses commas.
                return decimal.Truncate(result).ToString("N0");
            }
            return "";
        }
#endregion
    }
#endregion 活動行

#region 小計行
    public class TotalLine : BaseLine
    {

        #region プロパティ
        /// 年
        public DateTime TotalMonth
        {
            get { return totalMonth; }
        }

        /// 活動行のリスト
        public System.Collections.Generic.List<ActivityLine> ActivityLines
        {
            get { return activityLines; }
            set { activityLines = value; }
        }
        #endregion プロパティ

        #region 変数
        private DateTime totalMonth;
        private System.Collections.Generic.List<ActivityLine> activityLines;
        #endregion //変数

        #region コンストラクタ
        public TotalLine(int year, int month)
        {
            this.activityLines = new System.Collections.Generic.List<ActivityLine>();
            // The month is stored as its last day; DaysInMonth gives 29 for February of a leap
            // year.
            this.totalMonth = new DateTime(year, month, DateTime.DaysInMonth(year, month));
        }
        #endregion //コンストラクタ
        #region public method
        /// ノートの合計値を返す
        public Decimal GetTotalValue(int index)
        {
            // Only note indexes 0 to 9 are accepted; anything else throws ArgumentException with a
            // resource message.
            if (index < 0 || index >= 10) // ActivityBar.S_NOTE.Count
            {
                throw new ArgumentException(ZalriTra.WbsEditor.Properties.Resources.LANG_MSG_INVALIDNUM);
            }
            decimal total = 0;

            foreach (ActivityLine line in this.activityLines)
            {
                decimal value;
                if (decimal.TryParse(line.ActivityBar.S_NOTE[index], out value))
                {
                    // Each value is truncated before it is added, so notes 1.9 and 2.9 total 3,
                    // which matches the 1 and 2 shown on the activity rows.
                    total += decimal.Truncate(value);
                }
            }
            return total;
        }
        #endregion //public method
        #region BaseLine implementation
        /// 年月
        protected override string GetDate()
        {
            return "";
        }

        /// 備考
        protected override string GetRemark()
        {
            // Gives the year, the LANG_TITLE_YEAR resource text and the month, followed by the
            // LANG_TITLE_MONTH_TOTAL resource text.
            return this.totalMonth.ToString("yyyy" + ZalriTra.WbsEditor.Properties.Resources.LANG_TITLE_YEAR + "MM") + ZalriTra.WbsEditor.Properties.Resources.LANG_TITLE_MONTH_TOTAL;
        }

        /// 作業グループ(WBSレベル1)
        protected override string GetGroup()
        {
            return "";
        }

        /// 作業ID
        protected override string GetId()
        {
            return "";
        }

        /// 作業名
        protected override string GetName()
        {
            return "";
        }

        /// ノート
        /// @param	index	ノート番号-1
        protected override string GetNote(int index)
        {
            return GetTotalValue(index).ToString("N0");
        }
        #endregion
    }
    #endregion 小計行

    #region 総計行
    public class AllTotalLine : BaseLine
    {
        #region 変数
        private System.Collections.Generic.Dictionary<DateTime, TotalLine> totalLines;
        #endregion //変数

        #region コンストラクタ
        public AllTotalLine(System.Collections.Generic.Dictionary<DateTime, TotalLine> totalLines)
        {
            // The dictionary is kept by reference, so months added to it later are included in the
            // grand total.
            this.totalLines = totalLines;
        }
        #endregion //コンストラクタ
        #region private method
        /// ノートの合計値を返す
        ///　@param	index	ノート番号-1
        private Decimal GetTotalValue(int index)
        {
            Decimal total = 0;
            foreach (TotalLine line in this.totalLines.Values)
            {
                // Each month total is already truncated per line; an invalid index throws from
                // TotalLine and is not caught here.
                total += line.GetTotalValue(index);
            }
            return total;
        }
        #endregion //プライベート
        #region BaseLine implementation
        /// 年月
        protected override string GetDate()
        {
            return "";
        }

        /// 備考
        protected override string GetRemark()
        {
            return ZalriTra.WbsEditor.Properties.Resources.LANG_TITLE_GRANDTOTAL;
        }

        /// 作業グループ(WBSレベル1)
        protected override string GetGroup()
        {
            return "";
        }

        /// 作業ID
        protected override string GetId()
        {
            return "";
        }

        /// 作業名
        protected override string GetName()
        {
            return "";
        }

        /// ノート
        /// @param	index	ノート番号-1
        protected override string GetNote(int index)
        {
            return GetTotalValue(index).ToString("N0");
        }
        #endregion
    }
    #endregion 総計行
}//namespace
