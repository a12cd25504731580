using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalriTra.Kamui.Valvalia
{
    public class DummyDialog : Form
    {
        private Action Action { get; }

        public DummyDialog(Action action)
        {
            InitializeComponent();
            Action = action;
        }

        private void DummyDialog_Load(object sender, EventArgs e)
        {
            Action.Invoke();
            Close();
        }

        private void DummyDialog_SizeChanged(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DummyDialog));
            SuspendLayout();
            // 
            // DummyDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(282, 253);
            ControlBox = false;
            Enabled = false;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "DummyDialog";
            ShowInTaskbar = false;
            Text = "サンプルソフト オシカオラーリオ";
            WindowState = FormWindowState.Minimized;
            Load += DummyDialog_Load;
            SizeChanged += DummyDialog_SizeChanged;
            ResumeLayout(false);
        }

        #endregion
    }
}
