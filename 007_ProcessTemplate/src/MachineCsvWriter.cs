/*
 * Writes one CSV file per machine node for a single day. For each node in the machine tree that
 * has a code, it builds a header row and one row per activity that overlaps the day. It then
 * passes those rows to the injected writer under a file name made from the date and the node's
 * code. Nothing is kept between calls except the two injected collaborators.
 */
using System;
using System.Collections.Generic;
using Kouteizu.Network;

namespace ProcessTemplate
{
	internal class MachineCsvWriter
	{
		private readonly ProcessData processData;
		private readonly ICsvWriter csvWriter;

		internal MachineCsvWriter(ProcessData processData, ICsvWriter csvWriter)
		{
			this.processData = processData;
			this.csvWriter = csvWriter;
		}

		public void OutputCsvMachineData(DateTime date, string path)
		{
			foreach (KzTreeNode treeNode in this.processData.GetProcNodeList(TreeId.Machine))
			{
				// Nodes with an empty code are skipped, so no file is written for them.
				if (treeNode.S_CODE.ToString() == "") continue;

				List<object[]> data = this.MakeData(date, treeNode);
				string filePath = this.MakeFileName(date, path, treeNode);

				this.csvWriter.OutputCsvData(filePath, data);
			}
		}

		private List<object[]> MakeData(DateTime dateFrom, KzTreeNode treeNode)
		{
			List<object[]> ret = new List<object[]>();

			object[] headerLine = this.MakeHeaderLine(dateFrom, treeNode);
			ret.Add(headerLine);

			foreach (ActivityBar ab in this.processData.SearchActivityFromProcNode(treeNode))
			{
				DateTime dateTo = dateFrom + TimeSpan.FromDays(1);
				// Keeps bars that overlap [dateFrom, dateFrom + 1 day). For example, with dateFrom
				// at midnight, a bar from 23:00 the day before to 01:00 is kept, but one ending
				// exactly at midnight is dropped. Only the first start and finish values are
				// compared.
				if (ab.S_EF[0] <= dateFrom || ab.S_ES[0] >= dateTo)
					continue;

				object[] dataLine = this.MakeDataLine(ab);
				ret.Add(dataLine);
			}

			return ret;
		}

		private object[] MakeHeaderLine(DateTime date, KzTreeNode treeNode)
		{
			object[] ret = new object[] { new OutputTime(date), treeNode.S_CODE, treeNode.S_DES };
			return ret;
		}

		private object[] MakeDataLine(ActivityBar activityBar)
		{
			ActivityInfo activityInfo = new ActivityInfo(activityBar);

			// The twelve columns are in a fixed order, and ProcNote must hold at least five
			// entries.
			object[] ret = new object[] { activityBar.S_DES, new StartTime(activityBar.S_ES[0]), new FinishTime(activityBar.S_EF[0]),
				activityBar.S_DU, activityInfo.ProcNumber, activityInfo.ProcName, activityInfo.ProcNote[0], activityInfo.ProcNote[1],
				activityInfo.ProcNote[2], activityInfo.ProcNote[3], activityInfo.ProcNote[4], activityInfo.PartName};
			return ret;
		}

		private string MakeFileName(DateTime date, string path, KzTreeNode treeNode)
		{
			// The name has the form path\yyyyMMdd-M-code.csv; for example, code M01 gives
			// path\yyyyMMdd-M-M01.csv with the date digits filled in.
			string ret = path + "\\" + new OutputTime(date).ToString("yyyyMMdd") + "-M-" + treeNode.S_CODE.ToString() + ".csv";
			return ret;
		}
	}
}
