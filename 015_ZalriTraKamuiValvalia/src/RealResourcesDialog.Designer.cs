namespace ZalriTra.Kamui.Valvalia
{
    partial class RealResourcesDialog
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ComboBox comboBoxResources;
        private System.Windows.Forms.CheckedListBox checkedListBoxSkills;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonEnd;
        private System.Windows.Forms.Button buttonPriority;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonEditRatio;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーによって生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealResourcesDialog));
            this.comboBoxResources = new System.Windows.Forms.ComboBox();
            this.checkedListBoxSkills = new System.Windows.Forms.CheckedListBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonEnd = new System.Windows.Forms.Button();
            this.buttonPriority = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonEditRatio = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBoxResources
            // 
            this.comboBoxResources.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxResources.FormattingEnabled = true;
            this.comboBoxResources.Location = new System.Drawing.Point(70, 13);
            this.comboBoxResources.Name = "comboBoxResources";
            this.comboBoxResources.Size = new System.Drawing.Size(365, 23);
            this.comboBoxResources.TabIndex = 0;
            this.comboBoxResources.SelectedIndexChanged += new System.EventHandler(this.comboBoxResources_SelectedIndexChanged);
            // 
            // checkedListBoxSkills
            // 
            this.checkedListBoxSkills.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkedListBoxSkills.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkedListBoxSkills.FormattingEnabled = true;
            this.checkedListBoxSkills.HorizontalScrollbar = true;
            this.checkedListBoxSkills.Location = new System.Drawing.Point(13, 43);
            this.checkedListBoxSkills.Name = "checkedListBoxSkills";
            this.checkedListBoxSkills.Size = new System.Drawing.Size(422, 208);
            this.checkedListBoxSkills.TabIndex = 1;
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSave.Location = new System.Drawing.Point(229, 270);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(100, 29);
            this.buttonSave.TabIndex = 4;
            this.buttonSave.Text = "更新";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonEnd
            // 
            this.buttonEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonEnd.Location = new System.Drawing.Point(337, 270);
            this.buttonEnd.Margin = new System.Windows.Forms.Padding(4);
            this.buttonEnd.Name = "buttonEnd";
            this.buttonEnd.Size = new System.Drawing.Size(100, 29);
            this.buttonEnd.TabIndex = 5;
            this.buttonEnd.Text = "終了";
            this.buttonEnd.UseVisualStyleBackColor = true;
            this.buttonEnd.Click += new System.EventHandler(this.buttonEnd_Click);
            // 
            // buttonPriority
            // 
            this.buttonPriority.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPriority.Location = new System.Drawing.Point(121, 270);
            this.buttonPriority.Margin = new System.Windows.Forms.Padding(4);
            this.buttonPriority.Name = "buttonPriority";
            this.buttonPriority.Size = new System.Drawing.Size(100, 29);
            this.buttonPriority.TabIndex = 3;
            this.buttonPriority.Text = "優先順設定";
            this.buttonPriority.UseVisualStyleBackColor = true;
            this.buttonPriority.Click += new System.EventHandler(this.buttonPriority_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 15);
            this.label1.TabIndex = 6;
            this.label1.Text = "実資源";
            // 
            // buttonEditRatio
            // 
            this.buttonEditRatio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonEditRatio.Location = new System.Drawing.Point(13, 270);
            this.buttonEditRatio.Margin = new System.Windows.Forms.Padding(4);
            this.buttonEditRatio.Name = "buttonEditRatio";
            this.buttonEditRatio.Size = new System.Drawing.Size(100, 29);
            this.buttonEditRatio.TabIndex = 2;
            this.buttonEditRatio.Text = "比率設定";
            this.buttonEditRatio.UseVisualStyleBackColor = true;
            this.buttonEditRatio.Click += new System.EventHandler(this.buttonEditRatio_Click);
            // 
            // RealResourcesDialog
            // 
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 312);
            this.Controls.Add(this.buttonEditRatio);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonPriority);
            this.Controls.Add(this.buttonEnd);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.checkedListBoxSkills);
            this.Controls.Add(this.comboBoxResources);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(465, 359);
            this.Name = "RealResourcesDialog";
            this.Text = "資源保有スキル設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RealResourcesDialog_FormClosing);
            this.Load += new System.EventHandler(this.RealResources_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
