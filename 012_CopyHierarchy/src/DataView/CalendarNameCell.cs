/*
 * Maps work-pattern numbers to names for a drop-down cell: formatting looks the number up in
 * Names, parsing returns the first key whose name matches, and clones share one dictionary.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace CopyHierarchy.DataView
{
    /// <summary>
    /// A drop-down cell that shows and offers work patterns by name while its value is the
    /// pattern's number.
    /// </summary>
    internal class CalendarNameCell : DataGridViewComboBoxCell
    {
        public Dictionary<int, string> Names = new Dictionary<int, string>();

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            string name;
            // A value that is not an int, or a number missing from Names, shows as an empty
            // string.
            return value is int && Names.TryGetValue((int)value, out name) ? name : string.Empty;
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // A name with no entry makes First throw InvalidOperationException, which SetCellTexts
            // counts as a failed paste.
            return Names.First(p => p.Value == (string)formattedValue).Key;
        }

        public override object Clone()
        {
            var cell = (CalendarNameCell)base.Clone();
            cell.Names = Names;
            return cell;
        }
    }
}
