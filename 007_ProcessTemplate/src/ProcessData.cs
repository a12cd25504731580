/*
 * Answers queries over a loaded process document: lists of activity bars, the resource
 * code-to-name table, the root process nodes, and links between resources and activities. The
 * resource table is read once in the constructor. The other results are rebuilt from the document
 * on each call, so later document changes show up there but not in ResourceMaster.
 */
using Kouteizu.Network;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ProcessTemplate
{
    internal class ProcessData : IProcessData
    {
        private KZDocument doc;

        // 工程検索を行うクラス。
        public IList<ActivityBar> ActivityList
        {
            // A new list is built on every read, holding the document's activity bars except
            // milestones and group bars.
            get
            {
                List<ActivityBar> list = new List<ActivityBar>();
                foreach(var activityBar in doc.ActivityBars)
                {
                    if(false == activityBar.IsMilestone() && false == activityBar.IsGroupBar())
                    {
                        list.Add(activityBar);
                    }
                }
                return list;
            }
        }
        // 各リソースマスタの データ
        // KZDataSet.Table["A_RDEF"].Rows["CODE"],KZDataSet.Table["A_RDEF"].Rows["DES"]
        public IDictionary<string, string> ResourceMaster
        {
            get {return resourceMaster;}
        }

        /// <summary>
        /// Replaced in the constructor by the table that ReadResourceMaster builds.
        /// </summary>
        private IDictionary<string, string> resourceMaster = new Dictionary<string, string>();

        public ProcessData(KZDocument doc)
        {
            this.doc = doc;
            resourceMaster = ReadResourceMaster();
        }

        private IDictionary<string, string> ReadResourceMaster()
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // Each A_RDEF row maps CODE to DES; with duplicate codes the last row's description
            // wins, because the indexer overwrites.
            foreach(DataRow row in doc.KZDataSet.Tables["A_RDEF"].Rows)
            {
                string key = row["CODE"].ToString();
                string value = row["DES"].ToString();
                dictionary[key] = value;
            }

            return dictionary;
        }

        public List<KzTreeNode> GetProcNodeList(TreeId treeId)
        {
            // Returns only the root's direct children, copied into a new list.
            return doc.GetRootNode(treeId).Nodes.ToList();
        }

        /// <summary>
        /// リソースに関連する工程を取得
        /// </summary>
        /// <param name="resourceCode">リソースのコード</param>
        /// <returns>工程バーのリスト</returns>
        public List<ActivityBar> SearchActivityFromResource(string resourceCode)
        {
            List<ActivityBar> list = new List<ActivityBar>();

            // For each resource bar whose code text equals resourceCode, all activity bars are
            // scanned for the one it belongs to; an activity with several matching resource bars
            // is added once per match.
            foreach(var resource in doc.ResourceBars)
            {
                if(resource.S_RES_CODE.ToString() == resourceCode)
                {
                    foreach(var activity in doc.ActivityBars)
                    {
                        if(activity == resource.GetActivityBar()
                            && !activity.IsMilestone()
                            && !activity.IsGroupBar())
                        {
                            list.Add(activity);
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// アクティビティに関連するリソースを取得
        /// </summary>
        /// <param name="activity">アクティビティバー</param>
        /// <returns>リソースのコード</returns>
        public List<string> SearchResourceFromActivity(ActivityBar activity)
        {
            List<string> list = new List<string>();
            // Returns the codes of every resource bar on the activity, in its order; milestones
            // and group bars are not filtered here.
            foreach(var resourceBar in activity.ResourceBars)
            {
                list.Add((string)resourceBar.S_RES_CODE);
            }
            return list;
        }

        /// <summary>
        /// 工程ノードに関連する工程を取得
        /// </summary>
        /// <param name="node">工程ノード</param>
        /// <returns>工程バーのリスト(マイルストーン、グループバーは除く)</returns>
        public List<ActivityBar> SearchActivityFromProcNode(KzTreeNode node)
        {
            List<ActivityBar> list = new List<ActivityBar>();
            GetActivityBars(list, node);

            return list;
        }

        /// <summary>
        /// 再帰で呼ばれる
        /// </summary>
        private void GetActivityBars(List<ActivityBar> result, KzTreeNode node)
        {
            // Depth-first: a node's own activity bars come before its children's, and bars that
            // are not ActivityBar are skipped by the as cast.
            foreach(var bar in node.AbstractBars)
            {
                ActivityBar activityBar = bar as ActivityBar;
                if(null != activityBar && !activityBar.IsMilestone() && !activityBar.IsGroupBar())
                {
                    result.Add(activityBar);
                }
            }

            foreach(var child in node.Nodes)
            {
                GetActivityBars(result, child);
            }
        }
    }
}
