/*
 * Registers a licence key and protect key pair in the registry. When OK is clicked with the
 * protect key box empty, RequestProtectKey fetches a key over HTTP from the configured key server
 * URL, with the licence key escaped into the query string. A server failure becomes a
 * ProtectKeyException whose message ends the click. Otherwise RegistryUtil.WriteUranKeys stores
 * both keys and the form closes. A write failure keeps the form open and shows a message that adds
 * a note when the process lacks administrator rights.
 */
using System;
using System.Net;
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
            // Without a typed protect key, the key server gives the one of the entered licence key.
            if (textProtectKey.Text == "")
            {
                try
                {
                    // The fetched key goes into the text box before the write, so a retry after a
                    // registry failure reuses it without asking the server again.
                    textProtectKey.Text = RequestProtectKey(textLicenseKey.Text);
                }
                catch (ProtectKeyException ex)
                {
                    MessageBox.Show(this, ex.ErrorMessage, Properties.Resources.KeyRegistrationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returning here keeps the dialog open and skips the registry write.
                    return;
                }
            }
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

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Asks the key server for the protect key; an error answer is thrown with its HTTP code,
        /// any other failure with its status.
        /// </summary>
        static string RequestProtectKey(string licenseKey)
        {
            using (var client = new WebClient())
            {
                try
                {
                    return client.DownloadString(Properties.Settings.Default.KeyServerUrl + "?licenseKey=" + Uri.EscapeDataString(licenseKey));
                }
                catch (WebException ex)
                {
                    var response = ex.Response as HttpWebResponse;
                    // The HTTP code is boxed as an int when the server answered; with no response,
                    // the WebExceptionStatus, such as a timeout, is passed instead.
                    throw new ProtectKeyException(response != null ? (object)(int)response.StatusCode : ex.Status, ex.Message);
                }
            }
        }
    }
}
