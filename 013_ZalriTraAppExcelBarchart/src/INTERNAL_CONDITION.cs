/*
 * Turns the user's period, bar layout and cell width into the sheet geometry shared by the drawing
 * stages. The constructor runs in a fixed order. It truncates the dates to midnight and measures
 * how Excel column widths map to points by temporarily resizing column A. It counts columns and
 * rows from the plan and milestone trees, then sets real column widths and row heights and reads
 * them back. Finally it places every area both in points, with the origin at the sheet's top-left,
 * and as 1-based cell rectangles. Later steps read fields filled by earlier ones, so reordering
 * breaks the layout. The public conversions use these results, and a calendar is built from the
 * document's A_WPNDEF and A_WPN tables.
 */
using System;
using System.Configuration;
using System.Data;
using AppExcelBarchart;
using KZCalendar;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using Kouteizu.DataType;
using ZalriTra.KzTools;

namespace ZalriTra.AppExcelBarchart
{
    /// <summary>
    /// CExcelBarchart 内部の座標/サイズを計算するためのクラスです。
    /// </summary>
    public class INTERNAL_CONDITION : IInternalCondition
    {
        /// <summary> 1日のティック数 </summary>
        private const long TICK_DAY = 864000000000L;

        /// <summary> Excel列幅の丸め単位 </summary>
        private const double T1COLUMNWIDTH = 0.01;

        //バーチャート描画条件
        private readonly DateTime _dateFrom;
        private readonly int _howManyDays;
        private readonly BarLayout _barlayout;
        private readonly DateTime _dateProgressed;

        //x軸方向の補助変数
        private double _columnWidthPerCell;   //セルの大きさ[Excel列幅単位]
        /// <summary>
        /// One bar-chart cell spans one day, so the point size per tick is the cell width divided
        /// by the ticks in a day.
        /// </summary>
        private double _ptPerCell;            //1セルの大きさ[pt]
        private double _ptPerTick;            //1ティックあたりの大きさ[pt]
        public  double _constPt1ColumnWidth;  //[Excel列幅単位]=1 に対して[pt]幅
        public  double _constPtPerPixel;      //[pt]/[pixel] Excelの場合は0.75
        /// <summary>
        /// _constA and _constB are a straight-line fit from points to Excel width units, taken from
        /// two measurements made in SettingHorizontalAxis2Of2.
        /// </summary>
        public  double _constA;               //pixel→Excelの幅変換に使う　幅＝A*pt+B
        public  double _constB;
        /// <summary>
        /// Reciprocal of the point width of one width unit, used by PtToColumnWidth for widths
        /// below one unit.
        /// </summary>
        public  double _constC;               //pixel→Excelの幅変換に使う　幅＝pt/Cpt1CellWidth

        //y軸方向の補助変数
        public  double _CalendarArea_ptPerExcelRow;      //カレンダー領域の1行の高さ[pt]
        public  double _MilestoneArea_ptPerExcelRow;     //マイルストーン領域の1行の高さ[pt]
        public  double _BarchartArea_ptPerExcelRow;      //工程領域の1行の高さ[pt]
        public  double _BarchartArea_ptDesHeight;        //工程名の高さ[pt]
        public  double _BarchartArea_ptBarHeight;        //バーの高さ[pt]

        //各領域の列数/行数/幅/座標/Excelのセル番地
        private int _GroupNameArea_ColumnCount;
        public  int _BarchartArea_ColumnCount;
        public  int _NoteArea_ColumnCount;
        public  int _CalendarArea_ExcelRowCount;
        public  int _MilestoneArea_ExcelRowCount;
        public  int _BarchartArea_ExcelRowCount;
        public  double _GroupNameArea_Width;
        public  double _BarchartArea_Width;
        public  double _NoteArea_Width;
        public  APoint _GroupNameArea_TopLeft;
        public  APoint _GroupNameArea_BottomRight;
        public  APoint _CalendarArea_TopLeft;
        public  APoint _CalendarArea_BottomRight;
        public  APoint _MilestoneArea_TopLeft;
        public  APoint _MilestoneArea_BottomRight;
        public  APoint _BarchartArea_TopLeft;
        public  APoint _BarchartArea_BottomRight;
        public  System.Drawing.Rectangle _GroupNameArea_ExcelCell;
        public  System.Drawing.Rectangle _CalendarArea_ExcelCell;
        public  System.Drawing.Rectangle _MilestoneArea_ExcelCell;
        public  System.Drawing.Rectangle _BarchartArea_ExcelCell;
        public  System.Drawing.Rectangle _NoteArea_ExcelCell;

        //画像を含めた描画範囲
        public int _ImageExcelRowCount;
        public int _ImageColumnCount;

        private readonly CSingleCalendar _calendars;

        //カレンダー番号
        private readonly int backgroundCalendarWnum;

        //テキストの最大値
        public double _ptMilestoneArea_TextBottomMax;
        public double _ptGroupNameArea_TextRightMax;


        // ==============================================================
        // 以下プロパティ
        // ==============================================================

        /// <summary> ベタピクセル=1ポイント数[pt/pixel] </summary>
        public double PointsPerPixel { get { return _pt1Pixel; } }
        /// <summary>
        /// Fixed at 0.75 pt per pixel; 10 pixels therefore means 7.5 pt in the final adjustments.
        /// </summary>
        private readonly double _pt1Pixel = 0.75;

        /// <summary> バーチャートに表示される期間の開始時刻 </summary>
        public DateTime DateFrom { get { return _dateFrom; } }

        /// <summary> バーチャートに表示される終了時刻 </summary>
        public DateTime DateTo { get { return _dateFrom.AddDays(_howManyDays); } }

        /// <summary> バーチャートに表示される期間の日数 </summary>
        public int Days { get { return _howManyDays; } }

        /// <summary> バーのレイアウト </summary>
        public BarLayout Barlayout { get { return _barlayout; } }

        /// <summary> 現状指定日 </summary>
        public DateTime DateProgressed { get { return _dateProgressed; } }

        /// <summary> プログレスバーの長さにカレンダーの期間を反映させるならtrue </summary>
        public bool ProgressBarIsCalendarSensitive { get; set; }

        /// <summary>
        /// Group columns, one column per day and the note columns; the constructor compares this
        /// sum with Excel's column limit.
        /// </summary>
        public int ColumnCount { get { return _GroupNameArea_ColumnCount + _BarchartArea_ColumnCount + _NoteArea_ColumnCount; } }

        public int GroupNameArea_ColumnCount { get { return _GroupNameArea_ColumnCount; } }

        public CSingleCalendar Calendar { get { return _calendars; } }

        // ==============================================================
        // 以下コンストラクタ
        // ==============================================================
        public INTERNAL_CONDITION(KZDocument doc, ExcelHelper helper, UserCondition usercond)
        {
            // Integer division drops the time of day, so an input of 15:30 becomes 00:00 of the
            // same day. DateTime(long) returns an Unspecified Kind.
            _dateFrom = new DateTime(usercond.dateFrom.Ticks / TICK_DAY * TICK_DAY);
            _howManyDays = usercond.howManyDays;
            _barlayout = usercond.barlayout;
            _dateProgressed = new DateTime(usercond.dateProgressed.Ticks / TICK_DAY * TICK_DAY);

            AppSettingsReader ar = new AppSettingsReader();
            // AppSettingsReader.GetValue throws when the key is absent from the configuration, so
            // the setting must exist.
            ProgressBarIsCalendarSensitive = (bool)ar.GetValue("ProgressBarIsCalendarSensitive", typeof(bool));

            // Must come first: the width calculations use _columnWidthPerCell and _ptPerTick, and
            // the row-height step uses the standard heights set here.
            SettingAxisCoefficient(helper, usercond);

            // Counts are checked against the Excel column limit before any columns beyond the
            // image are resized.
            CalcRowColumnCounts (doc, usercond);
            if (ColumnCount > helper.GetColumnsCount())
            {
                throw new ApplicationException("Excelで表示可能な列数を超えています。表示日数を減らしてください。");
            }
            CalcAreaWidth       (helper);
            CalcRowHeights      (helper);
            // Uses the area widths and the read-back row heights, so it runs after CalcAreaWidth
            // and CalcRowHeights.
            AdjustSheetArrangement();
            AdjustWholeSize     ();

            _calendars = CreateCalendar(doc);
            backgroundCalendarWnum = doc.GetBackgroundCalendarNumber();

            _ptMilestoneArea_TextBottomMax = 0;
            _ptGroupNameArea_TextRightMax = 0;
        }

        /// <summary>
        /// ユーザーの入力と各横方向の座標軸を結ぶ係数を求める。
        /// </summary>
        /// <param name="helper"></param>
        /// <param name="usercond"></param>
        private void SettingAxisCoefficient(ExcelHelper helper, UserCondition usercond)
        {
            SettingHorizontalAxis1Of2(helper, usercond);
            SettingHorizontalAxis2Of2(helper);
            SetStandardRowHeights(helper);
        }

        /// <summary>
        /// ユーザーの入力と各横方向の座標軸を結ぶ係数を求める。
        /// </summary>
        /// <param name="helper"></param>
        /// <param name="usercond"></param>
        private void SettingHorizontalAxis1Of2(ExcelHelper helper, UserCondition usercond)
        {
            // Excel may round a requested width, so the applied value is read back before it is
            // stored; the standard width is saved first so it can be restored.
            double orgExcelStdColWidth = Convert.ToDouble(helper.GetColumnWidth());
            helper.SetColumnWidth("A:A", usercond.columnWidthPerCell);
            this._columnWidthPerCell = helper.GetColumnWidth("A:A");

            this._ptPerCell = helper.GetWidth("A:A");             //1セルの大きさ[pt]

            // For example, a cell of 15 pt gives 15 / 864,000,000,000 pt per tick.
            this._ptPerTick = _ptPerCell / TICK_DAY;                   //1ティックあたりの大きさ[pt]
            helper.SetColumnWidth(orgExcelStdColWidth);           //元のExcel画面内の標準幅に戻す
        }

        /// <summary>
        /// ユーザーの入力と各横方向の座標軸を結ぶ係数を求める。
        /// </summary>
        /// <param name="helper"></param>
        private void SettingHorizontalAxis2Of2(ExcelHelper helper)
        {
            // Measures the point width at 1 unit, then at 10 and 100 units. For example, if Excel
            // reported 57.75 pt and 532.5 pt for the last two, A = -90 / -474.75 ≈ 0.18957 and B =
            // 10 - 57.75 × 0.18957 ≈ -0.948.
            double orgExcelColWidth = Convert.ToDouble(helper.GetColumnWidth("A:A"));
            helper.SetColumnWidth("A:A", 1);
            this._constPt1ColumnWidth = Convert.ToDouble(helper.GetWidth("A:A"));

            helper.SetColumnWidth("A:A", 10);
            double xx1 = Convert.ToDouble(helper.GetColumnWidth("A:A"));
            double xx2;
            double yy1 = Convert.ToDouble(helper.GetWidth("A:A"));
            helper.SetColumnWidth("A:A", 100);
            xx2 = Convert.ToDouble(helper.GetColumnWidth("A:A"));
            double yy2 = Convert.ToDouble(helper.GetWidth("A:A"));

            // xx values are read-back widths in Excel units and yy values are the matching widths
            // in points.
            this._constA = (xx1 - xx2) / (yy1 - yy2);
            this._constB = xx1 - yy1 * this._constA;

            this._constC = 1 / this._constPt1ColumnWidth;

            helper.SetColumnWidth("A:A", orgExcelColWidth);  //元のExcel画面内の幅に戻す
        }

        /// <summary>
        /// 各行の高さ初期値。
        /// バーレイアウトの種類ごとに、工程行の高さの初期値を設定。
        /// </summary>
        /// <param name="helper"></param>
        private void SetStandardRowHeights(ExcelHelper helper)
        {
            // All three areas start from row 1's height. Bars are 4 pixels (3 pt) shorter than a
            // row, so a standard row of 13.5 pt gives 10.5 pt bars. The
            // InitialPlanAndProgressWithLatestPlan layout makes plan rows 1.5 times taller, 20.25
            // pt in that case. Any other layout leaves the description and bar heights at 0.
            double standardHight = helper.GetRowHeight("1:1");
            _CalendarArea_ptPerExcelRow = standardHight;
            _MilestoneArea_ptPerExcelRow = standardHight;
            _BarchartArea_ptPerExcelRow = standardHight;

            switch (_barlayout)
            {
                case BarLayout.LatestPlan:
                case BarLayout.LatestPlanAndProgress:
                    _BarchartArea_ptDesHeight = standardHight;
                    _BarchartArea_ptBarHeight = standardHight - _pt1Pixel * 4;
                    break;
                case BarLayout.InitialPlanAndProgressWithLatestPlan:
                    _BarchartArea_ptPerExcelRow *= 1.5;
                    _BarchartArea_ptDesHeight = standardHight;
                    _BarchartArea_ptBarHeight = standardHight - _pt1Pixel * 4;
                    break;
                default:
                    break;
                
            }
        }
        /// <summary>
        /// 各領域の列数/行数/幅/座標/Excelのセル番地を計算します。
        /// </summary>
        private void CalcRowColumnCounts(KZDocument doc, UserCondition usercond)
        {
            // Group columns are column A, one 8-unit column per depth level, a zero-width column
            // and a final 5-unit column. Depth 2 therefore gives five columns, A to E.
            _GroupNameArea_ColumnCount = GetMaxNodeDepth(doc, TREEID.Plan) + 3;
            _BarchartArea_ColumnCount = _howManyDays;
            _NoteArea_ColumnCount = 1;
            _CalendarArea_ExcelRowCount = 4;
            // With milestones shown there is one row per milestone node plus one more; otherwise
            // the area has no rows.
            _MilestoneArea_ExcelRowCount = (usercond.bShowMilestone) ? GetNodeCount(doc, TREEID.MILeSTONE) + 1 : 0;
            // Each plan node takes two Excel rows, which BarchartRowToPt relies on when it
            // multiplies by 2.
            _BarchartArea_ExcelRowCount = GetNodeCount(doc, TREEID.Plan) * 2;
        }
        /** グループ名 一番深いネスト数*/
        private int GetMaxNodeDepth(KZDocument doc, TREEID treeId)
        {
            //ユーザー指定期間
            int max = 0;

            TreeNodeIterator Iterator = new TreeNodeIterator(doc, treeId, DateFrom, DateTo);
            for (KzTreeNode node = Iterator.First(); node != null; node = Iterator.Next())
            {
                // A group node counts its own Level, and any other node counts one less, so a leaf
                // adds only its parent's depth; with no nodes the result is 0.
                if (KZCommand.IsGroupNode(node) == true)
                {
                    max = Math.Max(node.Level, max);
                }
                else
                {
                    max = Math.Max(node.Level - 1, max);
                }
            }
            return max;
        }

        /** 行数を数える。だけ*/
        private int GetNodeCount(KZDocument doc, TREEID treeId)
        {
            //ユーザー指定期間
            int count = 0;

            // Counts only the nodes the iterator yields for the truncated DateFrom..DateTo range.
            TreeNodeIterator Iterator = new TreeNodeIterator(doc, treeId, DateFrom, DateTo);
            for (KzTreeNode node = Iterator.First(); node != null; node = Iterator.Next())
            {
                count++;
            }
            return count;
        }

        /// <summary>
        /// Excel上でのバーチャート描画範囲において、グループ名領域/Barchartの描画範囲/備考出力領域の幅を算出する。
        /// </summary>
        private void CalcAreaWidth(ExcelHelper helper)
        {
            CalcGroupNameAreaWidth  (helper);
            CalcBarchartAreaWidth   (helper);
            CalcNoteAreaWidth       (helper);
        }

        /// <summary>
        /// Excel上でのバーチャート描画範囲において、グループ名領域の幅を計算する。
        /// </summary>
        private void CalcGroupNameAreaWidth(ExcelHelper helper)
        {
            this._GroupNameArea_Width = 0;
            if (GroupNameArea_ColumnCount > 0)          //グループ名領域数が1以上あるとき
            {
                //A列を5文字分とする
                helper.SetColumnWidth("A:A", 5);
                this._GroupNameArea_Width += Convert.ToDouble(helper.GetWidth("A:A"));

                //末端のグループ名分を8文字分とする
                helper.SetColumnWidth("B:B", 8);
                // Column B's measured width is multiplied by the number of level columns (count
                // minus 3). When the depth is 0, B is later reset to width 0 by the zero-width
                // step below.
                this._GroupNameArea_Width += Convert.ToDouble(helper.GetWidth("B:B")) * (GroupNameArea_ColumnCount - 3);

                //B～レベル+1列目まで8文字分とする
                if (GroupNameArea_ColumnCount > 3)
                {
                    // The zero-width column N-1 adds nothing to the total; only A, the level
                    // columns and the last 5-unit column contribute.
                    helper.SetColumnWidth("B:" + ToColumnString(GroupNameArea_ColumnCount - 2), 8);
                }

                //レベル+2列目を0文字分とする
                helper.SetColumnWidth(ToColumnString(GroupNameArea_ColumnCount - 1) + ":" + ToColumnString(GroupNameArea_ColumnCount - 1), 0);

                //レベル+3列目を5文字分とする
                helper.SetColumnWidth(ToColumnString(GroupNameArea_ColumnCount) + ":" + ToColumnString(GroupNameArea_ColumnCount), 5);
                this._GroupNameArea_Width += Convert.ToDouble(helper.GetWidth(ToColumnString(GroupNameArea_ColumnCount) + ":" + ToColumnString(GroupNameArea_ColumnCount)));
            }
        }

        /// <summary>
        /// Excel上でのバーチャート描画範囲において、Barchartの描画範囲の幅を計算する。
        /// </summary>
        private void CalcBarchartAreaWidth(ExcelHelper helper)
        {
            // The width is computed as Days × the cell width rather than measured. Columns N+1 to
            // N+Days then get the read-back cell width, for example F:AI for N=5 and 30 days.
            this._BarchartArea_Width = TickToPoint(((Int64)Days) * TICK_DAY);
            string columnString = ToColumnString(GroupNameArea_ColumnCount + 1) + ":" + ToColumnString(GroupNameArea_ColumnCount + Days);
            helper.SetColumnWidth(columnString, _columnWidthPerCell);
        }

        /// <summary>ティックを[Excel列幅pt]に変換</summary>
        private double TickToPoint(long tick)
        {
            return tick * _ptPerTick;
        }

        /// <summary>[Excel列幅pt]をティックに変換</summary>
        private long TickFromPoint(double width)
        {
            // Rounds to the nearest tick, so PtToDateTime can differ slightly from the exact
            // inverse of DateTimeToPt.
            return (long)Math.Round(width / _ptPerTick);
        }

        /// <summary>
        /// DateTimeをpt座標に変換
        /// </summary>
        public double DateTimeToPt(DateTime date)
        {
            // Dates before DateFrom give x values left of the bar-chart area.
            return this._BarchartArea_TopLeft.X + TickToPoint(date.Ticks - DateFrom.Ticks);
        }

        /// <summary>
        /// pt座標をDateTime変換
        /// </summary>
        public DateTime PtToDateTime(double pt)
        {
            return new DateTime(DateFrom.Ticks + TickFromPoint(pt - _BarchartArea_TopLeft.X));
        }

        /// <summary>
        /// DateTimeをExcelのカラム番号に変換
        /// </summary>
        public int DateTimeToColumn(DateTime date)
        {
            double pt = TickToPoint(date.Ticks - DateFrom.Ticks);
            // The 0.001 allowance keeps a date exactly on a day boundary from flooring into the
            // previous column through floating-point error. DateFrom + 2 days gives 2, so the
            // result is Left+2. Left is N+1, the first day column.
            int range = (int)Math.Floor(pt / _ptPerCell + 0.001);
            return _BarchartArea_ExcelCell.Left + range;
        }

        /// <summary>
        /// Excel上でのバーチャート描画範囲において、備考出力領域の幅を計算する。
        /// </summary>
        private void CalcNoteAreaWidth(ExcelHelper helper)
        {
            //備考出力領域の1列の幅は20[Excel列幅単位]とする
            int minimumWidth = 20;

            // The note area starts right after the last day column, and its width is one measured
            // 20-unit column times the note column count.
            string columnString = ToColumnString(GroupNameArea_ColumnCount + _BarchartArea_ColumnCount + 1) + ":" + ToColumnString(GroupNameArea_ColumnCount + _BarchartArea_ColumnCount + 1);
            //とりあえず、20に設定
            helper.SetColumnWidth(columnString, minimumWidth);
            this._NoteArea_Width = Convert.ToDouble(helper.GetWidth(columnString)) * _NoteArea_ColumnCount;

            //備考出力領域の全列を20に設定
            columnString = ToColumnString(GroupNameArea_ColumnCount + _BarchartArea_ColumnCount + 1) + ":" + ToColumnString(GroupNameArea_ColumnCount + _BarchartArea_ColumnCount + _NoteArea_ColumnCount);
            helper.SetColumnWidth(columnString, minimumWidth);
        }

        /// <summary>
        /// 各行の高さを決める 
        /// </summary>
        private void CalcRowHeights(ExcelHelper helper)
        {
            //カレンダー領域の行の高さ
            SetRowHeights(helper, 1, 4, _CalendarArea_ptPerExcelRow);
            // Heights are read back after setting them so later layout uses what Excel applied;
            // rows 1 to 4 are the calendar rows.
            this._CalendarArea_ptPerExcelRow = helper.GetRowHeight("1:4");
            int from = _CalendarArea_ExcelRowCount + 1;
            int to = _CalendarArea_ExcelRowCount + _MilestoneArea_ExcelRowCount;

            //マイルストーン領域の行の高さ
            SetRowHeights(helper, from, to, _MilestoneArea_ptPerExcelRow);
            this._MilestoneArea_ptPerExcelRow = helper.GetRowHeight(from + ":" + to);

            from = _CalendarArea_ExcelRowCount + _MilestoneArea_ExcelRowCount + 1;
            to = _CalendarArea_ExcelRowCount + _MilestoneArea_ExcelRowCount + _BarchartArea_ExcelRowCount;

            //工程領域の行の高さ
            SetRowHeights(helper, from, to, _BarchartArea_ptPerExcelRow);
            this._BarchartArea_ptPerExcelRow = helper.GetRowHeight(from + ":" + to);
        }
        /// <summary>
        /// セルの高さの変更
        /// </summary>
        private static void SetRowHeights(ExcelHelper helper, int from, int to, double height)
        {
            helper.SetRowHeight(from + ":" + to, height);
        }
        /// <summary>
        /// Barチャート出力領域の配置を決める
        /// 転記先シートの左上を座標軸原点(0,0)とし、横方向をx軸、縦方向をy軸とする座標系を仮定する。
        /// 単位はポイント数。
        /// </summary>
        private void AdjustSheetArrangement()
        {
            AdjustHorizontalDirection();
            AdjustVerticalDirection();
            AdjustCellSize();
        }

        /// <summary>
        /// 各領域を配置します。x座標のみです。
        /// </summary>
        private void AdjustHorizontalDirection()
        {
            // The group area spans x from 0 to its width, and the calendar, milestone and
            // bar-chart areas share one x range that starts at its right edge.
            this._GroupNameArea_TopLeft.X = 0;
            this._GroupNameArea_BottomRight.X = this._GroupNameArea_TopLeft.X + this._GroupNameArea_Width;

            this._CalendarArea_TopLeft.X = this._MilestoneArea_TopLeft.X = this._BarchartArea_TopLeft.X = this._GroupNameArea_BottomRight.X;
            this._CalendarArea_BottomRight.X = this._MilestoneArea_BottomRight.X = this._BarchartArea_BottomRight.X = this._BarchartArea_TopLeft.X + this._BarchartArea_Width;
        }
        /// <summary>
        /// 各領域を配置します。y座標のみです。
        /// </summary>
        private void AdjustVerticalDirection()
        {
            // Areas are stacked top to bottom as calendar, milestone, then bar chart. The
            // group-name area shares the bar chart's vertical extent.
            this._CalendarArea_TopLeft.Y = 0;
            this._CalendarArea_BottomRight.Y = this._CalendarArea_TopLeft.Y + _CalendarArea_ptPerExcelRow * _CalendarArea_ExcelRowCount;

            this._MilestoneArea_TopLeft.Y = this._CalendarArea_BottomRight.Y;
            this._MilestoneArea_BottomRight.Y = this._MilestoneArea_TopLeft.Y + _MilestoneArea_ptPerExcelRow * _MilestoneArea_ExcelRowCount;

            this._GroupNameArea_TopLeft.Y = this._BarchartArea_TopLeft.Y = this._MilestoneArea_BottomRight.Y;
            this._GroupNameArea_BottomRight.Y = this._BarchartArea_BottomRight.Y = this._BarchartArea_TopLeft.Y + _BarchartArea_ptPerExcelRow * _BarchartArea_ExcelRowCount;
        }

        /// <summary>
        /// Excel上で適用する領域を、座標を基に設定する。
        /// </summary>
        private void AdjustCellSize()
        {
            // Rectangles hold X as the 1-based column and Y as the 1-based row, and Right/Bottom
            // are one past the last cell. For N=5 the group area is columns 1–5 and the calendar
            // starts at column 6. The bar chart starts at row 5 plus the milestone row count.
            this._GroupNameArea_ExcelCell.X = 1;
            this._GroupNameArea_ExcelCell.Y = _CalendarArea_ExcelRowCount + _MilestoneArea_ExcelRowCount + 1;
            this._GroupNameArea_ExcelCell.Width = GroupNameArea_ColumnCount;
            this._GroupNameArea_ExcelCell.Height = _BarchartArea_ExcelRowCount;

            this._CalendarArea_ExcelCell.X = this._GroupNameArea_ExcelCell.Right;
            this._CalendarArea_ExcelCell.Y = 1;
            this._CalendarArea_ExcelCell.Width = _BarchartArea_ColumnCount;
            this._CalendarArea_ExcelCell.Height = _CalendarArea_ExcelRowCount;

            this._MilestoneArea_ExcelCell.X = this._GroupNameArea_ExcelCell.Right;
            this._MilestoneArea_ExcelCell.Y = this._CalendarArea_ExcelCell.Bottom;
            this._MilestoneArea_ExcelCell.Width = _BarchartArea_ColumnCount;
            this._MilestoneArea_ExcelCell.Height = _MilestoneArea_ExcelRowCount;

            this._BarchartArea_ExcelCell.X = this._GroupNameArea_ExcelCell.Right;
            this._BarchartArea_ExcelCell.Y = this._MilestoneArea_ExcelCell.Bottom;
            this._BarchartArea_ExcelCell.Width = _BarchartArea_ColumnCount;
            this._BarchartArea_ExcelCell.Height = _BarchartArea_ExcelRowCount;

            this._NoteArea_ExcelCell.X = this._BarchartArea_ExcelCell.Right;
            this._NoteArea_ExcelCell.Y = _BarchartArea_ExcelCell.Y;
            this._NoteArea_ExcelCell.Width = _NoteArea_ColumnCount;
            this._NoteArea_ExcelCell.Height = _BarchartArea_ExcelRowCount;
        }
        /// <summary>
        /// 画像を含めた描画範囲を求める。
        /// </summary>
        private void AdjustWholeSize()
        {
            // Same column total as ColumnCount, plus all rows from the calendar through the bar
            // chart.
            this._ImageExcelRowCount = _CalendarArea_ExcelRowCount + _MilestoneArea_ExcelRowCount + _BarchartArea_ExcelRowCount;
            this._ImageColumnCount = GroupNameArea_ColumnCount + _BarchartArea_ColumnCount + _NoteArea_ColumnCount;
        }
        /// <summary>
        /// 工程表のカレンダー情報からカレンダーを作成します。
        /// </summary>
        private static CSingleCalendar CreateCalendar(KZDocument doc)
        {
            // The calendar is initialized, given its descriptions from A_WPNDEF, filled with
            // records from A_WPN, then completed, in that order.
            CSingleCalendar calendars = new CSingleCalendar();
            calendars.Initialize();

            DataTable dtDef = doc.KZDataSet.Tables["A_WPNDEF"];
            foreach (DataRow row in dtDef.Rows)
            {
                int    wnum = (int   )KZConvert.To(typeof(int   ), row["WNUM"]);
                string wdes = (string)KZConvert.To(typeof(string), row["WDES"]);
                calendars.Creation_SetDescription(wnum, wdes);
            }

            DataTable dt = doc.KZDataSet.Tables["A_WPN"];
            foreach (DataRow row in dt.Rows)
            {
                int      wnum =              (int     )KZConvert.To(typeof(int     ), row["WNUM"     ]);
                DateTime df   =              (DateTime)KZConvert.To(typeof(DateTime), row["dateFrom"   ]);
                DateTime du   =              (DateTime)KZConvert.To(typeof(DateTime), row["dateUntil"  ]);
                string   tf   =              (string  )KZConvert.To(typeof(string  ), row["timeFrom"   ]);
                string   tu   =              (string  )KZConvert.To(typeof(string  ), row["timeUntil"  ]);
                string   dow  = ((string)KZConvert.To(typeof(string  ), row["szDayOfWeek"]));
                string   type = ((string)KZConvert.To(typeof(string  ), row["szType"     ]));
                calendars.Creation_AddRecord(wnum, df, du, tf, tu, dow, type);
            }

            calendars.Creation_Complete();

            return calendars;
        }

        /// <summary>
        /// バーチャート領域中の指定された行の上(Y座標最小)端のポイント数を返します。
        /// </summary>
        /// <param name="row">0以上</param>
        public double BarchartRowToPt(int row)
        {/*本当はINTERNAL_CONDITIONに入れる必要はない*/
            // Row indexes plan nodes, each two Excel rows tall; for example, row 3 with top 100
            // and row height 15 gives 190.
            return _BarchartArea_TopLeft.Y + _BarchartArea_ptPerExcelRow * row * 2;
        }

        /// <summary>
        /// マイルストーン領域中の指定された行の上(Y座標最小)端のポイント数を返します。
        /// </summary>
        /// <param name="row">0以上</param>
        public double MilestoneRowToPt(int row)
        {/*本当はINTERNAL_CONDITIONに入れる必要はない*/
            // Milestones use one Excel row each.
            return _MilestoneArea_TopLeft.Y + _MilestoneArea_ptPerExcelRow * row;
        }

        /// <summary>
        /// [pt]を[Excel列幅]に変換
        /// </summary>
        public double PtToColumnWidth(double valuePt)
        {
            // Widths of at least one unit use the linear fit, clamped at 0, and smaller widths
            // scale by _constC. With the fit example above, 100 pt gives about 18.009 units.
            if (valuePt >= _constPt1ColumnWidth)
            {
                return RoundColumnWidth(Math.Max(0, valuePt * _constA + _constB));
            }
            else
            {
            return RoundColumnWidth(valuePt * _constC);
            }

        }
        private static double RoundColumnWidth(double value)
        {
            // Rounds half up to 0.01 units: 18.009 becomes floor(1800.9 + 0.5) × 0.01 = 18.01.
            return Math.Floor(value / T1COLUMNWIDTH + 0.5) * T1COLUMNWIDTH;
        }

        private static string ToColumnString(int column)
        {
            return CExcelBarchart.IndexToColumnString(column);
        }

        public COneCalendar GetBackgroundCalendar()
        {
            // Looks up the calendar whose number the document reported as the background calendar
            // when this object was constructed.
            return this.Calendar.GetOneCalendar(backgroundCalendarWnum);
        }
    }
}
