/*
 * A small modal form that edits one parameter string. The caller sets Parameter, and the Shown
 * handler copies it into the text box. OK copies the box back into Parameter, while Cancel sets
 * Parameter to null. An empty box blocks OK with an error message and keeps the form open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalriTra.ToolsCsvEditor.Properties;

namespace ZalriTra.ToolsCsvEditor
{
    public class ParameterInputDialog : Form
    {
        private Container components = null;

        private string parameter;
        private Label LabelMessage;
        private Button ButtonOK;
        private Button ButtonCancel;
        private TextBox TextParameter;

        public string Parameter
        {
            get { return parameter; }
            set { parameter = value; }
        }

        public ParameterInputDialog()
        {
            InitializeComponent();
        }

        private void ShownParameterInputDialog(object sender, EventArgs e)
        {
            this.TextParameter.Text = parameter;
        }

        private void ClickButtonOK(object sender, EventArgs e)
        {
            parameter = this.TextParameter.Text;
        }

        private void ClickButtonCancel(object sender, EventArgs e)
        {
            // Null lets callers tell Cancel from an accepted value. Closing from the title bar
            // skips this handler and leaves Parameter as the caller set it.
            parameter = null;
            this.Close();
        }

        private void FormClosingParameterInputDialog(object sender, FormClosingEventArgs e)
        {
            // The text box is tested, not parameter: Mono runs FormClosing as soon as the OK button
            // sets DialogResult, before ClickButtonOK. An empty OK keeps the dialog open, and
            // Cancel never triggers this check.
            if (this.DialogResult == DialogResult.OK && this.TextParameter.Text == "")
            {
                MessageBox.Show(Resources.LANG_MSG_PARAMETER, Resources.LANG_MSG_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Disposes the designer's component container, when there is one, before the base form's
        /// own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterInputDialog));
            this.LabelMessage = new System.Windows.Forms.Label();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.TextParameter = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // LabelMessage
            // 
            resources.ApplyResources(this.LabelMessage, "LabelMessage");
            this.LabelMessage.Name = "LabelMessage";
            // 
            // ButtonOK
            // 
            resources.ApplyResources(this.ButtonOK, "ButtonOK");
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ClickButtonOK);
            // 
            // ButtonCancel
            // 
            resources.ApplyResources(this.ButtonCancel, "ButtonCancel");
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ClickButtonCancel);
            // 
            // TextParameter
            // 
            resources.ApplyResources(this.TextParameter, "TextParameter");
            this.TextParameter.Name = "TextParameter";
            // 
            // ParameterInputDialog
            // 
            this.AcceptButton = this.ButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.Controls.Add(this.TextParameter);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.LabelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameterInputDialog";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormClosingParameterInputDialog);
            this.Shown += new System.EventHandler(this.ShownParameterInputDialog);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
