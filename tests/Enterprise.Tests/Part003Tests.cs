/*
 * Tests the window that registers a supply quantity for each resource over the document's edit
 * period in A_AV. Register builds SetResouceForm on a folder, sets the overwrite check box and the
 * quantity, and calls its private OkButton_Click through reflection inside MessageBoxes.Answer.
 * Tests then compare the box texts and the rows of A_AV.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZalriTra.SupplyResouceAmount;
using R = ZalriTra.SupplyResourceAmount.Properties.Resources;

namespace Enterprise.Tests
{
    public class Part003Tests
    {
        /// <summary>
        /// The edit period is 04/10 to 04/20: R1's span covers it, R2's ends before it and R3 has
        /// none; status fills the DOCUMENT row of A_GLOBAL.
        /// </summary>
        private static TransportFolder Document(string status = "0")
        {
            return new TransportFolder()
                .Table("A_GLOBAL", "S_KEY,S_STATUS", "DOCUMENT," + status)
                .Table("A_ODOC", "EDIT_FROM,EDIT_UNTIL", "2026/04/10,2026/04/20")
                .Table("A_RDEF", "CODE,DES", "R1,Crane", "R2,Welder", "R3,Truck")
                .Table("A_AV", "S_CODE,S_DFRA,S_DTOA,S_QTYA",
                    "R1,2026/04/01,2026/04/30,2", "R2,2026/04/01,2026/04/05,3");
        }

        /// <summary>Creates the real window behind its licence check and clicks 登録.</summary>
        private static System.Collections.Generic.List<string> Register(string folder, bool overwrite, decimal quantity, DialogResult answer = DialogResult.OK)
        {
            // The Controls key lookup below searches only the form's direct children, so both
            // controls must sit on the form itself or the cast value is null.
            using (var form = new SetResouceForm(folder))
            {
                ((CheckBox)form.Controls["checkOverwrite"]).Checked = overwrite;
                ((NumericUpDown)form.Controls["updownSupply"]).Value = quantity;
                return MessageBoxes.Answer(() => typeof(SetResouceForm).GetMethod("OkButton_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { null, null }), answer);
            }
        }

        [Fact]
        public void OverwriteAddsTheQuantityOnlyToResourcesWithoutASpanInThePeriod()
        {
            using (var doc = Document())
            {
                // With overwrite on, R1 keeps its covering span and gets nothing; R2 and R3 each
                // get a new 04/10 to 04/20 row of 5, and no box is shown.
                Assert.Empty(Register(doc.Path, true, 5));
                Assert.Equal(new[] { "R1,2026/04/01 00:00:00,2026/04/30 00:00:00,2", "R2,2026/04/01 00:00:00,2026/04/05 00:00:00,3",
                    "R2,2026/04/10 00:00:00,2026/04/20 00:00:00,5", "R3,2026/04/10 00:00:00,2026/04/20 00:00:00,5" }, doc.Rows("A_AV"));
            }
        }

        [Fact]
        public void CuttingSplitsSpansAroundThePeriodGivesEveryResourceTheSpanAndReports()
        {
            using (var doc = Document())
            {
                // Without overwrite a confirmation comes first, then an information box.
                var boxes = Register(doc.Path, false, 1.5m);
                Assert.Equal(new[] { R.LANG_MSG_SRA + ": " + R.LANG_MSG_OVERWRITE_RESOURCE, R.LANG_MSGTITLE_INFO + ": " + R.LANG_MSG_NOTEDITSPAN }, boxes);
                // R1's span is cut into the parts before and after the period, each keeping 2;
                // R2's earlier span stays; all three resources get a period row of 1.5.
                Assert.Equal(new[] { "R1,2026/04/01 00:00:00,2026/04/10 00:00:00,2", "R1,2026/04/20 00:00:00,2026/04/30 00:00:00,2",
                    "R2,2026/04/01 00:00:00,2026/04/05 00:00:00,3", "R1,2026/04/10 00:00:00,2026/04/20 00:00:00,1.5",
                    "R2,2026/04/10 00:00:00,2026/04/20 00:00:00,1.5", "R3,2026/04/10 00:00:00,2026/04/20 00:00:00,1.5" }, doc.Rows("A_AV"));
            }
        }

        [Fact]
        public void CancelledConfirmationLeavesTheDocumentAlone()
        {
            using (var doc = Document())
            {
                string[] before = doc.Rows("A_AV");
                // Cancelling the confirmation shows only that box and stops before anything is
                // written.
                Assert.Single(Register(doc.Path, false, 1, DialogResult.Cancel));
                Assert.Equal(before, doc.Rows("A_AV"));
            }
        }

        [Fact]
        public void ConfirmationSaysTheRegisteredInformationIsLost()
        {
            // Pins the confirmation text to a literal, so rewording it in the resources fails
            // here.
            using (var doc = Document())
                Assert.Equal(new[] { R.LANG_MSG_SRA + ": スパン区間を、登録範囲を上書きしていいですか？\n\n登録した情報はすべて消滅します。" },
                    Register(doc.Path, false, 1, DialogResult.Cancel));
        }

        [Fact]
        public void WriteProtectedOrResourcelessDocumentsAreRefused()
        {
            using (var doc = Document("1"))
            {
                // A write-protected document is refused with an information box, and A_AV keeps
                // its two rows.
                Assert.Equal(new[] { R.LANG_MSGTITLE_INFO + ": " + R.LANG_MSG_WRITEPROTECTED }, Register(doc.Path, true, 5));
                Assert.Equal(2, doc.Rows("A_AV").Length);
                // Rewrites A_GLOBAL to status 0 and leaves A_RDEF with only its header, giving a
                // writable document without resources.
                doc.Table("A_GLOBAL", "S_KEY,S_STATUS", "DOCUMENT,0").Table("A_RDEF", "CODE,DES");
                Assert.Equal(new[] { R.LANG_MSGTITLE_INFO + ": " + R.LANG_MSG_NORESOURCE }, Register(doc.Path, true, 5));
            }
        }

        [Fact]
        public void NoArgumentShowsTheSystemError()
        {
            // Calls the program's entry point with no arguments, which must show exactly one box
            // captioned with the system-error text.
            var boxes = MessageBoxes.Answer(() => typeof(SetResouceForm).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }));
            Assert.Single(boxes);
            Assert.StartsWith(R.LANG_MSG_SYSTEM_ERROR + ": ", boxes[0]);
        }
    }
}
