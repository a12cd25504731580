using ZalriTra.ExcelBarChart.Controls;

namespace ZalriTra.ExcelBarChart

{
    partial class OptionDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox GroupObjectColors;
        private System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.NumericUpDown TextOneDayWidth;
        private System.Windows.Forms.ComboBox ComboBarLayout;
        private System.Windows.Forms.Label LabelOneDayWidthCount;
        private System.Windows.Forms.Label LabelBarLayout;
        private System.Windows.Forms.Label LabelOneDayWidth;
        private System.Windows.Forms.Label LabelActivityBarBorderColor;
        private System.Windows.Forms.Label LabelActivityBarInsideColor;
        private System.Windows.Forms.Label LabelCompleteBarBorderColor;
        private System.Windows.Forms.Label LabelCompleteBarInsideColor;
        private System.Windows.Forms.Label LabelHolidayBarBorderColor;
		private System.Windows.Forms.Label LabelCompleteMilestoneInsideColor;
		private ColorButton buttonCompleteMilestoneInsideColor;
		private ColorButton buttonHolidayBorderColor;
        private ColorButton buttonCompleteInsideColor;
        private ColorButton buttonCompleteBorderColor;
        private ColorButton buttonActivityInsideColor;
        private ColorButton buttonActivityBorderColor;
        private System.Windows.Forms.Label LabelOutDates;
        private System.Windows.Forms.NumericUpDown NumberOutDates;
        private System.Windows.Forms.Label LabelMessage;
        private System.Windows.Forms.Label FontSpec1;
        private System.Windows.Forms.Button Font1Button;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button Font2Button;
        private System.Windows.Forms.Label FontSpec2;
        private System.Windows.Forms.CheckBox synchronousUpdateCheckBox;
        private System.Windows.Forms.Label label1;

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

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionDialog));
            this.GroupObjectColors = new System.Windows.Forms.GroupBox();
            this.buttonActivityBorderColor = new ZalriTra.ExcelBarChart.Controls.ColorButton();
            this.buttonActivityInsideColor = new ZalriTra.ExcelBarChart.Controls.ColorButton();
            this.buttonCompleteBorderColor = new ZalriTra.ExcelBarChart.Controls.ColorButton();
            this.buttonCompleteInsideColor = new ZalriTra.ExcelBarChart.Controls.ColorButton();
            this.buttonHolidayBorderColor = new ZalriTra.ExcelBarChart.Controls.ColorButton();
            this.buttonCompleteMilestoneInsideColor = new ZalriTra.ExcelBarChart.Controls.ColorButton();
            this.LabelCompleteMilestoneInsideColor = new System.Windows.Forms.Label();
            this.LabelActivityBarBorderColor = new System.Windows.Forms.Label();
            this.LabelHolidayBarBorderColor = new System.Windows.Forms.Label();
            this.LabelActivityBarInsideColor = new System.Windows.Forms.Label();
            this.LabelCompleteBarInsideColor = new System.Windows.Forms.Label();
            this.LabelCompleteBarBorderColor = new System.Windows.Forms.Label();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.TextOneDayWidth = new System.Windows.Forms.NumericUpDown();
            this.ComboBarLayout = new System.Windows.Forms.ComboBox();
            this.LabelOneDayWidthCount = new System.Windows.Forms.Label();
            this.LabelBarLayout = new System.Windows.Forms.Label();
            this.LabelOneDayWidth = new System.Windows.Forms.Label();
            this.LabelOutDates = new System.Windows.Forms.Label();
            this.NumberOutDates = new System.Windows.Forms.NumericUpDown();
            this.LabelMessage = new System.Windows.Forms.Label();
            this.FontSpec1 = new System.Windows.Forms.Label();
            this.Font1Button = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.Font2Button = new System.Windows.Forms.Button();
            this.FontSpec2 = new System.Windows.Forms.Label();
            this.synchronousUpdateCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.GroupObjectColors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextOneDayWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumberOutDates)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupObjectColors
            // 
            this.GroupObjectColors.Controls.Add(this.buttonActivityBorderColor);
            this.GroupObjectColors.Controls.Add(this.buttonActivityInsideColor);
            this.GroupObjectColors.Controls.Add(this.buttonCompleteBorderColor);
            this.GroupObjectColors.Controls.Add(this.buttonCompleteInsideColor);
            this.GroupObjectColors.Controls.Add(this.buttonHolidayBorderColor);
            this.GroupObjectColors.Controls.Add(this.buttonCompleteMilestoneInsideColor);
            this.GroupObjectColors.Controls.Add(this.LabelCompleteMilestoneInsideColor);
            this.GroupObjectColors.Controls.Add(this.LabelActivityBarBorderColor);
            this.GroupObjectColors.Controls.Add(this.LabelHolidayBarBorderColor);
            this.GroupObjectColors.Controls.Add(this.LabelActivityBarInsideColor);
            this.GroupObjectColors.Controls.Add(this.LabelCompleteBarInsideColor);
            this.GroupObjectColors.Controls.Add(this.LabelCompleteBarBorderColor);
            resources.ApplyResources(this.GroupObjectColors, "GroupObjectColors");
            this.GroupObjectColors.Name = "GroupObjectColors";
            this.GroupObjectColors.TabStop = false;
            // 
            // buttonActivityBorderColor
            // 
            this.buttonActivityBorderColor.Automatic = "";
            this.buttonActivityBorderColor.Color = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.buttonActivityBorderColor, "buttonActivityBorderColor");
            this.buttonActivityBorderColor.MoreColors = "その他...";
            this.buttonActivityBorderColor.Name = "buttonActivityBorderColor";
            this.buttonActivityBorderColor.UseVisualStyleBackColor = true;
            // 
            // buttonActivityInsideColor
            // 
            this.buttonActivityInsideColor.Automatic = "";
            this.buttonActivityInsideColor.Color = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.buttonActivityInsideColor, "buttonActivityInsideColor");
            this.buttonActivityInsideColor.MoreColors = "その他...";
            this.buttonActivityInsideColor.Name = "buttonActivityInsideColor";
            this.buttonActivityInsideColor.UseVisualStyleBackColor = true;
            // 
            // buttonCompleteBorderColor
            // 
            this.buttonCompleteBorderColor.Automatic = "";
            this.buttonCompleteBorderColor.Color = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.buttonCompleteBorderColor, "buttonCompleteBorderColor");
            this.buttonCompleteBorderColor.MoreColors = "その他...";
            this.buttonCompleteBorderColor.Name = "buttonCompleteBorderColor";
            this.buttonCompleteBorderColor.UseVisualStyleBackColor = true;
            // 
            // buttonCompleteInsideColor
            // 
            this.buttonCompleteInsideColor.Automatic = "";
            this.buttonCompleteInsideColor.Color = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.buttonCompleteInsideColor, "buttonCompleteInsideColor");
            this.buttonCompleteInsideColor.MoreColors = "その他...";
            this.buttonCompleteInsideColor.Name = "buttonCompleteInsideColor";
            this.buttonCompleteInsideColor.UseVisualStyleBackColor = true;
            // 
            // buttonHolidayBorderColor
            // 
            this.buttonHolidayBorderColor.Automatic = "";
            this.buttonHolidayBorderColor.Color = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.buttonHolidayBorderColor, "buttonHolidayBorderColor");
            this.buttonHolidayBorderColor.MoreColors = "その他...";
            this.buttonHolidayBorderColor.Name = "buttonHolidayBorderColor";
            this.buttonHolidayBorderColor.UseVisualStyleBackColor = true;
            // 
            // buttonCompleteMilestoneInsideColor
            // 
            this.buttonCompleteMilestoneInsideColor.Automatic = "";
            this.buttonCompleteMilestoneInsideColor.Color = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.buttonCompleteMilestoneInsideColor, "buttonCompleteMilestoneInsideColor");
            this.buttonCompleteMilestoneInsideColor.MoreColors = "その他...";
            this.buttonCompleteMilestoneInsideColor.Name = "buttonCompleteMilestoneInsideColor";
            this.buttonCompleteMilestoneInsideColor.UseVisualStyleBackColor = true;
            // 
            // LabelCompleteMilestoneInsideColor
            // 
            resources.ApplyResources(this.LabelCompleteMilestoneInsideColor, "LabelCompleteMilestoneInsideColor");
            this.LabelCompleteMilestoneInsideColor.Name = "LabelCompleteMilestoneInsideColor";
            // 
            // LabelActivityBarBorderColor
            // 
            resources.ApplyResources(this.LabelActivityBarBorderColor, "LabelActivityBarBorderColor");
            this.LabelActivityBarBorderColor.Name = "LabelActivityBarBorderColor";
            // 
            // LabelHolidayBarBorderColor
            // 
            resources.ApplyResources(this.LabelHolidayBarBorderColor, "LabelHolidayBarBorderColor");
            this.LabelHolidayBarBorderColor.Name = "LabelHolidayBarBorderColor";
            // 
            // LabelActivityBarInsideColor
            // 
            resources.ApplyResources(this.LabelActivityBarInsideColor, "LabelActivityBarInsideColor");
            this.LabelActivityBarInsideColor.Name = "LabelActivityBarInsideColor";
            // 
            // LabelCompleteBarInsideColor
            // 
            resources.ApplyResources(this.LabelCompleteBarInsideColor, "LabelCompleteBarInsideColor");
            this.LabelCompleteBarInsideColor.Name = "LabelCompleteBarInsideColor";
            // 
            // LabelCompleteBarBorderColor
            // 
            resources.ApplyResources(this.LabelCompleteBarBorderColor, "LabelCompleteBarBorderColor");
            this.LabelCompleteBarBorderColor.Name = "LabelCompleteBarBorderColor";
            // 
            // ButtonOK
            // 
            resources.ApplyResources(this.ButtonOK, "ButtonOK");
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.OnClickOKButton);
            // 
            // ButtonCancel
            // 
            resources.ApplyResources(this.ButtonCancel, "ButtonCancel");
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // TextOneDayWidth
            // 
            resources.ApplyResources(this.TextOneDayWidth, "TextOneDayWidth");
            this.TextOneDayWidth.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.TextOneDayWidth.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.TextOneDayWidth.Name = "TextOneDayWidth";
            this.TextOneDayWidth.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // ComboBarLayout
            // 
            this.ComboBarLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBarLayout.FormattingEnabled = true;
            this.ComboBarLayout.Items.AddRange(new object[] {
            resources.GetString("ComboBarLayout.Items"),
            resources.GetString("ComboBarLayout.Items1"),
            resources.GetString("ComboBarLayout.Items2")});
            resources.ApplyResources(this.ComboBarLayout, "ComboBarLayout");
            this.ComboBarLayout.Name = "ComboBarLayout";
            // 
            // LabelOneDayWidthCount
            // 
            resources.ApplyResources(this.LabelOneDayWidthCount, "LabelOneDayWidthCount");
            this.LabelOneDayWidthCount.Name = "LabelOneDayWidthCount";
            // 
            // LabelBarLayout
            // 
            resources.ApplyResources(this.LabelBarLayout, "LabelBarLayout");
            this.LabelBarLayout.Name = "LabelBarLayout";
            // 
            // LabelOneDayWidth
            // 
            resources.ApplyResources(this.LabelOneDayWidth, "LabelOneDayWidth");
            this.LabelOneDayWidth.Name = "LabelOneDayWidth";
            // 
            // LabelOutDates
            // 
            resources.ApplyResources(this.LabelOutDates, "LabelOutDates");
            this.LabelOutDates.Name = "LabelOutDates";
            // 
            // NumberOutDates
            // 
            resources.ApplyResources(this.NumberOutDates, "NumberOutDates");
            this.NumberOutDates.Maximum = new decimal(new int[] {
            1095,
            0,
            0,
            0});
            this.NumberOutDates.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumberOutDates.Name = "NumberOutDates";
            this.NumberOutDates.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // LabelMessage
            // 
            resources.ApplyResources(this.LabelMessage, "LabelMessage");
            this.LabelMessage.Name = "LabelMessage";
            // 
            // FontSpec1
            // 
            resources.ApplyResources(this.FontSpec1, "FontSpec1");
            this.FontSpec1.Name = "FontSpec1";
            // 
            // Font1Button
            // 
            resources.ApplyResources(this.Font1Button, "Font1Button");
            this.Font1Button.Name = "Font1Button";
            this.Font1Button.UseVisualStyleBackColor = true;
            this.Font1Button.Click += new System.EventHandler(this.FontButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.Font2Button);
            this.groupBox1.Controls.Add(this.FontSpec2);
            this.groupBox1.Controls.Add(this.Font1Button);
            this.groupBox1.Controls.Add(this.FontSpec1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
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
            // Font2Button
            // 
            resources.ApplyResources(this.Font2Button, "Font2Button");
            this.Font2Button.Name = "Font2Button";
            this.Font2Button.UseVisualStyleBackColor = true;
            this.Font2Button.Click += new System.EventHandler(this.FontButton_Click);
            // 
            // FontSpec2
            // 
            resources.ApplyResources(this.FontSpec2, "FontSpec2");
            this.FontSpec2.Name = "FontSpec2";
            // 
            // synchronousUpdateCheckBox
            // 
            resources.ApplyResources(this.synchronousUpdateCheckBox, "synchronousUpdateCheckBox");
            this.synchronousUpdateCheckBox.Name = "synchronousUpdateCheckBox";
            this.synchronousUpdateCheckBox.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // OptionDialog
            // 
            this.AcceptButton = this.ButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.synchronousUpdateCheckBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.LabelMessage);
            this.Controls.Add(this.NumberOutDates);
            this.Controls.Add(this.LabelOutDates);
            this.Controls.Add(this.TextOneDayWidth);
            this.Controls.Add(this.ComboBarLayout);
            this.Controls.Add(this.LabelOneDayWidthCount);
            this.Controls.Add(this.GroupObjectColors);
            this.Controls.Add(this.LabelBarLayout);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.LabelOneDayWidth);
            this.Controls.Add(this.ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionDialog";
            this.GroupObjectColors.ResumeLayout(false);
            this.GroupObjectColors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextOneDayWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumberOutDates)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
