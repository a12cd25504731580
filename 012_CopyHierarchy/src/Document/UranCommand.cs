using System.Collections.Generic;
using System.Linq;
using Kouteizu.DataType;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;

namespace CopyHierarchy.Document
{
    /// <summary>The editor's commands on a document, beyond the library's.</summary>
    public class UranCommand : KZCommand
    {
        public UranCommand(UranDocument doc)
            : base(doc)
        {
        }

        /// <summary>
        /// Makes the resource view (tree R) hold one group for each resource of the master A_RDEF:
        /// groups of resources no longer in the master go, groups for new ones are appended.
        /// </summary>
        public void MergeTREE_RFromA_RDEF()
        {
            KzTreeNode root = Document.GetRootNode(TreeId.All);
            var master = new Dictionary<UPString, string>();
            foreach (ResourceDefinition resource in Document.GetResources())
            {
                master[resource.Code] = resource.Name;
            }
            foreach (KzTreeNode group in root.Nodes.ToList())
            {
                if (!master.ContainsKey(group.S_CODE))
                {
                    RemoveNode(group);
                }
            }
            foreach (var resource in master)
            {
                if (!root.Nodes.Any(n => n.S_CODE == resource.Key))
                {
                    KzTreeNode group = InsertNode(root, -1);
                    group.S_CODE = resource.Key;
                    group.S_DES = resource.Value;
                    group.S_GROUP = true;
                }
            }
        }
    }
}
