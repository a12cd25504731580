/*
 * A WinForms dialog that reorders the bars inside the group rows of a loaded document. The
 * constructor loads the document from the transport directory and restores the previous dialog
 * settings from the document's Ohide rows. The Exec handler validates the input and copies the
 * sort key, order, target views and time windows into fields. It then runs the sort on a progress
 * dialog's background worker, which reads only those fields and never the controls. Closing the
 * form writes the settings back into the A_OHIDE table and saves the document unless formCancel is
 * set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using ZalriTra.BarSort.Properties;
using ZalriTra.KzdLib;
using ZalriTra.KzdLib.Foundation;
using ZalriTra.KzTools.Document;
using ZalriTra.Uran.Support;

namespace ZalriTra.BarSort
{
    public class MainForm : Form
    {
        /// <summary>
        /// This property is static because the initializer of the instance field cmd below refers
        /// to it, and C# field initializers cannot use instance members. The one document is shared
        /// by every MainForm instance.
        /// </summary>
        private static KZDocument Doc { get; set; } = new KZDocument();

        private KZCommand cmd = new KZCommand(Doc);
        /// <summary>
        /// The same directory is used by LoadDocument in the constructor and by SaveDocument in
        /// FormClosed.
        /// </summary>
        private string transportDir = string.Empty;
        /// <summary>
        /// Set by the Cancel button or a cancelled progress run, and reset at the start of each
        /// Exec; FormClosed skips SaveDocument while it is true.
        /// </summary>
        private bool formCancel;

        /// <summary>
        /// Non-null only when the constructor receives a group id; the sort then covers that
        /// group's subtree and ignores the view checkboxes.
        /// </summary>
        private KzTreeNode SelectedGroup { get; set; }
        /// <summary>
        /// Filled only when SelectedGroup is null; otherwise it keeps its default and is passed as
        /// is to CheckUnableToEdit.
        /// </summary>
        private List<TreeId> TargetViewTreeIds { get; set; }
        private SortKeyComboBoxItem SelectedSortKey { get; set; }
        private bool OrderAscChecked { get; set; } = true;
        /// <summary>
        /// The time windows the bars are grouped into, assigned before the worker starts.
        /// SortEachGroupNode uses First().Start and Last().End as the overall span.
        /// </summary>
        private IEnumerable<DateTimeRange> editWeeks;

        private IContainer components;
        private Label label1;
        private GroupBox ViewSelectGroupBox;
        private CheckBox viewCheckBox6;
        private CheckBox viewCheckBox5;
        private CheckBox viewCheckBox4;
        private CheckBox viewCheckBox3;
        private CheckBox viewCheckBox2;
        private CheckBox viewCheckBox1;
        private GroupBox groupBox2;
        private ComboBox sortKeyComboBox;
        private ComboBox startOfWeekComboBox;
        private ComboBox termComboBox;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Button execButton;
        private Button cancelButton;
        private GroupBox groupBox1;
        private RadioButton orderDescRadioButton;
        private RadioButton orderAscRadioButton;

        /// <summary>
        /// InitializeComponent must come first because the Set* calls write into controls.
        /// SetSortKeyName must run before SetFormValue so that the saved sort key index refers to
        /// the twelve items it adds and not to the single designer item.
        /// </summary>
        public MainForm(string transDir, string groupId)
        {
            InitializeComponent();
            transportDir = transDir;

            cmd.LoadDocument(transportDir);

            if (!string.IsNullOrEmpty(groupId))
            {
                SelectedGroup = cmd.Document.GetGroupNode(groupId);
                // The view choice is irrelevant when a group is given, so the checkboxes are
                // locked.
                ViewSelectGroupBox.Enabled = false;
            }

            SetViewName();
            SetSortKeyName();
            SetFormValue();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This runs after base.OnLoad, so any Load handlers have already run when the check is
            // made.
            QuickChecker.Check(LicenseBits.Normal);
        }

        /// <summary>
        /// Checkboxes 1-5 map to Navi1-Navi5 and checkbox 6 maps to List; SetFormValue and
        /// GetSelectedTreeIds use the same mapping.
        /// </summary>
        private void SetViewName()
        {
            viewCheckBox1.Text = Doc.GetViewName(TreeId.Navi1);
            viewCheckBox2.Text = Doc.GetViewName(TreeId.Navi2);
            viewCheckBox3.Text = Doc.GetViewName(TreeId.Navi3);
            viewCheckBox4.Text = Doc.GetViewName(TreeId.Navi4);
            viewCheckBox5.Text = Doc.GetViewName(TreeId.Navi5);
            viewCheckBox6.Text = Doc.GetViewName(TreeId.List);
        }

        private void SetSortKeyName()
        {
            sortKeyComboBox.Items.Clear();
            // The order of these items defines the indexes saved under bar-sort-selected-sortKey,
            // so reordering them changes the meaning of indexes already saved.
            sortKeyComboBox.Items.Add(new SortKeyComboBoxItem(SortKeyComboBoxItemKey.StartDate, Resources.LANG_COMBOBOX_KEYSTARTDATE));
            sortKeyComboBox.Items.Add(new SortKeyComboBoxItem(SortKeyComboBoxItemKey.EndDate, Resources.LANG_COMBOBOX_KEYENDDATE));
            sortKeyComboBox.Items.Add(new SortKeyComboBoxItem(SortKeyComboBoxItemKey.Note1, Doc.GetActivityBarDialogFieldTitle("NOTE1", Resources.LANG_COMBOBOX_KEYNOTE1)));
            sortKeyComboBox.Items.Add(new SortKeyComboBoxItem(SortKeyComboBoxItemKey.Note2, Doc.GetActivityBarDialogFieldTitle("NOTE2", Resources.LANG_COMBOBOX_KEYNOTE2)));
            sortKeyComboBox.Items.Add(new SortKeyComboBoxItem(SortKeyComboBoxItemKey.Note3, Doc.GetActivityBarDialogFieldTitle("NOTE3", Resources.LANG_COMBOBOX_KEYNOTE3)));
            sortKeyComboBox.Items.Add(new SortKeyComboBoxItem(SortKeyComboBoxItemKey.Note4, Doc.GetActivityBarDialogFieldTitle("NOTE4", Resources.LANG_COMBOBOX_KEYNOTE4)));
            sortKeyComboBox.Items.Add(new SortKeyComboBoxItem(SortKeyComboBoxItemKey.Note5, Doc.GetActivityBarDialogFieldTitle("NOTE5", Resources.LANG_COMBOBOX_KEYNOTE5)));
            sortKeyComboBox.Items.Add(new SortKeyComboBoxItem(SortKeyComboBoxItemKey.Note6, Doc.GetActivityBarDialogFieldTitle("NOTE6", Resources.LANG_COMBOBOX_KEYNOTE6)));
            sortKeyComboBox.Items.Add(new SortKeyComboBoxItem(SortKeyComboBoxItemKey.Note7, Doc.GetActivityBarDialogFieldTitle("NOTE7", Resources.LANG_COMBOBOX_KEYNOTE7)));
            sortKeyComboBox.Items.Add(new SortKeyComboBoxItem(SortKeyComboBoxItemKey.Note8, Doc.GetActivityBarDialogFieldTitle("NOTE8", Resources.LANG_COMBOBOX_KEYNOTE8)));
            sortKeyComboBox.Items.Add(new SortKeyComboBoxItem(SortKeyComboBoxItemKey.Note9, Doc.GetActivityBarDialogFieldTitle("NOTE9", Resources.LANG_COMBOBOX_KEYNOTE9)));
            sortKeyComboBox.Items.Add(new SortKeyComboBoxItem(SortKeyComboBoxItemKey.Note10, Doc.GetActivityBarDialogFieldTitle("NOTE10", Resources.LANG_COMBOBOX_KEYNOTE10)));
        }

        /// <summary>
        /// Defaults are applied first and the saved Ohide values last, so saved values win. For
        /// example, if the active tree is Navi2 but view1 is saved as "1" and view2 as "0", box 1
        /// ends up checked and box 2 unchecked.
        /// </summary>
        private void SetFormValue()
        {
            switch (Doc.ActiveTreeId)
            {
                case TreeId.Navi1:
                    viewCheckBox1.Checked = true;
                    break;
                case TreeId.Navi2:
                    viewCheckBox2.Checked = true;
                    break;
                case TreeId.Navi3:
                    viewCheckBox3.Checked = true;
                    break;
                case TreeId.Navi4:
                    viewCheckBox4.Checked = true;
                    break;
                case TreeId.Navi5:
                    viewCheckBox5.Checked = true;
                    break;
                case TreeId.List:
                    viewCheckBox6.Checked = true;
                    break;
            }

            termComboBox.SelectedIndex = 0;
            startOfWeekComboBox.SelectedIndex = 0;
            sortKeyComboBox.SelectedIndex = 0;
            orderAscRadioButton.Checked = true;

            var ohides = Doc.GetOhides();
            SetOhideValueToForm(ohides, viewCheckBox1, "bar-sort-selected-view1");
            SetOhideValueToForm(ohides, viewCheckBox2, "bar-sort-selected-view2");
            SetOhideValueToForm(ohides, viewCheckBox3, "bar-sort-selected-view3");
            SetOhideValueToForm(ohides, viewCheckBox4, "bar-sort-selected-view4");
            SetOhideValueToForm(ohides, viewCheckBox5, "bar-sort-selected-view5");
            SetOhideValueToForm(ohides, viewCheckBox6, "bar-sort-selected-view6");
            // Checking one radio button unchecks the other. If both are saved as "1", Desc wins
            // because it is applied last. If both are saved as "0", neither is checked and Exec
            // takes false as the order flag.
            SetOhideValueToForm(ohides, orderAscRadioButton, "bar-sort-selected-orderAsc");
            SetOhideValueToForm(ohides, orderDescRadioButton, "bar-sort-selected-orderDesc");
            SetOhideValueToForm(ohides, sortKeyComboBox, "bar-sort-selected-sortKey");
            SetOhideValueToForm(ohides, startOfWeekComboBox, "bar-sort-selected-startOfWeek");
            SetOhideValueToForm(ohides, termComboBox, "bar-sort-selected-term");

            // This is needed besides the SelectedIndexChanged handler, because restoring an index
            // equal to the current one raises no event.
            startOfWeekComboBox.Enabled = termComboBox.SelectedIndex == 1 ? false : true;
        }

        /// <summary>
        /// A missing key leaves the control unchanged, and for duplicate keys the first row wins.
        /// Only the exact string "1" checks the box.
        /// </summary>
        private void SetOhideValueToForm(List<Ohide> ohideRows, CheckBox viewCheckBox1, string keyString)
        {
            var ohide = ohideRows.FirstOrDefault(row => row.Key == keyString);
            if (ohide != null)
            {
                viewCheckBox1.Checked = ohide.Value == "1" ? true : false;
            }
        }

        private void SetOhideValueToForm(List<Ohide> ohideRows, RadioButton radioButton1, string keyString)
        {
            var ohide = ohideRows.FirstOrDefault(row => row.Key == keyString);
            if (ohide != null)
            {
                radioButton1.Checked = ohide.Value == "1" ? true : false;
            }
        }

        private void SetOhideValueToForm(List<Ohide> ohideRows, ComboBox comboBox1, string keyString)
        {
            var ohide = ohideRows.FirstOrDefault(row => row.Key == keyString);
            if (ohide != null)
            {
                // A non-numeric value makes int.Parse throw FormatException, and an index past the
                // item count throws ArgumentOutOfRangeException. Both happen in the constructor
                // with no handler here.
                comboBox1.SelectedIndex = int.Parse(ohide.Value);
            }
        }

        /// <summary>
        /// The checks run in a fixed order: read-only document, view selection, edit protection of
        /// the targets, bars in the edit term, then user confirmation. The form stays disabled
        /// during the run to block a second click, so every early return and every catch re-enables
        /// it.
        /// </summary>
        private void ExecButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Enabled = false;
                formCancel = false;

                if (UnableEditCheck.CheckReadOnly(cmd))
                {
                    throw new AppException(Resources.LANG_MSG_WRITEPROTECT);
                }

                if (SelectedGroup == null)
                {
                    // Views are gathered only when no group was given; an empty selection warns
                    // the user and returns without running the sort.
                    TargetViewTreeIds = GetSelectedTreeIds();
                    if (TargetViewTreeIds.Count == 0)
                    {
                        MessageBox.Show(Resources.LANG_MSG_SELECTVIEW, Resources.LANG_MSGTITLE_SELECTVIEW, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.Enabled = true;
                        return;
                    }
                }

                if (UnableEditCheck.CheckUnableToEdit(cmd, TargetViewTreeIds, SelectedGroup))
                {
                    throw new AppException(Resources.LANG_MSG_NOSORTBYWRITEPROTECT);
                }

                if (!CheckBarsInEditTerm())
                {
                    throw new AppException(Resources.LANG_MSG_NOSORTBYNOBAR);
                }

                if (MessageBox.Show(Resources.LANG_MSG_COMFIRM, Resources.LANG_MSGTITLE_COMFIRM, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    this.Enabled = true;
                    return;
                }

                // These values are copied into fields on the UI thread because the worker thread
                // reads the fields, not the controls.
                SelectedSortKey = (SortKeyComboBoxItem)sortKeyComboBox.SelectedItem;
                OrderAscChecked = orderAscRadioButton.Checked;

                var editFromDate = Doc.GetProjectEditFrom();
                var editUntilDate = Doc.GetProjectEditUntil();
                // Term index 1 means a single window covering the whole edit period, in which case
                // the week-start box is ignored; any other index gives the weekly windows from
                // SetEditWeeks.
                this.editWeeks = termComboBox.SelectedIndex != 1 ?
                                 SetEditWeeks() :
                                 new List<DateTimeRange> { new DateTimeRange(editFromDate, editUntilDate) };

                var progress = new ProgressMessageDialog(Resources.LANG_MSGTITLE_BARSORT, ProgressMessageDialog_DoWork, 100);
                var result = progress.ShowDialog(this);
                // Cancel sets formCancel, so closing does not save. After Abort formCancel stays
                // false, so the document is still saved on close.
                if (result == DialogResult.Cancel)
                {
                    MessageBox.Show(Resources.LANG_MSG_CANCEL);
                    formCancel = true;
                }
                else if (result == DialogResult.Abort)
                {
                    var ex = progress.Error;
                    MessageBox.Show(Resources.LANG_MSGTITLE_ERROR + ex.Message);
                }
                else if (result == DialogResult.OK)
                {
                    var messageStr = (int)progress.Result;
                }

                progress.Dispose();

                this.Enabled = true; // Mono ignores Close() on a disabled form
                Close();
            }
            catch (AppException ex)
            {
                MessageBox.Show(ex.Message, Resources.LANG_MSGTITLE_BARSORT, MessageBoxButtons.OK);

                this.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.LANG_MSGTITLE_SYSTEMERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);

                this.Enabled = true;
            }
        }

        /// <summary>
        /// This runs on the worker thread, so the UI culture is set first to make the progress
        /// strings use the application's language. Result is 10 while sorting and 100 when done;
        /// the OK branch of Exec casts it to int.
        /// </summary>
        private void ProgressMessageDialog_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = ZalriTra.KzdLib.KzTools.UiCulture.GetUICulture();

            // 一連の処理を引数から取得し、実行する
            var backgroundworker = (BackgroundWorker)sender;
            var param = (int)e.Argument;

            // 並び替え処理開始
            backgroundworker.ReportProgress(percentProgress: 0, userState: Resources.LANG_MSG_SORTING);
            e.Result = 10;

            if (SelectedGroup != null)
            {
                NodeSearchAndSort(SelectedGroup);
            }
            else
            {
                ViewAllSort(backgroundworker);
            }

            // 完了を表すには'100'を指定する
            e.Result = 100;
        }

        /// <summary>
        /// The comparisons are strict: with an edit period from day 10 to day 20, a bar whose
        /// S_EF[0] is exactly day 10 is not counted.
        /// </summary>
        private bool CheckBarsInEditTerm()
        {
            var startDate = Doc.GetProjectEditFrom();
            var endDate = Doc.GetProjectEditUntil();

            var barsInEditTerm = cmd.Document.ActivityBars.Where(x => x.S_EF[0] > startDate && x.S_ES[0] < endDate).Count();
            if (barsInEditTerm <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Combo indexes 0-5 become DayOfWeek 1-6 (Monday to Saturday) and index 6 becomes 0
        /// (Sunday). The window is widened to whole weeks and cut into 7-day ranges while each
        /// start is before the window end, so a 21-day window gives three weeks. The TakeWhile
        /// result is deferred, so each enumeration rebuilds it from the locals captured here.
        /// </summary>
        private IEnumerable<DateTimeRange> SetEditWeeks()
        {
            var weekBase = startOfWeekComboBox.SelectedIndex == 6 ? 0 : startOfWeekComboBox.SelectedIndex + 1;

            var windowTerm = new DateTimeRange(Doc.GetProjectEditFrom().FloorWeek((DayOfWeek)weekBase), Doc.GetProjectEditUntil().CeilingWeek((DayOfWeek)weekBase));
            var firstWeek = new DateTimeRange(windowTerm.Start, windowTerm.Start.AddDaysWithSaturation(7));

            return firstWeek.GenerateToFuture(dt => dt.AddDaysWithSaturation(7)).TakeWhile(term => term.Start < windowTerm.End);
        }

        /// <summary>
        /// ToList fixes the set of groups before SortEachGroupNode inserts and removes rows, so
        /// those edits do not change which groups are visited. The root is excluded, and so are
        /// nodes that are not groups.
        /// </summary>
        private void NodeSearchAndSort(KzTreeNode node)
        {
            var groupNodes = node.TraverseTreeAsDepthFirst(n => n.Nodes, n => TreePruning.None).Where(n => !n.IsRoot && n.IsGroupNode).ToList();
            SortEachGroupNode(node.TreeId, groupNodes);
        }

        /// <summary>
        /// Views are sorted in the order of TargetViewTreeIds, and the tree id's enum value is
        /// passed as the progress percentage.
        /// </summary>
        private void ViewAllSort(BackgroundWorker backgroundworker)
        {
            foreach (var eachTree in TargetViewTreeIds)
            {
                var rootNode = Doc.GetRootNode(eachTree);

                backgroundworker.ReportProgress(percentProgress: (int)eachTree, userState: Resources.LANG_MSG_SORTINGVIEW1 + Doc.GetViewName(eachTree) + Resources.LANG_MSG_SORTINGVIEW2);
                var groupNodes = rootNode.TraverseTreeAsDepthFirst(n => n.Nodes, n => TreePruning.None).Where(n => !n.IsRoot && n.IsGroupNode).ToList();
                SortEachGroupNode(eachTree, groupNodes);
            }
        }

        /// <summary>
        /// Each group is handled on its own, and only its direct non-group rows take part. Bars are
        /// kept if they overlap the overall window span, milestones and group bars excepted. They
        /// are grouped and sorted per window, rows are added until the busiest window fits, bars
        /// are moved into place window by window, and surplus empty rows are removed.
        /// </summary>
        private void SortEachGroupNode(TreeId thisTreeId, List<KzTreeNode> groupNodes)
        {
            foreach (var eachGroup in groupNodes)
            {
                // グループのみを除いた行(子工程/子々工程など、最後尾の工程たち)
                var targetChildrenNodes = eachGroup.Nodes.Where(n => !n.IsGroupNode).ToList();

                // グループのみを除いた行から取得した実際のバー(グループバーとマイルストーンは除く)
                var targetBarsInTargetRows = targetChildrenNodes.SelectMany(row => row.AbstractBars.Where(bar => !bar.IsGroupBar() && !bar.IsMilestone())).
                                             Where(bar => bar.GetEndDate(cmd.Document.Calendars) >= editWeeks.First().Start && bar.GetStartDate(cmd.Document.Calendars) < editWeeks.Last().End);

                // 「その行内」で、編集期間内の週ごとに、条件に当てはまる工程を分ける(ここにはしご表示かのチェックもある、並び替えも行う)
                var groupBarsInEditWeeks = CallGroupByWindowforConditions(targetBarsInTargetRows, editWeeks);

                // 空行追加
                var maxCount = groupBarsInEditWeeks.Aggregate(0, (accum, eachTargetBarsInEditTerm) => Math.Max(accum, eachTargetBarsInEditTerm.Count()));
                // maxCount includes bars that started before their window and will not move, so
                // there is always a row for every bar. New rows are added to the local list so
                // they can receive bars.
                while (targetChildrenNodes.Count < maxCount)
                {
                    var insertedNode = cmd.InsertNode(eachGroup, -1);
                    targetChildrenNodes.Add(insertedNode);
                }

                // 編集期間内(週)を見て、移動する
                foreach (var targetBarsIn1TermGroup in groupBarsInEditWeeks)
                {
                    // 移動開始日が、編集期間内より前にあるものを除外(はしご表示で扱い、基本的には移動させない)
                    var gb = targetBarsIn1TermGroup.ToLookup(bar => bar.GetStartDate(cmd.Document.Calendars) < targetBarsIn1TermGroup.Key.Start);

                    // 現在の位置を捨てる
                    var fixedRows = gb[true].Select(x => x.GetTreeNode(thisTreeId));
                    // Except keeps the order of targetChildrenNodes and drops rows held by
                    // carried-over bars. For example, with rows r1, r2, r3, bar A carried over on
                    // r2, and sorted bars B and C, the free rows are r1 and r3.
                    var scrollableRows = targetChildrenNodes.Except(fixedRows);

                    // Zip pairs bars and free rows in order and stops at the shorter sequence, so
                    // in that example B goes to r1 and C to r3.
                    foreach (var zipped in gb[false].Zip(scrollableRows, (bar, row) => Tuple.Create(bar, row)))
                    {
                        cmd.MoveBar(zipped.Item1, zipped.Item2);
                    }
                }

                // 並び替え終えたところで、まだ無駄な空行ができていたら消す
                foreach (var eachRow in targetChildrenNodes.Where(row => row.AbstractBars.Count == 0).ToList())
                {
                    // NodesCount is checked before each removal, so removal stops once the group
                    // has one node left; the ToList above fixes which rows were empty before any
                    // were removed.
                    if (eachGroup.NodesCount > 1)
                    {
                        cmd.RemoveNode(eachRow);
                    }
                }
            }
        }

        /// <summary>
        /// Every case windows bars by the same start-to-end range from the document calendars.
        /// StartDate and the default use GroupByWindow without a key selector, EndDate passes the
        /// end date, and NoteN passes S_NOTE[N-1]. The result is made a list because
        /// SortEachGroupNode enumerates it twice, once in Aggregate and once in foreach.
        /// </summary>
        private List<IGrouping<DateTimeRange, AbstractBar>> CallGroupByWindowforConditions(IEnumerable<AbstractBar> targetBars, IEnumerable<DateTimeRange> editWeeks)
        {
            switch (SelectedSortKey.Key)
            {
                case SortKeyComboBoxItemKey.StartDate:
                    return SortAndGrouping.GroupByWindow(targetBars, bar => new DateTimeRange(bar.GetStartDate(cmd.Document.Calendars), bar.GetEndDate(cmd.Document.Calendars)), editWeeks, OrderAscChecked).ToList();
                case SortKeyComboBoxItemKey.EndDate:
                    return SortAndGrouping.GroupByWindowWithParam(targetBars, bar => new DateTimeRange(bar.GetStartDate(cmd.Document.Calendars), bar.GetEndDate(cmd.Document.Calendars)), editWeeks, bar => bar.GetEndDate(cmd.Document.Calendars), OrderAscChecked).ToList();
                case SortKeyComboBoxItemKey.Note1:
                    return SortAndGrouping.GroupByWindowWithParam(targetBars, bar => new DateTimeRange(bar.GetStartDate(cmd.Document.Calendars), bar.GetEndDate(cmd.Document.Calendars)), editWeeks, bar => bar.GetActivityBar().S_NOTE[0], OrderAscChecked).ToList();
                case SortKeyComboBoxItemKey.Note2:
                    return SortAndGrouping.GroupByWindowWithParam(targetBars, bar => new DateTimeRange(bar.GetStartDate(cmd.Document.Calendars), bar.GetEndDate(cmd.Document.Calendars)), editWeeks, bar => bar.GetActivityBar().S_NOTE[1], OrderAscChecked).ToList();
                case SortKeyComboBoxItemKey.Note3:
                    return SortAndGrouping.GroupByWindowWithParam(targetBars, bar => new DateTimeRange(bar.GetStartDate(cmd.Document.Calendars), bar.GetEndDate(cmd.Document.Calendars)), editWeeks, bar => bar.GetActivityBar().S_NOTE[2], OrderAscChecked).ToList();
                case SortKeyComboBoxItemKey.Note4:
                    return SortAndGrouping.GroupByWindowWithParam(targetBars, bar => new DateTimeRange(bar.GetStartDate(cmd.Document.Calendars), bar.GetEndDate(cmd.Document.Calendars)), editWeeks, bar => bar.GetActivityBar().S_NOTE[3], OrderAscChecked).ToList();
                case SortKeyComboBoxItemKey.Note5:
                    return SortAndGrouping.GroupByWindowWithParam(targetBars, bar => new DateTimeRange(bar.GetStartDate(cmd.Document.Calendars), bar.GetEndDate(cmd.Document.Calendars)), editWeeks, bar => bar.GetActivityBar().S_NOTE[4], OrderAscChecked).ToList();
                case SortKeyComboBoxItemKey.Note6:
                    return SortAndGrouping.GroupByWindowWithParam(targetBars, bar => new DateTimeRange(bar.GetStartDate(cmd.Document.Calendars), bar.GetEndDate(cmd.Document.Calendars)), editWeeks, bar => bar.GetActivityBar().S_NOTE[5], OrderAscChecked).ToList();
                case SortKeyComboBoxItemKey.Note7:
                    return SortAndGrouping.GroupByWindowWithParam(targetBars, bar => new DateTimeRange(bar.GetStartDate(cmd.Document.Calendars), bar.GetEndDate(cmd.Document.Calendars)), editWeeks, bar => bar.GetActivityBar().S_NOTE[6], OrderAscChecked).ToList();
                case SortKeyComboBoxItemKey.Note8:
                    return SortAndGrouping.GroupByWindowWithParam(targetBars, bar => new DateTimeRange(bar.GetStartDate(cmd.Document.Calendars), bar.GetEndDate(cmd.Document.Calendars)), editWeeks, bar => bar.GetActivityBar().S_NOTE[7], OrderAscChecked).ToList();
                case SortKeyComboBoxItemKey.Note9:
                    return SortAndGrouping.GroupByWindowWithParam(targetBars, bar => new DateTimeRange(bar.GetStartDate(cmd.Document.Calendars), bar.GetEndDate(cmd.Document.Calendars)), editWeeks, bar => bar.GetActivityBar().S_NOTE[8], OrderAscChecked).ToList();
                case SortKeyComboBoxItemKey.Note10:
                    return SortAndGrouping.GroupByWindowWithParam(targetBars, bar => new DateTimeRange(bar.GetStartDate(cmd.Document.Calendars), bar.GetEndDate(cmd.Document.Calendars)), editWeeks, bar => bar.GetActivityBar().S_NOTE[9], OrderAscChecked).ToList();
                default:
                    return SortAndGrouping.GroupByWindow(targetBars, bar => new DateTimeRange(bar.GetStartDate(cmd.Document.Calendars), bar.GetEndDate(cmd.Document.Calendars)), editWeeks, OrderAscChecked).ToList();
            }
        }

        /// <summary>
        /// The result is in checkbox order, Navi1 to Navi5 and then List, which is also the order
        /// in which ViewAllSort processes the views.
        /// </summary>
        private List<TreeId> GetSelectedTreeIds()
        {
            var result = new List<TreeId>();

            if (viewCheckBox1.Checked)
            {
                result.Add(TreeId.Navi1);
            }
            if (viewCheckBox2.Checked)
            {
                result.Add(TreeId.Navi2);
            }
            if (viewCheckBox3.Checked)
            {
                result.Add(TreeId.Navi3);
            }
            if (viewCheckBox4.Checked)
            {
                result.Add(TreeId.Navi4);
            }
            if (viewCheckBox5.Checked)
            {
                result.Add(TreeId.Navi5);
            }
            if (viewCheckBox6.Checked)
            {
                result.Add(TreeId.List);
            }

            return result;
        }

        /// <summary>
        /// The settings are still written into the A_OHIDE table on close; only SaveDocument is
        /// skipped.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            formCancel = true;
            Close();
        }

        /// <summary>
        /// This runs on every close, whether from Exec, Cancel or the title bar. The table is
        /// rebuilt with unrelated rows first and this dialog's eleven keys last, numbered RN from 0
        /// without gaps. With four unrelated rows, they get 0-3 and the settings get 4-14.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // 他のダイアログで使っているOhideを温存するため、一度触ってから書き戻す
            var ohides = Doc.GetOhides();
            var ohideNames = new List<string>
            {
                "bar-sort-selected-view1","bar-sort-selected-view2","bar-sort-selected-view3","bar-sort-selected-view4","bar-sort-selected-view5","bar-sort-selected-view6",
                "bar-sort-selected-term","bar-sort-selected-startOfWeek","bar-sort-selected-sortKey","bar-sort-selected-orderAsc","bar-sort-selected-orderDesc"
            };
            Doc.KZDataSet.Tables["A_OHIDE"].Clear();

            var recordNumber = 0;
            foreach (var ohide in ohides.Where(oh => !ohideNames.Contains(oh.Key)))
            {
                DataRow dsRow = Doc.KZDataSet.Tables["A_OHIDE"].Rows.Add();

                dsRow["RN"] = recordNumber;
                dsRow["NAME"] = ohide.Key;
                dsRow["DES"] = ohide.Value;

                recordNumber++;
            }

            SetFormValueToOhide("bar-sort-selected-view1", viewCheckBox1.Checked, recordNumber++);
            SetFormValueToOhide("bar-sort-selected-view2", viewCheckBox2.Checked, recordNumber++);
            SetFormValueToOhide("bar-sort-selected-view3", viewCheckBox3.Checked, recordNumber++);
            SetFormValueToOhide("bar-sort-selected-view4", viewCheckBox4.Checked, recordNumber++);
            SetFormValueToOhide("bar-sort-selected-view5", viewCheckBox5.Checked, recordNumber++);
            SetFormValueToOhide("bar-sort-selected-view6", viewCheckBox6.Checked, recordNumber++);
            SetFormValueToOhide("bar-sort-selected-term", termComboBox.SelectedIndex, recordNumber++);
            SetFormValueToOhide("bar-sort-selected-startOfWeek", startOfWeekComboBox.SelectedIndex, recordNumber++);
            SetFormValueToOhide("bar-sort-selected-sortKey", sortKeyComboBox.SelectedIndex, recordNumber++);
            SetFormValueToOhide("bar-sort-selected-orderAsc", orderAscRadioButton.Checked, recordNumber++);
            SetFormValueToOhide("bar-sort-selected-orderDesc", orderDescRadioButton.Checked, recordNumber++);

            if (!formCancel)
            {
                cmd.SaveDocument(transportDir);
            }
        }

        /// <summary>
        /// This writes "1" or "0", the format that SetOhideValueToForm checks for "1" when loading.
        /// </summary>
        private void SetFormValueToOhide(string keyString, bool valueString, int recordNumber)
        {
            DataRow dsRow;

            dsRow = Doc.KZDataSet.Tables["A_OHIDE"].Rows.Add();
            dsRow["RN"] = recordNumber;
            dsRow["NAME"] = keyString;
            dsRow["DES"] = valueString ? "1" : "0";
        }

        /// <summary>
        /// The stored index is read back by int.Parse when the dialog next opens.
        /// </summary>
        private void SetFormValueToOhide(string keyString, int valueString, int recordNumber)
        {
            DataRow dsRow;

            dsRow = Doc.KZDataSet.Tables["A_OHIDE"].Rows.Add();
            dsRow["RN"] = recordNumber;
            dsRow["NAME"] = keyString;
            dsRow["DES"] = valueString;
        }

        /// <summary>
        /// Week start has no meaning when term index 1 selects the whole edit period as one window.
        /// </summary>
        private void TermComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            startOfWeekComboBox.Enabled = termComboBox.SelectedIndex == 1 ? false : true;
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            Invalidate(); // リサイズ時に再描画する
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and text come from the form's resources. Enter triggers Exec through AcceptButton
        /// and Escape triggers Cancel through CancelButton. The single sort key item added here is
        /// replaced by SetSortKeyName.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(MainForm));
            this.label1 = new Label();
            this.ViewSelectGroupBox = new GroupBox();
            this.viewCheckBox6 = new CheckBox();
            this.viewCheckBox5 = new CheckBox();
            this.viewCheckBox4 = new CheckBox();
            this.viewCheckBox3 = new CheckBox();
            this.viewCheckBox2 = new CheckBox();
            this.viewCheckBox1 = new CheckBox();
            this.groupBox2 = new GroupBox();
            this.groupBox1 = new GroupBox();
            this.orderDescRadioButton = new RadioButton();
            this.orderAscRadioButton = new RadioButton();
            this.sortKeyComboBox = new ComboBox();
            this.startOfWeekComboBox = new ComboBox();
            this.termComboBox = new ComboBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.execButton = new Button();
            this.cancelButton = new Button();
            this.ViewSelectGroupBox.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            //
            // ViewSelectGroupBox
            //
            resources.ApplyResources(this.ViewSelectGroupBox, "ViewSelectGroupBox");
            this.ViewSelectGroupBox.Controls.Add(this.viewCheckBox6);
            this.ViewSelectGroupBox.Controls.Add(this.viewCheckBox5);
            this.ViewSelectGroupBox.Controls.Add(this.viewCheckBox4);
            this.ViewSelectGroupBox.Controls.Add(this.viewCheckBox3);
            this.ViewSelectGroupBox.Controls.Add(this.viewCheckBox2);
            this.ViewSelectGroupBox.Controls.Add(this.viewCheckBox1);
            this.ViewSelectGroupBox.Name = "ViewSelectGroupBox";
            this.ViewSelectGroupBox.TabStop = false;
            //
            // viewCheckBox6
            //
            resources.ApplyResources(this.viewCheckBox6, "viewCheckBox6");
            this.viewCheckBox6.Name = "viewCheckBox6";
            this.viewCheckBox6.UseVisualStyleBackColor = true;
            //
            // viewCheckBox5
            //
            resources.ApplyResources(this.viewCheckBox5, "viewCheckBox5");
            this.viewCheckBox5.Name = "viewCheckBox5";
            this.viewCheckBox5.UseVisualStyleBackColor = true;
            //
            // viewCheckBox4
            //
            resources.ApplyResources(this.viewCheckBox4, "viewCheckBox4");
            this.viewCheckBox4.Name = "viewCheckBox4";
            this.viewCheckBox4.UseVisualStyleBackColor = true;
            //
            // viewCheckBox3
            //
            resources.ApplyResources(this.viewCheckBox3, "viewCheckBox3");
            this.viewCheckBox3.Name = "viewCheckBox3";
            this.viewCheckBox3.UseVisualStyleBackColor = true;
            //
            // viewCheckBox2
            //
            resources.ApplyResources(this.viewCheckBox2, "viewCheckBox2");
            this.viewCheckBox2.Name = "viewCheckBox2";
            this.viewCheckBox2.UseVisualStyleBackColor = true;
            //
            // viewCheckBox1
            //
            resources.ApplyResources(this.viewCheckBox1, "viewCheckBox1");
            this.viewCheckBox1.Name = "viewCheckBox1";
            this.viewCheckBox1.UseVisualStyleBackColor = true;
            //
            // groupBox2
            //
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Controls.Add(this.sortKeyComboBox);
            this.groupBox2.Controls.Add(this.startOfWeekComboBox);
            this.groupBox2.Controls.Add(this.termComboBox);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            //
            // groupBox1
            //
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.orderDescRadioButton);
            this.groupBox1.Controls.Add(this.orderAscRadioButton);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            //
            // orderDescRadioButton
            //
            resources.ApplyResources(this.orderDescRadioButton, "orderDescRadioButton");
            this.orderDescRadioButton.Name = "orderDescRadioButton";
            this.orderDescRadioButton.UseVisualStyleBackColor = true;
            //
            // orderAscRadioButton
            //
            resources.ApplyResources(this.orderAscRadioButton, "orderAscRadioButton");
            this.orderAscRadioButton.Checked = true;
            this.orderAscRadioButton.Name = "orderAscRadioButton";
            this.orderAscRadioButton.TabStop = true;
            this.orderAscRadioButton.UseVisualStyleBackColor = true;
            //
            // sortKeyComboBox
            //
            resources.ApplyResources(this.sortKeyComboBox, "sortKeyComboBox");
            this.sortKeyComboBox.FormattingEnabled = true;
            this.sortKeyComboBox.Items.AddRange(new object[] {
            resources.GetString("sortKeyComboBox.Items")});
            this.sortKeyComboBox.Name = "sortKeyComboBox";
            //
            // startOfWeekComboBox
            //
            resources.ApplyResources(this.startOfWeekComboBox, "startOfWeekComboBox");
            this.startOfWeekComboBox.FormattingEnabled = true;
            this.startOfWeekComboBox.Items.AddRange(new object[] {
            resources.GetString("startOfWeekComboBox.Items"),
            resources.GetString("startOfWeekComboBox.Items1"),
            resources.GetString("startOfWeekComboBox.Items2"),
            resources.GetString("startOfWeekComboBox.Items3"),
            resources.GetString("startOfWeekComboBox.Items4"),
            resources.GetString("startOfWeekComboBox.Items5"),
            resources.GetString("startOfWeekComboBox.Items6")});
            this.startOfWeekComboBox.Name = "startOfWeekComboBox";
            //
            // termComboBox
            //
            resources.ApplyResources(this.termComboBox, "termComboBox");
            this.termComboBox.FormattingEnabled = true;
            this.termComboBox.Items.AddRange(new object[] {
            resources.GetString("termComboBox.Items"),
            resources.GetString("termComboBox.Items1")});
            this.termComboBox.Name = "termComboBox";
            this.termComboBox.SelectedIndexChanged += new EventHandler(this.TermComboBox_SelectedIndexChanged);
            //
            // label6
            //
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            //
            // label5
            //
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            //
            // label4
            //
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            //
            // label3
            //
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            //
            // label2
            //
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            //
            // execButton
            //
            resources.ApplyResources(this.execButton, "execButton");
            this.execButton.Name = "execButton";
            this.execButton.UseVisualStyleBackColor = true;
            this.execButton.Click += new EventHandler(this.ExecButton_Click);
            //
            // cancelButton
            //
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.CancelButton_Click);
            //
            // MainForm
            //
            this.AcceptButton = this.execButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.execButton);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.ViewSelectGroupBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
            this.Resize += new EventHandler(this.MainForm_Resize);
            this.ViewSelectGroupBox.ResumeLayout(false);
            this.ViewSelectGroupBox.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
