/*
 * Shows a version and license dialog: the assembly's name and version, a PC ID, and which license
 * features are enabled. A button launches the key-management program from the startup folder. On
 * load the version label is filled, DrawLicenseInformation refreshes the license display and a
 * sound plays. The same refresh runs again after the key program closes, so newly entered keys
 * show up without reopening the dialog.
 */
namespace ZalriTra.Kamui.Valvalia
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Media;
    using System.Reflection;
    using System.Windows.Forms;
    using ZalriTra.Kamui.License;
    using ZalriTra.Kamui.Valvalia.Properties;

    public class HelpDialog : Form
    {
#region フィールド
        /// <summary>
        /// ライセンス
        /// </summary>
        private KamuiLicense License;
        private IContainer components;
        private Label labelVersion;
        private Button buttonOK;
        private Label labelCopyright;
        private Label labelPCID;
        private TextBox textBoxPCID;
        private Button buttonKeyInput;
        private CheckBox checkBoxBasic;
        private CheckBox checkBoxSkills;
        private CheckBox checkBoxWorkContents;
        private Label labelLicense;
        private CheckBox checkBoxSoftLogic;
        private CheckBox checkBoxSplit;
        private CheckBox checkBoxSimulation;
        private PictureBox pictureBoxLogo;
        #endregion フィールド

#region コンストラクタ
        /// <summary>
        /// Creates and initializes its own license with both flags false; the load handler
        /// re-initializes it with both flags true.
        /// </summary>
        public HelpDialog()
        {
            this.InitializeComponent();
            this.License = new KamuiLicense();
            this.License.Initialize(false,false);
        }

        /// <summary>
        /// Keeps the caller's license object without initializing it here, so the caller's object
        /// is the one re-initialized and stamped by DrawLicenseInformation.
        /// </summary>
        public HelpDialog(ZalriTra.Kamui.License.KamuiLicense license)
        {
            this.InitializeComponent();
            this.License = license;
        }
#endregion コンストラクタ

#region メソッド
        /// <summary>
        /// All checkboxes have AutoCheck off, so clicking them never changes the displayed license
        /// state.
        /// </summary>
        private void DrawLicenseInformation()
        {
            this.License.Initialize(true,true);
            // ライセンスを受け取った場合はダイアログが表示された
            // という事実自体に意味を持たせたかったので、
            // ライセンスを渡された場合は明示的に最終起動日を記録する
            this.License.UpdateLastInvocation();
            this.textBoxPCID.Text = this.License.GetPCID();
            this.checkBoxBasic.Checked = this.License.HasValidLicense();
            this.checkBoxSkills.Checked = this.License.IsSkillsScheduleLicensed();
            this.checkBoxWorkContents.Checked = this.License.IsWorkContentsScheduleLicensed();
            // 以下、表示上おしかのライセンスだが拡張機能。
            this.checkBoxSoftLogic.Visible = this.checkBoxSoftLogic.Checked = this.License.IsSoftLogicLicensed();
            this.checkBoxSplit.Visible = this.checkBoxSplit.Checked = this.License.IsSplitLicensed() ;
            this.checkBoxSimulation.Visible = this.checkBoxSimulation.Checked = this.License.IsSimulationLicensed();
        }

        private void HelpDialog_Load(object sender, EventArgs e)
        {
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            // Produces the assembly name, a space, then its full version.
            this.labelVersion.Text = name.Name + " " + name.Version.ToString();
            this.DrawLicenseInformation();
            SoundPlayer sp = new SoundPlayer(Resources.sen_ka_katana_kosure01);
            sp.Play();
        }

        private void buttonKeyInput_Click(object sender, EventArgs e)
        {           
            string file = Application.StartupPath + "\\ZalriTra.Kamui.Valvalia.KeyInput.exe";
            if (!File.Exists(file))
            {
                MessageBox.Show(file + "が見つかりません" + "\r\n", "ファイル不在エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
            ProcessStartInfo si = new ProcessStartInfo
            {
                UseShellExecute = true,
                FileName = file,
                Arguments = "",
                ErrorDialog = true,
                ErrorDialogParentHandle = this.Handle
            };

            try
            {
                // WaitForExit blocks the dialog until the key program closes, so the refresh below
                // reads any keys it saved.
                using (Process p = Process.Start(si))
                {
                    p.WaitForExit();
                }
            }
            catch (Win32Exception)
            {
                MessageBox.Show(file + "が実行できません" + "\r\n", "ファイル実行エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            this.DrawLicenseInformation();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// buttonOK returns Cancel and is also the CancelButton, so Esc closes the dialog too; with
        /// ControlBox off, the title bar has no close button.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelVersion = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.labelPCID = new System.Windows.Forms.Label();
            this.textBoxPCID = new System.Windows.Forms.TextBox();
            this.buttonKeyInput = new System.Windows.Forms.Button();
            this.checkBoxBasic = new System.Windows.Forms.CheckBox();
            this.checkBoxSkills = new System.Windows.Forms.CheckBox();
            this.checkBoxWorkContents = new System.Windows.Forms.CheckBox();
            this.labelLicense = new System.Windows.Forms.Label();
            this.checkBoxSoftLogic = new System.Windows.Forms.CheckBox();
            this.checkBoxSplit = new System.Windows.Forms.CheckBox();
            this.checkBoxSimulation = new System.Windows.Forms.CheckBox();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelVersion.Location = new System.Drawing.Point(296, 43);
            this.labelVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(248, 20);
            this.labelVersion.TabIndex = 0;
            this.labelVersion.Text = "ZalriTra.Kamui.ValvaliaX.X.X.X";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonOK.Location = new System.Drawing.Point(418, 250);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(115, 30);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // labelCopyright
            // 
            this.labelCopyright.AutoSize = true;
            this.labelCopyright.Location = new System.Drawing.Point(117, 104);
            this.labelCopyright.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(344, 15);
            this.labelCopyright.TabIndex = 2;
            this.labelCopyright.Text = "Copyright (c) Sample Works All Rights Reserved";
            // 
            // labelPCID
            // 
            this.labelPCID.AutoSize = true;
            this.labelPCID.Location = new System.Drawing.Point(16, 138);
            this.labelPCID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPCID.Name = "labelPCID";
            this.labelPCID.Size = new System.Drawing.Size(43, 15);
            this.labelPCID.TabIndex = 0;
            this.labelPCID.Text = "PCID:";
            // 
            // textBoxPCID
            // 
            this.textBoxPCID.Location = new System.Drawing.Point(120, 134);
            this.textBoxPCID.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxPCID.Name = "textBoxPCID";
            this.textBoxPCID.ReadOnly = true;
            this.textBoxPCID.Size = new System.Drawing.Size(319, 22);
            this.textBoxPCID.TabIndex = 0;
            // 
            // buttonKeyInput
            // 
            this.buttonKeyInput.Location = new System.Drawing.Point(19, 250);
            this.buttonKeyInput.Margin = new System.Windows.Forms.Padding(4);
            this.buttonKeyInput.Name = "buttonKeyInput";
            this.buttonKeyInput.Size = new System.Drawing.Size(131, 30);
            this.buttonKeyInput.TabIndex = 1;
            this.buttonKeyInput.Text = "キー管理";
            this.buttonKeyInput.UseVisualStyleBackColor = true;
            this.buttonKeyInput.Click += new System.EventHandler(this.buttonKeyInput_Click);
            // 
            // checkBoxBasic
            // 
            this.checkBoxBasic.AutoCheck = false;
            this.checkBoxBasic.AutoSize = true;
            this.checkBoxBasic.Location = new System.Drawing.Point(163, 165);
            this.checkBoxBasic.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxBasic.Name = "checkBoxBasic";
            this.checkBoxBasic.Size = new System.Drawing.Size(59, 19);
            this.checkBoxBasic.TabIndex = 0;
            this.checkBoxBasic.TabStop = false;
            this.checkBoxBasic.Text = "基本";
            this.checkBoxBasic.UseVisualStyleBackColor = true;
            // 
            // checkBoxSkills
            // 
            this.checkBoxSkills.AutoCheck = false;
            this.checkBoxSkills.AutoSize = true;
            this.checkBoxSkills.Location = new System.Drawing.Point(163, 193);
            this.checkBoxSkills.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxSkills.Name = "checkBoxSkills";
            this.checkBoxSkills.Size = new System.Drawing.Size(76, 19);
            this.checkBoxSkills.TabIndex = 0;
            this.checkBoxSkills.TabStop = false;
            this.checkBoxSkills.Text = "スキルズ";
            this.checkBoxSkills.UseVisualStyleBackColor = true;
            // 
            // checkBoxWorkContents
            // 
            this.checkBoxWorkContents.AutoCheck = false;
            this.checkBoxWorkContents.AutoSize = true;
            this.checkBoxWorkContents.Location = new System.Drawing.Point(163, 220);
            this.checkBoxWorkContents.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxWorkContents.Name = "checkBoxWorkContents";
            this.checkBoxWorkContents.Size = new System.Drawing.Size(116, 19);
            this.checkBoxWorkContents.TabIndex = 0;
            this.checkBoxWorkContents.TabStop = false;
            this.checkBoxWorkContents.Text = "ワークコンテンツ";
            this.checkBoxWorkContents.UseVisualStyleBackColor = true;
            // 
            // labelLicense
            // 
            this.labelLicense.AutoSize = true;
            this.labelLicense.Location = new System.Drawing.Point(16, 194);
            this.labelLicense.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelLicense.Name = "labelLicense";
            this.labelLicense.Size = new System.Drawing.Size(125, 15);
            this.labelLicense.TabIndex = 3;
            this.labelLicense.Text = "使用可能ライセンス:";
            // 
            // checkBoxSoftLogic
            // 
            this.checkBoxSoftLogic.AutoCheck = false;
            this.checkBoxSoftLogic.AutoSize = true;
            this.checkBoxSoftLogic.Location = new System.Drawing.Point(305, 165);
            this.checkBoxSoftLogic.Name = "checkBoxSoftLogic";
            this.checkBoxSoftLogic.Size = new System.Drawing.Size(103, 19);
            this.checkBoxSoftLogic.TabIndex = 0;
            this.checkBoxSoftLogic.TabStop = false;
            this.checkBoxSoftLogic.Text = "ソフトロジック";
            this.checkBoxSoftLogic.UseVisualStyleBackColor = true;
            this.checkBoxSoftLogic.Visible = false;
            // 
            // checkBoxSplit
            // 
            this.checkBoxSplit.AutoCheck = false;
            this.checkBoxSplit.AutoSize = true;
            this.checkBoxSplit.Location = new System.Drawing.Point(305, 193);
            this.checkBoxSplit.Name = "checkBoxSplit";
            this.checkBoxSplit.Size = new System.Drawing.Size(80, 19);
            this.checkBoxSplit.TabIndex = 4;
            this.checkBoxSplit.TabStop = false;
            this.checkBoxSplit.Text = "スプリット";
            this.checkBoxSplit.UseVisualStyleBackColor = true;
            this.checkBoxSplit.Visible = false;
            // 
            // checkBoxSimulation
            // 
            this.checkBoxSimulation.AutoCheck = false;
            this.checkBoxSimulation.AutoSize = true;
            this.checkBoxSimulation.Location = new System.Drawing.Point(305, 220);
            this.checkBoxSimulation.Name = "checkBoxSimulation";
            this.checkBoxSimulation.Size = new System.Drawing.Size(114, 19);
            this.checkBoxSimulation.TabIndex = 5;
            this.checkBoxSimulation.TabStop = false;
            this.checkBoxSimulation.Text = "シミュレーション";
            this.checkBoxSimulation.UseVisualStyleBackColor = true;
            this.checkBoxSimulation.Visible = false;
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Image = Resources.Valvalia;
            this.pictureBoxLogo.Location = new System.Drawing.Point(19, 12);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(270, 80);
            this.pictureBoxLogo.TabIndex = 6;
            this.pictureBoxLogo.TabStop = false;
            // 
            // HelpDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(582, 293);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBoxLogo);
            this.Controls.Add(this.checkBoxSimulation);
            this.Controls.Add(this.checkBoxSplit);
            this.Controls.Add(this.checkBoxSoftLogic);
            this.Controls.Add(this.labelLicense);
            this.Controls.Add(this.checkBoxWorkContents);
            this.Controls.Add(this.checkBoxSkills);
            this.Controls.Add(this.checkBoxBasic);
            this.Controls.Add(this.buttonKeyInput);
            this.Controls.Add(this.textBoxPCID);
            this.Controls.Add(this.labelPCID);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelVersion);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "HelpDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "バージョン情報";
            this.Load += new System.EventHandler(this.HelpDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
#endregion メソッド
    }
}
