/*
 * Wraps the base CSV write in Windows Forms dialogs. An existing target file is replaced only
 * after the user confirms. If writing throws an IOException, the user can choose Retry, which runs
 * this whole method again, or Cancel, which drops the write.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace ProcessTemplate
{
    using CsvData = List<object[]>;

    /// <summary>
    /// ユーザー操作が必要なCSV出力
    /// </summary>
    class InteractiveCsvWriter : CsvWriter
    {
        internal InteractiveCsvWriter(Encoding encoding, bool csvCrlf, int timeUnit)
            : base(encoding, csvCrlf, timeUnit)
        {
        }

        /// <summary>
        /// 対話型CSV書き出し
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="data">データ</param>
        public override void OutputCsvData(string path, CsvData data)
        {
            if (File.Exists(path))
            {
                string fileName = Path.GetFileName(path);
                // Answering No leaves the existing file untouched and writes nothing.
                if (MessageBox.Show($"{fileName}は既に存在します\n\n置き換えますか？", "確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }

            try
            {
                base.OutputCsvData(path, data);
            }
            catch (IOException ex)
            {
                // エラー
                DialogResult result = MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                if (result == DialogResult.Cancel)
                {
                    return;
                }
                else if (result == DialogResult.Retry)
                {
                    // The retry goes back through this method, so the overwrite question is asked
                    // again if the file now exists.
                    OutputCsvData(path, data);
                }
            }
        }
    }
}
