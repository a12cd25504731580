/*
 * Draws the fixed background of a bar chart on an Excel sheet through the helper: calendar header
 * rows, the outer frame and grid lines, then the title, number and label cells. Every cell
 * position comes from the shared INTERNAL_CONDITION object: area rectangles, row and column
 * counts, the date range and the output unit. Row 1 holds years, row 2 months, row 3 days or week
 * starts, and row 4 weekdays (day unit only). The column just left of the bar chart area serves as
 * the heading column for those rows. All ranges are A1 strings built through ToColumnString, so
 * the column indices must be valid for that conversion.
 */
using System;
using System.Linq;
using ExcelInterop = Microsoft.Office.Interop.Excel;

namespace ZalriTra.ExcelBarChart
{
    /// <summary>
    /// 背景の作成に関するクラス
    /// </summary>
    class FrameCreator
    {
        /// <summary>
        /// エクセルヘルパー
        /// </summary>
        readonly ExcelHelper helper;

        /// <summary>
        /// 条件
        /// </summary>
        readonly INTERNAL_CONDITION icond;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="helper"></param>
        /// <param name="icond"></param>
        public FrameCreator(ExcelHelper helper, INTERNAL_CONDITION icond)
        {

            this.helper = helper;
            this.icond = icond;
        }

        /// <summary>
        /// 背景を作成する
        /// </summary>
        internal void CreateBackground()
        {
            // The calendar is drawn first, then the frame and grid lines, then the title and
            // number cells. Later SetLine calls on overlapping ranges are applied after the
            // calendar's own borders.
            CreateCalendarArea();
            DrawLines();
            CreateRemarksAreas();
        }

        /// <summary>
        /// カレンダエリアを作成する
        /// </summary>
        private void CreateCalendarArea()
        {
            // Right is used as an exclusive bound: the last calendar column is constColTo - 1, and
            // the heading column is constColFrom - 1.
            int constColFrom = icond._BarchartArea_ExcelCell.Left;
            int constColTo = icond._BarchartArea_ExcelCell.Right;
            // Day builds rows 1–4 and Month builds rows 1–2. Any other unit builds rows 1–3
            // through the week variant.
            if (icond._outputUnit == UserCondition.OutputUnitValue.Day)
            {
                CreateYearMonthDay(constColFrom, constColTo, icond._outputUnit);
            }
            else if (icond._outputUnit == UserCondition.OutputUnitValue.Month)
            {
                CreateYearMonth(constColFrom, constColTo, icond._outputUnit);
            }
            else
            {
                CreateYearMonthWeek(constColFrom, constColTo, icond._outputUnit);
            }
        }

        /// <summary>
        /// 年・月・日・曜日が表示されるカレンダーエリアを作成する
        /// </summary>
        /// <param name="constColFrom"></param>
        /// <param name="constColTo"></param>
        /// <param name="indicateLine"></param>
        private void CreateYearMonthDay(int constColFrom, int constColTo,
            UserCondition.OutputUnitValue indicateLine)
        {
            // The day row goes first. CreateMonthLine and CreateYearLine then draw month and year
            // separators down to the last image row, over the hairlines already drawn.
            CreateWeekAndDayLine(constColFrom, constColTo);
            CreateMonthLine(constColFrom, constColTo, indicateLine);
            CreateYearLine(constColFrom, constColTo, indicateLine);
            // Closes the heading column on its left across rows 1–4, the rows this unit fills.
            helper.SetLine(
                ToColumnString(constColFrom - 1) + "1:" + ToColumnString(constColFrom - 1) + "4",
                ExcelInterop.XlBordersIndex.xlEdgeLeft,
                ExcelInterop.XlLineStyle.xlContinuous,
                ExcelInterop.XlBorderWeight.xlThin,
                ExcelInterop.XlColorIndex.xlColorIndexAutomatic);
        }

        /// <summary>
        /// 年・月が表示されるカレンダーエリアを作成する
        /// </summary>
        /// <param name="constColFrom"></param>
        /// <param name="constColTo"></param>
        /// <param name="indicateLine"></param>
        private void CreateYearMonth(int constColFrom, int constColTo,
            UserCondition.OutputUnitValue indicateLine)
        {
            // With one column per month there is no day row, so the heading column's left edge
            // only spans rows 1–2.
            CreateMonthLine(constColFrom, constColTo, indicateLine);
            CreateYearLine(constColFrom, constColTo, indicateLine);
            helper.SetLine(
                ToColumnString(constColFrom - 1) + "1:" + ToColumnString(constColFrom - 1) + "2",
                ExcelInterop.XlBordersIndex.xlEdgeLeft,
                ExcelInterop.XlLineStyle.xlContinuous,
                ExcelInterop.XlBorderWeight.xlThin,
                ExcelInterop.XlColorIndex.xlColorIndexAutomatic);
        }

        /// <summary>
        /// 年・月・週が表示されるカレンダーエリアを作成する
        /// </summary>
        /// <param name="constColFrom"></param>
        /// <param name="constColTo"></param>
        /// <param name="indicateLine"></param>
        private void CreateYearMonthWeek(int constColFrom, int constColTo,
            UserCondition.OutputUnitValue indicateLine)
        {
            // The week row fills row 3, so the heading column's left edge spans rows 1–3.
            CreateWeekLine(constColFrom, constColTo);
            CreateMonthLine(constColFrom, constColTo, indicateLine);
            CreateYearLine(constColFrom, constColTo, indicateLine);
            helper.SetLine(
                ToColumnString(constColFrom - 1) + "1:" + ToColumnString(constColFrom - 1) + "3",
                ExcelInterop.XlBordersIndex.xlEdgeLeft,
                ExcelInterop.XlLineStyle.xlContinuous,
                ExcelInterop.XlBorderWeight.xlThin,
                ExcelInterop.XlColorIndex.xlColorIndexAutomatic);
        }

        /// <summary>
        /// 日カレンダを描く
        /// </summary>
        /// <param name="constColFrom"></param>
        /// <param name="constColTo"></param>
        private void CreateWeekAndDayLine(int constColFrom, int constColTo)
        {
            // This calendar decides which day columns get the background fill in the loop below.
            KZCalendar.COneCalendar cal = icond.GetBackgroundCalendar();

            DateTime sday = icond.DateFrom;
            // Each of the icond.Days days takes one column, starting at constColFrom. For example,
            // DateFrom on the 20th with constColFrom 10 puts day 20 in column 10 and day 21 in
            // column 11.
            for (int i = 0; i < icond.Days; i++)
            {
                int localCol = constColFrom + i;
                helper.SetValue2(ToColumnString(localCol) + "3", sday.Day.ToString());
                helper.SetValuePosition(ToColumnString(localCol) + "3", ExcelInterop.XlHAlign.xlHAlignCenter, ExcelInterop.XlVAlign.xlVAlignCenter);
                helper.SetValuePosition(ToColumnString(localCol) + "4", ExcelInterop.XlHAlign.xlHAlignCenter, ExcelInterop.XlVAlign.xlVAlignCenter);
                helper.SetValue2(ToColumnString(localCol) + "4", GetWeekString(sday));
                DateTime eday = sday.AddDays(1);
                // When the calendar's TimeMinusTime gives zero from this day's start to the next
                // day's start, the whole column is filled, from row 3 down to the last image row.
                if (cal.TimeMinusTime(eday.Ticks, sday.Ticks) == 0)
                {
                    // The number 38 is passed straight to SetBackColor as the fill colour.
                    helper.SetBackColor(ToColumnString(localCol) + "3:" + ToColumnString(localCol) + icond._ImageExcelRowCount.ToString(), 38);
                }
                sday = eday;
            }
            //日の区切り線
            if (constColFrom != constColTo - 1)
            {
                // The check skips the inside-vertical hairlines when the calendar area is a single
                // column wide.
                helper.SetLine(
                    ToColumnString(constColFrom) + "3:" + ToColumnString(constColTo - 1) + icond._ImageExcelRowCount.ToString(),
                    ExcelInterop.XlBordersIndex.xlInsideVertical,
                    ExcelInterop.XlLineStyle.xlContinuous,
                    ExcelInterop.XlBorderWeight.xlHairline,
                    ExcelInterop.XlColorIndex.xlColorIndexAutomatic);
            }
            //日欄の下線
            helper.SetLine(
                ToColumnString(constColFrom - 1) + "3:" + ToColumnString(constColTo - 1) + "3",
                ExcelInterop.XlBordersIndex.xlEdgeBottom,
                ExcelInterop.XlLineStyle.xlContinuous,
                ExcelInterop.XlBorderWeight.xlHairline,
                ExcelInterop.XlColorIndex.xlColorIndexAutomatic);
            //日欄の見出し
            helper.SetValue2(ToColumnString(constColFrom - 1) + "3:" + ToColumnString(constColFrom - 1) + "3", Properties.Resources.LANG_MSG_DATE);
            //曜日欄の見出し
            helper.SetValue2(ToColumnString(constColFrom - 1) + "4:" + ToColumnString(constColFrom - 1) + "4", Properties.Resources.LANG_MSG_DAY);
        }

        /// <summary>
        /// 曜日文字列を返す
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private static string GetWeekString(DateTime d)
        {
            // Every defined DayOfWeek value returns a resource string. The throw below is only
            // reached for an undefined enum value.
            switch (d.DayOfWeek)
            {
                case DayOfWeek.Sunday: return Properties.Resources.LANG_MSG_SUNDAY;
                case DayOfWeek.Monday: return Properties.Resources.LANG_MSG_MONDAY;
                case DayOfWeek.Tuesday: return Properties.Resources.LANG_MSG_TUESDAY;
                case DayOfWeek.Wednesday: return Properties.Resources.LANG_MSG_WEDNESDAY;
                case DayOfWeek.Thursday: return Properties.Resources.LANG_MSG_THURSDAY;
                case DayOfWeek.Friday: return Properties.Resources.LANG_MSG_FRYDAY;
                case DayOfWeek.Saturday: return Properties.Resources.LANG_MSG_SATURDAY;
            }
            throw new ArgumentException();
        }

        /// <summary>
        /// 月カレンダを描く
        /// </summary>
        /// <param name="constColFrom"></param>
        /// <param name="constColTo"></param>
        /// <param name="indicateLine">出力単位（日、月または週）</param>
        private void CreateMonthLine(int constColFrom, int constColTo, UserCondition.OutputUnitValue indicateLine)
        {
            // startYearMonthDay drives the day and month units and always points at the 1st of the
            // month being labelled. iDateInLoop drives the week unit and is advanced by
            // DrawMonthLineForWeek.
            DateTime startYearMonthDay = new DateTime(icond.DateFrom.Year, icond.DateFrom.Month, 1);
            DateTime iDateInLoop = new DateTime(icond.DateFrom.Year, icond.DateFrom.Month, icond.DateFrom.Day);
            // localDstCol is the first column of the next block to label, and the loop ends once
            // it reaches constColTo.
            int localDstCol = constColFrom;

            // For the week unit, localFromCol is the running end column passed by ref. For the day
            // unit, it is overwritten in each pass.
            int localFromCol = (indicateLine == UserCondition.OutputUnitValue.Week) ? constColFrom : 0;
            while (localDstCol < constColTo)
            {
                if (indicateLine == UserCondition.OutputUnitValue.Day)
                {
                    // DateTimeToColumn of the next month's 1st gives the column after this month's
                    // block. If that returns 22 with localDstCol 10, columns 10–21 are merged in
                    // row 2.
                    localFromCol = icond.DateTimeToColumn(startYearMonthDay.AddMonths(1));
                    // Math.Min clips the last month at the area's final column when the range ends
                    // mid-month.
                    string dstCell = ToColumnString(localDstCol) + "2:" + ToColumnString(Math.Min(localFromCol - 1, constColTo - 1)) + "2";
                    helper.MergeCells(dstCell);
                    helper.SetValue2(dstCell, GetMonthString(startYearMonthDay));
                    startYearMonthDay = startYearMonthDay.AddMonths(1);
                    localDstCol = localFromCol;
                }
                else if (indicateLine == UserCondition.OutputUnitValue.Month)
                {
                    // The month unit uses one unmerged column per month and steps localDstCol by
                    // one.
                    int colDst = localDstCol;
                    helper.SetValue2(ToColumnString(colDst) + "2", GetMonthString(startYearMonthDay));
                    helper.SetValuePosition(ToColumnString(colDst) + "2", ExcelInterop.XlHAlign.xlHAlignCenter, ExcelInterop.XlVAlign.xlVAlignCenter);

                    //日の区切り線
                    if (constColFrom != constColTo - 1)
                    {
                        helper.SetLine(
                            ToColumnString(constColFrom) + "3:" + ToColumnString(constColTo - 1) + icond._ImageExcelRowCount.ToString(),
                            ExcelInterop.XlBordersIndex.xlInsideVertical,
                            ExcelInterop.XlLineStyle.xlContinuous,
                            ExcelInterop.XlBorderWeight.xlHairline,
                            ExcelInterop.XlColorIndex.xlColorIndexAutomatic);
                    }
                    startYearMonthDay = startYearMonthDay.AddMonths(1);
                    localDstCol++;
                }
                else
                {
                    // The helper sets localFromCol to this month's last column and iDateInLoop to
                    // the Sunday that starts the next block. The increment then makes the next
                    // column the next start.
                    DrawMonthLineForWeek(localDstCol, constColTo, ref localFromCol, ref iDateInLoop);
                    localFromCol++;
                    localDstCol = localFromCol;
                }

                //月の区切り線
                if (localDstCol < constColTo && indicateLine != UserCondition.OutputUnitValue.Week)
                {
                    // A thin left edge at the start of each new block separates months down to the
                    // last image row. The week unit draws no such line.
                    helper.SetLine(
                        ToColumnString(localDstCol) + "2:" + ToColumnString(localDstCol) + icond._ImageExcelRowCount.ToString(),
                        ExcelInterop.XlBordersIndex.xlEdgeLeft,
                        ExcelInterop.XlLineStyle.xlContinuous,
                        ExcelInterop.XlBorderWeight.xlThin,
                        ExcelInterop.XlColorIndex.xlColorIndexAutomatic);
                }
            }
            //月欄の下線
            helper.SetLine(
                ToColumnString(constColFrom - 1) + "2:" + ToColumnString(constColTo - 1) + "2",
                ExcelInterop.XlBordersIndex.xlEdgeBottom,
                ExcelInterop.XlLineStyle.xlContinuous,
                ExcelInterop.XlBorderWeight.xlThin,
                ExcelInterop.XlColorIndex.xlColorIndexAutomatic);
            //月欄の見出し
            helper.SetValue2(ToColumnString(constColFrom - 1) + "2:" + ToColumnString(constColFrom - 1) + "2",
                Properties.Resources.LANG_MSG_MONTH);
        }

        /// <summary>
        /// Labels one month block for the week unit, where each column is a Sunday-to-Saturday
        /// week. colDst moves from the block's start to its last column, and startYearMonthDay
        /// moves to the Sunday after the week that holds the month's last day.
        /// </summary>
        private void DrawMonthLineForWeek(int colFrom, int constColTo, ref int colDst, ref DateTime startYearMonthDay)
        {
            // DayOfWeek counts Sunday as 0, so this steps back to the Sunday of the week. The
            // month labelled is the month of that Sunday, which can be the previous month.
            startYearMonthDay = startYearMonthDay.AddDays(0 - (int)startYearMonthDay.DayOfWeek);

            // days is the length of the Sunday's month, and eom is that month's last day.
            int days = DateTime.DaysInMonth(startYearMonthDay.Year, startYearMonthDay.Month);
            DateTime eom = new DateTime(startYearMonthDay.Year, startYearMonthDay.Month, days);
            // ft is the Saturday that ends the week holding eom. It equals eom or falls on day 1–6
            // of the next month.
            DateTime ft = eom.AddDays(6 - (int)eom.DayOfWeek);
            // When the month ends on a Saturday, ft.Day equals days. Otherwise the days of the
            // next month up to ft are added.
            int total = (days == ft.Day) ? days : days + ft.Day;
            // The result counts the days from the Sunday to ft inclusive. For 20 Jan 2025 the
            // Sunday is 19 Jan, eom 31 Jan is a Friday, and ft is 1 Feb, so total = 31 + 1 − 18 =
            // 14 days, or two weeks.
            total -= startYearMonthDay.Day - 1;

            // Two weeks add one to colDst, so the block covers colFrom and colFrom + 1 and colDst
            // ends on its last column.
            colDst += (total / 7) - 1;

            // The merged range is clipped to the area's final column, the same way as the day
            // unit.
            string dstCell = ToColumnString(colFrom) + "2:" + ToColumnString(Math.Min(colDst, constColTo - 1)) + "2";
            helper.MergeCells(dstCell);
            helper.SetValue2(dstCell, GetMonthString(startYearMonthDay));
            // Moves to the next block's Sunday. In the example, 19 Jan + 14 days = 2 Feb 2025.
            // That block then gives 28 + 1 − 1 = 28 days, four columns.
            startYearMonthDay = startYearMonthDay.AddDays(total);
        }

        /// <summary>
        /// 月の文字列を返す
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private static string GetMonthString(DateTime d)
        {
            // d.Month is always 1–12 for a DateTime, so the throw below is only reached if the
            // switch is changed.
            switch (d.Month)
            {
                case 1: return Properties.Resources.LANG_TEXT_JANUARY;
                case 2: return Properties.Resources.LANG_TEXT_FEBRUARY;
                case 3: return Properties.Resources.LANG_TEXT_MARCH;
                case 4: return Properties.Resources.LANG_TEXT_APRIL;
                case 5: return Properties.Resources.LANG_TEXT_MAY;
                case 6: return Properties.Resources.LANG_TEXT_JUNE;
                case 7: return Properties.Resources.LANG_TEXT_JULY;
                case 8: return Properties.Resources.LANG_TEXT_AUGUST;
                case 9: return Properties.Resources.LANG_TEXT_SEPTEMBER;
                case 10: return Properties.Resources.LANG_TEXT_OCTOBER;
                case 11: return Properties.Resources.LANG_TEXT_NOVEMBER;
                case 12: return Properties.Resources.LANG_TEXT_DECEMBER;
            }
            throw new ArgumentException();
        }

        /// <summary>
        /// 年カレンダを描く
        /// </summary>
        /// <param name="constColFrom"></param>
        /// <param name="constColTo"></param>
        /// <param name="indicateLine">出力単位（日、月または週）</param>
        private void CreateYearLine(int constColFrom, int constColTo, UserCondition.OutputUnitValue indicateLine)
        {
            // localYear is the year being labelled and localCol the first column of its block.
            // Both advance until localCol reaches constColTo.
            int localYear = icond.DateFrom.Year;
            int localCol = constColFrom;
            DateTime startYearMonthDay = new DateTime(icond.DateFrom.Year, icond.DateFrom.Month, 1);
            DateTime iDateInLoop = new DateTime(icond.DateFrom.Year, icond.DateFrom.Month, icond.DateFrom.Day);
            // Seeds the end column for the month and week units. The day unit ignores it and
            // recomputes from DateTimeToColumn in each pass.
            int localColumn1 = SetFirstCellPositionNextYear(indicateLine, constColFrom, startYearMonthDay.Month);

            while (localCol < constColTo)
            {
                if (indicateLine == UserCondition.OutputUnitValue.Day)
                {
                    // The column of 1 January of the next year closes this year's block. It is
                    // clipped below to the area's last column.
                    localColumn1 = icond.DateTimeToColumn(new DateTime(localYear + 1, 1, 1));
                    string dstCell = ToColumnString(localCol) + "1:" + ToColumnString(Math.Min(localColumn1 - 1, constColTo - 1)) + "1";
                    helper.MergeCells(dstCell);
                    helper.SetValue2(dstCell, localYear.ToString() + Properties.Resources.LANG_TEXT_YEAR);
                    localYear++;
                    localCol = localColumn1;
                }
                else if (indicateLine == UserCondition.OutputUnitValue.Month)
                {
                    // For the month unit, localColumn1 is the first column of the next January, so
                    // the merge runs up to the column before it.
                    DrawYearLine(localCol, constColTo, localColumn1, localYear);
                    localYear++;
                    localCol = localColumn1;
                    // Every year after the first is exactly 12 month columns wide.
                    localColumn1 += 12;
                }
                else
                {
                    // The same scheme as the week months: the helper sets localColumn1 to this
                    // year's last week column and advances iDateInLoop. The increment gives the
                    // next year's first column.
                    DrawYearLineForWeek(localCol, constColTo, ref localColumn1, ref iDateInLoop);
                    localColumn1++;
                    localCol = localColumn1;
                }

                //年の区切り線
                if (localCol < constColTo && indicateLine != UserCondition.OutputUnitValue.Week)
                {
                    // Year separators run from row 1 down to the last image row, so they cross the
                    // month and day rows below. The week unit gets none.
                    helper.SetLine(
                        ToColumnString(localCol) + "1:" + ToColumnString(localCol) + icond._ImageExcelRowCount.ToString(),
                        ExcelInterop.XlBordersIndex.xlEdgeLeft,
                        ExcelInterop.XlLineStyle.xlContinuous,
                        ExcelInterop.XlBorderWeight.xlThin,
                        ExcelInterop.XlColorIndex.xlColorIndexAutomatic);
                }
            }
            //年欄の下線
            helper.SetLine(
                ToColumnString(constColFrom - 1) + "1:" + ToColumnString(constColTo - 1) + "1",
                ExcelInterop.XlBordersIndex.xlEdgeBottom,
                ExcelInterop.XlLineStyle.xlContinuous,
                ExcelInterop.XlBorderWeight.xlThin,
                ExcelInterop.XlColorIndex.xlColorIndexAutomatic);
            //年欄の見出し
            helper.SetValue2(ToColumnString(constColFrom - 1) + "1:" + ToColumnString(constColFrom - 1) + "1", Properties.Resources.LANG_MSG_YEAR);
        }

        /// <summary>
        /// Labels one year block for the week unit and advances startYearMonthDay to the Sunday
        /// after the week that holds 31 December.
        /// </summary>
        private void DrawYearLineForWeek(int colFrom, int constColTo, ref int colDst, ref DateTime startYearMonthDay)
        {
            // Steps back to the week's Sunday. The year labelled is the year of that Sunday.
            startYearMonthDay = startYearMonthDay.AddDays(0 - (int)startYearMonthDay.DayOfWeek);

            DateTime eoy = new DateTime(startYearMonthDay.Year, 12, 31);
            DateTime ft = eoy.AddDays(6 - (int)eoy.DayOfWeek);

            // ft is 31 Dec when it is a Saturday. Otherwise it is 1–6 January, whose DayOfYear
            // cannot equal 365 or 366, and ft.Day days are added. From Sunday 1 Dec 2024 (day
            // 336), 31 Dec is a Tuesday and ft is 4 Jan, so total = 366 + 4 − 335 = 35.
            int total = (eoy.DayOfYear == ft.DayOfYear) ? eoy.DayOfYear : eoy.DayOfYear + ft.Day;
            total -= startYearMonthDay.DayOfYear - 1;

            // 35 days is five weeks, so colDst moves four columns to the block's last column.
            colDst += (total / 7) - 1;

            string dstCell = ToColumnString(colFrom) + "1:" + ToColumnString(Math.Min(colDst, constColTo - 1)) + "1";
            helper.MergeCells(dstCell);
            helper.SetValue2(dstCell, startYearMonthDay.Year.ToString() + Properties.Resources.LANG_TEXT_YEAR);
            // In the example the next block starts on 5 Jan 2025, a Sunday.
            startYearMonthDay = startYearMonthDay.AddDays(total);
        }

        /// <summary>
        /// Unlike the week helpers, colDst here is exclusive: the merge ends one column before it,
        /// clipped to the area.
        /// </summary>
        private void DrawYearLine(int colFrom, int constColTo, int colDst, int year)
        {
            string dstCell = ToColumnString(colFrom) + "1:" + ToColumnString(Math.Min(colDst - 1, constColTo - 1)) + "1";
            helper.MergeCells(dstCell);
            helper.SetValue2(dstCell, year.ToString() + Properties.Resources.LANG_TEXT_YEAR);
        }

        /// <summary>
        /// The returned column is the exclusive end for the month unit but the start for the week
        /// unit, which DrawYearLineForWeek then moves to the block's last column.
        /// </summary>
        private int SetFirstCellPositionNextYear(UserCondition.OutputUnitValue indicateLine, int constColFrom, int month)
        {
            switch (indicateLine)
            {
                case UserCondition.OutputUnitValue.Month:
                    // For month 10 with constColFrom 10, this returns 13, so columns 10, 11 and 12
                    // hold October to December.
                    return constColFrom + (12 - month) + 1;
                case UserCondition.OutputUnitValue.Week:
                    // Week blocks are measured from the first calendar column, so the seed is the
                    // start itself.
                    return constColFrom;

                default:
                    // The day unit ignores this value.
                    return 0;
            }
        }

        /// <summary>
        /// 週カレンダを描く
        /// </summary>
        /// <param name="constColFrom"></param>
        /// <param name="constColTo"></param>
        private void CreateWeekLine(int constColFrom, int constColTo)
        {
            // Needs icond.WeekDays to hold at least icond.Weeks dates. Each column shows the
            // day-of-month of its week's entry.
            for (int i = 0; i < icond.Weeks; i++)
            {
                int localCol = constColFrom + i;
                // Only the day number is written. The month and year rows give it context.
                helper.SetValue2(ToColumnString(localCol) + "3", icond.WeekDays[i].Day.ToString());
                helper.SetValuePosition(ToColumnString(localCol) + "3", ExcelInterop.XlHAlign.xlHAlignCenter, ExcelInterop.XlVAlign.xlVAlignCenter);
            }
            //日の区切り線
            if (constColFrom != constColTo - 1)
            {
                helper.SetLine(
                    ToColumnString(constColFrom) + "3:" + ToColumnString(constColTo - 1) + icond._ImageExcelRowCount.ToString(),
                    ExcelInterop.XlBordersIndex.xlInsideVertical,
                    ExcelInterop.XlLineStyle.xlContinuous,
                    ExcelInterop.XlBorderWeight.xlHairline,
                    ExcelInterop.XlColorIndex.xlColorIndexAutomatic);
            }
            //日欄の下線
            helper.SetLine(
                ToColumnString(constColFrom - 1) + "3:" + ToColumnString(constColTo - 1) + "3",
                ExcelInterop.XlBordersIndex.xlEdgeBottom,
                ExcelInterop.XlLineStyle.xlContinuous,
                ExcelInterop.XlBorderWeight.xlHairline,
                ExcelInterop.XlColorIndex.xlColorIndexAutomatic);
            //日欄の見出し
            helper.SetValue2(ToColumnString(constColFrom - 1) + "3:" + ToColumnString(constColFrom - 1) + "3",
                Properties.Resources.LANG_MSG_WEEK);
        }

        /// <summary>
        /// The frame goes first, then the horizontal and vertical lines, all over the full image
        /// size.
        /// </summary>
        private void DrawLines()
        {
            DrawFrameLine();
            DrawHorizontalLine();
            DrawVerticalLine();
        }

        /// <summary>
        /// 線を描く
        /// </summary>
        private void DrawFrameLine()
        {
            // The range spans from A1 to the last image column and row. Its four edges form the
            // outer box.
            string line2 = "A1:" + ToColumnString(icond._ImageColumnCount) + icond._ImageExcelRowCount.ToString();
            helper.SetLine(
                line2,
                ExcelInterop.XlBordersIndex.xlEdgeLeft,
                ExcelInterop.XlLineStyle.xlContinuous,
                ExcelInterop.XlBorderWeight.xlThin,
                ExcelInterop.XlColorIndex.xlColorIndexAutomatic);
            helper.SetLine(
                line2,
                ExcelInterop.XlBordersIndex.xlEdgeBottom,
                ExcelInterop.XlLineStyle.xlContinuous,
                ExcelInterop.XlBorderWeight.xlThin,
                ExcelInterop.XlColorIndex.xlColorIndexAutomatic);
            helper.SetLine(
                line2,
                ExcelInterop.XlBordersIndex.xlEdgeRight,
                ExcelInterop.XlLineStyle.xlContinuous,
                ExcelInterop.XlBorderWeight.xlThin,
                ExcelInterop.XlColorIndex.xlColorIndexAutomatic);
            helper.SetLine(
                line2,
                ExcelInterop.XlBordersIndex.xlEdgeTop,
                ExcelInterop.XlLineStyle.xlContinuous,
                ExcelInterop.XlBorderWeight.xlThin,
                ExcelInterop.XlColorIndex.xlColorIndexAutomatic);
        }

        /// <summary>
        /// 線を描く
        /// </summary>
        private void DrawHorizontalLine()
        {
            // A thin line under the calendar rows separates them from the milestone rows below.
            int line1 = icond._CalendarArea_ExcelRowCount;
            helper.SetLine(
                "A" + line1.ToString() + ":" + ToColumnString(icond._ImageColumnCount) + line1.ToString(),
                ExcelInterop.XlBordersIndex.xlEdgeBottom,
                ExcelInterop.XlLineStyle.xlContinuous,
                ExcelInterop.XlBorderWeight.xlThin,
                ExcelInterop.XlColorIndex.xlColorIndexAutomatic);
            // A second thin line closes the milestone rows.
            line1 = icond._CalendarArea_ExcelRowCount + icond._MilestoneArea_ExcelRowCount;
            helper.SetLine(
                "A" + line1.ToString() + ":" + ToColumnString(icond._ImageColumnCount) + line1.ToString(),
                ExcelInterop.XlBordersIndex.xlEdgeBottom,
                ExcelInterop.XlLineStyle.xlContinuous,
                ExcelInterop.XlBorderWeight.xlThin,
                ExcelInterop.XlColorIndex.xlColorIndexAutomatic);

            // Below that, a hairline goes under every second row, so each item takes two rows.
            // With four calendar rows and four milestone rows, hairlines fall under rows 10, 12
            // and so on, while the row stays below _ImageExcelRowCount.
            line1 = icond._CalendarArea_ExcelRowCount + icond._MilestoneArea_ExcelRowCount + 2;
            // The loop stops before the last image row, whose bottom edge is already drawn by
            // DrawFrameLine.
            for (; line1 < icond._ImageExcelRowCount; line1 += 2)
            {
                helper.SetLine(
                    "A" + line1.ToString() + ":" + ToColumnString(icond._ImageColumnCount) + line1.ToString(),
                    ExcelInterop.XlBordersIndex.xlEdgeBottom,
                    ExcelInterop.XlLineStyle.xlContinuous,
                    ExcelInterop.XlBorderWeight.xlHairline,
                    ExcelInterop.XlColorIndex.xlColorIndexAutomatic);
            }
        }

        /// <summary>
        /// 線を描く
        /// </summary>
        private void DrawVerticalLine()
        {
            // Right is exclusive, so Right − 1 is the last column of the group name area. Its
            // right edge runs the full image height.
            helper.SetLine(
                ToColumnString(icond._GroupNameArea_ExcelCell.Right - 1) + "1:" + ToColumnString(icond._GroupNameArea_ExcelCell.Right - 1) + icond._ImageExcelRowCount.ToString(),
                ExcelInterop.XlBordersIndex.xlEdgeRight,
                ExcelInterop.XlLineStyle.xlContinuous,
                ExcelInterop.XlBorderWeight.xlThin,
                ExcelInterop.XlColorIndex.xlColorIndexAutomatic);
            // The same full-height line closes the bar chart area on the right.
            helper.SetLine(
                ToColumnString(icond._BarchartArea_ExcelCell.Right - 1) + "1:" + ToColumnString(icond._BarchartArea_ExcelCell.Right - 1) + icond._ImageExcelRowCount.ToString(),
                ExcelInterop.XlBordersIndex.xlEdgeRight,
                ExcelInterop.XlLineStyle.xlContinuous,
                ExcelInterop.XlBorderWeight.xlThin,
                ExcelInterop.XlColorIndex.xlColorIndexAutomatic);
        }

        /// <summary>
        /// The labels go first, then the left header, then the serial numbers, then the note
        /// header. The numbers use the same left column that the "No." header merges above them.
        /// </summary>
        private void CreateRemarksAreas()
        {
            WriteString();
            CreateLeftUpperTitleArea();
            WriteNumber();
            CreateRightUpperTitleArea();
        }

        /// <summary>
        /// Only the initial-plan-with-progress layout gets plan and actual labels. For other
        /// layouts this does nothing.
        /// </summary>
        private void WriteString()
        {
            //-- ExcelにPLAN,ACTUALを書く
            if (icond.Barlayout == BarLayout.InitialPlanAndProgressWithLatestPlan)
            {
                // line1 steps two rows per pass, one by the extra increment inside and one by the
                // loop, so each item's rows alternate plan and actual.
                int line1 = icond._BarchartArea_ExcelCell.Top;
                // This is the same heading column the calendar rows use for their captions, one
                // column left of the bar chart area.
                int col = icond._BarchartArea_ExcelCell.Left - 1;
                for (; line1 < icond._BarchartArea_ExcelCell.Bottom; line1++)
                {
                    helper.SetValue2(
                        ToColumnString(col) + line1.ToString(),
                        Properties.Resources.LANG_MSG_PLAN);
                    // The loop condition is only checked before the plan row. If the row span is
                    // odd, the last actual label lands on row Bottom.
                    line1++;
                    helper.SetValue2(
                        ToColumnString(col) + line1.ToString(),
                        Properties.Resources.LANG_MSG_ACTUAL);
                }
                // Gives the label column a left edge over the full image height.
                helper.SetLine(
                    ToColumnString(col) + "1:" + ToColumnString(col) + icond._ImageExcelRowCount.ToString(),
                    ExcelInterop.XlBordersIndex.xlEdgeLeft,
                    ExcelInterop.XlLineStyle.xlContinuous,
                    ExcelInterop.XlBorderWeight.xlThin,
                    ExcelInterop.XlColorIndex.xlColorIndexAutomatic);
            }
        }

        /// <summary>
        /// Fills the top-left header over the calendar rows: a "No." column, a merged item caption,
        /// and column-wide centring for the columns below.
        /// </summary>
        private void CreateLeftUpperTitleArea()
        {
            // The header covers rows 1 to Bottom − 1, which are the calendar rows, so Bottom is
            // exclusive here as well.
            int row2 = icond._CalendarArea_ExcelCell.Bottom - 1;
            // The first column of the group name area is merged over those rows to hold "No.".
            string cell = ToColumnString(icond._GroupNameArea_ExcelCell.Left) + "1:" + ToColumnString(icond._GroupNameArea_ExcelCell.Left) + row2.ToString();
            helper.MergeCells(cell);
            helper.SetValue2(cell, "No.");
            helper.SetValuePosition(cell, ExcelInterop.XlHAlign.xlHAlignCenter, ExcelInterop.XlVAlign.xlVAlignCenter);

            // The right edge of the number column runs down to the last image row, separating
            // numbers from item names.
            row2 = icond._ImageExcelRowCount;
            helper.SetLine(
                ToColumnString(icond._GroupNameArea_ExcelCell.Left) + "1:" + ToColumnString(icond._GroupNameArea_ExcelCell.Left) + row2.ToString(),
                ExcelInterop.XlBordersIndex.xlEdgeRight,
                ExcelInterop.XlLineStyle.xlContinuous,
                ExcelInterop.XlBorderWeight.xlThin,
                ExcelInterop.XlColorIndex.xlColorIndexAutomatic);

            row2 = icond._CalendarArea_ExcelCell.Bottom - 1;
            // The item caption spans from the column after "No." to Right − 2. The last column,
            // Right − 1, is left out of the merge.
            cell = ToColumnString(icond._GroupNameArea_ExcelCell.Left + 1) + "1:" + ToColumnString(icond._GroupNameArea_ExcelCell.Right - 2) + row2.ToString();
            helper.MergeCells(cell);
            helper.SetValue2(cell, Properties.Resources.LANG_MSG_ITEM);
            helper.SetValuePosition(cell, ExcelInterop.XlHAlign.xlHAlignCenter, ExcelInterop.XlVAlign.xlVAlignCenter);
            // These ranges are whole columns, so the centring also applies to the numbers and
            // cells below the header.
            helper.SetValuePosition(ToColumnString(icond._GroupNameArea_ExcelCell.Left) + ":" + ToColumnString(icond._GroupNameArea_ExcelCell.Left), ExcelInterop.XlHAlign.xlHAlignCenter, ExcelInterop.XlVAlign.xlVAlignCenter);
            helper.SetValuePosition(ToColumnString(icond._GroupNameArea_ExcelCell.Right - 1) + ":" + ToColumnString(icond._GroupNameArea_ExcelCell.Right - 1), ExcelInterop.XlHAlign.xlHAlignCenter, ExcelInterop.XlVAlign.xlVAlignCenter);
        }

        /// <summary>
        /// Numbers each two-row item in the number column. Milestone items come first, and bar
        /// chart items continue the same count.
        /// </summary>
        private void WriteNumber()
        {
            // With milestone rows 5–9 and bar chart rows 9–13, rows 5 and 7 get 1 and 2, and rows
            // 9 and 11 get 3 and 4.
            int serialNumber = 1;
            // The condition line1 + 2 <= Bottom only numbers items whose two rows both fit before
            // Bottom.
            for (int line1 = icond._MilestoneArea_ExcelCell.Top; line1 + 2 <= icond._MilestoneArea_ExcelCell.Bottom; line1 += 2)
            {
                helper.MergeCells(ToColumnString(icond._GroupNameArea_ExcelCell.Left) + line1.ToString());
                helper.SetValue2(ToColumnString(icond._GroupNameArea_ExcelCell.Left) + line1.ToString(), serialNumber.ToString());
                serialNumber++;
            }

            // Here only the start row is checked against Bottom, unlike the milestone loop above.
            for (int line1 = icond._BarchartArea_ExcelCell.Top; line1 < icond._BarchartArea_ExcelCell.Bottom; line1 += 2)
            {
                helper.MergeCells(ToColumnString(icond._GroupNameArea_ExcelCell.Left) + line1.ToString());
                helper.SetValue2(ToColumnString(icond._GroupNameArea_ExcelCell.Left) + line1.ToString(), serialNumber.ToString());
                serialNumber++;
            }
        }

        /// <summary>
        /// Merges the first note column over the calendar rows and writes the note caption,
        /// centred.
        /// </summary>
        private void CreateRightUpperTitleArea()
        {
            int row2 = icond._CalendarArea_ExcelCell.Bottom - 1;
            string cell;
            // Only the left column of the note area is merged, over the same rows as the left-hand
            // header.
            cell = ToColumnString(icond._NoteArea_ExcelCell.Left) + "1:" + ToColumnString(icond._NoteArea_ExcelCell.Left) + row2.ToString();
            helper.MergeCells(cell);
            helper.SetValue2(cell, Properties.Resources.LANG_NOTE);
            helper.SetValuePosition(cell, ExcelInterop.XlHAlign.xlHAlignCenter, ExcelInterop.XlVAlign.xlVAlignCenter);
        }

        /// <summary>
        /// Turns a column index into the letter part of an A1 reference. Every range string in this
        /// class is built with it.
        /// </summary>
        private static string ToColumnString(int column)
        {
            return CExcelBarchart.IndexToColumnString(column);
        }
    }
}
