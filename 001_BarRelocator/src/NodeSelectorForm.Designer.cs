namespace BarRelocator {
	partial class NodeSelectorForm {
		System.ComponentModel.IContainer components;
		System.Windows.Forms.TreeView nodeTreeView;
		System.Windows.Forms.Button cancelButton;
		System.Windows.Forms.Button okButton;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NodeSelectorForm));
			this.nodeTreeView = new System.Windows.Forms.TreeView();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// nodeTreeView
			// 
			resources.ApplyResources(this.nodeTreeView, "nodeTreeView");
			this.nodeTreeView.Name = "nodeTreeView";
			this.nodeTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.nodeTreeView_BeforeSelect);
			this.nodeTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.nodeTreeView_AfterSelect);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// NodeSelectorForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.nodeTreeView);
			this.DoubleBuffered = true;
			this.Name = "NodeSelectorForm";
			this.ResumeLayout(false);
		}
	}
}
