/*
 * Holds a copied selection of tree nodes in a separate scratch document so the copy can sit on the
 * program clipboard. The constructor builds an empty UranDocumentEx, initialises it, and pastes
 * the nodes in insert mode with bars under the root of the same tree id. Nodes later reads the
 * pasted top-level nodes back for a paste.
 */
using CopyHierarchy.Document;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CopyHierarchy.Forms {
    public class StructureCopy {
        public UranDocument Document { get; private set; }
        public TreeId TreeId { get; private set; }
        public IEnumerable<KzTreeNode> Nodes {
            get {
                var root = Document.GetRootNode(TreeId);
                // This returns every child of the root except LastNode. The query is lazy, so each
                // enumeration reads the root's children again.
                return root.Nodes.Where(x => x != root.LastNode);
            }
        }

        public StructureCopy(UranDocument sourceDoc, TreeId sourceTreeId, IEnumerable<KzTreeNode> nodes) {
            Document = new UranDocumentEx(sourceDoc);
            new KZCommand(Document).InitializeDocument();
            this.TreeId = sourceTreeId;
            var root = Document.GetRootNode(TreeId);

            PasteHandler.Paste(Document, root, sourceDoc, sourceTreeId, nodes, true, GroupMergeOption.INSERT);
        }
    }

    /// <summary>
    /// Calendar names come from the document the copy was made from.
    /// </summary>
    public class UranDocumentEx : UranDocument {
        readonly UranDocument referenceDoc;

        public UranDocumentEx(UranDocument referenceDoc) {
            this.referenceDoc = referenceDoc;
        }
        public override Dictionary<Int32, String> GetCalendarNames() {
            return referenceDoc.GetCalendarNames();
        }
    }
}
