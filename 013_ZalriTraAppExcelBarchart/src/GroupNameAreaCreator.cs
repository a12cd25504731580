/*
 * Writes the group hierarchy names into the worksheet's group-name columns, one entry per
 * group-tree node, two rows apart, and records how far right the widest name reaches.
 * CreateGroupNameArea makes a helper text box used only to measure widths and deletes and releases
 * it in a finally block. For each node, the names of its enclosing group nodes are laid out by
 * level. Only the first level that differs from the previous node and all deeper levels are
 * written, so unchanged parent names are not repeated.
 */
using AppExcelBarchart;
using Kouteizu.Network;

namespace ZalriTra.AppExcelBarchart
{
    //グループヘッダ文字列作成クラス
    class GroupNameAreaCreator
    {
        readonly ExcelHelper helper;
        readonly INTERNAL_CONDITION icond;
        readonly Settings settings;
        internal GroupNameAreaCreator(ExcelHelper helper, INTERNAL_CONDITION icond, Settings settings)
        {
            this.helper = helper;
            this.icond = icond;
            this.settings = settings;
        }


        //グループヘッダを作る。
        internal void CreateGroupNameArea(KZDocument doc)
        {

            ShapeObject tempTextBox = null; 

            try
            {
                tempTextBox = new ShapeObject(helper, TextBoxOrientation.Horizontal, (System.Drawing.Font)settings.appSettings.FontName, 0, 0, 10, 10);
                tempTextBox.TempTextBoxSetting((System.Drawing.Font)settings.appSettings.FontName, icond.PointsPerPixel);

                WriteGroupNames(doc, tempTextBox);
            }
            finally
            {
                if (tempTextBox != null)
                {
                    tempTextBox.Delete();
                    tempTextBox.Release();
                }
            }

        }

        private void WriteGroupNames(KZDocument doc, ShapeObject tempTextBox)
        {

            // There is one slot per level, three fewer than the group-name column count; the first
            // node compares against all-null names.
            var arrayLastWords = new string[icond.GroupNameArea_ColumnCount - 3];  

            // Names start below the milestone and calendar rows, and each node takes two rows.
            int nRow = icond._MilestoneArea_ExcelRowCount + icond._CalendarArea_ExcelRowCount + 1; //スタートが1になる

            var iterator = new TreeNodeIterator(doc, TREEID.TREE_GROUP, icond.DateFrom, icond.DateTo);
            for (var node = iterator.First(); node != null; node = iterator.Next())
            {
                var arrayNamesOfNode = CreateNamesArray(arrayLastWords.Length, node);

                //文字列を配置する
                PutNewNames(arrayLastWords, arrayNamesOfNode, nRow, tempTextBox);

                arrayLastWords = arrayNamesOfNode;
                nRow += 2;
            }
        }

        //ノードの上位グループ名を階層ごとに配列にする。
        static string[] CreateNamesArray(int length, KzTreeNode node)
        {
            var arrayNamesOfNode = new string[length];

            while (true)
            {
                // Climbs towards the root until a level of 0 or less; a non-group node on the way
                // leaves its slot null.
                if (node.Level <= 0)
                    break;

                if (Kouteizu.NetworkCommand.KZCommand.IsGroupNode(node))
                    arrayNamesOfNode[node.Level - 1] = node.S_DES;

                node = node.Parent;
            }
            return arrayNamesOfNode;
        }

        private void PutNewNames(string[] lastNames, string[] names, int row, ShapeObject tempTextBox)
        {
            for (int k = 0; k < names.Length; k++)
            {
                // Finds the first changed level; from there, PutGroupNames rewrites that level and
                // every deeper one, nulls included. Nothing is written when all levels match.
                if (names[k] != lastNames[k])
                {
                    //文字列を配置する
                    PutGroupNames(names, k, row, tempTextBox);
                    break;
                }
            }
        }

        private void PutGroupNames(string[] names, int k, int row, ShapeObject tempTextBox)
        {
            for (; k < names.Length; k++)
            {
                // Level k goes to column 2 + k. The text's right edge is the width of columns A
                // through the column before that cell plus the measured text width, and the widest
                // edge is kept in the shared condition object.
                string szCell = ToCellName(row, 2 + k);
                helper.SetValue2(szCell, names[k]);

                //一時テキストボックスに、最大幅を求める為の一時テキストボックスを使って幅を求める
                tempTextBox.SetText(names[k]);

                double max = helper.GetWidth("A:" + ToColumnString(1 + k)) + tempTextBox.GetWidth();
                icond._ptGroupNameArea_TextRightMax = System.Math.Max(icond._ptGroupNameArea_TextRightMax, max);
            }
        }

        private static string ToCellName(int row, int column)
        {
            return ToColumnString(column) + row;
        }

        //エクセル処理
        private static string ToColumnString(int column)
        {
            return CExcelBarchart.IndexToColumnString(column);
        }
    }
}
