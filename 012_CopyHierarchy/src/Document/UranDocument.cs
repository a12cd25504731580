using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CopyHierarchy.DataView;
using CopyHierarchy.History;
using Kouteizu.DataType;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using ZalriTra.WbsEditor.Properties;
using Constraint = Kouteizu.Network.Constraint;

namespace CopyHierarchy.Document
{
    /// <summary>
    /// The document a window edits. Every edit goes through here and leaves its records in the
    /// document's history, so that one user action undoes as one chunk.
    /// Durations run in continuous time: a day is 1440 minutes whatever the bar's calendar.
    /// </summary>
    public class UranDocument : KZDocument, IDisposable
    {
        private readonly OperationHistoryManager history = new OperationHistoryManager();
        private readonly List<ResourceDef> resourceDefs = new List<ResourceDef>();

        /// <summary>The undo and redo chunks; the window registers its menu items here.</summary>
        public OperationHistoryManager History { get { return history; } }

        public IList<ResourceDef> ResourceDefs { get { return resourceDefs; } }

        /// <summary>Changed since it was opened or saved.</summary>
        public bool Modified { get; set; }

        #region Options (the row of A_ODOC)
        private int Option(string column, int defaultValue)
        {
            DataTable table = KZDataSet.Tables["A_ODOC"];
            if (table == null || table.Rows.Count == 0 || !table.Columns.Contains(column) || table.Rows[0][column] is DBNull)
            {
                return defaultValue;
            }
            return KZConvert.To<int>(table.Rows[0][column]);
        }

        /// <summary>Minutes of the unit durations are shown and entered in.</summary>
        public int DurationDisplayUnit { get { return new UranCommand(this).DurationDisplayUnit; } }

        /// <summary>Minutes dates are rounded to; below a day the grids show times.</summary>
        public int CalendarUnit { get { return new UranCommand(this).CalendarUnit; } }

        /// <summary>Resource quantities may be given as totals (RES_TOTAL, on by default).</summary>
        public bool TotalResourceUsable { get { return Option("RES_TOTAL", 1) != 0; } }

        /// <summary>Resources may have their own lead and duration (RES_DURATION, on by default).</summary>
        public bool GetResourceDurationEnabledOption() { return Option("RES_DURATION", 1) != 0; }
        #endregion

        #region Files
        /// <summary>Reads a .kzd file (or a transport folder); a file that cannot be read gives a UranDocumentException.</summary>
        public void Load(string path)
        {
            try
            {
                new UranCommand(this).LoadDocument(path);
            }
            catch (Exception e)
            {
                throw new UranDocumentException(Resources.LANG_MSG_FAILREAD + Environment.NewLine + path + Environment.NewLine + e.Message);
            }
            resourceDefs.Clear();
            resourceDefs.AddRange(GetResources().Select(r => new ResourceDef(r.Code, r.Name, 0)));
            history.ClearRecords();
            Modified = false;
        }

        public void Save(string path)
        {
            new UranCommand(this).SaveDocument(path);
            Modified = false;
        }

        public void Dispose()
        {
            history.ClearRecords();
        }
        #endregion

        #region Undo
        public void BeginUndoChunk() { history.BeginUndoChunk(); }
        public void EndUndoChunk() { history.EndUndoChunk(); }
        public void CancelUndoChunk() { history.CancelUndoChunk(); }

        public void Undo()
        {
            if (history.CanUndo())
            {
                history.Undo();
                Modified = true;
            }
        }

        public void Redo()
        {
            if (history.CanRedo())
            {
                history.Redo();
                Modified = true;
            }
        }

        private void Record(IOperationHistoryRecord record)
        {
            history.AddRecord(record);
            Modified = true;
        }
        #endregion

        #region Names
        /// <summary>The work patterns of A_WPNDEF: number → name.</summary>
        public virtual Dictionary<int, string> GetCalendarNames()
        {
            var names = new Dictionary<int, string>();
            DataTable table = KZDataSet.Tables["A_WPNDEF"];
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    names[KZConvert.To<int>(row["WNUM"])] = KZConvert.To<string>(row["WDES"]);
                }
            }
            return names;
        }

        /// <summary>The title of every view; a group view or the milestone view without one in A_VIEW gets the default.</summary>
        public IDictionary<TreeId, string> MakeViewNameDictionary()
        {
            var names = new Dictionary<TreeId, string>();
            foreach (TreeId id in TreeIds)
            {
                string title = GetViewName(id);
                if (title == null && id >= TreeId.Group1 && id <= TreeId.Group5)
                {
                    names[id] = Resources.LANG_MSG_GROUP + (int)id;
                }
                else
                {
                    names[id] = title == null && id == TreeId.Sc ? Resources.LANG_DATA_MSVIEW : title;
                }
            }
            return names;
        }

        public IDictionary<UPString, string> GetResourceNameMap()
        {
            var map = new Dictionary<UPString, string>();
            foreach (ResourceDef def in resourceDefs)
            {
                map[def.Id] = def.Name;
            }
            return map;
        }

        public ResourceDef GetResourceDef(ResourceBar bar)
        {
            return resourceDefs.FirstOrDefault(d => d.Id == bar.S_RES_CODE);
        }

        public IEnumerable<ResourceBar> GetResourceBars(ResourceDef def)
        {
            return ResourceBars.Where(r => r.S_RES_CODE == def.Id).ToList();
        }
        #endregion

        #region Activity bars
        /// <summary>A new activity (or milestone) starting at the project's edit start, one display unit long.</summary>
        private ActivityBar NewBar(bool milestone)
        {
            DateTime start = GetProjectEditFrom();
            var bar = new ActivityBar();
            bar.S_ES[0] = start.Ticks != 0 ? start : DateTime.Today;
            bar.S_DU = milestone ? 0 : DurationDisplayUnit;
            bar.S_EF[0] = bar.S_ES[0].AddMinutes(bar.S_DU.Value);
            return bar;
        }

        /// <summary>A new empty row under the parent at the index (-1 appends).</summary>
        private KzTreeNode NewRow(KzTreeNode parent, int index)
        {
            KzTreeNode row = new UranCommand(this).InsertNode(parent, index);
            Record(new LeafNodeAddRecord(row));
            return row;
        }

        /// <summary>A new activity on a new row at the end of the group.</summary>
        public ActivityBar AddBar(KzTreeNode node, ActivityBarItem item)
        {
            return AddBar(node, -1, item, false);
        }

        /// <summary>A new milestone on a new row at the end of the milestone view.</summary>
        public ActivityBar AddMilestone(ActivityBarItem item)
        {
            return AddBar(GetRootNode(TreeId.Sc), -1, item, true);
        }

        private ActivityBar AddBar(KzTreeNode parent, int index, ActivityBarItem item, bool milestone)
        {
            ActivityBar bar = NewBar(milestone);
            bar.SetTreeNode(parent.TreeId, NewRow(parent, index));
            ActivityBars.Add(bar);
            Record(new BarAddRecord(this, bar));
            if (item != null)
            {
                Apply(bar, item);
            }
            return bar;
        }

        /// <summary>New activities, each on a new row just before the row of the given one.</summary>
        public List<ActivityBar> InsertBars(TreeId treeId, ActivityBar before, int count)
        {
            KzTreeNode row = before.GetTreeNode(treeId);
            var bars = new List<ActivityBar>();
            for (int i = 0; i < count; i++)
            {
                bars.Add(AddBar(row.Parent, row.Index, null, treeId == TreeId.Sc));
            }
            return bars;
        }

        public List<ActivityBar> InsertMilestones(ActivityBar before, int count)
        {
            return InsertBars(TreeId.Sc, before, count);
        }

        /// <summary>Writes the values of a grid row into its bar, in the current undo chunk.</summary>
        public ActivityBar UpdateActivityBar(ActivityBar bar, ActivityBarItem item)
        {
            Record(new UpdateActivityBarRecord(bar));
            Apply(bar, item);
            return bar;
        }

        /// <summary>
        /// Copies the row's values into the bar. Of the dates, a changed duration moves the finish,
        /// else a changed finish gives the duration, else the finish follows the start; a milestone
        /// keeps start and finish together. Empty dates and duration leave the bar's.
        /// </summary>
        private void Apply(ActivityBar bar, ActivityBarItem item)
        {
            bar.S_CODE = new UPString(item.CODE);
            bar.S_DES = item.DES ?? string.Empty;
            bar.WorkPattern = item.Calendar ?? bar.WorkPattern;
            bar.S_PC = item.PC;
            bar.S_RDU = item.RDU;
            bar.S_QTY = item.QTY;
            Array.Copy(item.Notes, bar.S_NOTE, Math.Min(item.Notes.Length, bar.S_NOTE.Length));

            DateTime es = item.ES1.HasValue && item.ES1.Value.Ticks != 0 ? item.ES1.Value : bar.S_ES[0];
            DateTime ef = item.EF1.Ticks != 0 ? item.EF1 : bar.S_EF[0];
            int du = item.DU ?? bar.S_DU ?? 0;
            if (bar.GetTreeNode(TreeId.Sc) != null)
            {
                if (es == bar.S_ES[0])
                {
                    es = ef;
                }
                ef = es;
                du = 0;
            }
            else if (du == (bar.S_DU ?? 0) && ef != bar.S_EF[0])
            {
                du = Math.Max(0, (int)(ef - es).TotalMinutes);
            }
            bar.S_ES[0] = es;
            bar.S_DU = du;
            bar.S_EF[0] = es.AddMinutes(du);
        }

        /// <summary>
        /// Deletes the bars with their resource bars and links. Rows left empty go too, so that the
        /// undo puts back the rows with their bars.
        /// </summary>
        public void DeleteBars(List<ActivityBar> bars)
        {
            List<ResourceBar> rbars = bars.SelectMany(b => b.ResourceBars).ToList();
            List<Constraint> constraints = Constraints.Where(c => bars.Contains(c.Precedence) || bars.Contains(c.Subsequent)).ToList();
            var record = new BarDeleteRecord(this, bars, constraints, rbars);
            var gone = new HashSet<AbstractBar>(bars.Cast<AbstractBar>().Concat(rbars));
            List<KzTreeNode> rows = RowsOf(gone);
            record.Redo();
            Record(record);
            DropRows(rows, gone);
        }

        /// <summary>The older form, by tree; the bars go from every tree.</summary>
        public void DeleteBars(IEnumerable<ActivityBar> bars, TREEID treeId, bool recording)
        {
            DeleteBars(bars.ToList());
        }

        private static List<KzTreeNode> RowsOf(IEnumerable<AbstractBar> bars)
        {
            return bars.SelectMany(b => TreeIds.Select(b.GetTreeNode)).Where(n => n != null).Distinct().ToList();
        }

        /// <summary>Detaches the activity rows that hold only bars that are gone, and takes the bars off the others.</summary>
        private void DropRows(IEnumerable<KzTreeNode> rows, ICollection<AbstractBar> gone)
        {
            foreach (KzTreeNode row in rows)
            {
                if (row.Parent != null && !KZCommand.IsGroupNode(row) && row.AbstractBars.All(gone.Contains))
                {
                    Record(new LeafNodeRemoveRecord(row));
                    KZCommand.DetachNodeInternal(row);
                }
                else
                {
                    row.AbstractBars.RemoveAll(gone.Contains);
                }
            }
        }

        /// <summary>
        /// Puts the bar into the group in the tree: its row moves there when it holds only this
        /// bar, otherwise the bar gets a new row in the group.
        /// </summary>
        public void MoveBarTo(ActivityBar bar, TreeId treeId, KzTreeNode group)
        {
            KzTreeNode old = bar.GetTreeNode(treeId);
            if (old != null && old.Parent == group)
            {
                return;
            }
            if (old != null && old.Parent != null && !KZCommand.IsGroupNode(old) && old.AbstractBars.Count == 1)
            {
                KzTreeNode formerParent = old.Parent;
                int formerIndex = old.Index;
                KZCommand.MoveNodeInternal(old, group, -1);
                Record(new TreeKZNetworkMoveRecord(old, formerParent, formerIndex));
                return;
            }
            Record(new BarMoveRecord(bar, treeId, NewRow(group, -1)));
        }

        /// <summary>A bar put onto another row of a tree; the undo puts it back at its place on its former row.</summary>
        private class BarMoveRecord : IOperationHistoryRecord
        {
            private readonly AbstractBar bar;
            private readonly TreeId treeId;
            private readonly KzTreeNode from;
            private readonly KzTreeNode to;
            private readonly int index;

            public BarMoveRecord(AbstractBar bar, TreeId treeId, KzTreeNode to)
            {
                this.bar = bar;
                this.treeId = treeId;
                this.to = to;
                from = bar.GetTreeNode(treeId);
                index = from != null ? from.AbstractBars.IndexOf(bar) : -1;
                Redo();
            }

            public void Redo()
            {
                bar.SetTreeNode(treeId, to);
            }

            public void Undo()
            {
                bar.SetTreeNode(treeId, from);
                if (from != null)
                {
                    from.AbstractBars.Remove(bar);
                    from.AbstractBars.Insert(index, bar);
                }
            }
        }
        #endregion

        #region Groups
        /// <summary>
        /// Writes a row of the group grid into the group and its group bar, in the current undo
        /// chunk. Of the bar's dates, a changed finish gives the duration, else the finish follows the start.
        /// </summary>
        public void UpdateGroupNode(GroupNodeItem item)
        {
            KzTreeNode node = item.Node;
            Record(new UpdateGroupNodeRecord(node));
            node.S_CODE = new UPString(item.CODE);
            node.S_DES = item.DES ?? string.Empty;
            Array.Copy(item.Notes, node.S_NOTE, Math.Min(item.Notes.Length, node.S_NOTE.Length));
            ActivityBar bar = item.GroupBar;
            if (bar == null)
            {
                return;
            }
            Record(new UpdateActivityBarRecord(bar));
            bar.S_CODE = node.S_CODE;
            bar.S_DES = node.S_DES;
            bar.WorkPattern = item.Calendar ?? bar.WorkPattern;
            bar.S_PC = item.PC;
            Array.Copy(item.BarNotes, bar.S_NOTE, Math.Min(item.BarNotes.Length, bar.S_NOTE.Length));
            DateTime es = item.ES1 ?? bar.S_ES[0];
            bar.S_DU = item.EF1.HasValue && item.EF1 != bar.S_EF[0] ? Math.Max(0, (int)(item.EF1.Value - es).TotalMinutes) : bar.S_DU ?? 0;
            bar.S_ES[0] = es;
            bar.S_EF[0] = es.AddMinutes(bar.S_DU.Value);
        }

        /// <summary>Gives each group a group bar of its view, starting at the edit start, one display unit long.</summary>
        public void CreateGroupBars(IEnumerable<KzTreeNode> groups)
        {
            var bars = new Dictionary<KzTreeNode, ActivityBar>();
            foreach (KzTreeNode group in groups)
            {
                ActivityBar bar = NewBar(false);
                bar.S_HOMETREEID = (int)group.TreeId;
                bar.S_CODE = group.S_CODE;
                bar.S_DES = group.S_DES;
                bars[group] = bar;
            }
            AddRemoveGroupBars(bars, true);
        }

        /// <summary>Attaches (adding) or detaches the group bars of the groups, as one record.</summary>
        public void AddRemoveGroupBars(Dictionary<KzTreeNode, ActivityBar> groupBars, bool adding)
        {
            var record = new GroupBarAddRemoveRecord(this, groupBars, adding);
            record.Redo();
            Record(record);
        }
        #endregion

        #region Resource bars
        public void RemoveResourceBars(ActivityBar bar)
        {
            List<ResourceBar> rbars = bar.ResourceBars.ToList();
            if (rbars.Count == 0)
            {
                return;
            }
            var gone = new HashSet<AbstractBar>(rbars);
            List<KzTreeNode> rows = RowsOf(gone);
            var record = new ResourceBarDeleteRecord(this, bar, rbars);
            record.Redo();
            Record(record);
            DropRows(rows, gone);
        }

        /// <summary>Gives the activity a resource bar for each row of the resource dialog.</summary>
        public void AddResourceBars(ActivityBar bar, List<ResourceBarItem> items)
        {
            List<ResourceBar> rbars = items.Select(item => new ResourceBar(bar)
            {
                S_RES_CODE = item.ResourceDef.Id,
                S_PROTYPE = (int)item.Protype,
                S_QTY = item.Quantity,
                S_LEADR = item.LeadR,
                S_DUR = item.DuR,
            }).ToList();
            if (rbars.Count == 0)
            {
                return;
            }
            var record = new ResourceBarAddRecord(this, bar, rbars);
            record.Redo();
            Record(record);
        }

        public void RemoveResourceBar(ResourceBar rbar)
        {
            rbar.GetActivityBar().ResourceBars.Remove(rbar);
            ResourceBars.Remove(rbar);
            foreach (KzTreeNode row in RowsOf(new[] { rbar }))
            {
                row.AbstractBars.Remove(rbar);
            }
        }

        public void AddResourceBar(ActivityBar bar, ResourceDef def, ResourceBar rbar)
        {
            if (def != null)
            {
                rbar.S_RES_CODE = def.Id;
            }
            bar.ResourceBars.Add(rbar);
            ResourceBars.Add(rbar);
            // Back on the rows that RemoveResourceBar took it off (the bar keeps them).
            foreach (KzTreeNode row in RowsOf(new[] { rbar }).Where(r => !r.AbstractBars.Contains(rbar)))
            {
                row.AbstractBars.Add(rbar);
            }
        }

        public void InsertResourceBar(ActivityBar bar, ResourceDef def, int index, double qty, int protype, int? leadR, int? duR)
        {
            var rbar = new ResourceBar(bar) { S_RES_CODE = def.Id, S_QTY = qty, S_PROTYPE = protype, S_LEADR = leadR, S_DUR = duR };
            bar.ResourceBars.Insert(Math.Min(index, bar.ResourceBars.Count), rbar);
            ResourceBars.Add(rbar);
        }

        /// <summary>
        /// Puts a resource bar with the row's values in the place of the bar, on its rows (none when item
        /// is null: the bar is deleted), in the current undo chunk; returns the new bar.
        /// </summary>
        public ResourceBar UpdateResourceBar(ResourceBar rbar, ResourceBarItem item)
        {
            ActivityBar bar = rbar.GetActivityBar();
            int index = bar.ResourceBars.IndexOf(rbar);
            var info = new RemoveResourceBarInformation(bar, bar.ResourceBars.ToArray());
            RemoveResourceBar(rbar);
            if (item != null)
            {
                InsertResourceBar(bar, item.ResourceDef, index, item.Quantity, (int)item.Protype, item.LeadR, item.DuR);
                foreach (TreeId id in TreeIds.Where(id => rbar.GetTreeNode(id) != null))
                {
                    bar.ResourceBars[index].SetTreeNode(id, rbar.GetTreeNode(id));
                }
            }
            info.SetNewResources(bar.ResourceBars.ToArray());
            var record = new RemoveResourceBarRecord(this);
            record.Add(info);
            Record(record);
            return item == null ? null : bar.ResourceBars[index];
        }
        #endregion

        #region Resource master
        private DataTable ResourceTable()
        {
            DataTable table = KZDataSet.Tables["A_RDEF"];
            if (table == null)
            {
                table = KZDataSet.Tables.Add("A_RDEF");
                table.Columns.Add("CODE", typeof(UPString));
                table.Columns.Add("DES", typeof(string));
            }
            return table;
        }

        public ResourceDef CreateResourceDef(UPString id, string name, int force, int index, bool recording)
        {
            DataTable table = ResourceTable();
            DataRow row = table.NewRow();
            row["CODE"] = id;
            row["DES"] = name;
            table.Rows.InsertAt(row, index);
            var def = new ResourceDef(id, name, force);
            resourceDefs.Insert(Math.Min(index, resourceDefs.Count), def);
            new UranCommand(this).MergeTREE_RFromA_RDEF();
            if (recording)
            {
                Record(new AddResourceDefRecord(this, def, index));
            }
            return def;
        }

        /// <summary>Removes the resource from the master together with the resource bars that use it.</summary>
        public void RemoveResourceDef(ResourceDef def, bool recording)
        {
            if (recording)
            {
                Record(new RemoveResourceDefRecord(this, def, resourceDefs.IndexOf(def)));
            }
            foreach (ResourceBar rbar in GetResourceBars(def))
            {
                RemoveResourceBar(rbar);
            }
            DataTable table = ResourceTable();
            foreach (DataRow row in table.Rows.Cast<DataRow>().Where(r => (UPString)r["CODE"] == def.Id).ToList())
            {
                table.Rows.Remove(row);
            }
            // By code: a record may hold the definition that an undone addition or removal has since re-created.
            resourceDefs.RemoveAll(d => d.Id == def.Id);
            new UranCommand(this).MergeTREE_RFromA_RDEF();
        }

        /// <summary>Renames the resource's code and name in the master, the resource bars and its group of the resource view.</summary>
        public void UpdateResourceDef(ResourceDef def, UPString code, string name, bool recording)
        {
            UPString oldCode = def.Id;
            string oldName = def.Name;
            foreach (ResourceBar rbar in GetResourceBars(def))
            {
                rbar.S_RES_CODE = code;
            }
            foreach (DataRow row in ResourceTable().Rows.Cast<DataRow>().Where(r => (UPString)r["CODE"] == oldCode))
            {
                row["CODE"] = code;
                row["DES"] = name;
            }
            foreach (KzTreeNode group in GetRootNode(TreeId.All).Nodes.Where(n => n.S_CODE == oldCode))
            {
                group.S_CODE = code;
                group.S_DES = name;
            }
            // The master's definition of the code too, when a record holds one re-created since (see RemoveResourceDef).
            foreach (ResourceDef same in resourceDefs.Where(d => d.Id == oldCode).Concat(new[] { def }).ToList())
            {
                same.Id = code;
                same.Name = name;
            }
            if (recording)
            {
                Record(new UpdateResourceDefRecord(this, def, oldCode, oldName));
            }
        }
        #endregion

        #region Trees
        /// <summary>
        /// Copies each source row with its subtree under the target. With MERGE a copied group
        /// goes into a group of the same name under the same parent, at every level; rows that are
        /// not groups are always added. map gets source row → row it was copied to.
        /// </summary>
        public void CopyTree(GroupMergeOption option, KzTreeNode target, KZDocument src, List<KZCommand.COPY_SRCINFO> infos, Dictionary<KzTreeNode, KzTreeNode> map)
        {
            foreach (KZCommand.COPY_SRCINFO info in infos)
            {
                CopyNode(option, target, info.nodeSource, info.iDepth, map);
            }
        }

        private void CopyNode(GroupMergeOption option, KzTreeNode parent, KzTreeNode source, int depth, Dictionary<KzTreeNode, KzTreeNode> map)
        {
            bool group = KZCommand.IsGroupNode(source);
            KzTreeNode copy = option == GroupMergeOption.MERGE && group
                ? parent.Nodes.FirstOrDefault(n => KZCommand.IsGroupNode(n) && n.S_DES == source.S_DES)
                : null;
            if (copy == null)
            {
                copy = new KzTreeNode
                {
                    S_STORED_NODEID = new UPString(Guid.NewGuid().ToString("N")),
                    S_CODE = source.S_CODE,
                    S_DES = source.S_DES,
                    S_NOTE = (string[])source.S_NOTE.Clone(),
                    S_STATUS = source.S_STATUS,
                    S_GROUP = group,
                };
                KZCommand.AttachNodeInternal(copy, parent, -1);
                Record(group ? (IOperationHistoryRecord)new TreeKZNetworkAddGroup(copy) : new LeafNodeAddRecord(copy));
            }
            map[source] = copy;
            if (depth != 0)
            {
                foreach (KzTreeNode child in source.Nodes)
                {
                    CopyNode(option, copy, child, depth - 1, map);
                }
            }
        }

        /// <summary>
        /// Copies the bars (of src, on rows of tree treeId) onto the rows they were copied to, with
        /// their resource bars and the links among them.
        /// </summary>
        public void CopyActivityBars(KzTreeNode target, KZDocument src, TreeId treeId, List<ActivityBar> bars, Dictionary<KzTreeNode, KzTreeNode> map)
        {
            var copies = new Dictionary<ActivityBar, ActivityBar>();
            foreach (ActivityBar bar in bars.Distinct())
            {
                KzTreeNode source = bar.GetTreeNode(treeId);
                KzTreeNode row;
                if (source == null || !map.TryGetValue(source, out row))
                {
                    continue;
                }
                var copy = new ActivityBar
                {
                    S_CODE = bar.S_CODE,
                    S_DES = bar.S_DES,
                    S_NOTE = (string[])bar.S_NOTE.Clone(),
                    S_ES = (DateTime[])bar.S_ES.Clone(),
                    S_EF = (DateTime[])bar.S_EF.Clone(),
                    S_DU = bar.S_DU,
                    S_CDU = bar.S_CDU,
                    S_RDU = bar.S_RDU,
                    S_PC = bar.S_PC,
                    S_QTY = bar.S_QTY,
                    S_WPN = bar.S_WPN,
                    S_HOMETREEID = bar.IsGroupBar() ? (int)target.TreeId : bar.S_HOMETREEID,
                };
                copy.SetTreeNode(target.TreeId, row);
                ActivityBars.Add(copy);
                foreach (ResourceBar rbar in bar.ResourceBars)
                {
                    var rcopy = new ResourceBar(copy) { S_RES_CODE = rbar.S_RES_CODE, S_QTY = rbar.S_QTY, S_LEADR = rbar.S_LEADR, S_DUR = rbar.S_DUR, S_PROTYPE = rbar.S_PROTYPE };
                    copy.ResourceBars.Add(rcopy);
                    ResourceBars.Add(rcopy);
                }
                copies[bar] = copy;
            }
            foreach (Constraint c in copies.Keys.SelectMany(b => b.Constraints).Distinct().ToList())
            {
                if (copies.ContainsKey(c.Precedence) && copies.ContainsKey(c.Subsequent))
                {
                    var copy = new Constraint { S_TYPEC = c.S_TYPEC, S_DUC = c.S_DUC, WorkPattern = c.WorkPattern, S_NOTE = (string[])c.S_NOTE.Clone() };
                    copy.Attach(copies[c.Precedence], copies[c.Subsequent]);
                    Constraints.Add(copy);
                }
            }
            if (copies.Count > 0)
            {
                Record(new BarAddRecord(this, copies.Values));
            }
        }

        /// <summary>Deletes the row with its subtree and the activities on them.</summary>
        public void RemoveTree(KzTreeNode node)
        {
            List<ActivityBar> bars = node.EnumerateSelfAndDescendants().SelectMany(n => n.AbstractBars).Select(b => b.GetActivityBar()).Distinct().ToList();
            if (bars.Count > 0)
            {
                DeleteBars(bars);
            }
            if (node.Parent != null)
            {
                Record(new TreeNodeDeleteRecord(node, node.Parent, node.Index));
                KZCommand.DetachNodeInternal(node);
            }
        }

        /// <summary>The older model's removal of a row.</summary>
        public void DetachNode(TreeNode node)
        {
            KZCommand.DetachNodeInternal((KzTreeNode)node);
        }

        /// <summary>The older model's return of a row that was put back among its parent's display nodes.</summary>
        public void ReattachNode(TreeNode node)
        {
            var row = (KzTreeNode)node;
            TreeNode parent = ((TreeNode)row).Parent;
            int index = ((TreeNode)row).Index;
            node.Remove();
            KZCommand.AttachNodeInternal(row, (KzTreeNode)parent, index);
        }
        #endregion
    }
}
