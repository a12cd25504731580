/*
 * Abstract base that holds a document and a tree identifier, both set once at construction, and
 * leaves subclasses to supply the List to enumerate.
 */
using CopyHierarchy.Document;
using Kouteizu.Network;
using System.Collections;
using System.Windows.Forms;

namespace CopyHierarchy
{
    public abstract class BaseDataSet
    {
        private UranDocument doc;

        /// <summary>
        /// Gets the document.
        /// </summary>
        public UranDocument Document { get { return this.doc; } }
        public TreeId CurrentTreeID { get; private set; }
        /// <summary>
        /// Non-generic, so each subclass may expose any element type.
        /// </summary>
        public abstract IEnumerable List { get; }
        protected BaseDataSet(UranDocument doc, TreeId treeId)
        {
            this.doc = doc;
            CurrentTreeID = treeId; 
        }
    }
}
