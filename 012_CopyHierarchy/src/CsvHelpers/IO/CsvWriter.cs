using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace CopyHierarchy.CsvHelpers.IO
{
    /// <summary>Writes a CsvDataSet in Shift_JIS, the titles first; fields with a comma, a quote or a line break are quoted.</summary>
    public class CsvWriter
    {
        public void Write(CsvDataSet data, string path)
        {
            using (var writer = new StreamWriter(path, false, Encoding.GetEncoding("shift_jis")))
            {
                writer.Write(Line(data.Header));
                foreach (IList<string> row in data.Rows)
                {
                    writer.Write(Line(row));
                }
            }
        }

        private static string Line(IEnumerable<string> fields)
        {
            return string.Join(",", fields.Select(Field)) + "\r\n";
        }

        private static string Field(string field)
        {
            field = field ?? "";
            return field.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? field : "\"" + field.Replace("\"", "\"\"") + "\"";
        }
    }
}
