/*
 * Grid column that uses a ResourceDefCell as its cell template and passes its Document on to that
 * template.
 */
using CopyHierarchy.Document;
using System.Windows.Forms;

namespace CopyHierarchy.Forms
{
    public class ResourceDefColumn : DataGridViewComboBoxColumn
    {
        private UranDocument document;

        public UranDocument Document
        {
            get { return this.document; }
            set
            {
                if (this.document != value)
                {
                    this.document = value;
                    var cell = this.CellTemplate as ResourceDefCell;
                    if (cell != null)
                    {
                        // Only the template is updated; cells already created from it keep their
                        // own document.
                        cell.Document = this.document;
                    }
                }
            }
        }

        public ResourceDefColumn()
        {
            // Use our custom dgv cell template.
            var cellTemplate = new ResourceDefCell();
            this.CellTemplate = cellTemplate;
        }

        public override object Clone()
        {
            var clone = base.Clone() as ResourceDefColumn;
            // Going through the setter also pushes the document into the clone's template cell.
            clone.Document = this.Document;
            return clone;
        }
    }
}
