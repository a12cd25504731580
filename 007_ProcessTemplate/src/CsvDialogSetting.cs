/*
 * Holds the choices for CSV export: the text encoding, a line-ending flag, the target directory
 * and four flags for which exports to produce.
 */
using System.IO;
using System.Text;

namespace ProcessTemplate
{
	public class CsvDialogSetting
	{
        private Encoding encoding;
        private bool newLine;
        private string directory;
        /// <summary>
        /// The slot order is Machine, Resource, ManufactureNumber, All, matching the properties
        /// below.
        /// </summary>
        private bool[] checkCsv = new bool[4];

		public CsvDialogSetting(int codePage, bool newLine, string directory, bool machine, bool resource, bool manufactureNumber, bool all)
		{
            try
            {
                // Any failure to get the code page, such as an unknown number, falls back to
                // Encoding.Default instead of failing construction.
                encoding = Encoding.GetEncoding(codePage);
            }
            catch
            {
                encoding = Encoding.Default;
            }
            this.newLine = newLine;
            this.directory = directory;
            this.checkCsv[0] = machine;
            this.checkCsv[1] = resource;
            this.checkCsv[2] = manufactureNumber;
            this.checkCsv[3] = all;
        }

        public Encoding Encoding { get { return encoding; } set { encoding = value; } }
        public bool NewLine { get { return newLine; } set { newLine = value; } }
        public string Directory { get { return directory; } set { directory = value; } }
        public bool Machine { get { return checkCsv[0]; } set { checkCsv[0] = value; } }
        public bool Resource { get { return checkCsv[1]; } set { checkCsv[1] = value; } }
        public bool ManufactureNumber { get { return checkCsv[2]; } set { checkCsv[2] = value; } }
        public bool All { get { return checkCsv[3]; } set { checkCsv[3] = value; } }
	}
}
