/*
 * Turns a FOCUSINDEX choice into a time window and a predicate that keeps the activity bars
 * overlapping that window. GetPeriod computes the window as a start and an exclusive end at
 * midnight, from the current clock or, for ALL, from the document's edit range. MakeBarFilter
 * computes the window once when the filter is made, so a filter kept past midnight still uses the
 * old window. Weeks start on Sunday because DayOfWeek.Sunday is 0.
 */
using System;
using Kouteizu.Network;
using CopyHierarchy.Document;

namespace CopyHierarchy.Utils
{
    /// <summary>
    /// 表示期間クラス
    /// </summary>
    public class DisplayPeriod
    {

        #region フィルター
        public delegate bool FilterBar(Kouteizu.Network.ActivityBar bar);

        /// 表示期間のフィルター
        /// false が返ってきたらフィルタリング。
        public static DisplayPeriod.FilterBar MakeBarFilter(FOCUSINDEX focusIndex, UranDocument doc)
        {

            if (focusIndex == FOCUSINDEX.ALL)
            {
                // The ALL filter accepts every bar, null included, and never reads the document.
                return (ActivityBar bar) =>
                {
                    return true;
                };
            }
            else
            {
                DateTime from, to;
                // The window is captured by the lambda here and is not recomputed on each call.
                GetPeriod(focusIndex, out from, out to, doc);
                return (ActivityBar bar) =>
                {
                    if (bar == null) return false;
                    // Both comparisons are strict: a bar finishing exactly at from, or starting
                    // exactly at to, is filtered out.
                    bool isOverlap = (bar.S_EF[0] > from && bar.S_ES[0] < to);
                    return isOverlap;
                };
            }
        }
        #endregion フィルター

        #region 照会対象期間の取得
        /// フォーカス状態から、対象期間を特定する
        /// @param	from	開始年月日（2009/1/23 0:0:0 みたいになる）
        /// @param	to	終了年月日（2009/1/23 0:0:0 みたいになる。ただし含まない）
        public static void GetPeriod(FOCUSINDEX   focusIndex
            , out DateTime from, out DateTime to, UranDocument doc)
        {
            // A value not handled by the switch leaves both bounds at the default DateTime, so the
            // filter built from it rejects every bar.
            from = new DateTime();
            to = new DateTime();
            DateTime now = DateTime.Now;
            switch (focusIndex)
            {
                case FOCUSINDEX.ALL://全工程
                    // Only this case reads doc, so other focus values work with a null document.
                    from = doc.GetProjectEditFrom();
                    to = doc.GetProjectEditUntil();
                    break;
                case FOCUSINDEX.YESTERDAY://昨日
                    from = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
                    from = from.AddDays(-1);
                    to = from.AddDays(1);
                    break;
                case FOCUSINDEX.TODAY://本日
                    from = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
                    to = from.AddDays(1);
                    break;
                case FOCUSINDEX.TOMORROW://明日
                    from = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
                    from = from.AddDays(1);
                    to = from.AddDays(1);
                    break;
                case FOCUSINDEX.LASTWEEK://先週
                    from = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
                    // DayOfWeek steps back to this week's Sunday and 7 more days reach last week's
                    // Sunday; on a Wednesday (3) from moves back 10 days.
                    from = from.AddDays(-((int)from.DayOfWeek) - 7);
                    to = from.AddDays(7);
                    break;
                case FOCUSINDEX.THISWEEK://今週
                    from = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
                    // On a Sunday the offset is 0, so this week starts today.
                    from = from.AddDays(-((int)from.DayOfWeek));
                    to = from.AddDays(7);
                    break;
                case FOCUSINDEX.NEXTWEEK://来週
                    from = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
                    from = from.AddDays(-((int)from.DayOfWeek) + 7);
                    to = from.AddDays(7);
                    break;
                case FOCUSINDEX.LASTMONTH://先月
                    from = new DateTime(now.Year, now.Month, 1, 0, 0, 0);
                    // AddMonths handles the year change, so in January the previous month is
                    // December of the previous year.
                    from = from.AddMonths(-1);
                    to = from.AddMonths(1);
                    break;
                case FOCUSINDEX.THISMONTH://今月
                    from = new DateTime(now.Year, now.Month, 1, 0, 0, 0);
                    to = from.AddMonths(1);
                    break;
                case FOCUSINDEX.NEXTMONTH://来月
                    from = new DateTime(now.Year, now.Month, 1, 0, 0, 0);
                    from = from.AddMonths(1);
                    to = from.AddMonths(1);
                    break;
                case FOCUSINDEX.LASTYEAR://昨年
                    from = new DateTime(now.Year, 1, 1, 0, 0, 0);
                    from = from.AddYears(-1);
                    to = from.AddYears(1);
                    break;
                case FOCUSINDEX.THISYEAR://今年
                    from = new DateTime(now.Year, 1, 1, 0, 0, 0);
                    to = from.AddYears(1);
                    break;
                case FOCUSINDEX.NEXTYEAR://来年
                    from = new DateTime(now.Year, 1, 1, 0, 0, 0);
                    from = from.AddYears(1);
                    to = from.AddYears(1);
                    break;
                case FOCUSINDEX.YESTERDAYTODAYTOMORROW://前日本日翌日
                    from = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
                    from = from.AddDays(-1);
                    to = from.AddDays(3);
                    break;
                case FOCUSINDEX.LASTWEEKTHISWEEKNEXTWEEK://先週今週来週
                    from = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
                    // The three-week window starts at last week's Sunday and runs 21 days, through
                    // the end of next week.
                    from = from.AddDays(-((int)from.DayOfWeek)-7);
                    to = from.AddDays(21);
                    break;
                case FOCUSINDEX.LASTMONTHTHISMONTHNEXTMONTH://先月今月来月
                    from = new DateTime(now.Year, now.Month, 1, 0, 0, 0);
                    from = from.AddMonths(-1);
                    to = from.AddMonths(3);
                    break;
                case FOCUSINDEX.LASTYEARTHISYEARNEXTYEAR://昨年今年来年
                    from = new DateTime(now.Year, 1, 1, 0, 0, 0);
                    from = from.AddYears(-1);
                    to = from.AddYears(3);
                    break;
            }
        }

        #endregion 
    }
}
