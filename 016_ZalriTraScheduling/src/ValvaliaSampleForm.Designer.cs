namespace ZalriTra.Scheduling
{
    partial class ValvaliaSampleForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ValvaliaSampleForm()
        {
            InitializeComponent();
        }

        private void ValvaliaSampleForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;//"?"はクリックさせない
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValvaliaSampleForm));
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
            this.noteToolTip = new System.Windows.Forms.ToolTip(this.components);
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
            this.buttonRun.Location = new System.Drawing.Point(30, 427);
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.Size = new System.Drawing.Size(124, 23);
            this.buttonRun.TabIndex = 12;
            this.buttonRun.Text = "平準化実行";
            this.buttonRun.UseVisualStyleBackColor = true;
            // 
            // groupBoxLimitType
            // 
            this.groupBoxLimitType.Controls.Add(this.radioButtonResourceLimit);
            this.groupBoxLimitType.Controls.Add(this.radioButtonTimeLimit);
            this.groupBoxLimitType.Location = new System.Drawing.Point(32, 156);
            this.groupBoxLimitType.Name = "groupBoxLimitType";
            this.groupBoxLimitType.Size = new System.Drawing.Size(92, 68);
            this.groupBoxLimitType.TabIndex = 0;
            this.groupBoxLimitType.TabStop = false;
            this.groupBoxLimitType.Text = "主制約";
            this.noteToolTip.SetToolTip(this.groupBoxLimitType, "資源制約は資源の過負荷が発生しないようスケジューリングを行います。\r\n時間制約は過負荷が出ても必ず期日を守るようにスケジューリングを行います。");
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
            this.noteToolTip.SetToolTip(this.radioButtonResourceLimit, "資源制約は資源の過負荷が発生しないようスケジューリングを行います。\r\n時間制約は過負荷が出ても必ず期日を守るようにスケジューリングを行います。");
            this.radioButtonResourceLimit.UseVisualStyleBackColor = true;
            // 
            // radioButtonTimeLimit
            // 
            this.radioButtonTimeLimit.AutoSize = true;
            this.radioButtonTimeLimit.Location = new System.Drawing.Point(11, 41);
            this.radioButtonTimeLimit.Name = "radioButtonTimeLimit";
            this.radioButtonTimeLimit.Size = new System.Drawing.Size(71, 16);
            this.radioButtonTimeLimit.TabIndex = 0;
            this.radioButtonTimeLimit.Text = "時間制約";
            this.noteToolTip.SetToolTip(this.radioButtonTimeLimit, "資源制約は資源の過負荷が発生しないようスケジューリングを行います。\r\n時間制約は過負荷が出ても必ず期日を守るようにスケジューリングを行います。");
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
            this.noteToolTip.SetToolTip(this.labelTimenow, "スケジューリングを実行する工程表の情報が表示されます。");
            // 
            // labelFinish
            // 
            this.labelFinish.AutoSize = true;
            this.labelFinish.Location = new System.Drawing.Point(29, 68);
            this.labelFinish.Name = "labelFinish";
            this.labelFinish.Size = new System.Drawing.Size(65, 12);
            this.labelFinish.TabIndex = 0;
            this.labelFinish.Text = "編集終了日";
            this.noteToolTip.SetToolTip(this.labelFinish, "スケジューリングを実行する工程表の情報が表示されます。");
            // 
            // labelStart
            // 
            this.labelStart.AutoSize = true;
            this.labelStart.Location = new System.Drawing.Point(29, 18);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new System.Drawing.Size(65, 12);
            this.labelStart.TabIndex = 0;
            this.labelStart.Text = "編集開始日";
            this.noteToolTip.SetToolTip(this.labelStart, "スケジューリングを実行する工程表の情報が表示されます。");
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
            // 
            // groupBoxSchDirection
            // 
            this.groupBoxSchDirection.Controls.Add(this.radioButtonActivityDirection);
            this.groupBoxSchDirection.Controls.Add(this.radioButtonBackward);
            this.groupBoxSchDirection.Controls.Add(this.radioButtonForward);
            this.groupBoxSchDirection.Location = new System.Drawing.Point(31, 319);
            this.groupBoxSchDirection.Name = "groupBoxSchDirection";
            this.groupBoxSchDirection.Size = new System.Drawing.Size(119, 93);
            this.groupBoxSchDirection.TabIndex = 2;
            this.groupBoxSchDirection.TabStop = false;
            this.groupBoxSchDirection.Text = "スケジュール方向";
            this.noteToolTip.SetToolTip(this.groupBoxSchDirection, "フォワードは前詰め、バックワードは後詰めのスケジューリングを行います。\r\nアクティビティ毎を選択した場合はバーごとに指定できます。");
            // 
            // radioButtonActivityDirection
            // 
            this.radioButtonActivityDirection.AutoSize = true;
            this.radioButtonActivityDirection.Location = new System.Drawing.Point(11, 62);
            this.radioButtonActivityDirection.Name = "radioButtonActivityDirection";
            this.radioButtonActivityDirection.Size = new System.Drawing.Size(92, 16);
            this.radioButtonActivityDirection.TabIndex = 0;
            this.radioButtonActivityDirection.Text = "アクティビティ毎";
            this.noteToolTip.SetToolTip(this.radioButtonActivityDirection, "フォワードは前詰め、バックワードは後詰めのスケジューリングを行います。\r\nアクティビティ毎を選択した場合はバーごとに指定ができます。");
            this.radioButtonActivityDirection.UseVisualStyleBackColor = true;
            // 
            // radioButtonBackward
            // 
            this.radioButtonBackward.AutoSize = true;
            this.radioButtonBackward.Location = new System.Drawing.Point(11, 40);
            this.radioButtonBackward.Name = "radioButtonBackward";
            this.radioButtonBackward.Size = new System.Drawing.Size(76, 16);
            this.radioButtonBackward.TabIndex = 2;
            this.radioButtonBackward.Text = "バックワード";
            this.noteToolTip.SetToolTip(this.radioButtonBackward, "フォワードは前詰め、バックワードは後詰めのスケジューリングを行います。\r\nアクティビティ毎を選択した場合はバーごとに指定ができます。");
            this.radioButtonBackward.UseVisualStyleBackColor = true;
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
            this.noteToolTip.SetToolTip(this.radioButtonForward, "フォワードは前詰め、バックワードは後詰めのスケジューリングを行います。\r\nアクティビティ毎を選択した場合はバーごとに指定ができます。");
            this.radioButtonForward.UseVisualStyleBackColor = true;
            // 
            // labelActivity
            // 
            this.labelActivity.AutoSize = true;
            this.labelActivity.Location = new System.Drawing.Point(335, 18);
            this.labelActivity.Name = "labelActivity";
            this.labelActivity.Size = new System.Drawing.Size(62, 12);
            this.labelActivity.TabIndex = 40;
            this.labelActivity.Text = "アクティビティ";
            this.noteToolTip.SetToolTip(this.labelActivity, "スケジューリング対象の情報が表示されます。\r\n必要資源の欄ではスケジューリング時に必要資源を考慮するかどうかを設定できます。");
            // 
            // labelConstraint
            // 
            this.labelConstraint.AutoSize = true;
            this.labelConstraint.Location = new System.Drawing.Point(335, 42);
            this.labelConstraint.Name = "labelConstraint";
            this.labelConstraint.Size = new System.Drawing.Size(74, 12);
            this.labelConstraint.TabIndex = 41;
            this.labelConstraint.Text = "コンストレイント";
            this.noteToolTip.SetToolTip(this.labelConstraint, "スケジューリング対象の情報が表示されます。\r\n必要資源の欄ではスケジューリング時に必要資源を考慮するかどうかを設定できます。");
            // 
            // labelResource
            // 
            this.labelResource.AutoSize = true;
            this.labelResource.Location = new System.Drawing.Point(335, 66);
            this.labelResource.Name = "labelResource";
            this.labelResource.Size = new System.Drawing.Size(65, 12);
            this.labelResource.TabIndex = 43;
            this.labelResource.Text = "資源マスター";
            this.noteToolTip.SetToolTip(this.labelResource, "スケジューリング対象の情報が表示されます。\r\n必要資源の欄ではスケジューリング時に必要資源を考慮するかどうかを設定できます。");
            // 
            // labelAvailability
            // 
            this.labelAvailability.AutoSize = true;
            this.labelAvailability.Location = new System.Drawing.Point(335, 113);
            this.labelAvailability.Name = "labelAvailability";
            this.labelAvailability.Size = new System.Drawing.Size(53, 12);
            this.labelAvailability.TabIndex = 44;
            this.labelAvailability.Text = "供給資源";
            this.noteToolTip.SetToolTip(this.labelAvailability, "スケジューリング対象の情報が表示されます。\r\n必要資源の欄ではスケジューリング時に必要資源を考慮するかどうかを設定できます。");
            // 
            // textBoxActivity
            // 
            this.textBoxActivity.Location = new System.Drawing.Point(419, 15);
            this.textBoxActivity.Name = "textBoxActivity";
            this.textBoxActivity.ReadOnly = true;
            this.textBoxActivity.Size = new System.Drawing.Size(76, 19);
            this.textBoxActivity.TabIndex = 19;
            this.textBoxActivity.TabStop = false;
            this.textBoxActivity.Text = "0";
            this.textBoxActivity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.noteToolTip.SetToolTip(this.textBoxActivity, "スケジューリング対象の情報が表示されます。\r\n必要資源の欄ではスケジューリング時に必要資源を考慮するかどうかを設定できます。");
            // 
            // textBoxConstraint
            // 
            this.textBoxConstraint.Location = new System.Drawing.Point(419, 39);
            this.textBoxConstraint.Name = "textBoxConstraint";
            this.textBoxConstraint.ReadOnly = true;
            this.textBoxConstraint.Size = new System.Drawing.Size(76, 19);
            this.textBoxConstraint.TabIndex = 20;
            this.textBoxConstraint.TabStop = false;
            this.textBoxConstraint.Text = "0";
            this.textBoxConstraint.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.noteToolTip.SetToolTip(this.textBoxConstraint, "スケジューリング対象の情報が表示されます。\r\n必要資源の欄ではスケジューリング時に必要資源を考慮するかどうかを設定できます。");
            // 
            // textBoxRequirement
            // 
            this.textBoxRequirement.Location = new System.Drawing.Point(419, 87);
            this.textBoxRequirement.Name = "textBoxRequirement";
            this.textBoxRequirement.ReadOnly = true;
            this.textBoxRequirement.Size = new System.Drawing.Size(76, 19);
            this.textBoxRequirement.TabIndex = 22;
            this.textBoxRequirement.TabStop = false;
            this.textBoxRequirement.Text = "0";
            this.textBoxRequirement.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.noteToolTip.SetToolTip(this.textBoxRequirement, "スケジューリング対象の情報が表示されます。\r\n必要資源の欄ではスケジューリング時に必要資源を考慮するかどうかを設定できます。");
            // 
            // textBoxResource
            // 
            this.textBoxResource.Location = new System.Drawing.Point(419, 63);
            this.textBoxResource.Name = "textBoxResource";
            this.textBoxResource.ReadOnly = true;
            this.textBoxResource.Size = new System.Drawing.Size(76, 19);
            this.textBoxResource.TabIndex = 21;
            this.textBoxResource.TabStop = false;
            this.textBoxResource.Text = "0";
            this.textBoxResource.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.noteToolTip.SetToolTip(this.textBoxResource, "スケジューリング対象の情報が表示されます。\r\n必要資源の欄ではスケジューリング時に必要資源を考慮するかどうかを設定できます。");
            // 
            // textBoxAvailability
            // 
            this.textBoxAvailability.Location = new System.Drawing.Point(419, 110);
            this.textBoxAvailability.Name = "textBoxAvailability";
            this.textBoxAvailability.ReadOnly = true;
            this.textBoxAvailability.Size = new System.Drawing.Size(76, 19);
            this.textBoxAvailability.TabIndex = 23;
            this.textBoxAvailability.TabStop = false;
            this.textBoxAvailability.Text = "0";
            this.textBoxAvailability.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.noteToolTip.SetToolTip(this.textBoxAvailability, "スケジューリング対象の情報が表示されます。\r\n必要資源の欄ではスケジューリング時に必要資源を考慮するかどうかを設定できます。");
            // 
            // labelCalendar
            // 
            this.labelCalendar.AutoSize = true;
            this.labelCalendar.Location = new System.Drawing.Point(335, 138);
            this.labelCalendar.Name = "labelCalendar";
            this.labelCalendar.Size = new System.Drawing.Size(51, 12);
            this.labelCalendar.TabIndex = 50;
            this.labelCalendar.Text = "カレンダー";
            this.noteToolTip.SetToolTip(this.labelCalendar, "スケジューリング対象の情報が表示されます。\r\n必要資源の欄ではスケジューリング時に必要資源を考慮するかどうかを設定できます。");
            // 
            // textBoxCalendar
            // 
            this.textBoxCalendar.Location = new System.Drawing.Point(419, 136);
            this.textBoxCalendar.Name = "textBoxCalendar";
            this.textBoxCalendar.ReadOnly = true;
            this.textBoxCalendar.Size = new System.Drawing.Size(76, 19);
            this.textBoxCalendar.TabIndex = 24;
            this.textBoxCalendar.TabStop = false;
            this.textBoxCalendar.Text = "0";
            this.textBoxCalendar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.noteToolTip.SetToolTip(this.textBoxCalendar, "スケジューリング対象の情報が表示されます。\r\n必要資源の欄ではスケジューリング時に必要資源を考慮するかどうかを設定できます。");
            // 
            // groupBoxAlternative
            // 
            this.groupBoxAlternative.Controls.Add(this.radioButtonAlternateDelay);
            this.groupBoxAlternative.Controls.Add(this.radioButtonDelayAlternate);
            this.groupBoxAlternative.Controls.Add(this.radioButtonAlternate);
            this.groupBoxAlternative.Controls.Add(this.radioButtonDelay);
            this.groupBoxAlternative.Location = new System.Drawing.Point(173, 345);
            this.groupBoxAlternative.Name = "groupBoxAlternative";
            this.groupBoxAlternative.Size = new System.Drawing.Size(239, 67);
            this.groupBoxAlternative.TabIndex = 5;
            this.groupBoxAlternative.TabStop = false;
            this.groupBoxAlternative.Text = "資源代替/スキルマッチング方法";
            this.noteToolTip.SetToolTip(this.groupBoxAlternative, "資源の過負荷がある場合のスケジューリング方法を選択します。");
            // 
            // radioButtonAlternateDelay
            // 
            this.radioButtonAlternateDelay.AutoSize = true;
            this.radioButtonAlternateDelay.Location = new System.Drawing.Point(122, 40);
            this.radioButtonAlternateDelay.Name = "radioButtonAlternateDelay";
            this.radioButtonAlternateDelay.Size = new System.Drawing.Size(106, 16);
            this.radioButtonAlternateDelay.TabIndex = 0;
            this.radioButtonAlternateDelay.Text = "代替/スキル優先";
            this.noteToolTip.SetToolTip(this.radioButtonAlternateDelay, "資源の過負荷がある場合のスケジューリング方法を選択します。");
            this.radioButtonAlternateDelay.UseVisualStyleBackColor = true;
            // 
            // radioButtonDelayAlternate
            // 
            this.radioButtonDelayAlternate.AutoSize = true;
            this.radioButtonDelayAlternate.Location = new System.Drawing.Point(122, 18);
            this.radioButtonDelayAlternate.Name = "radioButtonDelayAlternate";
            this.radioButtonDelayAlternate.Size = new System.Drawing.Size(71, 16);
            this.radioButtonDelayAlternate.TabIndex = 0;
            this.radioButtonDelayAlternate.Text = "移動優先";
            this.noteToolTip.SetToolTip(this.radioButtonDelayAlternate, "資源の過負荷がある場合のスケジューリング方法を選択します。");
            this.radioButtonDelayAlternate.UseVisualStyleBackColor = true;
            // 
            // radioButtonAlternate
            // 
            this.radioButtonAlternate.AutoSize = true;
            this.radioButtonAlternate.Location = new System.Drawing.Point(8, 41);
            this.radioButtonAlternate.Name = "radioButtonAlternate";
            this.radioButtonAlternate.Size = new System.Drawing.Size(103, 16);
            this.radioButtonAlternate.TabIndex = 0;
            this.radioButtonAlternate.Text = "代替/スキルのみ";
            this.noteToolTip.SetToolTip(this.radioButtonAlternate, "資源の過負荷がある場合のスケジューリング方法を選択します。");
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
            this.noteToolTip.SetToolTip(this.radioButtonDelay, "資源の過負荷がある場合のスケジューリング方法を選択します。");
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
            this.textBoxSkill.Text = "0";
            this.textBoxSkill.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.noteToolTip.SetToolTip(this.textBoxSkill, "スケジューリング対象の情報が表示されます。\r\n必要資源の欄ではスケジューリング時に必要資源を考慮するかどうかを設定できます。");
            // 
            // labelSkill
            // 
            this.labelSkill.AutoSize = true;
            this.labelSkill.Location = new System.Drawing.Point(335, 162);
            this.labelSkill.Name = "labelSkill";
            this.labelSkill.Size = new System.Drawing.Size(70, 12);
            this.labelSkill.TabIndex = 55;
            this.labelSkill.Text = "スキルマスター";
            this.noteToolTip.SetToolTip(this.labelSkill, "スケジューリング対象の情報が表示されます。\r\n必要資源の欄ではスケジューリング時に必要資源を考慮するかどうかを設定できます。");
            // 
            // groupBoxOverloadPlacement
            // 
            this.groupBoxOverloadPlacement.Controls.Add(this.radioButtonMinimum);
            this.groupBoxOverloadPlacement.Controls.Add(this.radioButtonInitial);
            this.groupBoxOverloadPlacement.Location = new System.Drawing.Point(34, 239);
            this.groupBoxOverloadPlacement.Name = "groupBoxOverloadPlacement";
            this.groupBoxOverloadPlacement.Size = new System.Drawing.Size(90, 68);
            this.groupBoxOverloadPlacement.TabIndex = 1;
            this.groupBoxOverloadPlacement.TabStop = false;
            this.groupBoxOverloadPlacement.Text = "過負荷配置";
            this.noteToolTip.SetToolTip(this.groupBoxOverloadPlacement, "時間制約の利用時に過負荷の残る作業の配置位置を設定できます。\r\n初期位置ではスケジュール方向に準じて配置されます。最小位置を選んだ場合はコスト（資源不足量*資源単価）が最も少なくなる日程に配置します。");
            // 
            // radioButtonMinimum
            // 
            this.radioButtonMinimum.AutoSize = true;
            this.radioButtonMinimum.Location = new System.Drawing.Point(9, 38);
            this.radioButtonMinimum.Name = "radioButtonMinimum";
            this.radioButtonMinimum.Size = new System.Drawing.Size(71, 16);
            this.radioButtonMinimum.TabIndex = 0;
            this.radioButtonMinimum.Text = "最小位置";
            this.noteToolTip.SetToolTip(this.radioButtonMinimum, "時間制約の利用時に過負荷の作業を配置する条件を設定できます。初期位置ではスケジュール方向に準じて配置され、最小位置を選んだ場合はコスト（資源不足量*資源単価）が最も少なくなる日程を自動計算して配置します。");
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
            this.noteToolTip.SetToolTip(this.radioButtonInitial, "時間制約の利用時に過負荷の作業を配置する条件を設定できます。初期位置ではスケジュール方向に準じて配置され、最小位置を選んだ場合はコスト（資源不足量*資源単価）が最も少なくなる日程を自動計算して配置します。");
            this.radioButtonInitial.UseVisualStyleBackColor = true;
            // 
            // groupBoxMiscellaneous
            // 
            this.groupBoxMiscellaneous.Controls.Add(this.checkBoxSplit);
            this.groupBoxMiscellaneous.Controls.Add(this.checkBoxStartCalendar);
            this.groupBoxMiscellaneous.Location = new System.Drawing.Point(307, 182);
            this.groupBoxMiscellaneous.Name = "groupBoxMiscellaneous";
            this.groupBoxMiscellaneous.Size = new System.Drawing.Size(106, 62);
            this.groupBoxMiscellaneous.TabIndex = 7;
            this.groupBoxMiscellaneous.TabStop = false;
            this.groupBoxMiscellaneous.Text = "補助制約";
            this.noteToolTip.SetToolTip(this.groupBoxMiscellaneous, "開始カレンダーを選択すると、バーごとに決まった期日や時間から開始するように指定できます。本機能を利用してやり終いでのスケジューリングも行えます。\r\nスプリットを選択すると、計算時に1つの工程に対して分割して資源を供給できます。\r\n例えば3日かかる作業に対して、月・水・金と分割すれば実施可能な担当者がいた場合、担当者が3日に分けて作業するように配置することができます。");
            // 
            // checkBoxSplit
            // 
            this.checkBoxSplit.AutoSize = true;
            this.checkBoxSplit.Location = new System.Drawing.Point(6, 38);
            this.checkBoxSplit.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxSplit.Name = "checkBoxSplit";
            this.checkBoxSplit.Size = new System.Drawing.Size(64, 16);
            this.checkBoxSplit.TabIndex = 10;
            this.checkBoxSplit.Text = "スプリット";
            this.noteToolTip.SetToolTip(this.checkBoxSplit, "開始カレンダーを選択すると、バーごとに決まった期日や時間から開始するように指定できます。本機能を利用してやり終いでのスケジューリングも行えます。\r\nスプリットを選択すると、計算時に1つの工程に対して分割して資源を供給できます。\r\n例えば3日かかる作業に対して、月・水・金と分割すれば実施可能な担当者がいた場合、担当者が3日に分けて作業するように配置することができます。");
            this.checkBoxSplit.UseVisualStyleBackColor = true;
            // 
            // checkBoxStartCalendar
            // 
            this.checkBoxStartCalendar.AutoSize = true;
            this.checkBoxStartCalendar.Location = new System.Drawing.Point(6, 15);
            this.checkBoxStartCalendar.Name = "checkBoxStartCalendar";
            this.checkBoxStartCalendar.Size = new System.Drawing.Size(94, 16);
            this.checkBoxStartCalendar.TabIndex = 9;
            this.checkBoxStartCalendar.Text = "開始カレンダー";
            this.noteToolTip.SetToolTip(this.checkBoxStartCalendar, "開始カレンダーを選択すると、バーごとに決まった期日や時間から開始するように指定できます。本機能を利用してやり終いでのスケジューリングも行えます。\r\nスプリットを選択すると、計算時に1つの工程に対して分割して資源を供給できます。\r\n例えば3日かかる作業に対して、月・水・金と分割すれば実施可能な担当者がいた場合、担当者が3日に分けて作業するように配置することができます。");
            this.checkBoxStartCalendar.UseVisualStyleBackColor = true;
            // 
            // groupBoxWorkContents
            // 
            this.groupBoxWorkContents.Controls.Add(this.checkBoxSlowdown);
            this.groupBoxWorkContents.Controls.Add(this.checkBoxCrashing);
            this.groupBoxWorkContents.Location = new System.Drawing.Point(173, 182);
            this.groupBoxWorkContents.Name = "groupBoxWorkContents";
            this.groupBoxWorkContents.Size = new System.Drawing.Size(116, 64);
            this.groupBoxWorkContents.TabIndex = 3;
            this.groupBoxWorkContents.TabStop = false;
            this.groupBoxWorkContents.Text = "作業量ベース計画";
            this.noteToolTip.SetToolTip(this.groupBoxWorkContents, "自動クラッシングは供給資源に余剰がある場合に余剰分を使用することで、各工程の作業期間を短縮します。\r\n自動スローダウンは供給資源が不足している場合に供給資源量で収まるように各工程の作業期間を延長します。");
            // 
            // checkBoxSlowdown
            // 
            this.checkBoxSlowdown.AutoSize = true;
            this.checkBoxSlowdown.Location = new System.Drawing.Point(7, 38);
            this.checkBoxSlowdown.Name = "checkBoxSlowdown";
            this.checkBoxSlowdown.Size = new System.Drawing.Size(103, 16);
            this.checkBoxSlowdown.TabIndex = 5;
            this.checkBoxSlowdown.Text = "自動スローダウン";
            this.noteToolTip.SetToolTip(this.checkBoxSlowdown, "自動クラッシングは供給資源に余剰がある場合に余剰分を使用することで、各工程の作業期間を短縮します。\r\n自動スローダウンは供給資源が不足している場合に供給資源量で収まるように各工程の作業期間を延長します。");
            this.checkBoxSlowdown.UseVisualStyleBackColor = true;
            // 
            // checkBoxCrashing
            // 
            this.checkBoxCrashing.AutoSize = true;
            this.checkBoxCrashing.Location = new System.Drawing.Point(7, 16);
            this.checkBoxCrashing.Name = "checkBoxCrashing";
            this.checkBoxCrashing.Size = new System.Drawing.Size(99, 16);
            this.checkBoxCrashing.TabIndex = 0;
            this.checkBoxCrashing.Text = "自動クラッシング";
            this.noteToolTip.SetToolTip(this.checkBoxCrashing, "自動クラッシングは供給資源に余剰がある場合に余剰分を使用することで、各工程の作業期間を短縮します。\r\n自動スローダウンは供給資源が不足している場合に供給資源量で収まるように各工程の作業期間を延長します。");
            this.checkBoxCrashing.UseVisualStyleBackColor = true;
            // 
            // checkBoxRequirement
            // 
            this.checkBoxRequirement.AutoSize = true;
            this.checkBoxRequirement.Location = new System.Drawing.Point(321, 89);
            this.checkBoxRequirement.Name = "checkBoxRequirement";
            this.checkBoxRequirement.Size = new System.Drawing.Size(72, 16);
            this.checkBoxRequirement.TabIndex = 6;
            this.checkBoxRequirement.Text = "必要資源";
            this.noteToolTip.SetToolTip(this.checkBoxRequirement, "スケジューリング対象の情報が表示されます。\r\n必要資源の欄ではスケジューリング時に必要資源を考慮するかどうかを設定できます。");
            this.checkBoxRequirement.UseVisualStyleBackColor = true;
            // 
            // groupBoxTarget
            // 
            this.groupBoxTarget.Controls.Add(this.comboBoxTFL);
            this.groupBoxTarget.Controls.Add(this.comboBoxTSE);
            this.groupBoxTarget.Controls.Add(this.labelTFL);
            this.groupBoxTarget.Controls.Add(this.labelTSE);
            this.groupBoxTarget.Location = new System.Drawing.Point(307, 251);
            this.groupBoxTarget.Name = "groupBoxTarget";
            this.groupBoxTarget.Size = new System.Drawing.Size(160, 83);
            this.groupBoxTarget.TabIndex = 8;
            this.groupBoxTarget.TabStop = false;
            this.groupBoxTarget.Text = "ターゲット";
            this.noteToolTip.SetToolTip(this.groupBoxTarget, "バーごとの最早開始日・最遅終了日を選択します。");
            // 
            // comboBoxTFL
            // 
            this.comboBoxTFL.FormattingEnabled = true;
            this.comboBoxTFL.Location = new System.Drawing.Point(45, 53);
            this.comboBoxTFL.Name = "comboBoxTFL";
            this.comboBoxTFL.Size = new System.Drawing.Size(108, 20);
            this.comboBoxTFL.TabIndex = 1;
            this.noteToolTip.SetToolTip(this.comboBoxTFL, "バーごとの最早開始日・最遅終了日を選択します。");
            // 
            // comboBoxTSE
            // 
            this.comboBoxTSE.FormattingEnabled = true;
            this.comboBoxTSE.Location = new System.Drawing.Point(44, 23);
            this.comboBoxTSE.Name = "comboBoxTSE";
            this.comboBoxTSE.Size = new System.Drawing.Size(110, 20);
            this.comboBoxTSE.TabIndex = 0;
            this.noteToolTip.SetToolTip(this.comboBoxTSE, "バーごとの最早開始日・最遅終了日を選択します。");
            // 
            // labelTFL
            // 
            this.labelTFL.AutoSize = true;
            this.labelTFL.Location = new System.Drawing.Point(10, 57);
            this.labelTFL.Name = "labelTFL";
            this.labelTFL.Size = new System.Drawing.Size(29, 12);
            this.labelTFL.TabIndex = 2;
            this.labelTFL.Text = "最遅";
            this.noteToolTip.SetToolTip(this.labelTFL, "バーごとの最早開始日・最遅終了日を選択します。");
            // 
            // labelTSE
            // 
            this.labelTSE.AutoSize = true;
            this.labelTSE.Location = new System.Drawing.Point(9, 26);
            this.labelTSE.Name = "labelTSE";
            this.labelTSE.Size = new System.Drawing.Size(29, 12);
            this.labelTSE.TabIndex = 1;
            this.labelTSE.Text = "最早";
            this.noteToolTip.SetToolTip(this.labelTSE, "バーごとの最早開始日・最遅終了日を選択します。");
            // 
            // groupBoxPriority
            // 
            this.groupBoxPriority.Controls.Add(this.buttonPriorityDown);
            this.groupBoxPriority.Controls.Add(this.buttonPriorityUp);
            this.groupBoxPriority.Controls.Add(this.checkedListBoxPriority);
            this.groupBoxPriority.Location = new System.Drawing.Point(507, 20);
            this.groupBoxPriority.Name = "groupBoxPriority";
            this.groupBoxPriority.Size = new System.Drawing.Size(224, 145);
            this.groupBoxPriority.TabIndex = 9;
            this.groupBoxPriority.TabStop = false;
            this.groupBoxPriority.Text = "優先順設定";
            this.noteToolTip.SetToolTip(this.groupBoxPriority, "スケジューリングの優先順を設定します。");
            // 
            // buttonPriorityDown
            // 
            this.buttonPriorityDown.Location = new System.Drawing.Point(193, 85);
            this.buttonPriorityDown.Name = "buttonPriorityDown";
            this.buttonPriorityDown.Size = new System.Drawing.Size(25, 26);
            this.buttonPriorityDown.TabIndex = 2;
            this.buttonPriorityDown.Text = "↓";
            this.noteToolTip.SetToolTip(this.buttonPriorityDown, "スケジューリングの優先順を設定します。");
            this.buttonPriorityDown.UseVisualStyleBackColor = true;
            // 
            // buttonPriorityUp
            // 
            this.buttonPriorityUp.Location = new System.Drawing.Point(193, 34);
            this.buttonPriorityUp.Name = "buttonPriorityUp";
            this.buttonPriorityUp.Size = new System.Drawing.Size(25, 26);
            this.buttonPriorityUp.TabIndex = 1;
            this.buttonPriorityUp.Text = "↑";
            this.noteToolTip.SetToolTip(this.buttonPriorityUp, "スケジューリングの優先順を設定します。");
            this.buttonPriorityUp.UseVisualStyleBackColor = true;
            // 
            // checkedListBoxPriority
            // 
            this.checkedListBoxPriority.FormattingEnabled = true;
            this.checkedListBoxPriority.Items.AddRange(new object[] {
            "グループ備考１(降順)",
            "最早開始日(昇順)",
            "総余裕期間(昇順)",
            "工程期間(降順)",
            "最遅開始日(昇順)",
            "必要資源コスト(降順)"});
            this.checkedListBoxPriority.Location = new System.Drawing.Point(21, 18);
            this.checkedListBoxPriority.Name = "checkedListBoxPriority";
            this.checkedListBoxPriority.Size = new System.Drawing.Size(158, 102);
            this.checkedListBoxPriority.TabIndex = 0;
            this.noteToolTip.SetToolTip(this.checkedListBoxPriority, "スケジューリングの優先順を設定します。");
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
            this.groupStatusWrite.Location = new System.Drawing.Point(478, 198);
            this.groupStatusWrite.Name = "groupStatusWrite";
            this.groupStatusWrite.Size = new System.Drawing.Size(212, 214);
            this.groupStatusWrite.TabIndex = 11;
            this.groupStatusWrite.TabStop = false;
            this.groupStatusWrite.Text = "保存情報";
            this.noteToolTip.SetToolTip(this.groupStatusWrite, "スケジューリング結果を指定した備考に保存します。");
            // 
            // checkBoxSaveConstraintStatus
            // 
            this.checkBoxSaveConstraintStatus.AutoSize = true;
            this.checkBoxSaveConstraintStatus.Location = new System.Drawing.Point(8, 183);
            this.checkBoxSaveConstraintStatus.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxSaveConstraintStatus.Name = "checkBoxSaveConstraintStatus";
            this.checkBoxSaveConstraintStatus.Size = new System.Drawing.Size(198, 16);
            this.checkBoxSaveConstraintStatus.TabIndex = 7;
            this.checkBoxSaveConstraintStatus.Text = "コンストレイント備考（ステータス保存）";
            this.noteToolTip.SetToolTip(this.checkBoxSaveConstraintStatus, "スケジューリング結果を指定した備考に保存します。");
            this.checkBoxSaveConstraintStatus.UseVisualStyleBackColor = true;
            // 
            // comboBoxNote10
            // 
            this.comboBoxNote10.FormattingEnabled = true;
            this.comboBoxNote10.Location = new System.Drawing.Point(49, 152);
            this.comboBoxNote10.Name = "comboBoxNote10";
            this.comboBoxNote10.Size = new System.Drawing.Size(151, 20);
            this.comboBoxNote10.TabIndex = 5;
            this.noteToolTip.SetToolTip(this.comboBoxNote10, "スケジューリング結果を指定した備考に保存します。");
            // 
            // comboBoxNote9
            // 
            this.comboBoxNote9.FormattingEnabled = true;
            this.comboBoxNote9.Location = new System.Drawing.Point(49, 126);
            this.comboBoxNote9.Name = "comboBoxNote9";
            this.comboBoxNote9.Size = new System.Drawing.Size(151, 20);
            this.comboBoxNote9.TabIndex = 4;
            this.noteToolTip.SetToolTip(this.comboBoxNote9, "スケジューリング結果を指定した備考に保存します。");
            // 
            // comboBoxNote8
            // 
            this.comboBoxNote8.FormattingEnabled = true;
            this.comboBoxNote8.Location = new System.Drawing.Point(48, 100);
            this.comboBoxNote8.Name = "comboBoxNote8";
            this.comboBoxNote8.Size = new System.Drawing.Size(152, 20);
            this.comboBoxNote8.TabIndex = 3;
            this.noteToolTip.SetToolTip(this.comboBoxNote8, "スケジューリング結果を指定した備考に保存します。");
            // 
            // comboBoxNote7
            // 
            this.comboBoxNote7.FormattingEnabled = true;
            this.comboBoxNote7.Location = new System.Drawing.Point(48, 74);
            this.comboBoxNote7.Name = "comboBoxNote7";
            this.comboBoxNote7.Size = new System.Drawing.Size(152, 20);
            this.comboBoxNote7.TabIndex = 2;
            this.noteToolTip.SetToolTip(this.comboBoxNote7, "スケジューリング結果を指定した備考に保存します。");
            // 
            // comboBoxNote6
            // 
            this.comboBoxNote6.FormattingEnabled = true;
            this.comboBoxNote6.Location = new System.Drawing.Point(49, 48);
            this.comboBoxNote6.Name = "comboBoxNote6";
            this.comboBoxNote6.Size = new System.Drawing.Size(151, 20);
            this.comboBoxNote6.TabIndex = 1;
            this.noteToolTip.SetToolTip(this.comboBoxNote6, "スケジューリング結果を指定した備考に保存します。");
            // 
            // labelNote10
            // 
            this.labelNote10.AutoSize = true;
            this.labelNote10.Location = new System.Drawing.Point(6, 156);
            this.labelNote10.Name = "labelNote10";
            this.labelNote10.Size = new System.Drawing.Size(41, 12);
            this.labelNote10.TabIndex = 6;
            this.labelNote10.Text = "備考10";
            this.noteToolTip.SetToolTip(this.labelNote10, "スケジューリング結果を指定した備考に保存します。");
            // 
            // labelNote9
            // 
            this.labelNote9.AutoSize = true;
            this.labelNote9.Location = new System.Drawing.Point(6, 129);
            this.labelNote9.Name = "labelNote9";
            this.labelNote9.Size = new System.Drawing.Size(37, 12);
            this.labelNote9.TabIndex = 5;
            this.labelNote9.Text = "備考９";
            this.noteToolTip.SetToolTip(this.labelNote9, "スケジューリング結果を指定した備考に保存します。");
            // 
            // labelNote8
            // 
            this.labelNote8.AutoSize = true;
            this.labelNote8.Location = new System.Drawing.Point(6, 103);
            this.labelNote8.Name = "labelNote8";
            this.labelNote8.Size = new System.Drawing.Size(37, 12);
            this.labelNote8.TabIndex = 4;
            this.labelNote8.Text = "備考８";
            this.noteToolTip.SetToolTip(this.labelNote8, "スケジューリング結果を指定した備考に保存します。");
            // 
            // labelNote7
            // 
            this.labelNote7.AutoSize = true;
            this.labelNote7.Location = new System.Drawing.Point(6, 77);
            this.labelNote7.Name = "labelNote7";
            this.labelNote7.Size = new System.Drawing.Size(37, 12);
            this.labelNote7.TabIndex = 3;
            this.labelNote7.Text = "備考７";
            this.noteToolTip.SetToolTip(this.labelNote7, "スケジューリング結果を指定した備考に保存します。");
            // 
            // labelNote6
            // 
            this.labelNote6.AutoSize = true;
            this.labelNote6.Location = new System.Drawing.Point(6, 51);
            this.labelNote6.Name = "labelNote6";
            this.labelNote6.Size = new System.Drawing.Size(37, 12);
            this.labelNote6.TabIndex = 2;
            this.labelNote6.Text = "備考６";
            this.noteToolTip.SetToolTip(this.labelNote6, "スケジューリング結果を指定した備考に保存します。");
            // 
            // labelNote5
            // 
            this.labelNote5.AutoSize = true;
            this.labelNote5.Location = new System.Drawing.Point(6, 26);
            this.labelNote5.Name = "labelNote5";
            this.labelNote5.Size = new System.Drawing.Size(37, 12);
            this.labelNote5.TabIndex = 1;
            this.labelNote5.Text = "備考５";
            this.noteToolTip.SetToolTip(this.labelNote5, "スケジューリング結果を指定した備考に保存します。");
            // 
            // comboBoxNote5
            // 
            this.comboBoxNote5.FormattingEnabled = true;
            this.comboBoxNote5.Location = new System.Drawing.Point(49, 23);
            this.comboBoxNote5.Name = "comboBoxNote5";
            this.comboBoxNote5.Size = new System.Drawing.Size(151, 20);
            this.comboBoxNote5.TabIndex = 0;
            this.noteToolTip.SetToolTip(this.comboBoxNote5, "スケジューリング結果を指定した備考に保存します。");
            // 
            // labelTimeUnit
            // 
            this.labelTimeUnit.AutoSize = true;
            this.labelTimeUnit.Location = new System.Drawing.Point(30, 92);
            this.labelTimeUnit.Name = "labelTimeUnit";
            this.labelTimeUnit.Size = new System.Drawing.Size(53, 12);
            this.labelTimeUnit.TabIndex = 0;
            this.labelTimeUnit.Text = "時間単位";
            this.noteToolTip.SetToolTip(this.labelTimeUnit, "スケジューリングを実行する工程表の情報が表示されます。");
            // 
            // textBoxTimeUnit
            // 
            this.textBoxTimeUnit.Location = new System.Drawing.Point(112, 90);
            this.textBoxTimeUnit.Name = "textBoxTimeUnit";
            this.textBoxTimeUnit.ReadOnly = true;
            this.textBoxTimeUnit.Size = new System.Drawing.Size(65, 19);
            this.textBoxTimeUnit.TabIndex = 0;
            this.textBoxTimeUnit.TabStop = false;
            this.textBoxTimeUnit.Text = "1日間";
            this.textBoxTimeUnit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.noteToolTip.SetToolTip(this.textBoxTimeUnit, "スケジューリングを実行する工程表の情報が表示されます。");
            // 
            // buttonOptionSave
            // 
            this.buttonOptionSave.Location = new System.Drawing.Point(338, 427);
            this.buttonOptionSave.Name = "buttonOptionSave";
            this.buttonOptionSave.Size = new System.Drawing.Size(117, 23);
            this.buttonOptionSave.TabIndex = 14;
            this.buttonOptionSave.Text = "パラメータ保存";
            this.noteToolTip.SetToolTip(this.buttonOptionSave, "設定したスケジューリングパラメータをXML形式で保存します。");
            this.buttonOptionSave.UseVisualStyleBackColor = true;
            // 
            // buttonOptionLoad
            // 
            this.buttonOptionLoad.Location = new System.Drawing.Point(465, 427);
            this.buttonOptionLoad.Name = "buttonOptionLoad";
            this.buttonOptionLoad.Size = new System.Drawing.Size(117, 23);
            this.buttonOptionLoad.TabIndex = 15;
            this.buttonOptionLoad.Text = "パラメータ読込";
            this.noteToolTip.SetToolTip(this.buttonOptionLoad, "XML形式のスケジューリングパラメータを読み込みます。");
            this.buttonOptionLoad.UseVisualStyleBackColor = true;
            // 
            // textBoxStartDate
            // 
            this.textBoxStartDate.Location = new System.Drawing.Point(112, 15);
            this.textBoxStartDate.Name = "textBoxStartDate";
            this.textBoxStartDate.ReadOnly = true;
            this.textBoxStartDate.Size = new System.Drawing.Size(136, 19);
            this.textBoxStartDate.TabIndex = 0;
            this.textBoxStartDate.TabStop = false;
            this.textBoxStartDate.Text = "2019/01/01 00:00";
            this.textBoxStartDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.noteToolTip.SetToolTip(this.textBoxStartDate, "スケジューリングを実行する工程表の情報が表示されます。");
            // 
            // textBoxTimenow
            // 
            this.textBoxTimenow.Location = new System.Drawing.Point(112, 40);
            this.textBoxTimenow.Name = "textBoxTimenow";
            this.textBoxTimenow.ReadOnly = true;
            this.textBoxTimenow.Size = new System.Drawing.Size(136, 19);
            this.textBoxTimenow.TabIndex = 0;
            this.textBoxTimenow.TabStop = false;
            this.textBoxTimenow.Text = "2019/07/01 00:00";
            this.textBoxTimenow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.noteToolTip.SetToolTip(this.textBoxTimenow, "スケジューリングを実行する工程表の情報が表示されます。");
            // 
            // textBoxEndDate
            // 
            this.textBoxEndDate.Location = new System.Drawing.Point(112, 65);
            this.textBoxEndDate.Name = "textBoxEndDate";
            this.textBoxEndDate.ReadOnly = true;
            this.textBoxEndDate.Size = new System.Drawing.Size(136, 19);
            this.textBoxEndDate.TabIndex = 0;
            this.textBoxEndDate.TabStop = false;
            this.textBoxEndDate.Text = "2020/01/01 00:00";
            this.textBoxEndDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.noteToolTip.SetToolTip(this.textBoxEndDate, "スケジューリングを実行する工程表の情報が表示されます。");
            // 
            // buttonNewKouteizu
            // 
            this.buttonNewKouteizu.Location = new System.Drawing.Point(165, 428);
            this.buttonNewKouteizu.Margin = new System.Windows.Forms.Padding(2);
            this.buttonNewKouteizu.Name = "buttonNewKouteizu";
            this.buttonNewKouteizu.Size = new System.Drawing.Size(124, 21);
            this.buttonNewKouteizu.TabIndex = 13;
            this.buttonNewKouteizu.Text = "新しい工程\'sで平準化";
            this.buttonNewKouteizu.UseVisualStyleBackColor = true;
            // 
            // groupBoxThickConstraints
            // 
            this.groupBoxThickConstraints.Controls.Add(this.radioButtonThickConstraintMaximum);
            this.groupBoxThickConstraints.Controls.Add(this.radioButtonThickConstraintFixed);
            this.groupBoxThickConstraints.Controls.Add(this.radioButtonThickConstraintNone);
            this.groupBoxThickConstraints.Location = new System.Drawing.Point(173, 251);
            this.groupBoxThickConstraints.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxThickConstraints.Name = "groupBoxThickConstraints";
            this.groupBoxThickConstraints.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxThickConstraints.Size = new System.Drawing.Size(116, 83);
            this.groupBoxThickConstraints.TabIndex = 4;
            this.groupBoxThickConstraints.TabStop = false;
            this.groupBoxThickConstraints.Text = "太線コンストレイント";
            this.noteToolTip.SetToolTip(this.groupBoxThickConstraints, "太線コンストレイント期間の計算方法を選択します。");
            // 
            // radioButtonThickConstraintMaximum
            // 
            this.radioButtonThickConstraintMaximum.AutoSize = true;
            this.radioButtonThickConstraintMaximum.Location = new System.Drawing.Point(12, 58);
            this.radioButtonThickConstraintMaximum.Margin = new System.Windows.Forms.Padding(2);
            this.radioButtonThickConstraintMaximum.Name = "radioButtonThickConstraintMaximum";
            this.radioButtonThickConstraintMaximum.Size = new System.Drawing.Size(71, 16);
            this.radioButtonThickConstraintMaximum.TabIndex = 0;
            this.radioButtonThickConstraintMaximum.Text = "最大間隔";
            this.noteToolTip.SetToolTip(this.radioButtonThickConstraintMaximum, "太線コンストレイント期間の計算方法を選択します。");
            this.radioButtonThickConstraintMaximum.UseVisualStyleBackColor = true;
            // 
            // radioButtonThickConstraintFixed
            // 
            this.radioButtonThickConstraintFixed.AutoSize = true;
            this.radioButtonThickConstraintFixed.Location = new System.Drawing.Point(12, 38);
            this.radioButtonThickConstraintFixed.Margin = new System.Windows.Forms.Padding(2);
            this.radioButtonThickConstraintFixed.Name = "radioButtonThickConstraintFixed";
            this.radioButtonThickConstraintFixed.Size = new System.Drawing.Size(71, 16);
            this.radioButtonThickConstraintFixed.TabIndex = 0;
            this.radioButtonThickConstraintFixed.Text = "固定間隔";
            this.noteToolTip.SetToolTip(this.radioButtonThickConstraintFixed, "太線コンストレイント期間の計算方法を選択します。");
            this.radioButtonThickConstraintFixed.UseVisualStyleBackColor = true;
            // 
            // radioButtonThickConstraintNone
            // 
            this.radioButtonThickConstraintNone.AutoSize = true;
            this.radioButtonThickConstraintNone.Checked = true;
            this.radioButtonThickConstraintNone.Location = new System.Drawing.Point(12, 18);
            this.radioButtonThickConstraintNone.Margin = new System.Windows.Forms.Padding(2);
            this.radioButtonThickConstraintNone.Name = "radioButtonThickConstraintNone";
            this.radioButtonThickConstraintNone.Size = new System.Drawing.Size(47, 16);
            this.radioButtonThickConstraintNone.TabIndex = 6;
            this.radioButtonThickConstraintNone.TabStop = true;
            this.radioButtonThickConstraintNone.Text = "通常";
            this.noteToolTip.SetToolTip(this.radioButtonThickConstraintNone, "太線コンストレイント期間の計算方法を選択します。");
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
            this.noteToolTip.SetToolTip(this.labelTimeRange, "スケジューリングを実行する工程表の情報が表示されます。");
            // 
            // textBoxTimeRange
            // 
            this.textBoxTimeRange.Location = new System.Drawing.Point(112, 114);
            this.textBoxTimeRange.Name = "textBoxTimeRange";
            this.textBoxTimeRange.ReadOnly = true;
            this.textBoxTimeRange.Size = new System.Drawing.Size(65, 19);
            this.textBoxTimeRange.TabIndex = 0;
            this.textBoxTimeRange.TabStop = false;
            this.textBoxTimeRange.Text = "365日間";
            this.textBoxTimeRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.noteToolTip.SetToolTip(this.textBoxTimeRange, "スケジューリングを実行する工程表の情報が表示されます。");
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
            this.textBoxUnitRange.Text = "365単位";
            this.textBoxUnitRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.noteToolTip.SetToolTip(this.textBoxUnitRange, "スケジューリングを実行する工程表の情報が表示されます。");
            // 
            // ValvaliaSampleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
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
            this.Name = "ValvaliaSampleForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "オシカオラーリオ（サンプル画面）";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ValvaliaSampleForm_HelpButtonClicked);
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
        private System.Windows.Forms.ToolTip noteToolTip;
    }
}
