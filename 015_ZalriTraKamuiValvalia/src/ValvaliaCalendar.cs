/*
 * A calendar identified by a numeric work pattern, which is both its ToString text and its key in
 * ValvaliaCalendarLibrarian; Add appends items in insertion order.
 */
using System.Collections.Generic;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia
{
	public class ValvaliaCalendar : ICalendar
	{
		public IEnumerable<ICalendarItem> CalendarItems => this.items;

		internal long WorkPattern { get; }

		private ICollection<ICalendarItem> items;

		internal ValvaliaCalendar(long workPattern)
		{
			this.WorkPattern = workPattern;
			this.items = new List<ICalendarItem>();
		}

		internal void Add(ICalendarItem item)
		{
			this.items.Add(item);
		}

		public override string ToString()
		{
			return this.WorkPattern.ToString();
		}
	}
}
