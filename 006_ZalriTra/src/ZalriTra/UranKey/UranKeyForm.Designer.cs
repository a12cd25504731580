namespace ZalriTra.UranKey
{
    partial class UranKeyForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UranKeyForm));
            this.labelLicenseKey = new System.Windows.Forms.Label();
            this.textLicenseKey = new System.Windows.Forms.TextBox();
            this.labelProtectKey = new System.Windows.Forms.Label();
            this.textProtectKey = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelLicenseKey
            // 
            this.labelLicenseKey.AutoSize = true;
            resources.ApplyResources(this.labelLicenseKey, "labelLicenseKey");
            this.labelLicenseKey.Name = "labelLicenseKey";
            // 
            // textLicenseKey
            // 
            resources.ApplyResources(this.textLicenseKey, "textLicenseKey");
            this.textLicenseKey.Name = "textLicenseKey";
            // 
            // labelProtectKey
            // 
            this.labelProtectKey.AutoSize = true;
            resources.ApplyResources(this.labelProtectKey, "labelProtectKey");
            this.labelProtectKey.Name = "labelProtectKey";
            // 
            // textProtectKey
            // 
            resources.ApplyResources(this.textProtectKey, "textProtectKey");
            this.textProtectKey.Name = "textProtectKey";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // UranKeyForm
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.labelLicenseKey);
            this.Controls.Add(this.textLicenseKey);
            this.Controls.Add(this.labelProtectKey);
            this.Controls.Add(this.textProtectKey);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UranKeyForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelLicenseKey;
        private System.Windows.Forms.TextBox textLicenseKey;
        private System.Windows.Forms.Label labelProtectKey;
        private System.Windows.Forms.TextBox textProtectKey;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
