using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZalriTra.Kamui.Valvalia.Simulator;

namespace ZalriTra.Kamui.Valvalia
{
    public class GroupCheckerDialog : Form
    {
        internal ValvaliaNetwork NetWork { get; }
        internal PlanChecker CloneChecker { get; private set; }

        internal GroupCheckerDialog(ValvaliaNetwork netWork)
        {
            InitializeComponent();
            NetWork = netWork;
        }

        private void GroupCheckerDialog_Load(object sender, EventArgs e)
        {
            var network = NetWork.Clone();
            network.Run(network.CreateSayaka(false), null);
            CloneChecker = new PlanChecker(network, false, true);

            textBoxEarliestShortest.Text = FormUtility.TimeSpanString(CloneChecker.ShortestEarliest, 1);
            textBoxEarliestLongest.Text = FormUtility.TimeSpanString(CloneChecker.LongestEarliest, 1);
            textBoxEarliestAverage.Text = FormUtility.TimeSpanString(CloneChecker.AverageEarliest, 1);
            textBoxEarliestMode.Text = FormUtility.TimeSpanString(CloneChecker.ModeEarliest, 1);

            textBoxScheduledShortest.Text = FormUtility.TimeSpanString(CloneChecker.ShortestScheduled, 1);
            textBoxScheduledLongest.Text = FormUtility.TimeSpanString(CloneChecker.LongestScheduled, 1);
            textBoxScheduledAverage.Text = FormUtility.TimeSpanString(CloneChecker.AverageScheduled, 1);
            textBoxScheduledMode.Text = FormUtility.TimeSpanString(CloneChecker.ModeScheduled, 1);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (checkBoxSaveGroupNodes.Checked &&
                MessageBox.Show("グループ備考２,３は上書きされますがよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                checkBoxSaveGroupNodes.Checked = false;
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GroupCheckerDialog));
            groupBoxGroupEarliest = new GroupBox();
            textBoxEarliestMode = new TextBox();
            textBoxEarliestAverage = new TextBox();
            textBoxEarliestLongest = new TextBox();
            textBoxEarliestShortest = new TextBox();
            labelEarliestMode = new Label();
            labelEarliestAverage = new Label();
            labelEarliestLongest = new Label();
            labelEarliestShortest = new Label();
            groupBoxGroupScheduled = new GroupBox();
            textBoxScheduledMode = new TextBox();
            textBoxScheduledAverage = new TextBox();
            textBoxScheduledLongest = new TextBox();
            textBoxScheduledShortest = new TextBox();
            labelScheduledMode = new Label();
            labelScheduledAverage = new Label();
            labelScheduledLongest = new Label();
            labelScheduledShortest = new Label();
            checkBoxSaveGroupNodes = new CheckBox();
            buttonOK = new Button();
            groupBoxGroupEarliest.SuspendLayout();
            groupBoxGroupScheduled.SuspendLayout();
            SuspendLayout();
            // 
            // groupBoxGroupEarliest
            // 
            groupBoxGroupEarliest.Controls.Add(textBoxEarliestMode);
            groupBoxGroupEarliest.Controls.Add(textBoxEarliestAverage);
            groupBoxGroupEarliest.Controls.Add(textBoxEarliestLongest);
            groupBoxGroupEarliest.Controls.Add(textBoxEarliestShortest);
            groupBoxGroupEarliest.Controls.Add(labelEarliestMode);
            groupBoxGroupEarliest.Controls.Add(labelEarliestAverage);
            groupBoxGroupEarliest.Controls.Add(labelEarliestLongest);
            groupBoxGroupEarliest.Controls.Add(labelEarliestShortest);
            groupBoxGroupEarliest.Location = new System.Drawing.Point(12, 12);
            groupBoxGroupEarliest.Name = "groupBoxGroupEarliest";
            groupBoxGroupEarliest.Size = new System.Drawing.Size(332, 84);
            groupBoxGroupEarliest.TabIndex = 24;
            groupBoxGroupEarliest.TabStop = false;
            groupBoxGroupEarliest.Text = "オーダグループ最早サマリ";
            // 
            // textBoxEarliestMode
            // 
            textBoxEarliestMode.Location = new System.Drawing.Point(215, 50);
            textBoxEarliestMode.Name = "textBoxEarliestMode";
            textBoxEarliestMode.ReadOnly = true;
            textBoxEarliestMode.Size = new System.Drawing.Size(100, 22);
            textBoxEarliestMode.TabIndex = 0;
            textBoxEarliestMode.TabStop = false;
            textBoxEarliestMode.TextAlign = HorizontalAlignment.Right;
            // 
            // textBoxEarliestAverage
            // 
            textBoxEarliestAverage.Location = new System.Drawing.Point(49, 50);
            textBoxEarliestAverage.Name = "textBoxEarliestAverage";
            textBoxEarliestAverage.ReadOnly = true;
            textBoxEarliestAverage.Size = new System.Drawing.Size(100, 22);
            textBoxEarliestAverage.TabIndex = 0;
            textBoxEarliestAverage.TabStop = false;
            textBoxEarliestAverage.TextAlign = HorizontalAlignment.Right;
            // 
            // textBoxEarliestLongest
            // 
            textBoxEarliestLongest.Location = new System.Drawing.Point(215, 21);
            textBoxEarliestLongest.Name = "textBoxEarliestLongest";
            textBoxEarliestLongest.ReadOnly = true;
            textBoxEarliestLongest.Size = new System.Drawing.Size(100, 22);
            textBoxEarliestLongest.TabIndex = 0;
            textBoxEarliestLongest.TabStop = false;
            textBoxEarliestLongest.TextAlign = HorizontalAlignment.Right;
            // 
            // textBoxEarliestShortest
            // 
            textBoxEarliestShortest.Location = new System.Drawing.Point(49, 21);
            textBoxEarliestShortest.Name = "textBoxEarliestShortest";
            textBoxEarliestShortest.ReadOnly = true;
            textBoxEarliestShortest.Size = new System.Drawing.Size(100, 22);
            textBoxEarliestShortest.TabIndex = 0;
            textBoxEarliestShortest.TabStop = false;
            textBoxEarliestShortest.TextAlign = HorizontalAlignment.Right;
            // 
            // labelEarliestMode
            // 
            labelEarliestMode.AutoSize = true;
            labelEarliestMode.Location = new System.Drawing.Point(170, 53);
            labelEarliestMode.Name = "labelEarliestMode";
            labelEarliestMode.Size = new System.Drawing.Size(37, 15);
            labelEarliestMode.TabIndex = 0;
            labelEarliestMode.Text = "最頻";
            // 
            // labelEarliestAverage
            // 
            labelEarliestAverage.AutoSize = true;
            labelEarliestAverage.Location = new System.Drawing.Point(6, 53);
            labelEarliestAverage.Name = "labelEarliestAverage";
            labelEarliestAverage.Size = new System.Drawing.Size(37, 15);
            labelEarliestAverage.TabIndex = 0;
            labelEarliestAverage.Text = "平均";
            // 
            // labelEarliestLongest
            // 
            labelEarliestLongest.AutoSize = true;
            labelEarliestLongest.Location = new System.Drawing.Point(170, 24);
            labelEarliestLongest.Name = "labelEarliestLongest";
            labelEarliestLongest.Size = new System.Drawing.Size(37, 15);
            labelEarliestLongest.TabIndex = 0;
            labelEarliestLongest.Text = "最長";
            // 
            // labelEarliestShortest
            // 
            labelEarliestShortest.AutoSize = true;
            labelEarliestShortest.Location = new System.Drawing.Point(6, 24);
            labelEarliestShortest.Name = "labelEarliestShortest";
            labelEarliestShortest.Size = new System.Drawing.Size(37, 15);
            labelEarliestShortest.TabIndex = 0;
            labelEarliestShortest.Text = "最短";
            // 
            // groupBoxGroupScheduled
            // 
            groupBoxGroupScheduled.Controls.Add(textBoxScheduledMode);
            groupBoxGroupScheduled.Controls.Add(textBoxScheduledAverage);
            groupBoxGroupScheduled.Controls.Add(textBoxScheduledLongest);
            groupBoxGroupScheduled.Controls.Add(textBoxScheduledShortest);
            groupBoxGroupScheduled.Controls.Add(labelScheduledMode);
            groupBoxGroupScheduled.Controls.Add(labelScheduledAverage);
            groupBoxGroupScheduled.Controls.Add(labelScheduledLongest);
            groupBoxGroupScheduled.Controls.Add(labelScheduledShortest);
            groupBoxGroupScheduled.Location = new System.Drawing.Point(12, 102);
            groupBoxGroupScheduled.Name = "groupBoxGroupScheduled";
            groupBoxGroupScheduled.Size = new System.Drawing.Size(332, 84);
            groupBoxGroupScheduled.TabIndex = 25;
            groupBoxGroupScheduled.TabStop = false;
            groupBoxGroupScheduled.Text = "オーダグループ平準化サマリ";
            // 
            // textBoxScheduledMode
            // 
            textBoxScheduledMode.Location = new System.Drawing.Point(215, 50);
            textBoxScheduledMode.Name = "textBoxScheduledMode";
            textBoxScheduledMode.ReadOnly = true;
            textBoxScheduledMode.Size = new System.Drawing.Size(100, 22);
            textBoxScheduledMode.TabIndex = 0;
            textBoxScheduledMode.TabStop = false;
            textBoxScheduledMode.TextAlign = HorizontalAlignment.Right;
            // 
            // textBoxScheduledAverage
            // 
            textBoxScheduledAverage.Location = new System.Drawing.Point(49, 50);
            textBoxScheduledAverage.Name = "textBoxScheduledAverage";
            textBoxScheduledAverage.ReadOnly = true;
            textBoxScheduledAverage.Size = new System.Drawing.Size(100, 22);
            textBoxScheduledAverage.TabIndex = 0;
            textBoxScheduledAverage.TabStop = false;
            textBoxScheduledAverage.TextAlign = HorizontalAlignment.Right;
            // 
            // textBoxScheduledLongest
            // 
            textBoxScheduledLongest.Location = new System.Drawing.Point(215, 21);
            textBoxScheduledLongest.Name = "textBoxScheduledLongest";
            textBoxScheduledLongest.ReadOnly = true;
            textBoxScheduledLongest.Size = new System.Drawing.Size(100, 22);
            textBoxScheduledLongest.TabIndex = 0;
            textBoxScheduledLongest.TabStop = false;
            textBoxScheduledLongest.TextAlign = HorizontalAlignment.Right;
            // 
            // textBoxScheduledShortest
            // 
            textBoxScheduledShortest.Location = new System.Drawing.Point(49, 21);
            textBoxScheduledShortest.Name = "textBoxScheduledShortest";
            textBoxScheduledShortest.ReadOnly = true;
            textBoxScheduledShortest.Size = new System.Drawing.Size(100, 22);
            textBoxScheduledShortest.TabIndex = 0;
            textBoxScheduledShortest.TabStop = false;
            textBoxScheduledShortest.TextAlign = HorizontalAlignment.Right;
            // 
            // labelScheduledMode
            // 
            labelScheduledMode.AutoSize = true;
            labelScheduledMode.Location = new System.Drawing.Point(170, 53);
            labelScheduledMode.Name = "labelScheduledMode";
            labelScheduledMode.Size = new System.Drawing.Size(37, 15);
            labelScheduledMode.TabIndex = 0;
            labelScheduledMode.Text = "最頻";
            // 
            // labelScheduledAverage
            // 
            labelScheduledAverage.AutoSize = true;
            labelScheduledAverage.Location = new System.Drawing.Point(6, 53);
            labelScheduledAverage.Name = "labelScheduledAverage";
            labelScheduledAverage.Size = new System.Drawing.Size(37, 15);
            labelScheduledAverage.TabIndex = 0;
            labelScheduledAverage.Text = "平均";
            // 
            // labelScheduledLongest
            // 
            labelScheduledLongest.AutoSize = true;
            labelScheduledLongest.Location = new System.Drawing.Point(170, 24);
            labelScheduledLongest.Name = "labelScheduledLongest";
            labelScheduledLongest.Size = new System.Drawing.Size(37, 15);
            labelScheduledLongest.TabIndex = 0;
            labelScheduledLongest.Text = "最長";
            // 
            // labelScheduledShortest
            // 
            labelScheduledShortest.AutoSize = true;
            labelScheduledShortest.Location = new System.Drawing.Point(6, 24);
            labelScheduledShortest.Name = "labelScheduledShortest";
            labelScheduledShortest.Size = new System.Drawing.Size(37, 15);
            labelScheduledShortest.TabIndex = 0;
            labelScheduledShortest.Text = "最短";
            // 
            // checkBoxSaveGroupNodes
            // 
            checkBoxSaveGroupNodes.AutoSize = true;
            checkBoxSaveGroupNodes.Location = new System.Drawing.Point(21, 213);
            checkBoxSaveGroupNodes.Name = "checkBoxSaveGroupNodes";
            checkBoxSaveGroupNodes.Size = new System.Drawing.Size(136, 19);
            checkBoxSaveGroupNodes.TabIndex = 1;
            checkBoxSaveGroupNodes.Text = "グループ備考書込";
            checkBoxSaveGroupNodes.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            buttonOK.Location = new System.Drawing.Point(252, 208);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(75, 26);
            buttonOK.TabIndex = 0;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // GroupCheckerDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(363, 253);
            Controls.Add(buttonOK);
            Controls.Add(checkBoxSaveGroupNodes);
            Controls.Add(groupBoxGroupScheduled);
            Controls.Add(groupBoxGroupEarliest);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "GroupCheckerDialog";
            Text = "オーダグループ統計情報";
            Load += GroupCheckerDialog_Load;
            groupBoxGroupEarliest.ResumeLayout(false);
            groupBoxGroupEarliest.PerformLayout();
            groupBoxGroupScheduled.ResumeLayout(false);
            groupBoxGroupScheduled.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private GroupBox groupBoxGroupEarliest;
        private TextBox textBoxEarliestMode;
        private TextBox textBoxEarliestAverage;
        private TextBox textBoxEarliestLongest;
        private TextBox textBoxEarliestShortest;
        private Label labelEarliestMode;
        private Label labelEarliestAverage;
        private Label labelEarliestLongest;
        private Label labelEarliestShortest;
        private GroupBox groupBoxGroupScheduled;
        private TextBox textBoxScheduledMode;
        private TextBox textBoxScheduledAverage;
        private TextBox textBoxScheduledLongest;
        private TextBox textBoxScheduledShortest;
        private Label labelScheduledMode;
        private Label labelScheduledAverage;
        private Label labelScheduledLongest;
        private Label labelScheduledShortest;
        private CheckBox checkBoxSaveGroupNodes;
        private Button buttonOK;
    }
}
