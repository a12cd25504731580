/*
 * Checks the monthly trend curves that PmtcClient computes from a loaded document. Compute loads a
 * TransportFolder into a KZDocument through KZCommand, computes from a start month over a number
 * of months, and hands back the client with its message through an out parameter. Tests compare
 * curve points normalized to 1, or the raw totals at the last point, using Near for floating-point
 * tolerance.
 */
using System;
using System.Linq;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using Xunit;
using ZalriTra.TrendCurve.Client;
using ZalriTra.TrendCurve.Util;

namespace Enterprise.Tests
{
    public class Part002Tests
    {
        /// <summary>Rows N1, N2 under the root of the main view, with the bars given in A_ACT.</summary>
        private static TransportFolder Document(string[] calendar, params string[] bars)
        {
            // Each bar is linked by the second character of its id: 1 to N1, 3 to N3 under the
            // unsorted group U, anything else to N2, so A2 becomes A2,N2; R2's resource row is
            // kept only when more than one bar is given.
            return new TransportFolder()
                .Table("A_ODOC", "TIME_NOW,UNIT_DU,UNIT_RES", "2026/02/15,1440,480")
                .Table("A_WPNDEF", "WNUM,WDES", "0,Standard", "1,Day shift")
                .Table("A_WPN", new[] { "WNUM,dateFrom,dateUntil,timeFrom,timeUntil,szDayOfWeek,szType" }.Concat(calendar).ToArray())
                .Table("A_ACT", new[] { "S_STORED_OBJID,S_ES,S_EF,S_ES2,S_EF2,S_DU,S_PC,S_QTY,S_WPN" }.Concat(bars).ToArray())
                .Table("A_RES", new[] { "S_STORED_OBJID,S_OWNER_OBJID,S_QTY,S_PROTYPE", "R1,A1,1,0", "R2,A2,60,1" }.Where(r => !r.StartsWith("R2") || bars.Length > 1).ToArray())
                .Table("A_NODE1", "S_STORED_NODEID,S_UNSORTED", "R,0", "N1,0", "N2,0", "U,1", "N3,0")
                .Table("A_TREE1", "S_STORED_NODEID,S_PARENT_STORED_NODEID", "R,", "N1,R", "N2,R", "U,R", "N3,U")
                .Table("A_REL1", new[] { "S_STORED_OBJID,S_STORED_NODEID" }.Concat(bars.Select(b => b.Substring(0, 2) + (b[1] == '1' ? ",N1" : b[1] == '3' ? ",N3" : ",N2"))).ToArray());
        }

        /// <summary>
        /// A1 runs 59 days (84960 = 59 × 1440 minutes) and is 50% done; A2 runs the 31 days of
        /// March (44640 minutes), so planned days total 90.
        /// </summary>
        private static readonly string[] TwoBars =
        {
            "A1,2026/01/01,2026/03/01,2026/01/01,2026/03/01,84960,50,100,0",
            "A2,2026/03/01,2026/04/01,2026/03/01,2026/04/01,44640,0,100,0",
        };

        private static PmtcClient Compute(TransportFolder folder, DateTime from, int months, out MessageWithLevel msg)
        {
            var doc = new KZDocument();
            new KZCommand(doc).LoadDocument(folder.Path, false);
            var client = new PmtcClient(doc);
            msg = client.Compute(from, months);
            return client;
        }

        [Fact]
        public void ComputeGivesMonthlyPlannedAndActualCurvesByDaysWorksAndQuantity()
        {
            using (var folder = Document(new string[0], TwoBars))
            {
                // Four months from January give five points: the start and the end of each month.
                var curve = Compute(folder, new DateTime(2026, 1, 1), 4, out var msg).TrendCurve;
                Assert.Same(MessageWithLevel.Empty, msg);
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, curve.PlannedByDays.Select(p => p.Date.Month));
                // By 1 Feb A1 has done 31 of its 59 days, which is 31 of 90; by 1 Mar all 59; by 1
                // Apr A2's 31 are added as well.
                Assert.Equal(new[] { 0, 31 / 90.0, 59 / 90.0, 1, 1 }, curve.PlannedByDays.Select(p => p.Value), new Near());
                // A1: 59 days at level 1 per 480-minute unit = 177; A2: a total amount of 60.
                Assert.Equal(new[] { 0, 93 / 237.0, 177 / 237.0, 1, 1 }, curve.PlannedByWorks.Select(p => p.Value), new Near());
                // A1's quantity of 100 is spread evenly over its days: 100 × 31 / 59 = 3100/59 by
                // February, out of 200 in all.
                Assert.Equal(new[] { 0, 3100 / 59.0 / 200, 0.5, 1, 1 }, curve.PlannedByQuantity.Select(p => p.Value), new Near());
                // Actual stops at the month step that holds today (2/15): A1 is half done, A2 not started.
                Assert.Equal(new[] { 0, 29.5 / 90, 29.5 / 90 }, curve.ActualByDays.Select(p => p.Value), new Near());
                // A1 is half done, which is 50 of the total quantity of 200; A2 adds nothing.
                Assert.Equal(new[] { 0, 0.25, 0.25 }, curve.ActualByQuantity.Select(p => p.Value), new Near());
            }
        }

        [Fact]
        public void BarsOutsideThePeriodInTheUnsortedGroupOrMilestonesAreLeftOut()
        {
            using (var folder = Document(new string[0], TwoBars[0],
                "A2,2025/12/01,2026/02/01,2025/12/01,2026/02/01,89280,0,0,0",   // starts before the period
                "A3,2026/01/05,2026/01/10,,,7200,0,50,0",                        // in the unsorted group
                "A4,2026/01/20,2026/01/20,,,0,0,50,0",                           // milestone
                "A5,2026/01/02,2026/01/03,2025/12/01,2026/01/03,1440,0,50,0"))  // plan starts before
            {
                var curve = Compute(folder, new DateTime(2026, 1, 1), 4, out var msg).TrendCurve;
                // Only A1 counts, so the raw totals are its 59 days and its quantity of 100.
                Assert.Equal(59, curve.PlannedByDays.Last().RawValue, 6);
                Assert.Equal(100, curve.PlannedByQuantity.Last().RawValue, 6);
            }
        }

        [Fact]
        public void DurationsCountOnlyTheWorkingTimeOfTheBarsCalendar()
        {
            // Pattern 1 works 08:00-16:00 every day: ten days of it are 4800 minutes, 3.33 of 1440.
            using (var folder = Document(new[] { "1,2000/01/01,2099/12/31,08:00,16:00,," },
                "A1,2026/01/01,2026/01/11,2026/01/01,2026/01/11,4800,100,10,1"))
            {
                var curve = Compute(folder, new DateTime(2026, 1, 1), 2, out var msg).TrendCurve;
                // The raw value counts days of 1440 minutes, so 4800 working minutes give 3.33.
                Assert.Equal(4800 / 1440.0, curve.PlannedByDays.Last().RawValue, 6);
            }
        }

        [Fact]
        public void APeriodWithoutBarsGivesAnErrorMessage()
        {
            using (var folder = Document(new string[0], TwoBars))
            {
                // No bar lies in 2027, so the message comes back at Error level.
                Compute(folder, new DateTime(2027, 1, 1), 3, out var msg);
                Assert.Equal(MessageLevel.Error, msg.Level);
            }
        }

        /// <summary>
        /// Treats values within 1e-9 as equal; GetHashCode returns 0 for every value so two values
        /// counted equal can never hash apart.
        /// </summary>
        private sealed class Near : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-9; }
            public int GetHashCode(double d) { return 0; }
        }
    }
}
