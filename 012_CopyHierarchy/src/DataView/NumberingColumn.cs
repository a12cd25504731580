/*
 * Shows a right-aligned running number in each row: the cell ignores its stored value and formats
 * its row index plus one, so the rows read 1, 2, 3 in order whatever they hold.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CopyHierarchy.DataView
{
	public class NumberingColumn : DataGridViewTextBoxColumn
	{
		public NumberingColumn()
		{
			CellTemplate = new NumberingCell();
		}

		private class NumberingCell : DataGridViewTextBoxCell
		{
			public NumberingCell()
			{
				Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			}

			/// <summary>
			/// テキストに変換したときの型
			/// </summary>
			public override Type FormattedValueType
			{
				get
				{
					return typeof(string);
				}
			}

			/// <summary>
			/// セルの値からテキストを生成する
			/// </summary>
			protected override object GetFormattedValue(
				object value,
				int rowIndex,
				ref DataGridViewCellStyle cellStyle,
				TypeConverter valueTypeConverter,
				TypeConverter formattedValueTypeConverter,
				DataGridViewDataErrorContexts context)
			{
				// Row indexes are zero-based, hence the plus one.
				return (rowIndex + 1).ToString();
			}
		}
	}
}
