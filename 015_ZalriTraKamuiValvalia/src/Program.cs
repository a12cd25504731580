/*
 * Chooses a run mode from the command-line arguments, and each mode ends the process with
 * Environment.Exit so that the exit code reports the result. The "-transport" forms run
 * ValvaliaMain through a callback given to DummyDialog. Four arguments run ValvaliaBatch with an
 * error file. "-help" shows HelpDialog, and any other argument shape shows an error and exits with
 * 1.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace ZalriTra.Kamui.Valvalia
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

            // Argument counts are matched exactly, so "-transport" with one folder takes this
            // branch and "-transport" with two values takes the next.
            if (args.Length == 2 && args[0] == "-transport")    // オシカと通信して計算する
            {
                // The result of KamuiSchedule, cast to int, becomes the process exit code. Passing
                // null as the second argument distinguishes this form from the three-argument one.
                Application.Run(new DummyDialog(() =>
                    Environment.Exit((int)new ValvaliaMain().KamuiSchedule(args[1], null))
                ));
            }
            else if (args.Length == 3 && args[0] == "-transport")
            {
                var csvFolder = args[1];
                // Only the literal "-skill" selects skill editing. Any other third argument is
                // passed on to KamuiSchedule in place of null.
                if (args[2] == "-skill")
                {
                    Application.Run(new DummyDialog(() =>
                        Environment.Exit((int)new ValvaliaMain().SkillEdit(csvFolder))
                    ));
                }
                else
                {
                    Application.Run(new DummyDialog(() =>
                        Environment.Exit((int)new ValvaliaMain().KamuiSchedule(csvFolder, args[2]))
                    ));
                }
            }
            else if (args.Length == 4) // CSV出力処理
            {
				var optionFile = args[0];
                var inFile = args[1];
                var outFile = args[2];

                try
                {
                    // Passing false overwrites any existing error file, and the file is written as
                    // UTF-8.
                    var error = new StreamWriter(args[3], false, Encoding.UTF8);
                    var exitcode = new ValvaliaBatch().KamuiSchedule(optionFile, inFile, outFile, error);
                    
                    error.Close();

					Environment.Exit((int)exitcode);
                }
                catch (Exception e)
                {
                    // Any IOException or UnauthorizedAccessException raised in the try block,
                    // including one from the batch run itself, shows the error-file message and
                    // exits with 1. All other exceptions are rethrown unchanged.
                    if (e is IOException || e is UnauthorizedAccessException)
                    {
                        MessageBox.Show("エラーファイルが開けません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Environment.Exit(1);
                    }
                    throw;
                }
                
                
            }
            else if (args.Length == 1 && args[0] == "-help")
            {
                using (var dlg = new HelpDialog())
                {
                    dlg.ShowDialog();
                }
                // Exiting here keeps the help path from reaching the argument error below.
                Environment.Exit((int)ExitCode.Normal);
            }

            // This is reached only when no branch above matched and exited.
            MessageBox.Show("コマンドライン引数が正しくありません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Environment.Exit(1);
        }


    }
}
