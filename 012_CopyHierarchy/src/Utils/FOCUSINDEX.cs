/*
 * Seventeen focus ranges: everything, a single day, week, month or year, or the last, this and
 * next periods together.
 */
namespace CopyHierarchy.Utils {
    public enum FOCUSINDEX {
        ALL,
        YESTERDAY,
        TODAY,
        TOMORROW,
        LASTWEEK,
        THISWEEK,
        NEXTWEEK,
        LASTMONTH,
        THISMONTH,
        NEXTMONTH,
        LASTYEAR,
        THISYEAR,
        NEXTYEAR,
        YESTERDAYTODAYTOMORROW,
        LASTWEEKTHISWEEKNEXTWEEK,
        LASTMONTHTHISMONTHNEXTMONTH,
        LASTYEARTHISYEARNEXTYEAR
    }
}
