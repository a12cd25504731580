/*
 * Wraps a trend curve result that did not end with MessageWithLevel.Empty in an exception, and
 * passes date maximum and minimum on to PMTCUtils.
 */
using System;
using ZalriTra.TrendCurve.Util;

namespace ZalriTra.GanttWithSCurve.Util {
    /// <summary>
    /// The trend curve computation did not end with MessageWithLevel.Empty.
    /// </summary>
    public class PmtcException : ApplicationException {
        /// <summary>
        /// The exception takes the result's Message as its own text.
        /// </summary>
        public PmtcException(MessageWithLevel msg) : base(msg.Message) {
        }
    }

    public static class DateUtils {
        public static DateTime Max(DateTime a, DateTime b) {
            return PMTCUtils.Max(a, b);
        }

        public static DateTime Min(DateTime a, DateTime b) {
            return PMTCUtils.Min(a, b);
        }
    }
}
