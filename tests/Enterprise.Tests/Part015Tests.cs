/*
 * Runs the scheduling engine end to end, both in batch and through its windows, against small
 * charts written as CSV tables into temporary folders. Chart builds a chart with three activities
 * and two resources. Batch writes the options, runs the batch job and reads the output .kzd
 * archive back through Bars, Rows and Entry as short strings that can be compared. The window
 * tests start modes whose dialogs run modally, and a Robot acts on those windows in a fixed order
 * from Application.Idle. Every test runs alone in the Part015 collection, and each Robot is
 * disposed before the next test.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using Xunit;
using ZalriTra.Kamui.Valvalia;
using ZalriTra.Kamui.Valvalia.KzdAccess;

namespace Enterprise.Tests
{
    /// <summary>015: the batch scheduling mode (ValvaliaBatch) on the engine stand-in.</summary>
    [Collection("Part015")]
    public class Part015Tests
    {
        /// <summary>
        /// These are the options that pass the licence check in these tests: forward, Limit, a
        /// single EarlyStart key and FirstIsHighest. Other tests build their variants by Replace on
        /// the exact substrings Forward, EarlyStart, &gt;Limit&lt; and FirstIsHighest, so rewording
        /// this text would silently turn those Replace calls into no-ops.
        /// </summary>
        internal const string Basic = "<ScheduleOptions><direction>Forward</direction><limitType>Limit</limitType>"
            + "<priorities><sortKey><key>EarlyStart</key></sortKey></priorities><alternativePattern>FirstIsHighest</alternativePattern></ScheduleOptions>";

        /// <summary>A chart over April 2026 (unit an hour): R1 and R2 available 1 each; A1 (2 days)
        /// and A2 (1 day) need R1; A3 (1 day) follows A1; all bars start at 04/10.</summary>
        internal static TransportFolder Chart(string[] activities = null, string constraints = "A1,A3,0,0", string availability = "R1,2026/04/01,2026/05/01,1")
        {
            // Each Table call writes one CSV file with the header as its first line, and a later
            // call with the same name overwrites that file. S_DU is in minutes at 1440 a day, so
            // 2880 is A1's two days. The activities argument replaces every A_ACT row, while
            // availability replaces only R1's row and leaves R2's. Constraints are separated by
            // ';' and each reads pre,suc,type,lag; the default A1,A3,0,0 makes A3 start when A1
            // finishes.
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
            // The folder is deleted on return together with the options, the output chart and the
            // error file, so every result is read into strings inside this block.
            using (var dir = new TransportFolder())
            {
                string optionFile = options;
                // The literal -embed is passed to the engine in place of a file path, and the
                // engine then reads the options stored in the chart itself.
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
                // When the engine writes no output chart, both bars and resources are null. Each
                // A_RES row becomes its owner, resource code and quantity, taken from the second
                // to fourth columns, for example "A2 R2 1".
                return ((int)code, File.ReadAllText(error), File.Exists(output) ? Bars(output) : null,
                    File.Exists(output) ? Rows(Entry(output, "A_RES.csv")).Select(c => $"{c[1]} {c[2]} {c[3]}").ToArray() : null);
            }
        }

        internal static string[] Bars(string kzdOrFolder)
        {
            // The table is read either from a transport folder or from the entry of the same name
            // inside a .kzd archive, so input and output charts produce the same kind of strings.
            string text = Directory.Exists(kzdOrFolder) ? File.ReadAllText(Path.Combine(kzdOrFolder, "A_ACT.csv")) : Entry(kzdOrFolder, "A_ACT.csv");
            // The header ends at the first '\r', so this works only for CRLF text such as the
            // tables written here.
            string[] head = text.Substring(0, text.IndexOf('\r')).Split(',');
            // A column missing from the header reads as "0". The charts written by Chart have no
            // S_STATUS column, so their bars end in status 0.
            Func<string[], string, string> cell = (c, name) => Array.IndexOf(head, name) < 0 ? "0" : c[Array.IndexOf(head, name)];
            // Substring(5, 5) takes the MM/dd part out of a yyyy/MM/dd value, and the status is
            // shown as a raw number, so each bar reads "id MM/dd-MM/dd status".
            return Rows(text).Select(c => $"{c[0]} {cell(c, "S_ES").Substring(5, 5)}-{cell(c, "S_EF").Substring(5, 5)} {cell(c, "S_STATUS")}").ToArray();
        }

        private static string[][] Rows(string csv)
        {
            // Empty lines and the header are dropped, and each line is then split on every comma,
            // so a quoted field that contains a comma is not kept together.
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
            // R1 has a single unit and both A1 and A2 need it, so only one of them can run at a
            // time. The forward pass pulls every mid-month bar back to the chart's first day, and
            // A2 and A3 both begin when A1's two days end.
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
                // The options sit in A_OPRDES as a ValvaliaOptions row, quoted as one CSV field.
                // Backward with LateFinish pushes the bars to the end of the edit range, with A1
                // ending on the day A2 and A3 run.
                chart.Table("A_OPRDES", "RN,NAME,DES", "1,ValvaliaOptions,\"" + Basic.Replace("Forward", "Backward").Replace("EarlyStart", "LateFinish") + "\"");
                var (code, _, bars, _) = Batch("-embed", chart.Path);
                Assert.Equal(0, code);
                Assert.Equal(new[] { "A1 04/27-04/29 0", "A2 04/29-04/30 0", "A3 04/29-04/30 0" }, bars);
            }
        }

        [Fact]
        public void LoopBrokenOptionsAndMissingInputEndWithDataError()
        {
            // The type 1 link from A3 back to A1 closes a cycle with the A1-to-A3 link. The run
            // then ends with code 2 and every date stays where it was.
            using (var chart = Chart(constraints: "A1,A3,0,0;A3,A1,1,0"))
            {
                var (code, errors, bars, _) = Batch(Basic, chart.Path);
                Assert.Equal(2, code);
                Assert.Contains("コンストレイントがループしています。", errors);
                // Only the bars on the loop stay shown; A2 is greyed out, nothing moved.
                Assert.Equal(new[] { "A1 04/10-04/12 0", "A2 04/10-04/11 65536", "A3 04/10-04/11 0" }, bars);

                (code, errors, bars, _) = Batch("<ScheduleOptions><direction>Sideways</direction></ScheduleOptions>", chart.Path);
                // An unknown direction makes the options unreadable, and the engine returns before
                // writing any output chart, so Batch gives null bars.
                Assert.Equal(2, code);
                Assert.Contains("スケジューリングオプションファイルの読み取りに失敗しました。", errors);
                Assert.Null(bars);

                (code, errors, bars, _) = Batch(Basic, chart.Path + "-missing");
                // A missing input path gives the same exit code 2, but with a different message.
                Assert.Equal(2, code);
                Assert.Contains("入力工程'sファイルのオープンに失敗しました。", errors);
            }
        }

        [Fact]
        public void OptionsBeyondTheBasicModeEndWithTheLicenceError()
        {
            using (var chart = Chart())
            {
                // The dialog's default options (ResourceOptimizing, Delay) are not the free basic mode.
                var (code, errors, bars, _) = Batch(Basic.Replace(">Limit<", ">ResourceOptimizing<").Replace("FirstIsHighest", "Delay"), chart.Path);
                // A refused licence also ends with code 2, yet an output chart is written, with A1
                // left at its input dates.
                Assert.Equal(2, code);
                Assert.Contains("ライセンスがありません", errors);
                Assert.Equal("A1 04/10-04/12 0", bars[0]);

                // Group priority, here over rows directly under the root whose activities have no group notes.
                chart.Table("A_NODE1", "S_STORED_NODEID,S_GROUP", "R,1", "N1,0", "N2,0", "N3,0")
                    .Table("A_TREE1", "S_STORED_NODEID,S_PARENT_STORED_NODEID", "R,", "N1,R", "N2,R", "N3,R")
                    .Table("A_REL1", "S_STORED_OBJID,S_STORED_NODEID", "A1,N1", "A2,N2", "A3,N3");
                (code, errors, bars, _) = Batch(Basic.Replace("<key>EarlyStart</key>", "<key>Group</key>"), chart.Path);
                // Changing only the sort key to Group, after writing the node tables that define
                // the groups, is enough for this run to be refused too.
                Assert.Equal(2, code);
                Assert.Contains("ライセンスがありません", errors);
            }
        }

        [Fact]
        public void ConstraintTypesAndLagsFollowAFixedBar()
        {
            // A1 has started (fixed at 04/05-04/07); A2 SS+1 day but waits for R1, A3 FF+1 day, A4 SF.
            using (var chart = Chart(new[] { "A1,2026/04/05,2026/04/07,2880,50", "A2,2026/04/10,2026/04/11,1440", "A3,2026/04/10,2026/04/11,1440",
                "A4,2026/04/10,2026/04/11,1440" }, "A1,A2,1,1440;A1,A3,2,1440;A1,A4,3,0"))
            {
                // A1 keeps its started dates. A2's SS lag of one day would allow it to start a day
                // after A1 starts, but R1 is busy until A1 ends, so A2 starts then. A3 must finish
                // at least a day after A1 and lasts one day, so it runs alongside A2. A4's SF link
                // with no lag makes A4 finish when A1 starts.
                var (code, _, bars, _) = Batch(Basic, chart.Path);
                Assert.Equal(0, code);
                Assert.Equal(new[] { "A1 04/05-04/07 0", "A2 04/07-04/08 0", "A3 04/07-04/08 0", "A4 04/04-04/05 0" }, bars);
            }
        }

        [Fact]
        public void ABarThatCannotBePlacedEndsUnplacedAndTheOthersAreGreyedOut()
        {
            // R1 is available only for the chart's first three days. A1 uses two of them and A3
            // follows it, which leaves one day, too short for A2's two. A2 therefore keeps its
            // input dates, the run returns code 3, and the placed bars get a non-zero status.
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
            // A2's S_NOTE1 field, which comes after an empty S_PC, lists R2;R1. The first listed
            // resource is taken, and R2 is free from the start, so A2 no longer waits for A1. Its
            // A_RES row changes from R1 to R2.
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

    /// <summary>015: the modes that open windows, each job driven through its own handlers.</summary>
    [Collection("Part015")]
    public class Part015WindowTests
    {
        /// <summary>
        /// These are the bars as Chart writes them, each with status 0 because there is no S_STATUS
        /// column. Tests compare against them to show that nothing moved.
        /// </summary>
        private static readonly string[] Unchanged = { "A1 04/10-04/12 0", "A2 04/10-04/11 0", "A3 04/10-04/11 0" };

        /// <summary>
        /// Searches the whole control tree and takes the first match; a missing name makes the [0]
        /// index throw.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control { return (T)form.Controls.Find(name, true)[0]; }

        /// <summary>Clicks a control the way the form does: through its Click handler.</summary>
        private static void Click(Form form, string control)
        {
            // Calling the private handler directly, with a null sender, ignores the control's
            // Enabled state. buttonRun is disabled without a licence, yet the refusal tests still
            // reach its handler this way.
            form.GetType().GetMethod(control + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void ScheduleFromTheDialogIsRefusedWithoutALicence()
        {
            // The dialog's options are not the free basic mode: the engine refuses, nothing moves.
            using (var chart = Part015Tests.Chart())
            using (var robot = new Robot(Robot.On<ParameterDialog>(d => Click(d, "buttonRun")), Robot.Expect("ライセンスがありません")))
            {
                // KamuiSchedule blocks while its dialog runs modally. Meanwhile the Robot clicks
                // Run and accepts the message that contains the expected text.
                new ValvaliaMain().KamuiSchedule(chart.Path, null);
                robot.AssertDone();
                Assert.Equal(Unchanged, Part015Tests.Bars(chart.Path));
            }
        }

        [Fact]
        public void ScheduleIntoANewDocumentIsRefusedWithoutALicence()
        {
            using (var chart = Part015Tests.Chart())
            using (var robot = new Robot(Robot.On<ParameterDialog>(d => Click(d, "buttonNewKouteizu")), Robot.Answer(DialogResult.No),
                Robot.Expect("ライセンスがありません")))
            {
                // The new document is created in the temp folder under a name the test cannot
                // predict. The .kzd files there are listed before the run, and the single extra
                // file afterwards is taken; Single fails if none or several appear.
                string[] before = Directory.GetFiles(Path.GetTempPath(), "*.kzd");
                try
                {
                    new ValvaliaMain().KamuiSchedule(chart.Path, null);
                }
                catch (Win32Exception)
                {
                    // Opening the new document needs a program associated with .kzd; there is none here.
                }
                robot.AssertDone();
                string kzd = Directory.GetFiles(Path.GetTempPath(), "*.kzd").Except(before).Single();
                try
                {
                    Assert.Equal(Unchanged, Part015Tests.Bars(kzd));
                    Assert.Equal(Unchanged, Part015Tests.Bars(chart.Path));
                }
                finally
                {
                    // The new document is outside any TransportFolder, so it has to be deleted
                    // here.
                    File.Delete(kzd);
                }
            }
        }

        [Fact]
        public void CancelKeepsTheBarsAndSavesTheOptionsWhenAsked()
        {
            using (var chart = Part015Tests.Chart())
            using (var robot = new Robot(Robot.On<ParameterDialog>(d => Click(d, "buttonCancel")), Robot.Answer(DialogResult.No)))
            {
                Assert.Equal(ExitCode.Normal, new ValvaliaMain().KamuiSchedule(chart.Path, null));
                robot.AssertDone();
                Assert.Equal(Unchanged, Part015Tests.Bars(chart.Path));
                // Chart writes A_OPRDES with only its header, so finding the EarlyStart key shows
                // that the dialog's options were written back even though nothing was scheduled.
                Assert.Contains("<key>EarlyStart</key>", File.ReadAllText(Path.Combine(chart.Path, "A_OPRDES.csv")));
            }
        }

        private static ParameterDialog Dialog(TransportFolder chart)
        {
            var command = new KZCommand(new KZDocument());
            command.LoadDocument(chart.Path, false);
            // Loads the chart into the engine's network and shows the dialog modelessly, so a test
            // can set and click its controls without a Robot.
            var dialog = new ParameterDialog(ValvaliaKzdConverter.KzdToValvalia(KzdNetwork.LoadFromKzd(command, null)));
            dialog.Show();
            return dialog;
        }

        [Fact]
        public void PriorityUpAndDownReorderTheRulesAndOnlyTheFreeModeIsEnabled()
        {
            using (var chart = Part015Tests.Chart())
            using (var dialog = Dialog(chart))
            {
                var list = Find<CheckedListBox>(dialog, "checkedListBoxPriority");
                // The assertion implies the list starts with Group, EarlyStart, TotalFloat. Moving
                // index 1 down gives Group, TotalFloat, EarlyStart, and two Up clicks then lift
                // EarlyStart to the top, which works only if the selection follows the moved item.
                list.SelectedIndex = 1;
                Click(dialog, "buttonPriorityDown");
                Assert.Equal(new[] { PrioirtyItemKey.Group, PrioirtyItemKey.TotalFloat, PrioirtyItemKey.EarlyStart }, list.Items.Cast<PriorityItem>().Take(3).Select(i => i.Key).ToArray());
                Click(dialog, "buttonPriorityUp");
                Click(dialog, "buttonPriorityUp");
                Assert.Equal(PrioirtyItemKey.EarlyStart, ((PriorityItem)list.Items[0]).Key);
                Assert.True(list.GetItemChecked(0));
                // No licence: run, options files, priorities and splitting stay disabled; the new-document run does not.
                Assert.False(Find<Button>(dialog, "buttonRun").Enabled || list.Enabled || Find<CheckBox>(dialog, "checkBoxSplit").Enabled);
                Assert.True(Find<Button>(dialog, "buttonNewKouteizu").Enabled);
            }
        }

        [Fact]
        public void OptionsAreSavedToAndLoadedFromAFile()
        {
            using (var chart = Part015Tests.Chart())
            using (var dir = new TransportFolder())
            using (var dialog = Dialog(chart))
            {
                string file = Path.Combine(dir.Path, "saved.xml");
                using (var robot = new Robot(Robot.FileName(file)))
                {
                    Click(dialog, "buttonOptionSave");
                    robot.AssertDone();
                }
                Assert.Contains("<direction>Forward</direction>", File.ReadAllText(file));
                // Overwriting the saved file with Backward and LateFinish means the load has to
                // change both the radio button and the single checked priority.
                File.WriteAllText(file, Part015Tests.Basic.Replace("Forward", "Backward").Replace("EarlyStart", "LateFinish"));
                using (var robot = new Robot(Robot.FileName(file)))
                {
                    Click(dialog, "buttonOptionLoad");
                    robot.AssertDone();
                }
                Assert.True(Find<RadioButton>(dialog, "radioButtonBackward").Checked);
                Assert.Equal(PrioirtyItemKey.LateFinish, Find<CheckedListBox>(dialog, "checkedListBoxPriority").CheckedItems.Cast<PriorityItem>().Single().Key);
            }
        }

        [Fact]
        public void SkillEditingWritesHoldersOrderAndRatiosToTheResourceMaster()
        {
            // SK1 is held by R1 then R2; R2 is moved first and given ratios 2 (duration) and 1.5 (quantity).
            using (var chart = Part015Tests.Chart()
                .Table("A_RDEF", "CODE,DES", "R1,worker", "R2,crane", "SK1,R1;R2")
                .Table("A_NODER", "S_STORED_NODEID,S_CODE,S_GROUP", "RR,,0", "N1,R1,1", "N2,R2,1", "N3,SK1,1")
                .Table("A_TREER", "S_STORED_NODEID,S_PARENT_STORED_NODEID", "RR,", "N1,RR", "N2,RR", "N3,RR"))
            using (var robot = new Robot(
                Robot.On<RealResourcesDialog>(d =>
                {
                    var resources = Find<ComboBox>(d, "comboBoxResources");
                    // R2 is picked by the start of its item's text rather than by its position in
                    // the list.
                    resources.SelectedIndex = resources.Items.Cast<object>().ToList().FindIndex(i => i.ToString().StartsWith("R2"));
                    Find<CheckedListBox>(d, "checkedListBoxSkills").SelectedIndex = 0;
                    // Each of these clicks opens a dialog that the next queued step handles. End
                    // closes the window, and the Yes answer goes to the message box that follows.
                    Click(d, "buttonPriority");
                    Click(d, "buttonEditRatio");
                    Click(d, "buttonEnd");
                }),
                Robot.On<SkillPrioritiesDialog>(d =>
                {
                    // With R1 then R2 as stored, index 1 is R2, and Up moves it to first place.
                    Find<ListBox>(d, "listBoxAlternatives").SelectedIndex = 1;
                    Click(d, "buttonUp");
                    Click(d, "buttonSave");
                }),
                Robot.On<SkillRatioDialog>(d =>
                {
                    Find<TextBox>(d, "textBoxDurationRatio").Text = "2";
                    Find<TextBox>(d, "textBoxQuantityRatio").Text = "1.5";
                    Click(d, "buttonSave");
                }),
                Robot.Answer(DialogResult.Yes)))
            {
                Assert.Equal(ExitCode.Normal, new ValvaliaMain().SkillEdit(chart.Path));
                robot.AssertDone();
                // The expected row lists R2 first with its two ratios after colons, and R1 without
                // ratios.
                Assert.Contains("SK1,R2:2:1.5;R1", chart.Rows("A_RDEF"));
            }
        }

        [Fact]
        public void HelpShowsTheVersionAndNoLicence()
        {
            using (var help = new HelpDialog())
            {
                help.Show();
                Assert.StartsWith("ZalriTra.Kamui.Valvalia 1.0.0.0", Find<Label>(help, "labelVersion").Text);
                // The PC identifier is three groups of four hexadecimal digits, and neither
                // licence box is checked.
                Assert.Matches("^[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}$", Find<TextBox>(help, "textBoxPCID").Text);
                Assert.False(Find<CheckBox>(help, "checkBoxBasic").Checked || Find<CheckBox>(help, "checkBoxSkills").Checked);
            }
        }
    }

    /// <summary>Acts, in order, on the windows a job opens, from the message loop's idle time. A
    /// message box no step expects is answered Cancel and noted, so that nothing waits for a user.</summary>
    internal sealed class Robot : IDisposable
    {
        /// <summary>
        /// Only the head step is ever tried, so a window that matches a later step is ignored until
        /// every earlier step has acted.
        /// </summary>
        private readonly Queue<(Func<Form, bool> match, Action<Form> act)> steps;
        /// <summary>
        /// Each entry describes a message box that no step matched and that was already cancelled.
        /// AssertDone requires this list to be empty.
        /// </summary>
        private readonly List<string> unexpected = new List<string>();

        internal Robot(params (Func<Form, bool>, Action<Form>)[] steps)
        {
            this.steps = new Queue<(Func<Form, bool>, Action<Form>)>(steps);
            // Application.Idle is a static event, so the handler stays attached until Dispose, and
            // an undisposed Robot would act on later tests' windows.
            Application.Idle += OnIdle;
        }

        /// <summary>
        /// Message boxes are recognised by the name of Mono's internal form type.
        /// </summary>
        private static bool IsMessageBox(Form form) { return form.GetType().Name == "MessageBoxForm"; }

        internal static (Func<Form, bool>, Action<Form>) On<T>(Action<T> act) where T : Form
        {
            return (f => f is T, f => act((T)f));
        }

        internal static (Func<Form, bool>, Action<Form>) Answer(DialogResult answer)
        {
            // Matches any message box, whatever its text. Setting DialogResult closes a modal form
            // with that result.
            return (IsMessageBox, f => f.DialogResult = answer);
        }

        /// <summary>Accepts a message box whose message (Mono's MessageBoxForm.msgbox_text) shows the text.</summary>
        internal static (Func<Form, bool>, Action<Form>) Expect(string text)
        {
            // A box with other text does not match, so it is cancelled and recorded as unforeseen
            // instead of being accepted.
            return (f => IsMessageBox(f) && ((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Contains(text),
                f => f.DialogResult = DialogResult.OK);
        }

        /// <summary>Types the file name into an open or save dialog and accepts it.</summary>
        internal static (Func<Form, bool>, Action<Form>) FileName(string path)
        {
            return (f => f.GetType().Name == "DialogForm", f =>
            {
                var controls = All(f).ToList();
                // The first plain ComboBox whose text has no "*." is taken as the file name box,
                // which leaves the file type filter alone. The exact type test excludes
                // subclasses.
                controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Text.Contains("*.")).Text = path;
                controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
        }

        private static IEnumerable<Control> All(Control control)
        {
            // Walks the tree depth-first, each control before its children, so controls inside
            // nested panels are found too.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private void OnIdle(object sender, EventArgs e)
        {
            // OpenForms is in opening order, so reversing it puts the newest window, normally the
            // modal one on top, first.
            List<Form> forms = Application.OpenForms.Cast<Form>().Where(f => f.Visible).Reverse().ToList();
            Form target = steps.Count > 0 ? forms.FirstOrDefault(steps.Peek().match) : null;
            if (target != null)
            {
                // The step is removed before it acts. An act that opens a modal dialog runs a
                // nested message loop whose Idle events re-enter this handler, and by then the
                // next step must be at the head of the queue.
                steps.Dequeue().act(target);
                return;
            }
            Form box = forms.FirstOrDefault(IsMessageBox);
            if (box != null)
            {
                // The caption and every control text are recorded so that a failing AssertDone
                // shows what appeared. Cancel then closes the box so the job does not wait.
                unexpected.Add(box.Text + ": " + string.Join(" ", All(box).Select(c => c.Text)));
                box.DialogResult = DialogResult.Cancel;
            }
        }

        internal void AssertDone()
        {
            Assert.Empty(unexpected);
            // A step whose window never appeared leaves the queue non-empty.
            Assert.Empty(steps);
        }

        public void Dispose() { Application.Idle -= OnIdle; }
    }
}
