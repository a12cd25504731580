/*
 * A tree node that carries one tool menu entry's settings next to its display text, with Name
 * standing for the node's Text. A new node is an item that targets App, with no path or directory
 * and an empty parameter list. CloneItemNode deep-copies a node and its whole subtree, and each
 * copied ItemNode gets its own fields and its own parameter list.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalriTra.ToolsCsvEditor
{
    /// <summary>
    /// Entry kinds. In the CSV flag column, G marks a group, S a separator, and neither marks an
    /// item.
    /// </summary>
    public enum ItemType
    {
        Item,
        Group,
        Separate
    }

    /// <summary>
    /// What a tool acts on. Flag letter B selects Activity, N selects Node, and neither selects
    /// App.
    /// </summary>
    public enum TargetType
    {
        App,
        Activity,
        Node
    }

    public class ItemNode : TreeNode
    {
        private ItemType type;
        private bool autoExport;
        private bool autoImport;
        private bool exitWaiting;
        private string executePath;
        private List<string> parameters;
        private string tempDirectory;

        public ItemType Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Name
        {
            get { return Text; }
            set { Text = value; }
        }

        public bool AutoExport
        {
            get { return autoExport; }
            set { autoExport = value; }
        }

        public bool AutoImport
        {
            get { return autoImport; }
            set { autoImport = value; }
        }

        public bool ExitWaiting
        {
            get { return exitWaiting; }
            set { exitWaiting = value; }
        }

        public TargetType Target { get; set; }

        public string ExecutePath
        {
            get { return executePath; }
            set { executePath = value; }
        }

        public List<string> Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        public string TempDirectory
        {
            get { return tempDirectory; }
            set { tempDirectory = value; }
        }

        public ItemNode()
        {
            autoExport = false;
            autoImport = false;
            exitWaiting = false;
            executePath = null;
            Text = null;
            parameters = new List<string>();
            tempDirectory = null;
            type = ItemType.Item;
            Target = TargetType.App;
        }

        public ItemNode CloneItemNode()
        {
            ItemNode item = new ItemNode();

            // TreeNode.Clone copies the base node and its subtree, but the child copies lack this
            // class's fields. They are cleared below and rebuilt by recursion.
            item = (ItemNode)this.Clone();

            item.AutoExport = this.autoExport;
            item.autoImport = this.autoImport;
            item.ExitWaiting = this.exitWaiting;
            item.executePath = this.executePath;
            item.Text = this.Text;
            // A new list, so editing the clone's parameters leaves the original's list unchanged.
            item.parameters = this.parameters == null ? null : new List<string>(this.parameters);
            item.tempDirectory = this.tempDirectory;
            item.type = this.type;
            item.Target = this.Target;

            item.Nodes.Clear();
            foreach (TreeNode child in this.Nodes)
            {
                ItemNode childItem = child as ItemNode;
                item.Nodes.Add(childItem != null ? childItem.CloneItemNode() : (TreeNode)child.Clone());
            }

            return item;
        }
    }
}
