namespace ZalriTra.Kamui.Valvalia
{
    partial class ResourceLoadDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBoxLoadSummary;
        private System.Windows.Forms.TextBox textBoxSurplus;
        private System.Windows.Forms.TextBox textBoxFilled;
        private System.Windows.Forms.Label labelFilled;
        private System.Windows.Forms.Label labelSurplus;
        private System.Windows.Forms.Label labelOverloadPercent;
        private System.Windows.Forms.Label labelFilledPercent;
        private System.Windows.Forms.Label labelSurplusPercent;
        private System.Windows.Forms.TextBox textBoxLoaded;
        private System.Windows.Forms.TextBox textBoxOverloaded;
        private System.Windows.Forms.Label labelLoadPercent;
        private System.Windows.Forms.Label labelOverloaded;
        private System.Windows.Forms.Label labelLoaded;
        private System.Windows.Forms.Button buttonOK;

        /// <summary>
        /// 使用されているすべてのリソースをクリーンアップします。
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResourceLoadDialog));
            this.groupBoxLoadSummary = new System.Windows.Forms.GroupBox();
            this.textBoxSurplus = new System.Windows.Forms.TextBox();
            this.textBoxFilled = new System.Windows.Forms.TextBox();
            this.labelFilled = new System.Windows.Forms.Label();
            this.labelSurplus = new System.Windows.Forms.Label();
            this.labelOverloadPercent = new System.Windows.Forms.Label();
            this.labelFilledPercent = new System.Windows.Forms.Label();
            this.labelSurplusPercent = new System.Windows.Forms.Label();
            this.textBoxLoaded = new System.Windows.Forms.TextBox();
            this.textBoxOverloaded = new System.Windows.Forms.TextBox();
            this.labelLoadPercent = new System.Windows.Forms.Label();
            this.labelOverloaded = new System.Windows.Forms.Label();
            this.labelLoaded = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBoxLoadSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxLoadSummary
            // 
            this.groupBoxLoadSummary.Controls.Add(this.textBoxSurplus);
            this.groupBoxLoadSummary.Controls.Add(this.textBoxFilled);
            this.groupBoxLoadSummary.Controls.Add(this.labelFilled);
            this.groupBoxLoadSummary.Controls.Add(this.labelSurplus);
            this.groupBoxLoadSummary.Controls.Add(this.labelOverloadPercent);
            this.groupBoxLoadSummary.Controls.Add(this.labelFilledPercent);
            this.groupBoxLoadSummary.Controls.Add(this.labelSurplusPercent);
            this.groupBoxLoadSummary.Controls.Add(this.textBoxLoaded);
            this.groupBoxLoadSummary.Controls.Add(this.textBoxOverloaded);
            this.groupBoxLoadSummary.Controls.Add(this.labelLoadPercent);
            this.groupBoxLoadSummary.Controls.Add(this.labelOverloaded);
            this.groupBoxLoadSummary.Controls.Add(this.labelLoaded);
            this.groupBoxLoadSummary.Location = new System.Drawing.Point(12, 12);
            this.groupBoxLoadSummary.Name = "groupBoxLoadSummary";
            this.groupBoxLoadSummary.Size = new System.Drawing.Size(461, 84);
            this.groupBoxLoadSummary.TabIndex = 1;
            this.groupBoxLoadSummary.TabStop = false;
            this.groupBoxLoadSummary.Text = "資源負荷サマリ";
            // 
            // textBoxSurplus
            // 
            this.textBoxSurplus.Location = new System.Drawing.Point(300, 21);
            this.textBoxSurplus.Name = "textBoxSurplus";
            this.textBoxSurplus.ReadOnly = true;
            this.textBoxSurplus.Size = new System.Drawing.Size(100, 22);
            this.textBoxSurplus.TabIndex = 0;
            this.textBoxSurplus.TabStop = false;
            this.textBoxSurplus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxFilled
            // 
            this.textBoxFilled.Location = new System.Drawing.Point(300, 50);
            this.textBoxFilled.Name = "textBoxFilled";
            this.textBoxFilled.ReadOnly = true;
            this.textBoxFilled.Size = new System.Drawing.Size(100, 22);
            this.textBoxFilled.TabIndex = 0;
            this.textBoxFilled.TabStop = false;
            this.textBoxFilled.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelFilled
            // 
            this.labelFilled.AutoSize = true;
            this.labelFilled.Location = new System.Drawing.Point(243, 53);
            this.labelFilled.Name = "labelFilled";
            this.labelFilled.Size = new System.Drawing.Size(52, 15);
            this.labelFilled.TabIndex = 23;
            this.labelFilled.Text = "充足率";
            // 
            // labelSurplus
            // 
            this.labelSurplus.AutoSize = true;
            this.labelSurplus.Location = new System.Drawing.Point(243, 24);
            this.labelSurplus.Name = "labelSurplus";
            this.labelSurplus.Size = new System.Drawing.Size(52, 15);
            this.labelSurplus.TabIndex = 0;
            this.labelSurplus.Text = "余裕率";
            // 
            // labelOverloadPercent
            // 
            this.labelOverloadPercent.AutoSize = true;
            this.labelOverloadPercent.Location = new System.Drawing.Point(185, 53);
            this.labelOverloadPercent.Name = "labelOverloadPercent";
            this.labelOverloadPercent.Size = new System.Drawing.Size(22, 15);
            this.labelOverloadPercent.TabIndex = 0;
            this.labelOverloadPercent.Text = "％";
            // 
            // labelFilledPercent
            // 
            this.labelFilledPercent.AutoSize = true;
            this.labelFilledPercent.Location = new System.Drawing.Point(406, 53);
            this.labelFilledPercent.Name = "labelFilledPercent";
            this.labelFilledPercent.Size = new System.Drawing.Size(22, 15);
            this.labelFilledPercent.TabIndex = 0;
            this.labelFilledPercent.Text = "％";
            // 
            // labelSurplusPercent
            // 
            this.labelSurplusPercent.AutoSize = true;
            this.labelSurplusPercent.Location = new System.Drawing.Point(406, 24);
            this.labelSurplusPercent.Name = "labelSurplusPercent";
            this.labelSurplusPercent.Size = new System.Drawing.Size(22, 15);
            this.labelSurplusPercent.TabIndex = 0;
            this.labelSurplusPercent.Text = "％";
            // 
            // textBoxLoaded
            // 
            this.textBoxLoaded.Location = new System.Drawing.Point(79, 21);
            this.textBoxLoaded.Name = "textBoxLoaded";
            this.textBoxLoaded.ReadOnly = true;
            this.textBoxLoaded.Size = new System.Drawing.Size(100, 22);
            this.textBoxLoaded.TabIndex = 0;
            this.textBoxLoaded.TabStop = false;
            this.textBoxLoaded.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxOverloaded
            // 
            this.textBoxOverloaded.Location = new System.Drawing.Point(79, 50);
            this.textBoxOverloaded.Name = "textBoxOverloaded";
            this.textBoxOverloaded.ReadOnly = true;
            this.textBoxOverloaded.Size = new System.Drawing.Size(100, 22);
            this.textBoxOverloaded.TabIndex = 0;
            this.textBoxOverloaded.TabStop = false;
            this.textBoxOverloaded.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelLoadPercent
            // 
            this.labelLoadPercent.AutoSize = true;
            this.labelLoadPercent.Location = new System.Drawing.Point(185, 24);
            this.labelLoadPercent.Name = "labelLoadPercent";
            this.labelLoadPercent.Size = new System.Drawing.Size(22, 15);
            this.labelLoadPercent.TabIndex = 0;
            this.labelLoadPercent.Text = "％";
            // 
            // labelOverloaded
            // 
            this.labelOverloaded.AutoSize = true;
            this.labelOverloaded.Location = new System.Drawing.Point(6, 53);
            this.labelOverloaded.Name = "labelOverloaded";
            this.labelOverloaded.Size = new System.Drawing.Size(67, 15);
            this.labelOverloaded.TabIndex = 0;
            this.labelOverloaded.Text = "過負荷率";
            // 
            // labelLoaded
            // 
            this.labelLoaded.AutoSize = true;
            this.labelLoaded.Location = new System.Drawing.Point(6, 24);
            this.labelLoaded.Name = "labelLoaded";
            this.labelLoaded.Size = new System.Drawing.Size(52, 15);
            this.labelLoaded.TabIndex = 0;
            this.labelLoaded.Text = "負荷率";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(383, 111);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // ResourceLoadDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(487, 158);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxLoadSummary);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResourceLoadDialog";
            this.Text = "資源負荷情報";
            this.Load += new System.EventHandler(this.ResourceLoadDialog_Load);
            this.groupBoxLoadSummary.ResumeLayout(false);
            this.groupBoxLoadSummary.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
