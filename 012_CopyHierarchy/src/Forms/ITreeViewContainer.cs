/*
 * Declares what a tree view host must supply: the document, the TreeView control, a tree id and
 * image list, and refresh calls for both tree and grid.
 */
using System.Windows.Forms;

using CopyHierarchy.Document;
using CopyHierarchy.Utils;
using Kouteizu.Network;

namespace CopyHierarchy.Forms {
    interface ITreeViewContainer {
        UranDocument Document { get; }
        TreeView TreeViewControl { get; }

        TreeId GetTreeId();
        ImageList GetImageList();

        void UpdateTreeView();

        void UpdateGridView();
    }
}
