/*
 * Formats nullable time spans and dates for display, parses date text into a nullable DateTime,
 * and pads strings to a byte width; null or unparseable input gives an empty string or null.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Serialization;

namespace ZalriTra.Kamui.Valvalia
{
    internal static class FormUtility
    {
        internal static string TimeSpanString(TimeSpan? timeSpan, int fractions = 0)
        {
            if (!timeSpan.HasValue) { return ""; }
            var format = "F" + fractions.ToString();
            // The largest nonzero component picks the unit and the total gives the value: 90
            // minutes with fractions 1 reads 1.5 hours.
            if (timeSpan.Value.Days > 0) { return timeSpan.Value.TotalDays.ToString(format) + "日間"; }
            if (timeSpan.Value.Hours > 0) { return timeSpan.Value.TotalHours.ToString(format) + "時間"; }
            if (timeSpan.Value.Minutes > 0) { return timeSpan.Value.TotalMinutes.ToString(format) + "分間"; }
            return timeSpan.Value.TotalSeconds.ToString(format) + "秒間";
        }
        internal static string DateTimeString(DateTime? dateTime, CalendarExpression calendarExpression)
        {
            if (dateTime.HasValue)
            {
                return dateTime.Value.ToString("yyyy/MM/dd HH:mm", System.Globalization.CultureInfo.InvariantCulture);
            }
            return "";
        }
        internal static DateTime? ParseDateTime(string source)
        {
            DateTime result;
            if (DateTime.TryParse(source, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out result))
            {
                return result;
            }
            return null;
        }
        /// <summary>
        /// Adds one pad character less per extra encoded byte, so 3 characters taking 6 bytes
        /// padded to width 10 become 7 characters.
        /// </summary>
        internal static string PadRight(string source, int width) { return source.PadRight(width + source.Length - System.Text.Encoding.Default.GetByteCount(source)); }
    }
}
