/*
 * Keeps one Option object for the whole session. The constructor shows it, the settings dialog
 * overwrites its user fields, and CheckLogin stores the typed password in it. Upload and download
 * then hand it to UploadProcess and PlanowUtils. Each server URL is Option.Url with an action name
 * appended. Both upload and download catch their own exceptions, log them and report through the
 * status label rather than a message box.
 */
using NLog;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Windows.Forms;
using Zalritra.Planow.Properties;

namespace Zalritra.Planow
{
    /// <summary>
    /// Main window: shows the saved login, takes the password, and uploads the transport folder's
    /// schedule (UploadProcess) or downloads it from the server and unpacks it into the folder.
    /// Both first pass the server's pre-check (login and edit lock).
    /// </summary>
    public class LoginForm : Form
    {
        private static Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>Action names of the pre-check and the download, appended to Option.Url like the others.</summary>
        public const string PRECHECK_ACTION = "preCheckAction.action";
        public const string DOWNLOAD_ACTION = "downloadToKotezuAction.action";

        private Option Option;

        private Label label1;
        private Label userId;
        private Label label2;
        private TextBox password;
        private Label status;
        private Button setting;
        private Button download;
        private Button upload;

        public LoginForm() : this(Option.getOption())
        {
        }

        public LoginForm(Option option)
        {
            Option = option;
            InitializeComponent();
            ShowOption();
        }

        private void ShowOption()
        {
            userId.Text = Option.UserId;
            userId.Visible = Option.ViewUserId;
            password.Text = Option.Pwd;
        }

        /// <summary>
        /// Password and server pre-check; a refusal is written to the status line.
        /// </summary>
        private bool CheckLogin(string loginBadMessage)
        {
            // The password is saved before any check, so a failed check still keeps what was typed
            // in Option.
            Option.Pwd = password.Text;
            string result = null;
            // The first failing check sets the message: an empty password, then a blank or
            // whitespace-only server URL, and only then the network pre-check.
            if (Option.Pwd == "")
            {
                result = Resources.LANG_MSG_ENTER_PASSWORD;
            }
            else if (Option.Url.Trim() == "")
            {
                result = Resources.LANG_MSG_NO_PLANOWDATA;
            }
            else
            {
                JObject response = PlanowUtils.PreCheck(Option.Url + PRECHECK_ACTION, Option);
                // The refusal text comes from the caller, so upload and download word a failed
                // login differently; editable false gives one shared message.
                if (!response["login"].Value<bool>())
                {
                    result = loginBadMessage;
                }
                else if (!response["editable"].Value<bool>())
                {
                    result = Resources.LANG_MSG_UNPROCESS;
                }
            }
            // An empty status line means the check passed, which also clears an earlier refusal.
            status.Text = result ?? "";
            return result == null;
        }

        private void setting_Click(object sender, EventArgs e)
        {
            using (UserConfigurationForm form = new UserConfigurationForm())
            {
                form.ShowDialog(this);
                // Option changes only when the dialog sets a Result; its four fields are copied
                // and then shown again.
                if (form.Result != null)
                {
                    Option.UserId = form.Result.UserId;
                    Option.Pwd = form.Result.Pwd;
                    Option.Timeout = form.Result.Timeout;
                    Option.ViewUserId = form.Result.ViewUserId;
                    ShowOption();
                }
            }
        }

        private void upload_Click(object sender, EventArgs e)
        {
            try
            {
                if (CheckLogin(Resources.LANG_MSG_LOGINBAD_NOUPLOAD))
                {
                    using (UploadProcess form = new UploadProcess(Option))
                    {
                        form.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                // The detail goes only to the log; the status line shows a fixed failure text.
                Logger.ErrorException("Upload Failed", ex);
                status.Text = Resources.LANG_MSG_FAILD_UPLOAD;
            }
        }

        private void download_Click(object sender, EventArgs e)
        {
            try
            {
                if (CheckLogin(Resources.LANG_MSG_LOGINBAD))
                {
                    status.Text = Resources.LANG_MSG_DN_START;
                    // Refresh paints the start message now, because the download below runs on the
                    // UI thread and blocks painting until it returns.
                    status.Refresh();
                    // GetTempFileName creates an empty, uniquely named file for the zip; it is
                    // deleted only after the unpack into Option.Transport.
                    string filePath = Path.GetTempFileName();
                    PlanowUtils.DownloadKoutezu(Option.Url + DOWNLOAD_ACTION, filePath, Option);
                    PlanowUtils.ExtractZip(filePath, Option.Transport);
                    File.Delete(filePath);
                    // The scheduling application reads the transport folder back once this tool ends.
                    Close();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Download Failed", ex);
                status.Text = Resources.LANG_MSG_FAILD_DNLOAD;
            }
        }

        #region designer

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.userId = new Label();
            this.label2 = new Label();
            this.password = new TextBox();
            this.status = new Label();
            this.setting = new Button();
            this.download = new Button();
            this.upload = new Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Size = new System.Drawing.Size(90, 20);
            this.label1.Text = "ユーザID";
            this.userId.Location = new System.Drawing.Point(110, 15);
            this.userId.Name = "userId";
            this.userId.Size = new System.Drawing.Size(230, 20);
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Size = new System.Drawing.Size(90, 20);
            this.label2.Text = "パスワード";
            this.password.Location = new System.Drawing.Point(110, 42);
            this.password.Name = "password";
            this.password.PasswordChar = '*';
            this.password.Size = new System.Drawing.Size(230, 23);
            this.status.Location = new System.Drawing.Point(12, 75);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(328, 36);
            this.setting.Location = new System.Drawing.Point(12, 117);
            this.setting.Size = new System.Drawing.Size(80, 25);
            this.setting.Text = "設定";
            this.setting.Click += new EventHandler(this.setting_Click);
            this.download.Location = new System.Drawing.Point(130, 117);
            this.download.Size = new System.Drawing.Size(102, 25);
            this.download.Text = "ダウンロード";
            this.download.Click += new EventHandler(this.download_Click);
            this.upload.Location = new System.Drawing.Point(238, 117);
            this.upload.Size = new System.Drawing.Size(102, 25);
            this.upload.Text = "アップロード";
            this.upload.Click += new EventHandler(this.upload_Click);
            this.ClientSize = new System.Drawing.Size(352, 154);
            this.Controls.AddRange(new Control[] { this.label1, this.userId, this.label2, this.password, this.status, this.setting, this.download, this.upload });
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Resources.LANG_MSG_ZALRITRA;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
