/*
 * A plain mutable value holding one row of the tools CSV, with its five columns in file order:
 * item text, process, arguments, directory and flag. Being a struct, a copy read from the list is
 * independent of the list's element.
 */
namespace ZalriTra.ToolsCsvEditor
{
    public struct ToolsCsvRecord
    {
        private string itemText;
        private string processName;
        private string arguments;
        private string directory;
        private string flag;

        public string ItemText
        {
            get { return itemText; }
            set { itemText = value; }
        }

        public string ProcessName
        {
            get { return processName; }
            set { processName = value; }
        }

        public string Arguments
        {
            get { return arguments; }
            set { arguments = value; }
        }

        public string Directory
        {
            get { return directory; }
            set { directory = value; }
        }

        /// <summary>
        /// Letters choosing the row's kind and options. Null or empty means an item with default
        /// options.
        /// </summary>
        public string Flag
        {
            get { return flag; }
            set { flag = value; }
        }

        public ToolsCsvRecord(string itemText, string processName, string arguments, string directory, string flag)
        {
            this.itemText = itemText;
            this.processName = processName;
            this.arguments = arguments;
            this.directory = directory;
            this.flag = flag;
        }
    }
}
