// Stand-in for Excel's Application, Workbooks, Workbook, Sheets, Styles, Style and Font. Excel shows
// its workbooks when it becomes visible: here each open workbook is then written as <Name>.txt
// (see Worksheet.Write) into Application.OutputFolder.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Excel
{
    public partial class Application
    {
        private bool visible;

        /// <summary>Where the workbooks are written when Excel is shown: the environment variable
        /// EXCEL_STANDIN_OUTPUT when set, else the current directory.</summary>
        public static string OutputFolder => Environment.GetEnvironmentVariable("EXCEL_STANDIN_OUTPUT") ?? ".";

        public Application()
        {
            Workbooks = new Workbooks();
        }

        public Workbooks Workbooks { get; }
        public Workbook ActiveWorkbook { get { return Workbooks.Count == 0 ? null : Workbooks[Workbooks.Count]; } }
        public Sheets Worksheets { get { return ActiveWorkbook.Worksheets; } }
        public bool ScreenUpdating { get; set; } = true;
        public bool DisplayAlerts { get; set; } = true;

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (value && !visible)
                {
                    foreach (Workbook book in Workbooks) book.Write(Path.Combine(OutputFolder, book.Name + ".txt"));
                }
                visible = value;
            }
        }

        public void Quit()
        {
            Workbooks.Close();
            visible = false;
        }
    }

    public partial class Workbooks : List<Workbook>
    {
        private int added;

        /// <summary>A new workbook, named Book1, Book2, … as Excel names them, with one sheet.</summary>
        public Workbook Add(object Template = null)
        {
            var book = new Workbook("Book" + ++added);
            base.Add(book);
            return book;
        }

        /// <summary>Closes every workbook, discarding what was not saved.</summary>
        public void Close()
        {
            Clear();
        }

        public new Workbook this[int index] { get { return base[index - 1]; } }
    }

    public partial class Workbook
    {
        internal Workbook(string name)
        {
            Name = name;
            Styles = new Styles();
            Worksheets = new Sheets();
            Worksheets.Add(new Worksheet(this, "Sheet1"));
        }

        public string Name { get; }
        public Styles Styles { get; }
        public Sheets Worksheets { get; }

        /// <summary>Writes the workbook as text: its Normal style, then each sheet.</summary>
        public void Write(string path)
        {
            using (var writer = new StreamWriter(path))
            {
                writer.WriteLine("Workbook " + Name);
                writer.WriteLine("Normal style font: " + Styles["Normal"].Font);
                foreach (Worksheet sheet in Worksheets) sheet.Write(writer);
            }
        }
    }

    public partial class Sheets : List<Worksheet>
    {
        /// <summary>The sheet by its 1-based number.</summary>
        public new Worksheet this[int index] { get { return base[index - 1]; } }
    }

    public partial class Styles
    {
        private readonly Dictionary<string, Style> styles = new Dictionary<string, Style>();

        public Style this[object name]
        {
            get
            {
                string key = name.ToString();
                if (!styles.TryGetValue(key, out Style style)) styles[key] = style = new Style();
                return style;
            }
        }
    }

    public partial class Style
    {
        public Font Font { get; } = new Font { Name = "Calibri", Size = 11.0 };
    }

    /// <summary>A font as Excel's object model types it: every property a Variant.</summary>
    public partial class Font
    {
        public object Name { get; set; }
        public object Size { get; set; }
        public object Bold { get; set; }
        public object Italic { get; set; }

        public override string ToString()
        {
            return string.Format("{0} {1}pt{2}{3}", Name, Size, IsOn(Bold) ? " bold" : "", IsOn(Italic) ? " italic" : "");
        }

        /// <summary>True, msoTrue (-1) and msoCTrue (1) switch a flag on.</summary>
        private static bool IsOn(object flag)
        {
            return flag != null && (flag is bool b ? b : Convert.ToInt32(flag) != 0);
        }
    }
}
