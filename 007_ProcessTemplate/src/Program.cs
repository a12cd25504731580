/*
 * Starts the Windows Forms application with visual styles enabled and runs MainWindow until it
 * closes.
 */
using System;
using System.Windows.Forms;

namespace ProcessTemplate
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow());
        }
    }
}
