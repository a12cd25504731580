/*
 * Runs a caller-supplied DoWork handler on a BackgroundWorker behind a progress dialog with a
 * cancel button. The constructor wires that handler and stores its argument, and the work starts
 * only when the form is first shown. Progress reports move the bar and set the label text.
 * Completion records the result or the error and sets DialogResult to OK, Cancel or Abort, which
 * callers read along with Result and Error once the dialog closes. The BackgroundWorker property
 * exposes the worker so the handler's owner can report progress or check for cancellation.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ZalriTra.BarSort
{
    public partial class ProgressMessageDialog : Form
    {
        /// <summary>
        /// Held until the Shown event, when it is handed to RunWorkerAsync.
        /// </summary>
        private Object workerArgument;
        private Object result;
        private Exception error;

        public ProgressMessageDialog(string caption, DoWorkEventHandler doWork, object argument)
        {
            InitializeComponent();

            workerArgument = argument;

            //初期化
            Text = caption;
            // Replaces the borderless style set in InitializeComponent.
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            // Pressing Escape clicks the cancel button.
            CancelButton = cancelAsyncButton;
            messageLabel.Text = string.Empty;
            progressBar1.Minimum = 0;
            progressBar1.Maximum = 100;
            progressBar1.Value = 0;
            cancelAsyncButton.Text = Properties.Resources.LANG_BUTTON_CANCEL;
            cancelAsyncButton.Enabled = true;
            // Both flags are required, because ReportProgress and CancelAsync throw
            // InvalidOperationException when they are off.
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;

            //イベントハンドラ追加
            Shown += new EventHandler(ProgressMessageDialog_Shown);
            cancelAsyncButton.Click += new EventHandler(CancelAsyncButton_Click);
            backgroundWorker1.DoWork += doWork;
            backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorker1_ProgressChanged);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker1_RunWorkerCompleted);
        }

        /// <summary>
        /// バックグランド処理の戻り値（成功時）
        /// </summary>
        public object Result
        {
            get { return result; }
        }

        /// <summary>
        /// バックグランド処理の戻り値（失敗時）
        /// </summary>
        public System.Exception Error
        {
            get { return error; }
        }

        /// <summary>
        /// BackgroundWorker
        /// </summary>
        public BackgroundWorker BackgroundWorker
        {
            get { return backgroundWorker1; }
        }

        //フォーム表示時の初期処理
        public void ProgressMessageDialog_Shown(System.Object sender, EventArgs e)
        {
            // Starts the work once the form is on screen, so progress updates and the close on
            // completion act on a visible form.
            backgroundWorker1.RunWorkerAsync(workerArgument);
        }

        //キャンセルボタン押下時の処理
        private void CancelAsyncButton_Click(System.Object sender, EventArgs e)
        {
            // The button is disabled so only one cancellation request is made. The worker stops
            // only if the DoWork handler checks CancellationPending.
            cancelAsyncButton.Enabled = false;
            this.backgroundWorker1.CancelAsync();
        }

        //プログレスバー表示内容を更新し、実行時処理でユーザーが定義したUserStateの結果を表示
        private void BackgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Values outside 0–100 are clamped, since setting ProgressBar.Value out of range
            // throws. For example, 120 shows as 100 and -5 shows as 0.
            if (e.ProgressPercentage < this.progressBar1.Minimum)
            {
                this.progressBar1.Value = this.progressBar1.Minimum;
            }
            else if (this.progressBar1.Maximum < e.ProgressPercentage)
            {
                this.progressBar1.Value = this.progressBar1.Maximum;
            }
            else
            { 
                this.progressBar1.Value = e.ProgressPercentage;
            }

            // UserState must be a string or null, or this cast throws.
            this.messageLabel.Text = (string)e.UserState;
        }

        //バックグランド処理の完了
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The Close call at the end is reached only for cancel and success, because this
            // branch throws.
            if (e.Error != null)
            {
                //エラー発生
                this.error = e.Error;
                DialogResult = DialogResult.Abort;

                //上位クラスへ通知
                throw new Exception(Properties.Resources.LANG_MSG_ERROR + "\n\n" + e.Error.Message);
            }
            else if (e.Cancelled)
            {
                //ユーザによるキャンセル
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                //正常終了
                this.result = e.Result;
                DialogResult = DialogResult.OK;
            }

            this.Close();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
