using System.Collections.Generic;
using Kouteizu.Network;

namespace ProcessTemplate
{
	/// <summary>
	/// 工程の情報を提供します
	/// </summary>
	internal interface IProcessData
		{
		/// <summary>
		/// 工程に含まれる ActivityBar リスト
		/// </summary>
		IList<ActivityBar> ActivityList { get; }

		/// <summary>
		/// 資源名一覧
		/// </summary>
		IDictionary<string, string> ResourceMaster { get; }

		/// <summary>
		/// WBS/連携工程表の工程リストを返す
		/// </summary>
		List<KzTreeNode> GetProcNodeList(TreeId treeId);

		/// <summary>
		/// 指定した資源が割り当てられたアクティビティをリストで返す
		/// <para>資源が割り当てらていなければ、空のリストで返す</para>
		/// </summary>
		List<ActivityBar> SearchActivityFromResource(string resourceCode);

		/// <summary>
		/// 指定した Activity に割り当てられた資源をリストで返す
		/// <para>資源が割り当てらていなければ、空のリストで返す</para>
		/// </summary>
		List<string> SearchResourceFromActivity(ActivityBar activity);
		}
	}
