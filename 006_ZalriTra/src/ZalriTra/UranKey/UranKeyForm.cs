using System;
using System.Windows.Forms;

namespace ZalriTra.UranKey
{
    public partial class UranKeyForm : Form
    {
        public UranKeyForm()
        {
            InitializeComponent();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                RegistryUtil.WriteUranKeys(textLicenseKey.Text, textProtectKey.Text);
                Close();
            }
            catch (Exception ex)
            {
                var message = Properties.Resources.FailedToWriteToRegistry;
                if (!UacUtil.IsAdministrator())
                {
                    message = message + "\r\n\r\n" + Properties.Resources.NoAdministrativePrivileges;
                }
                message = message + "\r\n\r\n" + ex.Message;
                MessageBox.Show(this, message, Properties.Resources.KeyRegistrationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
