// Stand-in for the product library's Kouteizu.Network: the in-memory document model
// (views as trees of rows, activity bars, resource bars, constraints) and its enums.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Kouteizu.DataType;

namespace Kouteizu.Network
{
    /// <summary>A view (tree) of the document; the number indexes KZDocument.RootNodes. Aliases are
    /// the names that different generations of the tools give the same view.</summary>
    public enum TreeId
    {
        NONE = -1, None = NONE, Unknown = NONE,
        All = 0, UnSorted = All, TreeWBS = All,
        Cts1 = 1, Navi1 = Cts1, Group1 = Cts1, TreeId1 = Cts1, Activity = Cts1, Main = Cts1,
        WBS = Cts1, WBSINFO = Cts1, TREE1 = Cts1, Manufacture = Cts1, TREE_ITEM = Cts1,
        Cts2 = 2, Navi2 = Cts2, Group2 = Cts2, TreeId2 = Cts2, WBS2 = Cts2, TREE2 = Cts2,
        ORGANIZATION = Cts2, PROCESS = Cts2, Machine = Cts2, Progress = Cts2,
        Cts3 = 3, Navi3 = Cts3, Group3 = Cts3, TreeId3 = Cts3, Actual = Cts3,
        Cts4 = 4, Navi4 = Cts4, Group4 = Cts4, TreeId4 = Cts4, Base = Cts4,
        Cts5 = 5, Navi5 = Cts5, Group5 = Cts5, TreeId5 = Cts5, AsPlaned = Cts5,
        Milestone = 6, Sc = Milestone,
        List = 7, IC = List,
        Evm = 8,
    }

    /// <summary>The older generation's tree id; the numbers match TreeId.</summary>
    public enum TREEID
    {
        NON = -1,
        TREE1 = 1, SECOND = 1, TREEID_ACTIVITY = 1, NODETREEVALUE = 1, TREEID_CURRENT = 1,
        TREE2 = 2, THIRD = 2, TREEID_PROGRESS = 2,
        FOURTH = 3, TREEID_ACTUAL = 3,
        FIFTH = 4, TREEID_BASE = 4,
        SIXTH = 5, TREEID_ASPLAN = 5,
        MILESTONETREEVALUE = 6,
        TREEID_IC = 7,
    }

    [Flags]
    public enum NODESTATUS
    {
        SUMMARY = 1 << 0,
        OUT_STAGE = 1 << 1,
        OUT_GOSEE_VIEW = 1 << 2,
        OUTSIDE_DB = 1 << 3,
        SHOULD_REUSE = 1 << 4,
        HAVING_RORIGIN = 1 << 5,
        SOME_CHANGE = 1 << 6,
        NO_CHANGE = 1 << 7,
        NO_ANALYSE = 1 << 8,
    }

    /// <summary>The document: flat lists of bars and constraints, one tree a view, and the tables.</summary>
    public partial class KZDocument
    {
        /// <summary>Every view the document holds, in RootNodes order.</summary>
        public static TreeId[] TreeIds { get; } =
            { TreeId.All, TreeId.Cts1, TreeId.Cts2, TreeId.Cts3, TreeId.Cts4, TreeId.Cts5, TreeId.Milestone, TreeId.List, TreeId.Evm };

        public KZDocument()
        {
            Clear();
        }

        public DataSet KZDataSet { get; private set; }
        public TreeId ActiveTreeId { get; set; }
        public List<ActivityBar> ActivityBars { get; } = new List<ActivityBar>();
        public List<ResourceBar> ResourceBars { get; } = new List<ResourceBar>();
        public List<Constraint> Constraints { get; } = new List<Constraint>();
        public KzTreeNode[] RootNodes { get; private set; }

        /// <summary>Empties the document: no bars, an empty root in every view, no tables but the model's.</summary>
        internal void Clear()
        {
            ActivityBars.Clear();
            ResourceBars.Clear();
            Constraints.Clear();
            KZDataSet = new DataSet("KZDocument");
            RootNodes = TreeIds.Select(id => new KzTreeNode { TreeId = id, S_STORED_NODEID = new UPString("ROOT" + (int)id) }).ToArray();
            ActiveTreeId = TreeId.Cts1;
        }

        public TreeId GetActiveTreeId() { return ActiveTreeId; }

        public KzTreeNode GetRootNode(TreeId id)
        {
            return (int)id >= 0 && (int)id < RootNodes.Length ? RootNodes[(int)id] : null;
        }

        /// <summary>A value of the one-row document option table A_ODOC, or null.</summary>
        internal object GetOption(string column)
        {
            DataTable table = KZDataSet.Tables["A_ODOC"];
            if (table == null || table.Rows.Count == 0 || !table.Columns.Contains(column)) return null;
            object value = table.Rows[0][column];
            return value is DBNull ? null : value;
        }

        internal void SetOption(string column, object value)
        {
            DataTable table = KZDataSet.Tables["A_ODOC"] ?? KZDataSet.Tables.Add("A_ODOC");
            if (!table.Columns.Contains(column)) table.Columns.Add(column, Storage.ColumnType(column));
            if (table.Rows.Count == 0) table.Rows.Add(table.NewRow());
            table.Rows[0][column] = value ?? DBNull.Value;
        }

        public DateTime GetProjectEditFrom() { return KZConvert.To<DateTime>(GetOption("EDIT_FROM")); }
        public DateTime GetProjectEditUntil() { return KZConvert.To<DateTime>(GetOption("EDIT_UNTIL")); }
        public DateTime GetTimeNow() { return KZConvert.To<DateTime>(GetOption("TIME_NOW")); }

        /// <summary>The title of a view, from the table A_VIEW (ID, NAME); null when it has none.</summary>
        public string GetViewName(TreeId id)
        {
            DataTable table = KZDataSet.Tables["A_VIEW"];
            DataRow row = table?.Rows.Cast<DataRow>().FirstOrDefault(r => KZConvert.To<int>(r["ID"]) == (int)id);
            return row != null ? KZConvert.To<string>(row["NAME"]) : null;
        }
    }

    /// <summary>A row of a view. Groups have child rows; bars are drawn on a row.</summary>
    public partial class KzTreeNode : System.Windows.Forms.TreeNode
    {
        public KzTreeNode()
        {
            Tag = new NodeTag(AbstractBars);
        }

        public new List<KzTreeNode> Nodes { get; } = new List<KzTreeNode>();
        public int NodesCount { get { return Nodes.Count; } }
        public List<AbstractBar> AbstractBars { get; } = new List<AbstractBar>();
        public new KzTreeNode Parent { get; internal set; }
        public TreeId TreeId { get; internal set; }
        public new int Index { get { return Parent == null ? 0 : Parent.Nodes.IndexOf(this); } }
        public new int Level { get { return Parent == null ? 0 : Parent.Level + 1; } }
        public bool IsRoot { get { return Parent == null; } }

        /// <summary>Marked as a group even while it has no child rows.</summary>
        public bool S_GROUP { get; set; }
        public bool IsGroupNode { get { return Nodes.Count > 0 || S_GROUP || IsRoot; } }
        /// <summary>The special group that holds the rows not yet sorted into a group.</summary>
        public bool IsUnsortedGroupNode { get; set; }

        public UPString S_CODE { get; set; } = new UPString();
        public string S_DES { get { return Text; } set { Text = value; } }
        public string[] S_NOTE { get; set; } = new string[10];
        public NODESTATUS S_STATUS { get; set; }
        public UPString S_STORED_NODEID { get; set; }

        public IEnumerable<KzTreeNode> EnumerateDescendants()
        {
            foreach (KzTreeNode child in Nodes.ToList())
            {
                yield return child;
                foreach (KzTreeNode d in child.EnumerateDescendants()) yield return d;
            }
        }

        public IEnumerable<KzTreeNode> EnumerateSelfAndDescendants()
        {
            return new[] { this }.Concat(EnumerateDescendants());
        }

        public IEnumerable<KzTreeNode> EnumerateSelfAndAncesters()
        {
            for (KzTreeNode n = this; n != null; n = n.Parent) yield return n;
        }
    }

    /// <summary>The object in a row's Tag, sharing the row's bar list.</summary>
    public class NodeTag
    {
        public NodeTag(List<AbstractBar> bars) { AbstractBars = bars; }
        public List<AbstractBar> AbstractBars { get; }
    }

    public abstract partial class AbstractBar
    {
        /// <summary>The row the bar sits on in each view.</summary>
        internal readonly Dictionary<TreeId, KzTreeNode> treeNodes = new Dictionary<TreeId, KzTreeNode>();

        public UPString S_STORED_OBJID { get; set; } = new UPString(Guid.NewGuid().ToString("N"));

        public abstract ActivityBar GetActivityBar();

        public virtual DateTime GetES() { return GetActivityBar().S_ES[0]; }
        public virtual DateTime GetEF() { return GetActivityBar().S_EF[0]; }
        public bool IsActivityBar() { return this is ActivityBar; }

        /// <summary>A zero-length activity is a milestone.</summary>
        public bool IsMilestone()
        {
            ActivityBar bar = this as ActivityBar;
            return bar != null && bar.S_ES[0] == bar.S_EF[0] && (bar.S_DU ?? 0) == 0;
        }

        /// <summary>A group's summary bar has the view it summarizes as home tree.</summary>
        public bool IsGroupBar()
        {
            ActivityBar bar = this as ActivityBar;
            return bar != null && bar.S_HOMETREEID >= 0;
        }

        public KzTreeNode GetTreeNode(TreeId id)
        {
            return treeNodes.TryGetValue(id, out KzTreeNode node) ? node : null;
        }

        public KzTreeNode GetTreeNode(TREEID id) { return GetTreeNode((TreeId)(int)id); }

        /// <summary>Puts the bar on the row (null: on none) in that view.</summary>
        public void SetTreeNode(TreeId id, KzTreeNode node)
        {
            KzTreeNode old = GetTreeNode(id);
            old?.AbstractBars.Remove(this);
            treeNodes.Remove(id);
            if (node != null)
            {
                treeNodes[id] = node;
                node.AbstractBars.Add(this);
            }
        }
    }

    public partial class ActivityBar : AbstractBar
    {
        public ActivityBar() : this(true) { }

        /// <summary>False makes a detached temporary copy; the flag changes nothing else here.</summary>
        public ActivityBar(bool attached) { }

        public override ActivityBar GetActivityBar() { return this; }

        public List<Constraint> Constraints { get; } = new List<Constraint>();
        public List<ResourceBar> ResourceBars { get; } = new List<ResourceBar>();

        public int WorkPattern { get { return S_WPN ?? 0; } set { S_WPN = value; } }
        public UPString S_CODE { get; set; } = new UPString();
        public string S_DES { get; set; } = string.Empty;
        public string[] S_NOTE { get; set; } = new string[10];
        /// <summary>[0] the current start and finish, [1] the plan.</summary>
        public DateTime[] S_ES { get; set; } = new DateTime[2];
        public DateTime[] S_EF { get; set; } = new DateTime[2];
        public int? S_DU { get; set; }
        public int? S_CDU { get; set; }
        public int? S_RDU { get; set; }
        public int? S_PC { get; set; }
        public double? S_QTY { get; set; }
        public int? S_WPN { get; set; }
        public int? S_TFLOAT { get; set; }
        public int S_LATEST { get; set; }
        public int S_NO_ANALYSE { get; set; }
        public int S_HOMETREEID { get; set; } = -1;
        public NODESTATUS S_STATUS { get; set; }

        public DateTime GetES(int k) { return S_ES[k]; }
        public DateTime GetEF(int k) { return S_EF[k]; }

        /// <summary>An activity bar sits on the rows of the five activity views; a group's summary bar on none.</summary>
        public bool CanAttachToTreeNode(TreeId id)
        {
            return !IsGroupBar() && id >= TreeId.Cts1 && id <= TreeId.Cts5;
        }
    }

    public partial class ResourceBar : AbstractBar
    {
        public ResourceBar(ActivityBar owner)
        {
            Owner = owner;
        }

        public ActivityBar Owner { get; set; }

        public override ActivityBar GetActivityBar() { return Owner; }

        public UPString S_RES_CODE { get; set; } = new UPString();
        public double S_QTY { get; set; }
        /// <summary>Offset from the owner's start, in minutes.</summary>
        public int? S_LEADR { get; set; }
        /// <summary>Duration in minutes; null or 0 is the whole activity.</summary>
        public int? S_DUR { get; set; }
        /// <summary>0 = level (independent) resource, otherwise total.</summary>
        public int S_PROTYPE { get; set; }
        public bool IsLevelResource { get { return S_PROTYPE == 0; } }
        public bool IsTotalResource { get { return S_PROTYPE != 0; } }

        public int GetActualDu()
        {
            int whole = Owner?.S_DU ?? 0;
            return (S_DUR ?? 0) != 0 ? S_DUR.Value : Math.Max(0, whole - (S_LEADR ?? 0));
        }
    }

    /// <summary>A link Precedence → Subsequent of type S_TYPEC (0 FS, 1 SS, 2 FF, 3 SF), lag S_DUC minutes.</summary>
    public partial class Constraint
    {
        public ActivityBar Precedence { get; set; }
        public ActivityBar Subsequent { get; set; }
        public int S_TYPEC { get; set; }
        public int S_DUC { get; set; }
        public int WorkPattern { get; set; }
        public string[] S_NOTE { get; set; } = new string[10];

        public void Attach(ActivityBar prev, ActivityBar next)
        {
            Precedence = prev;
            Subsequent = next;
            prev.Constraints.Add(this);
            next.Constraints.Add(this);
        }
    }
}
