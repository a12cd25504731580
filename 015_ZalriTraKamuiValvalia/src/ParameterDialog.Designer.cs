namespace ZalriTra.Kamui.Valvalia
{
    partial class ParameterDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterDialog));
            this.buttonRun = new System.Windows.Forms.Button();
            this.groupBoxLimitType = new System.Windows.Forms.GroupBox();
            this.radioButtonResourceLimit = new System.Windows.Forms.RadioButton();
            this.radioButtonTimeLimit = new System.Windows.Forms.RadioButton();
            this.labelTimenow = new System.Windows.Forms.Label();
            this.labelFinish = new System.Windows.Forms.Label();
            this.labelStart = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxSchDirection = new System.Windows.Forms.GroupBox();
            this.radioButtonActivityDirection = new System.Windows.Forms.RadioButton();
            this.radioButtonBackward = new System.Windows.Forms.RadioButton();
            this.radioButtonForward = new System.Windows.Forms.RadioButton();
            this.labelActivity = new System.Windows.Forms.Label();
            this.labelConstraint = new System.Windows.Forms.Label();
            this.labelResource = new System.Windows.Forms.Label();
            this.labelAvailability = new System.Windows.Forms.Label();
            this.textBoxActivity = new System.Windows.Forms.TextBox();
            this.textBoxConstraint = new System.Windows.Forms.TextBox();
            this.textBoxRequirement = new System.Windows.Forms.TextBox();
            this.textBoxResource = new System.Windows.Forms.TextBox();
            this.textBoxAvailability = new System.Windows.Forms.TextBox();
            this.labelCalendar = new System.Windows.Forms.Label();
            this.textBoxCalendar = new System.Windows.Forms.TextBox();
            this.groupBoxAlternative = new System.Windows.Forms.GroupBox();
            this.radioButtonAlternateDelay = new System.Windows.Forms.RadioButton();
            this.radioButtonDelayAlternate = new System.Windows.Forms.RadioButton();
            this.radioButtonAlternate = new System.Windows.Forms.RadioButton();
            this.radioButtonDelay = new System.Windows.Forms.RadioButton();
            this.textBoxSkill = new System.Windows.Forms.TextBox();
            this.labelSkill = new System.Windows.Forms.Label();
            this.groupBoxOverloadPlacement = new System.Windows.Forms.GroupBox();
            this.radioButtonMinimum = new System.Windows.Forms.RadioButton();
            this.radioButtonInitial = new System.Windows.Forms.RadioButton();
            this.groupBoxMiscellaneous = new System.Windows.Forms.GroupBox();
            this.checkBoxSplit = new System.Windows.Forms.CheckBox();
            this.checkBoxStartCalendar = new System.Windows.Forms.CheckBox();
            this.groupBoxWorkContents = new System.Windows.Forms.GroupBox();
            this.checkBoxSlowdown = new System.Windows.Forms.CheckBox();
            this.checkBoxCrashing = new System.Windows.Forms.CheckBox();
            this.checkBoxRequirement = new System.Windows.Forms.CheckBox();
            this.groupBoxTarget = new System.Windows.Forms.GroupBox();
            this.comboBoxTFL = new System.Windows.Forms.ComboBox();
            this.comboBoxTSE = new System.Windows.Forms.ComboBox();
            this.labelTFL = new System.Windows.Forms.Label();
            this.labelTSE = new System.Windows.Forms.Label();
            this.groupBoxPriority = new System.Windows.Forms.GroupBox();
            this.buttonPriorityDown = new System.Windows.Forms.Button();
            this.buttonPriorityUp = new System.Windows.Forms.Button();
            this.checkedListBoxPriority = new System.Windows.Forms.CheckedListBox();
            this.groupStatusWrite = new System.Windows.Forms.GroupBox();
            this.checkBoxSaveConstraintStatus = new System.Windows.Forms.CheckBox();
            this.comboBoxNote10 = new System.Windows.Forms.ComboBox();
            this.comboBoxNote9 = new System.Windows.Forms.ComboBox();
            this.comboBoxNote8 = new System.Windows.Forms.ComboBox();
            this.comboBoxNote7 = new System.Windows.Forms.ComboBox();
            this.comboBoxNote6 = new System.Windows.Forms.ComboBox();
            this.labelNote10 = new System.Windows.Forms.Label();
            this.labelNote9 = new System.Windows.Forms.Label();
            this.labelNote8 = new System.Windows.Forms.Label();
            this.labelNote7 = new System.Windows.Forms.Label();
            this.labelNote6 = new System.Windows.Forms.Label();
            this.labelNote5 = new System.Windows.Forms.Label();
            this.comboBoxNote5 = new System.Windows.Forms.ComboBox();
            this.labelTimeUnit = new System.Windows.Forms.Label();
            this.textBoxTimeUnit = new System.Windows.Forms.TextBox();
            this.buttonOptionSave = new System.Windows.Forms.Button();
            this.buttonOptionLoad = new System.Windows.Forms.Button();
            this.textBoxStartDate = new System.Windows.Forms.TextBox();
            this.textBoxTimenow = new System.Windows.Forms.TextBox();
            this.textBoxEndDate = new System.Windows.Forms.TextBox();
            this.buttonNewKouteizu = new System.Windows.Forms.Button();
            this.groupBoxThickConstraints = new System.Windows.Forms.GroupBox();
            this.radioButtonThickConstraintMaximum = new System.Windows.Forms.RadioButton();
            this.radioButtonThickConstraintFixed = new System.Windows.Forms.RadioButton();
            this.radioButtonThickConstraintNone = new System.Windows.Forms.RadioButton();
            this.labelTimeRange = new System.Windows.Forms.Label();
            this.textBoxTimeRange = new System.Windows.Forms.TextBox();
            this.textBoxUnitRange = new System.Windows.Forms.TextBox();
            this.groupBoxLimitType.SuspendLayout();
            this.groupBoxSchDirection.SuspendLayout();
            this.groupBoxAlternative.SuspendLayout();
            this.groupBoxOverloadPlacement.SuspendLayout();
            this.groupBoxMiscellaneous.SuspendLayout();
            this.groupBoxWorkContents.SuspendLayout();
            this.groupBoxTarget.SuspendLayout();
            this.groupBoxPriority.SuspendLayout();
            this.groupStatusWrite.SuspendLayout();
            this.groupBoxThickConstraints.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonRun
            // 
            this.buttonRun.Enabled = false;
            this.buttonRun.Location = new System.Drawing.Point(30, 427);
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.Size = new System.Drawing.Size(124, 23);
            this.buttonRun.TabIndex = 12;
            this.buttonRun.Text = "平準化実行";
            this.buttonRun.UseVisualStyleBackColor = true;
            this.buttonRun.Click += new System.EventHandler(this.buttonRun_Click);
            // 
            // groupBoxLimitType
            // 
            this.groupBoxLimitType.Controls.Add(this.radioButtonResourceLimit);
            this.groupBoxLimitType.Controls.Add(this.radioButtonTimeLimit);
            this.groupBoxLimitType.Enabled = false;
            this.groupBoxLimitType.Location = new System.Drawing.Point(32, 156);
            this.groupBoxLimitType.Name = "groupBoxLimitType";
            this.groupBoxLimitType.Size = new System.Drawing.Size(92, 68);
            this.groupBoxLimitType.TabIndex = 0;
            this.groupBoxLimitType.TabStop = false;
            this.groupBoxLimitType.Text = "主制約";
            // 
            // radioButtonResourceLimit
            // 
            this.radioButtonResourceLimit.AutoSize = true;
            this.radioButtonResourceLimit.Checked = true;
            this.radioButtonResourceLimit.Location = new System.Drawing.Point(11, 19);
            this.radioButtonResourceLimit.Name = "radioButtonResourceLimit";
            this.radioButtonResourceLimit.Size = new System.Drawing.Size(71, 16);
            this.radioButtonResourceLimit.TabIndex = 1;
            this.radioButtonResourceLimit.TabStop = true;
            this.radioButtonResourceLimit.Text = "資源制約";
            this.radioButtonResourceLimit.UseVisualStyleBackColor = true;
            this.radioButtonResourceLimit.CheckedChanged += new System.EventHandler(this.radioButtonResourceLimit_CheckedChanged);
            // 
            // radioButtonTimeLimit
            // 
            this.radioButtonTimeLimit.AutoSize = true;
            this.radioButtonTimeLimit.Enabled = false;
            this.radioButtonTimeLimit.Location = new System.Drawing.Point(11, 41);
            this.radioButtonTimeLimit.Name = "radioButtonTimeLimit";
            this.radioButtonTimeLimit.Size = new System.Drawing.Size(71, 16);
            this.radioButtonTimeLimit.TabIndex = 0;
            this.radioButtonTimeLimit.Text = "時間制約";
            this.radioButtonTimeLimit.UseVisualStyleBackColor = true;
            // 
            // labelTimenow
            // 
            this.labelTimenow.AutoSize = true;
            this.labelTimenow.Location = new System.Drawing.Point(29, 43);
            this.labelTimenow.Name = "labelTimenow";
            this.labelTimenow.Size = new System.Drawing.Size(41, 12);
            this.labelTimenow.TabIndex = 0;
            this.labelTimenow.Text = "現在日";
            // 
            // labelFinish
            // 
            this.labelFinish.AutoSize = true;
            this.labelFinish.Location = new System.Drawing.Point(29, 68);
            this.labelFinish.Name = "labelFinish";
            this.labelFinish.Size = new System.Drawing.Size(65, 12);
            this.labelFinish.TabIndex = 0;
            this.labelFinish.Text = "編集終了日";
            // 
            // labelStart
            // 
            this.labelStart.AutoSize = true;
            this.labelStart.Location = new System.Drawing.Point(29, 18);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new System.Drawing.Size(65, 12);
            this.labelStart.TabIndex = 0;
            this.labelStart.Text = "編集開始日";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(638, 427);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 16;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // groupBoxSchDirection
            // 
            this.groupBoxSchDirection.Controls.Add(this.radioButtonActivityDirection);
            this.groupBoxSchDirection.Controls.Add(this.radioButtonBackward);
            this.groupBoxSchDirection.Controls.Add(this.radioButtonForward);
            this.groupBoxSchDirection.Enabled = false;
            this.groupBoxSchDirection.Location = new System.Drawing.Point(31, 319);
            this.groupBoxSchDirection.Name = "groupBoxSchDirection";
            this.groupBoxSchDirection.Size = new System.Drawing.Size(119, 93);
            this.groupBoxSchDirection.TabIndex = 2;
            this.groupBoxSchDirection.TabStop = false;
            this.groupBoxSchDirection.Text = "スケジュール方向";
            // 
            // radioButtonActivityDirection
            // 
            this.radioButtonActivityDirection.AutoSize = true;
            this.radioButtonActivityDirection.Enabled = false;
            this.radioButtonActivityDirection.Location = new System.Drawing.Point(11, 62);
            this.radioButtonActivityDirection.Name = "radioButtonActivityDirection";
            this.radioButtonActivityDirection.Size = new System.Drawing.Size(92, 16);
            this.radioButtonActivityDirection.TabIndex = 0;
            this.radioButtonActivityDirection.Text = "アクティビティ毎";
            this.radioButtonActivityDirection.UseVisualStyleBackColor = true;
            this.radioButtonActivityDirection.CheckedChanged += new System.EventHandler(this.radioButtonActivityDirection_CheckedChanged);
            // 
            // radioButtonBackward
            // 
            this.radioButtonBackward.AutoSize = true;
            this.radioButtonBackward.Location = new System.Drawing.Point(11, 40);
            this.radioButtonBackward.Name = "radioButtonBackward";
            this.radioButtonBackward.Size = new System.Drawing.Size(76, 16);
            this.radioButtonBackward.TabIndex = 2;
            this.radioButtonBackward.Text = "バックワード";
            this.radioButtonBackward.UseVisualStyleBackColor = true;
            this.radioButtonBackward.CheckedChanged += new System.EventHandler(this.radioButtonBackward_CheckedChanged);
            // 
            // radioButtonForward
            // 
            this.radioButtonForward.AutoSize = true;
            this.radioButtonForward.Checked = true;
            this.radioButtonForward.Location = new System.Drawing.Point(11, 18);
            this.radioButtonForward.Name = "radioButtonForward";
            this.radioButtonForward.Size = new System.Drawing.Size(67, 16);
            this.radioButtonForward.TabIndex = 1;
            this.radioButtonForward.TabStop = true;
            this.radioButtonForward.Text = "フォワード";
            this.radioButtonForward.UseVisualStyleBackColor = true;
            this.radioButtonForward.CheckedChanged += new System.EventHandler(this.radioButtonForward_CheckedChanged);
            // 
            // labelActivity
            // 
            this.labelActivity.AutoSize = true;
            this.labelActivity.Location = new System.Drawing.Point(335, 18);
            this.labelActivity.Name = "labelActivity";
            this.labelActivity.Size = new System.Drawing.Size(62, 12);
            this.labelActivity.TabIndex = 40;
            this.labelActivity.Text = "アクティビティ";
            // 
            // labelConstraint
            // 
            this.labelConstraint.AutoSize = true;
            this.labelConstraint.Location = new System.Drawing.Point(335, 42);
            this.labelConstraint.Name = "labelConstraint";
            this.labelConstraint.Size = new System.Drawing.Size(74, 12);
            this.labelConstraint.TabIndex = 41;
            this.labelConstraint.Text = "コンストレイント";
            // 
            // labelResource
            // 
            this.labelResource.AutoSize = true;
            this.labelResource.Location = new System.Drawing.Point(335, 66);
            this.labelResource.Name = "labelResource";
            this.labelResource.Size = new System.Drawing.Size(65, 12);
            this.labelResource.TabIndex = 43;
            this.labelResource.Text = "資源マスター";
            // 
            // labelAvailability
            // 
            this.labelAvailability.AutoSize = true;
            this.labelAvailability.Location = new System.Drawing.Point(335, 113);
            this.labelAvailability.Name = "labelAvailability";
            this.labelAvailability.Size = new System.Drawing.Size(53, 12);
            this.labelAvailability.TabIndex = 44;
            this.labelAvailability.Text = "供給資源";
            // 
            // textBoxActivity
            // 
            this.textBoxActivity.Location = new System.Drawing.Point(419, 15);
            this.textBoxActivity.Name = "textBoxActivity";
            this.textBoxActivity.ReadOnly = true;
            this.textBoxActivity.Size = new System.Drawing.Size(76, 19);
            this.textBoxActivity.TabIndex = 19;
            this.textBoxActivity.TabStop = false;
            this.textBoxActivity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxConstraint
            // 
            this.textBoxConstraint.Location = new System.Drawing.Point(419, 39);
            this.textBoxConstraint.Name = "textBoxConstraint";
            this.textBoxConstraint.ReadOnly = true;
            this.textBoxConstraint.Size = new System.Drawing.Size(76, 19);
            this.textBoxConstraint.TabIndex = 20;
            this.textBoxConstraint.TabStop = false;
            this.textBoxConstraint.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxRequirement
            // 
            this.textBoxRequirement.Location = new System.Drawing.Point(419, 87);
            this.textBoxRequirement.Name = "textBoxRequirement";
            this.textBoxRequirement.ReadOnly = true;
            this.textBoxRequirement.Size = new System.Drawing.Size(76, 19);
            this.textBoxRequirement.TabIndex = 22;
            this.textBoxRequirement.TabStop = false;
            this.textBoxRequirement.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxResource
            // 
            this.textBoxResource.Location = new System.Drawing.Point(419, 63);
            this.textBoxResource.Name = "textBoxResource";
            this.textBoxResource.ReadOnly = true;
            this.textBoxResource.Size = new System.Drawing.Size(76, 19);
            this.textBoxResource.TabIndex = 21;
            this.textBoxResource.TabStop = false;
            this.textBoxResource.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxAvailability
            // 
            this.textBoxAvailability.Location = new System.Drawing.Point(419, 110);
            this.textBoxAvailability.Name = "textBoxAvailability";
            this.textBoxAvailability.ReadOnly = true;
            this.textBoxAvailability.Size = new System.Drawing.Size(76, 19);
            this.textBoxAvailability.TabIndex = 23;
            this.textBoxAvailability.TabStop = false;
            this.textBoxAvailability.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelCalendar
            // 
            this.labelCalendar.AutoSize = true;
            this.labelCalendar.Location = new System.Drawing.Point(335, 138);
            this.labelCalendar.Name = "labelCalendar";
            this.labelCalendar.Size = new System.Drawing.Size(51, 12);
            this.labelCalendar.TabIndex = 50;
            this.labelCalendar.Text = "カレンダー";
            // 
            // textBoxCalendar
            // 
            this.textBoxCalendar.Location = new System.Drawing.Point(419, 136);
            this.textBoxCalendar.Name = "textBoxCalendar";
            this.textBoxCalendar.ReadOnly = true;
            this.textBoxCalendar.Size = new System.Drawing.Size(76, 19);
            this.textBoxCalendar.TabIndex = 24;
            this.textBoxCalendar.TabStop = false;
            this.textBoxCalendar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBoxAlternative
            // 
            this.groupBoxAlternative.Controls.Add(this.radioButtonAlternateDelay);
            this.groupBoxAlternative.Controls.Add(this.radioButtonDelayAlternate);
            this.groupBoxAlternative.Controls.Add(this.radioButtonAlternate);
            this.groupBoxAlternative.Controls.Add(this.radioButtonDelay);
            this.groupBoxAlternative.Enabled = false;
            this.groupBoxAlternative.Location = new System.Drawing.Point(173, 345);
            this.groupBoxAlternative.Name = "groupBoxAlternative";
            this.groupBoxAlternative.Size = new System.Drawing.Size(239, 67);
            this.groupBoxAlternative.TabIndex = 5;
            this.groupBoxAlternative.TabStop = false;
            this.groupBoxAlternative.Text = "資源代替/スキルマッチング方法";
            // 
            // radioButtonAlternateDelay
            // 
            this.radioButtonAlternateDelay.AutoSize = true;
            this.radioButtonAlternateDelay.Enabled = false;
            this.radioButtonAlternateDelay.Location = new System.Drawing.Point(122, 40);
            this.radioButtonAlternateDelay.Name = "radioButtonAlternateDelay";
            this.radioButtonAlternateDelay.Size = new System.Drawing.Size(106, 16);
            this.radioButtonAlternateDelay.TabIndex = 0;
            this.radioButtonAlternateDelay.Text = "代替/スキル優先";
            this.radioButtonAlternateDelay.UseVisualStyleBackColor = true;
            // 
            // radioButtonDelayAlternate
            // 
            this.radioButtonDelayAlternate.AutoSize = true;
            this.radioButtonDelayAlternate.Enabled = false;
            this.radioButtonDelayAlternate.Location = new System.Drawing.Point(122, 18);
            this.radioButtonDelayAlternate.Name = "radioButtonDelayAlternate";
            this.radioButtonDelayAlternate.Size = new System.Drawing.Size(71, 16);
            this.radioButtonDelayAlternate.TabIndex = 0;
            this.radioButtonDelayAlternate.Text = "移動優先";
            this.radioButtonDelayAlternate.UseVisualStyleBackColor = true;
            // 
            // radioButtonAlternate
            // 
            this.radioButtonAlternate.AutoSize = true;
            this.radioButtonAlternate.Enabled = false;
            this.radioButtonAlternate.Location = new System.Drawing.Point(8, 41);
            this.radioButtonAlternate.Name = "radioButtonAlternate";
            this.radioButtonAlternate.Size = new System.Drawing.Size(103, 16);
            this.radioButtonAlternate.TabIndex = 0;
            this.radioButtonAlternate.Text = "代替/スキルのみ";
            this.radioButtonAlternate.UseVisualStyleBackColor = true;
            // 
            // radioButtonDelay
            // 
            this.radioButtonDelay.AutoSize = true;
            this.radioButtonDelay.Checked = true;
            this.radioButtonDelay.Location = new System.Drawing.Point(8, 18);
            this.radioButtonDelay.Name = "radioButtonDelay";
            this.radioButtonDelay.Size = new System.Drawing.Size(68, 16);
            this.radioButtonDelay.TabIndex = 7;
            this.radioButtonDelay.TabStop = true;
            this.radioButtonDelay.Text = "移動のみ";
            this.radioButtonDelay.UseVisualStyleBackColor = true;
            // 
            // textBoxSkill
            // 
            this.textBoxSkill.Location = new System.Drawing.Point(419, 160);
            this.textBoxSkill.Name = "textBoxSkill";
            this.textBoxSkill.ReadOnly = true;
            this.textBoxSkill.Size = new System.Drawing.Size(76, 19);
            this.textBoxSkill.TabIndex = 25;
            this.textBoxSkill.TabStop = false;
            this.textBoxSkill.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelSkill
            // 
            this.labelSkill.AutoSize = true;
            this.labelSkill.Location = new System.Drawing.Point(335, 162);
            this.labelSkill.Name = "labelSkill";
            this.labelSkill.Size = new System.Drawing.Size(70, 12);
            this.labelSkill.TabIndex = 55;
            this.labelSkill.Text = "スキルマスター";
            // 
            // groupBoxOverloadPlacement
            // 
            this.groupBoxOverloadPlacement.Controls.Add(this.radioButtonMinimum);
            this.groupBoxOverloadPlacement.Controls.Add(this.radioButtonInitial);
            this.groupBoxOverloadPlacement.Enabled = false;
            this.groupBoxOverloadPlacement.Location = new System.Drawing.Point(34, 239);
            this.groupBoxOverloadPlacement.Name = "groupBoxOverloadPlacement";
            this.groupBoxOverloadPlacement.Size = new System.Drawing.Size(90, 68);
            this.groupBoxOverloadPlacement.TabIndex = 1;
            this.groupBoxOverloadPlacement.TabStop = false;
            this.groupBoxOverloadPlacement.Text = "過負荷配置";
            // 
            // radioButtonMinimum
            // 
            this.radioButtonMinimum.AutoSize = true;
            this.radioButtonMinimum.Location = new System.Drawing.Point(9, 38);
            this.radioButtonMinimum.Name = "radioButtonMinimum";
            this.radioButtonMinimum.Size = new System.Drawing.Size(71, 16);
            this.radioButtonMinimum.TabIndex = 0;
            this.radioButtonMinimum.Text = "最小位置";
            this.radioButtonMinimum.UseVisualStyleBackColor = true;
            // 
            // radioButtonInitial
            // 
            this.radioButtonInitial.AutoSize = true;
            this.radioButtonInitial.Checked = true;
            this.radioButtonInitial.Location = new System.Drawing.Point(9, 16);
            this.radioButtonInitial.Name = "radioButtonInitial";
            this.radioButtonInitial.Size = new System.Drawing.Size(71, 16);
            this.radioButtonInitial.TabIndex = 1;
            this.radioButtonInitial.TabStop = true;
            this.radioButtonInitial.Text = "初期位置";
            this.radioButtonInitial.UseVisualStyleBackColor = true;
            // 
            // groupBoxMiscellaneous
            // 
            this.groupBoxMiscellaneous.Controls.Add(this.checkBoxSplit);
            this.groupBoxMiscellaneous.Controls.Add(this.checkBoxStartCalendar);
            this.groupBoxMiscellaneous.Enabled = false;
            this.groupBoxMiscellaneous.Location = new System.Drawing.Point(307, 182);
            this.groupBoxMiscellaneous.Name = "groupBoxMiscellaneous";
            this.groupBoxMiscellaneous.Size = new System.Drawing.Size(106, 62);
            this.groupBoxMiscellaneous.TabIndex = 7;
            this.groupBoxMiscellaneous.TabStop = false;
            this.groupBoxMiscellaneous.Text = "補助制約";
            // 
            // checkBoxSplit
            // 
            this.checkBoxSplit.AutoSize = true;
            this.checkBoxSplit.Enabled = false;
            this.checkBoxSplit.Location = new System.Drawing.Point(6, 38);
            this.checkBoxSplit.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxSplit.Name = "checkBoxSplit";
            this.checkBoxSplit.Size = new System.Drawing.Size(64, 16);
            this.checkBoxSplit.TabIndex = 10;
            this.checkBoxSplit.Text = "スプリット";
            this.checkBoxSplit.UseVisualStyleBackColor = true;
            // 
            // checkBoxStartCalendar
            // 
            this.checkBoxStartCalendar.AutoSize = true;
            this.checkBoxStartCalendar.Enabled = false;
            this.checkBoxStartCalendar.Location = new System.Drawing.Point(6, 15);
            this.checkBoxStartCalendar.Name = "checkBoxStartCalendar";
            this.checkBoxStartCalendar.Size = new System.Drawing.Size(94, 16);
            this.checkBoxStartCalendar.TabIndex = 9;
            this.checkBoxStartCalendar.Text = "開始カレンダー";
            this.checkBoxStartCalendar.UseVisualStyleBackColor = true;
            // 
            // groupBoxWorkContents
            // 
            this.groupBoxWorkContents.Controls.Add(this.checkBoxSlowdown);
            this.groupBoxWorkContents.Controls.Add(this.checkBoxCrashing);
            this.groupBoxWorkContents.Enabled = false;
            this.groupBoxWorkContents.Location = new System.Drawing.Point(173, 182);
            this.groupBoxWorkContents.Name = "groupBoxWorkContents";
            this.groupBoxWorkContents.Size = new System.Drawing.Size(116, 64);
            this.groupBoxWorkContents.TabIndex = 3;
            this.groupBoxWorkContents.TabStop = false;
            this.groupBoxWorkContents.Text = "作業量ベース計画";
            // 
            // checkBoxSlowdown
            // 
            this.checkBoxSlowdown.AutoSize = true;
            this.checkBoxSlowdown.Enabled = false;
            this.checkBoxSlowdown.Location = new System.Drawing.Point(7, 38);
            this.checkBoxSlowdown.Name = "checkBoxSlowdown";
            this.checkBoxSlowdown.Size = new System.Drawing.Size(103, 16);
            this.checkBoxSlowdown.TabIndex = 5;
            this.checkBoxSlowdown.Text = "自動スローダウン";
            this.checkBoxSlowdown.UseVisualStyleBackColor = true;
            // 
            // checkBoxCrashing
            // 
            this.checkBoxCrashing.AutoSize = true;
            this.checkBoxCrashing.Enabled = false;
            this.checkBoxCrashing.Location = new System.Drawing.Point(7, 16);
            this.checkBoxCrashing.Name = "checkBoxCrashing";
            this.checkBoxCrashing.Size = new System.Drawing.Size(99, 16);
            this.checkBoxCrashing.TabIndex = 0;
            this.checkBoxCrashing.Text = "自動クラッシング";
            this.checkBoxCrashing.UseVisualStyleBackColor = true;
            // 
            // checkBoxRequirement
            // 
            this.checkBoxRequirement.AutoSize = true;
            this.checkBoxRequirement.Checked = true;
            this.checkBoxRequirement.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxRequirement.Enabled = false;
            this.checkBoxRequirement.Location = new System.Drawing.Point(321, 89);
            this.checkBoxRequirement.Name = "checkBoxRequirement";
            this.checkBoxRequirement.Size = new System.Drawing.Size(72, 16);
            this.checkBoxRequirement.TabIndex = 6;
            this.checkBoxRequirement.Text = "必要資源";
            this.checkBoxRequirement.ThreeState = true;
            this.checkBoxRequirement.UseVisualStyleBackColor = true;
            // 
            // groupBoxTarget
            // 
            this.groupBoxTarget.Controls.Add(this.comboBoxTFL);
            this.groupBoxTarget.Controls.Add(this.comboBoxTSE);
            this.groupBoxTarget.Controls.Add(this.labelTFL);
            this.groupBoxTarget.Controls.Add(this.labelTSE);
            this.groupBoxTarget.Enabled = false;
            this.groupBoxTarget.Location = new System.Drawing.Point(307, 251);
            this.groupBoxTarget.Name = "groupBoxTarget";
            this.groupBoxTarget.Size = new System.Drawing.Size(160, 83);
            this.groupBoxTarget.TabIndex = 8;
            this.groupBoxTarget.TabStop = false;
            this.groupBoxTarget.Text = "ターゲット";
            // 
            // comboBoxTFL
            // 
            this.comboBoxTFL.Enabled = false;
            this.comboBoxTFL.FormattingEnabled = true;
            this.comboBoxTFL.Location = new System.Drawing.Point(45, 53);
            this.comboBoxTFL.Name = "comboBoxTFL";
            this.comboBoxTFL.Size = new System.Drawing.Size(108, 20);
            this.comboBoxTFL.TabIndex = 1;
            // 
            // comboBoxTSE
            // 
            this.comboBoxTSE.Enabled = false;
            this.comboBoxTSE.FormattingEnabled = true;
            this.comboBoxTSE.Location = new System.Drawing.Point(44, 23);
            this.comboBoxTSE.Name = "comboBoxTSE";
            this.comboBoxTSE.Size = new System.Drawing.Size(110, 20);
            this.comboBoxTSE.TabIndex = 0;
            // 
            // labelTFL
            // 
            this.labelTFL.AutoSize = true;
            this.labelTFL.Location = new System.Drawing.Point(10, 57);
            this.labelTFL.Name = "labelTFL";
            this.labelTFL.Size = new System.Drawing.Size(29, 12);
            this.labelTFL.TabIndex = 2;
            this.labelTFL.Text = "最遅";
            // 
            // labelTSE
            // 
            this.labelTSE.AutoSize = true;
            this.labelTSE.Location = new System.Drawing.Point(9, 26);
            this.labelTSE.Name = "labelTSE";
            this.labelTSE.Size = new System.Drawing.Size(29, 12);
            this.labelTSE.TabIndex = 1;
            this.labelTSE.Text = "最早";
            // 
            // groupBoxPriority
            // 
            this.groupBoxPriority.Controls.Add(this.buttonPriorityDown);
            this.groupBoxPriority.Controls.Add(this.buttonPriorityUp);
            this.groupBoxPriority.Controls.Add(this.checkedListBoxPriority);
            this.groupBoxPriority.Enabled = false;
            this.groupBoxPriority.Location = new System.Drawing.Point(507, 20);
            this.groupBoxPriority.Name = "groupBoxPriority";
            this.groupBoxPriority.Size = new System.Drawing.Size(224, 145);
            this.groupBoxPriority.TabIndex = 9;
            this.groupBoxPriority.TabStop = false;
            this.groupBoxPriority.Text = "優先順設定";
            // 
            // buttonPriorityDown
            // 
            this.buttonPriorityDown.Enabled = false;
            this.buttonPriorityDown.Location = new System.Drawing.Point(193, 85);
            this.buttonPriorityDown.Name = "buttonPriorityDown";
            this.buttonPriorityDown.Size = new System.Drawing.Size(25, 26);
            this.buttonPriorityDown.TabIndex = 2;
            this.buttonPriorityDown.Text = "↓";
            this.buttonPriorityDown.UseVisualStyleBackColor = true;
            this.buttonPriorityDown.Click += new System.EventHandler(this.buttonPriorityDown_Click);
            // 
            // buttonPriorityUp
            // 
            this.buttonPriorityUp.Enabled = false;
            this.buttonPriorityUp.Location = new System.Drawing.Point(193, 34);
            this.buttonPriorityUp.Name = "buttonPriorityUp";
            this.buttonPriorityUp.Size = new System.Drawing.Size(25, 26);
            this.buttonPriorityUp.TabIndex = 1;
            this.buttonPriorityUp.Text = "↑";
            this.buttonPriorityUp.UseVisualStyleBackColor = true;
            this.buttonPriorityUp.Click += new System.EventHandler(this.buttonPriorityUp_Click);
            // 
            // checkedListBoxPriority
            // 
            this.checkedListBoxPriority.Enabled = false;
            this.checkedListBoxPriority.FormattingEnabled = true;
            this.checkedListBoxPriority.Location = new System.Drawing.Point(21, 18);
            this.checkedListBoxPriority.Name = "checkedListBoxPriority";
            this.checkedListBoxPriority.Size = new System.Drawing.Size(158, 102);
            this.checkedListBoxPriority.TabIndex = 0;
            this.checkedListBoxPriority.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxPriority_ItemCheck);
            // 
            // groupStatusWrite
            // 
            this.groupStatusWrite.Controls.Add(this.checkBoxSaveConstraintStatus);
            this.groupStatusWrite.Controls.Add(this.comboBoxNote10);
            this.groupStatusWrite.Controls.Add(this.comboBoxNote9);
            this.groupStatusWrite.Controls.Add(this.comboBoxNote8);
            this.groupStatusWrite.Controls.Add(this.comboBoxNote7);
            this.groupStatusWrite.Controls.Add(this.comboBoxNote6);
            this.groupStatusWrite.Controls.Add(this.labelNote10);
            this.groupStatusWrite.Controls.Add(this.labelNote9);
            this.groupStatusWrite.Controls.Add(this.labelNote8);
            this.groupStatusWrite.Controls.Add(this.labelNote7);
            this.groupStatusWrite.Controls.Add(this.labelNote6);
            this.groupStatusWrite.Controls.Add(this.labelNote5);
            this.groupStatusWrite.Controls.Add(this.comboBoxNote5);
            this.groupStatusWrite.Enabled = false;
            this.groupStatusWrite.Location = new System.Drawing.Point(478, 198);
            this.groupStatusWrite.Name = "groupStatusWrite";
            this.groupStatusWrite.Size = new System.Drawing.Size(212, 214);
            this.groupStatusWrite.TabIndex = 11;
            this.groupStatusWrite.TabStop = false;
            this.groupStatusWrite.Text = "保存情報";
            // 
            // checkBoxSaveConstraintStatus
            // 
            this.checkBoxSaveConstraintStatus.AutoSize = true;
            this.checkBoxSaveConstraintStatus.Enabled = false;
            this.checkBoxSaveConstraintStatus.Location = new System.Drawing.Point(8, 183);
            this.checkBoxSaveConstraintStatus.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxSaveConstraintStatus.Name = "checkBoxSaveConstraintStatus";
            this.checkBoxSaveConstraintStatus.Size = new System.Drawing.Size(198, 16);
            this.checkBoxSaveConstraintStatus.TabIndex = 7;
            this.checkBoxSaveConstraintStatus.Text = "コンストレイント備考（ステータス保存）";
            this.checkBoxSaveConstraintStatus.UseVisualStyleBackColor = true;
            // 
            // comboBoxNote10
            // 
            this.comboBoxNote10.Enabled = false;
            this.comboBoxNote10.FormattingEnabled = true;
            this.comboBoxNote10.Location = new System.Drawing.Point(49, 152);
            this.comboBoxNote10.Name = "comboBoxNote10";
            this.comboBoxNote10.Size = new System.Drawing.Size(151, 20);
            this.comboBoxNote10.TabIndex = 5;
            // 
            // comboBoxNote9
            // 
            this.comboBoxNote9.Enabled = false;
            this.comboBoxNote9.FormattingEnabled = true;
            this.comboBoxNote9.Location = new System.Drawing.Point(49, 126);
            this.comboBoxNote9.Name = "comboBoxNote9";
            this.comboBoxNote9.Size = new System.Drawing.Size(151, 20);
            this.comboBoxNote9.TabIndex = 4;
            // 
            // comboBoxNote8
            // 
            this.comboBoxNote8.Enabled = false;
            this.comboBoxNote8.FormattingEnabled = true;
            this.comboBoxNote8.Location = new System.Drawing.Point(48, 100);
            this.comboBoxNote8.Name = "comboBoxNote8";
            this.comboBoxNote8.Size = new System.Drawing.Size(152, 20);
            this.comboBoxNote8.TabIndex = 3;
            // 
            // comboBoxNote7
            // 
            this.comboBoxNote7.Enabled = false;
            this.comboBoxNote7.FormattingEnabled = true;
            this.comboBoxNote7.Location = new System.Drawing.Point(48, 74);
            this.comboBoxNote7.Name = "comboBoxNote7";
            this.comboBoxNote7.Size = new System.Drawing.Size(152, 20);
            this.comboBoxNote7.TabIndex = 2;
            // 
            // comboBoxNote6
            // 
            this.comboBoxNote6.Enabled = false;
            this.comboBoxNote6.FormattingEnabled = true;
            this.comboBoxNote6.Location = new System.Drawing.Point(49, 48);
            this.comboBoxNote6.Name = "comboBoxNote6";
            this.comboBoxNote6.Size = new System.Drawing.Size(151, 20);
            this.comboBoxNote6.TabIndex = 1;
            // 
            // labelNote10
            // 
            this.labelNote10.AutoSize = true;
            this.labelNote10.Location = new System.Drawing.Point(6, 156);
            this.labelNote10.Name = "labelNote10";
            this.labelNote10.Size = new System.Drawing.Size(41, 12);
            this.labelNote10.TabIndex = 6;
            this.labelNote10.Text = "備考10";
            // 
            // labelNote9
            // 
            this.labelNote9.AutoSize = true;
            this.labelNote9.Location = new System.Drawing.Point(6, 129);
            this.labelNote9.Name = "labelNote9";
            this.labelNote9.Size = new System.Drawing.Size(37, 12);
            this.labelNote9.TabIndex = 5;
            this.labelNote9.Text = "備考９";
            // 
            // labelNote8
            // 
            this.labelNote8.AutoSize = true;
            this.labelNote8.Location = new System.Drawing.Point(6, 103);
            this.labelNote8.Name = "labelNote8";
            this.labelNote8.Size = new System.Drawing.Size(37, 12);
            this.labelNote8.TabIndex = 4;
            this.labelNote8.Text = "備考８";
            // 
            // labelNote7
            // 
            this.labelNote7.AutoSize = true;
            this.labelNote7.Location = new System.Drawing.Point(6, 77);
            this.labelNote7.Name = "labelNote7";
            this.labelNote7.Size = new System.Drawing.Size(37, 12);
            this.labelNote7.TabIndex = 3;
            this.labelNote7.Text = "備考７";
            // 
            // labelNote6
            // 
            this.labelNote6.AutoSize = true;
            this.labelNote6.Location = new System.Drawing.Point(6, 51);
            this.labelNote6.Name = "labelNote6";
            this.labelNote6.Size = new System.Drawing.Size(37, 12);
            this.labelNote6.TabIndex = 2;
            this.labelNote6.Text = "備考６";
            // 
            // labelNote5
            // 
            this.labelNote5.AutoSize = true;
            this.labelNote5.Location = new System.Drawing.Point(6, 26);
            this.labelNote5.Name = "labelNote5";
            this.labelNote5.Size = new System.Drawing.Size(37, 12);
            this.labelNote5.TabIndex = 1;
            this.labelNote5.Text = "備考５";
            // 
            // comboBoxNote5
            // 
            this.comboBoxNote5.Enabled = false;
            this.comboBoxNote5.FormattingEnabled = true;
            this.comboBoxNote5.Location = new System.Drawing.Point(49, 23);
            this.comboBoxNote5.Name = "comboBoxNote5";
            this.comboBoxNote5.Size = new System.Drawing.Size(151, 20);
            this.comboBoxNote5.TabIndex = 0;
            // 
            // labelTimeUnit
            // 
            this.labelTimeUnit.AutoSize = true;
            this.labelTimeUnit.Location = new System.Drawing.Point(30, 92);
            this.labelTimeUnit.Name = "labelTimeUnit";
            this.labelTimeUnit.Size = new System.Drawing.Size(53, 12);
            this.labelTimeUnit.TabIndex = 0;
            this.labelTimeUnit.Text = "時間単位";
            // 
            // textBoxTimeUnit
            // 
            this.textBoxTimeUnit.Location = new System.Drawing.Point(112, 90);
            this.textBoxTimeUnit.Name = "textBoxTimeUnit";
            this.textBoxTimeUnit.ReadOnly = true;
            this.textBoxTimeUnit.Size = new System.Drawing.Size(65, 19);
            this.textBoxTimeUnit.TabIndex = 0;
            this.textBoxTimeUnit.TabStop = false;
            this.textBoxTimeUnit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // buttonOptionSave
            // 
            this.buttonOptionSave.Enabled = false;
            this.buttonOptionSave.Location = new System.Drawing.Point(338, 427);
            this.buttonOptionSave.Name = "buttonOptionSave";
            this.buttonOptionSave.Size = new System.Drawing.Size(117, 23);
            this.buttonOptionSave.TabIndex = 14;
            this.buttonOptionSave.Text = "パラメータ保存";
            this.buttonOptionSave.UseVisualStyleBackColor = true;
            this.buttonOptionSave.Click += new System.EventHandler(this.buttonOptionSave_Click);
            // 
            // buttonOptionLoad
            // 
            this.buttonOptionLoad.Enabled = false;
            this.buttonOptionLoad.Location = new System.Drawing.Point(465, 427);
            this.buttonOptionLoad.Name = "buttonOptionLoad";
            this.buttonOptionLoad.Size = new System.Drawing.Size(117, 23);
            this.buttonOptionLoad.TabIndex = 15;
            this.buttonOptionLoad.Text = "パラメータ読込";
            this.buttonOptionLoad.UseVisualStyleBackColor = true;
            this.buttonOptionLoad.Click += new System.EventHandler(this.buttonOptionLoad_Click);
            // 
            // textBoxStartDate
            // 
            this.textBoxStartDate.Location = new System.Drawing.Point(112, 15);
            this.textBoxStartDate.Name = "textBoxStartDate";
            this.textBoxStartDate.ReadOnly = true;
            this.textBoxStartDate.Size = new System.Drawing.Size(136, 19);
            this.textBoxStartDate.TabIndex = 0;
            this.textBoxStartDate.TabStop = false;
            this.textBoxStartDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxTimenow
            // 
            this.textBoxTimenow.Location = new System.Drawing.Point(112, 40);
            this.textBoxTimenow.Name = "textBoxTimenow";
            this.textBoxTimenow.ReadOnly = true;
            this.textBoxTimenow.Size = new System.Drawing.Size(136, 19);
            this.textBoxTimenow.TabIndex = 0;
            this.textBoxTimenow.TabStop = false;
            this.textBoxTimenow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxEndDate
            // 
            this.textBoxEndDate.Location = new System.Drawing.Point(112, 65);
            this.textBoxEndDate.Name = "textBoxEndDate";
            this.textBoxEndDate.ReadOnly = true;
            this.textBoxEndDate.Size = new System.Drawing.Size(136, 19);
            this.textBoxEndDate.TabIndex = 0;
            this.textBoxEndDate.TabStop = false;
            this.textBoxEndDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // buttonNewKouteizu
            // 
            this.buttonNewKouteizu.Location = new System.Drawing.Point(165, 428);
            this.buttonNewKouteizu.Margin = new System.Windows.Forms.Padding(2);
            this.buttonNewKouteizu.Name = "buttonNewKouteizu";
            this.buttonNewKouteizu.Size = new System.Drawing.Size(124, 21);
            this.buttonNewKouteizu.TabIndex = 13;
            this.buttonNewKouteizu.Text = "新しい工程'sで平準化";
            this.buttonNewKouteizu.UseVisualStyleBackColor = true;
            this.buttonNewKouteizu.Click += new System.EventHandler(this.buttonNewKouteizu_Click);
            // 
            // groupBoxThickConstraints
            // 
            this.groupBoxThickConstraints.Controls.Add(this.radioButtonThickConstraintMaximum);
            this.groupBoxThickConstraints.Controls.Add(this.radioButtonThickConstraintFixed);
            this.groupBoxThickConstraints.Controls.Add(this.radioButtonThickConstraintNone);
            this.groupBoxThickConstraints.Enabled = false;
            this.groupBoxThickConstraints.Location = new System.Drawing.Point(173, 251);
            this.groupBoxThickConstraints.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxThickConstraints.Name = "groupBoxThickConstraints";
            this.groupBoxThickConstraints.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxThickConstraints.Size = new System.Drawing.Size(116, 83);
            this.groupBoxThickConstraints.TabIndex = 4;
            this.groupBoxThickConstraints.TabStop = false;
            this.groupBoxThickConstraints.Text = "太線コンストレイント";
            // 
            // radioButtonThickConstraintMaximum
            // 
            this.radioButtonThickConstraintMaximum.AutoSize = true;
            this.radioButtonThickConstraintMaximum.Enabled = false;
            this.radioButtonThickConstraintMaximum.Location = new System.Drawing.Point(12, 58);
            this.radioButtonThickConstraintMaximum.Margin = new System.Windows.Forms.Padding(2);
            this.radioButtonThickConstraintMaximum.Name = "radioButtonThickConstraintMaximum";
            this.radioButtonThickConstraintMaximum.Size = new System.Drawing.Size(71, 16);
            this.radioButtonThickConstraintMaximum.TabIndex = 0;
            this.radioButtonThickConstraintMaximum.Text = "最大間隔";
            this.radioButtonThickConstraintMaximum.UseVisualStyleBackColor = true;
            // 
            // radioButtonThickConstraintFixed
            // 
            this.radioButtonThickConstraintFixed.AutoSize = true;
            this.radioButtonThickConstraintFixed.Enabled = false;
            this.radioButtonThickConstraintFixed.Location = new System.Drawing.Point(12, 38);
            this.radioButtonThickConstraintFixed.Margin = new System.Windows.Forms.Padding(2);
            this.radioButtonThickConstraintFixed.Name = "radioButtonThickConstraintFixed";
            this.radioButtonThickConstraintFixed.Size = new System.Drawing.Size(71, 16);
            this.radioButtonThickConstraintFixed.TabIndex = 0;
            this.radioButtonThickConstraintFixed.Text = "固定間隔";
            this.radioButtonThickConstraintFixed.UseVisualStyleBackColor = true;
            // 
            // radioButtonThickConstraintNone
            // 
            this.radioButtonThickConstraintNone.AutoSize = true;
            this.radioButtonThickConstraintNone.Checked = true;
            this.radioButtonThickConstraintNone.Enabled = false;
            this.radioButtonThickConstraintNone.Location = new System.Drawing.Point(12, 18);
            this.radioButtonThickConstraintNone.Margin = new System.Windows.Forms.Padding(2);
            this.radioButtonThickConstraintNone.Name = "radioButtonThickConstraintNone";
            this.radioButtonThickConstraintNone.Size = new System.Drawing.Size(47, 16);
            this.radioButtonThickConstraintNone.TabIndex = 6;
            this.radioButtonThickConstraintNone.TabStop = true;
            this.radioButtonThickConstraintNone.Text = "通常";
            this.radioButtonThickConstraintNone.UseVisualStyleBackColor = true;
            // 
            // labelTimeRange
            // 
            this.labelTimeRange.AutoSize = true;
            this.labelTimeRange.Location = new System.Drawing.Point(29, 117);
            this.labelTimeRange.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelTimeRange.Name = "labelTimeRange";
            this.labelTimeRange.Size = new System.Drawing.Size(53, 12);
            this.labelTimeRange.TabIndex = 0;
            this.labelTimeRange.Text = "編集期間";
            // 
            // textBoxTimeRange
            // 
            this.textBoxTimeRange.Location = new System.Drawing.Point(112, 114);
            this.textBoxTimeRange.Name = "textBoxTimeRange";
            this.textBoxTimeRange.ReadOnly = true;
            this.textBoxTimeRange.Size = new System.Drawing.Size(65, 19);
            this.textBoxTimeRange.TabIndex = 0;
            this.textBoxTimeRange.TabStop = false;
            this.textBoxTimeRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxUnitRange
            // 
            this.textBoxUnitRange.Location = new System.Drawing.Point(185, 114);
            this.textBoxUnitRange.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxUnitRange.Name = "textBoxUnitRange";
            this.textBoxUnitRange.ReadOnly = true;
            this.textBoxUnitRange.Size = new System.Drawing.Size(67, 19);
            this.textBoxUnitRange.TabIndex = 0;
            this.textBoxUnitRange.TabStop = false;
            this.textBoxUnitRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ParameterDialog
            // 
            this.AcceptButton = this.buttonRun;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(743, 462);
            this.Controls.Add(this.textBoxUnitRange);
            this.Controls.Add(this.textBoxTimeRange);
            this.Controls.Add(this.labelTimeRange);
            this.Controls.Add(this.groupBoxThickConstraints);
            this.Controls.Add(this.buttonNewKouteizu);
            this.Controls.Add(this.textBoxEndDate);
            this.Controls.Add(this.textBoxTimenow);
            this.Controls.Add(this.textBoxStartDate);
            this.Controls.Add(this.buttonOptionLoad);
            this.Controls.Add(this.buttonOptionSave);
            this.Controls.Add(this.textBoxTimeUnit);
            this.Controls.Add(this.labelTimeUnit);
            this.Controls.Add(this.groupStatusWrite);
            this.Controls.Add(this.groupBoxPriority);
            this.Controls.Add(this.groupBoxTarget);
            this.Controls.Add(this.checkBoxRequirement);
            this.Controls.Add(this.groupBoxWorkContents);
            this.Controls.Add(this.groupBoxMiscellaneous);
            this.Controls.Add(this.groupBoxOverloadPlacement);
            this.Controls.Add(this.labelSkill);
            this.Controls.Add(this.textBoxSkill);
            this.Controls.Add(this.groupBoxAlternative);
            this.Controls.Add(this.textBoxCalendar);
            this.Controls.Add(this.labelCalendar);
            this.Controls.Add(this.textBoxAvailability);
            this.Controls.Add(this.textBoxResource);
            this.Controls.Add(this.textBoxRequirement);
            this.Controls.Add(this.textBoxConstraint);
            this.Controls.Add(this.textBoxActivity);
            this.Controls.Add(this.labelAvailability);
            this.Controls.Add(this.labelResource);
            this.Controls.Add(this.labelConstraint);
            this.Controls.Add(this.labelActivity);
            this.Controls.Add(this.groupBoxSchDirection);
            this.Controls.Add(this.buttonRun);
            this.Controls.Add(this.groupBoxLimitType);
            this.Controls.Add(this.labelTimenow);
            this.Controls.Add(this.labelFinish);
            this.Controls.Add(this.labelStart);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameterDialog";
            this.Text = "スケジューリングパラメータ";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ParameterDialog_HelpButtonClicked);
            this.Load += new System.EventHandler(this.ParameterDialog_Load);
            this.groupBoxLimitType.ResumeLayout(false);
            this.groupBoxLimitType.PerformLayout();
            this.groupBoxSchDirection.ResumeLayout(false);
            this.groupBoxSchDirection.PerformLayout();
            this.groupBoxAlternative.ResumeLayout(false);
            this.groupBoxAlternative.PerformLayout();
            this.groupBoxOverloadPlacement.ResumeLayout(false);
            this.groupBoxOverloadPlacement.PerformLayout();
            this.groupBoxMiscellaneous.ResumeLayout(false);
            this.groupBoxMiscellaneous.PerformLayout();
            this.groupBoxWorkContents.ResumeLayout(false);
            this.groupBoxWorkContents.PerformLayout();
            this.groupBoxTarget.ResumeLayout(false);
            this.groupBoxTarget.PerformLayout();
            this.groupBoxPriority.ResumeLayout(false);
            this.groupStatusWrite.ResumeLayout(false);
            this.groupStatusWrite.PerformLayout();
            this.groupBoxThickConstraints.ResumeLayout(false);
            this.groupBoxThickConstraints.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonRun;
        private System.Windows.Forms.GroupBox groupBoxLimitType;
        private System.Windows.Forms.RadioButton radioButtonResourceLimit;
        private System.Windows.Forms.RadioButton radioButtonTimeLimit;
        private System.Windows.Forms.Label labelTimenow;
        private System.Windows.Forms.Label labelFinish;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.GroupBox groupBoxSchDirection;
        private System.Windows.Forms.RadioButton radioButtonBackward;
        private System.Windows.Forms.RadioButton radioButtonForward;
        private System.Windows.Forms.RadioButton radioButtonActivityDirection;
        private System.Windows.Forms.Label labelActivity;
        private System.Windows.Forms.Label labelConstraint;
        private System.Windows.Forms.Label labelResource;
        private System.Windows.Forms.Label labelAvailability;
        private System.Windows.Forms.TextBox textBoxActivity;
        private System.Windows.Forms.TextBox textBoxConstraint;
        private System.Windows.Forms.TextBox textBoxRequirement;
        private System.Windows.Forms.TextBox textBoxResource;
        private System.Windows.Forms.TextBox textBoxAvailability;
        private System.Windows.Forms.Label labelCalendar;
        private System.Windows.Forms.TextBox textBoxCalendar;
        private System.Windows.Forms.GroupBox groupBoxAlternative;
        private System.Windows.Forms.RadioButton radioButtonAlternateDelay;
        private System.Windows.Forms.RadioButton radioButtonDelayAlternate;
        private System.Windows.Forms.RadioButton radioButtonAlternate;
        private System.Windows.Forms.RadioButton radioButtonDelay;
        private System.Windows.Forms.TextBox textBoxSkill;
        private System.Windows.Forms.Label labelSkill;
        private System.Windows.Forms.GroupBox groupBoxOverloadPlacement;
        private System.Windows.Forms.RadioButton radioButtonInitial;
        private System.Windows.Forms.RadioButton radioButtonMinimum;
        private System.Windows.Forms.GroupBox groupBoxMiscellaneous;
        private System.Windows.Forms.CheckBox checkBoxStartCalendar;
        private System.Windows.Forms.GroupBox groupBoxWorkContents;
        private System.Windows.Forms.CheckBox checkBoxSlowdown;
        private System.Windows.Forms.CheckBox checkBoxCrashing;
        private System.Windows.Forms.CheckBox checkBoxRequirement;
        private System.Windows.Forms.GroupBox groupBoxTarget;
        private System.Windows.Forms.Label labelTFL;
        private System.Windows.Forms.Label labelTSE;
        private System.Windows.Forms.ComboBox comboBoxTFL;
        private System.Windows.Forms.ComboBox comboBoxTSE;
        private System.Windows.Forms.GroupBox groupBoxPriority;
        private System.Windows.Forms.Button buttonPriorityDown;
        private System.Windows.Forms.Button buttonPriorityUp;
        private System.Windows.Forms.CheckedListBox checkedListBoxPriority;
        private System.Windows.Forms.GroupBox groupStatusWrite;
        private System.Windows.Forms.Label labelTimeUnit;
        private System.Windows.Forms.TextBox textBoxTimeUnit;
        private System.Windows.Forms.Button buttonOptionSave;
        private System.Windows.Forms.Button buttonOptionLoad;
        private System.Windows.Forms.TextBox textBoxStartDate;
        private System.Windows.Forms.TextBox textBoxTimenow;
        private System.Windows.Forms.TextBox textBoxEndDate;
        private System.Windows.Forms.ComboBox comboBoxNote10;
        private System.Windows.Forms.ComboBox comboBoxNote9;
        private System.Windows.Forms.ComboBox comboBoxNote8;
        private System.Windows.Forms.ComboBox comboBoxNote7;
        private System.Windows.Forms.ComboBox comboBoxNote6;
        private System.Windows.Forms.Label labelNote10;
        private System.Windows.Forms.Label labelNote9;
        private System.Windows.Forms.Label labelNote8;
        private System.Windows.Forms.Label labelNote7;
        private System.Windows.Forms.Label labelNote6;
        private System.Windows.Forms.Label labelNote5;
        private System.Windows.Forms.ComboBox comboBoxNote5;
        private System.Windows.Forms.Button buttonNewKouteizu;
        private System.Windows.Forms.GroupBox groupBoxThickConstraints;
        private System.Windows.Forms.RadioButton radioButtonThickConstraintMaximum;
        private System.Windows.Forms.RadioButton radioButtonThickConstraintFixed;
        private System.Windows.Forms.RadioButton radioButtonThickConstraintNone;
        private System.Windows.Forms.Label labelTimeRange;
        private System.Windows.Forms.TextBox textBoxTimeRange;
        private System.Windows.Forms.TextBox textBoxUnitRange;
        private System.Windows.Forms.CheckBox checkBoxSaveConstraintStatus;
        private System.Windows.Forms.CheckBox checkBoxSplit;
    }
}
