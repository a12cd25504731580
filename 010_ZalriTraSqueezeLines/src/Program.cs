/*
 * Reads a document named on the command line, deletes line nodes without bars from its active
 * tree, and saves it back under the same filename. Main loads the document, SqueezeLines walks the
 * tree recursively through groups, and the command object carries out each removal.
 */
using System;
using System.Collections.Generic;
using Kouteizu.Network;
using Kouteizu.IO;
using Kouteizu.NetworkCommand;

namespace ZalriTra.SqueezeLines
{
    class Program
    {
        static void Main(string[] args)
        {
            // Exactly two arguments are required, and the first only needs to start with "-trans";
            // any other input exits without doing anything.
            if (args.Length == 2
                && args[0].StartsWith("-trans")
                )
            {
                string filename;
                filename = args[1];

                KZDocument doc = new KZDocument();
                KZCommand doc_cmd = new KZCommand(doc);
                StorageIO sio = StorageIOFactory.GetStorageIO(filename);
                doc_cmd.LoadDocument(sio, filename);
                SqueezeLines(doc, doc_cmd);
                doc_cmd.SaveDocument2(sio, filename, false, false,
                        false, false);
            }
        }

        public static void SqueezeLines(KZDocument doc, KZCommand cmd)
        {
            TreeId tid;
            tid = doc.GetActiveTreeId();
            // With no active tree nothing is removed, yet Main still saves the document.
            if (tid != TreeId.NONE)
            {
                KzTreeNode root_node = doc.GetRootNode(tid);
                SqueezeLines(root_node, cmd);
            }
        }

        public static void SqueezeLines(KzTreeNode parent, KZCommand cmd)
        {
            List<KzTreeNode> removal_nodes = new List<KzTreeNode>();

            foreach (KzTreeNode node in parent.Nodes)
            {
                // Traverse into groups first.
                if (KZCommand.IsGroupNode(node))
                {
                    // Group nodes are only recursed into and are never removed here.
                    SqueezeLines(node, cmd);
                }
                else if (node.AbstractBars.Count == 0)
                {
                    removal_nodes.Add(node);
                }
            }
            // Remove a line which has no bars.
            foreach (KzTreeNode node in removal_nodes)
            {
                // Keep a parent if it is only one child.
                if (parent.Nodes.Count >= 2)
                {
                    cmd.RemoveNode(node, false);
                }
            }
        }
    }
}
