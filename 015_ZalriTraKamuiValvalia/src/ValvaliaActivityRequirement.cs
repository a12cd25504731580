/*
 * Links one activity to one resource, with a quantity, lead, optional duration and quantity bounds
 * for the scheduler. Clone rebinds the activity by id into a cloned ValvaliaActivityLibrarian but
 * keeps the same resource object. ProfileLimit is derived from the resource's text each time it is
 * read.
 */
using System;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia
{
	using TimeSpan = System.TimeSpan;
	public class ValvaliaActivityRequirement : IWCSActivityRequirement
	{
		private const string WCSRectangleResourceCode = "WCSR";
		public IActivity Activity { get; private set; }
		public IResource Resource { get; private set; }
		public RequirementProfile ProType { get; private set; }
		public decimal Quantity { get; private set; }
		public TimeSpan Lead { get; internal set; }
		public TimeSpan? Duration { get; private set; }
		public bool IsBreakable { get; private set; }
		public object AlternateGroup { get; protected set; }
		public decimal MaximumQuantity { get; internal set; }
		public decimal MinimumQuantity { get; internal set; }
		public ProfileLimit ProfileLimit
		{
			get
			{
				// A resource whose ToString begins with "WCSR" gets Rectangle and every other
				// resource gets Blk. Resource must not be null here.
				if (!this.Resource.ToString().StartsWith(WCSRectangleResourceCode))
				{
					return ProfileLimit.Blk;
				}
				return ProfileLimit.Rectangle;
			}
		}

		/// <summary>
		/// Without explicit bounds, the allowed quantity range is 0 to decimal.MaxValue.
		/// </summary>
		internal ValvaliaActivityRequirement(IActivity activity, IResource resource, RequirementProfile proType, decimal quantity, TimeSpan lead, TimeSpan? duration, bool isBreakable, decimal maxQty = decimal.MaxValue, decimal minQty = decimal.Zero)
		{
			this.Activity = activity;
			this.Resource = resource;
			this.ProType = proType;
			this.Quantity = quantity;
			this.Lead = lead;
			this.Duration = duration;
			this.IsBreakable = isBreakable;
			this.MaximumQuantity = maxQty;
			this.MinimumQuantity = minQty;
		}

		internal ValvaliaActivityRequirement Clone(ValvaliaActivityLibrarian activities)
		{
			// Activity must be a ValvaliaActivity or the cast throws. An id missing from the
			// librarian leaves Activity null and sets the librarian's Fault.
			return new ValvaliaActivityRequirement(activities.Get(((ValvaliaActivity)(this.Activity)).ActivityId), this.Resource, this.ProType, this.Quantity, this.Lead, this.Duration, this.IsBreakable, this.MaximumQuantity, this.MinimumQuantity);
		}

		internal void SetResource(ValvaliaResource resource)
		{
			this.Resource = resource;
		}

		internal void SetUnbreakable()
		{
			this.IsBreakable = false;
		}

		public override string ToString()
		{
			return this.Activity + "-" + this.Resource + ":" + this.Quantity;
		}
	}
}
