/*
 * Writes the group names of each visible tree node into the left columns of the sheet, two Excel
 * rows per node, in the same node order and date window as the bars. A name and all deeper levels
 * are written only where the group path changes from the previous node, so repeated outer groups
 * appear once. Each written name's right edge, in points, raises _ptGroupNameArea_TextRightMax in
 * icond.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using static ZalriTra.ExcelBarChart.UserCondition;
using ZalriTra.ExcelBarChart.Properties;

namespace ZalriTra.ExcelBarChart
{
    /// <remarks>
    /// 左側のテキストボックスを作るための関数群です。
    /// </remarks>
    class GroupNameAreaCreator
    {
        private readonly ExcelHelper helper;
        private readonly INTERNAL_CONDITION icond;
        private readonly Font Font = Settings.Default.Font2;

        #region メンバー関数
        internal GroupNameAreaCreator(ExcelHelper helper, INTERNAL_CONDITION icond)
        {
            this.helper = helper;
            this.icond = icond;
        }
        /// <summary>
        /// 左側の条件群を作ります。
        /// </summary>
        internal void CreateGroupNameArea(KZDocument doc)
        {
            WriteGroupNames(doc);
        }

        private void WriteGroupNames(KZDocument doc)
        {
            // One slot per group level, taken from the column count less three. It starts as all
            // nulls, so the first node writes from its first named level.
            string[] past = new string[icond.GroupNameArea_ColumnCount - 3];
            // Starts below the milestone and calendar rows; each node then takes two rows.
            int row = icond._MilestoneArea_ExcelRowCount + icond._CalendarArea_ExcelRowCount + 1;   // rowは 1行目始まり

            var iterator = new TreeNodeIterator(doc, TREEID.TREEID_CURRENT, icond.DateFrom, icond.DateTo);

            for (KzTreeNode node = iterator.First(); node != null; node = iterator.Next())
            {
                var names = CreateNamesArray(past.Length, node);
                PutNewNames(past, names, row);
                past = names;
                row += 2;
            }
        }
        /// <summary>
        /// Walks from the node up to level 1 and puts each group ancestor's description at index
        /// Level - 1; non-group levels stay null.
        /// </summary>
        private static string[] CreateNamesArray(int length, KzTreeNode node)
        {
            var names = new string[length];
            
            while (0 < node.Level)
            {
                if (KZCommand.IsGroupNode(node))
                    names[node.Level - 1] = node.S_DES;

                node = node.Parent;
            }
            return names;
        }
        /// <summary>
        /// Finds the first level that differs from the previous node and writes from there; if
        /// every level matches, nothing is written. Example: ["A","X"] after ["A","Y"] writes "X"
        /// and every deeper level.
        /// </summary>
        private void PutNewNames(string[] lastNames, string[] names, int row)
        {
            for (int i = 0; i < names.Length; i++)
            {
                if (names[i] != lastNames[i])
                {
                    PutGroupNames(names, i, row);
                    return;
                }
            }
        }
        private void PutGroupNames(string[] names, int k, int row)
        {
            for (int i = k; i < names.Length; i++)
            {
                // Level i goes to column index i + 2.
                helper.SetValue2(ToCellName(row, 1 + i + 1), names[i]);

                // The width of columns A through the previous column, plus the text width, gives
                // the text's right edge in points.
                double    width = helper.GetWidth("A:" + ToColumnString(i + 1)) + GetWidth(names[i]);
                icond._ptGroupNameArea_TextRightMax = Math.Max(icond._ptGroupNameArea_TextRightMax, width);
            }
        }

        private static string ToCellName(int row, int column)
        {
            return ToColumnString(column) + row;
        }
        private static string ToColumnString(int column)
        {
            return CExcelBarchart.IndexToColumnString(column);
        }
        #endregion
    
        //----------------------
        // メンバー関数
        //----------------------
        private double GetWidth(string text)
        {
            return TextRenderer.MeasureText(text, Font).Width * icond.PointsPerPixel;
        }
    }
}
