/*
 * A drop-down column choosing between the Level and Total resource types: the column lists pairs
 * of display name and enum value, and its cell converts between the stored value and the shown
 * name by searching that list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ZalriTra.WbsEditor.Properties;

namespace CopyHierarchy.DataView
{
	public class ResourceProtypeColumn : DataGridViewComboBoxColumn
	{
		public ResourceProtypeColumn()
		{
			CellTemplate = new ProtypeCell();
			CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
			// The list is built only at run time, so in the designer DataSource stays unset.
			if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
				DataSource = new List<KeyValuePair<string, ResourceProtype>> {
					new KeyValuePair<string,ResourceProtype>(Resources.LANG_MSG_RESLEVEL,ResourceProtype.Level),
					new KeyValuePair<string,ResourceProtype>(Resources.LANG_MSG_TOTAL,ResourceProtype.Total)
				};
			}
			DisplayMember = "Key";
			ValueMember = "Value";
			ValueType = typeof(int);
		}

		/// <summary>Shows a type by its name and reads a chosen name back, which Mono's drop-down cell does not do.</summary>
		private class ProtypeCell : DataGridViewComboBoxCell
		{
			private IEnumerable<KeyValuePair<string, ResourceProtype>> Types
			{
				get { return (IEnumerable<KeyValuePair<string, ResourceProtype>>)((DataGridViewComboBoxColumn)OwningColumn).DataSource; }
			}

			protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
				TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
			{
				// The stored value is compared as an int against each pair's enum value; null
				// shows as empty, and a value matching no pair makes First throw
				// InvalidOperationException.
				return value == null ? string.Empty : Types.First(p => (int)p.Value == Convert.ToInt32(value)).Key;
			}

			public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
				TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
			{
				// Looks up the pair by exact display text and returns its enum value; text
				// matching no name throws.
				return Types.First(p => p.Key == (string)formattedValue).Value;
			}
		}
	}
}
