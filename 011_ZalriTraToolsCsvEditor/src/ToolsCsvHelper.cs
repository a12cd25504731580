/*
 * Converts between the tool menu CSV file and a tree of ItemNode objects, with the records list as
 * the shared middle stage. To load, call LoadToolsCsv and then ToItemNode. To save, call
 * FromItemNode and then SaveToolsCsv. The file's folder is either a fixed folder under the user's
 * application data or an install folder found through the registry, chosen by the constructor
 * flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.VisualBasic.FileIO;

namespace ZalriTra.ToolsCsvEditor
{
    class ToolsCsvHelper
    {
        /// <summary>
        /// Rows in file order. LoadToolsCsv and FromItemNode replace them; SaveToolsCsv and
        /// ToItemNode read them.
        /// </summary>
        private List<ToolsCsvRecord> records;
        private readonly bool appData;

        public ToolsCsvHelper(bool appData)
        {
            records = new List<ToolsCsvRecord>();
            this.appData = appData;
        }

        /// <summary>
        /// Returns the folder without a trailing backslash, or null when no install folder is
        /// found. Callers append the file name.
        /// </summary>
        private string GetToolsCsvFilePath()
        {
            if (appData)
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ZalriTra\kouteizu\option";
            }
            return GetInstallDirectory();
        }

        /// <summary>
        /// Reads DIR_HOME from the local machine registry and returns null if the key or value is
        /// missing. A trailing backslash is added when absent, so C:\K and C:\K\ both lead to
        /// checks under C:\K\localdata\.
        /// </summary>
        private static string GetInstallDirectory()
        {
            RegistryKey keyKouteizu = Registry.LocalMachine.OpenSubKey(@"Software\Zalritra\Kouteizu");
            if (keyKouteizu == null)
            {
                return null;
            }

            object valueDirHome = keyKouteizu.GetValue("DIR_HOME");
            if (valueDirHome == null)
            {
                return null;
            }

            string dirHome = valueDirHome.ToString();
            if (!dirHome.EndsWith("\\"))
                dirHome += "\\";

            return GetFilePath(dirHome);
        }

        /// <summary>
        /// Tries the always, ifnew and ifnone folders in that order and returns the first that
        /// holds TOOLS.csv, so a file in always hides the other two.
        /// </summary>
        private static string GetFilePath(string dirHome)
        {
            if (File.Exists(dirHome + @"localdata\always\option\TOOLS.csv"))
            {
                return dirHome + @"localdata\always\option";
            }
            if (File.Exists(dirHome + @"localdata\ifnew\option\TOOLS.csv"))
            {
                return dirHome + @"localdata\ifnew\option";
            }
            if (File.Exists(dirHome + @"localdata\ifnone\option\TOOLS.csv"))
            {
                return dirHome + @"localdata\ifnone\option";
            }
            return null;
        }

        /// <summary>
        /// Records are cleared first, so a missing folder or file leaves an empty list rather than
        /// the previous rows.
        /// </summary>
        public void LoadToolsCsv()
        {
            records.Clear();
            string folder = GetToolsCsvFilePath();
            string fileName = folder + @"\Tools.csv";
            if (folder == null || !File.Exists(fileName))
            {
                return;
            }

            // The same code page is used in SaveToolsCsv, so both sides agree on the bytes.
            Encoding enc = Encoding.GetEncoding(932);

            // CSVファイルを開く
            using (TextFieldParser parser = new TextFieldParser(fileName, enc))
            {
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters(",");

                while (!parser.EndOfData)
                {
                    string[] fields = parser.ReadFields();

                    // サイズ不足の場合は再作成
                    if (fields.Length < 5)
                    {
                        // Short rows are padded with nulls to five columns so all five can be
                        // indexed. A two-field row gets null arguments, directory and flag.
                        // Columns past the fifth are ignored.
                        string[] newfields = new string[5];
                        Array.Copy(fields, newfields, fields.Length);
                        for (int i = fields.Length; i < 5; i++)
                        {
                            newfields[i] = null;
                        }

                        fields = newfields;
                    }

                    records.Add(new ToolsCsvRecord(fields[0], fields[1], fields[2], fields[3], fields[4]));
                }
            }
        }

        /// <summary>
        /// Overwrites Tools.csv with one line per record, in the column order LoadToolsCsv reads.
        /// </summary>
        public void SaveToolsCsv()
        {
            string folder = GetToolsCsvFilePath();
            if (folder == null)
            {
                // No install folder holds the file yet, so there is nowhere to write it.
                throw new DirectoryNotFoundException();
            }

            Encoding enc = Encoding.GetEncoding(932);
            using (StreamWriter sw = new StreamWriter(folder + @"\Tools.csv", false, enc))
            {
                foreach (ToolsCsvRecord record in records)
                {
                    WriteColumn(sw, record.ItemText, ",");
                    WriteColumn(sw, record.ProcessName, ",");
                    WriteColumn(sw, record.Arguments, ",");
                    WriteColumn(sw, record.Directory, ",");
                    // The flag is the last column, so its delimiter ends the line with a bare \n.
                    WriteColumn(sw, record.Flag, "\n");
                }
            }
        }

        /// <summary>
        /// Null and empty text both leave an empty field, which reads back as an empty string.
        /// Other text is quoted with inner quotes doubled, so a"b is written as "a""b".
        /// </summary>
        private static void WriteColumn(TextWriter sw, string text, string delimiter)
        {
            if (text != null && text != string.Empty)
            {
                sw.Write("\"");
                sw.Write(text.Replace("\"", "\"\""));
                sw.Write("\"");
            }

            sw.Write(delimiter);
        }

        /// <summary>
        /// Rebuilds the tree one level deep. Rows before the first group stay at top level. After
        /// that, every item or separator goes under the newest group. Example: A, G1, B, separator,
        /// G2, C gives A, G1{B, separator}, G2{C}.
        /// </summary>
        public void ToItemNode(TreeNodeCollection nodes)
        {
            nodes.Clear();

            bool inGroup = false;

            foreach (ToolsCsvRecord record in records)
            {
                ItemNode curNode;

                // 属性ごとの作成
                if (record.Flag != null)
                {
                    // Letters match in any case and at any position. A row with both G and S is
                    // skipped, G alone makes a group, S alone a separator, and anything else an
                    // item.
                    if (record.Flag.ToUpper().IndexOf('G') != -1 && record.Flag.ToUpper().IndexOf('S') != -1)
                    {
                        continue;
                    }
                    else if (record.Flag.ToUpper().IndexOf('G') != -1)
                    {
                        curNode = CreateGroupType(record);
                    }
                    else if (record.Flag.ToUpper().IndexOf('S') != -1)
                    {
                        curNode = CreateSeparateType();
                    }
                    else
                    {
                        curNode = CreateItemType(record);
                    }
                }
                else
                {
                    curNode = CreateItemType(record);
                }

                // グループの処理
                if (inGroup && curNode.Type != ItemType.Group)
                {
                    // Once inGroup is set, only groups are added at top level, so the last
                    // top-level node is the newest group.
                    nodes[nodes.Count - 1].Nodes.Add(curNode);
                }
                else
                {
                    nodes.Add(curNode);
                }

                if (curNode.Type == ItemType.Group)
                {
                    inGroup = true;
                }
            }
        }

        private static ItemNode CreateItemType(ToolsCsvRecord record)
        {
            ItemNode item = new ItemNode();
            item.Type = ItemType.Item;

            // アイテムテキスト
            item.Name = record.ItemText;

            // 実行ファイルパス
            List<string> p = null;
            // The first token, with spaces and quotes trimmed, is the path. For "C:\T\x.exe" -v
            // this gives C:\T\x.exe, and -v is kept as a fallback parameter. A null column leaves
            // ExecutePath null; an empty one gives "".
            if (record.ProcessName != null)
            {
                p = GetParameters(record.ProcessName);

                if (p.Count == 0)
                {
                    item.ExecutePath = "";
                }
                else
                {
                    item.ExecutePath = p[0].Trim(' ', '"');
                }
            }

            // 実行引数
            if (!string.IsNullOrEmpty(record.Arguments))
            {
                // When the arguments column holds arguments, any tokens after the program in the
                // process column are discarded; an empty column counts as no arguments.
                List<string> argument = GetParameters(record.Arguments);
                item.Parameters.AddRange(argument);
            }
            else if (p != null && p.Count > 0)
            {
                // 実行引数が設定されていない場合は実行ファイル名を除いた残りを設定
                p.Remove(p[0]);
                item.Parameters.AddRange(p);
            }

            // 実行ディレクトリ
            item.TempDirectory = record.Directory != null ? record.Directory.Trim(' ', '"') : null;

            // フラグ
            string flag = record.Flag != null ? record.Flag.ToUpper() : null;
            // A null flag keeps the constructor defaults: no export, import or wait, and target
            // App.
            if (flag != null)
            {
                item.AutoExport = flag.IndexOf('W') != -1;
                item.AutoImport = flag.IndexOf('R') != -1;

                // 自動Importを行う場合は終了待ち
                if (item.AutoImport)
                {
                    // R forces waiting, so T only matters without R. Example: "WR" gives export,
                    // import and wait.
                    item.ExitWaiting = true;
                }
                else
                {
                    item.ExitWaiting = flag.IndexOf('T') != -1;
                }

                // B wins over N when both appear.
                if (flag.IndexOf('B') != -1)
                {
                    item.Target = TargetType.Activity;
                }
                else if (flag.IndexOf('N') != -1)
                {
                    item.Target = TargetType.Node;
                }
                else
                {
                    item.Target = TargetType.App;
                }
            }

            return item;
        }

        /// <summary>
        /// Splits on spaces and tabs outside quotes, keeping quotes inside tokens and dropping
        /// empty tokens. Example: a  "b c" d\"e gives a, "b c" and d\"e. An empty string gives an
        /// empty list.
        /// </summary>
        private static List<string> GetParameters(string parameter)
        {
            List<string> result = new List<string>();

            bool inQuote = false;
            bool skipNextQuote = false;

            StringBuilder buffer = new StringBuilder();
            foreach (char c in parameter.ToCharArray())
            {
                if (c == '"' && !skipNextQuote)
                {
                    inQuote = !inQuote;
                }

                // Toggling means a quote after \\ still opens or closes a quoted part, while a
                // quote after a single \ does not.
                if (c == '\\')
                {
                    skipNextQuote = !skipNextQuote;
                }
                else
                {
                    skipNextQuote = false;
                }

                if (!inQuote && (c == ' ' || c == '\t'))
                {
                    if (buffer.Length != 0)
                    {
                        result.Add(buffer.ToString());
                        buffer = new StringBuilder();
                    }

                    continue;
                }

                buffer.Append(c);
            }

            if (buffer.Length != 0)
            {
                result.Add(buffer.ToString());
            }

            return result;
        }

        /// <summary>
        /// A group keeps only its name; the row's other columns are not read.
        /// </summary>
        private static ItemNode CreateGroupType(ToolsCsvRecord record)
        {
            ItemNode item = new ItemNode();
            item.Type = ItemType.Group;
            item.Name = record.ItemText;

            return item;
        }

        /// <summary>
        /// The dashes are only the text shown in the tree. A separator row is saved with no text.
        /// </summary>
        private static ItemNode CreateSeparateType()
        {
            ItemNode item = new ItemNode();
            item.Type = ItemType.Separate;
            item.Name = "----------";

            return item;
        }

        /// <summary>
        /// Rows follow the tree depth-first, with each group row followed by its children's rows.
        /// This is the layout ToItemNode reads back.
        /// </summary>
        public void FromItemNode(TreeNodeCollection root)
        {
            records.Clear();
            CreateToolsCsvRecords(records, root);
        }

        private static void CreateToolsCsvRecords(List<ToolsCsvRecord> records, TreeNodeCollection items)
        {
            // Every node is cast to ItemNode, so the tree must hold only ItemNode objects.
            foreach (ItemNode item in items)
            {
                switch (item.Type)
                {
                    case ItemType.Item:
                        records.Add(ChangeItemType(item));
                        break;
                    case ItemType.Group:
                        records.Add(ChangeGroupType(item));
                        CreateToolsCsvRecords(records, item.Nodes);
                        break;
                    case ItemType.Separate:
                        records.Add(ChangeSeparateType(item));
                        break;
                }
            }
        }

        private static ToolsCsvRecord ChangeItemType(ItemNode item)
        {
            ToolsCsvRecord record = new ToolsCsvRecord();
            record.ItemText = item.Name;

            // 実行ファイルパス
            if (item.ExecutePath != null && item.ExecutePath != "")
            {
                // Quoting keeps spaces in the path as one token when read back. With the quoting
                // added by WriteColumn, C:\x y.exe is stored as """C:\x y.exe""".
                record.ProcessName = "\"" + item.ExecutePath + "\"";
            }

            // 引数
            if (item.Parameters != null && item.Parameters.Count > 0)
            {
                // Joined with single spaces, so a parameter containing a blank splits on reload
                // unless it carries its own quotes. ["-a", "\"b c\""] becomes -a "b c".
                string arguments = item.Parameters[0];

                if (item.Parameters.Count > 1)
                {
                    for (int i = 1; i < item.Parameters.Count; i++)
                    {
                        arguments += " " + item.Parameters[i];
                    }
                }

                record.Arguments = arguments;
            }
            else
            {
                record.Arguments = null;
            }

            // ディレクトリ
            record.Directory = item.TempDirectory;

            // フラグ
            string flag = "";
            // Letters go in the order W, then R or T, then B or N. Export, wait, import and target
            // Node give WRN.
            if (item.AutoExport)
                flag += "W";
            if (item.ExitWaiting)
            {
                // R is written only together with waiting, matching the load side where R forces
                // waiting. AutoImport without ExitWaiting writes neither R nor T.
                flag += item.AutoImport ? "R" : "T";
            }
            if (item.Target == TargetType.Activity)
                flag += "B";
            else if (item.Target == TargetType.Node)
                flag += "N";

            record.Flag = flag;

            return record;
        }

        private static ToolsCsvRecord ChangeGroupType(ItemNode item)
        {
            return new ToolsCsvRecord(item.Name, null, null, null, "G");
        }

        private static ToolsCsvRecord ChangeSeparateType(ItemNode item)
        {
            return new ToolsCsvRecord(null, null, null, null, "S");
        }
    }
}
