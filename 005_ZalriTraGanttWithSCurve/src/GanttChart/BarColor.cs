/*
 * Supplies color lists: a fixed 22-color default palette, and a text-color list read from a
 * per-user CSV. Each CSV row's R, G and B become one color. Where a row's values don't parse or
 * fall outside 0–255, the palette color at that row's position stands in. The palette also covers
 * a missing file and pads a short one. Both methods fill a caller-supplied list, and only
 * SetDefaultColor clears it first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using System.IO;
using ZalriTra.KzTools.OptionData;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using ZalriTra.KzTools;
using ZalriTra.KzdLib;
using ZalriTra.GanttWithSCurve.Properties;
using Microsoft.VisualBasic.FileIO;

namespace ZalriTra.GanttWithSCurve.GanttChart
{
    class BarColor
    {
        public static void SetDefaultColor(List<Color> kzdColor)
        {
            kzdColor.Clear();
            kzdColor.Add(Color.FromArgb(0, 0, 0));
            kzdColor.Add(Color.FromArgb(255, 0, 0));
            kzdColor.Add(Color.FromArgb(0, 255, 0));
            kzdColor.Add(Color.FromArgb(0, 0, 255));
            kzdColor.Add(Color.FromArgb(255, 255, 0));
            kzdColor.Add(Color.FromArgb(0, 255, 255));
            kzdColor.Add(Color.FromArgb(255, 0, 255));
            kzdColor.Add(Color.FromArgb(192, 0, 0));
            kzdColor.Add(Color.FromArgb(0, 192, 0));
            kzdColor.Add(Color.FromArgb(0, 0, 192));
            kzdColor.Add(Color.FromArgb(192, 192, 0));
            kzdColor.Add(Color.FromArgb(0, 192, 192));
            kzdColor.Add(Color.FromArgb(192, 0, 192));
            kzdColor.Add(Color.FromArgb(128, 0, 0));
            kzdColor.Add(Color.FromArgb(0, 128, 0));
            kzdColor.Add(Color.FromArgb(0, 0, 128));
            kzdColor.Add(Color.FromArgb(128, 128, 0));
            kzdColor.Add(Color.FromArgb(0, 128, 128));
            kzdColor.Add(Color.FromArgb(128, 0, 128));
            kzdColor.Add(Color.FromArgb(250, 191, 143));
            kzdColor.Add(Color.FromArgb(146, 205, 220));
            kzdColor.Add(Color.FromArgb(196, 215, 155));
        }

        /// <summary>
        /// CSVファイルからテキスト色情報を取得する
        /// </summary>
        public static void SetTextColor(List<Color> csvTextColors, List<Color> kzdColor)
        {
            // The path sits under the user's roaming application data folder.
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
               "\\ZalriTra\\kouteizu\\option\\TEXT_COLOR.csv";
            if (!File.Exists(path))
            {
                // With no file, the text colors are simply the whole palette, in order.
                for (int i = 0; i < kzdColor.Count(); i++)
                {
                    csvTextColors.Add(kzdColor[i]);
                }
                return;
            }
            var encode = Encoding.GetEncoding(932); // Shift-JIS
            using (var parser = new TextFieldParser(path, encode))
            {
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters(",");

                int lineNum = 0;
                // lineNum counts every row read, with no header row skipped, so row n pairs with
                // palette entry n-1.
                while (!parser.EndOfData)
                {
                    //項目の取得
                    string[] row = parser.ReadFields();
                    lineNum++;

                    int[] rgb = new int[3];
                    // Fields 2 to 4 are R, G and B. An invalid row beyond the palette length adds
                    // nothing, so with 22 palette colors a bad row 24 leaves each later color one
                    // position earlier than its row.
                    if (SetRGB(row[2], row[3], row[4], out rgb))
                    {
                        csvTextColors.Add(Color.FromArgb(rgb[0], rgb[1], rgb[2]));
                    }
                    else if (lineNum <= kzdColor.Count())
                    {
                        csvTextColors.Add(kzdColor[lineNum - 1]);
                    }
                }
                // Pads from position lineNum onward: 3 CSV rows against 22 palette colors yield
                // the 3 read colors plus palette entries 3 to 21, 22 in total.
                if (lineNum < kzdColor.Count())
                {
                    for (int i = lineNum; i < kzdColor.Count(); i++)
                    {
                        csvTextColors.Add(kzdColor[i]);
                    }
                }
            }
        }

        /// <summary>
        /// R,G,Bから色を返す
        /// </summary>
        private static bool SetRGB(string rString, string gString, string bString, out int[] rgb)
        {
            rgb = new int[3];
            // All three must parse as integers (surrounding spaces allowed) and lie in 0–255, so
            // "256" or "-1" in any field rejects the whole color.
            if (int.TryParse(rString, out rgb[0]) &&
                int.TryParse(gString, out rgb[1]) &&
                int.TryParse(bString, out rgb[2]) &&
                isRgbRange(rgb[0]) && isRgbRange(rgb[1]) && isRgbRange(rgb[2]))
            {
                return true;
            }
            return false;
        }

        private static bool isRgbRange(int rgb)
        {
            if (0 <= rgb && rgb <= 255) return true;
            return false;
        }
    }
}
