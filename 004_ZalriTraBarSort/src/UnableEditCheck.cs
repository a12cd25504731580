/*
 * Decides whether the network document, or the bars about to be sorted, may not be edited, by
 * reading tables of the document's data set. CheckReadOnly looks only at the global DOCUMENT rows.
 * CheckUnableToEdit maps each bar to the groups it is placed in, builds the set of read-only
 * groups, and returns true as soon as one checked bar sits in such a group. A group is read-only
 * if its own status bit is set, or if its parent is read-only and is not an enabled subgroup.
 * Every helper rebuilds its tables on each call, and nothing is kept between calls.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Kouteizu.DataType;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;

using Kouteizu.Utility;

using ZalriTra.KzdLib.KzTools;

#endregion

namespace ZalriTra.BarSort
{
    /// <summary>
    /// 編集不可状態の判定クラス
    /// </summary>
    class UnableEditCheck
    {
        #region 定数

        /// <summary>
        /// 編集不可ビット（ STATUS ）
        /// </summary>
        private const int READONLY = 0x010000;
        /// <summary>
        /// Subgroup-enabled mask: MakeEnabledSubGroups counts a group only when every bit of this
        /// mask is set in its status.
        /// </summary>
        private const int SUBGENABL = 0x90000;

        /// <summary>
        /// グローバル編集不可ビット（ GLOBAL DOCUMENT 行 STATUS ）
        /// </summary>
        private const int GLOBALREADONLY = 0x001;

        #endregion

        #region メソッド

        public static bool CheckReadOnly(KZCommand cmd)
        {
            // The status is compared whole as a boxed int, not masked, so it must equal
            // GLOBALREADONLY exactly.
            foreach (var dataRow in cmd.Document.KZDataSet.Tables["A_GLOBAL"].AsEnumerable().Where(row => row["S_KEY"].Equals("DOCUMENT")))
            {
                if (dataRow["S_STATUS"].Equals(GLOBALREADONLY))
                {
                    return true;
                }
            }
            // Also reached when there are no DOCUMENT rows at all.
            return false;
        }
        /// <summary>
        /// 編集不可状態かの判定
        /// </summary>
        /// <param name="cmd">コマンド</param>
        /// <param name="targetTrees">バーソート対象階層群</param>
        /// <seealso cref="Kouteizu.NetworkCommand.KZCommand"/>
        /// <returns>編集不可状態か</returns>
        public static bool CheckUnableToEdit(KZCommand cmd, List<TreeId> targetTrees, KzTreeNode limitedGroup)
        {
            //作業工程の親子関係
            var relatTables = new string[] { "A_REL1", "A_REL2", "A_REL3", "A_REL4", "A_REL5", "A_RELMS" };

            //親子関係
            //value:親ノードキー
            //配列順:工程１からマイルストーンまで
            var relatDictionaries = new Dictionary<UPString, UPString>[relatTables.Length];

            // Map order follows relatTables, so index 5 is the milestone table A_RELMS.
            for (var i = 0; i < relatTables.Length; i++)
            {
                relatDictionaries[i] = MakeRelDictionary(cmd, relatTables[i]);
            }

            //書き込み不可
            var readOnlyHashSet = MakeReadOnlyHashset(cmd);

            {
                // With no limited group, every activity bar in the document is checked; otherwise
                // only the bars of that node and its descendants.
                var checkActBars = limitedGroup == null ? cmd.Document.ActivityBars : limitedGroup.EnumerateSelfAndDescendants().SelectMany(node => node.AbstractBars);

                foreach (AbstractBar bar in checkActBars)
                {
                    //バーのソートキー
                    var selfKey = bar.S_STORED_OBJID;

                    if (bar.IsMilestone())
                    {
                        // A milestone is looked up only in the A_RELMS map, and one with no entry
                        // there makes the indexer throw KeyNotFoundException.
                        if (readOnlyHashSet.Contains(relatDictionaries[5][selfKey])) return true;
                        continue;
                    }

                    // Other bars are checked against the five process maps, indices 0 to 4, and a
                    // read-only group at any of these levels is enough.
                    for (var j = 0; j < relatTables.Length - 1; j++)
                    {
                        //設置してあるグループのキー
                        UPString settingGroup;

                        //まずバーの設置グループを見つける
                        if (relatDictionaries[j].TryGetValue(selfKey, out settingGroup))
                        {
                            if (readOnlyHashSet.Contains(settingGroup)) return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 編集不可Hashsetの作る
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        private static HashSet<UPString> MakeReadOnlyHashset(KZCommand cmd)
        {
            var actTables = new string[] { "A_NODE1", "A_NODE2", "A_NODE3", "A_NODE4", "A_NODE5" };
            var outPut = new HashSet<UPString>();
            var parentDic = MakeParentDictionary(cmd);
            var enabledSubgroups = MakeEnabledSubGroups(cmd);

            foreach (var actName in actTables)
            {
                foreach (System.Data.DataRow node in cmd.Document.KZDataSet.Tables[actName].Rows)
                {
                    int unableToWrit = Convert.ToInt32(node["S_STATUS"]) & READONLY;
                    var keyNode = (UPString)node["S_STORED_NODEID"];

                    //属性に書き込み不可を持っているなら
                    if (unableToWrit != 0)
                    {
                        outPut.Add(keyNode);
                    }
                    else
                    {
                        //親も確認
                        var keyParent = parentDic[keyNode];

                        // The parent comes from MakeParentDictionary and the lookup throws if the
                        // node has no tree row. Inheritance works in a single pass because tables
                        // go from level 1 to 5 in order: a level-2 group whose level-1 parent is
                        // read-only and not an enabled subgroup is added as well.
                        if (outPut.Contains(keyParent) && !enabledSubgroups.Contains(keyParent))
                        {
                            outPut.Add(keyNode);
                        }
                    }
                }
            }

            // Milestone groups count only their own bit and never inherit from a parent.
            foreach (System.Data.DataRow node in cmd.Document.KZDataSet.Tables["A_NODEMS"].Rows)
            {
                int unableToWrit = Convert.ToInt32(node["S_STATUS"]) & READONLY;
                var keyNode = (UPString)node["S_STORED_NODEID"];

                //属性に書き込み不可を持っているなら
                if (unableToWrit != 0)
                {
                    outPut.Add(keyNode);
                }
            }
            return outPut;
        }

        private static HashSet<UPString> MakeEnabledSubGroups(KZCommand cmd)
        {
            var actTables = new string[] { "A_NODE1", "A_NODE2", "A_NODE3", "A_NODE4", "A_NODE5" };
            var output = new HashSet<UPString>();
            foreach (var tableName in actTables)
            {
                foreach (System.Data.DataRow node in cmd.Document.KZDataSet.Tables[tableName].Rows)
                {
                    int subgroupEnabled = Convert.ToInt32(node["S_STATUS"]) & SUBGENABL;
                    var keyNode = (UPString)node["S_STORED_NODEID"];

                    if (subgroupEnabled == SUBGENABL)
                    {
                        output.Add(keyNode);
                    }
                }
            }
            return output;
        }

        private static Dictionary<UPString, UPString> MakeRelDictionary(KZCommand cmd, string sname)
        {
            var tab = new Dictionary<UPString, UPString>();
            foreach (System.Data.DataRow node in cmd.Document.KZDataSet.Tables[sname].Rows)
            {
                var keyBars = (UPString)node["S_STORED_OBJID"];
                var keyParent = (UPString)node["S_STORED_NODEID"];
                // The first row for a bar wins, and later rows for the same bar are skipped.
                if (!tab.ContainsKey(keyBars))
                {
                    tab.Add(keyBars, keyParent);
                }
            }
            return tab;
        }

        private static Dictionary<UPString, UPString> MakeParentDictionary(KZCommand cmd)
        {
            var relatTables = new string[] { "A_TREE1", "A_TREE2", "A_TREE3", "A_TREE4", "A_TREE5", "A_TREER" };
            var output = new Dictionary<UPString, UPString>();

            foreach (var tableName in relatTables)
            {
                foreach (System.Data.DataRow node in cmd.Document.KZDataSet.Tables[tableName].Rows)
                {
                    var keyNode = (UPString)node["S_STORED_NODEID"];
                    var keyParent = keyNode;
                    // An empty parent id marks a root, which maps to itself so that the lookup in
                    // MakeReadOnlyHashset still finds an entry.
                    if (node["S_PARENT_STORED_NODEID"].ToString() != string.Empty)
                    {
                        keyParent = (UPString)node["S_PARENT_STORED_NODEID"];
                    }
                    // Add throws if one node id appears twice across the six tree tables.
                    output.Add(keyNode, keyParent);
                }
            }
            return output;
        }
        #endregion
    }
}
