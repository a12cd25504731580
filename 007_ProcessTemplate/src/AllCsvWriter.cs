/*
 * Exports one day of activities to a CSV file. MakeData picks the activities that overlap the day
 * starting at the given date, and MakeLine turns each into a row using ActivityInfo. The
 * ICsvWriter then writes the rows to a file named from the date. An activity yields one row per
 * resource found for it, or a single row with empty resource columns when it has none.
 */
using System;
using System.Collections.Generic;
using Kouteizu;
using Kouteizu.DataType;
using Kouteizu.Network;

namespace ProcessTemplate
{
    class AllCsvWriter
    {
        private readonly IProcessData processData;
        private readonly ICsvWriter csvWriter;

        internal AllCsvWriter(IProcessData processData, ICsvWriter csvWriter)
        {
            this.processData = processData;
            this.csvWriter = csvWriter;
        }

        public void OutputData(DateTime date, string path)
        {
            List<object[]> data = MakeData(date);

            string filename = MakeFileName(date, path);
            csvWriter.OutputCsvData(filename, data);
        }

        private List<object[]> MakeData(DateTime dateFrom)
        {
			List<object[]> data = new List<object[]>();
            foreach (ActivityBar activityBar in processData.ActivityList)
            {
                DateTime dateTo = dateFrom + TimeSpan.FromDays(1);
                // The strict comparisons keep only activities that truly overlap the day: one
                // finishing exactly at dateFrom, or starting exactly at dateTo, is left out. Only
                // the first entry of S_ES and S_EF is used.
                if (activityBar.S_EF[0] > dateFrom && activityBar.S_ES[0] < dateTo)
                {
                    List<string> resourceCodeList = processData.SearchResourceFromActivity(activityBar);
                    if (resourceCodeList.Count > 0)
                    {
                        foreach (string resourceCode in resourceCodeList)
                        {
                            string resourceName = processData.ResourceMaster[resourceCode];
                            object[] line = MakeLine(dateFrom, activityBar, resourceCode, resourceName);
		                    data.Add(line);
                        }
					}
                    else
                    {
                        object[] line = MakeLine(dateFrom, activityBar, null, null);
		                data.Add(line);
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Column order here defines the CSV layout; ProcNote is indexed 0 to 4, so it must hold at
        /// least five entries; without a process node they are all empty.
        /// </summary>
        private object[] MakeLine(DateTime date, ActivityBar activityBar, string resourceCode, string resourceName)
        {
			// The output, start and finish dates are each wrapped in their own type so the CSV
			// writer can format each kind differently.
			ActivityInfo actInfo = new ActivityInfo(activityBar);

            return new object[]
            {
                new OutputTime(date),
                activityBar.S_DES,
                new StartTime(activityBar.S_ES[0]),
                new FinishTime(activityBar.S_EF[0]),
                activityBar.S_DU,
                actInfo.ProcNumber,
                actInfo.ProcName,
                actInfo.ProcNote[0],
                actInfo.ProcNote[1],
                actInfo.ProcNote[2],
                actInfo.ProcNote[3],
                actInfo.ProcNote[4],
                actInfo.PartName,
                actInfo.MachineNumber,
                actInfo.MachineName,
                resourceCode,
                resourceName
            };
        }

        private static string MakeFileName(DateTime date, string path)
        {
            // The name depends only on the date, so a second export for the same day and folder
            // uses the same file name.
            return path + "\\" + new OutputTime(date).ToString("yyyyMMdd") + "-ALL.csv";
        }
    }
}
