/*
 * Sets the UI culture, then opens SetResouceForm on the folder given as the first command-line
 * argument. Any exception, including a missing argument, is shown in an error box instead of
 * ending the process unhandled.
 */
using System;
using System.Windows.Forms;
using ZalriTra.SupplyResourceAmount.Properties;

namespace ZalriTra.SupplyResouceAmount
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // カルチャ設定
            System.Threading.Thread.CurrentThread.CurrentUICulture = KzdLib.KzTools.UiCulture.GetUICulture();

            try
            {
                // args[0] throws IndexOutOfRangeException when no argument is given, and the catch
                // below reports it.
                string pathFolder = args[0];
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new SetResouceForm(pathFolder));
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Resources.LANG_MSG_SYSTEM_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
       }
    }
}
