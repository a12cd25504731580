/*
 * Holds a grid, its row collection, a search string and a cell position for grid search
 * conditions. It adds cell selection helpers to the text matching inherited from Matcher and
 * leaves the searching itself to subclasses.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CopyHierarchy.SearchConditions
{
    abstract public class BaseSearchSubstitutionCondition : Matcher
    {
        protected DataGridView view;
        protected DataGridViewRowCollection rows;
        protected string searchString;
        protected Point currentPosition;

        public DataGridViewRowCollection Rows
        {
            set { this.rows = value; }
        }
        public string SearchString
        {
            set { this.searchString = value; }
        }
        public Point CurrentPosition
        {
            get { return this.currentPosition; }
            set { this.currentPosition = value; }
        }

        public BaseSearchSubstitutionCondition(DataGridView view)
        {
            this.view = view;
        }

        /// <summary>
        /// This helper indexes into the collection assigned through Rows rather than the grid's own
        /// rows, so Rows must be set before it is called.
        /// </summary>
        protected void SelectedCell(int column, int row, bool select)
        {
            view.CurrentCell = rows[row].Cells[column];
            rows[row].Cells[column].Selected = select;
        }

        protected void SelectedAllCells(bool select)
        {
            // This loop walks view.Rows, not the assigned collection, and assigns a cell only when
            // its state differs.
            foreach (DataGridViewRow row in view.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.Selected != select)
                        cell.Selected = select;
                }
            }
        }
    }
}
