/*
 * Fills a ListView with the .kzt and .kzd files found under a root folder and all its subfolders.
 * The base class walks the tree, visiting each folder's files before its subfolders, and skips any
 * folder or file listing that raises an access-denied error. Each subclass decides how the files
 * are listed. FileListUpdater adds one flat list named by path relative to the root, while
 * StandardFolderUpdater adds one ListView group per folder, sorting folders and files by
 * upper-cased name. Items are appended to whatever the ListView already holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Kouteizu.DataType;

namespace ProcessTemplate
{
	/// <summary>
	/// ファイルリスト(ListView)を更新するクラス。
	/// </summary>
	abstract class BaseFileListUpdater
	{
		#region フィールド
		protected readonly ListView listView;
		protected readonly DirectoryInfo rootDirectory;
		#endregion

		internal BaseFileListUpdater(ListView listView, string foldername)
		{
			this.listView = listView;
			// The root is kept so that names can be made relative to it.
			rootDirectory = new DirectoryInfo(foldername);
		}

		/// <summary>
		/// ファイルリストを更新します。
		/// </summary>
		public void Update()
		{
			AddFolder(rootDirectory);
		}

		#region 折りたたみ(前方参照を避ける)

		/// <summary>
		/// フォルダを追加し、フォルダ内のファイルを追加します。サブフォルダを再帰的に処理します。
		/// </summary>
		/// <param name="dinfo">対象のフォルダ</param>
		protected virtual void AddFolder(DirectoryInfo dinfo)
		{
			// カレントフォルダのファイルを追加する
			AddFiles(dinfo);
			// サブフォルダを再帰的に処理する
			foreach (DirectoryInfo subDInfo in GetSubfolders(dinfo))
				AddFolder(subDInfo);
		}

		/// <summary>
		/// 対象のフォルダ内のファイルを追加します。
		/// </summary>
		/// <param name="dinfo">対象のフォルダ</param>
		protected abstract void AddFiles(DirectoryInfo dinfo);

		/// <summary>
		/// サブフォルダオブジェクトの一覧を取得します。
		/// </summary>
		/// <param name="dinfo">サブフォルダを検索するフォルダ</param>
		/// <returns>サブフォルダオブジェクトの一覧</returns>
		protected virtual IEnumerable<DirectoryInfo> GetSubfolders(DirectoryInfo dinfo)
		{
			try
			{
				return dinfo.GetDirectories();
			}
			catch (UnauthorizedAccessException)
			{
				// An empty list stops the recursion here instead of aborting the whole update.
				return new DirectoryInfo[0];
			}
		}
		#endregion 折りたたみ(前方参照を避ける)
	}

	class FileListUpdater : BaseFileListUpdater
	{
		/// <summary>
		/// ListViewにファイルリストを更新を依頼します。
		/// </summary>
		/// <param name="listView">ファイルリストを表示しているList View</param>
		/// <param name="foldername">ファイルリストを取得するフォルダ名</param>
		public static void Update(ListView listView, string foldername)
		{
			// Each call builds a fresh updater, so nothing carries over between updates.
			new FileListUpdater(listView, foldername).Update();
		}

		private FileListUpdater(ListView listView, string foldername)
			: base(listView, foldername)
		{
		}

		protected override void AddFiles(DirectoryInfo dinfo)
		{
			// All .kzt files of a folder come before its .kzd files, each set in the order
			// GetFiles returns them.
			AddFiles(dinfo, "*.kzt");
			AddFiles(dinfo, "*.kzd");
		}

		private void AddFiles(DirectoryInfo dinfo, string pattern)
		{
			try
			{
				foreach (FileInfo finfo in dinfo.GetFiles(pattern))
					listView.Items.Add(CreateFileItem(finfo));
			}
			catch (UnauthorizedAccessException)
			{
			}
		}

		private ListViewItem CreateFileItem(FileInfo finfo)
		{
			ListViewItem item = new ListViewItem();
			item.Text = MakeName(finfo);
			// The FileInfo is kept in Tag so the item can be traced back to its file.
			item.Tag = finfo;
			item.SubItems.Add(new ListViewItem.ListViewSubItem(item, finfo.LastWriteTime.ToString("yyyy/MM/dd HH:mm")));
			return item;
		}

		private string MakeName(FileInfo finfo)
		{
			// Skips the separator after the root: for root C:\Data and file C:\Data\sub\a.kzt the
			// cut is at 8, giving sub\a.kzt; a root such as C:\ already ends in a separator, so
			// nothing extra is cut.
			int addLength = rootDirectory.FullName.EndsWith("\\") ? 0 : 1;
			return finfo.FullName.Substring(rootDirectory.FullName.Length + addLength);
		}
	}

    class StandardFolderUpdater : BaseFileListUpdater
    {
		/// <summary>
		/// ListViewにファイルリストを更新を依頼します。
		/// </summary>
		/// <param name="listView">ファイルリストを表示しているList View</param>
		/// <param name="foldername">ファイルリストを取得するフォルダ名</param>
		public static void Update(ListView listView, string foldername)
		{
			new StandardFolderUpdater(listView, foldername).Update();
		}

        private StandardFolderUpdater(ListView listView, string rootFolder)
            : base(listView, rootFolder)
        {
        }

		protected override IEnumerable<DirectoryInfo> GetSubfolders(DirectoryInfo dinfo)
		{
			try
			{
				// Upper-casing the names makes the sort ignore letter case.
				return dinfo.GetDirectories().OrderBy(x => x.Name.ToUpper());
			}
			catch (UnauthorizedAccessException)
			{
				return new DirectoryInfo[0];
			}
		}

        protected override void AddFiles(DirectoryInfo dinfo)
        {
			// A group is added for every visited folder, even one with no matching files.
			ListViewGroup group = new ListViewGroup(MakeGroupName(dinfo.FullName));
			listView.Groups.Add(group);
            AddFiles(dinfo, group, "*.kzt");
            AddFiles(dinfo, group, "*.kzd");
        }

        private string MakeGroupName(string foldername)
        {
			string rootFolder = rootDirectory.FullName;
			// The root folder itself gets an empty group name; other folders get their path
			// relative to the root, cut the same way as in FileListUpdater.
			if (rootFolder == foldername)
			{
				return "";
			}
			int length = rootFolder.EndsWith("\\") ? 0 : 1;
			return foldername.Substring(rootFolder.Length + length);
        }

        private void AddFiles(DirectoryInfo dinfo, ListViewGroup group, string pattern)
        {
            try
            {
                var items = dinfo.GetFiles(pattern)
                    .OrderBy(x => x.Name.ToUpper())
                    .Select(finfo => CreateFileItem(finfo, group));
                // The query is lazy and only runs at ToArray, inside the try, so an access-denied
                // error is still caught.
                listView.Items.AddRange(items.ToArray());
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

		private static ListViewItem CreateFileItem(FileSystemInfo finfo, ListViewGroup group)
		{
			ListViewItem item = new ListViewItem();
			item.Text = finfo.Name;
			item.Group = group;
			item.Tag = finfo;
			item.SubItems.Add(new ListViewItem.ListViewSubItem(item, finfo.LastWriteTime.ToString("yyyy/MM/dd HH:mm")));
			return item;
		}
    }
}
