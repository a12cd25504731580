/*
 * Draws the fixed frame of a bar chart on an Excel sheet through ExcelHelper. Rows 1 to 4 of the
 * chart columns become year, month, day and weekday headers, and holiday columns are coloured.
 * Borders and separator lines are drawn over the whole image, then the title cells, plan/result
 * labels and group numbers are written. Every position comes from the INTERNAL_CONDITION given to
 * the constructor, and ranges are built as strings from column letters, such as "C1:C4".
 * CreateBackground is the entry point.
 */
using System;
using AppExcelBarchart;
using KZCalendar;

namespace ZalriTra.AppExcelBarchart
{

	//外枠作成クラス
	//ここでは、背景と項目名称を作成する。その他の処理は呼出元で行う。
	internal class FrameCreator
	{

		//エクセルを操作するクラス
		private readonly ExcelHelper helper;

		//内部条件クラスのインスタンス
		private readonly INTERNAL_CONDITION icond;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="helper">ExcelHelper</param>
		/// <param name="icond">INTERNAL_CONDITION</param>
		public FrameCreator(ExcelHelper helper, INTERNAL_CONDITION icond)
		{
			this.helper = helper;
			this.icond = icond;
		}


		//テーブル背景・項目名称の作成
		internal void CreateBackground()
		{
			// Headers, then grid lines, then title areas; the later steps add borders and merges
			// on cells the earlier steps have already filled.
			CreateCalendarArea();
			DrawLines();
			CreateRemarksAreas();
		}


		//日付表示部の作成
		private void CreateCalendarArea()
		{
			// Right is one past the last date column: the loops run while col < constColTo and
			// ranges end at constColTo - 1. The column at constColFrom - 1 holds the row labels.
			var constColFrom = icond._BarchartArea_ExcelCell.Left;
			var constColTo = icond._BarchartArea_ExcelCell.Right;

			CreateWeekAndDayLine(constColFrom, constColTo);
			CreateMonthLine(constColFrom, constColTo);
			CreateYearLine(constColFrom, constColTo);

			//予定/実績 縦帯
			helper.SetLine((ToColumnString(constColFrom - 1) + "1:" + ToColumnString(constColFrom - 1) + "4"), LineIndex.xlEdgeLeft, LineStyle.xlContinuous, LineWeight.xlThin, LineColor.xlColorIndexAutomatic);
		}



		//日付表示部(曜日と日付け)の作成
		private void CreateWeekAndDayLine(int constColFrom, int constColTo)
		{
			// The background calendar is used only to decide which days are coloured as holidays.
			var cal = icond.GetBackgroundCalendar();

			var date = icond.DateFrom;
			// One column per day from DateFrom. For example, with constColFrom 5 and DateFrom a
			// Monday the 3rd, column 5 gets "3" and "月" and column 6 gets "4" and "火".
			for (var i = 0; i < icond.Days; i++)
			{
				var col = constColFrom + i;

				helper.SetValue2(ToColumnString(col) + "3", date.Day.ToString());
				helper.SetValuePosition(ToColumnString(col) + "3", ValuePosition.xlCenter, ValuePosition.xlCenter);
				helper.SetValuePosition(ToColumnString(col) + "4", ValuePosition.xlCenter, ValuePosition.xlCenter);

				helper.SetValue2(ToColumnString(col) + "4", GetWeekString(date));

				//休日
				var nextDate = date.AddDays(1);
				// When the calendar gives zero time from this day's start to the next day's start,
				// the day is treated as a holiday. Its column is filled with colour index 38 from
				// row 3 down to the last image row.
				if (cal.TimeMinusTime(nextDate.Ticks, date.Ticks) == 0)
				{
					helper.SetBackColor((ToColumnString(col) + "3:" + ToColumnString(col) + icond._ImageExcelRowCount.ToString()), 38);
				}

				date = nextDate;
			}

			//日付の後の線
			if (constColFrom != constColTo - 1)
			{
				// This is skipped when the chart has a single date column, because an inside
				// vertical border needs at least two columns in the range.
				helper.SetLine((ToColumnString(constColFrom) + "3:" + ToColumnString(constColTo - 1) + icond._ImageExcelRowCount), LineIndex.xlInsideVertical, LineStyle.xlContinuous, LineWeight.xlHairline, LineColor.xlColorIndexAutomatic);
			}

			//日の囲い
			helper.SetLine((ToColumnString(constColFrom - 1) + "3:" + ToColumnString(constColTo - 1) + "3"), LineIndex.xlEdgeBottom, LineStyle.xlContinuous, LineWeight.xlHairline, LineColor.xlColorIndexAutomatic);
			// The row titles go in the label column to the left of the dates, next to the day and
			// weekday rows.
			helper.SetValue2(ToColumnString(constColFrom - 1) + "3:" + ToColumnString(constColFrom - 1) + "3", "日");

			//曜日の囲い
			helper.SetValue2(ToColumnString(constColFrom - 1) + "4:" + ToColumnString(constColFrom - 1) + "4", "曜日");
		}



		//Calendar から取り出した曜日を文字列化する。
		private static string GetWeekString(DateTime d)
		{
			//曜日書き込み時の参考資料 http://msdn.microsoft.com/ja-jp/library/cshzyw66.aspx
			switch (d.DayOfWeek)
			{
				case DayOfWeek.Sunday: return "日";
				case DayOfWeek.Monday: return "月";
				case DayOfWeek.Tuesday: return "火";
				case DayOfWeek.Wednesday: return "水";
				case DayOfWeek.Thursday: return "木";
				case DayOfWeek.Friday: return "金";
				case DayOfWeek.Saturday: return "土";
			}

			// Reached only for a DayOfWeek value outside the seven named ones.
			throw new ArgumentException();
		}


		//日付表示部(月の部分)の作成
		private void CreateMonthLine(int constColFrom, int constColTo)
		{
			// Starting on day 1 of the first month lets AddMonths step exactly from one month
			// start to the next, even when DateFrom falls mid-month.
			var date = new DateTime(icond.DateFrom.Year, icond.DateFrom.Month, 1);

			// The loop ends only when the next month's column reaches constColTo, so
			// DateTimeToColumn must give a larger column for each later month. Math.Min clips the
			// last month to the chart's right edge. For example, if the next month starts at
			// column 15 and constColTo is 40, columns col to 14 are merged and labelled with the
			// month.
			for (var col = constColFrom; col < constColTo; )
			{
				//dateの次の月
				DateTime beforeDate = date.AddMonths(1);

				//次の月の開始位置
				int nextMonthCol = icond.DateTimeToColumn(beforeDate);

				//セル(dateの月)
				var receiveMonthStr = ToColumnString(col) + "2:" + ToColumnString(Math.Min(nextMonthCol - 1, constColTo - 1)) + "2";

				helper.MergeCells(receiveMonthStr);
				helper.SetValue2(receiveMonthStr, date.Month.ToString() + "月");

				date = beforeDate;
				col = nextMonthCol;

				// A boundary line is drawn only inside the chart, and it runs from the month row
				// down to the last image row.
				if (col < constColTo)
				{   //線を引く
					helper.SetLine((ToColumnString(col) + "2:" + ToColumnString(col) + icond._ImageExcelRowCount), LineIndex.xlEdgeLeft, LineStyle.xlContinuous, LineWeight.xlThin, LineColor.xlColorIndexAutomatic);
				}
			}

			//枠の表罫線を引く
			helper.SetLine((ToColumnString(constColFrom - 1) + "2:" + ToColumnString(constColTo - 1) + "2"), LineIndex.xlEdgeBottom, LineStyle.xlContinuous, LineWeight.xlThin, LineColor.xlColorIndexAutomatic);

			//枠内に項目名称を表示する
			helper.SetValue2(ToColumnString(constColFrom - 1) + "2:" + ToColumnString(constColFrom - 1) + "2", "月");
		}


		//日付表示部(年の部分)の作成
		private void CreateYearLine(int constColFrom, int constColTo)
		{
			// This works like the month row, one step per calendar year. The merged cell runs to
			// the column before January 1 of the next year, or to the chart's last column.
			int year = icond.DateFrom.Year;

			for (var col = constColFrom; col < constColTo; )
			{
				//次の年の開始位置
				var nextYearCol = icond.DateTimeToColumn(new DateTime(year + 1, 1, 1));

				//セル
				var receiveYearStr = ToColumnString(col) + "1:" + ToColumnString(Math.Min(nextYearCol - 1, constColTo - 1)) + "1";

				helper.MergeCells(receiveYearStr);
				helper.SetValue2(receiveYearStr, year.ToString() + "年");

				year++;
				col = nextYearCol;

				if (col < constColTo)
				{   //線を引く
					helper.SetLine((ToColumnString(col) + "1:" + ToColumnString(col) + icond._ImageExcelRowCount), LineIndex.xlEdgeLeft, LineStyle.xlContinuous, LineWeight.xlThin, LineColor.xlColorIndexAutomatic);
				}
			}

			//枠の表罫線を引く
			helper.SetLine((ToColumnString(constColFrom - 1) + "1:" + ToColumnString(constColTo - 1) + "1"), LineIndex.xlEdgeBottom, LineStyle.xlContinuous, LineWeight.xlThin, LineColor.xlColorIndexAutomatic);

			//枠内に項目名称を表示する
			helper.SetValue2(ToColumnString(constColFrom - 1) + "1:" + ToColumnString(constColFrom - 1) + "1", "年");
		}


		//テーブル罫線の作成
		private void DrawLines()
		{
			DrawFrameLine();
			DrawHorizontalLine();
			DrawVerticalLine();
		}


		//Barchart全体の外枠を引く
		private void DrawFrameLine()
		{
			// The range covers the whole image, from A1 to the last image column and the last
			// image row.
			var borderStr = "A1:" + ToColumnString(icond._ImageColumnCount) + icond._ImageExcelRowCount;

			helper.SetLine(borderStr, LineIndex.xlEdgeLeft, LineStyle.xlContinuous, LineWeight.xlThin, LineColor.xlColorIndexAutomatic);
			helper.SetLine(borderStr, LineIndex.xlEdgeBottom, LineStyle.xlContinuous, LineWeight.xlThin, LineColor.xlColorIndexAutomatic);
			helper.SetLine(borderStr, LineIndex.xlEdgeRight, LineStyle.xlContinuous, LineWeight.xlThin, LineColor.xlColorIndexAutomatic);
			helper.SetLine(borderStr, LineIndex.xlEdgeTop, LineStyle.xlContinuous, LineWeight.xlThin, LineColor.xlColorIndexAutomatic);
		}

		//横線を引く
		private void DrawHorizontalLine()
		{
			//日付と空白行の間に横線
			var calendarAreaX = icond._CalendarArea_ExcelRowCount;
			// The row number equals the calendar row count, so this line sits under the last
			// calendar row.
			helper.SetLine("A" + calendarAreaX.ToString() + ":" + ToColumnString(icond._ImageColumnCount) + calendarAreaX.ToString(), LineIndex.xlEdgeBottom, LineStyle.xlContinuous, LineWeight.xlThin, LineColor.xlColorIndexAutomatic);

			//マイルストーンと線の間に横線
			var milestoneAreaY = icond._CalendarArea_ExcelRowCount + icond._MilestoneArea_ExcelRowCount;
			// This line goes under the last milestone row, which ends the milestone area that
			// follows the calendar rows.
			helper.SetLine("A" + milestoneAreaY.ToString() + ":" + ToColumnString(icond._ImageColumnCount) + milestoneAreaY.ToString(), LineIndex.xlEdgeBottom, LineStyle.xlContinuous, LineWeight.xlThin, LineColor.xlColorIndexAutomatic);


			//グループ間に横線
			var chartAreaTop = icond._CalendarArea_ExcelRowCount + icond._MilestoneArea_ExcelRowCount + 2;
			// Each group takes two rows, so every second row gets a hairline underneath. For
			// example, with 4 calendar rows and 2 milestone rows, lines go under rows 8, 10, 12
			// and so on. The last image row is left out because the outer frame already borders
			// it.
			for (var y = chartAreaTop; y < icond._ImageExcelRowCount; y += 2)
			{
				helper.SetLine("A" + y.ToString() + ":" + ToColumnString(icond._ImageColumnCount) + y.ToString(), LineIndex.xlEdgeBottom, LineStyle.xlContinuous, LineWeight.xlHairline, LineColor.xlColorIndexAutomatic);
			}
		}

		//縦線を引く
		private void DrawVerticalLine()
		{
			//グループ名称の右に縦線
			helper.SetLine(ToColumnString(icond._GroupNameArea_ExcelCell.Right - 1) + "1:" + ToColumnString(icond._GroupNameArea_ExcelCell.Right - 1) + icond._ImageExcelRowCount.ToString(), LineIndex.xlEdgeRight, LineStyle.xlContinuous, LineWeight.xlThin, LineColor.xlColorIndexAutomatic);

			//バーチャートに縦線
			helper.SetLine(ToColumnString(icond._BarchartArea_ExcelCell.Right - 1) + "1:" + ToColumnString(icond._BarchartArea_ExcelCell.Right - 1) + icond._ImageExcelRowCount.ToString(), LineIndex.xlEdgeRight, LineStyle.xlContinuous, LineWeight.xlThin, LineColor.xlColorIndexAutomatic);
		}

		//左上と右上の項目作成
		private void CreateRemarksAreas()
		{
			// The plan/result labels and the left titles are written first, then the group
			// numbers, then the note title.
			WriteString();
			CreateLeftUpperTitleArea();

			WriteNumber();

			CreateRightUpperTitleArea();
		}

		//予定と実績部分の作成
		private void WriteString()
		{
			// Only this layout shows two rows per group. Together with the loop's own increment,
			// the y++ inside the loop moves two rows per pass, writing "予定" on the first row of
			// each pair and "実績" on the second.
			if (BarLayout.InitialPlanAndProgressWithLatestPlan == icond.Barlayout)
			{
				for (var y = icond._BarchartArea_ExcelCell.Top; y < icond._BarchartArea_ExcelCell.Bottom; y++)
				{
					helper.SetValue2(ToColumnString(icond._BarchartArea_ExcelCell.Left - 1) + y.ToString(), "予定");
					helper.SetFontSize(ToColumnString(icond._BarchartArea_ExcelCell.Left - 1) + y.ToString(), 10);
					y++;
					helper.SetValue2(ToColumnString(icond._BarchartArea_ExcelCell.Left - 1) + y.ToString(), "実績");
					helper.SetFontSize(ToColumnString(icond._BarchartArea_ExcelCell.Left - 1) + y.ToString(), 10);
				}
				helper.SetLine(ToColumnString(icond._BarchartArea_ExcelCell.Left - 1) + "1:" + ToColumnString(icond._BarchartArea_ExcelCell.Left - 1) + icond._ImageExcelRowCount, LineIndex.xlEdgeLeft, LineStyle.xlContinuous, LineWeight.xlThin, LineColor.xlColorIndexAutomatic);
			}
		}

		//左上の「No.」「項目」の作成
		//グループ名称とバーチャートが重なる部分に「No」「項目」の文字を作成する
		private void CreateLeftUpperTitleArea()
		{
			// Bottom is exclusive, so Bottom - 1 is the last calendar row. The title cells are
			// merged from row 1 down to it.
			var y = (icond._CalendarArea_ExcelCell.Bottom - 1);

			// No.部分セルの結合と作成
			var mergeNoStr = ToColumnString(icond._GroupNameArea_ExcelCell.Left) + "1:" + ToColumnString(icond._GroupNameArea_ExcelCell.Left) + y.ToString();
			helper.MergeCells(mergeNoStr);
			helper.SetValue2(mergeNoStr, "No.");
			helper.SetValuePosition(mergeNoStr, ValuePosition.xlCenter, ValuePosition.xlCenter);


			// y is reused here for the full image height, so the right border of the No. column
			// runs from row 1 to the last image row.
			y = icond._ImageExcelRowCount;
			helper.SetLine(ToColumnString(icond._GroupNameArea_ExcelCell.Left) + "1:" + ToColumnString(icond._GroupNameArea_ExcelCell.Left) + y.ToString(), LineIndex.xlEdgeRight, LineStyle.xlContinuous, LineWeight.xlThin, LineColor.xlColorIndexAutomatic);


			// 項目名称部分セルの結合と作成
			y = (icond._CalendarArea_ExcelCell.Bottom - 1);
			// The item title spans from the column after No. to Right - 2. The last group-area
			// column, Right - 1, is left outside the merge.
			var mergeStr = ToColumnString(icond._GroupNameArea_ExcelCell.Left + 1) + "1:" + ToColumnString(icond._GroupNameArea_ExcelCell.Right - 2) + y.ToString();
			helper.MergeCells(mergeStr);
			helper.SetValue2(mergeStr, "項目");
			helper.SetValuePosition(mergeStr, ValuePosition.xlCenter, ValuePosition.xlCenter);

			// "X:X" addresses whole columns, so the centering applies to every row of the number
			// column and of the last group-area column.
			helper.SetValuePosition(ToColumnString(icond._GroupNameArea_ExcelCell.Left) + ":" + ToColumnString(icond._GroupNameArea_ExcelCell.Left), ValuePosition.xlCenter, ValuePosition.xlCenter);
			helper.SetValuePosition((ToColumnString(icond._GroupNameArea_ExcelCell.Right - 1) + ":" + ToColumnString(icond._GroupNameArea_ExcelCell.Right - 1)), ValuePosition.xlCenter, ValuePosition.xlCenter);
		}

		//グループ名称の前にNo(1〜順番)をつける
		private void WriteNumber()
		{
			// Numbering starts at 1 in the milestone area and continues through the bar chart
			// rows, one number for every two rows. For example, milestone rows 5 to 8 (Bottom 9)
			// get 1 and 2 on rows 5 and 7, and the first bar chart row gets 3. The y + 2 <= Bottom
			// test numbers only complete row pairs.
			var no = 1;
			var milestone = icond._MilestoneArea_ExcelCell;
			for (var y = milestone.Top; y + 2 <= milestone.Bottom; y += 2)
			{
				helper.MergeCells(ToColumnString(icond._GroupNameArea_ExcelCell.Left) + y.ToString());
				helper.SetValue2(ToColumnString(icond._GroupNameArea_ExcelCell.Left) + y.ToString(), no.ToString());
				no++;
			}

			var barchart = icond._BarchartArea_ExcelCell;
			for (var y = barchart.Top; y < barchart.Bottom; y += 2)
			{
				helper.MergeCells(ToColumnString(icond._GroupNameArea_ExcelCell.Left) + y.ToString());
				helper.SetValue2(ToColumnString(icond._GroupNameArea_ExcelCell.Left) + y.ToString(), no.ToString());
				no++;
			}
		}

		//右上の「備考」の作成
		private void CreateRightUpperTitleArea()
		{
			// The note title is merged over the first note column from row 1 to the last calendar
			// row, matching the height of the left titles.
			var calendarY = (icond._CalendarArea_ExcelCell.Bottom - 1);
			helper.MergeCells(ToColumnString(icond._NoteArea_ExcelCell.Left) + "1:" + ToColumnString(icond._NoteArea_ExcelCell.Left) + calendarY.ToString());
			helper.SetValue2(ToColumnString(icond._NoteArea_ExcelCell.Left) + "1:" + ToColumnString(icond._NoteArea_ExcelCell.Left) + calendarY.ToString(), "備考");
			helper.SetValuePosition(ToColumnString(icond._NoteArea_ExcelCell.Left) + "1:" + ToColumnString(icond._NoteArea_ExcelCell.Left) + calendarY.ToString(), ValuePosition.xlCenter, ValuePosition.xlCenter);
		}

		//カラムのインデックスを文字列化する。
		private static string ToColumnString(int column)
		{
			// Every range string in this class goes through this one conversion, so icond's column
			// indexes must use the numbering that IndexToColumnString expects.
			return CExcelBarchart.IndexToColumnString(column);
		}
	}
}
