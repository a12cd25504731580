namespace ZalriTra.Kamui.Valvalia
{
    partial class SkillRatioDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true、破棄しない場合は false です。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkillRatioDialog));
            this.textBoxResourceName = new System.Windows.Forms.TextBox();
            this.labelResourceName = new System.Windows.Forms.Label();
            this.textBoxResourceCode = new System.Windows.Forms.TextBox();
            this.labelResourceCode = new System.Windows.Forms.Label();
            this.textBoxSkillName = new System.Windows.Forms.TextBox();
            this.labelSkillName = new System.Windows.Forms.Label();
            this.textBoxSkillCode = new System.Windows.Forms.TextBox();
            this.labelSkillCode = new System.Windows.Forms.Label();
            this.textBoxQuantityRatio = new System.Windows.Forms.TextBox();
            this.labelQuantityRatio = new System.Windows.Forms.Label();
            this.textBoxDurationRatio = new System.Windows.Forms.TextBox();
            this.labelDurationRatio = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxResourceName
            // 
            this.textBoxResourceName.Location = new System.Drawing.Point(263, 6);
            this.textBoxResourceName.Name = "textBoxResourceName";
            this.textBoxResourceName.ReadOnly = true;
            this.textBoxResourceName.Size = new System.Drawing.Size(117, 22);
            this.textBoxResourceName.TabIndex = 29;
            this.textBoxResourceName.TabStop = false;
            // 
            // labelResourceName
            // 
            this.labelResourceName.AutoSize = true;
            this.labelResourceName.Location = new System.Drawing.Point(194, 9);
            this.labelResourceName.Name = "labelResourceName";
            this.labelResourceName.Size = new System.Drawing.Size(52, 15);
            this.labelResourceName.TabIndex = 28;
            this.labelResourceName.Text = "資源名";
            // 
            // textBoxResourceCode
            // 
            this.textBoxResourceCode.Location = new System.Drawing.Point(88, 6);
            this.textBoxResourceCode.Name = "textBoxResourceCode";
            this.textBoxResourceCode.ReadOnly = true;
            this.textBoxResourceCode.Size = new System.Drawing.Size(100, 22);
            this.textBoxResourceCode.TabIndex = 27;
            this.textBoxResourceCode.TabStop = false;
            // 
            // labelResourceCode
            // 
            this.labelResourceCode.AutoSize = true;
            this.labelResourceCode.Location = new System.Drawing.Point(12, 9);
            this.labelResourceCode.Name = "labelResourceCode";
            this.labelResourceCode.Size = new System.Drawing.Size(70, 15);
            this.labelResourceCode.TabIndex = 26;
            this.labelResourceCode.Text = "資源コード";
            // 
            // textBoxSkillName
            // 
            this.textBoxSkillName.Location = new System.Drawing.Point(263, 39);
            this.textBoxSkillName.Name = "textBoxSkillName";
            this.textBoxSkillName.ReadOnly = true;
            this.textBoxSkillName.Size = new System.Drawing.Size(117, 22);
            this.textBoxSkillName.TabIndex = 33;
            this.textBoxSkillName.TabStop = false;
            // 
            // labelSkillName
            // 
            this.labelSkillName.AutoSize = true;
            this.labelSkillName.Location = new System.Drawing.Point(194, 42);
            this.labelSkillName.Name = "labelSkillName";
            this.labelSkillName.Size = new System.Drawing.Size(57, 15);
            this.labelSkillName.TabIndex = 32;
            this.labelSkillName.Text = "スキル名";
            // 
            // textBoxSkillCode
            // 
            this.textBoxSkillCode.Location = new System.Drawing.Point(88, 39);
            this.textBoxSkillCode.Name = "textBoxSkillCode";
            this.textBoxSkillCode.ReadOnly = true;
            this.textBoxSkillCode.Size = new System.Drawing.Size(100, 22);
            this.textBoxSkillCode.TabIndex = 31;
            this.textBoxSkillCode.TabStop = false;
            // 
            // labelSkillCode
            // 
            this.labelSkillCode.AutoSize = true;
            this.labelSkillCode.Location = new System.Drawing.Point(12, 42);
            this.labelSkillCode.Name = "labelSkillCode";
            this.labelSkillCode.Size = new System.Drawing.Size(75, 15);
            this.labelSkillCode.TabIndex = 30;
            this.labelSkillCode.Text = "スキルコード";
            // 
            // textBoxQuantityRatio
            // 
            this.textBoxQuantityRatio.Location = new System.Drawing.Point(263, 77);
            this.textBoxQuantityRatio.Name = "textBoxQuantityRatio";
            this.textBoxQuantityRatio.Size = new System.Drawing.Size(117, 22);
            this.textBoxQuantityRatio.TabIndex = 1;
            // 
            // labelQuantityRatio
            // 
            this.labelQuantityRatio.AutoSize = true;
            this.labelQuantityRatio.Location = new System.Drawing.Point(194, 80);
            this.labelQuantityRatio.Name = "labelQuantityRatio";
            this.labelQuantityRatio.Size = new System.Drawing.Size(67, 15);
            this.labelQuantityRatio.TabIndex = 36;
            this.labelQuantityRatio.Text = "数量比率";
            // 
            // textBoxDurationRatio
            // 
            this.textBoxDurationRatio.Location = new System.Drawing.Point(88, 77);
            this.textBoxDurationRatio.Name = "textBoxDurationRatio";
            this.textBoxDurationRatio.Size = new System.Drawing.Size(100, 22);
            this.textBoxDurationRatio.TabIndex = 0;
            // 
            // labelDurationRatio
            // 
            this.labelDurationRatio.AutoSize = true;
            this.labelDurationRatio.Location = new System.Drawing.Point(12, 80);
            this.labelDurationRatio.Name = "labelDurationRatio";
            this.labelDurationRatio.Size = new System.Drawing.Size(67, 15);
            this.labelDurationRatio.TabIndex = 34;
            this.labelDurationRatio.Text = "期間比率";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(267, 112);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 29);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(51, 112);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(100, 29);
            this.buttonSave.TabIndex = 2;
            this.buttonSave.Text = "保存";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // SkillRatioDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 165);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.textBoxQuantityRatio);
            this.Controls.Add(this.labelQuantityRatio);
            this.Controls.Add(this.textBoxDurationRatio);
            this.Controls.Add(this.labelDurationRatio);
            this.Controls.Add(this.textBoxSkillName);
            this.Controls.Add(this.labelSkillName);
            this.Controls.Add(this.textBoxSkillCode);
            this.Controls.Add(this.labelSkillCode);
            this.Controls.Add(this.textBoxResourceName);
            this.Controls.Add(this.labelResourceName);
            this.Controls.Add(this.textBoxResourceCode);
            this.Controls.Add(this.labelResourceCode);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SkillRatioDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "能力比率設定画面";
            this.Load += new System.EventHandler(this.SkillRatioDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TextBox textBoxResourceName;
        private System.Windows.Forms.Label labelResourceName;
        private System.Windows.Forms.TextBox textBoxResourceCode;
        private System.Windows.Forms.Label labelResourceCode;
        private System.Windows.Forms.TextBox textBoxSkillName;
        private System.Windows.Forms.Label labelSkillName;
        private System.Windows.Forms.TextBox textBoxSkillCode;
        private System.Windows.Forms.Label labelSkillCode;
        private System.Windows.Forms.TextBox textBoxQuantityRatio;
        private System.Windows.Forms.Label labelQuantityRatio;
        private System.Windows.Forms.TextBox textBoxDurationRatio;
        private System.Windows.Forms.Label labelDurationRatio;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSave;
    }
}
