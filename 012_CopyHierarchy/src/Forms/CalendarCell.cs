/*
 * Provides a DataGridView text cell that holds a nullable DateTime and shows and parses it as a
 * date, or a date with minutes, depending on a calendar unit in minutes. A unit below 1440 means
 * times are shown. Settings come from the constructor but can be overridden per cell by a
 * DateTimeCellStyle placed in the cell style's Tag, which both formatting and parsing consult. In
 * EF mode an end at midnight is displayed as 24:00 of the previous day, and parsing reverses this
 * so the two round-trip. Parsed values are rounded up to the calendar unit.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ZalriTra.WbsEditor.Properties;

namespace CopyHierarchy.Forms
{
    /// <summary>
    /// DatagridViewのセルにカレンダー入力機能を追加したクラス
    /// </summary>
    public class CalendarCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// セルのスタイルによるカレンダー単位(分)
        /// </summary>
        private int calendarUnit;

        /// <summary>
        /// 時刻入力を含むか
        /// </summary>
        private bool withTime;

        /// <summary>
        /// EF表示であるか
        /// </summary>
        private bool isEf;

        /// <summary>
        /// コントロールの型
        /// </summary>
        private Type editType;


        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public CalendarCell()
            : this(false, 1440, true)
        {
        }

        /// <summary>
        /// 引数ありのコンストラクタ
        /// </summary>
        /// <param name="isEf">EF表示かどうか</param>
        /// <param name="calendarUnit">カレンダー単位</param>
        /// <param name="isTextBox">セルのスタイルがテキストボックスかどうか</param>
        public CalendarCell(bool isEf, int calendarUnit, bool isTextBox)
        {
            this.calendarUnit = calendarUnit;
            // 1440 is the number of minutes per day; a unit of a day or more means date-only
            // display and editing.
            this.withTime = calendarUnit < 1440;
            // A plain text box takes precedence over the pickers; otherwise a picker that can edit
            // the time is used only when the unit is below a day.
            if (isTextBox)
            {
                editType = typeof(DataGridViewTextBoxEditingControl);
            }
            else if (withTime)
            {
                editType = typeof(DateTimeEditingControl);
            }
            else
            {
                editType = typeof(CalendarEditingControl);
            }

            this.isEf = isEf;

            if (withTime)
            {
                Style.Format = "yyyy/MM/dd HH:mm";
            }
            else
            {
                Style.Format = "yyyy/MM/dd";
            }
        }

        /// <summary>
        /// EditingControlを初期化をします
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="initialFormattedValue"></param>
        /// <param name="dataGridViewCellStyle"></param>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // Only the picker controls, including DateTimeEditingControl which derives from
            // CalendarEditingControl, need the raw value; a text box editor keeps the formatted
            // text set by the base call.
            var control = DataGridView.EditingControl as CalendarEditingControl;
            if (control != null)
            {
                control.Value = (DateTime?)Value;
            }
        }

        /// <summary>
        /// セルの型
        /// </summary>
        public override Type EditType
        {
            get
            {
                return editType;
            }
        }

        /// <summary>
        /// 値の型
        /// </summary>
        public override Type ValueType
        {
            get
            {
                return typeof(DateTime?);
            }
        }

        /// <summary>
        /// 新規行の値
        /// </summary>
        public override object DefaultNewRowValue
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// データの値から表示するときの値に変換する
        /// </summary>
        /// <param name="value">データの値</param>
        /// <param name="rowIndex">行番号</param>
        /// <param name="cellStyle">セルのスタイル</param>
        /// <param name="valueTypeConverter"></param>
        /// <param name="formattedValueTypeConverter"></param>
        /// <param name="context"></param>
        /// <returns>表示のための値</returns>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value != null && value is DateTime?)
            {
                var style = cellStyle.Tag as DateTimeCellStyle;

                // Settings from a DateTimeCellStyle in the style's Tag take precedence over the
                // cell's own fields.
                var e = style != null ? style.IsEf : isEf;
                var w = style != null ? style.CalendarUnit < 1440 : withTime;
                var date = (DateTime)value;
                // Zero ticks, that is DateTime.MinValue, is treated as no date and shown empty.
                if (date.Ticks == 0)
                {
                    return null;
                }
                // EF shows an end at midnight as the end of the previous day: a value of day N+1
                // 00:00 appears as day N 24:00, or just day N without time.
                if (e && date.TimeOfDay.Ticks == 0)
                {
                    return w
                        ? date.AddDays(-1).ToString("yyyy/MM/dd 24:00")
                        : date.AddDays(-1).ToString("yyyy/MM/dd");
                }

                var dateTimeStr = w ? "yyyy/MM/dd HH:mm" : "yyyy/MM/dd";
                return date.ToString(dateTimeStr);
            }
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        /// <summary>
        /// 入力した値から値に変換する
        /// </summary>
        /// <param name="formattedValue">入力した値</param>
        /// <param name="cellStyle">セルのスタイル</param>
        /// <param name="formattedValueTypeConverter"></param>
        /// <param name="valueTypeConverter"></param>
        /// <returns>値</returns>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // Empty input is rejected with an exception instead of becoming null.
            if (formattedValue == null || formattedValue.Equals(""))
            {
                throw new FormatException(Resources.LANG_MSG_NONULL);
            }

            var plus1NonTime = false;

            var style = cellStyle.Tag as DateTimeCellStyle;
            var isEf = style != null ? style.IsEf : this.isEf;
            var caliU = style != null ? style.CalendarUnit : calendarUnit;

            // 入力がフォーマットされた文字列の場合
            if (formattedValue is string)
            {
                var str = (string)formattedValue;
                if (isEf)
                {
                    // END-TERMで時刻が24:00の場合対策
                    if (str.EndsWith("24:00"))
                    {
                        // The 24:00 suffix is stripped and made up for by adding one day later, so
                        // day N 24:00 becomes day N+1 00:00, matching how GetFormattedValue
                        // displays it.
                        formattedValue = str = str.Substring(0, str.Length - 5);
                        plus1NonTime = true;
                    }

                    // 文字列の解析に成功しない場合、変更させない
                    DateTime parsedValue;
                    if (!DateTime.TryParse(str, out parsedValue))
                    {
                        // Unparseable text returns the stored value, leaving the cell unchanged
                        // instead of raising a format error.
                        return GetValue(OwningRow.Index);
                    }

                    // 日付のみの場合は所要時間1日とするため、1日後の24時(+=24時間)とする
                    var dateOnlyCheck = new Regex(@"^ *(\d+)/(\d+)/(\d+) *$");
                    // In EF mode a date without time is read as the end of that day, so day N
                    // becomes day N+1 00:00; text left after stripping 24:00 also matches here,
                    // but the flag is already set.
                    if (dateOnlyCheck.Match(str).Success)
                    {
                        plus1NonTime = true;
                    }
                }
                else
                {
                    // 文字列の解析に成功しない場合、変更させない
                    DateTime parsedValue;
                    if (!DateTime.TryParse(str, out parsedValue))
                    {
                        return GetValue(OwningRow.Index);
                    }
                }
            }

            // stringからデータの値への変換 
            var value = base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);

            // カレンダー単位が指定されていたら端数を切り上げしてカレンダー単位の時刻とする
            if (value != null && value is DateTime?)
            {
                var dtVal = (DateTime)value;

                // 時刻指定なしの入力のだった場合は、時刻指定をした場合より所要時間が1日分短くなるので、1日を足して調整する
                if (plus1NonTime)
                {
                    dtVal = dtVal.AddDays(1);
                }

                // Rounds up to a whole multiple of the unit in minutes counted from tick zero,
                // after dropping seconds: with a unit of 30, 09:10 becomes 09:30 and 09:30 stays;
                // with 1440 any time after midnight moves to the next midnight. Units that divide
                // 1440 therefore stay aligned to day boundaries.
                value = new DateTime((((dtVal.Ticks / TimeSpan.TicksPerMinute) + caliU - 1) / caliU) * caliU * TimeSpan.TicksPerMinute);
            }

            return value;
        }

        /// <summary>
        /// コピー
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The per-cell fields are copied explicitly so a clone keeps this cell's unit, EF mode
            // and editor type.
            var cell = (CalendarCell)base.Clone();
            cell.calendarUnit = calendarUnit;
            cell.withTime = withTime;
            cell.isEf = isEf;
            cell.editType = editType;
            return cell;
        }
    }

    /// <summary>
    /// Picker editor that shows the date and time to the minute, chosen when the unit is below a
    /// day.
    /// </summary>
    class DateTimeEditingControl : CalendarEditingControl
    {
        public DateTimeEditingControl()
        {
            CustomFormat = "yyyy/MM/dd HH:mm";
            Format = DateTimePickerFormat.Custom;
        }
    }

    /// <summary>
    /// Per-cell override placed in a cell style's Tag; Format is derived from the unit by the same
    /// 1440 rule the cell uses.
    /// </summary>
    internal class DateTimeCellStyle
    {
        public bool IsEf { get; set; }
        public int CalendarUnit { get; set; }
        public string Format { get; set; }

        public DateTimeCellStyle(bool isEf, int calendarUnit)
        {
            IsEf = isEf;
            CalendarUnit = calendarUnit;
            Format = calendarUnit < 1440 ? "yyyy/MM/dd HH:mm" : "yyyy/MM/dd";
        }
    }

}
