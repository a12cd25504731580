using System.Collections;
using System.Collections.Generic;
using CopyHierarchy.Document;
using Kouteizu.Network;

namespace CopyHierarchy
{
    /// <summary>
    /// Rows of a grid put on the editor's clipboard, with the document and the tree they were
    /// copied from.
    /// </summary>
    public class ClipboardDataSet<T> : BaseDataSet
    {
        private readonly List<T> items;

        public ClipboardDataSet(UranDocument doc, TreeId treeId, ICollection<T> items)
            : base(doc, treeId)
        {
            this.items = new List<T>(items);
        }

        public IEnumerable<T> Items { get { return items; } }

        public override IEnumerable List { get { return items; } }
    }
}
