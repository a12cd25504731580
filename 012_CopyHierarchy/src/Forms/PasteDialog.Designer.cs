namespace CopyHierarchy.Forms
{
    partial class PasteDialog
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

        private void InitializeComponent()
        {
            this.groupMode = new System.Windows.Forms.GroupBox();
            this.radioMerge = new System.Windows.Forms.RadioButton();
            this.radioInsert = new System.Windows.Forms.RadioButton();
            this.checkCopyBars = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupMode
            // 
            this.groupMode.Controls.Add(this.radioMerge);
            this.groupMode.Controls.Add(this.radioInsert);
            this.groupMode.Location = new System.Drawing.Point(12, 12);
            this.groupMode.Name = "groupMode";
            this.groupMode.Size = new System.Drawing.Size(300, 72);
            this.groupMode.Text = "貼り付け方法";
            // 
            // radioMerge
            // 
            this.radioMerge.Location = new System.Drawing.Point(12, 20);
            this.radioMerge.Name = "radioMerge";
            this.radioMerge.Size = new System.Drawing.Size(280, 20);
            this.radioMerge.Text = "同じ名前のグループに統合する";
            // 
            // radioInsert
            // 
            this.radioInsert.Location = new System.Drawing.Point(12, 44);
            this.radioInsert.Name = "radioInsert";
            this.radioInsert.Size = new System.Drawing.Size(280, 20);
            this.radioInsert.Text = "新しいグループとして挿入する";
            // 
            // checkCopyBars
            // 
            this.checkCopyBars.Location = new System.Drawing.Point(24, 92);
            this.checkCopyBars.Name = "checkCopyBars";
            this.checkCopyBars.Size = new System.Drawing.Size(288, 20);
            this.checkCopyBars.Text = "作業もコピーする";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(156, 124);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(237, 124);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "キャンセル";
            // 
            // PasteDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(324, 159);
            this.Controls.Add(this.groupMode);
            this.Controls.Add(this.checkCopyBars);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasteDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "詳細貼り付け";
            this.groupMode.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupMode;
        private System.Windows.Forms.RadioButton radioMerge;
        private System.Windows.Forms.RadioButton radioInsert;
        private System.Windows.Forms.CheckBox checkCopyBars;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
