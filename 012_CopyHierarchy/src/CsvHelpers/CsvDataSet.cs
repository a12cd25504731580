using System.Collections.Generic;
using System.Linq;
using CopyHierarchy.Utils;
using ZalriTra.WbsEditor.Properties;

namespace CopyHierarchy.CsvHelpers
{
    /// <summary>A table to write as CSV: the column titles and the rows of fields.</summary>
    public class CsvDataSet
    {
        public CsvDataSet(IList<string> header, IEnumerable<IList<string>> rows)
        {
            Header = header;
            Rows = rows.ToList();
        }

        public IList<string> Header { get; private set; }
        public List<IList<string>> Rows { get; private set; }

        /// <summary>The lines of the monthly count list, with the titles the list shows.</summary>
        public static CsvDataSet FromBaseLines(List<BaseLine> lines)
        {
            var header = new List<string> { "No.", Resources.LANG_MSG_YM, "", Resources.LANG_MSG_CUTEGORY, Resources.LANG_MSG_TASKID, Resources.LANG_MSG_TASKNAME,
                Resources.LANG_MSG_NOTE1, Resources.LANG_MSG_NOTE2, Resources.LANG_MSG_NOTE3, Resources.LANG_MSG_NOTE4, Resources.LANG_MSG_NOTE5,
                Resources.LANG_MSG_NOTE6, Resources.LANG_MSG_NOTE7, Resources.LANG_MSG_NOTE8, Resources.LANG_MSG_NOTE9, Resources.LANG_MSG_NOTE10 };
            return new CsvDataSet(header, lines.Select(l => (IList<string>)new List<string> { l.Number.ToString(), l.Date, l.Remark, l.Group, l.Id, l.Name,
                l.Note1, l.Note2, l.Note3, l.Note4, l.Note5, l.Note6, l.Note7, l.Note8, l.Note9, l.Note10 }));
        }
    }
}
