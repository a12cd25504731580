/*
 * Sets the UI culture and installs two handlers that log an unhandled exception and show its
 * message in a dialog, then runs LoginForm. With CatchException mode, UI-thread exceptions go to
 * ThreadException and the application keeps running. Exceptions on other threads reach the
 * AppDomain handler, after which the process still ends.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using NLog;
using ZalriTra.KzdLib.KzTools;
using Zalritra.Planow.Properties;


namespace Zalritra.Planow
{
    static class Program
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Thread.CurrentThread.CurrentUICulture = UiCulture.GetUICulture();
            Application.EnableVisualStyles();
            // SetCompatibleTextRenderingDefault must run before the first window is created, so it
            // stays ahead of Application.Run.
            Application.SetCompatibleTextRenderingDefault(false);

            // UIスレッドでの未処理例外を捕捉
            Application.ThreadException += (sender, e) =>
            {
                Logger.ErrorException("未処理例外", e.Exception);
                MessageBox.Show(e.Exception.Message, Resources.LANG_MSG_ERR, MessageBoxButtons.OK);
            };

            // 未処理例外に対して、例外補足ダイアログを表示するか、アプリケーションを終了するかの選択をする
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            // 未処理例外を捕捉
            AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionHandler; 

            Application.Run(new LoginForm());
        }

        /// <summary>
        /// 未処理例外のハンドラ
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">例外</param>
        static void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            // An ExceptionObject that is not an Exception is neither logged nor shown.
            Exception ex = e.ExceptionObject as Exception;
            if (ex != null)
            {
                Logger.ErrorException("未処理例外", ex);
                MessageBox.Show(ex.Message, Resources.LANG_MSG_ERR, MessageBoxButtons.OK);
            }
        }
    }
}
