/*
 * Indexes ValvaliaActivity objects by ActivityId for lookup, cloning and priority assignment. A
 * failed lookup is recorded in a Fault flag that stays set.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ZalriTra.Kamui.Valvalia
{
	class ValvaliaActivityLibrarian
	{
		private IDictionary<string, ValvaliaActivity> dictionary = new Dictionary<string, ValvaliaActivity>();

		internal bool Fault { get; private set; }

		internal ValvaliaActivityLibrarian()
		{
		}

		internal ValvaliaActivityLibrarian(IEnumerable<ValvaliaActivity> activities)
		{
			foreach (var activity in activities)
			{
				this.Add(activity);
			}
		}

		internal void Add(ValvaliaActivity activity)
		{
			// Dictionary.Add throws ArgumentException when the id is already present.
			this.dictionary.Add(activity.ActivityId, activity);
		}

		internal ValvaliaActivity Get(string activityId)
		{
			if (!this.dictionary.TryGetValue(activityId, out ValvaliaActivity returnValue))
			{
				// When the id is missing, this returns null and latches Fault; nothing here clears
				// it.
				this.Fault = true;
			}
			return returnValue;
		}

		internal IEnumerable<ValvaliaActivity> GetAll()
		{
			return this.dictionary.Values;
		}

		internal ValvaliaActivityLibrarian Clone()
		{
			var returnValue = new ValvaliaActivityLibrarian();
			
			foreach (var activity in this.GetAll())
			{
				returnValue.Add(activity.Clone());
			}
			returnValue.Fault = this.Fault;
			return returnValue;
		}

		internal void SetPriorityByGroupNote1()
		{
			var priority = 1;

			// Activities share a group when their Notes lists are equal. Groups are ordered by
			// Notes.CompareTo from largest to smallest, and the largest gets priority 1. Example:
			// keys [B], [A,x] and [A] get priorities 1, 2 and 3.
			var groupings = this.dictionary.Values
				.ToLookup(act => act.GroupNote1)
				.OrderByDescending(grp => grp.Key);

			foreach (var grouping in groupings)
			{
				foreach (var activity in grouping)
				{
					activity.Priority = priority;
				}
				++priority;
			}
		}
	}
}
