// Stand-in for the product library's Kouteizu.IO: a document's storage as a transport folder of
// <TABLE>.csv files (first line the column names) or a .kzd file, a zip of the same files.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace Kouteizu.IO
{
    /// <summary>Reads and writes the tables of a document.</summary>
    public abstract class StorageIO
    {
        protected StorageIO(Encoding encoding)
        {
            Encoding = encoding;
        }

        public Encoding Encoding { get; }

        /// <summary>The tables of the document as text: table name → CSV content.</summary>
        internal abstract Dictionary<string, string> ReadFiles(string path);

        internal abstract void WriteFiles(string path, Dictionary<string, string> files);

        internal DataSet Read(string path)
        {
            try
            {
                var set = new DataSet("KZDocument");
                foreach (var file in ReadFiles(path))
                {
                    set.Tables.Add(Csv.Parse(file.Key, file.Value));
                }
                return set;
            }
            catch (StorageIOException) { throw; }
            catch (Exception e) when (e is IOException || e is InvalidDataException || e is FormatException || e is UnauthorizedAccessException)
            {
                throw new StorageIOException(path + ": " + e.Message, e);
            }
        }

        internal void Write(string path, DataSet set)
        {
            WriteFiles(path, set.Tables.Cast<DataTable>().ToDictionary(t => t.TableName, Csv.Format));
        }
    }

    /// <summary>A transport folder: one &lt;TABLE&gt;.csv a table.</summary>
    public class StorageIOCsv : StorageIO
    {
        public StorageIOCsv(Encoding encoding) : base(encoding) { }

        internal override Dictionary<string, string> ReadFiles(string path)
        {
            if (!Directory.Exists(path)) throw new StorageIOException("No such folder: " + path);
            return Directory.GetFiles(path, "*.csv")
                .ToDictionary(f => Path.GetFileNameWithoutExtension(f), f => File.ReadAllText(f, Encoding));
        }

        internal override void WriteFiles(string path, Dictionary<string, string> files)
        {
            Directory.CreateDirectory(path);
            foreach (var file in files)
            {
                File.WriteAllText(Path.Combine(path, file.Key + ".csv"), file.Value, Encoding);
            }
        }
    }

    /// <summary>A .kzd file: a zip of the table files.</summary>
    public class StorageIOKzd : StorageIO
    {
        public StorageIOKzd(Encoding encoding) : base(encoding) { }

        internal override Dictionary<string, string> ReadFiles(string path)
        {
            if (!File.Exists(path)) throw new StorageIOException("No such file: " + path);
            using (ZipArchive zip = ZipFile.OpenRead(path))
            {
                return zip.Entries.Where(e => e.Name.EndsWith(".csv", StringComparison.OrdinalIgnoreCase))
                    .ToDictionary(e => Path.GetFileNameWithoutExtension(e.Name), e =>
                    {
                        using (var reader = new StreamReader(e.Open(), Encoding)) return reader.ReadToEnd();
                    });
            }
        }

        internal override void WriteFiles(string path, Dictionary<string, string> files)
        {
            if (File.Exists(path)) File.Delete(path);
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                foreach (var file in files)
                {
                    using (var writer = new StreamWriter(zip.CreateEntry(file.Key + ".csv").Open(), Encoding))
                        writer.Write(file.Value);
                }
            }
        }
    }

    public static class StorageIOFactory
    {
        public static StorageIO GetStorageIO(string path)
        {
            return GetStorageIO(path, new UTF8Encoding(false));
        }

        /// <summary>A folder (or a path with no extension) is a transport folder, anything else a .kzd zip.</summary>
        public static StorageIO GetStorageIO(string path, Encoding encoding)
        {
            if (Directory.Exists(path) || string.IsNullOrEmpty(Path.GetExtension(path)))
                return new StorageIOCsv(encoding);
            return new StorageIOKzd(encoding);
        }
    }

    public class StorageIOException : Exception
    {
        public StorageIOException(string message) : base(message) { }
        public StorageIOException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>CSV text ↔ a typed DataTable (column types from Storage.ColumnType).</summary>
    internal static class Csv
    {
        internal const string DateFormat = "yyyy/MM/dd HH:mm:ss";

        internal static DataTable Parse(string name, string text)
        {
            var table = new DataTable(name);
            List<List<string>> records = Split(text);
            if (records.Count == 0) return table;
            foreach (string column in records[0])
            {
                table.Columns.Add(column, Network.Storage.ColumnType(column));
            }
            foreach (List<string> record in records.Skip(1))
            {
                if (record.Count == 1 && record[0].Length == 0) continue;
                DataRow row = table.NewRow();
                for (int i = 0; i < table.Columns.Count && i < record.Count; i++)
                {
                    row[i] = ToCell(table.Columns[i].DataType, record[i]);
                }
                table.Rows.Add(row);
            }
            return table;
        }

        internal static object ToCell(Type type, string text)
        {
            return text.Length == 0 && type != typeof(string) ? DBNull.Value : DataType.KZConvert.To(type, text);
        }

        internal static string Format(DataTable table)
        {
            var sb = new StringBuilder();
            sb.Append(string.Join(",", table.Columns.Cast<DataColumn>().Select(c => Quote(c.ColumnName)))).Append("\r\n");
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                sb.Append(string.Join(",", row.ItemArray.Select(v => Quote(FromCell(v))))).Append("\r\n");
            }
            return sb.ToString();
        }

        private static string FromCell(object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            if (value is DateTime d) return d.ToString(DateFormat, CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static string Quote(string s)
        {
            return s.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
        }

        private static List<List<string>> Split(string text)
        {
            var records = new List<List<string>>();
            var record = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
                    else if (c == '"') quoted = false;
                    else field.Append(c);
                }
                else if (c == '"') quoted = true;
                else if (c == ',') { record.Add(field.ToString()); field.Clear(); }
                else if (c == '\n' || c == '\r')
                {
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
                    record.Add(field.ToString()); field.Clear();
                    records.Add(record); record = new List<string>();
                }
                else if (c != '\uFEFF' || i > 0) field.Append(c);
            }
            if (field.Length > 0 || record.Count > 0) { record.Add(field.ToString()); records.Add(record); }
            return records;
        }
    }
}
