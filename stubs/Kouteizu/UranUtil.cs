// Stand-in for the product library's ZalriTra.KzTools.Util helpers for the tools' start.
using System.Globalization;
using System.Threading;

namespace ZalriTra.KzTools.Util
{
    public static class UranUtil
    {
        /// <summary>Where the thread's culture counts years in the Japanese era calendar, switches it to
        /// the Gregorian calendar, so that dates are read and written with Western years.</summary>
        public static void AvoidJapaneseCalendar()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            if (!(culture.DateTimeFormat.Calendar is JapaneseCalendar)) return;
            culture = (CultureInfo)culture.Clone();
            culture.DateTimeFormat.Calendar = new GregorianCalendar();
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
