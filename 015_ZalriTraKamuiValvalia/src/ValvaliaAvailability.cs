/*
 * Holds a quantity available from From to To; the constructor stores the three values without
 * checking their order or sign.
 */
using System;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia
{
	using DateTime = System.DateTime;
	public class ValvaliaAvailability : IAvailability
	{
		public DateTime From { get; private set; }
		public DateTime To { get; private set; }
		public decimal Quantity { get; private set; }

		public ValvaliaAvailability(DateTime from, DateTime to, decimal quantity)
		{
			this.From = from;
			this.To = to;
			this.Quantity = quantity;
		}
	}
}
