/*
 * Pairs a sort-key enum value with a display name, and ToString returns the name, so a combo box
 * shows the text while its selected item still carries the key.
 */
namespace ZalriTra.BarSort
{
    enum SortKeyComboBoxItemKey {
        /// <summary>
        /// Values count up from StartDate at 0, so Note10 is 11.
        /// </summary>
        StartDate = 0,
        EndDate,
        Note1,
        Note2,
        Note3,
        Note4,
        Note5,
        Note6,
        Note7,
        Note8,
        Note9,
        Note10
    }
    class SortKeyComboBoxItem
    {
        internal SortKeyComboBoxItemKey Key { get; }
        internal string Name { get; }

        internal SortKeyComboBoxItem(SortKeyComboBoxItemKey key, string name) 
        {
            Key = key;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
