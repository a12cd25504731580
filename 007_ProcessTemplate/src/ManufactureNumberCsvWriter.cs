/*
 * Writes one CSV file per item-tree node that has a non-empty S_CODE, covering one day from the
 * given date. For each node, MakeData builds a header row from the node's fields and then one row
 * per activity bar of that node that overlaps the day. MakeFileName builds the target path, and
 * the injected ICsvWriter does the actual writing, so that writer's own behaviour, such as asking
 * before overwriting, applies to each file separately.
 */
using Kouteizu.Network;
using System;
using System.Collections.Generic;

namespace ProcessTemplate
{
    /// <summary>
    ///  製番別CSVデータの書き出し
    /// </summary>
    class ManufactureNumberCsvWriter
    {
        private readonly ProcessData processData;
        private readonly ICsvWriter csvWriter;
        
        internal ManufactureNumberCsvWriter(ProcessData processData, ICsvWriter csvWriter)
        {
            this.processData = processData;
            this.csvWriter = csvWriter;
        }

        // 製番別CSV書出し
        public void OutputCsvManufactureNumberData(DateTime date, string path)
        {
            foreach (KzTreeNode n in processData.GetProcNodeList(TreeId.TREE_ITEM))
            {
                // Nodes with an empty code get no file.
                if (n.S_CODE.ToString() != "")
                {
                    List<object[]> l_rec = MakeData(date, n);
                    string l_strFileName = MakeFileName(date, path, n);
                    csvWriter.OutputCsvData(l_strFileName, l_rec);
                }
            }
        }

        private List<object[]> MakeData(DateTime dateFrom, KzTreeNode procNode)
        {
            List<object[]> l_recs = new List<object[]>();
            object[] l_header = MakeHeaderLine(dateFrom, procNode);
            l_recs.Add(l_header);
            foreach (ActivityBar bar in processData.SearchActivityFromProcNode(procNode))
            {
                DateTime dateTo = dateFrom + TimeSpan.FromDays(1);
                // Keeps bars that overlap the window from dateFrom to one day later, using strict
                // bounds. A bar running from 23:00 to 01:00 across the start of the day is kept,
                // but a bar finishing exactly at dateFrom or starting exactly at dateTo is not.
                // Only the first element of S_ES and of S_EF is checked.
                if (bar.S_EF[0] > dateFrom && bar.S_ES[0] < dateTo)
                {
                    object[] l_item = MakeDataLine(bar);
                    l_recs.Add(l_item);
                }
            }
            return l_recs;
        }

        private object[] MakeHeaderLine(DateTime date, KzTreeNode procNode)
        {
            // The header row has eight columns: the output time, the node code, the description
            // and the first five notes.
            object[] l_header = new object[8]
            {
                new OutputTime(date),
                procNode.S_CODE,
                procNode.S_DES,
                procNode.S_NOTE[0],
                procNode.S_NOTE[1],
                procNode.S_NOTE[2],
                procNode.S_NOTE[3],
                procNode.S_NOTE[4]
            };
            return l_header;
        }

        private object[] MakeDataLine(ActivityBar activityBar)
        {
            ActivityInfo activityInfo = new ActivityInfo(activityBar);
            // Each data row has seven columns: the description, start, finish and duration, then
            // the part, machine number and machine name read through ActivityInfo.
            object[] l_item = new object[7]
            {
                activityBar.S_DES,
                new StartTime(activityBar.S_ES[0]),
                new FinishTime(activityBar.S_EF[0]),
                activityBar.S_DU,
                activityInfo.PartName,
                activityInfo.MachineNumber,
                activityInfo.MachineName
            };
            return l_item;
        }

        private string MakeFileName(DateTime date, string path, KzTreeNode node)
        {
            DateTime dateTime = date;
            object[] args = new object[3]
            {
                path,
                null,
                null
            };
            OutputTime l_time = new OutputTime(dateTime);
            args[1] = l_time.ToString("yyyyMMdd");
            args[2] = (string)node.S_CODE;
            // Produces path\yyyyMMdd-I-code.csv, with the date formatted through OutputTime and
            // the node code cast to string.
            return string.Format(@"{0}\{1}-I-{2}.csv", args);
        }
    }
}
