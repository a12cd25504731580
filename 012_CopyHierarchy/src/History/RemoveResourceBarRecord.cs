/*
 * Holds resource-bar changes per activity bar for undo and redo. Each RemoveResourceBarInformation
 * records the bar's resource bars with their S_QTY values at construction, and SetNewResources
 * records the state after the change. Undo and Redo pass every entry to UpdateResources, which
 * removes all current resource bars through the document and adds back the previous or the new
 * set. Afterwards, Undo and Redo write the recorded quantities back.
 */
using System.Collections.Generic;
using CopyHierarchy.Document;
using Kouteizu.Network;

namespace CopyHierarchy.History
{
	/// <summary>
	/// ResourceBar の削除に対する Undo/Redo の操作を実現するためのクラスです。
	/// </summary>
	public class RemoveResourceBarRecord : IOperationHistoryRecord
	{
		UranDocument doc;
		/// <summary>
		/// Entries are replayed in the order they were added.
		/// </summary>
		List<RemoveResourceBarInformation> infos;

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="doc"></param>
		public RemoveResourceBarRecord(UranDocument doc)
		{
			this.doc = doc;
			infos = new List<RemoveResourceBarInformation>();
		}

		/// <summary>
		/// 操作情報を追加する。
		/// </summary>
		/// <param name="info"></param>
		public void Add(RemoveResourceBarInformation info)
		{
			infos.Add(info);
		}

		/// <summary>
		/// RemoveResourceBarInformation の配列とまとめて追加する。
		/// </summary>
		/// <param name="infos"></param>
		public void AddRange(RemoveResourceBarInformation[] infos)
		{
			this.infos.AddRange(infos);
		}

		/// <summary>
		/// <see cref="IOperationHistoryRecord.Undo()"/>
		/// </summary>
		public void Undo()
		{
			foreach (RemoveResourceBarInformation info in infos)
			{
				UpdateResources(info.ActivityBar, info.GetPrevResources().ToArray());
				// Quantities are written after the bars have been re-added, so the recorded values
				// are the final ones.
				foreach (KeyValuePair<ResourceBar, double> pair in info.PrevResources)
				{
					pair.Key.S_QTY = pair.Value;
				}
			}
		}

		/// <summary>
		/// <see cref="IOperationHistoryRecord.Redo()"/>
		/// </summary>
		public void Redo()
		{
			foreach (RemoveResourceBarInformation info in infos)
			{
				UpdateResources(info.ActivityBar, info.GetNewResources().ToArray());
				// If SetNewResources was never called, newResources is empty, and Redo leaves the
				// activity bar with no resource bars.
				foreach (KeyValuePair<ResourceBar, double> pair in info.NewResources)
				{
					pair.Key.S_QTY = pair.Value;
				}
			}
		}

		/// <summary>
		/// 工程のリソースを更新する。
		/// </summary>
		/// <param name="activityBar"></param>
		/// <param name="addResourceBars"></param>
		private void UpdateResources(ActivityBar activityBar, ResourceBar[] addResourceBars)
		{
			List<ResourceBar> resourceBars = activityBar.ResourceBars;
			// The index stays at 0, so the loop ends only once doc.RemoveResourceBar has taken
			// each bar out of activityBar.ResourceBars.
			while(resourceBars.Count != 0)
			{
				doc.RemoveResourceBar(resourceBars[0]);
			}

			for(int i = 0; i < addResourceBars.Length; i++)
			{
				// Each recorded bar is passed back to the document together with the definition
				// that doc.GetResourceDef returns for it.
				doc.AddResourceBar(activityBar, doc.GetResourceDef(addResourceBars[i]), addResourceBars[i]);
			}
		}
	}

	/// <summary>
	/// ResourceBar の削除に対する Undo/Redo の操作を実現するためのクラスです。
	/// </summary>
	public class RemoveResourceBarInformation
	{
		//操作元
		private ActivityBar activityBar;

		//変更前のリソース数
		private Dictionary<ResourceBar, double> prevResources;

		//変更後のリソース数
		private Dictionary<ResourceBar, double> newResources;

		/// <summary>
		/// 依存する工程の情報を得ます。
		/// </summary>
		public ActivityBar ActivityBar
		{
			get { return activityBar; }
		}

		/// <summary>
		/// 前のリソースの情報を得ます。
		/// </summary>
		public Dictionary<ResourceBar, double> PrevResources
		{
			get
			{
				return prevResources;
			}
		}

		/// <summary>
		/// 変更後のリソースの情報を得ます。
		/// </summary>
		public Dictionary<ResourceBar, double> NewResources
		{
			get
			{
				return newResources;
			}
		}

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="activityBar"></param>
		/// <param name="prevResources"></param>
		public RemoveResourceBarInformation(ActivityBar activityBar, ResourceBar[] prevResources)
		{
			this.activityBar = activityBar;

			this.prevResources = new Dictionary<ResourceBar, double>();
			foreach (ResourceBar resourceBar in prevResources)
			{
				// S_QTY is read now, at construction; the same resource bar given twice makes Add
				// throw.
				this.prevResources.Add(resourceBar, resourceBar.S_QTY);
			}

			// It stays empty until SetNewResources fills it.
			this.newResources = new Dictionary<ResourceBar, double>();
		}

		/// <summary>
		/// 工程の情報から resourceBar の配列を得る。
		/// </summary>
		/// <returns></returns>
		public List<ResourceBar> GetPrevResources()
		{
			List<ResourceBar> resourceBars = new List<ResourceBar>();

			// The list follows the dictionary's key order, which matches the order of the values
			// from GetPrevQuentities.
			foreach (ResourceBar resourceBar in prevResources.Keys)
			{
				resourceBars.Add(resourceBar);
			}

			return resourceBars;
		}

		/// <summary>
		/// prevResources の値だけを取得する。
		/// </summary>
		/// <returns></returns>
		public List<double> GetPrevQuentities()
		{
			List<double> qty = new List<double>();

			// For an unchanged dictionary, Values enumerates in the same order as Keys, so
			// position n here matches position n in GetPrevResources.
			foreach (double value in prevResources.Values)
			{
				qty.Add(value);
			}

			return qty;
		}

		/// <summary>
		/// リソースの更新結果を返す。
		/// </summary>
		/// <returns></returns>
		public List<ResourceBar> GetNewResources()
		{
			List<ResourceBar> resourceBars = new List<ResourceBar>();

			foreach (ResourceBar resourceBar in newResources.Keys)
			{
				resourceBars.Add(resourceBar);
			}

			return resourceBars;
		}

		/// <summary>
		/// Returns the recorded new quantities, in the same order as the bars from GetNewResources.
		/// </summary>
		public List<double> GetNewQuentities()
		{
			List<double> qty = new List<double>();

			foreach (double value in newResources.Values)
			{
				qty.Add(value);
			}

			return qty;
		}

		/// <summary>
		/// 変更後の情報を格納する。この関数はRedoで利用するため必須です。
		/// </summary>
		/// <param name="resourceBar"></param>
		public void SetNewResources(ResourceBar resourceBar)
		{
			// The quantity is read at call time, so call this after the change; adding the same
			// bar twice throws.
			this.newResources.Add(resourceBar, resourceBar.S_QTY);
		}

		/// <summary>
		/// 変更後の情報を格納する。この関数はRedoで利用するため必須です。
		/// </summary>
		/// <param name="resourceBars"></param>
		public void SetNewResources(ResourceBar[] resourceBars)
		{
			foreach (ResourceBar resourceBar in resourceBars)
			{
				SetNewResources(resourceBar);
			}
		}
	}
}
