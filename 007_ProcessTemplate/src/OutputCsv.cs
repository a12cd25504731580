/*
 * Shows a dialog that exports CSV files from one process document for a chosen date. OnLoad copies
 * the saved directory and four check boxes from the settings object into the controls. OnClosed
 * copies them back on every close, whether by Cancel, the window's close box or after a finished
 * export. The output button checks the path and the selection, builds one ProcessData from the
 * document, and hands it to each ticked writer in turn, each with its own CsvWriter from
 * CreateCsvWriter.
 */
using System;
using System.Resources;
using System.Windows.Forms;

using Kouteizu.Network;

namespace ProcessTemplate
{
    public partial class OutputCsv : Form
    {
        /// <summary>
        /// 工程表
        /// </summary>
        private KZDocument doc;

        /// <summary>
        /// ダイアログ設定保持オブジェクト
        /// </summary>
        private CsvDialogSetting settings;

        /// <summary>
        /// The designer's initial check states set in InitializeComponent are overwritten later by
        /// LoadSettings in OnLoad.
        /// </summary>
        public OutputCsv(KZDocument doc, CsvDialogSetting settings)
        {
            this.doc = doc;
            this.settings = settings;

            InitializeComponent();
        }

        /// <summary>
        /// キャンセルボタンクリック時の処理
        /// フォームを閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnButtonCancelClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// ファイル出力先選択時のイベントハンドラ
        /// フォルダ選択ダイアログを開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnButtonSelectDirectoryClick(object sender, EventArgs e)
        {
            var dialog = new FolderBrowserDialog();

            try
            {
                // GetFullPath throws on text it cannot turn into a path, and the catch then starts
                // the folder dialog at the Desktop instead.
                dialog.SelectedPath = System.IO.Path.GetFullPath(this.textFilePath.Text);
            }
            catch
            {
                dialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }

            // Cancelling the folder dialog leaves the current path unchanged.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                textFilePath.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// CSV出力ボタンクリック時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnButtonOutputClick(object sender, EventArgs e)
        {
            // IsPathRooted checks only the form of the text, not whether the folder exists, so a
            // relative path is rejected but a rooted path to a missing folder passes.
            if (!System.IO.Path.IsPathRooted(this.textFilePath.Text))
            {
                MessageBox.Show("出力先が指定されていません", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!this.checkMachine.Checked && !this.checkResource.Checked && !this.checkManufactureNumber.Checked && !this.checkAll.Checked)
            {
                MessageBox.Show("出力するCSVファイルの種類が選択されていません", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Taking .Date drops the time of day, so every writer receives midnight of the picked
            // day.
            DateTime date = this.dateSelect.Value.Date;
            // Built once per click and shared by every selected writer.
            var processData = new ProcessData(doc);

            // Writers run in a fixed order: machine, resource, manufacture number, then all. If
            // one throws, the later ones do not run, and neither the completion message nor the
            // close below is reached.
            if (checkMachine.Checked)
                OutputCsvMachinData(date, this.textFilePath.Text, processData);
            if (checkResource.Checked)
                OutputCsvResourceData(date, this.textFilePath.Text, processData);
            if (checkManufactureNumber.Checked)
                OutputCsvManufactureNumberData(date, this.textFilePath.Text, processData);
            if (checkAll.Checked)
                OutputCsvAllData(date, this.textFilePath.Text, processData);

            MessageBox.Show("出力完了しました", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Closing raises FormClosed, so the chosen directory and check boxes are stored
            // through SaveSettings.
            this.Close();
        }

        /// <summary>
        /// 機械別CSV出力
        /// </summary>
        /// <param name="path"></param>
        /// <param name="processData"></param>
        private void OutputCsvMachinData(DateTime date, string path, ProcessData processData)
        {
            CsvWriter csvWriter = CreateCsvWriter();
            var machineCsvWriter = new MachineCsvWriter(processData, csvWriter);
            machineCsvWriter.OutputCsvMachineData(date, path);
        }

        /// <summary>
        /// 資源別CSV出力
        /// </summary>
        /// <param name="date"></param>
        /// <param name="path"></param>
        /// <param name="processData"></param>
        private void OutputCsvResourceData(DateTime date, string path, ProcessData processData)
        {
            CsvWriter csvWriter = CreateCsvWriter();
            var resourceCsvWriter = new ResourceCsvWriter(processData, csvWriter);
            resourceCsvWriter.OutputCsvResourceData(date, path);
        }


        /// <summary>
        /// 製番単位CSV出力
        /// </summary>
        /// <param name="date"></param>
        /// <param name="path"></param>
        /// <param name="processData"></param>
        private void OutputCsvManufactureNumberData(DateTime date, string path, ProcessData processData)
        {
            CsvWriter csvWriter = CreateCsvWriter();
            var manufactureNumberCsvWriter = new ManufactureNumberCsvWriter(processData, csvWriter);
            manufactureNumberCsvWriter.OutputCsvManufactureNumberData(date, path);
        }

        /// <summary>
        /// 全情報CSV出力
        /// </summary>
        /// <param name="date"></param>
        /// <param name="path"></param>
        /// <param name="processData"></param>
        private void OutputCsvAllData(DateTime date, string path, ProcessData processData)
        {
            CsvWriter csvWriter = CreateCsvWriter();
            var allCsvWriter = new AllCsvWriter(processData, csvWriter);
            allCsvWriter.OutputData(date, path);
        }

        /// <summary>
        /// Makes a new writer for each export from the saved encoding and newline settings plus the
        /// document's time unit, which is read again on every call.
        /// </summary>
        private CsvWriter CreateCsvWriter()
        {
            var unit = GetTimeUnit();
            return new InteractiveCsvWriter(settings.Encoding, settings.NewLine, unit);
        }

        /// <summary>
        /// 工程表から時間単位を取得する
        /// </summary>
        /// <returns></returns>
        private int GetTimeUnit()
        {
            // Reads UNIT_CAL from the first row of the A_ODOC table. This throws if the table has
            // no rows, and the unboxing cast requires the cell to hold an Int32 exactly.
            return (int)this.doc.KZDataSet.Tables["A_ODOC"].Rows[0]["UNIT_CAL"];
        }

        /// <summary>
        /// Copies the dialog state into settings. The picked date is not stored, so it is not
        /// restored the next time the dialog opens.
        /// </summary>
        private void SaveSettings()
        {
            this.settings.Directory = this.textFilePath.Text;
            this.settings.Machine = this.checkMachine.Checked;
            this.settings.Resource = this.checkResource.Checked;
            this.settings.ManufactureNumber = this.checkManufactureNumber.Checked;
            this.settings.All = this.checkAll.Checked;
        }

        private void LoadSettings()
        {
            this.textFilePath.Text = settings.Directory;
            // A saved folder that does not exist at load time is replaced by the Desktop, so the
            // path box starts on an existing folder.
            if (!System.IO.Directory.Exists(this.textFilePath.Text))
            {
                this.textFilePath.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }
            this.checkMachine.Checked = settings.Machine;
            this.checkResource.Checked = settings.Resource;
            this.checkManufactureNumber.Checked = settings.ManufactureNumber;
            this.checkAll.Checked = settings.All;
        }

        #region イベントハンドラ

        private void OnLoad(object sender, EventArgs e)
        {
            LoadSettings();
        }

        private void OnClosed(object sender, FormClosedEventArgs e)
        {
            SaveSettings();
        }

        #endregion
    }
}
