namespace BarRelocator
{
	partial class MainForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.viewNameCheck1 = new System.Windows.Forms.CheckBox();
			this.nodeText1 = new System.Windows.Forms.TextBox();
			this.selectNodeButton1 = new System.Windows.Forms.Button();
			this.viewNameCheck2 = new System.Windows.Forms.CheckBox();
			this.viewNameCheck3 = new System.Windows.Forms.CheckBox();
			this.viewNameCheck4 = new System.Windows.Forms.CheckBox();
			this.viewNameCheck5 = new System.Windows.Forms.CheckBox();
			this.nodeText2 = new System.Windows.Forms.TextBox();
			this.nodeText3 = new System.Windows.Forms.TextBox();
			this.nodeText4 = new System.Windows.Forms.TextBox();
			this.nodeText5 = new System.Windows.Forms.TextBox();
			this.selectNodeButton2 = new System.Windows.Forms.Button();
			this.selectNodeButton3 = new System.Windows.Forms.Button();
			this.selectNodeButton4 = new System.Windows.Forms.Button();
			this.selectNodeButton5 = new System.Windows.Forms.Button();
			this.viewNameLabel1 = new System.Windows.Forms.Label();
			this.viewNameLabel2 = new System.Windows.Forms.Label();
			this.viewNameLabel3 = new System.Windows.Forms.Label();
			this.viewNameLabel4 = new System.Windows.Forms.Label();
			this.viewNameLabel5 = new System.Windows.Forms.Label();
			this.clearNodeButton1 = new System.Windows.Forms.Button();
			this.clearNodeButton2 = new System.Windows.Forms.Button();
			this.clearNodeButton3 = new System.Windows.Forms.Button();
			this.clearNodeButton4 = new System.Windows.Forms.Button();
			this.clearNodeButton5 = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.viewNameCheck1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.nodeText1, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.selectNodeButton1, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.viewNameCheck2, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.viewNameCheck3, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.viewNameCheck4, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.viewNameCheck5, 0, 8);
			this.tableLayoutPanel1.Controls.Add(this.nodeText2, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.nodeText3, 2, 4);
			this.tableLayoutPanel1.Controls.Add(this.nodeText4, 2, 6);
			this.tableLayoutPanel1.Controls.Add(this.nodeText5, 2, 8);
			this.tableLayoutPanel1.Controls.Add(this.selectNodeButton2, 3, 2);
			this.tableLayoutPanel1.Controls.Add(this.selectNodeButton3, 3, 4);
			this.tableLayoutPanel1.Controls.Add(this.selectNodeButton4, 3, 6);
			this.tableLayoutPanel1.Controls.Add(this.selectNodeButton5, 3, 8);
			this.tableLayoutPanel1.Controls.Add(this.viewNameLabel1, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.viewNameLabel2, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.viewNameLabel3, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.viewNameLabel4, 1, 6);
			this.tableLayoutPanel1.Controls.Add(this.viewNameLabel5, 1, 8);
			this.tableLayoutPanel1.Controls.Add(this.clearNodeButton1, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.clearNodeButton2, 4, 2);
			this.tableLayoutPanel1.Controls.Add(this.clearNodeButton3, 4, 4);
			this.tableLayoutPanel1.Controls.Add(this.clearNodeButton4, 4, 6);
			this.tableLayoutPanel1.Controls.Add(this.clearNodeButton5, 4, 8);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// viewNameCheck1
			// 
			resources.ApplyResources(this.viewNameCheck1, "viewNameCheck1");
			this.viewNameCheck1.Checked = true;
			this.viewNameCheck1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.viewNameCheck1.Name = "viewNameCheck1";
			this.viewNameCheck1.UseVisualStyleBackColor = true;
			this.viewNameCheck1.Click += new System.EventHandler(this.viewNameCheck_Click);
			// 
			// nodeText1
			// 
			resources.ApplyResources(this.nodeText1, "nodeText1");
			this.nodeText1.Name = "nodeText1";
			this.nodeText1.ReadOnly = true;
			// 
			// selectNodeButton1
			// 
			resources.ApplyResources(this.selectNodeButton1, "selectNodeButton1");
			this.selectNodeButton1.Name = "selectNodeButton1";
			this.selectNodeButton1.UseVisualStyleBackColor = true;
			this.selectNodeButton1.Click += new System.EventHandler(this.selectNodeButton_Click);
			// 
			// viewNameCheck2
			// 
			resources.ApplyResources(this.viewNameCheck2, "viewNameCheck2");
			this.viewNameCheck2.Checked = true;
			this.viewNameCheck2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.viewNameCheck2.Name = "viewNameCheck2";
			this.viewNameCheck2.UseVisualStyleBackColor = true;
			this.viewNameCheck2.Click += new System.EventHandler(this.viewNameCheck_Click);
			// 
			// viewNameCheck3
			// 
			resources.ApplyResources(this.viewNameCheck3, "viewNameCheck3");
			this.viewNameCheck3.Checked = true;
			this.viewNameCheck3.CheckState = System.Windows.Forms.CheckState.Checked;
			this.viewNameCheck3.Name = "viewNameCheck3";
			this.viewNameCheck3.UseVisualStyleBackColor = true;
			this.viewNameCheck3.Click += new System.EventHandler(this.viewNameCheck_Click);
			// 
			// viewNameCheck4
			// 
			resources.ApplyResources(this.viewNameCheck4, "viewNameCheck4");
			this.viewNameCheck4.Checked = true;
			this.viewNameCheck4.CheckState = System.Windows.Forms.CheckState.Checked;
			this.viewNameCheck4.Name = "viewNameCheck4";
			this.viewNameCheck4.UseVisualStyleBackColor = true;
			this.viewNameCheck4.Click += new System.EventHandler(this.viewNameCheck_Click);
			// 
			// viewNameCheck5
			// 
			resources.ApplyResources(this.viewNameCheck5, "viewNameCheck5");
			this.viewNameCheck5.Checked = true;
			this.viewNameCheck5.CheckState = System.Windows.Forms.CheckState.Checked;
			this.viewNameCheck5.Name = "viewNameCheck5";
			this.viewNameCheck5.UseVisualStyleBackColor = true;
			this.viewNameCheck5.Click += new System.EventHandler(this.viewNameCheck_Click);
			// 
			// nodeText2
			// 
			resources.ApplyResources(this.nodeText2, "nodeText2");
			this.nodeText2.Name = "nodeText2";
			this.nodeText2.ReadOnly = true;
			// 
			// nodeText3
			// 
			resources.ApplyResources(this.nodeText3, "nodeText3");
			this.nodeText3.Name = "nodeText3";
			this.nodeText3.ReadOnly = true;
			// 
			// nodeText4
			// 
			resources.ApplyResources(this.nodeText4, "nodeText4");
			this.nodeText4.Name = "nodeText4";
			this.nodeText4.ReadOnly = true;
			// 
			// nodeText5
			// 
			resources.ApplyResources(this.nodeText5, "nodeText5");
			this.nodeText5.Name = "nodeText5";
			this.nodeText5.ReadOnly = true;
			// 
			// selectNodeButton2
			// 
			resources.ApplyResources(this.selectNodeButton2, "selectNodeButton2");
			this.selectNodeButton2.Name = "selectNodeButton2";
			this.selectNodeButton2.UseVisualStyleBackColor = true;
			this.selectNodeButton2.Click += new System.EventHandler(this.selectNodeButton_Click);
			// 
			// selectNodeButton3
			// 
			resources.ApplyResources(this.selectNodeButton3, "selectNodeButton3");
			this.selectNodeButton3.Name = "selectNodeButton3";
			this.selectNodeButton3.UseVisualStyleBackColor = true;
			this.selectNodeButton3.Click += new System.EventHandler(this.selectNodeButton_Click);
			// 
			// selectNodeButton4
			// 
			resources.ApplyResources(this.selectNodeButton4, "selectNodeButton4");
			this.selectNodeButton4.Name = "selectNodeButton4";
			this.selectNodeButton4.UseVisualStyleBackColor = true;
			this.selectNodeButton4.Click += new System.EventHandler(this.selectNodeButton_Click);
			// 
			// selectNodeButton5
			// 
			resources.ApplyResources(this.selectNodeButton5, "selectNodeButton5");
			this.selectNodeButton5.Name = "selectNodeButton5";
			this.selectNodeButton5.UseVisualStyleBackColor = true;
			this.selectNodeButton5.Click += new System.EventHandler(this.selectNodeButton_Click);
			// 
			// viewNameLabel1
			// 
			resources.ApplyResources(this.viewNameLabel1, "viewNameLabel1");
			this.viewNameLabel1.Name = "viewNameLabel1";
			// 
			// viewNameLabel2
			// 
			resources.ApplyResources(this.viewNameLabel2, "viewNameLabel2");
			this.viewNameLabel2.Name = "viewNameLabel2";
			// 
			// viewNameLabel3
			// 
			resources.ApplyResources(this.viewNameLabel3, "viewNameLabel3");
			this.viewNameLabel3.Name = "viewNameLabel3";
			// 
			// viewNameLabel4
			// 
			resources.ApplyResources(this.viewNameLabel4, "viewNameLabel4");
			this.viewNameLabel4.Name = "viewNameLabel4";
			// 
			// viewNameLabel5
			// 
			resources.ApplyResources(this.viewNameLabel5, "viewNameLabel5");
			this.viewNameLabel5.Name = "viewNameLabel5";
			// 
			// clearNodeButton1
			// 
			resources.ApplyResources(this.clearNodeButton1, "clearNodeButton1");
			this.clearNodeButton1.Name = "clearNodeButton1";
			this.clearNodeButton1.UseVisualStyleBackColor = true;
			this.clearNodeButton1.Click += new System.EventHandler(this.clearNodeButton_Click);
			// 
			// clearNodeButton2
			// 
			resources.ApplyResources(this.clearNodeButton2, "clearNodeButton2");
			this.clearNodeButton2.Name = "clearNodeButton2";
			this.clearNodeButton2.UseVisualStyleBackColor = true;
			this.clearNodeButton2.Click += new System.EventHandler(this.clearNodeButton_Click);
			// 
			// clearNodeButton3
			// 
			resources.ApplyResources(this.clearNodeButton3, "clearNodeButton3");
			this.clearNodeButton3.Name = "clearNodeButton3";
			this.clearNodeButton3.UseVisualStyleBackColor = true;
			this.clearNodeButton3.Click += new System.EventHandler(this.clearNodeButton_Click);
			// 
			// clearNodeButton4
			// 
			resources.ApplyResources(this.clearNodeButton4, "clearNodeButton4");
			this.clearNodeButton4.Name = "clearNodeButton4";
			this.clearNodeButton4.UseVisualStyleBackColor = true;
			this.clearNodeButton4.Click += new System.EventHandler(this.clearNodeButton_Click);
			// 
			// clearNodeButton5
			// 
			resources.ApplyResources(this.clearNodeButton5, "clearNodeButton5");
			this.clearNodeButton5.Name = "clearNodeButton5";
			this.clearNodeButton5.UseVisualStyleBackColor = true;
			this.clearNodeButton5.Click += new System.EventHandler(this.clearNodeButton_Click);
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// MainForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.tableLayoutPanel1);
			this.DoubleBuffered = true;
			this.Name = "MainForm";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.CheckBox viewNameCheck1;
		private System.Windows.Forms.TextBox nodeText1;
		private System.Windows.Forms.Button selectNodeButton1;
		private System.Windows.Forms.CheckBox viewNameCheck2;
		private System.Windows.Forms.CheckBox viewNameCheck3;
		private System.Windows.Forms.CheckBox viewNameCheck4;
		private System.Windows.Forms.CheckBox viewNameCheck5;
		private System.Windows.Forms.TextBox nodeText2;
		private System.Windows.Forms.TextBox nodeText3;
		private System.Windows.Forms.TextBox nodeText4;
		private System.Windows.Forms.TextBox nodeText5;
		private System.Windows.Forms.Button selectNodeButton2;
		private System.Windows.Forms.Button selectNodeButton3;
		private System.Windows.Forms.Button selectNodeButton4;
		private System.Windows.Forms.Button selectNodeButton5;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Label viewNameLabel1;
		private System.Windows.Forms.Label viewNameLabel2;
		private System.Windows.Forms.Label viewNameLabel3;
		private System.Windows.Forms.Label viewNameLabel4;
		private System.Windows.Forms.Label viewNameLabel5;
		private System.Windows.Forms.Button clearNodeButton1;
		private System.Windows.Forms.Button clearNodeButton2;
		private System.Windows.Forms.Button clearNodeButton3;
		private System.Windows.Forms.Button clearNodeButton4;
		private System.Windows.Forms.Button clearNodeButton5;
	}
}
