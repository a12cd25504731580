/*
 * Loads one file into a new KZDocument through KZCommand. It then lists the file's name, folder,
 * write time and size, the number of ActivityBars and their span, and a CODE:DES line for each
 * node directly under the WBS root.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;

namespace ProcessTemplate
{
	/// <summary>
	/// 工程'sファイル(*.kzd/*.kzt)の情報を表示するダイアログ。読み込めないファイルは例外になる。
	/// </summary>
	public partial class KzdFileInfoDialog : Form
	{
		public KzdFileInfoDialog(string fullPath)
		{
			InitializeComponent();

			var file = new FileInfo(fullPath);
			var doc = new KZDocument();
			new KZCommand(doc).LoadDocument(fullPath, false);

			var lines = new[]
			{
				"ファイル名: " + file.Name,
				"フォルダ: " + file.DirectoryName,
				"更新日時: " + file.LastWriteTime.ToString("yyyy/MM/dd HH:mm"),
				"サイズ: " + file.Length + " バイト",
				"工程数: " + doc.ActivityBars.Count,
			}.ToList();
			// Min and Max throw on an empty sequence, so the span line is left out when there are
			// no bars.
			if (doc.ActivityBars.Count > 0)
			{
				lines.Add("期間: " + doc.ActivityBars.Min(bar => bar.S_ES[0]).ToString("yyyy/MM/dd HH:mm")
					+ " - " + doc.ActivityBars.Max(bar => bar.S_EF[0]).ToString("yyyy/MM/dd HH:mm"));
			}
			lines.Add("製番/部品:");
			lines.AddRange(doc.GetRootNode(TreeId.WBS).Nodes.Select(node => "  " + node.S_CODE + ":" + node.S_DES));
			textInfo.Lines = lines.ToArray();
		}
	}
}
