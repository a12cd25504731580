/*
 * Stores one point of a trend curve, and adds two DateTime helpers that round a date up to the
 * next midnight or to the first of a month.
 */
using System;
using ZalriTra.TrendCurve.Util;

namespace ZalriTra.TrendCurve {
    public class PlotValue {
        /// <summary>
        /// 日付
        /// </summary>
        public DateTime Date {
            get;
            set;
        }
        /// <summary>
        /// トレンドカーブに乗せる値。<br/>
        /// グラフの対象とする総量に対する進捗度合いを格納する。
        /// </summary>
        public double Value {
            get;
            set;
        }

        /// <summary>
        /// トレンドカーブに乗せる値。<br/>
        /// 集計した実体の値。
        /// </summary>
        public double RawValue {
            get;
            set;
        }

        public PlotValue(DateTime date, double rawValue, double total) {
            Date = date;
            // Value is the share of the total. A zero total would give infinity or NaN, but the
            // builders return an empty list before creating any point in that case.
            Value = rawValue / total;
            RawValue = rawValue;
        }

        // for debug
        public override string ToString() {
            return string.Format("PlotValue({0}, {1}, {2})", Date.ToString("y/M/d"), Value, RawValue);
        }
    }
}

namespace ZalriTra.TrendCurve.Util {
    public static class Extensions {
        /// <summary>
        /// 時分秒に端数があるとそれをあげて、端数がなければそのまま日付を返す
        /// </summary>
        public static DateTime Ceil(this DateTime d) {
            // For example, 3 Mar 10:30 becomes 4 Mar 00:00, while 3 Mar 00:00 stays as it is.
            return d == d.Date ? d : d.Date.AddDays(1);
        }

        /// <summary>
        /// 時分秒、または日付に端数があるとそれをあげて、端数がなければそのまま日付を返す
        /// </summary>
        public static DateTime CeilMonth(this DateTime d) {
            var ceilday = d.Ceil();
            // For example, 3 Mar 10:30 becomes 4 Mar and then 1 Apr; 31 Mar 12:00 becomes 1 Apr
            // and stays there.
            return ceilday.Day == 1 ? ceilday : new DateTime(ceilday.Year, ceilday.Month, 1).AddMonths(1);
        }
    }
}
