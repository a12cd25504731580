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

        /// <summary>Searches forward up to the last cell (the dialog never asks to wrap around).</summary>
        public bool SearchNext(bool wrapAround)
        {
            return Search(1);
        }

        /// <summary>Searches backward down to the first cell (the dialog never asks to wrap around).</summary>
        public bool SearchPrev(bool wrapAround)
        {
            return Search(-1);
        }

        private bool Search(int step)
        {
            int columns = view.Columns.Count;
            int count = rows.Count * columns;
            if (count == 0)
            {
                return false;
            }
            int start = currentPosition.Y * columns + currentPosition.X;
            for (int index = start + step; index >= 0 && index < count; index += step)
            {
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
