/*
 * Orders ListView rows by the text of one chosen column, for use as a ListView item sorter.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace ProcessTemplate
{
    class CompareByNameComparator : IComparer
    {
        private int col;
        private readonly bool descending;

	    public CompareByNameComparator(int indexOfColumn, bool descending)
        {
            col = indexOfColumn;
			this.descending = descending;
        }

        public int ColumnIndex
        {
            get
            {
                return col;
            }
        }
 
        public bool Descending
        {
            get
            {
                return descending;
            }
        }

        public int Compare(object xx, object yy)
        {
            ListViewItem x = (ListViewItem)xx;
            ListViewItem y = (ListViewItem)yy;
            int result = String.Compare(x.SubItems[col].Text, y.SubItems[col].Text);
            // Ties on the chosen column are broken by comparing sub-items from the first one
            // rightward, so rows equal in that column still get a fixed order.
            for (int i = 0; result == 0 && i < x.SubItems.Count; i++)
                result = String.Compare(x.SubItems[i].Text, y.SubItems[i].Text);
            // Negating the result reverses the order for descending sorts.
            return descending ? -result : result;
        }
    }
}
