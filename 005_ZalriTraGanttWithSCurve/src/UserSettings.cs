using System;
using ZalriTra.TrendCurve.Client;

namespace ZalriTra.GanttWithSCurve {
    /// <summary>
    /// What the user chose for one chart: the first month, how many months, and the curve kind.
    /// </summary>
    public class UserSettings {
        public DateTime DateFrom { get; set; }
        public int Months { get; set; }
        public TrendType TrendType { get; set; }
    }
}
