using System.Drawing;
using System.Windows.Forms;

namespace CopyHierarchy.SearchConditions
{
    /// <summary>
    /// Finds the next or previous cell, row by row from the current position, whose shown text
    /// matches the search string, and selects it alone.
    /// </summary>
    public class SearchCondition : BaseSearchSubstitutionCondition
    {
        public SearchCondition(DataGridView view)
            : base(view)
        {
        }

        /// <summary>Searches forward; with wrapAround it goes on from the first cell after the last.</summary>
        public bool SearchNext(bool wrapAround)
        {
            return Search(1, wrapAround);
        }

        /// <summary>Searches backward; with wrapAround it goes on from the last cell after the first.</summary>
        public bool SearchPrev(bool wrapAround)
        {
            return Search(-1, wrapAround);
        }

        private bool Search(int step, bool wrapAround)
        {
            int columns = view.Columns.Count;
            int count = rows.Count * columns;
            if (count == 0)
            {
                return false;
            }
            int start = currentPosition.Y * columns + currentPosition.X;
            for (int i = 1; i <= count; i++)
            {
                int index = start + step * i;
                if (index < 0 || index >= count)
                {
                    if (!wrapAround)
                    {
                        return false;
                    }
                    index = (index % count + count) % count;
                }
                int row = index / columns;
                int column = index % columns;
                DataGridViewCell cell = rows[row].Cells[column];
                if (cell.Visible && !rows[row].IsNewRow && Matches(searchString, cell.FormattedValue as string))
                {
                    SelectedAllCells(false);
                    SelectedCell(column, row, true);
                    currentPosition = new Point(column, row);
                    return true;
                }
            }
            return false;
        }
    }
}
