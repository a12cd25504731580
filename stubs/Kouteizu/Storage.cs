// Stand-in for the product library's document storage: the tables of a document (the DataSet)
// and the object model built from them. Views, bars and constraints are tables like the others:
//   A_NODE<v>(S_STORED_NODEID, S_CODE, S_DES, S_STATUS, S_GROUP, S_UNSORTED, S_NOTE1..10) the rows of view v,
//   A_TREE<v>(S_STORED_NODEID, S_PARENT_STORED_NODEID) their order and parents (the root has no parent),
//   A_REL<v>(S_STORED_OBJID, S_STORED_NODEID) the row each bar sits on,
//   A_ACT activity bars, A_RES resource bars, A_CON constraints (S_THICK: thick in view n at bit n),
//   A_ODOC (one row) the document options, A_VIEW(ID, NAME) the view titles;
// v is R (view All, the resources), 1..5, MS (Milestone), LS (List), EVM.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Kouteizu.DataType;

namespace Kouteizu.Network
{
    internal static class Storage
    {
        private static readonly string[] Suffixes = { "R", "1", "2", "3", "4", "5", "MS", "LS", "EVM" };

        private static readonly HashSet<string> UPStringColumns = new HashSet<string>
        { "S_KEY", "S_CODE", "CODE", "S_STORED_NODEID", "S_PARENT_STORED_NODEID", "S_STORED_OBJID", "S_RES_CODE", "S_OWNER_OBJID", "S_PRE_OBJID", "S_SUC_OBJID" };
        private static readonly HashSet<string> DateColumns = new HashSet<string>
        { "S_DFRA", "S_DTOA", "dateFrom", "dateUntil", "S_ES", "S_EF", "S_ES2", "S_EF2", "EDIT_FROM", "EDIT_UNTIL", "TIME_NOW" };
        private static readonly HashSet<string> DoubleColumns = new HashSet<string> { "S_QTYA", "S_QTY" };
        private static readonly HashSet<string> LongColumns = new HashSet<string> { "CAL_JAPANESE_YEAR", "CAL_ENGLISH" };
        private static readonly HashSet<string> IntColumns = new HashSet<string>
        {
            "RN", "ID", "WNUM", "UNIT_CAL", "UNIT_RES", "UNIT_DU", "BGCAL", "ACTIVE_VIEW", "S_STATUS", "S_GROUP", "S_UNSORTED",
            "S_DU", "S_CDU", "S_RDU", "S_PC", "S_WPN", "S_TFLOAT", "S_LATEST", "S_NO_ANALYSE", "S_HOMETREEID",
            "S_LEADR", "S_DUR", "S_PROTYPE", "S_TYPEC", "S_DUC", "S_THICK",
            "S_CSYM", "S_LSYM", "S_RSYM", "S_CCOL",
        };

        /// <summary>The type a column's cells hold.</summary>
        internal static Type ColumnType(string column)
        {
            if (UPStringColumns.Contains(column)) return typeof(UPString);
            if (DateColumns.Contains(column)) return typeof(DateTime);
            if (DoubleColumns.Contains(column)) return typeof(double);
            if (LongColumns.Contains(column)) return typeof(long);
            if (IntColumns.Contains(column)) return typeof(int);
            return typeof(string);
        }

        internal static object Cell(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) ? row[column] : DBNull.Value;
        }

        internal static T Get<T>(DataRow row, string column) { return KZConvert.To<T>(Cell(row, column)); }

        internal static IEnumerable<DataRow> Rows(DataSet set, string table)
        {
            return set.Tables.Contains(table) ? set.Tables[table].Rows.Cast<DataRow>() : Enumerable.Empty<DataRow>();
        }

        private static string[] Notes(DataRow row)
        {
            return Enumerable.Range(1, 10).Select(i => Get<string>(row, "S_NOTE" + i)).ToArray();
        }

        /// <summary>Replaces the document's content with the tables.</summary>
        internal static void Load(KZDocument doc, DataSet set)
        {
            doc.Clear();
            foreach (DataTable table in set.Tables.Cast<DataTable>().ToList())
            {
                set.Tables.Remove(table);
                doc.KZDataSet.Tables.Add(table);
            }
            set = doc.KZDataSet;
            object active = doc.GetOption("ACTIVE_VIEW");
            if (active != null) doc.ActiveTreeId = (TreeId)KZConvert.To<int>(active);

            var bars = new Dictionary<UPString, AbstractBar>();
            foreach (DataRow row in Rows(set, "A_ACT"))
            {
                var bar = new ActivityBar
                {
                    S_STORED_OBJID = Get<UPString>(row, "S_STORED_OBJID"),
                    S_CODE = Get<UPString>(row, "S_CODE") ?? new UPString(),
                    S_DES = Get<string>(row, "S_DES") ?? string.Empty,
                    S_ES = new[] { Get<DateTime>(row, "S_ES"), Get<DateTime>(row, "S_ES2") },
                    S_EF = new[] { Get<DateTime>(row, "S_EF"), Get<DateTime>(row, "S_EF2") },
                    S_DU = Get<int?>(row, "S_DU"),
                    S_CDU = Get<int?>(row, "S_CDU"),
                    S_RDU = Get<int?>(row, "S_RDU"),
                    S_PC = Get<int?>(row, "S_PC"),
                    S_QTY = Get<double?>(row, "S_QTY"),
                    S_WPN = Get<int?>(row, "S_WPN"),
                    S_TFLOAT = Get<int?>(row, "S_TFLOAT"),
                    S_LATEST = Get<int>(row, "S_LATEST"),
                    S_NO_ANALYSE = Get<int>(row, "S_NO_ANALYSE"),
                    S_HOMETREEID = Get<int?>(row, "S_HOMETREEID") ?? -1,
                    S_STATUS = (NODESTATUS)Get<int>(row, "S_STATUS"),
                    S_NOTE = Notes(row),
                    S_CSYM = new[] { Get<int>(row, "S_CSYM") }, S_LSYM = new[] { Get<int>(row, "S_LSYM") }, S_RSYM = new[] { Get<int>(row, "S_RSYM") },
                    S_CCOL = new[] { Get<int>(row, "S_CCOL") },
                };
                doc.ActivityBars.Add(bar);
                bars[bar.S_STORED_OBJID] = bar;
            }
            foreach (DataRow row in Rows(set, "A_RES"))
            {
                var owner = (ActivityBar)bars[Get<UPString>(row, "S_OWNER_OBJID")];
                var rbar = new ResourceBar(owner)
                {
                    S_STORED_OBJID = Get<UPString>(row, "S_STORED_OBJID"),
                    S_RES_CODE = Get<UPString>(row, "S_RES_CODE"),
                    S_QTY = Get<double>(row, "S_QTY"),
                    S_LEADR = Get<int?>(row, "S_LEADR"),
                    S_DUR = Get<int?>(row, "S_DUR"),
                    S_PROTYPE = Get<int>(row, "S_PROTYPE"),
                };
                owner.ResourceBars.Add(rbar);
                doc.ResourceBars.Add(rbar);
                bars[rbar.S_STORED_OBJID] = rbar;
            }
            foreach (DataRow row in Rows(set, "A_CON"))
            {
                var constraint = new Constraint
                {
                    S_TYPEC = Get<int>(row, "S_TYPEC"),
                    S_DUC = Get<int>(row, "S_DUC"),
                    WorkPattern = Get<int>(row, "S_WPN"),
                    S_THICK = Get<int>(row, "S_THICK"),
                    S_NOTE = Notes(row),
                };
                constraint.Attach((ActivityBar)bars[Get<UPString>(row, "S_PRE_OBJID")], (ActivityBar)bars[Get<UPString>(row, "S_SUC_OBJID")]);
                doc.Constraints.Add(constraint);
            }

            foreach (TreeId id in KZDocument.TreeIds)
            {
                string sfx = Suffixes[(int)id];
                KzTreeNode root = doc.GetRootNode(id);
                var nodes = new Dictionary<UPString, KzTreeNode>();
                var nodeRows = new Dictionary<UPString, DataRow>();
                foreach (DataRow row in Rows(set, "A_NODE" + sfx))
                {
                    var node = new KzTreeNode { TreeId = id };
                    ReadNode(node, row);
                    nodes[node.S_STORED_NODEID] = node;
                    nodeRows[node.S_STORED_NODEID] = row;
                }
                foreach (DataRow row in Rows(set, "A_TREE" + sfx))
                {
                    UPString nodeId = Get<UPString>(row, "S_STORED_NODEID");
                    UPString parentId = Get<UPString>(row, "S_PARENT_STORED_NODEID");
                    if (parentId == null || parentId == string.Empty)
                    {
                        if (nodeRows.TryGetValue(nodeId, out DataRow rootRow)) ReadNode(root, rootRow);
                        root.S_STORED_NODEID = nodeId;
                        nodes[nodeId] = root;
                        continue;
                    }
                    KzTreeNode node = nodes[nodeId];
                    KzTreeNode parent = nodes[parentId];
                    parent.Nodes.Add(node);
                    node.Parent = parent;
                }
                foreach (DataRow row in Rows(set, "A_REL" + sfx))
                {
                    AbstractBar bar = bars[Get<UPString>(row, "S_STORED_OBJID")];
                    KzTreeNode node = nodes[Get<UPString>(row, "S_STORED_NODEID")];
                    bar.SetTreeNode(id, node);
                }
            }
        }

        private static void ReadNode(KzTreeNode node, DataRow row)
        {
            node.S_STORED_NODEID = Get<UPString>(row, "S_STORED_NODEID");
            node.S_CODE = Get<UPString>(row, "S_CODE") ?? new UPString();
            node.S_DES = Get<string>(row, "S_DES") ?? string.Empty;
            node.S_STATUS = (NODESTATUS)Get<int>(row, "S_STATUS");
            node.S_GROUP = Get<int>(row, "S_GROUP") != 0;
            node.IsUnsortedGroupNode = Get<int>(row, "S_UNSORTED") != 0;
            node.S_NOTE = Notes(row);
        }

        /// <summary>Writes the object model back into the document's tables and returns them.</summary>
        internal static DataSet Save(KZDocument doc)
        {
            DataSet set = doc.KZDataSet;
            doc.SetOption("ACTIVE_VIEW", (int)doc.ActiveTreeId);
            string[] notes = Enumerable.Range(1, 10).Select(i => "S_NOTE" + i).ToArray();

            DataTable act = NewTable(set, "A_ACT", new[] { "S_STORED_OBJID", "S_CODE", "S_DES", "S_ES", "S_EF", "S_ES2", "S_EF2", "S_DU", "S_CDU", "S_RDU",
                "S_PC", "S_QTY", "S_WPN", "S_TFLOAT", "S_LATEST", "S_NO_ANALYSE", "S_HOMETREEID", "S_STATUS", "S_CSYM", "S_LSYM", "S_RSYM", "S_CCOL" }.Concat(notes));
            foreach (ActivityBar b in doc.ActivityBars)
            {
                act.Rows.Add(new object[] { b.S_STORED_OBJID, b.S_CODE, b.S_DES, b.S_ES[0], b.S_EF[0], b.S_ES[1], b.S_EF[1], b.S_DU, b.S_CDU, b.S_RDU,
                    b.S_PC, b.S_QTY, b.S_WPN, b.S_TFLOAT, b.S_LATEST, b.S_NO_ANALYSE, b.S_HOMETREEID, (int)b.S_STATUS, b.S_CSYM[0], b.S_LSYM[0], b.S_RSYM[0], b.S_CCOL[0] }.Concat(b.S_NOTE).Select(Db).ToArray());
            }
            DataTable res = NewTable(set, "A_RES", new[] { "S_STORED_OBJID", "S_OWNER_OBJID", "S_RES_CODE", "S_QTY", "S_LEADR", "S_DUR", "S_PROTYPE" });
            foreach (ResourceBar r in doc.ResourceBars)
            {
                res.Rows.Add(new object[] { r.S_STORED_OBJID, r.GetActivityBar().S_STORED_OBJID, r.S_RES_CODE, r.S_QTY, r.S_LEADR, r.S_DUR, r.S_PROTYPE }.Select(Db).ToArray());
            }
            DataTable con = NewTable(set, "A_CON", new[] { "S_PRE_OBJID", "S_SUC_OBJID", "S_TYPEC", "S_DUC", "S_WPN", "S_THICK" }.Concat(notes));
            foreach (Constraint c in doc.Constraints)
            {
                con.Rows.Add(new object[] { c.Precedence.S_STORED_OBJID, c.Subsequent.S_STORED_OBJID, c.S_TYPEC, c.S_DUC, c.WorkPattern, c.S_THICK }.Concat(c.S_NOTE).Select(Db).ToArray());
            }

            foreach (TreeId id in KZDocument.TreeIds)
            {
                string sfx = Suffixes[(int)id];
                DataTable node = NewTable(set, "A_NODE" + sfx, new[] { "S_STORED_NODEID", "S_CODE", "S_DES", "S_STATUS", "S_GROUP", "S_UNSORTED" }.Concat(notes));
                DataTable tree = NewTable(set, "A_TREE" + sfx, new[] { "S_STORED_NODEID", "S_PARENT_STORED_NODEID" });
                DataTable rel = NewTable(set, "A_REL" + sfx, new[] { "S_STORED_OBJID", "S_STORED_NODEID" });
                foreach (KzTreeNode n in doc.GetRootNode(id).EnumerateSelfAndDescendants())
                {
                    node.Rows.Add(new object[] { n.S_STORED_NODEID, n.S_CODE, n.S_DES, (int)n.S_STATUS, n.S_GROUP ? 1 : 0, n.IsUnsortedGroupNode ? 1 : 0 }.Concat(n.S_NOTE).Select(Db).ToArray());
                    tree.Rows.Add(n.S_STORED_NODEID, (object)n.Parent?.S_STORED_NODEID ?? DBNull.Value);
                    foreach (AbstractBar b in n.AbstractBars)
                    {
                        rel.Rows.Add(b.S_STORED_OBJID, n.S_STORED_NODEID);
                    }
                }
            }
            return set;
        }

        private static object Db(object value) { return value ?? DBNull.Value; }

        /// <summary>Replaces a model table with an empty one of the given columns.</summary>
        private static DataTable NewTable(DataSet set, string name, IEnumerable<string> columns)
        {
            if (set.Tables.Contains(name)) set.Tables.Remove(name);
            DataTable table = set.Tables.Add(name);
            foreach (string column in columns) table.Columns.Add(column, ColumnType(column));
            return table;
        }
    }
}
