/*
 * Shows a scheduling-parameter dialog for a ValvaliaNetwork and leaves its outcome in the network
 * rather than returning it. On Load, the combo boxes are filled from three label dictionaries,
 * then the span and object counts are shown, the network's SchedulingOptions (or a new default
 * set) are pushed into the controls, and the controls are read straight back into that object.
 * UpdateScheduleOptions and DisplayOptions are the two directions of that mapping, and they share
 * the same per-direction priority candidate lists. The run buttons go through RunCommon, whose
 * checks either set ProcessDirection to Cancel or write the controls into SchedulingOptions and
 * set Schedule. Options can also be saved to or loaded from an XML file, and the direction radio
 * buttons rebuild the priority list each time they change.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using ZalriTra.Kamui.Sayaka;
using ZalriTra.Kamui.Sayaka.Models;
using ZalriTra.Kamui.License;

namespace ZalriTra.Kamui.Valvalia
{
    public partial class ParameterDialog : Form
    {

        /// <summary>
        /// The dialog reads the span, counts and options from this network, and writes its result
        /// back into it: SchedulingOptions is updated in place and ProcessDirection records the
        /// chosen action.
        /// </summary>
        internal ValvaliaNetwork Network { get; private set; }
        /// <summary>
        /// True only while checkedListBoxPriority_ItemCheck is itself calling SetItemChecked on the
        /// paired Forward/Backward item, so the nested ItemCheck that call raises is ignored
        /// instead of flipping the first item back.
        /// </summary>
        private bool checking = false;

        /// <summary>
        /// InitializeComponent has to run first so every control field exists before Load touches
        /// them; the license object is initialized here so it is ready before Load and the help
        /// dialog use it.
        /// </summary>
        internal ParameterDialog(ValvaliaNetwork network)
        {
            InitializeComponent();

            this.Network = network;
            this.License.Initialize(false, false);
        }

        #region 表示

        /// <summary>
        /// パラメータダイアログが表示された時の情報の表示内容を決める
        /// </summary>
        private void DisplayNumberOfObjects()
        {
            // GetAll may give null, which is shown as "0" rather than throwing; the same
            // null-to-"0" rule is applied to every count below.
            var activities = Network.Activities.GetAll();
            textBoxActivity.Text = activities == null ? "0" : activities.Count().ToString();
            var resources = Network.Resources.GetAll();
            // The supplied-resource figure is the total of every resource's Availabilities, with a
            // null collection counted as zero; for example, three resources with 2, null and 5
            // entries show "7".
            textBoxAvailability.Text = resources == null ? "0" : resources.Sum(res => res.Availabilities == null ? 0 : res.Availabilities.Count()).ToString();
            var calendars = Network.Calendars.GetAll();
            textBoxCalendar.Text = calendars == null ? "0" : calendars.Count().ToString();
            textBoxConstraint.Text = Network.Constraints == null ? "0" : Network.Constraints.Count().ToString();
            textBoxRequirement.Text = Network.Requirements == null ? "0" : Network.Requirements.Count().ToString();
            // The resource master count reuses the same enumeration but leaves out resources whose
            // ResType is SuppliedResource, so it can be smaller than the number GetAll returns.
            textBoxResource.Text = resources == null ? "0" : resources.Count(res => res.ResType != ResType.SuppliedResource).ToString();
            textBoxSkill.Text = Network.Skills == null ? "0" : Network.Skills.Count().ToString();
        }

        /// <summary>
        /// パラメータダイアログが表示された時の編集期間の表示内容を決める
        /// </summary>
        private void DisplaySchedulingSpan()
        {
            // The three dates go through FormUtility with the network's CalendarExpression, so
            // they display in the network's own calendar notation.
            textBoxStartDate.Text = FormUtility.DateTimeString(Network.SchedulingSpan.Start, Network.CalendarExpression);
            textBoxEndDate.Text = FormUtility.DateTimeString(Network.SchedulingSpan.Finish, Network.CalendarExpression);
            textBoxTimenow.Text = FormUtility.DateTimeString(Network.SchedulingSpan.TimeNow, Network.CalendarExpression);
            // The edit span is Finish minus Start, and it feeds both the period text and the unit
            // count below.
            var spanTimeRange = Network.SchedulingSpan.Finish.Subtract(Network.SchedulingSpan.Start);
            textBoxTimeRange.Text = FormUtility.TimeSpanString(spanTimeRange);
            textBoxTimeUnit.Text = FormUtility.TimeSpanString(Network.SchedulingSpan.TimeUnit);
            // Number of scheduling units is span minutes divided by unit minutes in double
            // arithmetic; a 43200-minute span with a 60-minute unit shows "720単位", an uneven ratio
            // shows a fraction, and a zero unit gives a non-numeric text instead of an exception.
            textBoxUnitRange.Text = Convert.ToString(spanTimeRange.TotalMinutes / Network.SchedulingSpan.TimeUnit.TotalMinutes);
            textBoxUnitRange.Text += "単位";
        }

        /// <summary>
        /// パラメータダイアログが表示された時のパラメータの表示内容を決める
        /// </summary>
        private void DisplaySchedulingOptions()
        {
            // These three groups are enabled on every call; the other groups keep the Enabled
            // state InitializeComponent gave them unless something later in the Load sequence
            // changes it.
            this.groupBoxSchDirection.Enabled = true;
            this.groupBoxLimitType.Enabled = true;
            this.groupBoxAlternative.Enabled = true;
            //スケジューリングパラメータがあれば表示
            if (this.Network.SchedulingOptions != null)
            {
                // DisplayOptions applies every field first; the lines below then set several of
                // the same controls again from the same object, and they also cover
                // ResourcePriority, which DisplayOptions' limit switch does not list.
                this.DisplayOptions(this.Network.SchedulingOptions);

                // Both resource-based limit patterns map to the resource radio button, with
                // overload placement disabled because it only applies to time limits.
                if (this.Network.SchedulingOptions.LimitType == LimitPattern.ResourcePriority
                || this.Network.SchedulingOptions.LimitType == LimitPattern.ResourceOptimizing)
                {
                    this.radioButtonResourceLimit.Checked = true;
                    this.groupBoxOverloadPlacement.Enabled = false;
                }
                else if (this.Network.SchedulingOptions.LimitType == LimitPattern.TimePriority
                || this.Network.SchedulingOptions.LimitType == LimitPattern.TimeOptimizing)
                {
                    // For a time limit, overload placement is enabled: TimePriority selects the
                    // initial-position button and TimeOptimizing selects the minimum-position
                    // button.
                    this.radioButtonTimeLimit.Checked = true;
                    this.groupBoxOverloadPlacement.Enabled = true;
                    this.radioButtonInitial.Checked = this.Network.SchedulingOptions.LimitType == LimitPattern.TimePriority;
                    this.radioButtonMinimum.Checked = this.Network.SchedulingOptions.LimitType == LimitPattern.TimeOptimizing;
                }
                // None and Delay both display as move-only, so a stored None reads back as Delay
                // once UpdateScheduleOptions runs.
                this.radioButtonDelay.Checked = this.Network.SchedulingOptions.AlternativePattern == AlternativeMethod.None
                    || this.Network.SchedulingOptions.AlternativePattern == AlternativeMethod.Delay;
                this.radioButtonDelayAlternate.Checked = this.Network.SchedulingOptions.AlternativePattern == AlternativeMethod.DelayAlternate;
                this.radioButtonAlternateDelay.Checked = this.Network.SchedulingOptions.AlternativePattern == AlternativeMethod.AlternateDelay;
                this.radioButtonAlternate.Checked = this.Network.SchedulingOptions.AlternativePattern == AlternativeMethod.Alternate;
                // The dictionary indexer throws KeyNotFoundException if the stored target is not
                // one of the listed keys; the selected object is the same instance Load added to
                // the combo, so the selection matches.
                this.comboBoxTSE.SelectedItem = this.earlyTargetComboxItems.dict[this.Network.SchedulingOptions.EarlyTarget];
                this.comboBoxTFL.SelectedItem = this.lateTargetComboxItems.dict[this.Network.SchedulingOptions.LateTarget];
                // Six note combos read indices 0 to 5; a list of five or fewer entries is replaced
                // on the network's options by six None entries, so, for example, a stored
                // five-entry list comes back as six blanks.
                if (this.Network.SchedulingOptions.SaveOptions.Count() <= 5)
                {
                    this.Network.SchedulingOptions.SaveOptions = new List<SaveOption> { SaveOption.None, SaveOption.None, SaveOption.None, SaveOption.None, SaveOption.None, SaveOption.None };
                }
                // The list is read in position order: index 0 drives the 備考５ combo, and so on up
                // to index 5 for 備考10.
                this.comboBoxNote5.SelectedItem = this.saveOptionComboBoxItems.dict[this.Network.SchedulingOptions.SaveOptions[0]];
                this.comboBoxNote6.SelectedItem = this.saveOptionComboBoxItems.dict[this.Network.SchedulingOptions.SaveOptions[1]];
                this.comboBoxNote7.SelectedItem = this.saveOptionComboBoxItems.dict[this.Network.SchedulingOptions.SaveOptions[2]];
                this.comboBoxNote8.SelectedItem = this.saveOptionComboBoxItems.dict[this.Network.SchedulingOptions.SaveOptions[3]];
                this.comboBoxNote9.SelectedItem = this.saveOptionComboBoxItems.dict[this.Network.SchedulingOptions.SaveOptions[4]];
                this.comboBoxNote10.SelectedItem = this.saveOptionComboBoxItems.dict[this.Network.SchedulingOptions.SaveOptions[5]];
                this.checkBoxSaveConstraintStatus.Checked = this.Network.SchedulingOptions.SaveConstraintStatus;
                this.checkBoxCrashing.Checked = this.Network.SchedulingOptions.Crashing;
                this.checkBoxRequirement.Checked = this.Network.SchedulingOptions.Requirement;
                // CheckState is set after Checked because only CheckState can express the third
                // state; RequirementIndeterminate takes precedence over Requirement.
                this.checkBoxRequirement.CheckState = this.Network.SchedulingOptions.RequirementIndeterminate ? CheckState.Indeterminate
                    : this.Network.SchedulingOptions.Requirement ? CheckState.Checked : CheckState.Unchecked;
                this.checkBoxSlowdown.Checked = this.Network.SchedulingOptions.SlowDown;
            }
            //スケジューリングパラメータが無ければデフォルト表示
            else
            {
                // A fresh options object is stored on the network so that the later
                // UpdateScheduleOptions calls in Load, Run, Cancel and Save always have an object
                // to write into.
                this.Network.SchedulingOptions = new SchedulingOptions();

                // Load has already checked Forward, so setting it again raises no CheckedChanged;
                // the explicit DisplayPriorityListBox call builds the forward default list.
                this.radioButtonForward.Checked = true;
                this.DisplayPriorityListBox();

                this.radioButtonResourceLimit.Checked = true;
                this.groupBoxOverloadPlacement.Enabled = false;

                this.checkBoxStartCalendar.Checked = false;
                this.checkBoxSplit.Checked = false;

                this.radioButtonDelay.Checked = true;

                this.checkBoxSaveConstraintStatus.Checked = false;

                this.checkBoxCrashing.Checked = false;
                this.checkBoxRequirement.Checked = true;
                this.checkBoxSlowdown.Checked = false;
            }
        }

        #endregion

        #region ComboBoxItem

        /// <summary>
        /// Base for all combo entries; ToString returns Name so the ComboBox shows the label, while
        /// code casts SelectedItem back to the subclass to read its Key.
        /// </summary>
        private abstract class ComboBoxItem
        {
            internal string Name { get; set; }
            public override string ToString()
            {
                return this.Name;
            }
        }

        /// <summary>
        /// Pairs an EarlyTarget value with the label shown in the earliest-target combo.
        /// </summary>
        private class EarlyTargetComboBoxItem : ComboBoxItem
        {
            internal EarlyTarget Key { get; set; }

            internal EarlyTargetComboBoxItem(EarlyTarget key, string name)
            {
                this.Key = key;
                this.Name = name;
            }
        }

        /// <summary>
        /// Lookup from EarlyTarget to its combo item; ToDictionary throws at construction if two
        /// entries share a key, and Load adds dict.Values to the combo, so the list shows the
        /// entries in the dictionary's enumeration order, with a blank label for None.
        /// </summary>
        private class EarlyTargetComboBoxItems : TargetComboBoxItems
        {
            internal IDictionary<EarlyTarget, EarlyTargetComboBoxItem> dict =
                new EarlyTargetComboBoxItem[]{
                    new EarlyTargetComboBoxItem(EarlyTarget.None, " "),
                new EarlyTargetComboBoxItem(EarlyTarget.EarlyStart , TargetComboBoxItems.EarlyStart),
    new EarlyTargetComboBoxItem(EarlyTarget.Note1     , TargetComboBoxItems.Note1    ),
                new EarlyTargetComboBoxItem(EarlyTarget.Note2     , TargetComboBoxItems.Note2    ),
                new EarlyTargetComboBoxItem(EarlyTarget.Note3     , TargetComboBoxItems.Note3    ),
                new EarlyTargetComboBoxItem(EarlyTarget.Note4     , TargetComboBoxItems.Note4    ),
                new EarlyTargetComboBoxItem(EarlyTarget.Note5     , TargetComboBoxItems.Note5    ),
new EarlyTargetComboBoxItem(EarlyTarget.PlanStart , TargetComboBoxItems.PlanStart),
                    new EarlyTargetComboBoxItem(EarlyTarget.Group1Start , TargetComboBoxItems.Group1Start),
                new EarlyTargetComboBoxItem(EarlyTarget.Group2Start , TargetComboBoxItems.Group2Start),
                new EarlyTargetComboBoxItem(EarlyTarget.Group3Start , TargetComboBoxItems.Group3Start),
                new EarlyTargetComboBoxItem(EarlyTarget.Group4Start , TargetComboBoxItems.Group4Start),
                new EarlyTargetComboBoxItem(EarlyTarget.Group5Start , TargetComboBoxItems.Group5Start),
                }.ToDictionary(item => item.Key);
        }

        /// <summary>
        /// Pairs a LateTarget value with the label shown in the latest-target combo.
        /// </summary>
        private class LateTargetComboBoxItem : ComboBoxItem
        {
            internal LateTarget Key { get; set; }

            internal LateTargetComboBoxItem(LateTarget key, string name)
            {
                this.Key = key;
                this.Name = name;
            }
        }

        /// <summary>
        /// Labels shared by both target tables: the Start labels are used only by the early table,
        /// the Finish labels only by the late table, and the note labels by both.
        /// </summary>
        private abstract class TargetComboBoxItems
        {
            protected const string EarlyStart = "最新バー開始";
            protected const string EarlyFinish = "最新バー終了";
            protected const string Note1 = "備考１";
            protected const string Note2 = "備考２";
            protected const string Note3 = "備考３";
            protected const string Note4 = "備考４";
            protected const string Note5 = "備考５";
            protected const string PlanStart = "計画バー開始";
            protected const string PlanFinish = "計画バー終了";
            protected const string Group1Start = "第１ビューＧ開始";
            protected const string Group1Finish = "第１ビューＧ終了";
            protected const string Group2Start = "第２ビューＧ開始";
            protected const string Group2Finish = "第２ビューＧ終了";
            protected const string Group3Start = "第３ビューＧ開始";
            protected const string Group3Finish = "第３ビューＧ終了";
            protected const string Group4Start = "第４ビューＧ開始";
            protected const string Group4Finish = "第４ビューＧ終了";
            protected const string Group5Start = "第５ビューＧ開始";
            protected const string Group5Finish = "第５ビューＧ終了";
        }

        /// <summary>
        /// Lookup from LateTarget to its combo item, used both to fill comboBoxTFL and to select
        /// the entry for a stored LateTarget.
        /// </summary>
        private class LateTargetComboBoxItems : TargetComboBoxItems
        {
            internal IDictionary<LateTarget, LateTargetComboBoxItem> dict =
                new LateTargetComboBoxItem[]{
            new LateTargetComboBoxItem(LateTarget.None, " "),
            new LateTargetComboBoxItem(LateTarget.EarlyFinish, EarlyFinish),
                new LateTargetComboBoxItem(LateTarget.Note1, Note1),
            new LateTargetComboBoxItem(LateTarget.Note2, Note2),
            new LateTargetComboBoxItem(LateTarget.Note3, Note3),
                new LateTargetComboBoxItem(LateTarget.Note4, Note4),
            new LateTargetComboBoxItem(LateTarget.Note5, Note5),
                    new LateTargetComboBoxItem(LateTarget.PlanFinish, PlanFinish),
				new LateTargetComboBoxItem(LateTarget.Group1Finish, Group1Finish),
            new LateTargetComboBoxItem(LateTarget.Group2Finish, Group2Finish),
				new LateTargetComboBoxItem(LateTarget.Group3Finish, Group3Finish),
				new LateTargetComboBoxItem(LateTarget.Group4Finish, Group4Finish),
				new LateTargetComboBoxItem(LateTarget.Group5Finish, Group5Finish),
                }.ToDictionary(item => item.Key);
        }

        /// <summary>
        /// Pairs a SaveOption value with the label shown in each of the six note combos.
        /// </summary>
        private class SaveOptionComboBoxItem : ComboBoxItem
        {
            internal SaveOption Key { get; set; }

            internal SaveOptionComboBoxItem(SaveOption key, string name)
            {
                this.Key = key;
                this.Name = name;
            }
        }

        /// <summary>
        /// One label table serves all six note combos; Clear is a separate key from None, and
        /// GenerateOverwriteMessage treats it as an overwrite.
        /// </summary>
        private class SaveOptionComboBoxItems
        {
            private const string ScheduleStatus = "スケジュールステータス";
            private const string ScheduledOrder = "スケジュール順";
            private const string TotalFloat = "総余裕期間";
            private const string FreeFloat = "独立余裕期間";
            private const string EarlyStart = "最早開始日時";
            private const string EarlyFinish = "最早終了日時";
            private const string LateStart = "最遅開始日時";
            private const string LateFinish = "最遅終了日時";
            private const string ScheduledEarlyStart = "平準化時最早開始日時";
            private const string ScheduledLateFinish = "平準化時最遅終了日時";
            private const string AnalyzedDirection = "計画方向";
            private const string Clear = "(クリア)";
            /// <summary>
            /// Keyed by SaveOption; DisplayOptions and DisplaySchedulingOptions index into it
            /// directly, so a stored value that is not listed here throws.
            /// </summary>
            internal IDictionary<SaveOption, SaveOptionComboBoxItem> dict =
                new ParameterDialog.SaveOptionComboBoxItem[]{
                    new SaveOptionComboBoxItem(SaveOption.None, " "),
                new SaveOptionComboBoxItem(SaveOption.ScheduleStatus, ScheduleStatus),
                new SaveOptionComboBoxItem(SaveOption.ScheduledOrder, ScheduledOrder),
                new SaveOptionComboBoxItem(SaveOption.TotalFloat, TotalFloat),
                new SaveOptionComboBoxItem(SaveOption.FreeFloat, FreeFloat),
    new SaveOptionComboBoxItem(SaveOption.EarlyStart, EarlyStart),
                new SaveOptionComboBoxItem(SaveOption.EarlyFinish, EarlyFinish),
                new SaveOptionComboBoxItem(SaveOption.LateStart, LateStart),
                new SaveOptionComboBoxItem(SaveOption.LateFinish, LateFinish),
                new SaveOptionComboBoxItem(SaveOption.ScheduledEarlyStart, ScheduledEarlyStart),
            new SaveOptionComboBoxItem(SaveOption.ScheduledLateFinish, ScheduledLateFinish),
                    new SaveOptionComboBoxItem(SaveOption.AnalyzedDirection, AnalyzedDirection ),
                    new SaveOptionComboBoxItem(SaveOption.Clear, Clear),
                }.ToDictionary(item => item.Key);
        }

        /// <summary>
        /// Each table is built once per dialog, so the objects in the combos and the objects
        /// returned by dict lookups are the same instances, and assigning SelectedItem from a
        /// lookup selects the matching entry.
        /// </summary>
        private readonly EarlyTargetComboBoxItems earlyTargetComboxItems = new EarlyTargetComboBoxItems();
        private readonly LateTargetComboBoxItems lateTargetComboxItems = new LateTargetComboBoxItems();
        private readonly SaveOptionComboBoxItems saveOptionComboBoxItems = new SaveOptionComboBoxItems();

        #endregion

        #region SchedulingOptions

        /// <summary>
        /// Rebuilds the list with the saved priorities first, checked and in their saved order,
        /// followed by every candidate that setItems.Contains does not match, unchecked and in
        /// candidate order; for example, a saved [TotalFloat, EarlyStart] appears checked at the
        /// top in that order.
        /// </summary>
        private void SetPriorityListBox(List<PriorityItem> setItems, List<PriorityItem> allItems)
        {
            this.checkedListBoxPriority.Items.Clear();
            setItems.ForEach(item => this.checkedListBoxPriority.Items.Add(item, true));
            allItems.Where(item => !setItems.Contains(item)).ToList().ForEach(item => this.checkedListBoxPriority.Items.Add(item, false));
        }

        /// <summary>
        /// Default priorities for each direction: forward checks only EarlyStart, backward checks
        /// only LateFinish, and per-activity checks Forward, EarlyLate, TotalFloat and Duration
        /// with Forward placed above EarlyLate, so that default passes CheckPriorityConsistency. A
        /// direction change raises CheckedChanged on both the old and the new button, and both
        /// calls read the current Checked state, so they build the same list.
        /// </summary>
        private void DisplayPriorityListBox()
        {
            if (this.radioButtonForward.Checked)
            {
                this.checkedListBoxPriority.Items.Clear();
                this.checkedListBoxPriority.Items.Add(new PriorityItem(PrioirtyItemKey.Group), false);
                this.checkedListBoxPriority.Items.Add(new PriorityItem(PrioirtyItemKey.EarlyStart), true);
                this.checkedListBoxPriority.Items.Add(new PriorityItem(PrioirtyItemKey.TotalFloat), false);
                this.checkedListBoxPriority.Items.Add(new PriorityItem(PrioirtyItemKey.Duration), false);
                this.checkedListBoxPriority.Items.Add(new PriorityItem(PrioirtyItemKey.LateStart), false);
                this.checkedListBoxPriority.Items.Add(new PriorityItem(PrioirtyItemKey.RequirementCost), false);
            }
            else if (this.radioButtonBackward.Checked)
            {
                this.checkedListBoxPriority.Items.Clear();
                this.checkedListBoxPriority.Items.Add(new PriorityItem(PrioirtyItemKey.Group), false);
                this.checkedListBoxPriority.Items.Add(new PriorityItem(PrioirtyItemKey.LateFinish), true);
                this.checkedListBoxPriority.Items.Add(new PriorityItem(PrioirtyItemKey.TotalFloat), false);
                this.checkedListBoxPriority.Items.Add(new PriorityItem(PrioirtyItemKey.Duration), false);
                this.checkedListBoxPriority.Items.Add(new PriorityItem(PrioirtyItemKey.EarlyFinish), false);
                this.checkedListBoxPriority.Items.Add(new PriorityItem(PrioirtyItemKey.RequirementCost), false);
            }
            else
            {
                this.checkedListBoxPriority.Items.Clear();
                this.checkedListBoxPriority.Items.Add(new PriorityItem(PrioirtyItemKey.Group), false);
                this.checkedListBoxPriority.Items.Add(new PriorityItem(PrioirtyItemKey.Forward), true);
                this.checkedListBoxPriority.Items.Add(new PriorityItem(PrioirtyItemKey.Backward), false);
                this.checkedListBoxPriority.Items.Add(new PriorityItem(PrioirtyItemKey.EarlyLate), true);
                this.checkedListBoxPriority.Items.Add(new PriorityItem(PrioirtyItemKey.TotalFloat), true);
                this.checkedListBoxPriority.Items.Add(new PriorityItem(PrioirtyItemKey.Duration), true);
                this.checkedListBoxPriority.Items.Add(new PriorityItem(PrioirtyItemKey.RequirementCost), false);
            }
        }

        /// <summary>
        /// Walks the checked items top to bottom; a checked EarlyLate that comes before any checked
        /// Forward or Backward fails. For example, Group, EarlyLate, Forward fails, Forward,
        /// EarlyLate passes, and a list with EarlyLate unchecked always passes.
        /// </summary>
        private bool CheckPriorityConsistency()
        {
            bool dirdecided = false;
            foreach (PriorityItem item in this.checkedListBoxPriority.CheckedItems)
            {
                if (item.Key == PrioirtyItemKey.Forward || item.Key == PrioirtyItemKey.Backward)
                {
                    dirdecided = true;
                    continue;
                }
                if (item.Key == PrioirtyItemKey.EarlyLate)
                {
                    if (!dirdecided)
                    {
                        MessageBox.Show("優先順設定で[最早最遅日]は[方向]より下位でなければなりません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 各ボタン等による画面制御が実行された後のスケジューリングパラメータの内容を設定し更新する
        /// </summary>
        private SchedulingOptions UpdateScheduleOptions(SchedulingOptions schedulingOptions)
        {
            // 変更された画面内容を読み取りスケジューリングパラメータに反映する

            schedulingOptions.Direction = this.radioButtonForward.Checked ? ScheduleDirection.Forward :
                (this.radioButtonBackward.Checked ? ScheduleDirection.Backward :
                (this.radioButtonActivityDirection.Checked ? ScheduleDirection.AnalyzedDirection : ScheduleDirection.Forward));

            // The resource radio always yields ResourceOptimizing, never ResourcePriority;
            // otherwise the minimum-position button picks TimeOptimizing and anything else gives
            // TimePriority. The direction above falls back to Forward if no direction button is
            // checked.
            schedulingOptions.LimitType = this.radioButtonResourceLimit.Checked ? LimitPattern.ResourceOptimizing :
                (this.radioButtonMinimum.Checked ? LimitPattern.TimeOptimizing : LimitPattern.TimePriority);

            // Move-only is the fallback when none of the other three buttons is checked, so this
            // never produces AlternativeMethod.None.
            schedulingOptions.AlternativePattern = this.radioButtonAlternate.Checked ? AlternativeMethod.Alternate :
                (this.radioButtonAlternateDelay.Checked ? AlternativeMethod.AlternateDelay :
                (this.radioButtonDelayAlternate.Checked ? AlternativeMethod.DelayAlternate : AlternativeMethod.Delay));

            // A new list of the checked items in their displayed order; this is the order
            // CheckPriorityConsistency tested and the order SetPriorityListBox restores on
            // display.
            schedulingOptions.Priorities = new List<PriorityItem>();
            foreach (var obj in this.checkedListBoxPriority.CheckedItems)
            {
                schedulingOptions.Priorities.Add(obj as PriorityItem);
            }

            // An empty selection, or an item of another type, becomes None.
            var earlyItem = this.comboBoxTSE.SelectedItem as EarlyTargetComboBoxItem;
            schedulingOptions.EarlyTarget = earlyItem == null ? EarlyTarget.None : earlyItem.Key;
            var lateItem = this.comboBoxTFL.SelectedItem as LateTargetComboBoxItem;
            schedulingOptions.LateTarget = lateItem == null ? LateTarget.None : lateItem.Key;

            schedulingOptions.StartCalendar = this.checkBoxStartCalendar.Checked;
            schedulingOptions.Split = this.checkBoxSplit.Checked;
            // CheckBox.Checked is also true in the Indeterminate state, so an indeterminate box
            // stores Requirement true together with RequirementIndeterminate true.
            schedulingOptions.Requirement = this.checkBoxRequirement.Checked;
            schedulingOptions.RequirementIndeterminate = this.checkBoxRequirement.CheckState == CheckState.Indeterminate;
            schedulingOptions.Crashing = this.checkBoxCrashing.Checked;
            schedulingOptions.SlowDown = this.checkBoxSlowdown.Checked;

            schedulingOptions.SaveConstraintStatus = this.checkBoxSaveConstraintStatus.Checked;

            // Always six entries in the order 備考５ to 備考10, with an unselected combo stored as
            // None, so this list meets the more-than-five rule that the display code enforces.
            schedulingOptions.SaveOptions = new List<SaveOption>{
                ((this.comboBoxNote5.SelectedItem as SaveOptionComboBoxItem) ?? new SaveOptionComboBoxItem(SaveOption.None, "")).Key,
                    ((this.comboBoxNote6.SelectedItem as SaveOptionComboBoxItem) ?? new SaveOptionComboBoxItem(SaveOption.None, "")).Key,
                    ((this.comboBoxNote7.SelectedItem as SaveOptionComboBoxItem) ?? new SaveOptionComboBoxItem(SaveOption.None, "")).Key,
                    ((this.comboBoxNote8.SelectedItem as SaveOptionComboBoxItem) ?? new SaveOptionComboBoxItem(SaveOption.None, "")).Key,
                    ((this.comboBoxNote9.SelectedItem as SaveOptionComboBoxItem) ?? new SaveOptionComboBoxItem(SaveOption.None, "")).Key,
                    ((this.comboBoxNote10.SelectedItem as SaveOptionComboBoxItem) ?? new SaveOptionComboBoxItem(SaveOption.None, "")).Key,
            };

            // If none of the three thick-constraint buttons is checked, the existing
            // ThickConstraint value is left unchanged.
            if (this.radioButtonThickConstraintNone.Checked)
            {
                schedulingOptions.ThickConstraint = ThickConstraint.None;
            }
            else if (this.radioButtonThickConstraintFixed.Checked)
            {
                schedulingOptions.ThickConstraint = ThickConstraint.Fixed;
            }
            else if (this.radioButtonThickConstraintMaximum.Checked)
            {
                schedulingOptions.ThickConstraint = ThickConstraint.Maximum;
            }

            // Returns the same object it was given after changing it in place, so callers that
            // pass Network.SchedulingOptions update the network even when they ignore the return
            // value.
            return schedulingOptions;
        }

        /// <summary>
        ///渡されたスケジューリングパラメータの内容を画面表示に反映する
        /// </summary>
        private void DisplayOptions(SchedulingOptions options)
        {
            // Checking a direction radio can raise CheckedChanged, which rebuilds the default
            // list; SetPriorityListBox therefore runs after the radio is set so the saved
            // priorities replace those defaults. A direction outside these three cases leaves both
            // the radio buttons and the list as they were.
            switch (options.Direction)
            {
                case ScheduleDirection.Forward:
                    this.radioButtonForward.Checked = true;
                    this.SetPriorityListBox(options.Priorities, new List<PriorityItem>{
                             new PriorityItem(PrioirtyItemKey.Group) ,
                             new PriorityItem(PrioirtyItemKey.EarlyStart) ,
                             new PriorityItem(PrioirtyItemKey.TotalFloat) ,
                             new PriorityItem(PrioirtyItemKey.Duration) ,
                             new PriorityItem(PrioirtyItemKey.LateStart) ,
                             new PriorityItem(PrioirtyItemKey.RequirementCost)
                        }
                    );
                    break;
                case ScheduleDirection.Backward:
                    this.radioButtonBackward.Checked = true;
                    this.SetPriorityListBox(options.Priorities, new List<PriorityItem>{
                             new PriorityItem(PrioirtyItemKey.Group) ,
                             new PriorityItem(PrioirtyItemKey.LateFinish) ,
                             new PriorityItem(PrioirtyItemKey.TotalFloat) ,
                             new PriorityItem(PrioirtyItemKey.Duration) ,
                             new PriorityItem(PrioirtyItemKey.EarlyFinish) ,
                             new PriorityItem(PrioirtyItemKey.RequirementCost)
                        }
                    );
                    break;
                case ScheduleDirection.AnalyzedDirection:
                    {
                        this.radioButtonActivityDirection.Checked = true;
                        this.SetPriorityListBox(options.Priorities, new List<PriorityItem>{
                              new PriorityItem(PrioirtyItemKey.Group) ,
                              new PriorityItem(PrioirtyItemKey.Forward) ,
                              new PriorityItem(PrioirtyItemKey.Backward) ,
                              new PriorityItem(PrioirtyItemKey.EarlyLate) ,
                              new PriorityItem(PrioirtyItemKey.TotalFloat) ,
                              new PriorityItem(PrioirtyItemKey.Duration) ,
                              new PriorityItem(PrioirtyItemKey.RequirementCost)
                        }
                        );
                        break;
                    }
            }

            // ResourcePriority has no case here, so it leaves the limit controls unchanged;
            // DisplaySchedulingOptions handles it separately.
            switch (options.LimitType)
            {
                case LimitPattern.ResourceOptimizing:
                    this.radioButtonResourceLimit.Checked = true;
                    this.groupBoxOverloadPlacement.Enabled = false;
                    break;
                case LimitPattern.TimePriority:
                    this.radioButtonTimeLimit.Checked = true;
                    this.groupBoxOverloadPlacement.Enabled = true;
                    this.radioButtonInitial.Checked = true;
                    break;
                case LimitPattern.TimeOptimizing:
                    this.radioButtonTimeLimit.Checked = true;
                    this.groupBoxOverloadPlacement.Enabled = true;
                    this.radioButtonMinimum.Checked = true;
                    break;
            }

            switch (options.AlternativePattern)
            {
                case AlternativeMethod.None:
                case AlternativeMethod.Delay:
                    this.radioButtonDelay.Checked = true;
                    break;
                case AlternativeMethod.Alternate:
                    this.radioButtonAlternate.Checked = true;
                    break;
                case AlternativeMethod.DelayAlternate:
                    this.radioButtonDelayAlternate.Checked = true;
                    break;
                case AlternativeMethod.AlternateDelay:
                    this.radioButtonAlternateDelay.Checked = true;
                    break;
            }

            // A target that is not in the tables throws here, which matters for options read from
            // a file.
            this.comboBoxTSE.SelectedItem = this.earlyTargetComboxItems.dict[options.EarlyTarget];
            this.comboBoxTFL.SelectedItem = this.lateTargetComboxItems.dict[options.LateTarget];
            // Same guard as in DisplaySchedulingOptions; it replaces the list on the object passed
            // in, so a loaded object with five or fewer save options ends up holding six Nones.
            if (options.SaveOptions.Count() <= 5)
            {
                options.SaveOptions = new List<SaveOption> { SaveOption.None, SaveOption.None, SaveOption.None, SaveOption.None, SaveOption.None, SaveOption.None };
            }
            this.comboBoxNote5.SelectedItem = this.saveOptionComboBoxItems.dict[options.SaveOptions[0]];
            this.comboBoxNote6.SelectedItem = this.saveOptionComboBoxItems.dict[options.SaveOptions[1]];
            this.comboBoxNote7.SelectedItem = this.saveOptionComboBoxItems.dict[options.SaveOptions[2]];
            this.comboBoxNote8.SelectedItem = this.saveOptionComboBoxItems.dict[options.SaveOptions[3]];
            this.comboBoxNote9.SelectedItem = this.saveOptionComboBoxItems.dict[options.SaveOptions[4]];
            this.comboBoxNote10.SelectedItem = this.saveOptionComboBoxItems.dict[options.SaveOptions[5]];
            this.checkBoxStartCalendar.Checked = options.StartCalendar;
            this.checkBoxSplit.Checked = options.Split;
            this.checkBoxRequirement.Checked = options.Requirement;
            // As in DisplaySchedulingOptions, CheckState is assigned after Checked so the
            // indeterminate flag wins.
            this.checkBoxRequirement.CheckState = options.RequirementIndeterminate ? CheckState.Indeterminate
                : options.Requirement ? CheckState.Checked : CheckState.Unchecked;
            this.checkBoxCrashing.Checked = options.Crashing;
            this.checkBoxSlowdown.Checked = options.SlowDown;
            this.checkBoxSaveConstraintStatus.Checked = options.SaveConstraintStatus;
            // An unlisted ThickConstraint leaves the current radio selection unchanged.
            switch (options.ThickConstraint)
            {
                case ThickConstraint.None:
                    this.radioButtonThickConstraintNone.Checked = true;
                    break;
                case ThickConstraint.Fixed:
                    this.radioButtonThickConstraintFixed.Checked = true;
                    break;
                case ThickConstraint.Maximum:
                    this.radioButtonThickConstraintMaximum.Checked = true;
                    break;
                default:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// 平準化実行ボタンのクリック時の挙動
        /// </summary>
        private void RunCommon()
        {
            // Checks run in order, and each refusal sets ProcessDirection to Cancel and returns
            // before the options are written; a span whose start is not strictly before its finish
            // is rejected outright.
            if (this.Network.SchedulingSpan.Start >= this.Network.SchedulingSpan.Finish)
            {
                MessageBox.Show("開始日時は終了日時より前でなければなりません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Network.ProcessDirection = ProcessDirection.Cancel;
                return;
            }
            else if (this.Network.SchedulingSpan.TimeNow < this.Network.SchedulingSpan.Start || this.Network.SchedulingSpan.TimeNow >= this.Network.SchedulingSpan.Finish)
            {
                // TimeNow must lie in the half-open range from Start up to but not including
                // Finish; if the user confirms, TimeNow is moved to Start, and Cancel stops the
                // run.
                if (MessageBox.Show("現在日時が範囲外ですが開始日に合わせますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    this.Network.ProcessDirection = ProcessDirection.Cancel;
                    return;
                }
                this.Network.SchedulingSpan.SetTimeNow(this.Network.SchedulingSpan.Start);
                // The adjusted time is written with a fixed "yyyy/MM/dd HH:mm" format string, not
                // through FormUtility and CalendarExpression as DisplaySchedulingSpan does.
                this.textBoxTimenow.Text = this.Network.SchedulingSpan.TimeNow.ToString("yyyy/MM/dd HH:mm");
            }
            // The priority order is validated only after the span checks pass, and it shows its
            // own error message.
            if (!this.CheckPriorityConsistency())
            {
                this.Network.ProcessDirection = ProcessDirection.Cancel;
                return;
            }
            // A non-empty message means at least one note field or the constraint note will be
            // overwritten, so the user has to confirm.
            string overwritemsg = this.GenerateOverwriteMessage();
            if (overwritemsg != "")
            {
                if (MessageBox.Show(overwritemsg, "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    this.Network.ProcessDirection = ProcessDirection.Cancel;
                    return;
                }
            }
            // The memory check is only a warning; answering OK continues with the run.
            if (this.CheckMemoryEstimation())
            {
                if (MessageBox.Show("大きなメモリ消費が予想されますが実行しますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    this.Network.ProcessDirection = ProcessDirection.Cancel;
                    return;
                }
            }
            // The run button is disabled and the form repainted before the options are written;
            // this point is reached only when every check above passed.
            this.buttonRun.Enabled = false;
            this.Refresh();
            this.UpdateScheduleOptions(this.Network.SchedulingOptions);
            this.Network.ProcessDirection = ProcessDirection.Schedule;
        }

        /// <summary>
        /// Collects the label of each note combo whose selection is not None, plus the
        /// constraint-note label when its box is checked. For example, 備考５ set to TotalFloat, 備考８
        /// set to Clear and the box checked gives "備考５,備考８,コンストレイント備考" followed by the question.
        /// Nothing selected returns an empty string.
        /// </summary>
        private string GenerateOverwriteMessage()
        {
            string message = "";
            // The SelectedIndex test comes first so the cast and the Key read only happen when the
            // combo has a selection.
            if (this.comboBoxNote5.SelectedIndex != -1 && (this.comboBoxNote5.SelectedItem as SaveOptionComboBoxItem).Key != SaveOption.None)
            {
                message = "備考５,";
            }
            if (this.comboBoxNote6.SelectedIndex != -1 && (this.comboBoxNote6.SelectedItem as SaveOptionComboBoxItem).Key != SaveOption.None)
            {
                message += "備考６,";
            }
            if (this.comboBoxNote7.SelectedIndex != -1 && (this.comboBoxNote7.SelectedItem as SaveOptionComboBoxItem).Key != SaveOption.None)
            {
                message += "備考７,";
            }
            if (this.comboBoxNote8.SelectedIndex != -1 && (this.comboBoxNote8.SelectedItem as SaveOptionComboBoxItem).Key != SaveOption.None)
            {
                message += "備考８,";
            }
            if (this.comboBoxNote9.SelectedIndex != -1 && (this.comboBoxNote9.SelectedItem as SaveOptionComboBoxItem).Key != SaveOption.None)
            {
                message += "備考９,";
            }
            if (this.comboBoxNote10.SelectedIndex != -1 && (this.comboBoxNote10.SelectedItem as SaveOptionComboBoxItem).Key != SaveOption.None)
            {
                message += "備考10,";
            }
            if (checkBoxSaveConstraintStatus.Checked)
            {
                message += "コンストレイント備考,";
            }

            if (message != "")
            {
                // Drops the trailing comma left by the last appended label before adding the
                // question text.
                message = message.Substring(0, message.Length - 1) + "は上書きされますがよろしいですか？";
            }
            return message;
        }

        /// <summary>
        ///メモリ消費量量の概算値を、警告すべきかどうか判断する
        /// </summary>
        /// <returns>警告すべき場合は真</returns>
        private bool CheckMemoryEstimation()
        {
            // This value is the span as a TimeSpan; the next line turns it into a count of
            // scheduling units, as in DisplaySchedulingSpan.
            var SchedulingSpanTotalMinute = this.Network.SchedulingSpan.Finish.Subtract(this.Network.SchedulingSpan.Start);
            var spanunit = SchedulingSpanTotalMinute.TotalMinutes / this.Network.SchedulingSpan.TimeUnit.TotalMinutes;
            // Warns when the number of resources times the number of units exceeds 50,000,000; for
            // example, 1,000 resources over 60,000 units gives 60,000,000, which triggers the
            // warning. Supplied resources are included in this count.
            return this.Network.Resources.GetAll().Count() * spanunit > 50000000;
        }

        #region 画面処理

        #region ボタン

        // クリックでキャンセルしてダイアログを閉じる
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The current control values are written into the network's options even on cancel,
            // and then ProcessDirection is set to Cancel. Escape reaches this handler through
            // CancelButton, but closing with the title bar does not.
            this.UpdateScheduleOptions(this.Network.SchedulingOptions);
            this.Network.ProcessDirection = ProcessDirection.Cancel;
            this.Close();
        }

        //クリックで平準化を実行する
        private void buttonRun_Click(object sender, EventArgs e)
        {
            // The dialog closes whether RunCommon ended in Schedule or Cancel, so the caller tells
            // them apart by ProcessDirection; as the AcceptButton, this button also runs on Enter.
            this.RunCommon();
            this.Close();
        }

        // クリックで新しい工程'sとして平準化を実行する
        private void buttonNewKouteizu_Click(object sender, EventArgs e)
        {
            this.RunCommon();
            // Schedule becomes ScheduleNew, and any other outcome of RunCommon, including Cancel
            // from a refused check, becomes AddNew.
            this.Network.ProcessDirection = this.Network.ProcessDirection == ProcessDirection.Schedule ? ProcessDirection.ScheduleNew : ProcessDirection.AddNew;
            this.Close();
        }

        private void buttonOptionSave_Click(object sender, EventArgs e)
        {
            // Saving also runs UpdateScheduleOptions, so the network's options take the current
            // control values before they are serialized; FileMode.Create replaces any existing
            // file with the chosen name.
            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = "パラメータ情報(*.xml)|*.xml";
                dialog.FileName = "options.xml";
                dialog.DefaultExt = "xml";
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    using (var stream = new StreamWriter(new FileStream(dialog.FileName, FileMode.Create)))
                    {
                        var serializer = new XmlSerializer(typeof(SchedulingOptions));
                        serializer.Serialize(new XmlTextWriter(stream), this.UpdateScheduleOptions(this.Network.SchedulingOptions));
                    }
                }
            }
        }
        private void buttonOptionLoad_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "パラメータ情報(*.xml)|*.xml";
                dialog.DefaultExt = "xml";
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The loaded options only reach the controls here; Network.SchedulingOptions
                    // takes them on the next UpdateScheduleOptions call from Run, Cancel or Save.
                    this.DisplayOptions(SchedulingOptions.Load(dialog.FileName));
                }
            }
        }

        /// <summary>
        /// Moves the selected item up one place; RemoveAt and Insert do not keep the check mark, so
        /// it is saved first and restored at the new index. No selection (-1) or the top item (0)
        /// does nothing, and index 3 moves to 2.
        /// </summary>
        private void buttonPriorityUp_Click(object sender, EventArgs e)
        {
            int selectedindex = this.checkedListBoxPriority.SelectedIndex;
            if (selectedindex > 0)
            {
                var item = this.checkedListBoxPriority.Items[selectedindex];
                var check = this.checkedListBoxPriority.GetItemChecked(selectedindex);
                this.checkedListBoxPriority.Items.RemoveAt(selectedindex);
                this.checkedListBoxPriority.Items.Insert(selectedindex - 1, item);
                this.checkedListBoxPriority.SetItemChecked(selectedindex - 1, check);
                this.checkedListBoxPriority.SetSelected(selectedindex - 1, true);
            }
        }

        /// <summary>
        /// Mirror of the up button: it acts only when the selection is neither absent nor the last
        /// item, so with six items indexes 0 to 4 can move down.
        /// </summary>
        private void buttonPriorityDown_Click(object sender, EventArgs e)
        {
            int selectedindex = this.checkedListBoxPriority.SelectedIndex;
            if (selectedindex >= 0 && selectedindex < this.checkedListBoxPriority.Items.Count - 1)
            {
                var item = this.checkedListBoxPriority.Items[selectedindex];
                var check = this.checkedListBoxPriority.GetItemChecked(selectedindex);
                this.checkedListBoxPriority.Items.RemoveAt(selectedindex);
                this.checkedListBoxPriority.Items.Insert(selectedindex + 1, item);
                this.checkedListBoxPriority.SetItemChecked(selectedindex + 1, check);
                this.checkedListBoxPriority.SetSelected(selectedindex + 1, true);
            }
        }

        #endregion

        #region ラジオボタン

        // リソース制約/時間制約ラジオボタンのクリック時の、オーバーロード配置の有効化を設定
        private void radioButtonResourceLimit_CheckedChanged(object sender, EventArgs e)
        {
            // Raised both when the resource radio becomes checked and when it becomes unchecked,
            // so it also covers switching to the time limit. The overload options are enabled only
            // under a time limit. Under a resource limit, the earliest target is disabled for
            // backward and the latest target for forward; for example, resource plus forward
            // enables TSE and disables TFL.
            this.radioButtonInitial.Enabled = this.radioButtonTimeLimit.Checked;
            this.radioButtonMinimum.Enabled = this.radioButtonTimeLimit.Checked;
            this.groupBoxOverloadPlacement.Enabled = this.radioButtonTimeLimit.Checked;
            this.comboBoxTSE.Enabled = this.radioButtonTimeLimit.Checked || !this.radioButtonBackward.Checked;
            this.comboBoxTFL.Enabled = this.radioButtonTimeLimit.Checked || !this.radioButtonForward.Checked;
        }

        // アクティビティ毎ラジオボタンのクリック時の、ターゲットエリアの有効化を設定
        private void radioButtonActivityDirection_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing per-activity direction clears both targets to None and enables both combos;
            // the priority list is rebuilt whether the button was checked or unchecked.
            if (this.radioButtonActivityDirection.Checked)
            {
                this.comboBoxTSE.SelectedItem = this.earlyTargetComboxItems.dict[EarlyTarget.None];
                this.comboBoxTSE.Enabled = true;
                this.comboBoxTFL.SelectedItem = this.lateTargetComboxItems.dict[LateTarget.None];
                this.comboBoxTFL.Enabled = true;
            }
            this.DisplayPriorityListBox();
        }

        /// <summary>
        /// Rebuilds the default priority list for whichever direction is now checked.
        /// </summary>
        private void radioButtonForward_CheckedChanged(object sender, EventArgs e)
        {
            this.DisplayPriorityListBox();
        }

        /// <summary>
        /// Same rebuild as for forward; the list comes from the current Checked states, not from
        /// which button raised the event.
        /// </summary>
        private void radioButtonBackward_CheckedChanged(object sender, EventArgs e)
        {
            this.DisplayPriorityListBox();
        }
        #endregion

        #region チェックボックス、リスト

        /// <summary>
        /// Keeps Forward and Backward paired. ItemCheck is raised before the clicked item changes,
        /// so GetItemChecked(e.Index) returns its old state and the partner receives that old
        /// state. Checking an unchecked Forward therefore leaves Backward unchecked, and unchecking
        /// a checked Forward checks Backward, so once the two differ they keep opposite states.
        /// </summary>
        private void checkedListBoxPriority_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!this.checking)
            {
                var currentItemKey = (this.checkedListBoxPriority.Items[e.Index] as PriorityItem).Key;
                if (currentItemKey == PrioirtyItemKey.Forward)
                {
                    for (int i = 0; i < this.checkedListBoxPriority.Items.Count; i++)
                    {
                        if ((this.checkedListBoxPriority.Items[i] as PriorityItem).Key == PrioirtyItemKey.Backward)
                        {
                            this.checking = true;
                            this.checkedListBoxPriority.SetItemChecked(i, this.checkedListBoxPriority.GetItemChecked(e.Index));
                            this.checking = false;
                        }
                    }
                }
                else if (currentItemKey == PrioirtyItemKey.Backward)
                {
                    for (int i = 0; i < this.checkedListBoxPriority.Items.Count; i++)
                    {
                        if ((this.checkedListBoxPriority.Items[i] as PriorityItem).Key == PrioirtyItemKey.Forward)
                        {
                            this.checking = true;
                            this.checkedListBoxPriority.SetItemChecked(i, this.checkedListBoxPriority.GetItemChecked(e.Index));
                            this.checking = false;
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// One license object per dialog; the constructor initializes it and it is passed to
        /// HelpDialog.
        /// </summary>
        private ZalriTra.Kamui.License.KamuiLicense License { get; } = new ZalriTra.Kamui.License.KamuiLicense();

        #endregion

        #region EventHandler

        /// <summary>
        /// The combos are filled before any option is displayed so that the SelectedItem
        /// assignments from the dictionaries find matching items; each note combo starts at index
        /// 0, the first item added.
        /// </summary>
        private void ParameterDialog_Load(object sender, EventArgs e)
        {
            this.comboBoxTSE.Items.AddRange(earlyTargetComboxItems.dict.Values.ToArray());
            this.comboBoxTFL.Items.AddRange(lateTargetComboxItems.dict.Values.ToArray());
            this.comboBoxNote5.Items.AddRange(saveOptionComboBoxItems.dict.Values.ToArray());
            this.comboBoxNote5.SelectedIndex = 0;
            this.comboBoxNote6.Items.AddRange(saveOptionComboBoxItems.dict.Values.ToArray());
            this.comboBoxNote6.SelectedIndex = 0;
            this.comboBoxNote7.Items.AddRange(saveOptionComboBoxItems.dict.Values.ToArray());
            this.comboBoxNote7.SelectedIndex = 0;
            this.comboBoxNote8.Items.AddRange(saveOptionComboBoxItems.dict.Values.ToArray());
            this.comboBoxNote8.SelectedIndex = 0;
            this.comboBoxNote9.Items.AddRange(saveOptionComboBoxItems.dict.Values.ToArray());
            this.comboBoxNote9.SelectedIndex = 0;
            this.comboBoxNote10.Items.AddRange(saveOptionComboBoxItems.dict.Values.ToArray());
            this.comboBoxNote10.SelectedIndex = 0;

            // Forward is checked before the options are shown, so a dialog without stored options
            // starts from the forward defaults.
            this.radioButtonForward.Checked = true;

            // The order matters: span, options, EnableLicensedControls, counts, and finally
            // UpdateScheduleOptions, which writes the displayed values (defaults or the normalized
            // six-entry save list) back to the network as soon as the dialog loads.
            this.DisplaySchedulingSpan();
            DisplaySchedulingOptions();
            this.EnableLicensedControls();
            this.DisplayNumberOfObjects();
            this.UpdateScheduleOptions(this.Network.SchedulingOptions);


            // Only a warning; the dialog continues loading after the message.
            if (Network.Activities.Fault)
            {
                MessageBox.Show("作業バー以外に属する必要資源を無視します", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens HelpDialog modally with the dialog's license, and sets Cancel so the form does not
        /// go into its built-in help mode after the title-bar help button is clicked.
        /// </summary>
        private void ParameterDialog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            using (var helpDialog = new HelpDialog(this.License))
            {
                helpDialog.ShowDialog(this);
            }
            e.Cancel = true;
        }

        #endregion
    }
}
