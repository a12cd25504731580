namespace ProcessTemplate
{
    partial class OutputCsv
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.labelSelect = new System.Windows.Forms.Label();
            this.groupConditional = new System.Windows.Forms.GroupBox();
            this.dateSelect = new System.Windows.Forms.DateTimePicker();
            this.buttonSelectDirectory = new System.Windows.Forms.Button();
            this.textFilePath = new System.Windows.Forms.TextBox();
            this.labelFilePath = new System.Windows.Forms.Label();
            this.buttonOutput = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupFileConfig = new System.Windows.Forms.GroupBox();
            this.labelCheck = new System.Windows.Forms.Label();
            this.checkAll = new System.Windows.Forms.CheckBox();
            this.checkManufactureNumber = new System.Windows.Forms.CheckBox();
            this.checkResource = new System.Windows.Forms.CheckBox();
            this.checkMachine = new System.Windows.Forms.CheckBox();
            this.groupConditional.SuspendLayout();
            this.groupFileConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelSelect
            // 
            this.labelSelect.AutoSize = true;
            this.labelSelect.Location = new System.Drawing.Point(20, 28);
            this.labelSelect.Name = "labelSelect";
            this.labelSelect.Size = new System.Drawing.Size(47, 12);
            this.labelSelect.TabIndex = 0;
            this.labelSelect.Text = "日付(&D):";
            // 
            // groupConditional
            // 
            this.groupConditional.Controls.Add(this.dateSelect);
            this.groupConditional.Controls.Add(this.labelSelect);
            this.groupConditional.Location = new System.Drawing.Point(12, 12);
            this.groupConditional.Name = "groupConditional";
            this.groupConditional.Size = new System.Drawing.Size(441, 62);
            this.groupConditional.TabIndex = 2;
            this.groupConditional.TabStop = false;
            this.groupConditional.Text = "抽出条件";
            // 
            // dateSelect
            // 
            this.dateSelect.Location = new System.Drawing.Point(99, 25);
            this.dateSelect.Name = "dateSelect";
            this.dateSelect.Size = new System.Drawing.Size(150, 19);
            this.dateSelect.TabIndex = 1;
            // 
            // buttonSelectDirectory
            // 
            this.buttonSelectDirectory.Location = new System.Drawing.Point(322, 52);
            this.buttonSelectDirectory.Name = "buttonSelectDirectory";
            this.buttonSelectDirectory.Size = new System.Drawing.Size(100, 20);
            this.buttonSelectDirectory.TabIndex = 2;
            this.buttonSelectDirectory.Text = "選択(&S)...";
            this.buttonSelectDirectory.UseVisualStyleBackColor = true;
            this.buttonSelectDirectory.Click += new System.EventHandler(this.OnButtonSelectDirectoryClick);
            // 
            // textFilePath
            // 
            this.textFilePath.BackColor = System.Drawing.SystemColors.Control;
            this.textFilePath.Location = new System.Drawing.Point(99, 27);
            this.textFilePath.Name = "textFilePath";
            this.textFilePath.ReadOnly = true;
            this.textFilePath.Size = new System.Drawing.Size(323, 19);
            this.textFilePath.TabIndex = 1;
            // 
            // labelFilePath
            // 
            this.labelFilePath.AutoSize = true;
            this.labelFilePath.Location = new System.Drawing.Point(20, 30);
            this.labelFilePath.Name = "labelFilePath";
            this.labelFilePath.Size = new System.Drawing.Size(58, 12);
            this.labelFilePath.TabIndex = 0;
            this.labelFilePath.Text = "保存先(&P):";
            // 
            // buttonOutput
            // 
            this.buttonOutput.Location = new System.Drawing.Point(247, 205);
            this.buttonOutput.Name = "buttonOutput";
            this.buttonOutput.Size = new System.Drawing.Size(100, 20);
            this.buttonOutput.TabIndex = 0;
            this.buttonOutput.Text = "出力";
            this.buttonOutput.UseVisualStyleBackColor = true;
            this.buttonOutput.Click += new System.EventHandler(this.OnButtonOutputClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(353, 205);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 20);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.OnButtonCancelClick);
            // 
            // groupFileConfig
            // 
            this.groupFileConfig.Controls.Add(this.labelCheck);
            this.groupFileConfig.Controls.Add(this.checkAll);
            this.groupFileConfig.Controls.Add(this.checkManufactureNumber);
            this.groupFileConfig.Controls.Add(this.checkResource);
            this.groupFileConfig.Controls.Add(this.checkMachine);
            this.groupFileConfig.Controls.Add(this.buttonSelectDirectory);
            this.groupFileConfig.Controls.Add(this.textFilePath);
            this.groupFileConfig.Controls.Add(this.labelFilePath);
            this.groupFileConfig.Location = new System.Drawing.Point(12, 80);
            this.groupFileConfig.Name = "groupFileConfig";
            this.groupFileConfig.Size = new System.Drawing.Size(441, 119);
            this.groupFileConfig.TabIndex = 3;
            this.groupFileConfig.TabStop = false;
            this.groupFileConfig.Text = "ファイル設定";
            // 
            // labelCheck
            // 
            this.labelCheck.AutoSize = true;
            this.labelCheck.Location = new System.Drawing.Point(20, 86);
            this.labelCheck.Name = "labelCheck";
            this.labelCheck.Size = new System.Drawing.Size(70, 12);
            this.labelCheck.TabIndex = 3;
            this.labelCheck.Text = "出力CSV(&O):";
            // 
            // checkAll
            // 
            this.checkAll.AutoSize = true;
            this.checkAll.Checked = true;
            this.checkAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkAll.Location = new System.Drawing.Point(346, 85);
            this.checkAll.Name = "checkAll";
            this.checkAll.Size = new System.Drawing.Size(76, 16);
            this.checkAll.TabIndex = 7;
            this.checkAll.Text = "全情報(&A)";
            this.checkAll.UseVisualStyleBackColor = true;
            // 
            // checkManufactureNumber
            // 
            this.checkManufactureNumber.AutoSize = true;
            this.checkManufactureNumber.Checked = true;
            this.checkManufactureNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkManufactureNumber.Location = new System.Drawing.Point(264, 85);
            this.checkManufactureNumber.Name = "checkManufactureNumber";
            this.checkManufactureNumber.Size = new System.Drawing.Size(76, 16);
            this.checkManufactureNumber.TabIndex = 6;
            this.checkManufactureNumber.Text = "製番別(&N)";
            this.checkManufactureNumber.UseVisualStyleBackColor = true;
            // 
            // checkResource
            // 
            this.checkResource.AutoSize = true;
            this.checkResource.Checked = true;
            this.checkResource.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkResource.Location = new System.Drawing.Point(182, 85);
            this.checkResource.Name = "checkResource";
            this.checkResource.Size = new System.Drawing.Size(76, 16);
            this.checkResource.TabIndex = 5;
            this.checkResource.Text = "資源別(&R)";
            this.checkResource.UseVisualStyleBackColor = true;
            // 
            // checkMachine
            // 
            this.checkMachine.AutoSize = true;
            this.checkMachine.Checked = true;
            this.checkMachine.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkMachine.Location = new System.Drawing.Point(99, 85);
            this.checkMachine.Name = "checkMachine";
            this.checkMachine.Size = new System.Drawing.Size(77, 16);
            this.checkMachine.TabIndex = 4;
            this.checkMachine.Text = "機械別(&M)";
            this.checkMachine.UseVisualStyleBackColor = true;
            // 
            // OutputCsv
            // 
            this.AcceptButton = this.buttonOutput;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(467, 237);
            this.Controls.Add(this.groupFileConfig);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOutput);
            this.Controls.Add(this.groupConditional);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OutputCsv";
            this.Text = "CSVファイル出力条件";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnClosed);
            this.Load += new System.EventHandler(this.OnLoad);
            this.groupConditional.ResumeLayout(false);
            this.groupConditional.PerformLayout();
            this.groupFileConfig.ResumeLayout(false);
            this.groupFileConfig.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelSelect;
        private System.Windows.Forms.GroupBox groupConditional;
        private System.Windows.Forms.DateTimePicker dateSelect;
        private System.Windows.Forms.Button buttonOutput;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSelectDirectory;
        private System.Windows.Forms.TextBox textFilePath;
        private System.Windows.Forms.Label labelFilePath;
        private System.Windows.Forms.GroupBox groupFileConfig;
        private System.Windows.Forms.Label labelCheck;
        private System.Windows.Forms.CheckBox checkAll;
        private System.Windows.Forms.CheckBox checkManufactureNumber;
        private System.Windows.Forms.CheckBox checkResource;
        private System.Windows.Forms.CheckBox checkMachine;
    }
}
