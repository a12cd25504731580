/*
 * Edits the stored login settings. On Load it reads the configuration through
 * PlanowUtils.GetUserConfiguration into the controls. On submit it validates the input, writes the
 * trimmed values back into the same object, saves it with SaveToBinaryFile and exposes it as
 * Result with DialogResult.OK.
 */
using NLog;
using Newtonsoft.Json;
using System;
using System.Windows.Forms;

namespace Zalritra.Planow
{
    public class UserConfigurationForm : Form
    {
        private static Logger Logger = LogManager.GetCurrentClassLogger();

        private System.ComponentModel.IContainer components;
        private Label label6;
        private NumericUpDown timeOut;
        private Label label5;
        private MaskedTextBox password;
        private TextBox userId;
        private Label label4;
        private Label label3;
        private Button submitBtn;
        private Button cancel;
        private Label label1;
        private CheckBox chkVibleUserId;

        public UserConfigurationForm()
        {
            InitializeComponent();
        }

        #region property

        /// <summary>
        /// ログイン情報
        /// </summary>
        private UserConfiguration Config { get; set; }
        
        /// <summary>
        /// Assigned only after a successful save; cancelling leaves it unset.
        /// </summary>
        public UserConfiguration Result { get; set; }

        #endregion

        #region form load

        /// <summary>
        /// Submit writes into Config, so Load must run first. A stored timeout outside the
        /// control's 1..99 range makes the Value assignment throw.
        /// </summary>
        private void UserConfigurationForm_Load(object sender, EventArgs e)
        {
            Config = PlanowUtils.GetUserConfiguration();
            userId.Text = Config.UserId;
            password.Text = Config.Pwd;
            timeOut.Value = Config.Timeout;
            chkVibleUserId.Checked = Config.ViewUserId;
        }

        #endregion

        #region private method

        /// <summary>
        /// Both checks always run, so the user may see two warnings; the method returns false if
        /// either check fails.
        /// </summary>
        private bool CheckFormValue()
        {
            bool result = true;

            // check user id
            if (string.IsNullOrEmpty(userId.Text))
            {
                MessageBox.Show(this, Zalritra.Planow.Properties.Resources.LANG_MSG_ENTER_LOGINNAME, Zalritra.Planow.Properties.Resources.LANG_MSG_WARNING
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                result = false;
            }

            //check allow response time
            int temp;
            // timeOut holds a whole number between 1 and 99, so its string form, such as "20",
            // parses as an int.
            if (!int.TryParse(timeOut.Value.ToString(), out temp))
            {
                MessageBox.Show(this, Zalritra.Planow.Properties.Resources.LANG_MSG_INVALID_RESPONSTIME, Zalritra.Planow.Properties.Resources.LANG_MSG_WARNING
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                result = false;
            }

            return result;
        }


        /// <summary>
        /// When validation fails the dialog stays open. When it succeeds, setting DialogResult
        /// closes a modally shown dialog.
        /// </summary>
        private void submitBtn_Click(object sender, EventArgs e)
        {
            if (CheckFormValue())
            {
                // save login information
                var filepath = PlanowUtils.GetUserConfigurationFile();

                Config.UserId = userId.Text.Trim();
                Config.Pwd = password.Text.Trim();
                Config.Timeout = Convert.ToInt32(timeOut.Value);
                Config.ViewUserId = chkVibleUserId.Checked;
                // The log line records the user id, timeout and view flag, but not the password.
                Logger.Info("Save Login Inforamation : UserId={0}, Timeout={1}, ViewUserId={2}", Config.UserId, Config.Timeout, Config.ViewUserId);
                PlanowUtils.SaveToBinaryFile(Config, filepath);
                Result = Config;
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// The cancel button also has DialogResult.Cancel, so a modal caller receives Cancel.
        /// </summary>
        private void cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserConfigurationForm));
            this.label6 = new Label();
            this.timeOut = new NumericUpDown();
            this.label5 = new Label();
            this.password = new MaskedTextBox();
            this.userId = new TextBox();
            this.label4 = new Label();
            this.label3 = new Label();
            this.submitBtn = new Button();
            this.cancel = new Button();
            this.label1 = new Label();
            this.chkVibleUserId = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.timeOut)).BeginInit();
            this.SuspendLayout();
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // timeOut
            // 
            resources.ApplyResources(this.timeOut, "timeOut");
            this.timeOut.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.timeOut.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.timeOut.Name = "timeOut";
            this.timeOut.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // password
            // 
            resources.ApplyResources(this.password, "password");
            this.password.Name = "password";
            this.password.PasswordChar = '*';
            // 
            // userId
            // 
            resources.ApplyResources(this.userId, "userId");
            this.userId.Name = "userId";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // submitBtn
            // 
            resources.ApplyResources(this.submitBtn, "submitBtn");
            this.submitBtn.Name = "submitBtn";
            this.submitBtn.UseVisualStyleBackColor = true;
            this.submitBtn.Click += new EventHandler(this.submitBtn_Click);
            // 
            // cancel
            // 
            this.cancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.cancel, "cancel");
            this.cancel.Name = "cancel";
            this.cancel.UseVisualStyleBackColor = true;
            this.cancel.Click += new EventHandler(this.cancel_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkVibleUserId
            // 
            resources.ApplyResources(this.chkVibleUserId, "chkVibleUserId");
            this.chkVibleUserId.Name = "chkVibleUserId";
            this.chkVibleUserId.UseVisualStyleBackColor = true;
            // 
            // UserConfigurationForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.chkVibleUserId);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.submitBtn);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.timeOut);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.password);
            this.Controls.Add(this.userId);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserConfigurationForm";
            this.ShowIcon = false;
            this.Load += new EventHandler(this.UserConfigurationForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.timeOut)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
