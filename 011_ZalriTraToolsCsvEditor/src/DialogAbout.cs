using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace ZalriTra.ToolsCsvEditor
{
    public class DialogAbout : Form
    {
        private System.ComponentModel.IContainer components;
        private Button ButtonOK;
        private Label LabelAppName;
        private Label LabelAppVersion;
        private Label LabelAppCopyright;
        private Label LabelDetailLabel;
        private PictureBox PictureIcon;
        private TextBox TextApplicationDetailsInfo;

        public DialogAbout()
        {
            InitializeComponent();
        }

        private void LoadDialogAbout(object sender, EventArgs e)
        {
            var myAssemblyInfo = System.Reflection.Assembly.GetEntryAssembly();
            LabelAppName.Text = Properties.Resources.LANG_TITLE;
            LabelAppVersion.Text = "Version " + System.Windows.Forms.Application.ProductVersion;

            object[] attributes = myAssemblyInfo.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            if (attributes.Length > 0)
            {
                LabelAppCopyright.Text = ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }

            TextApplicationDetailsInfo.Text = GetLicenseInformation();

            Icon wIcon;
            Shell32.SHFILEINFO sfi = new Shell32.SHFILEINFO();
            IntPtr found;
            try
            {
                found = Shell32.SHGetFileInfo(myAssemblyInfo.Location, 0, ref sfi,
                    (uint)Marshal.SizeOf(sfi), Shell32.SHGFI_ICON);
            }
            catch (DllNotFoundException)
            {
                // shell32.dll exists only on Windows (not under Mono): take the generic icon below.
                found = IntPtr.Zero;
            }
            // A zero return means no file info was found, so sfi.hIcon is not read.
            if (found != IntPtr.Zero)
            {
                wIcon = Icon.FromHandle(sfi.hIcon);
            }
            else
            {
                wIcon = SystemIcons.Application;
            }
            PictureIcon.Image = wIcon.ToBitmap();
        }

        /// <summary>
        /// Returns an empty string when the key is missing; a missing value shows as empty text
        /// after its label, since Format prints null as empty.
        /// </summary>
        private string GetLicenseInformation()
        {
            RegistryKey Reg = Registry.LocalMachine.OpenSubKey(@"Software\ZalriTra\Kouteizu\Uran11", false);
            if (null == Reg)
            {
                return "";
            }
            return string.Format(ZalriTra.ToolsCsvEditor.Properties.Resources.LANG_MSG_LICENSE +" {0}\r\n" + ZalriTra.ToolsCsvEditor.Properties.Resources.LANG_MSG_PROTECT +" {1}\r\n",
                Reg.GetValue("LicenseKey"),
                Reg.GetValue("Password"));
        }

        private void DialogAbout_Activated(object sender, EventArgs e)
        {
            // Focus returns to OK on each activation, including when switching back from another
            // window.
            ButtonOK.Focus();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogAbout));
            this.ButtonOK = new Button();
            this.LabelAppName = new Label();
            this.LabelAppVersion = new Label();
            this.LabelAppCopyright = new Label();
            this.LabelDetailLabel = new Label();
            this.PictureIcon = new PictureBox();
            this.TextApplicationDetailsInfo = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.PictureIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.ButtonOK, "ButtonOK");
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            // 
            // LabelAppName
            // 
            resources.ApplyResources(this.LabelAppName, "LabelAppName");
            this.LabelAppName.Name = "LabelAppName";
            // 
            // LabelAppVersion
            // 
            resources.ApplyResources(this.LabelAppVersion, "LabelAppVersion");
            this.LabelAppVersion.Name = "LabelAppVersion";
            // 
            // LabelAppCopyright
            // 
            resources.ApplyResources(this.LabelAppCopyright, "LabelAppCopyright");
            this.LabelAppCopyright.Name = "LabelAppCopyright";
            // 
            // LabelDetailLabel
            // 
            resources.ApplyResources(this.LabelDetailLabel, "LabelDetailLabel");
            this.LabelDetailLabel.Name = "LabelDetailLabel";
            // 
            // PictureIcon
            // 
            resources.ApplyResources(this.PictureIcon, "PictureIcon");
            this.PictureIcon.Name = "PictureIcon";
            this.PictureIcon.TabStop = false;
            // 
            // TextApplicationDetailsInfo
            // 
            resources.ApplyResources(this.TextApplicationDetailsInfo, "TextApplicationDetailsInfo");
            this.TextApplicationDetailsInfo.Name = "TextApplicationDetailsInfo";
            this.TextApplicationDetailsInfo.ReadOnly = true;
            // 
            // DialogAbout
            // 
            this.AcceptButton = this.ButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.TextApplicationDetailsInfo);
            this.Controls.Add(this.PictureIcon);
            this.Controls.Add(this.LabelDetailLabel);
            this.Controls.Add(this.LabelAppCopyright);
            this.Controls.Add(this.LabelAppVersion);
            this.Controls.Add(this.LabelAppName);
            this.Controls.Add(this.ButtonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogAbout";
            this.ShowInTaskbar = false;
            this.Activated += new EventHandler(this.DialogAbout_Activated);
            this.Load += new EventHandler(this.LoadDialogAbout);
            ((System.ComponentModel.ISupportInitialize)(this.PictureIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
