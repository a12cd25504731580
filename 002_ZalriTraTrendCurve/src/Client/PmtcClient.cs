using System;
using System.Linq;
using Kouteizu.Network;
using ZalriTra.TrendCurve.Util;

namespace ZalriTra.TrendCurve.Client {
    /// <summary>
    /// グラフ種
    /// </summary>
    public enum TrendType {
        ByDays,
        ByWorks,
        ByQuantity
    }

    /// <summary>
    /// Computes the monthly trend curves of a loaded document for a host program.
    /// </summary>
    public class PmtcClient {
        readonly KZDocument document;

        public PmtcClient(KZDocument document) {
            this.document = document;
        }

        /// <summary>
        /// The curves of the last Compute.
        /// </summary>
        public TrendCurve TrendCurve {
            get;
            private set;
        }

        /// <summary>
        /// Builds the planned and actual series of the task bars lying within baseDate and
        /// baseDate + months. Returns MessageWithLevel.Empty when done, an ErrorMessage when no bar
        /// lies within the period.
        /// </summary>
        public MessageWithLevel Compute(DateTime baseDate, int months) {
            var lastDate = baseDate.AddMonths(months);
            var manager = new DocumentManager(document);
            var bars = new BarCollector(baseDate, lastDate, manager.RootNode).SelectBars().ToList();
            if (!bars.Any()) {
                return new ErrorMessage("There is no bar corresponding to the displayed dates.");
            }
            var trendCurve = new TrendCurve(manager);
            trendCurve.BuildPlannedSeries(bars, baseDate, lastDate, manager.Today);
            trendCurve.BuildActualSeries(bars, baseDate, lastDate, manager.Today);
            TrendCurve = trendCurve;
            return MessageWithLevel.Empty;
        }
    }
}
