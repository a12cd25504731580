using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Xunit;
using ZalriTra.Kamui.Valvalia;

namespace Enterprise.Tests
{
    /// <summary>015: the batch scheduling mode (ValvaliaBatch) on the engine stand-in.</summary>
    [Collection("Part015")]
    public class Part015Tests
    {
        internal const string Basic = "<ScheduleOptions><direction>Forward</direction><limitType>ResourceOptimizing</limitType>"
            + "<priorities><sortKey><key>EarlyStart</key></sortKey></priorities><alternativePattern>Delay</alternativePattern></ScheduleOptions>";

        /// <summary>A chart over April 2026 (unit an hour): R1 and R2 available 1 each; A1 (2 days)
        /// and A2 (1 day) need R1; A3 (1 day) follows A1; all bars start at 04/10.</summary>
        internal static TransportFolder Chart(string[] activities = null, string constraints = "A1,A3,0,0", string availability = "R1,2026/04/01,2026/05/01,1")
        {
            return new TransportFolder()
                .Table("A_ODOC", "EDIT_FROM,EDIT_UNTIL,TIME_NOW,ACTIVE_VIEW,UNIT_CAL", "2026/04/01,2026/04/30,2026/04/01,1,60")
                .Table("A_OPRDES", "RN,NAME,DES")
                .Table("A_OCAL", "CAL_JAPANESE_YEAR,CAL_ENGLISH", "0,0")
                .Table("A_WPNDEF", "WNUM,WDES", "1,std")
                .Table("A_WPN", "WNUM,dateFrom,dateUntil,timeFrom,timeUntil", "1,2026/01/01,2026/12/31,00:00,00:00")
                .Table("A_RDEF", "CODE,DES", "R1,worker", "R2,crane<2>")
                .Table("A_NODER", "S_STORED_NODEID,S_CODE,S_GROUP", "RR,,0", "N1,R1,1", "N2,R2,1")
                .Table("A_TREER", "S_STORED_NODEID,S_PARENT_STORED_NODEID", "RR,", "N1,RR", "N2,RR")
                .Table("A_AV", "S_CODE,S_DFRA,S_DTOA,S_QTYA", availability, "R2,2026/04/01,2026/05/01,1")
                .Table("A_ACT", new[] { "S_STORED_OBJID,S_ES,S_EF,S_DU,S_PC,S_NOTE1" }.Concat(activities ?? new[] { "A1,2026/04/10,2026/04/12,2880",
                    "A2,2026/04/10,2026/04/11,1440", "A3,2026/04/10,2026/04/11,1440" }).ToArray())
                .Table("A_RES", "S_STORED_OBJID,S_OWNER_OBJID,S_RES_CODE,S_QTY,S_PROTYPE", "Q1,A1,R1,1,0", "Q2,A2,R1,1,0")
                .Table("A_CON", new[] { "S_PRE_OBJID,S_SUC_OBJID,S_TYPEC,S_DUC" }.Concat(constraints.Split(';')).ToArray());
        }

        /// <summary>Runs the batch job; returns the exit code, the error file's text, the output chart's
        /// bars "id start-finish status" and its resource bars "owner resource quantity".</summary>
        private static (int code, string errors, string[] bars, string[] resources) Batch(string options, string input)
        {
            using (var dir = new TransportFolder())
            {
                string optionFile = options;
                if (options != "-embed")
                {
                    optionFile = Path.Combine(dir.Path, "options.xml");
                    File.WriteAllText(optionFile, options);
                }
                string output = Path.Combine(dir.Path, "out.kzd"), error = Path.Combine(dir.Path, "error.txt");
                ExitCode code;
                using (var writer = new StreamWriter(error, false, Encoding.UTF8))
                {
                    code = new ValvaliaBatch().KamuiSchedule(optionFile, input, output, writer);
                }
                return ((int)code, File.ReadAllText(error), File.Exists(output) ? Bars(output) : null,
                    File.Exists(output) ? Rows(Entry(output, "A_RES.csv")).Select(c => $"{c[1]} {c[2]} {c[3]}").ToArray() : null);
            }
        }

        internal static string[] Bars(string kzdOrFolder)
        {
            string text = Directory.Exists(kzdOrFolder) ? File.ReadAllText(Path.Combine(kzdOrFolder, "A_ACT.csv")) : Entry(kzdOrFolder, "A_ACT.csv");
            return Rows(text).Select(c => $"{c[0]} {c[3].Substring(5, 5)}-{c[4].Substring(5, 5)} {c[17]}").ToArray();
        }

        private static string[][] Rows(string csv)
        {
            return csv.Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries).Skip(1).Select(l => l.Split(',')).ToArray();
        }

        internal static string Entry(string kzd, string name)
        {
            using (var zip = ZipFile.OpenRead(kzd))
            using (var reader = new StreamReader(zip.GetEntry(name).Open())) return reader.ReadToEnd();
        }

        [Fact]
        public void BatchPlacesBarsWithinTheResourceLimit()
        {
            using (var chart = Chart())
            {
                var (code, errors, bars, _) = Batch(Basic, chart.Path);
                Assert.Equal(0, code);
                Assert.Equal("", errors.Trim('\uFEFF'));
                // A2 waits for R1 until A1 is done; A3 follows A1.
                Assert.Equal(new[] { "A1 04/01-04/03 0", "A2 04/03-04/04 0", "A3 04/03-04/04 0" }, bars);
            }
        }

        [Fact]
        public void EmbedUsesTheOptionsStoredInTheChart()
        {
            using (var chart = Chart())
            {
                chart.Table("A_OPRDES", "RN,NAME,DES", "1,ValvaliaOptions,\"" + Basic.Replace("Forward", "Backward").Replace("EarlyStart", "LateFinish") + "\"");
                var (code, _, bars, _) = Batch("-embed", chart.Path);
                Assert.Equal(0, code);
                Assert.Equal(new[] { "A1 04/27-04/29 0", "A2 04/29-04/30 0", "A3 04/29-04/30 0" }, bars);
            }
        }

        [Fact]
        public void LoopBrokenOptionsAndMissingInputEndWithDataError()
        {
            using (var chart = Chart(constraints: "A1,A3,0,0;A3,A1,1,0"))
            {
                var (code, errors, bars, _) = Batch(Basic, chart.Path);
                Assert.Equal(2, code);
                Assert.Contains("コンストレイントがループしています。", errors);
                // Only the bars on the loop stay shown; A2 is greyed out, nothing moved.
                Assert.Equal(new[] { "A1 04/10-04/12 0", "A2 04/10-04/11 65536", "A3 04/10-04/11 0" }, bars);

                (code, errors, bars, _) = Batch("<ScheduleOptions><direction>Sideways</direction></ScheduleOptions>", chart.Path);
                Assert.Equal(2, code);
                Assert.Contains("スケジューリングオプションファイルの読み取りに失敗しました。", errors);
                Assert.Null(bars);

                (code, errors, bars, _) = Batch(Basic, chart.Path + "-missing");
                Assert.Equal(2, code);
                Assert.Contains("入力工程'sファイルのオープンに失敗しました。", errors);
            }
        }

        [Fact]
        public void OptionsBeyondTheBasicModeEndWithTheLicenceError()
        {
            using (var chart = Chart())
            {
                var (code, errors, bars, _) = Batch(Basic.Replace("ResourceOptimizing", "TimePriority"), chart.Path);
                Assert.Equal(2, code);
                Assert.Contains("ライセンスがありません", errors);
                Assert.Equal("A1 04/10-04/12 0", bars[0]);
            }
        }

        [Fact]
        public void ConstraintTypesAndLagsFollowAFixedBar()
        {
            // A1 has started (fixed at 04/05-04/07); A2 SS+1 day but waits for R1, A3 FF+1 day, A4 SF.
            using (var chart = Chart(new[] { "A1,2026/04/05,2026/04/07,2880,50", "A2,2026/04/10,2026/04/11,1440", "A3,2026/04/10,2026/04/11,1440",
                "A4,2026/04/10,2026/04/11,1440" }, "A1,A2,1,1440;A1,A3,2,1440;A1,A4,3,0"))
            {
                var (code, _, bars, _) = Batch(Basic, chart.Path);
                Assert.Equal(0, code);
                Assert.Equal(new[] { "A1 04/05-04/07 0", "A2 04/07-04/08 0", "A3 04/07-04/08 0", "A4 04/04-04/05 0" }, bars);
            }
        }

        [Fact]
        public void ABarThatCannotBePlacedEndsUnplacedAndTheOthersAreGreyedOut()
        {
            using (var chart = Chart(new[] { "A1,2026/04/10,2026/04/12,2880", "A2,2026/04/10,2026/04/12,2880", "A3,2026/04/10,2026/04/11,1440" },
                availability: "R1,2026/04/01,2026/04/04,1"))
            {
                var (code, errors, bars, _) = Batch(Basic, chart.Path);
                Assert.Equal(3, code);
                Assert.Contains("配置不能バーがありました。", errors);
                Assert.Equal(new[] { "A1 04/01-04/03 65536", "A2 04/10-04/12 0", "A3 04/03-04/04 65536" }, bars);
            }
        }

        [Fact]
        public void AlternativesInNote1TakeTheFirstResourceAndRewriteItsBars()
        {
            using (var chart = Chart(new[] { "A1,2026/04/10,2026/04/12,2880", "A2,2026/04/10,2026/04/11,1440,,R2;R1", "A3,2026/04/10,2026/04/11,1440" }))
            {
                var (code, _, bars, resources) = Batch(Basic, chart.Path);
                Assert.Equal(0, code);
                // A2 takes R2, free from the start, and its bar now names R2.
                Assert.Equal("A2 04/01-04/02 0", bars[1]);
                Assert.Equal(new[] { "A1 R1 1", "A2 R2 1" }, resources);
            }
        }
    }
}

namespace Enterprise.Tests
{
    /// <summary>015's tests drive windows and the engine's static settings: they run alone.</summary>
    [CollectionDefinition("Part015", DisableParallelization = true)]
    public class Part015Collection { }
}
