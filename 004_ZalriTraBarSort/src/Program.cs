using System;
using System.Linq;
using System.Windows.Forms;
using ZalriTra.KzdLib;

namespace ZalriTra.BarSort
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // With no arguments args[0] throws, and the message is shown by the catch below as a
            // system error. The group id stays empty when only the transport folder is given.
            try
            {
                //引数の取得
                string transportDir = args[0];
                string groupId = string.Empty;
                if (args.Count() > 1)
                {
                    groupId = args[1];
                }

                //表示スタイル
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                //カルチャーの設定
                System.Threading.Thread.CurrentThread.CurrentUICulture = ZalriTra.KzdLib.KzTools.UiCulture.GetUICulture();

                //フォームの表示
                Application.Run(new MainForm(transportDir, groupId));

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.LANG_MSGTITLE_SYSTEMERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
