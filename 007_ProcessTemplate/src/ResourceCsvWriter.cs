/*
 * Writes one CSV per resource in the master table, each listing the activities using that resource
 * that overlap a one-day window starting at the given time. For every resource it builds a header
 * row plus data rows from IProcessData. It then names the file from the day and resource name and
 * hands both to ICsvWriter.
 */
using Kouteizu.Network;
using System;
using System.Collections.Generic;

namespace ProcessTemplate
{
    /// <summary>
    /// リソースCSV出力クラス。
    /// </summary>
    internal class ResourceCsvWriter
    {
        private readonly IProcessData processData;
        private readonly ICsvWriter csvWriter;

        internal ResourceCsvWriter(IProcessData processData, ICsvWriter csvWriter)
        {
            this.processData = processData;
            this.csvWriter = csvWriter;
        }

        /// <summary>
        /// リソースのデータをCSVに出力する。
        /// </summary>
        /// <param name="date">開始工程期間</param>
        /// <param name="path">出力先</param>
        public void OutputCsvResourceData(DateTime date, string path)
        {
            // With an empty resource master no file is written.
            foreach(var kvp in processData.ResourceMaster)
            {
                string resourceCode = kvp.Key;
                string resourceName = kvp.Value;

                List<object[]> outputLines = MakeData(date, resourceCode, resourceName);

                string filePath = MakeFileName(date, path, resourceName);

                csvWriter.OutputCsvData(filePath, outputLines);
            }
        }

        /// <summary>
        /// リソースのデータをCSV出力用に変換する。
        /// </summary>
        /// <param name="dateFrom">開始工程期間</param>
        /// <param name="resourceCode">リソースコード</param>
        /// <param name="resourceName">リソース名</param>
        /// <returns>CSVに出力するためのデータ</returns>
        private List<object[]> MakeData(DateTime dateFrom, string resourceCode, string resourceName)
        {
            List<object[]> resourceList = new List<object[]>();

            object[] headerLine = MakeHeaderLine(dateFrom, resourceCode, resourceName);
            resourceList.Add(headerLine);

            // Both comparisons are strict: a bar finishing exactly at dateFrom, or starting
            // exactly one day later, is left out. Example: for dateFrom at 00:00, a bar from 23:00
            // the previous day to 01:00 is included.
            foreach(var activityBar in processData.SearchActivityFromResource(resourceCode))
            {
                DateTime dateUntil = dateFrom + TimeSpan.FromDays(1);
                if (activityBar.S_EF[0] > dateFrom && activityBar.S_ES[0] < dateUntil)
                {
                    object[] dataLine = MakeDataLine(activityBar);
                    resourceList.Add(dataLine);
                }
            }

            return resourceList;
        }

        /// <summary>
        /// ヘッダー行の生成。
        /// </summary>
        /// <param name="date">開始工程の日付</param>
        /// <param name="resourceCode">リソースコード</param>
        /// <param name="resourceName">リソース名</param>
        /// <returns>生成したヘッダー行</returns>
        private static object[] MakeHeaderLine(DateTime date, string resourceCode, string resourceName)
        {
            // The header row has three columns (day, resource code, resource name); the data rows
            // after it have fourteen.
            return new object[]
            {
                new OutputTime(date),   // 日付
                resourceCode,           // リソースコード
                resourceName            // リソース名
            };
        }

        private object[] MakeDataLine(ActivityBar activityBar)
        {
            ActivityInfo info = new ActivityInfo(activityBar);
            // The columns are description, start, finish and S_DU, then from ActivityInfo the
            // process number, process name, five process notes, part name, machine number and
            // machine name.
            return new object[]
            {
                activityBar.S_DES,
                new StartTime(activityBar.S_ES[0]),
                new FinishTime(activityBar.S_EF[0]),
                activityBar.S_DU,
                info.ProcNumber,
                info.ProcName,
                info.ProcNote[0],
                info.ProcNote[1],
                info.ProcNote[2],
                info.ProcNote[3],
                info.ProcNote[4],
                info.PartName,
                info.MachineNumber,
                info.MachineName
            };
        }

        /// <summary>
        /// ファイル名作成。
        /// </summary>
        /// <param name="date">開始工程期間</param>
        /// <param name="path">ファイルパス</param>
        /// <param name="resourceName">リソース名</param>
        /// <returns>ファイルパス</returns>
        private static string MakeFileName(DateTime date, string path, string resourceName)
        {
            // Example: a resource named Press gives path\yyyyMMdd-R-Press.csv, with the day
            // written by OutputTime as yyyyMMdd; the resource name goes into the file name
            // unchanged.
            return path + @"\" + new OutputTime(date).ToString("yyyyMMdd") + "-R-" + resourceName + ".csv";
        }
    }
}
