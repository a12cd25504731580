/*
 * Supplies grid columns and cells for numbers that must stay between a minimum and a maximum held
 * on the column. A column creates its cell template, and each cell, when parsing typed text, looks
 * up its owning column's bounds and throws ArgumentOutOfRangeException if the value falls outside
 * them. Duration columns add a Unit divisor: cells show the stored integer divided by Unit and
 * multiply typed numbers by it, while the column keeps its header suffix and template cell in step
 * with that Unit. Resource duration cells also show zero as blank and read blank back as zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace CopyHierarchy.DataView
{
	/// <summary>
	/// 有効値の最大最小値のあるセルや列の基底クラス
	/// </summary>
	/// <typeparam name="TValue">セルが表現する値の型</typeparam>
	public class NumericValueColumnBase<TValue> : DataGridViewTextBoxColumn where TValue : IComparable
	{
		/// <summary>
		/// Cells read these bounds through OwningColumn at parse time, so changing them affects the
		/// next edit in every cell of the column.
		/// </summary>
		private TValue minValue;
		private TValue maxValue;

		/// <summary>
		/// セルが表現する値の最小値
		/// </summary>
		public TValue MinValue
		{
			get
			{
				return minValue;
			}
			set
			{
				if (!minValue.Equals(value))
				{
					minValue = value;
				}
			}
		}

		/// <summary>
		/// セルが表現する値の最大値
		/// </summary>
		public TValue MaxValue
		{
			get
			{
				return maxValue;
			}
			set
			{
				if (!maxValue.Equals(value))
				{
					maxValue = value;
				}
			}
		}

		protected NumericValueColumnBase(TValue initialMinValue, TValue initialMaxValue)
		{
			minValue = initialMinValue;
			maxValue = initialMaxValue;
		}
	}

	/// <summary>
	/// 有効値の最大最小値のあるセルや列を実装するクラス。
	/// DataGridViewColumn.CellTemplate プロパティに使用するセル ビューの種類を指定できる
	/// </summary>
	/// <typeparam name="TValue">セルが表現する値の型</typeparam>
	/// <typeparam name="TCell">セル ビューの型</typeparam>
	public class NumericValueColumn<TValue, TCell> : NumericValueColumnBase<TValue> where TValue : IComparable where TCell : DataGridViewCell, new()
	{
		protected NumericValueColumn(TValue initialMinValue, TValue initialMaxValue)
			: base(initialMinValue, initialMaxValue)
		{
			// Right alignment is set on the template, which the grid copies for new cells.
			var cell = new TCell();
			cell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			CellTemplate = cell;
		}
	}

	/// <summary>
	/// 日数を表現する列を実装するクラス。ミリ秒で表現する日数を日、時、分のいずれかに変換して
	/// 入出力する
	/// </summary>
	public class DurationColumn<TCell> : NumericValueColumn<int, TCell> where TCell : DurationCell, new()
	{
		/// <summary>
		/// Keys are the Unit divisors the header knows; a Unit not in the map still divides values
		/// but gets the key-1 suffix.
		/// </summary>
		private static readonly Dictionary<int, string> SuffixMap = new Dictionary<int, string>
		{
			{ 1440, ZalriTra.WbsEditor.Properties.Resources.LANG_MSG_KDAY },
			{   60, ZalriTra.WbsEditor.Properties.Resources.LANG_MSG_KHOUR2 },
			{    1, ZalriTra.WbsEditor.Properties.Resources.LANG_MSG_KMIN },
		};

		private int unit;
        
		/// <summary>
		/// 表現する値の単位
		/// </summary>
		public int Unit
		{
			get
			{
				return unit;
			}
			set
			{
				if (unit != value)
				{
					unit = value;

					// セルが表示するときに単位を使用する。
					// 列に単位が更新されても、セルは自身の単位を更新しないため、
					// ここで明示的に指定する
					var cell = CellTemplate as TCell;
					if (cell != null)
					{
						cell.Unit = value;
					}

					// ヘッダの単位名は、列が参照する単位から生成する
					var text = HeaderText;
					// Strips the first suffix from the map that the header already ends with, so
					// switching units replaces the old suffix instead of stacking them; setting
					// Unit 60 on a header ending in the 1440 suffix leaves the base text followed
					// by the 60 suffix.
					foreach (var suffix in SuffixMap.Values)
					{
						if (text.EndsWith(suffix))
						{
							text = text.Substring(0, text.Length - suffix.Length);
							break;
						}
					}
					text += SuffixMap.ContainsKey(unit) ? SuffixMap[unit] : SuffixMap[1];
					HeaderText = text;
				}
			}
		}

		/// <summary>
		/// Durations cannot be negative: the range is zero to int.MaxValue.
		/// </summary>
		public DurationColumn()
			: base(0, int.MaxValue)
		{
		}
	}

	/// <summary>
	/// 日数を表現する日数列を実装するクラス。ミリ秒で表現する日数を日、時、分のいずれかに変換して
	/// 入出力する
	/// </summary>
	public class DurationColumn : DurationColumn<DurationCell>
	{
	}

	/// <summary>
	/// 日数を表現するリソース日数列を実装するクラス。ミリ秒で表現する日数を日、時、分のいずれかに変換して
	/// 入出力する
	/// </summary>
	public class ResourceDurationColumn : DurationColumn<ResourceDurationCell>
	{
	}

	/// <summary>
	/// 日数を入出力する列のためのテキスト ボックス列を実装するクラス。ミリ秒で表現する日数を
	/// 日、時、分のいずれかに変換して入出力する
	/// </summary>
	public class DurationCell : DataGridViewTextBoxCell
	{
		/// <summary>
		/// 表現する値の単位
		/// </summary>
		public int Unit;

		/// <summary>
		/// セルから列に割り当てることが出来る値ではない場合に例外を送出する
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException" />
		private void VerifyDuration(int duration)
		{
			// Cells outside a NumericValueColumnBase<int> column skip the range check entirely.
			var column = OwningColumn as NumericValueColumnBase<int>;
			if (column != null)
			{
				if (duration < column.MinValue || duration > column.MaxValue)
				{
					throw new ArgumentOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// ミリ秒単位の日数からセルのテキストを生成する
		/// </summary>
		protected override object GetFormattedValue(
			object value,
			int rowIndex,
			ref DataGridViewCellStyle cellStyle,
			TypeConverter valueTypeConverter,
			TypeConverter formattedValueTypeConverter,
			DataGridViewDataErrorContexts context)
		{
			if (value is int)
			{
				// Integers become a double quotient so fractions show: stored 90 with Unit 60
				// formats as 1.5. Other values, such as null, go to the base unchanged.
				value = (double)(int)value / Unit;
			}
			return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
		}

		/// <summary>
		/// セルのテキストからミリ秒単位の日数が有意であるか検査し、有意であるならセルの値を更新する
		/// </summary>
		public override object ParseFormattedValue(object formattedValue,
			DataGridViewCellStyle cellStyle,
			TypeConverter formattedValueTypeConverter,
			TypeConverter valueTypeConverter)
		{
			double unitValue;
			// Typed numbers are multiplied by Unit and truncated by the int cast: "1.5" with Unit
			// 60 gives 90, "0.01" gives 0, and "-1" gives -60, which throws.
			if (formattedValue != null && double.TryParse(formattedValue.ToString(), out unitValue))
			{
				var duration = (int)(unitValue * Unit);
				VerifyDuration(duration);
				return duration;
			}

			// Text that double.TryParse rejects falls back to the base conversion, whose integer
			// result is scaled by Unit the same way.
			var value = base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
			if (value is int)
			{
				var duration = (int)value * Unit;
				VerifyDuration(duration);
				return duration;
			}

			if (value is int?)
			{
				var duration = (int?)value;
				if (duration.HasValue)
				{
					var valueDuration = duration.Value * Unit;
					VerifyDuration(valueDuration);
					return valueDuration;
				}
			}

			// Anything else, including a null from the base, is returned unscaled and unchecked.
			return value;
		}

		/// <summary>
		/// セルの複製を作成する
		/// </summary>
		/// <remarks>DataGridViewColimnから呼びされる</remarks>
		public override object Clone()
		{
			// Copying Unit matters because the grid builds row cells by cloning the template,
			// which is how the column's Unit reaches new cells.
			var dest = (DurationCell)base.Clone();
			dest.Unit = Unit;
			return dest;
		}
	}

	public class ResourceDurationCell : DurationCell
	{
		/// <summary>
		/// 数字の 0 を "" に変換する
		/// </summary>
		protected override object GetFormattedValue(
			object value,
			int rowIndex,
			ref DataGridViewCellStyle cellStyle,
			TypeConverter valueTypeConverter,
			TypeConverter formattedValueTypeConverter,
			DataGridViewDataErrorContexts context)
		{
			// Zero shows as blank so that unused resource durations stay empty;
			// ParseFormattedValue reverses this.
			if (value is int && value.Equals(0))
			{
				return "";
			}
			return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
		}

		/// <summary>
		/// "" を数字の 0 に変換する
		/// </summary>
		public override object ParseFormattedValue(
			object formattedValue,
			DataGridViewCellStyle cellStyle,
			TypeConverter formattedValueTypeConverter,
			TypeConverter valueTypeConverter)
		{
			// Null or empty text becomes 0 before the base parse, so clearing a cell stores zero
			// rather than failing; text of only spaces is not caught here.
			if (formattedValue == null || "".Equals(formattedValue))
			{
				return 0;
			}
			return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
		}
	}

	/// <summary>
	/// 有効値の最大最小値のある列を実装するクラス。
	/// 有効値を超えた値を更新できない
	/// </summary>
	public class NumericCell<TValue> : DataGridViewTextBoxCell where TValue : IComparable
	{
		/// <summary>
		/// セルから列に割り当てることが出来る値ではない場合に例外を送出する
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException" />
		private void VerifyRange(TValue value)
		{
			var column = OwningColumn as NumericValueColumnBase<TValue>;
			if (column != null)
			{
				if (column.MinValue.CompareTo(value) > 0 || column.MaxValue.CompareTo(value) < 0)
				{
					throw new ArgumentOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// このセルの値の型
		/// </summary>
		public override Type ValueType
		{
			get { return typeof(TValue); }
		}

		/// <summary>
		/// テキストに変換したときの型
		/// </summary>
		public override Type FormattedValueType
		{
			get { return typeof(string); }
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
			return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
		}

		/// <summary>
		/// セルのテキストからセルの値が有意であるか検査し、有意であるならセルの値を更新する
		/// </summary>
		public override object ParseFormattedValue(
			object formattedValue,
			DataGridViewCellStyle cellStyle,
			TypeConverter formattedValueTypeConverter,
			TypeConverter valueTypeConverter)
		{
			var value = base.ParseFormattedValue(
				formattedValue,
				cellStyle,
				formattedValueTypeConverter,
				valueTypeConverter);

			// The range check runs only when the base produced a TValue; any other result, such as
			// null, is returned as is.
			if (value is TValue)
			{
				VerifyRange((TValue)value);
			}

			return value;
		}
	}

	/// <summary>
	/// 有効値の最大値・最小値がある double 型の列
	/// </summary>
	public class PositiveDoubleColumn : NumericValueColumn<double, NumericCell<double>>
	{
		/// <summary>
		/// A minimum of zero makes negative entries throw during parsing.
		/// </summary>
		public PositiveDoubleColumn()
			: base(0, double.MaxValue)
		{
		}
	}
}
