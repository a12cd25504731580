/*
 * Builds a bar chart on an Excel sheet from network data, in a fixed sequence. It checks that the
 * period has bars, prepares the sheet, and computes the layout into an INTERNAL_CONDITION. It then
 * draws the background, the bars and milestones, and the group names, sets up printing, and makes
 * the final size adjustments. The ExcelHelper and the INTERNAL_CONDITION are the shared state
 * handed to every step, and the final adjustments read text extents stored in the condition. An
 * optional progress bar advances once per step and is reset on every exit, whether the run
 * succeeds or fails.
 */
using System;

using Kouteizu.Network;
using Kouteizu.DataType;
using Kouteizu.NetworkCommand;
using Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Resources;

using ZalriTra.ExcelBarChart.Properties;
using ZalriTra.ExcelBarChart.Excel;
using KZCalendar;

namespace ZalriTra.ExcelBarChart
{
	/// <summary>
	/// Excelバーチャート出力
	/// </summary>
	public class CExcelBarchart
	{
		/// <summary>
		/// バーチャートの作成
		/// </summary>
		/// <param name="doc">ネットワークデータ</param>
		/// <param name="userCond">出力時の条件</param>
		/// <param name="progressBar">プログレスバー。使わないならnull</param>
		public void CreateBarchart( KZDocument doc, UserCondition userCond, ProgressBar progressBar )
		{
			ExcelHelper helper = null ;
			try
			{
				// The period check runs before any ExcelHelper is created, so an empty period
				// fails without touching Excel.
				CheckUserCondition( userCond, doc ) ;
                // ProgressBar設定 開始
                SettingProgressBar( progressBar, 1, 7, 1, 1 ) ;
				
				// Excelを使う準備　シートの準備など
				helper = new ExcelHelper( Settings.Default.Font2 ) ;
                // The bar starts at 1 with a maximum of 7; the seven count-ups in this method
                // bring it to the maximum.
                CountUpProgressBar( progressBar );

				// 画面表示を止める
				helper.SetStatus( false, Settings.Default.SynchronousUpdate ) ;
				
				// 計算上使用するパラメータ一覧を得る
				INTERNAL_CONDITION icond = new INTERNAL_CONDITION( doc, helper, userCond ) ;
                CountUpProgressBar( progressBar );
				
				// (図形)背景描画
				CreateBackground( helper, icond ) ;
                CountUpProgressBar( progressBar );

				// (図形)ネットワーク・マイルストーン描画
				CreateBarsAndTexts( doc, helper, icond ) ;
                CountUpProgressBar( progressBar ) ;

                // (図形)右側にグループ名描画
                CreateGroupNameArea( doc, helper, icond ) ;
                CountUpProgressBar( progressBar ) ;

			    // 印刷用設定
			    PageSetup( helper ) ;
                CountUpProgressBar( progressBar ) ;
				
				// 最終調整
				ApplyFinalAdjustment( helper, icond ) ;
                CountUpProgressBar( progressBar ) ;

                // 画面表示を再開する
				helper.SetStatus( true, true ) ;
			}
			catch
			{
				// On failure ExceptionRelease is called first, and Release in the finally block
				// still runs afterwards, so both are called on that path; the exception is
				// rethrown unchanged.
				if ( helper != null )
				{
					helper.ExceptionRelease() ;
				}
				throw ;
			}
			finally
			{
				if ( helper != null )
				{
					helper.Release() ;
				}
				// A full collection is forced on every exit, after the helper has been released.
				GC.Collect() ;
				InitProgressBar( progressBar ) ;
			}
		}

		/// <summary>
		/// 出力対象期間にバーが存在するかどうかをチェックする
		/// </summary>
		/// <param name="userCond"></param>
		/// <param name="doc"></param>
		static private void CheckUserCondition( UserCondition userCond, KZDocument doc )
		{
			// Uses the dates from userCond as given, not the midnight-truncated start
			// INTERNAL_CONDITION computes later; a single node in the range is enough to pass.
			TreeNodeIterator chklist = new TreeNodeIterator( doc, TREEID.NODETREEVALUE, userCond.dateFrom, userCond.dateTo ) ;

			KzTreeNode node = chklist.First() ;
			if ( node == null )
			{
				throw new ApplicationException( Resources.LANG_MSG_NOBAR_TIME ) ;
			}
		}

		/// <summary>
		/// プログレスバーの設定
		/// </summary>
		/// <param name="progressBar">プログレスバー</param>
		/// <param name="min">Min値</param>
		/// <param name="max">Max値</param>
		/// <param name="step">ステップ値</param>
		static private void SettingProgressBar( ProgressBar progressBar, int min, int max, int step, int value  )
		{
			if ( progressBar != null )
			{
                progressBar.Minimum = min ;
                progressBar.Maximum = max ;
                progressBar.Step = step ;
                progressBar.Value = value ;
			}
		}

        /// <summary>
        /// プログレスバーの初期化
        /// </summary>
        /// <param name="progressBar">プログレスバー</param>
        static private void InitProgressBar( ProgressBar progressBar )
        {
            if ( progressBar != null )
            {
                progressBar.Minimum = 0;
                progressBar.Value = 0;
            }
        }

		/// <summary>
		/// プログレスバーをUpさせる
		/// </summary>
		/// <param name="progressBar">プログレスバー</param>
		static private void CountUpProgressBar( ProgressBar progressBar )
		{
			if ( progressBar != null )
			{
				progressBar.PerformStep() ;
			}
		}

		/// <summary>
		/// 印刷時の用紙設定
		/// </summary>
		/// <param name="helper"></param>
		static private void PageSetup( ExcelHelper helper )
		{
			// A COM failure while setting landscape A3 only shows a message box; the drawn chart
			// is kept and the run continues.
			try
			{
				helper.PageSetup( XlPageOrientation.xlLandscape, XlPaperSize.xlPaperA3, false, 1, 1 ) ;
			}
			catch ( System.Runtime.InteropServices.COMException e )
			{
                MessageBox.Show( Resources.LANG_MSG_EXCEL_ERR + e.Message + Resources.LANG_MSG_PRINT_ERR ,
                                 Resources.LANG_MSG_ERR,
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// 数値をエクセルのカラム名に変換する
		/// </summary>
		/// <param name="n">変換前数値</param>
		/// <returns>対応したカラム名</returns>
		internal static string IndexToColumnString( int n )
		{
			// Bijective base 26, 1-based: 1 is A, 26 is Z, 27 is AA; decrementing before the
			// modulo makes 26 map to Z instead of carrying. Trace for 28: n becomes 27, 27 % 26 =
			// 1 gives B, n = 27 / 26 = 1; then n becomes 0, giving A; the result is AB. Zero or a
			// negative n produces no letters.
			string str = "";
			for ( ; 0<n; n /= 26)
			{
				--n;
				str = ((char)( 65 + n % 26 )).ToString() + str;
			}
			return str;
		}

		/// <summary>
		/// シート枠生成（白い作業エリア生成）
		/// </summary>
		/// <param name="helper"></param>
		/// <param name="icond"></param>
		internal static void CreateBackground( ExcelHelper helper, INTERNAL_CONDITION icond )
		{
			FrameCreator creator = new FrameCreator( helper, icond ) ;
			creator.CreateBackground() ;
		}

		/// <summary>
		/// ネットワーク線＋マイルストーン生成
		/// </summary>
		protected static void CreateBarsAndTexts( KZDocument doc, ExcelHelper helper, INTERNAL_CONDITION icond )
		{
			BarCreator creator = new BarCreator( helper, icond ) ;
			// Milestones are drawn before network nodes, and only when they have rows.
			if ( icond._MilestoneArea_ExcelRowCount > 0 )
				creator.CreateBarObject( doc, TREEID.MILESTONETREEVALUE ) ;
			creator.CreateBarObject( doc, TREEID.NODETREEVALUE ) ;
		}

		/// <summary>
		/// マイルストーンの右に記載するグループ名のエリアを作成する
		/// </summary>
		/// <param name="doc">ネットワークデータ</param>
		/// <param name="helper"></param>
		/// <param name="icond"></param>
		protected static void CreateGroupNameArea( KZDocument doc, ExcelHelper helper, INTERNAL_CONDITION icond )
		{
			GroupNameAreaCreator creator = new GroupNameAreaCreator( helper, icond ) ;
			creator.CreateGroupNameArea( doc ) ;
		}
		
		/// <summary>
		/// 最後に調整する項目をまとめて行う
		/// </summary>
		/// <param name="helper"></param>
		/// <param name="icond"></param>
		protected static void ApplyFinalAdjustment( ExcelHelper helper, INTERNAL_CONDITION icond )
		{
			// The milestone row height is set first, then month lines for week output, then the
			// group column width; the first and last read text extents stored in icond.
			LastSettingMilestoneArea( helper, icond ) ;
			// Other output units skip the month boundary lines.
			if ( icond._outputUnit == UserCondition.OutputUnitValue.Week )
			{
				DrawMonthLineByWeek( helper, icond ) ;
			}
			LastSettingGroupArea( helper, icond ) ;
		}

		/// <summary>
		/// 週ごとに月の境界線を引く
		/// </summary>
		/// <param name="helper"></param>
		/// <param name="icond"></param>
		static private void DrawMonthLineByWeek( ExcelHelper helper, INTERNAL_CONDITION icond )
		{
			// Moves DateFrom back to the Sunday that starts its week, since DayOfWeek counts
			// Sunday as 0.
			DateTime validDateFrom = icond.DateFrom.AddDays( 0-(int)icond.DateFrom.DayOfWeek ) ;

			// If that week crosses a month boundary, the first line goes at the 1st of the
			// Saturday's month; otherwise it goes at the 1st of the month after DateFrom. Example:
			// DateFrom on Wednesday the 2nd has Sunday the 30th of the previous month and Saturday
			// the 5th, so the first line marks the 1st of DateFrom's own month.
			DateTime firstMonth = (validDateFrom.Month != validDateFrom.AddDays( 6 ).Month) ?
									validDateFrom.AddDays( 6 ) : icond.DateFrom.AddMonths( 1 ) ;
			firstMonth = new DateTime( firstMonth.Year, firstMonth.Month, 1 ) ;
			DateTime monthStartDayOfWeek = firstMonth.AddDays( 0-(int)firstMonth.DayOfWeek ) ;
			// Runs while the week holding the month's first day starts before DateTo, so a month
			// beginning inside the last partial week still gets a line.
			while ( monthStartDayOfWeek < icond.DateTo )
			{
				float xaxisPt = (float)icond.DateTimeToPt( firstMonth ) ;
				// January lines start at row 1 and other months at row 2. Bottom is one past the
				// last bar row, so the top of that row is the lower edge of the bar area.
				float yaxisPtTop = (float)helper.GetTargetCellTop( firstMonth.Month == 1 ? "A1" : "A2" ) ;
				float yaxisPtBottom = (float)helper.GetTargetCellTop( "A" + icond._BarchartArea_ExcelCell.Bottom.ToString() ) ;

				CreateMonthLine( helper, new System.Drawing.PointF( xaxisPt, yaxisPtTop ), new System.Drawing.PointF( xaxisPt, yaxisPtBottom ) ) ;

				firstMonth = firstMonth.AddMonths( 1 ) ;
				monthStartDayOfWeek = firstMonth.AddDays( 0-(int)firstMonth.DayOfWeek ) ;
			}
		}

		/// <summary>
		/// 指定したイベント数が、最後に出力できるように行を高くしておく
		/// </summary>
		/// <param name="helper"></param>
		/// <param name="icond"></param>
		static private void LastSettingMilestoneArea( ExcelHelper helper, INTERNAL_CONDITION icond )
		{
			// Only acts when some milestone text ends below the area; the constructor sets
			// _ptMilestoneArea_TextBottomMax to 0.
			if ( icond._MilestoneArea_BottomRight.Y < icond._ptMilestoneArea_TextBottomMax )
			{
				// The last milestone row, 1-based: calendar rows plus milestone rows.
				int row = icond._CalendarArea_ExcelRowCount + icond._MilestoneArea_ExcelRowCount ;
				double ptAlreadyHave = icond.MilestoneRowToPt( icond._MilestoneArea_ExcelRowCount-1 ) ;
				// The new height is the text bottom plus a 10-pixel margin minus the row's top,
				// clamped to 0–409 points, Excel's row height limit. Example: a row top of 150 pt
				// and a text bottom of 180 pt give 180 + 7.5 − 150 = 37.5.
				double valueToSet = icond._ptMilestoneArea_TextBottomMax + icond.PointsPerPixel * 10 - ptAlreadyHave ;
				if ( valueToSet > 409 )
				{
					valueToSet = 409 ;
				}
				else if ( valueToSet < 0 )
				{
					valueToSet = 0 ;
				}
				helper.SetRowHeight( row.ToString() + ":" + row.ToString(), valueToSet ) ;
			}
		}

		/// <summary>
		/// 月境界線（ライン）を描画する
		/// </summary>
		/// <param name="helper"></param>
		/// <param name="from">開始座標</param>
		/// <param name="to">終了座標</param>
		/// <returns></returns>
		static private LineShape CreateMonthLine( ExcelHelper helper, System.Drawing.PointF from, System.Drawing.PointF to )
		{
			LineShape line = new LineShape( helper, from, to, 0.25f, false, System.Drawing.Color.Blue ) ;

			line.SetPlacementToMove() ;
			return line ;
		}

		/// <summary>
		/// グループ名が入っているエリアの横幅を調整する
		/// </summary>
		/// <param name="helper"></param>
		/// <param name="icond"></param>
		static private void LastSettingGroupArea( ExcelHelper helper, INTERNAL_CONDITION icond )
		{
			// Right − 2 is the group area's next-to-last column, the one CalcGroupNameAreaWidth
			// sets to width 0; it is widened here so group names fit. Example: 5 group columns
			// give Right = 6 and target column D.
			string targetColumn = IndexToColumnString( icond._GroupNameArea_ExcelCell.Right-2 ) ;
			double ptGroupRowHaveAlready = helper.GetWidth( "A:"+ targetColumn ) ;
			// Extra width is the rightmost text edge minus the width of columns A through the
			// target, plus a 10-pixel margin; nothing changes when the text already fits.
			double valueToSet = icond._ptGroupNameArea_TextRightMax - ptGroupRowHaveAlready + icond.PointsPerPixel * 10 ;
			if ( valueToSet > 0 )
			{
				helper.SetColumnWidth( targetColumn + ":" + targetColumn, icond.PtToColumnWidth( valueToSet ) ) ;
			}
		}
	}
}
