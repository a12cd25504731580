/*
 * Sets the UI thread's culture, then reads the command line: with the batch flag it updates the
 * registry without showing a window, otherwise it opens the key form. In batch mode the viewer
 * switch takes precedence over writing keys, and any failure is shown in an error message box
 * rather than rethrown.
 */
using CommandLine;
using System;
using System.Threading;
using System.Windows.Forms;
using ZalriTra.UranKey;

namespace UranLicense
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            var ri = UranUtil.GetUICulture();
            Thread.CurrentThread.CurrentUICulture = ri;

            // This serves as the fallback because the batch option is required. If it is omitted,
            // parsing fails, WithParsed never runs, and these defaults (BatchMode false) open the
            // form.
            Options options = new Options();

            Parser parser = new Parser();
            parser.ParseArguments<Options>(args).WithParsed(o => options = o);

            if (options.BatchMode)
            {
                BatchUpdate(options);
            }
            else
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new UranKeyForm());
            }
        }

        static void BatchUpdate(Options options)
        {
            try
            {
                // When the viewer switch is given, any license or protect key on the command line
                // is ignored.
                if (options.SwitchToViewr == true)
                {
                    RegistryUtil.SwitchToViewer();
                }
                else
                {
                    var LicenseKey = options.LicenseKey;
                    var ProtectKey = options.ProtectKey;
                    RegistryUtil.WriteUranKeys(LicenseKey, ProtectKey);
                }
            }
            catch (Exception ex)
            {
                var message = ZalriTra.UranKey.Properties.Resources.FailedToWriteToRegistry;
                // The privilege hint is added only for non-administrators, between the generic
                // text and the exception detail.
                if (!UacUtil.IsAdministrator())
                {
                    message = message + "\r\n\r\n" + ZalriTra.UranKey.Properties.Resources.NoAdministrativePrivileges;
                }
                message = message + "\r\n\r\n" + ex.Message;

                MessageBox.Show(message, ZalriTra.UranKey.Properties.Resources.KeyRegistrationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    class Options
    {
        [Option('B', "batch",
          Default = false, HelpText = "Batch Mode", Required = true)]
        public bool BatchMode { get; set; }

        [Option('L', "lk", HelpText = "License Key", Required = false)]
        public string LicenseKey { get; set; }

        [Option('P', "pk",
          HelpText = "Protect Key", Required = false)]
        public string ProtectKey { get; set; }

        [Option('V', "switch-to-viewer",
          HelpText = "Switch to Viewer mode", Required = false)]
        public bool SwitchToViewr { get; set; }
    }
}
