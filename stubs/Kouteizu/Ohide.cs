// Stand-in for the product library's ZalriTra.KzdLib.Ohide and KZDocument.GetOhides: the rows of
// the table A_OHIDE(RN, NAME, DES), where the tools keep their own settings in the document.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Kouteizu.DataType;
using ZalriTra.KzdLib;

namespace ZalriTra.KzdLib
{
    /// <summary>One A_OHIDE row: a setting's name and its value.</summary>
    public class Ohide
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}

namespace Kouteizu.Network
{
    public partial class KZDocument
    {
        /// <summary>The A_OHIDE rows in table order. Every document has that table: a document
        /// without one gets it, empty.</summary>
        public List<Ohide> GetOhides()
        {
            DataTable table = KZDataSet.Tables["A_OHIDE"];
            if (table == null)
            {
                table = KZDataSet.Tables.Add("A_OHIDE");
                foreach (string column in new[] { "RN", "NAME", "DES" }) table.Columns.Add(column, Storage.ColumnType(column));
            }
            return table.Rows.Cast<DataRow>().Select(r => new Ohide { Key = KZConvert.To<string>(r["NAME"]), Value = KZConvert.To<string>(r["DES"]) }).ToList();
        }
    }
}
