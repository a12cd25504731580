/*
 * Lets a list of strings act as a value key. CompareTo orders two lists item by item, and Equals
 * and GetHashCode let equal lists share one dictionary or lookup key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalriTra.Kamui.Valvalia
{
	class Notes : List<string>, IComparable, IEquatable<object>
	{
		int IComparable.CompareTo(Object obj)
		{
			if (!(obj is Notes other))
			{
				return 1;
			}
			// This loop has no exit condition; each pass returns once either list runs out. A list
			// that is a prefix of the other sorts first, and equal lists give 0.
			for (var i = 0;; ++i)
			{
				if (Count < i + 1)
				{
					if (other.Count < i + 1)
					{
						return 0;
					}
					else
					{
						return -1;
					}
				}
				else if (other.Count < i + 1)
				{
					return 1;
				}
				// Null sorts before any string, and two nulls at the same index count as equal.
				if (this[i] == null)
				{
					if (other[i] != null)
					{
						return -1;
					}
				}
				else
				{
					if (other[i] == null)
					{
						return 1;
					}
					else
					{
						var compareTo = this[i].CompareTo(other[i]);

						if (compareTo != 0)
						{
							return compareTo;
						}
					}
				}
			}
		}

		public override bool Equals(object other)
		{
			if (!(other is Notes))
			{
				return false;
			}
			var otherList = other as List<string>;

			if (Count != otherList.Count)
			{
				return false;
			}
			for (var i = 0; i < Count; ++i)
			{
				if (this[i] != otherList[i])
				{
					return false;
				}
			}
			return true;
		}

		public override int GetHashCode()
		{
			// Hashes the concatenation, so ["ab"] and ["a","b"] collide. An empty list hashes as
			// the empty string.
			return this.Aggregate("", (x, y) => x + y).GetHashCode();
		}
	}
}
