/*
 * Keeps one ValvaliaCalendar per work pattern and creates it on the first Get, so items can be
 * added before a calendar is registered.
 */
using System.Collections.Generic;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia
{
	class ValvaliaCalendarLibrarian
	{
		private IDictionary<long, ValvaliaCalendar> dictionary = new Dictionary<long, ValvaliaCalendar>();

		internal void Add(ValvaliaCalendar calendar)
		{
			// Throws if the pattern is already present, including a calendar that Get created on
			// demand.
			this.dictionary.Add(calendar.WorkPattern, calendar);
		}

		internal void Add(long workPattern, ICalendarItem item)
		{
			this.Get(workPattern).Add(item);
		}

		internal ValvaliaCalendar Get(long workPattern)
		{
			if (!this.dictionary.TryGetValue(workPattern, out ValvaliaCalendar returnValue))
			{
				returnValue = new ValvaliaCalendar(workPattern);
				this.dictionary.Add(workPattern, returnValue);
			}
			return returnValue;
		}

		internal bool Contains(long workPattern)
		{
			return this.dictionary.ContainsKey(workPattern);
		}

		internal IEnumerable<ValvaliaCalendar> GetAll()
		{
			return this.dictionary.Values;
		}

		internal ValvaliaCalendarLibrarian Clone()
		{
			// The copy has its own dictionary but shares the calendar objects, so items added to a
			// calendar show in both.
			var returnValue = new ValvaliaCalendarLibrarian();

			foreach (var calendar in this.GetAll())
			{
				returnValue.Add(calendar);
			}
			return returnValue;
		}
	}
}
