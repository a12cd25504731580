/*
 * Runs an upload and tracks it in a progress window. When the form is shown it starts a background
 * worker, which asks the server whether the user is an administrator and compares the user id with
 * the download user. It then zips the transport folder, uploads the archive and polls the batch
 * status until the server reports completed or failed. The worker passes results back only through
 * the ResText, BatchStatus and ContinuousEditing fields and through ReportProgress text.
 * RunWorkerCompleted reads those fields to choose the final buttons. If the user then releases
 * exclusion successfully, the form closes and the FormClosed handler terminates the parent.
 */
using NLog;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ZalriTra.KzdLib.Services;
using ZalriTra.KzdLib;

namespace Zalritra.Planow
{
    public class UploadProcess : Form
    {
        private static Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Text shown when the worker ends; the worker sets it on every exit path, and
        /// RunWorkerCompleted overwrites it when the worker throws.
        /// </summary>
        private string ResText;

        /// <summary>
        /// ContinuousEditing flag from the latest status poll; it offers the release-exclusion
        /// button only when BatchStatus is also COMPLETED.
        /// </summary>
        private bool ContinuousEditing;

        private Option Option;

        /// <summary>
        /// Batch id returned by the upload, passed into every status poll.
        /// </summary>
        private int BatchId;
        
        /// <summary>
        /// Holds one of the WAITING..FAILED constants, or stays 0 when DoWork returns on an empty
        /// URL before assigning it. RunWorkerCompleted reads it after the worker ends.
        /// </summary>
        private int BatchStatus;
        
        /// <summary>
        /// Only the cancel button sets this; its current value is passed to each GetUploadStatus
        /// call.
        /// </summary>
        private bool IsCanceled;

        /// <summary>
        /// Only a successful exclusion release sets this, so closing through confirm or cancel
        /// leaves the parent running.
        /// </summary>
        private bool CloseParent;

        private IContainer components;
        private BackgroundWorker uploadBackground;
        private Button confirm;
        private RichTextBox message;
        private Button cancel;
        private Button releaseExclusion;

        /// <summary>
        /// Option is stored before the form is shown because DoWork reads Url, UserId,
        /// DownloadUserId and Transport from it.
        /// </summary>
        public UploadProcess(Option option)
        {
            Option = option;
            InitializeComponent();
        }
        // 1 = 待機中, 2 = 実行中, 3 = 完了, 4 = 失敗した
        public const int WAITING = 1;
        public const int EXECUTING = 2;
        public const int COMPLETED = 3;
        public const int FAILED = 4;

        #region Background Worker (アップロード処理実行)

        /// <summary>
        /// Runs on a worker thread, so it sets its own UI culture before any resource string is
        /// read. Every early return leaves a message in ResText for RunWorkerCompleted to display.
        /// </summary>
        private void uploadBackground_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = ZalriTra.KzdLib.KzTools.UiCulture.GetUICulture();
            Logger.Trace("option : " + Option);

            // URLが空の場合圧縮せずに終了する 
            if (Option.Url.Trim().Equals(""))
            {
                Logger.Info("url empty");
                ResText = Zalritra.Planow.Properties.Resources.LANG_MSG_NO_PLANOWDATA;
                return;
            }

            bool isUploadAdmin = false;
            BatchStatus = WAITING;

            //ユーザーが管理者かをチェック
            JObject response = PlanowUtils.IsAdministrator(Option.Url, Option);
            JToken responseFlg;
            // A response without an "admin" key is treated as a failure, and its "message" field
            // becomes the shown text.
            if (response.TryGetValue("admin", out responseFlg))
            {
                isUploadAdmin = responseFlg.Value<bool>();
            }
            else
            {
                ResText = response["message"].Value<string>();
                BatchStatus = FAILED;
                return;
            }

            // 個人設定と違うかどうかをチェック
            if (PlanowUtils.GetCryptString(Option.UserId, "UTF-8") != Option.DownloadUserId)
            {
                // ユーザーが権限があるかどうかをチェック
                if (!isUploadAdmin)
                {
                    Logger.Info("not equals download user.");
                    ResText = Zalritra.Planow.Properties.Resources.LANG_MSG_USER_MISSMATCH_NOUPLOAD;
                    BatchStatus = FAILED;
                    return;
                }

                // Only administrators reach this prompt; OK continues the upload under the
                // mismatched user, and any other answer stops with the cancel message.
                var result = MessageBox.Show(Zalritra.Planow.Properties.Resources.LANG_MSG_USER_MISSMATCH_CONTINUE, Zalritra.Planow.Properties.Resources.LANG_MSG_WARNING
                                            , MessageBoxButtons.OKCancel
                                            , MessageBoxIcon.Warning);
                if (result != DialogResult.OK)
                {
                    Logger.Info("not equals download user(cancel).");
                    ResText = Zalritra.Planow.Properties.Resources.LANG_MSG_UPLOAD_CANCELL;
                    BatchStatus = FAILED;
                    return;
                }
            }

            string uploadFilePath = Option.Transport + @"\upload.kzd";

            Logger.Info("Upload file path : " + uploadFilePath);

            // Progress percentage is always 0 here; the call only carries text, which
            // ProgressChanged copies into the message box.
            uploadBackground.ReportProgress(0, Zalritra.Planow.Properties.Resources.LANG_MSG_FILE_COMPRESSION);
            PlanowUtils.CompressionZip(Option.Transport, uploadFilePath);

            string url = Option.Url;
            try
            {
                uploadBackground.ReportProgress(0, Zalritra.Planow.Properties.Resources.LANG_MSG_UPPLOADING);
                // BatchStatus becomes EXECUTING and the local archive is deleted only after this
                // call returns. If the call throws, the catch block runs and the archive stays on
                // disk.
                UploadResult result = PlanowUtils.UploadKoutezu(uploadFilePath, url, Option);

                BatchStatus = EXECUTING;
                BatchId = result.batchId;
                System.IO.File.Delete(uploadFilePath);

                // When updatedFlg is false, the server's message is shown and polling is skipped.
                if (!result.updatedFlg)
                {
                    ResText = result.message;
                    BatchStatus = FAILED;
                    return;
                }
            }
            catch (Exception ex)
            {
                ResText = Zalritra.Planow.Properties.Resources.LANG_MSG_FAIL_CONNECT_SERVER;

                Logger.ErrorException("Connection Failed", ex);
                BatchStatus = FAILED;
                return;
            }


            //バッチ状態取得（バッチ実行完了ポーリング）
            while (true)
            {
                // Each pass overwrites ResText and ContinuousEditing, so the final screen shows
                // the last poll's values. The loop leaves only when the status is COMPLETED (3) or
                // FAILED (4); WAITING, EXECUTING or any other value keeps it polling.
                UploadStatus uploadStatus = PlanowUtils.GetUploadStatus(Option.Url, Option, BatchId, IsCanceled);
                ResText = uploadStatus.ProgressMessage;
                ContinuousEditing = uploadStatus.ContinuousEditing;

                uploadBackground.ReportProgress(0, ResText);

                //バッチ状態をセットする
                BatchStatus = uploadStatus.Status;

                if (uploadStatus.Status == COMPLETED || uploadStatus.Status == FAILED)
                {
                    break;
                }

                // PollingInterval is taken as seconds; for example, 5 sleeps 5000 ms and 0 polls
                // again at once.
                Thread.Sleep(uploadStatus.PollingInterval * 1000);
            }
        }

        /// <summary>
        /// Confirm stays hidden until the worker finishes, so it cannot close the form mid-upload.
        /// </summary>
        private void UploadProcess_Shown(object sender, System.EventArgs e)
        {
            confirm.Visible = false;
            uploadBackground.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends and does nothing if the form has already been
        /// disposed. An exception that escaped DoWork arrives in e.Error and is turned into the
        /// connection-failure message.
        /// </summary>
        private void uploadBackground_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }
            if (e.Error != null)
            {
                Logger.ErrorException("Upload Failed", e.Error);
                ResText = Zalritra.Planow.Properties.Resources.LANG_MSG_FAIL_CONNECT_SERVER;
                BatchStatus = FAILED;
            }
            // In the continuous-editing case, confirm keeps its designed position and
            // release-exclusion is shown. Otherwise confirm moves to (115, 86) and is relabelled.
            if (BatchStatus == COMPLETED && ContinuousEditing)
            {
                message.Text = ResText + Zalritra.Planow.Properties.Resources.LANG_MSG_CONTINUE_EDIT;
                Logger.Info(message.Text);

                confirm.Visible = true;
                cancel.Visible = false;
                releaseExclusion.Visible = true;
            }
            else
            {
                message.Text = ResText;
                confirm.Location = new System.Drawing.Point(115, 86);
                confirm.Text = Zalritra.Planow.Properties.Resources.LANG_MSG_CONFIRMATION;
                confirm.Visible = true;
                cancel.Visible = false;
            }
        }

        /// <summary>
        /// Only UserState is used; the percentage is ignored.
        /// </summary>
        private void uploadBackground_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }
            message.Text = (string)e.UserState;
        }
        #endregion

        #region private method
        private void confirm_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// IsCanceled is set before closing so that a poll still running reads it.
        /// </summary>
        private void cancel_Click(object sender, EventArgs e)
        {
            IsCanceled = true;
            Close();
        }

        /// <summary>
        /// An empty "message" in the response means success, which closes the form and marks the
        /// parent for termination. Any other message is shown as an error and the form stays open.
        /// </summary>
        private void releaseExclusion_Click(object sender, EventArgs e)
        {
            string result = "";

            var response = PlanowUtils.ReleaseExclusion(Option.Url, Option);
            result = response["message"].Value<string>();

            if (!string.IsNullOrEmpty(result))
            {
                MessageBox.Show(this, result, Zalritra.Planow.Properties.Resources.LANG_MSG_ERR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                CloseParent = true;
                Close();
            }
        }

        /// <summary>
        /// Hooked to FormClosed; it calls TerminateParentUran only after a successful exclusion
        /// release.
        /// </summary>
        private void CloseKouteizu(object sender, FormClosedEventArgs e)
        {
            if (CloseParent)
            {
                ProcessService.TerminateParentUran(false);
            }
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

        /// <summary>
        /// Control sizes, positions and texts come from the form's resources through
        /// ApplyResources. The three worker events plus Shown and FormClosed are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UploadProcess));
            this.uploadBackground = new BackgroundWorker();
            this.confirm = new Button();
            this.message = new RichTextBox();
            this.cancel = new Button();
            this.releaseExclusion = new Button();
            this.SuspendLayout();
            // 
            // uploadBackground
            // 
            this.uploadBackground.WorkerReportsProgress = true;
            this.uploadBackground.DoWork += new DoWorkEventHandler(this.uploadBackground_DoWork);
            this.uploadBackground.ProgressChanged += new ProgressChangedEventHandler(this.uploadBackground_ProgressChanged);
            this.uploadBackground.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.uploadBackground_RunWorkerCompleted);
            // 
            // confirm
            // 
            resources.ApplyResources(this.confirm, "confirm");
            this.confirm.Name = "confirm";
            this.confirm.UseVisualStyleBackColor = true;
            this.confirm.Click += new EventHandler(this.confirm_Click);
            // 
            // message
            // 
            this.message.BackColor = System.Drawing.SystemColors.MenuBar;
            this.message.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.message, "message");
            this.message.ForeColor = System.Drawing.SystemColors.InfoText;
            this.message.Name = "message";
            this.message.ReadOnly = true;
            // 
            // cancel
            // 
            resources.ApplyResources(this.cancel, "cancel");
            this.cancel.Name = "cancel";
            this.cancel.UseVisualStyleBackColor = true;
            this.cancel.Click += new EventHandler(this.cancel_Click);
            // 
            // releaseExclusion
            // 
            resources.ApplyResources(this.releaseExclusion, "releaseExclusion");
            this.releaseExclusion.Name = "releaseExclusion";
            this.releaseExclusion.UseVisualStyleBackColor = true;
            this.releaseExclusion.Click += new EventHandler(this.releaseExclusion_Click);
            // 
            // UploadProcess
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.releaseExclusion);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.message);
            this.Controls.Add(this.confirm);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadProcess";
            this.ShowIcon = false;
            this.FormClosed += new FormClosedEventHandler(this.CloseKouteizu);
            this.Shown += new EventHandler(this.UploadProcess_Shown);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
