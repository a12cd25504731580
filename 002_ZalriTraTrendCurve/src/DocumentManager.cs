/*
 * Reads the settings a trend calculation needs from a KZDocument once, in the constructor, and
 * exposes them as read-only properties: the activity tree root, today's date, the duration display
 * unit, the resource unit and a calendar set. The calendar set is built from two data tables:
 * descriptions first, then records, then completion. TrendCurve later copies these values when it
 * is constructed from this manager.
 */
using System;
using System.Data;
using System.Linq;
using KZCalendar;
using Kouteizu.DataType;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;

namespace ZalriTra.TrendCurve {
    /// <summary>
    /// ドキュメントマネジャー
    /// </summary>
    public class DocumentManager {

        /// <summary>
        /// 一番最初のノード
        /// </summary>
        public KzTreeNode RootNode {
            get;
        }

        /// <summary>
        /// 今日の日付
        /// </summary>
        public DateTime Today {
            get;
        }

        /// <summary>
        /// 期間の表示単位
        /// </summary>
        public int DurationDisplayUnit {
            get;
        }

        /// <summary>
        /// 資源単位時間
        /// </summary>
        public int ResourceUnit {
            get;
        }

        /// <summary>
        /// カレンダー
        /// </summary>
        public CSingleCalendar Calendars {
            get;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DocumentManager(KZDocument doc) {
            RootNode = doc.GetRootNode(TreeId.Activity);
            // Date drops the time part, so Today is midnight of the document's current time.
            Today = doc.GetTimeNow().Date;

            var command = new KZCommand(doc);
            DurationDisplayUnit = command.DurationDisplayUnit;
            ResourceUnit = doc.GetResourceUnit();
            Calendars = CreateCalendars(doc);
        }


        /// <summary>
        /// Builds the calendars in a fixed order of creation calls. Initialize comes first, then
        /// one description per A_WPNDEF row keyed by its WNUM, then one record per A_WPN row, and
        /// Creation_Complete runs before the set is returned.
        /// </summary>
        private static CSingleCalendar CreateCalendars(KZDocument doc) {
            var calendars = new CSingleCalendar();
            calendars.Initialize();
            var maxWorkNumber = 0;
            foreach (DataRow row in doc.KZDataSet.Tables["A_WPNDEF"].Rows) {
                string comment;
                KZConvert.To(out comment, row["WDES"]);
                calendars.Creation_SetDescription(KZConvert.To<int>(row["WNUM"]), comment);
                maxWorkNumber = Math.Max(maxWorkNumber, KZConvert.To<int>(row["WNUM"]));
            }
            // Each A_WPN row adds a date range, a time range, a day-of-week string and a type to
            // the calendar numbered by its WNUM column.
            foreach (DataRow row in doc.KZDataSet.Tables["A_WPN"].Rows) {
                DateTime dateFrom;
                KZConvert.To(out dateFrom, row["dateFrom"]);
                DateTime dateUntil;
                KZConvert.To(out dateUntil, row["dateUntil"]);
                string timeFrom;
                KZConvert.To(out timeFrom, row["timeFrom"]);
                string timeUntil;
                KZConvert.To(out timeUntil, row["timeUntil"]);
                string dayOfWeek;
                KZConvert.To(out dayOfWeek, row["szDayOfWeek"]);
                string type;
                KZConvert.To(out type, row["szType"]);
                calendars.Creation_AddRecord(KZConvert.To<int>(row["WNUM"]), dateFrom, dateUntil, timeFrom, timeUntil, dayOfWeek, type);
            }
            calendars.Creation_Complete();
            return calendars;
        }
    }
}
