/*
 * Holds one working-time entry of a calendar: its pattern number, validity date range, optional
 * weekday and a daily time window kept as the calendar's text. The time texts are parsed on every
 * read of TimeFrom and TimeTo. ToCalendar pairs the entry with its pattern number, and
 * KzdNetwork.LoadCalendars creates one object for each data item, so several entries can share one
 * number.
 */
using System;
using System.Collections.Generic;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia.KzdAccess {
    /// <summary>
    /// 作業日カレンダー
    /// </summary>
    class KzdCalendar : ICalendarItem {
        /// <summary>
        /// 作業日パターン番号
        /// </summary>
        internal long Wpn {
            get;
            private set;
        }

        /// <summary>
        /// 作業日パターン有効始日
        /// </summary>
        public DateTime DateFrom {
            get;
            private set;
        }

        /// <summary>
        /// 作業日パターン有効終日
        /// </summary>
        public DateTime DateTo {
            get;
            private set;
        }

        /// <summary>
        /// 作業日パターン時間始
        /// </summary>
        public TimeSpan TimeFrom {
            get {
                // An unparsable start time reads as zero, that is midnight.
                return StringToTimeSpan(timeFromString);
            }
        }

        /// <summary>
        /// 作業日パターン時間終
        /// </summary>
        public TimeSpan TimeTo {
            get {
                TimeSpan result = StringToTimeSpan(timeToString);
                // A zero end time means the window runs to the end of the day, so "08:00" to
                // "00:00" gives 8 hours to 24 hours.
                return result == TimeSpan.Zero ? new TimeSpan(24, 0, 0) : result;
            }
        }

        /// <summary>
        /// 作業日パターン時間指定: 曜日、null＝カレンダーの連続日
        /// </summary>
        public DayOfWeek? Week {
            get;
            private set;
        }


        /// <summary>
        /// Raw texts are kept so that the getters can apply their own fallbacks each time they
        /// parse.
        /// </summary>
        private string timeFromString; // カレンダー上の表現
        private string timeToString; // カレンダー上の表現

        /// <summary>
        /// 作業日カレンダー
        /// </summary>
        internal KzdCalendar(long wpn,
                DateTime dateFrom, DateTime dateTo, string timeFrom, string timeTo, DayOfWeek? week) {
            Wpn = wpn;
            DateFrom = dateFrom;
            DateTo = dateTo;
            timeFromString = timeFrom;
            timeToString = timeTo;
            Week = week;
        }

        /// <summary>
        /// Sayakaの作業日カレンダーの入力データに変換する
        /// </summary>
        /// <returns>Sayakaの作業日カレンダー</returns>
        internal KeyValuePair<long, ICalendarItem> ToCalendar() {
            // The key is the pattern number and the value is this entry itself, not a copy.
            return new KeyValuePair<long, ICalendarItem>(Wpn, this);
        }

        private static TimeSpan StringToTimeSpan(string source) {
            TimeSpan result;
            // The TryParse result is ignored; on failure the out value is TimeSpan.Zero, so null
            // or malformed text becomes 00:00.
            TimeSpan.TryParse(source, out result);
            return result;
        }

        public override string ToString() {
            return Wpn.ToString();
        }
    }
}
