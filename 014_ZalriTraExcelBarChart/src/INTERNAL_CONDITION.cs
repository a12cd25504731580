/*
 * Gathers the user's output settings and measurements taken from the live sheet into one object
 * that the drawing code reads for layout and coordinate conversion. The constructor does the work
 * in a fixed order. It copies and truncates the user values and probes Excel's column width and
 * row height behaviour by setting and reading back column A and row 1. It counts tree nodes to
 * size each area and sets the real column widths and row heights. It then derives point
 * coordinates and cell rectangles for the group-name, calendar, milestone, bar and note areas, and
 * builds the calendar. Each step reads fields set by the steps before it. Afterwards the object
 * converts dates to x positions, row indices to y positions, and points to column width units.
 */
using System ;
using System.Collections.Generic ;
using System.Data ;

using Kouteizu.Network ;
using Kouteizu.DataType ;
using Kouteizu.NetworkCommand ;
using ZalriTra.ExcelBarChart.Properties ;
using ZalriTra.ExcelBarChart.Excel;
using KZCalendar;

namespace ZalriTra.ExcelBarChart
{
	/// <summary>
	/// ユーザによって指定された条件とシートの解析結果と、
	/// それらを元に算出された関連する条件をまとめて保持している。
	/// </summary>
	public class INTERNAL_CONDITION : IInternalCondition
	{
		// --------------------------------------------------------------
		#region ユーザーの指定値
		// -------------------------------------------------------------
		readonly DateTime _dateFrom ;

		readonly DateTime _dateTo ;

		/// <summary>
		/// These -1 initializers are overwritten in the constructor before any use.
		/// </summary>
		readonly int _howManyDays = -1 ;

		readonly int _howManyMonths = -1 ;

		readonly int _howManyWeekDays = -1 ;

		readonly BarLayout _barlayout ;

		readonly DateTime _dateProgressed ;

		/// <summary>
		/// Must be set before SettingAxisCoefficient runs, because the tick scale and DateTo both
		/// depend on it.
		/// </summary>
		public UserCondition.OutputUnitValue _outputUnit ;

		/// <summary>
		/// The constructor replaces this list with the caller's own list object, so WeekDays hands
		/// out that same instance.
		/// </summary>
		readonly List<DateTime> _weekDaysList = new List<DateTime>() ;
		#endregion

		// --------------------------------------------------------------
		#region 規定値
		#region 規定値以外にも安定するまでひたすら試行し設定した変数たち
		// -------------------------------------------------------------
		/// <summary>
		/// 1セルあたりの列幅
		/// </summary>
		double _columnWidthPerCell ;

		/// <summary>
		/// 1セルあたりのPt
		/// </summary>
		double _ptPerCell ;

		/// <summary>
		/// 1tickあたりのPt
		/// </summary>
		double _ptPerTick ;

		/// <summary>
		/// エクセル上での1列目横幅 当然、列数を変更すれば変更される。
		/// </summary>
		public double _constPt1ColumnWidth ;

		/// <summary>
		/// Pt in 1 pixel
		/// </summary>
		readonly double _pt1Pixel = 0.75 ;
		/// <summary>
		/// Pt in 1 pixel
		/// </summary>
		public double PointsPerPixel
		{
			// 0.75 pt per pixel is 72 points per inch over 96 pixels per inch; it is used for the
			// 10-pixel margins and the 4-pixel bar inset.
			get { return _pt1Pixel ; }
		}

		/// <summary>
		/// エクセルの列幅1 = Pt / _constPt1ColumnWidth
		/// </summary>
		public double _constPtPerPixel ;

		/// <summary>
		/// エクセルの列幅 = _constA * Pt + _constB
		/// </summary>
		public double _constA ;

		/// <summary>
		/// エクセルの列幅 = _constA * Pt + _constB
		/// </summary>
		public double _constB ;

		/// <summary>
		/// エクセルの幅 = _constC * Pt (_constPt1ColumnWidth以下の時に使用)
		/// </summary>
		public double _constC ;
		#endregion

		// --------------------------------------------------------------
		#region エクセルの行の高さ計算値たち（初期値はExcel とかみ合う位にはなっている。）
		// -------------------------------------------------------------
		public double _CalendarArea_ptPerExcelRow ;
		public double _MilestoneArea_ptPerExcelRow ;
		public double _BarchartArea_ptPerExcelRow ;
		/// <summary>
		/// SetStandardRowHeights sets these two heights only for the layouts its switch lists; any
		/// other layout leaves them at 0.
		/// </summary>
		public double _BarchartArea_ptDesHeight ;
		public double _BarchartArea_ptBarHeight ;
		#endregion

		// --------------------------------------------------------------
		#region エクセルの領域ごと行数・列数
		// -------------------------------------------------------------
		int _GroupNameArea_ColumnCount ;
		public int _BarchartArea_ColumnCount ;
		public int _NoteArea_ColumnCount ;

		/// <summary>
		/// Counts are in Excel rows; each bar node takes two rows, matching the factor 2 in
		/// BarchartRowToPt.
		/// </summary>
		public int _CalendarArea_ExcelRowCount ;
		public int _MilestoneArea_ExcelRowCount ;
		public int _BarchartArea_ExcelRowCount ;
		#endregion

		// --------------------------------------------------------------
		#region Pt単位での領域（幅or高さ）や座標たち
		// -------------------------------------------------------------
		/// <summary>ことてずでのエリア幅・高さ</summary>
		public double _GroupNameArea_Width ;
		/// <summary>ことてずでのエリア幅・高さ</summary>
		public double _BarchartArea_Width ;
		/// <summary>ことてずでのエリア幅・高さ</summary>
		public double _NoteArea_Width ;

		/// <summary>Pt座標。ことてず平面での座標</summary>
		public APoint _GroupNameArea_TopLeft ;
		/// <summary>Pt座標。ことてず平面での座標</summary>
		public APoint _GroupNameArea_BottomRight ;

		/// <summary>Pt座標。ことてず平面での座標</summary>
		public APoint _CalendarArea_TopLeft ;
		/// <summary>Pt座標。ことてず平面での座標</summary>
		public APoint _CalendarArea_BottomRight ;

		/// <summary>Pt座標。ことてず平面での座標</summary>
		public APoint _MilestoneArea_TopLeft ;
		/// <summary>Pt座標。ことてず平面での座標</summary>
		public APoint _MilestoneArea_BottomRight ;

		/// <summary>Pt座標。ことてず平面での座標</summary>
		public APoint _BarchartArea_TopLeft ;
		/// <summary>Pt座標。ことてず平面での座標</summary>
		public APoint _BarchartArea_BottomRight ;

		/// <summary>開始行列番号・高さ</summary>
		public System.Drawing.Rectangle _GroupNameArea_ExcelCell ;
		/// <summary>開始行列番号・高さ</summary>
		public System.Drawing.Rectangle _CalendarArea_ExcelCell ;
		/// <summary>開始行列番号・高さ</summary>
		public System.Drawing.Rectangle _MilestoneArea_ExcelCell ;
		/// <summary>開始行列番号・高さ</summary>
		public System.Drawing.Rectangle _BarchartArea_ExcelCell ;
		/// <summary>開始行列番号・高さ</summary>
		public System.Drawing.Rectangle _NoteArea_ExcelCell ;
		#endregion

		/// <summary>エクセルセルの行数（ グループ名領域とマイルストーン領域の数値が異なった場合には大きい方 ）</summary>
		public int _ImageExcelRowCount ;
		/// <summary>エクセルセルの列数 （GroupName Calendar Bar Note）</summary>
		public int _ImageColumnCount ;
		#endregion
		
		// --------------------------------------------------------------
		#region 個人のカレンダー関連値
		// -------------------------------------------------------------
		/// <summary>
		/// カレンダー情報
		/// </summary>
		readonly CSingleCalendar _calendars ;

		/// <summary>
		/// 出力対象期間の作業日数を確認するために必要
		/// </summary>
		readonly int backgroundCalendarWnum ;
		#endregion

		// --------------------------------------------------------------
		#region バー関連
		// -------------------------------------------------------------
		public Double _ptMilestoneArea_TextBottomMax ;
		
		/// <summary>
		/// Both start at 0 in the constructor; CExcelBarchart's final adjustments compare them with
		/// the area edges to decide whether a row height or a column width must grow.
		/// </summary>
		public Double _ptGroupNameArea_TextRightMax ;
		#endregion

		// --------------------------------------------------------------
		#region プログレスバーの詳細条件
		// -------------------------------------------------------------
		/// <summary>
		/// プログレスバーの情報はカレンダーに合わせるかどうか
		/// </summary>
		public bool ProgressBarIsCalendarSensitive { get ; set ; }
		#endregion


		// --------------------------------------------------------------
		// 定数 constで定義されていないのは、UserConditionの値を参照しているため。
		// -------------------------------------------------------------
		#region ユーザー指定を参照
		/// <summary>
		/// 表示する最初の日
		/// </summary>
		public DateTime DateFrom
		{
			get { return _dateFrom ; }
		}

		/// <summary>
		/// 最後の日の翌日
		/// </summary>
		public DateTime DateTo
		{
			get
			{
				// Exclusive end, the day after the last shown day. In Day output it is DateFrom
				// plus the day count, so 30 days gives DateFrom + 30. Other units add one day to
				// the user's end date, which is not truncated to midnight.
				return (_outputUnit != UserCondition.OutputUnitValue.Day) ? _dateTo.AddDays(1) : _dateFrom.AddDays( _howManyDays ) ;
			}
		}

		/// <summary>
		/// 表示期間（日）
		/// </summary>
		public int Days
		{
			// In Month output this returns the month count, which CalcBarchartAreaWidth multiplies
			// by a day's ticks; since _ptPerTick is per day in that mode, each month gets one cell
			// of width.
			get { return _outputUnit != UserCondition.OutputUnitValue.Month ? _howManyDays : _howManyMonths ; }
		}

		/// <summary>
		/// 表示期間（週）
		/// </summary>
		public int Weeks
		{
			get { return _howManyWeekDays ; }
		}

		/// <summary>
		/// 週の曜日リスト
		/// </summary>
		public List<DateTime> WeekDays
		{
			get { return _weekDaysList ; }
		}

		/// <summary>
		/// "進捗状況"に表示する作業の四角の範囲を示す計画線種別
		/// </summary>
		public BarLayout Barlayout
		{
			get { return _barlayout ; }
		}

		/// <summary>
		/// "進捗状況"に表示する作業の四角の範囲を作る　進捗日
		/// </summary>
		public DateTime DateProgressed
		{
			get { return _dateProgressed ; }
		}
		#endregion

		// --------------------------------------------------------------
		#region 領域の計算値
		// -------------------------------------------------------------
		/// <summary>
		/// バーチャートエリアを含んだ全体領域の列数
		/// </summary>
		public int ColumnCount
		{
			// Same total as _ImageColumnCount; the constructor compares it with the sheet's column
			// count.
			get { return _GroupNameArea_ColumnCount + _BarchartArea_ColumnCount + _NoteArea_ColumnCount ; }
		}

		/// <summary>
		/// グループ名表示エリアの列数
		/// </summary>
		public int GroupNameArea_ColumnCount
		{
			get { return _GroupNameArea_ColumnCount ; }
		}
		#endregion

		// --------------------------------------------------------------
		// 計算のためのメソッド
		// -------------------------------------------------------------
		#region 計算のためのメソッド
		/// <summary>
		/// カレンダーなどを保持する
		/// </summary>
		public CSingleCalendar Calendar
		{
			get { return _calendars ; }
		}
		#endregion


		// ------------------------------------------------------
		#region 初期化
		// -----------------------------------------------------
		// コンストラクタ
		public INTERNAL_CONDITION( KZDocument doc, ExcelHelper helper, UserCondition usercond )
		{
			// Integer division of ticks drops the time of day, so a 13:45 start becomes 00:00 of
			// the same day and positions are measured from midnight.
			_dateFrom = new DateTime( usercond.dateFrom.Ticks / TimeSpan.TicksPerDay * TimeSpan.TicksPerDay ) ;
			_dateTo = usercond.dateTo ;
			_howManyDays = usercond.howManyDays ;
			_howManyMonths = usercond.howManyMonths ;
			_howManyWeekDays = usercond.howManyWeekDays ;
			_barlayout = usercond.barlayout ;
			_dateProgressed = new DateTime( usercond.dateProgressed.Ticks / TimeSpan.TicksPerDay * TimeSpan.TicksPerDay ) ;

			System.Configuration.AppSettingsReader reader = new System.Configuration.AppSettingsReader();
			// AppSettingsReader.GetValue throws if the key is missing or cannot be converted to
			// bool.
			ProgressBarIsCalendarSensitive = (bool)reader.GetValue( "ProgressBarIsCalendarSensitive", typeof(bool));

			_outputUnit = usercond.OutputUnit ;
			_weekDaysList = usercond.weekDaysList ;

			// Measures column width and row height behaviour first; the counts, widths and
			// conversions below rely on _ptPerCell, _ptPerTick and the linear constants set here.
			SettingAxisCoefficient( helper, usercond ) ;

			// ユーザー条件
			// 行数の計算
			CalcRowColumnCounts( doc, usercond ) ;

			// Excelの列数はあらかじめ設定しておかないと足りない場合は描画列が動く
			if ( ColumnCount > helper.GetColumnsCount() )
			{
				// Every needed column must exist before widths are set on it, so the constructor
				// stops here when the sheet has too few columns.
				throw new ApplicationException( Resources.LANG_MSG_EXCEL_EXCUDE_NUMBER ) ;
			}

			// サイズの計算
			CalcAreaWidth( helper ) ;
			CalcRowHeights( helper ) ;
			AdjustSheetArrangement() ;	// このあとにやると期間GAP補正がおかしくなったのでここまで
			AdjustWholeSize() ;

			// カレンダーの作成
			_calendars = CreateCalendar( doc ) ;

			// 作業日数チェック用に、背景カレンダー番号は保持する
			backgroundCalendarWnum = doc.GetBackgroundCalendarNumber() ;

			_ptMilestoneArea_TextBottomMax = 0 ;
			_ptGroupNameArea_TextRightMax = 0 ;
		}
		#endregion

		// --------------------------------------------------------------
		// 描画に関わるExcelの列幅設定項目
		// -------------------------------------------------------------
		#region 横軸定数 計算
		/// <summary>
		/// 描画に関わる列幅の設定
		/// </summary>
		/// <param name="helper"></param>
		/// <param name="usercond"></param>
		private void SettingAxisCoefficient( ExcelHelper helper, UserCondition usercond )
		{
			SettingHorizontalAxis1Of2( helper, usercond ) ;
			SettingHorizontalAxis2Of2( helper ) ;
			SetStandardRowHeights( helper ) ;
		}

		/// <summary>
		/// 描画に関わる横軸列幅設定
		/// </summary>
		/// <param name="helper"></param>
		/// <param name="usercond"></param>
		private void SettingHorizontalAxis1Of2( ExcelHelper helper, UserCondition usercond )
		{
			// とりあえず現在の列幅を保持する（呼び出し側で動的に変わっているかもしれない）
			double currentWidth = Convert.ToDouble( helper.GetColumnWidth() ) ;
			// Excel may adjust a requested width, so the applied width is read back in both column
			// units and points, and those read-back values are kept.
			helper.SetColumnWidth( "A:A", usercond.columnWidthPerCell ) ;
			this._columnWidthPerCell = helper.GetColumnWidth( "A:A" ) ;
			this._ptPerCell = helper.GetWidth( "A:A" ) ;
			// Points per tick are one cell per week in Week output and one cell per day otherwise.
			// Example: a 15 pt cell in Day output gives 15 / 864,000,000,000 pt per tick.
			this._ptPerTick = (_outputUnit == UserCondition.OutputUnitValue.Week) ? _ptPerCell / (TimeSpan.TicksPerDay * 7) :
															_ptPerCell / TimeSpan.TicksPerDay ;
			helper.SetColumnWidth( currentWidth ) ;
		}

		/// <summary>
		/// 描画に関わる横軸列幅設定
		/// </summary>
		/// <param name="helper"></param>
		private void SettingHorizontalAxis2Of2( ExcelHelper helper )
		{
			// 現在の列幅を保持する（呼び出し側で動的に変わっているかもしれない）
			double currentWidth = Convert.ToDouble( helper.GetColumnWidth( "A:A" ) ) ;

			// Width 1 gives the point width of one unit, used as the switch point and proportional
			// scale in PtToColumnWidth.
			helper.SetColumnWidth( "A:A", 1 ) ;
			double p0 = (double)helper.GetWidth( "A:A" ) ;
			_constPt1ColumnWidth = p0 ;

			helper.SetColumnWidth( "A:A", 10 ) ;
			double w0 = (double)helper.GetColumnWidth( "A:A" ) ;
			double w1, p1 ;
			p0 = (double)helper.GetWidth( "A:A" ) ;

			helper.SetColumnWidth( "A:A", 100 ) ;
			w1 = (double)helper.GetColumnWidth( "A:A" ) ;
			p1 = (double)helper.GetWidth( "A:A" ) ;
			// Two samples, at widths 10 and 100, fit width = A·pt + B. Example: if they read back
			// as 75 pt and 705 pt, A = 90 / 630 ≈ 0.1429 and B = 10 − 75·0.1429 ≈ −0.71.
			_constA = (w0 - w1) / (p0 - p1) ;
			_constB = w0 - p0 * _constA ;
			
			_constC = 1 / _constPt1ColumnWidth ;

			// 現在の列幅を復元する（呼び出し側で動的に変わっているかもしれない）
			helper.SetColumnWidth( "A:A", currentWidth ) ;
		}

		/// <summary>
		/// Excel の1行の高さをあらかじめ計算して振り分けしておく
		/// </summary>
		/// <param name="helper"></param>
		private void SetStandardRowHeights( ExcelHelper helper )
		{
			// このデフォルト値を各エリアに均等割にする
			double oneExcelRowHeight = (double)helper.GetRowHeight( "1:1" ) ;

			// 計算上は全て同じ値、
			this._CalendarArea_ptPerExcelRow = oneExcelRowHeight ;
			this._MilestoneArea_ptPerExcelRow = oneExcelRowHeight ;
			this._BarchartArea_ptPerExcelRow = oneExcelRowHeight ;

			// Bars are 4 pixels (3 pt) shorter than a row, so a 13.5 pt row gives 10.5 pt bars.
			// With the latest plan the bar row pitch is 1.5 times taller, 20.25 pt in that
			// example, while the bar and description heights stay based on one row.
			switch ( _barlayout )
			{
				case BarLayout.InitialPlan :
				case BarLayout.InitialPlanAndProgress :
					_BarchartArea_ptDesHeight = oneExcelRowHeight ;
					_BarchartArea_ptBarHeight = oneExcelRowHeight - _pt1Pixel * 4 ;
					break ;

				case BarLayout.InitialPlanAndProgressWithLatestPlan :
					_BarchartArea_ptPerExcelRow *= 1.5 ;
					_BarchartArea_ptDesHeight = oneExcelRowHeight ;
					_BarchartArea_ptBarHeight = oneExcelRowHeight - _pt1Pixel * 4 ;
					break ;
			}
		}
		#endregion

		#region 範囲高さ幅計算
		/// <summary>
		/// 描画エリアの行数列数を計算する
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="usercond"></param>
		private void CalcRowColumnCounts( KZDocument doc, UserCondition usercond )
		{
			// Group columns are the deepest level plus 3; GetMaxNodeDepth never returns below 0,
			// so there are at least 3.
			_GroupNameArea_ColumnCount = GetMaxNodeDepth( doc, TREEID.NODETREEVALUE )+ 3 ;				// 見栄えのための空白脇
			_BarchartArea_ColumnCount = usercond.OutputUnit == UserCondition.OutputUnitValue.Day ? _howManyDays : 
											(usercond.OutputUnit == UserCondition.OutputUnitValue.Month ? _howManyMonths : _howManyWeekDays) ;
			_NoteArea_ColumnCount = 1 ;	// 空白１

			// Calendar header rows: 4 for Day, 2 for Month, 3 for Week.
			_CalendarArea_ExcelRowCount = usercond.OutputUnit == UserCondition.OutputUnitValue.Day ? 4 : 
											(usercond.OutputUnit == UserCondition.OutputUnitValue.Month ? 2 : 3) ;
			// The extra label row exists only when milestones are shown; otherwise the area has 0
			// rows.
			_MilestoneArea_ExcelRowCount = usercond.bShowMilestone ? GetNodeCount( doc, TREEID.MILESTONETREEVALUE ) + 1 : 0 ;	// 標示用１行
			// Two Excel rows per node.
			_BarchartArea_ExcelRowCount = GetNodeCount( doc, TREEID.NODETREEVALUE ) * 2 ;
		}

		/// <summary>
		/// グループの最大階層を探す
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="treeId"></param>
		/// <returns></returns>
		private int GetMaxNodeDepth( KZDocument doc, TREEID treeId )
		{
			int max = 0 ;
			// Only nodes inside DateFrom–DateTo are visited, so depth and counts follow the shown
			// period.
			TreeNodeIterator iterator = new TreeNodeIterator( doc, treeId, DateFrom, DateTo ) ;
			for ( KzTreeNode node = iterator.First() ; node != null ; node = iterator.Next() )
			{
				// A group counts its own level and any other node its level minus one, so a task
				// inside a group adds no column. Example: a task at level 3 under a group at level
				// 2 gives 2.
				if ( KZCommand.IsGroupNode( node ) )
				{
					max = Math.Max( node.Level, max ) ;
				}
				else
				{
					max = Math.Max( node.Level-1, max ) ;
				}
			}
			return max ;
		}

		/// <summary>
		/// アイテムの数を探す
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="treeId"></param>
		/// <returns></returns>
		private int GetNodeCount( KZDocument doc, TREEID treeId )
		{
			int count = 0 ;
			TreeNodeIterator iterator = new TreeNodeIterator( doc, treeId, DateFrom, DateTo ) ;
			for ( KzTreeNode node = iterator.First() ; node != null ; node = iterator.Next() )
			{
				++count ;
			}
			return count ;
		}
		#endregion

		#region 範囲の幅計算
		/// <summary>
		/// 描画エリアの横幅に関わる数値を計算する
		/// </summary>
		/// <param name="helper"></param>
		private void CalcAreaWidth( ExcelHelper helper )
		{
			// まずグループ名の横幅を計算する。
			CalcGroupNameAreaWidth( helper ) ;

			// 次にバーチャート部分の横幅を計算する。
			CalcBarchartAreaWidth( helper ) ;

			// 最後備考欄
			CalcNoteAreaWidth( helper ) ;
		}

		/// <summary>
		/// グループ名の横幅を計算する
		/// </summary>
		/// <param name="helper"></param>
		/// <returns></returns>
		private void CalcGroupNameAreaWidth( ExcelHelper helper )
		{
			_GroupNameArea_Width = 0 ;
			if ( GroupNameArea_ColumnCount > 0 )
			{
				// Column A gets width 5, columns B up to before the next-to-last get 8, the
				// next-to-last gets 0 and the last gets 5. Example with 5 columns: A=5, B and C=8,
				// D=0, E=5, and the area width counts A, two 8-wide columns and E. The zero column
				// is widened later by LastSettingGroupArea in CExcelBarchart.
				helper.SetColumnWidth( "A:A", 5 ) ;
				_GroupNameArea_Width = _GroupNameArea_Width + Convert.ToDouble( helper.GetWidth( "A:A" ) ) ;

				helper.SetColumnWidth( "B:B", 8 ) ;
				_GroupNameArea_Width = _GroupNameArea_Width + Convert.ToDouble( helper.GetWidth( "B:B" ) ) * (GroupNameArea_ColumnCount-3) ;

				// With exactly 3 columns there is no 8-wide column: B:B, set at 850, becomes the
				// zero-width column at 858, and the multiplier 0 keeps it out of the width.
				if ( GroupNameArea_ColumnCount > 3 )
				{
					helper.SetColumnWidth( "B:" + ToColumnString( GroupNameArea_ColumnCount-2 ), 8 ) ;
				}

				helper.SetColumnWidth( ToColumnString( GroupNameArea_ColumnCount-1 ) + ":" + ToColumnString( GroupNameArea_ColumnCount-1 ), 0 ) ;
				helper.SetColumnWidth( ToColumnString( GroupNameArea_ColumnCount ) + ":" + ToColumnString( GroupNameArea_ColumnCount ), 5 ) ;
				_GroupNameArea_Width = _GroupNameArea_Width + Convert.ToDouble( helper.GetWidth( ToColumnString( GroupNameArea_ColumnCount ) + ":" + ToColumnString( GroupNameArea_ColumnCount ) ) ) ;
			}
		}

		/// <summary>
		/// バーチャート横幅計算　tick単位で割ると面倒なのでPt単位とTick単位を関連付けたい
		/// </summary>
		private void CalcBarchartAreaWidth( ExcelHelper helper )
		{
			// バー範囲横幅計算
			_BarchartArea_Width = TickToPoint( Days * TimeSpan.TicksPerDay ) ;

			// 期間エリア
			string target = ToColumnString( GroupNameArea_ColumnCount+1 ) + ":" + ToColumnString( GroupNameArea_ColumnCount+Days ) ;
			// Sets Days columns after the group area to the measured cell width; for example, 5
			// group columns and 30 days cover columns F through AI.
			helper.SetColumnWidth( target, _columnWidthPerCell ) ;
		}

		/// <summary>
		/// ticks(1e-7s)単位の値をpt単位に変換する。
		/// </summary>
		/// <param name="tick">変換したい値</param>
		/// <returns></returns>
		private double TickToPoint( long tick )
		{
			return tick * _ptPerTick ;
		}

		/// <summary>
		/// pt単位の値をtick(1e-7s)単位に変換する。
		/// </summary>
		/// <param name="width">変換したい値</param>
		/// <returns></returns>
		private long TickFromPoint( double width )
		{
			// Rounds to whole ticks instead of truncating toward zero.
			return (long)Math.Round( width / _ptPerTick ) ;
		}

		/// <summary>
		/// DateTime単位を指定座標 (X軸) に変換する。一応小数点も捨てずに返却する。
		/// </summary>
		/// <param name="date">指定日時</param>
		/// <returns></returns>
		public double DateTimeToPt( System.DateTime date )
		{
			// Day and unlisted units measure from DateFrom itself; Week measures from the Sunday
			// starting DateFrom's week so positions line up with week columns; Month counts
			// calendar months through TickToPointYearMonth.
			switch ( _outputUnit )
			{
				case UserCondition.OutputUnitValue.Day :
				default :
				{
					// 返却される日時は精度の統一のために、常に日付の先頭を返却するように修正した
					DateTime outDate = new DateTime( DateFrom.Ticks ) ;
					return _BarchartArea_TopLeft.X + TickToPoint( date.Ticks - outDate.Ticks ) ;
				}

				case UserCondition.OutputUnitValue.Month :
					return _BarchartArea_TopLeft.X + TickToPointYearMonth( date ) ;

				case UserCondition.OutputUnitValue.Week :
				{
					// 返却される日時は精度を集計単位に合わせたので、常に日付の先頭を返却するように修正した
					DateTime outDate = new DateTime( DateFrom.Ticks ) ;
					outDate = outDate.AddDays( 0-(int)DateFrom.DayOfWeek ) ;
					return _BarchartArea_TopLeft.X + TickToPoint( date.Ticks - outDate.Ticks ) ;
				}
			}
		}
		
		/// <summary>
		/// 月指定の場合に差し込みたい計算なので、別メソッドに分離
		/// </summary>
		/// <param name="startDate"></param>
		/// <returns></returns>
		private double TickToPointYearMonth( DateTime startDate )
		{
			// 月を差し込んで計算する方法を使う時の平日位置計算
			double a = _ptPerCell * ( startDate.Month - DateFrom.Month + (startDate.Year - DateFrom.Year)*12 ) ;
			// The position is whole months from DateFrom's month plus the fraction of the date's
			// own month in minutes, so DateFrom's day is ignored. Example: 00:00 on the 16th of a
			// 30-day month, two months later, gives a = 2 cells and b = 15·1440 / (30·1440) = 0.5
			// cell, so 2.5 cells.
			double b = _ptPerCell / (DateTime.DaysInMonth( startDate.Year , startDate.Month )*24*60) * 
										(((startDate.Day-1)*24*60)+startDate.Hour*60+startDate.Minute) ;

			return a+b ;
		}

		/// <summary>
		/// 指定座標 (X軸) をDateTime単位に変換する。
		/// </summary>
		/// <param name="pt"></param>
		/// <returns></returns>
		public DateTime PtToDateTime( double pt )
		{
			// Uses DateFrom as origin with the tick scale, the same origin as the Day case of
			// DateTimeToPt.
			return new DateTime( DateFrom.Ticks + TickFromPoint( pt - _BarchartArea_TopLeft.X ) ) ;
		}

		/// <summary>
		/// DateTime単位を指定AXIS位置 (X軸) に変換する
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public Int32 DateTimeToColumn( DateTime date )
		{
			// The 0.001-cell tolerance keeps a date on a boundary from dropping to the previous
			// column through floating-point error, so 2.9999 cells becomes column offset 3. The
			// offset is added to the bar area's first column.
			int span = (int)Math.Floor( TickToPoint( date.Ticks - DateFrom.Ticks ) / _ptPerCell+0.001 ) ;
			return _BarchartArea_ExcelCell.Left + span ;
		}

		/// <summary>
		/// 備考欄の列数計算
		/// </summary>
		/// <param name="helper"></param>
		/// <returns></returns>
		private void CalcNoteAreaWidth( ExcelHelper helper )
		{
			// The note column is 20 units wide; its point width times the note column count gives
			// _NoteArea_Width.
			int target_width = 20 ;

			string target = ToColumnString( GroupNameArea_ColumnCount+_BarchartArea_ColumnCount+1 ) + ":" +
							ToColumnString( GroupNameArea_ColumnCount+_BarchartArea_ColumnCount+1 ) ;
			helper.SetColumnWidth( target, target_width ) ;
			_NoteArea_Width =  Convert.ToDouble( helper.GetWidth( target ) ) * _NoteArea_ColumnCount ;

			target = ToColumnString( GroupNameArea_ColumnCount+_BarchartArea_ColumnCount+1 ) + ":" +
						ToColumnString( GroupNameArea_ColumnCount+_BarchartArea_ColumnCount+_NoteArea_ColumnCount ) ;
			helper.SetColumnWidth( target, target_width ) ;
		}
		#endregion

		#region 範囲高さ計算
		/// <summary>
		/// 描画エリアの縦に関わる数値を計算する
		/// </summary>
		/// <param name="helper"></param>
		private void CalcRowHeights( ExcelHelper helper )
		{
			// まずはカレンダーエリアの行高さを計算する
			SetRowHeights( helper, 1, 4, _CalendarArea_ptPerExcelRow ) ;

			{
				// Rows 1–4 are set even when the calendar uses only 2 or 3 rows. Each per-row
				// height is then replaced by what the helper reads back, so later coordinates use
				// the applied heights.
				int rowAreaTop = 1 ;
				int rowAreaBottom = 4 ;
				_CalendarArea_ptPerExcelRow = (Double)helper.GetRowHeight( rowAreaTop.ToString() + ":" + rowAreaBottom.ToString() ) ;
			}

			{
				int rowAreaTop = _CalendarArea_ExcelRowCount+1 ;
				// With no milestones the bottom row number is one less than the top.
				int rowAreaBottom = _CalendarArea_ExcelRowCount+_MilestoneArea_ExcelRowCount ;
				SetRowHeights( helper, rowAreaTop, rowAreaBottom, _MilestoneArea_ptPerExcelRow ) ;
				_MilestoneArea_ptPerExcelRow = (Double)helper.GetRowHeight( rowAreaTop.ToString() + ":" + rowAreaBottom.ToString() ) ;
			}
			{
				int rowAreaTop = _CalendarArea_ExcelRowCount+_MilestoneArea_ExcelRowCount+1 ;
				int rowAreaBottom = _CalendarArea_ExcelRowCount+_MilestoneArea_ExcelRowCount+_BarchartArea_ExcelRowCount ;
				SetRowHeights( helper, rowAreaTop, rowAreaBottom, _BarchartArea_ptPerExcelRow ) ;
				_BarchartArea_ptPerExcelRow = (Double)helper.GetRowHeight( rowAreaTop.ToString() + ":" + rowAreaBottom.ToString() ) ;
			}
		}
		#endregion

		private static void SetRowHeights( ExcelHelper helper, int from, int to, double height )
		{
			helper.SetRowHeight( from + ":" + to, height ) ;
		}

		#region シートの配置のための数値計算
			/// <summary>
			/// シートの配置のために数値の初期化等を行う
			/// </summary>
			private void AdjustSheetArrangement()
			{
				AdjustHorizontalDirection() ;
				AdjustVerticalDirection() ;
				AdjustCellSize() ;
			}

			/// <summary>
			/// 横向きの座標を決める
			/// </summary>
			private void AdjustHorizontalDirection()
			{
				// 各エリアの左側座標
				_GroupNameArea_TopLeft.X = 0 ;
				// Group names span x from 0 to their width; the calendar, milestone and bar areas
				// share one x span starting at that edge. The note area gets no point coordinates.
				_GroupNameArea_BottomRight.X = _GroupNameArea_TopLeft.X + _GroupNameArea_Width ;

				_CalendarArea_TopLeft.X = _MilestoneArea_TopLeft.X = _BarchartArea_TopLeft.X = _GroupNameArea_BottomRight.X ;
				_CalendarArea_BottomRight.X = _MilestoneArea_BottomRight.X = _BarchartArea_BottomRight.X = _BarchartArea_TopLeft.X + _BarchartArea_Width ;
			}

			/// <summary>
			/// 縦向きの座標を決める
			/// </summary>
			private void AdjustVerticalDirection()
			{
				// Stacked top to bottom: the calendar from y 0, milestones below it, then the bar
				// and group-name areas side by side in the same band.
				_CalendarArea_TopLeft.Y = 0 ;
				_CalendarArea_BottomRight.Y = _CalendarArea_TopLeft.Y + _CalendarArea_ptPerExcelRow * _CalendarArea_ExcelRowCount ;

				_MilestoneArea_TopLeft.Y = _CalendarArea_BottomRight.Y ;
				_MilestoneArea_BottomRight.Y = _MilestoneArea_TopLeft.Y + _MilestoneArea_ptPerExcelRow * _MilestoneArea_ExcelRowCount ;

				_GroupNameArea_TopLeft.Y = _BarchartArea_TopLeft.Y = _MilestoneArea_BottomRight.Y ;
				_GroupNameArea_BottomRight.Y = _BarchartArea_BottomRight.Y = _BarchartArea_TopLeft.Y + _BarchartArea_ptPerExcelRow * _BarchartArea_ExcelRowCount ;
			}

			/// <summary>
			/// 位置決め用のエクセル行列範囲を計算する
			/// </summary>
			private void AdjustCellSize()
			{
				// Rectangle X is a 1-based column and Y a 1-based row, so Right and Bottom are one
				// past the last column and row. Example: 5 group columns take columns 1–5 and the
				// other areas start at column 6; with 4 calendar rows and 3 milestone rows, the
				// bar rows start at row 8.
				_GroupNameArea_ExcelCell.X = 1 ;
				_GroupNameArea_ExcelCell.Y = _CalendarArea_ExcelRowCount + _MilestoneArea_ExcelRowCount + 1 ;
				_GroupNameArea_ExcelCell.Width = GroupNameArea_ColumnCount ;
				_GroupNameArea_ExcelCell.Height = _BarchartArea_ExcelRowCount ;

				_CalendarArea_ExcelCell.X = _GroupNameArea_ExcelCell.Right ;
				_CalendarArea_ExcelCell.Y = 1 ;
				_CalendarArea_ExcelCell.Width = _BarchartArea_ColumnCount ;
				_CalendarArea_ExcelCell.Height = _CalendarArea_ExcelRowCount ;

				_MilestoneArea_ExcelCell.X = _GroupNameArea_ExcelCell.Right ;
				_MilestoneArea_ExcelCell.Y = _CalendarArea_ExcelCell.Bottom ;
				_MilestoneArea_ExcelCell.Width = _BarchartArea_ColumnCount ;
				_MilestoneArea_ExcelCell.Height = _MilestoneArea_ExcelRowCount ;

				_BarchartArea_ExcelCell.X = _GroupNameArea_ExcelCell.Right ;
				_BarchartArea_ExcelCell.Y = _MilestoneArea_ExcelCell.Bottom ;
				_BarchartArea_ExcelCell.Width = _BarchartArea_ColumnCount ;
				_BarchartArea_ExcelCell.Height = _BarchartArea_ExcelRowCount ;

				_NoteArea_ExcelCell.X = _BarchartArea_ExcelCell.Right ;
				_NoteArea_ExcelCell.Y = _BarchartArea_ExcelCell.Y ;
				_NoteArea_ExcelCell.Width = _NoteArea_ColumnCount ;
				_NoteArea_ExcelCell.Height = _BarchartArea_ExcelRowCount ;
			}

			/// <summary>
			/// 出力先シートサイズを計算する
			/// </summary>
			private void AdjustWholeSize()
			{
				// Same column total as ColumnCount.
				_ImageExcelRowCount = _CalendarArea_ExcelRowCount + _MilestoneArea_ExcelRowCount + _BarchartArea_ExcelRowCount ;
				_ImageColumnCount = GroupNameArea_ColumnCount + _BarchartArea_ColumnCount + _NoteArea_ColumnCount ;
			}
		#endregion

		#region カレンダーの作成
			/// <summary>
			/// カレンダー情報を作成して返却する
			/// </summary>
			/// <param name="doc"></param>
			/// <returns></returns>
			private static CSingleCalendar CreateCalendar( KZDocument doc )
			{
				CSingleCalendar calendar = new CSingleCalendar() ;
				calendar.Initialize() ;

				// Descriptions from A_WPNDEF are registered before records from A_WPN, all between
				// Initialize and Creation_Complete.
				foreach ( DataRow row in doc.KZDataSet.Tables["A_WPNDEF"].Rows )
				{
					calendar.Creation_SetDescription( (int)KZConvert.To( typeof(int), row["WNUM"] ), (string)KZConvert.To( typeof(string), row["WDES"] ) ) ;
				}
				foreach ( DataRow row in doc.KZDataSet.Tables["A_WPN"].Rows )
				{
					calendar.Creation_AddRecord( (int)KZConvert.To( typeof(int), row["WNUM"] ),
										(DateTime)KZConvert.To( typeof(DateTime), row["dateFrom"] ),
										(DateTime)KZConvert.To( typeof(DateTime), row["dateUntil"] ),
										(string)KZConvert.To( typeof(string), row["timeFrom"] ), 
										(string)KZConvert.To( typeof(string), row["timeUntil"] ),
										(string)KZConvert.To( typeof(string), row["szDayOfWeek"] ),
										(string)KZConvert.To( typeof(string), row["szType"] ) ) ;
				}
				calendar.Creation_Complete() ;
				return calendar ;
			}
		#endregion

		#region Row 番号を座標PT値に変換する
			/// <summary>
			/// 指定 Bar 行番号 を行座標値に変換する。
			/// </summary>
			/// <param name="row"></param>
			/// <returns></returns>
		public double BarchartRowToPt( int row )
		{
			// row is a 0-based node index and each node spans two Excel rows, so node 3 starts six
			// row pitches below the bar area's top.
			return _BarchartArea_TopLeft.Y + _BarchartArea_ptPerExcelRow * row * 2 ;
		}

			/// <summary>
			/// 指定 Milestone 行番号 を行座標値に変換する。
			/// </summary>
			/// <param name="row"></param>
			/// <returns></returns>
		public double MilestoneRowToPt( int row )
		{
			// Row 0 is the milestone area's top; unlike bar rows, each index is one Excel row.
			return _MilestoneArea_TopLeft.Y + _MilestoneArea_ptPerExcelRow * row ;
		}
		#endregion

		#region Columnの配置設定
		/// <summary>
		/// pt単位の値をColumnWidthの単位に変換する
		/// </summary>
		/// <param name="valuePt">変換したい値</param>
		/// <returns></returns>
		public double PtToColumnWidth( double valuePt )
		{
			// At or above the point width of one unit, the linear fit is used and clamped at 0;
			// below it, the width scales in proportion through _constC. Example with A ≈ 0.1429
			// and B ≈ −0.71: 40 pt gives about 5.0.
			if ( _constPt1ColumnWidth <= valuePt )	// ColumnWidthは0が大丈夫で1未満が駄目　かつ　ここの条件は微妙にExcelの結果が変わる
			{
				return ( RoundColumnWidth( Math.Max( 0, valuePt * _constA + _constB ) ) ) ;
			}
			else
			{
				return ( RoundColumnWidth( valuePt * _constC ) ) ;
			}
		}

		/// <summary>
		/// 中途半端な長さを返却した場合、不確定な値を返却するので返却前の値で丸める。
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static double RoundColumnWidth( double value )
		{
			// Rounds half up to two decimals, so 3.14159 becomes 3.14.
			return Math.Floor( value / 0.01 + 0.5 ) * 0.01 ;
		}

		/// <summary>
		/// 指定列をエクセルのカラム文字列に変換して返却する
		/// </summary>
		/// <param name="column">指定列(1ベース)</param>
		/// <returns></returns>
		static private string ToColumnString( int column )
		{
			return CExcelBarchart.IndexToColumnString( column ) ;
		}
		#endregion

		/// <summary>
		/// 背景カレンダーを取得する。
		/// </summary>
		/// <returns></returns>
		public COneCalendar GetBackgroundCalendar()
		{
			// Uses the background calendar number read from doc in the constructor.
			return Calendar.GetOneCalendar( backgroundCalendarWnum ) ;
		}
	}
}
