/*
 * Extension sums of S_QTY over a bar's resource bars, taken separately for level-flagged and
 * total-flagged resources; an empty set sums to 0.
 */
using Kouteizu.Network;
using System.Linq;

namespace PMTC {
    static class BarResourceUtil {
        public static double GetLevelResourceSum(this ActivityBar bar) {
            return bar.ResourceBars.Where(rbar => rbar.IsLevelResource).Sum(rbar => rbar.S_QTY);
        }
        public static double GetTotalResourceSum(this ActivityBar bar) {
            return bar.ResourceBars.Where(rbar => rbar.IsTotalResource).Sum(rbar => rbar.S_QTY);
        }
    }
}
