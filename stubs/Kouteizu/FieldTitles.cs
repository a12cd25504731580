// Stand-in for the product library's KZDocument.GetActivityBarDialogFieldTitle: the titles the
// user gave the fields of the activity-bar dialog, kept in the table A_FIELDTITLE(FIELD, TITLE)
// (FIELD e.g. NOTE1 … NOTE10).
using System.Data;
using System.Linq;
using Kouteizu.DataType;

namespace Kouteizu.Network
{
    public partial class KZDocument
    {
        /// <summary>The field's title; the default when the document gives none.</summary>
        public string GetActivityBarDialogFieldTitle(string field, string defaultTitle)
        {
            DataRow row = KZDataSet.Tables["A_FIELDTITLE"]?.Rows.Cast<DataRow>().FirstOrDefault(r => KZConvert.To<string>(r["FIELD"]) == field);
            string title = row == null ? null : KZConvert.To<string>(row["TITLE"]);
            return string.IsNullOrEmpty(title) ? defaultTitle : title;
        }
    }
}
