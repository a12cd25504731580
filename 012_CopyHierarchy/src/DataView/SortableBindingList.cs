using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace CopyHierarchy.DataView
{
	/// <summary>
	/// Comparer for comparing row items.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	internal class ItemComparer<T>
		: IComparer<T>
	{
		readonly System.Reflection.PropertyInfo propInfo;
		readonly ListSortDirection direction;

		public ItemComparer(PropertyDescriptor prop, ListSortDirection direction)
		{
			this.direction = direction;
			// The property is looked up on T by the descriptor's name. If the name is not a public
			// property of T, propInfo is null and Compare throws.
			this.propInfo = typeof(T).GetProperty(prop.Name);
		}

		public int Compare(T x, T y)
		{
			object xValue = this.propInfo.GetValue(x, null);
			object yValue = this.propInfo.GetValue(y, null);
			var r = CompareField(xValue, yValue);
			if (this.direction == ListSortDirection.Ascending)
			{
				return r;
			}
			else
			{
				// Negating reverses the order, including the null ordering, so descending puts
				// nulls first.
				return -r;
			}
		}
		/// <summary>
		/// Compares two property values. Null values are ordered after non-null values,
		/// IComparable values are compared with CompareTo, and all others by their string form.
		/// </summary>
		/// <param name="x">A item object field/property</param>
		/// <param name="y">Source item object field/property</param>
		/// <returns></returns>
		private static int CompareField(object x, object y)
		{
			if (x == null && y == null)
			{
				return 0;
			}
			// Nulls sort after all non-null values when ascending.
			if (x == null)
			{
				return 1;
			}
			if (y == null)
			{
				return -1;
			}

			if (x is IComparable)
			{
				// Only x needs to be IComparable; comparing values of mixed types can throw.
				return ((IComparable)x).CompareTo(y);
			}

			// others will be 'compare' by their 'string' names.
			return x.ToString().CompareTo(y.ToString());
		}
	}

	/// <summary>
	/// Inheritance class for BindingList which supports sorting.
	/// This class provide bindable list that is sortable by column.
	/// </summary>
	/// <typeparam name="T">Type of item used for row as ItemType</typeparam>
	internal class ItemList<T>
		: BindingList<T>
	{
		bool isSorted;
		System.ComponentModel.PropertyDescriptor sortProperty;
		System.ComponentModel.ListSortDirection sortDirection;

		protected override bool SupportsSortingCore
		{
			get
			{
				return true;
			}
		}

		protected override void ApplySortCore(
			PropertyDescriptor prop, ListSortDirection direction)
		{
			// Sorting is in place only when the backing store is a List<T>; otherwise the list is
			// marked unsorted but still raises the change event.
			var items = Items as List<T>;
			if (items == null)
			{
				this.isSorted = false;
			}
			else
			{
				var comparer = this.GetComparer(prop, direction);
				items.Sort(comparer);
				this.isSorted = true;
			}
			this.sortProperty = prop;
			this.sortDirection = direction;
			// Reset tells bound grids to redraw the whole reordered list.
			this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		/// <summary>
		/// Removing the sort leaves the current order as it is; the earlier order is not kept.
		/// </summary>
		protected override void RemoveSortCore()
		{
		}

		protected virtual IComparer<T> GetComparer(
			PropertyDescriptor prop, ListSortDirection direction)
		{
			return new ItemComparer<T>(prop, direction);
		}

		/// <summary>
		/// Remove all items that match the predicate.
		/// </summary>
		/// <param name="pred"></param>
		public void RemoveAll(Predicate<T> pred)
		{
			// The index advances only when nothing was removed, because RemoveAt shifts the next
			// item into slot i.
			for (var i = 0; i < this.Count; )
			{
				if (pred(this[i]))
				{
					RemoveAt(i);
				}
				else
				{
					++i;
				}
			}
		}
	}
}
