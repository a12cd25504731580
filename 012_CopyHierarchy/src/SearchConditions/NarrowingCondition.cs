/*
 * Selects group nodes of a document tree by optional ID, name, date, activity-bar and resource-bar
 * criteria. Callers set the criteria and TreeId through the properties and then call Filter, which
 * hands off to the subclass's Refine. GroupMatchingCondition walks the tree under the root for
 * that TreeId and can limit the walk to the selected group. It keeps each group whose own fields
 * match and, when bar criteria are set, that has a direct child with a matching bar, with all text
 * tests going through the supplied Matcher.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Kouteizu;
using Kouteizu.DataType;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using CopyHierarchy.Document;
using CopyHierarchy.Utils;

namespace CopyHierarchy.SearchConditions
{
    abstract public class NarrowingCondition
    {
        /// <summary>
        /// Every instance made with the parameterless constructor shares this object, so changing
        /// its options through the Matcher property affects all of them.
        /// </summary>
        static readonly Matcher DefaultMatcher = new Matcher();
        protected string barID, barName, groupID, groupName;
        protected string resourceCode, resourceName;
        protected DateTime dateFrom = DateTime.Today;
        protected DateTime dateTo = DateTime.Today;

        protected readonly UranDocument doc;

        protected TreeId treeId;

        private readonly Matcher matcher;

        private Dictionary<UPString, ResourceDef> resourceMap;

        public String BarID
        {
            set { barID = value; }
        }
        public String BarName
        {
            set { barName = value; }
        }
        public String GroupID
        {
            set { groupID = value; }
        }
        public String GroupName
        {
            set { groupName = value; }
        }
        public String ResourceCode
        {
            set { resourceCode = value; }
        }
        public String ResourceName
        {
            set { resourceName = value; }
        }
        public DateTime DateFrom
        {
            get { return dateFrom; }
            set { dateFrom = value; }
        }
        public DateTime DateTo
        {
            get { return dateTo; }
            set { dateTo = value; }
        }
        /// <summary>
        /// 選択中のグループの下から検索する条件
        /// </summary>
        public bool SearchFromSelectedGroup { get; set; }
        public bool IncludeSubGroup { get; set; }

        public TreeId TreeId
        {
            set { treeId = value; }
        }

        public Matcher Matcher
        {
            get { return matcher; }
        }

        public NarrowingCondition()
            : this(null, DefaultMatcher)

        {
        }

        public NarrowingCondition(UranDocument doc, Matcher matcher)
        {
            this.doc = doc;
            this.matcher = matcher;
        }

        public IList Filter( KzTreeNode selectedNode)
        {
            return Refine(selectedNode);
        }

        protected abstract IList Refine(KzTreeNode selectedNode);

        public bool HasDateCriteria { get; set; }
        /// <summary>
        /// These compare only against the empty string. A field left null therefore counts as a
        /// criterion, and because Matches lets null match anything, it still requires a non-group
        /// child that has at least one activity bar.
        /// </summary>
        protected bool HasActivityBarCriteria { get { return barID != "" || barName != ""; } }
        protected bool HasGroupCriteria { get { return groupID != "" || groupName != ""; } }
        protected bool HasResourceBarCriteria { get { return resourceCode != "" || resourceName != ""; } }

        /// <summary>
        /// This is a whole-day overlap test. With dateFrom and dateTo both set to a day D, the
        /// first S_EF value must be later than midnight starting D, and the first S_ES value must
        /// be earlier than midnight starting D+1.
        /// </summary>
        protected bool DateMatches(ActivityBar bar)
        {
            return bar.S_EF[0] > dateFrom && bar.S_ES[0] < dateTo.AddDays(1);
        }

        protected bool HasMatchingResourceBar(ActivityBar abar)
        {
            foreach (ResourceBar resBar in abar.ResourceBars)
            {
                ResourceDef resDef = GetResourceDef(resBar);
                if (Matches(resourceCode, (string)resDef.Id) && Matches(resourceName, resDef.Name))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The map is built on the first call and reused afterwards, so definitions added later are
        /// not seen. A repeated ID keeps the last definition, and a code with no definition makes
        /// the dictionary indexer throw KeyNotFoundException.
        /// </summary>
        protected ResourceDef GetResourceDef(ResourceBar bar)
        {
            if (resourceMap == null)
            {
                resourceMap = new Dictionary<UPString, ResourceDef>();
                foreach (ResourceDef def in doc.ResourceDefs)
                {
                    resourceMap[def.Id] = def;
                }
            }
            return resourceMap[bar.S_RES_CODE];
        }

        protected bool Matches(string expected, string actual)
        {
            return matcher.Matches(expected, actual);
        }
    }

    public class GroupMatchingCondition : NarrowingCondition
    {
        public GroupMatchingCondition(UranDocument doc,Matcher matcher) : base(doc, matcher)
        {

        }

        protected override IList Refine(KzTreeNode selectedNode)
        {
            List<KzTreeNode> result = new List<KzTreeNode>();

            KzTreeNode root = doc.GetRootNode(treeId);

            FilterNodes(result, root.Nodes, selectedNode);

            return result;
        }

        private void FilterNodes(List<KzTreeNode> result, ICollection<KzTreeNode> nodes, KzTreeNode selectedNode)
        {
            foreach (KzTreeNode item in nodes)
            {
                // Non-group nodes and nodes flagged by IsUnsortedGroupNode are skipped together
                // with everything beneath them, because the recursion sits inside this check.
                if (KZCommand.IsGroupNode(item) && !KZCommand.IsUnsortedGroupNode(item, false))
                {
                  

                    if (item.Nodes.Count > 0)
                    {
                        // Children are visited before the scope and match tests. Subgroups are
                        // therefore still searched when their parent is out of scope, and matching
                        // descendants appear in the result before their ancestors.
                        FilterNodes(result, item.Nodes, selectedNode);
                    }

                    if (SearchFromSelectedGroup)
                    {
                        if (IncludeSubGroup)
                        {
                            // With subgroups, Utilities.IsChildNode decides scope for each group;
                            // without them, only the selected node itself can be added.
                            if (Utilities.IsChildNode(item, selectedNode) == false) continue;
                        }
                        else
                        {
                            if (item != selectedNode) continue;
                        }
                    }
                    if (MatchesGroup(item))
                    {
                        result.Add(item);
                    }
                }
            }
        }

        private bool MatchesGroup(KzTreeNode node)
        {
            // A group with no group bar is rejected only when dates are being checked.
            if (HasDateCriteria)
            {
                ActivityBar bar = GetGroupBar(node);
                if (bar == null) return false;
                if (!DateMatches(bar)) return false;
            }
            if (!Matches(groupID, (string)node.S_CODE)) return false;
            if (!Matches(groupName, node.S_DES)) return false;
            if (HasActivityBarCriteria || HasResourceBarCriteria)
            {
                if (!HasMatchingActivityBar(node)) return false;
            }
            return true;
        }

        private static ActivityBar GetGroupBar(KzTreeNode tag)
        {
            ActivityBar result = null;
            foreach (ActivityBar bar in tag.AbstractBars)
            {
                if (bar.IsGroupBar())
                {
                    result = bar; // Break here
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Only direct children that are not groups are examined, so bars inside nested subgroups
        /// never make a parent group match.
        /// </summary>
        private bool HasMatchingActivityBar(KzTreeNode node)
        {
            foreach (KzTreeNode childNode in node.Nodes)
            {
                if (KZCommand.IsGroupNode(childNode)) continue;
                if (HasMatchingActivityBarAux(childNode)) return true;
            }
            return false;
        }

        private bool HasMatchingActivityBarAux(KzTreeNode node)
        {
            foreach (ActivityBar abar in node.AbstractBars)
            {
                // ID and name must both hold for the same activity bar. When resource criteria are
                // set, one of that bar's resource bars must also match both code and name.
                if (Matches(barID, (string)abar.S_CODE) && Matches(barName, abar.S_DES))
                {
                    if (!HasResourceBarCriteria || HasMatchingResourceBar(abar))
                        return true;
                }
            }
            return false;
        }
    }
}
