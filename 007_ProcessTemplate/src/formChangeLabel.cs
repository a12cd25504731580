using System.Windows.Forms;

namespace ProcessTemplate
{
	/// <summary>
	/// ラベル名の変更ダイアログ。OK で閉じたときに LabelText が新しいラベル名になる。
	/// </summary>
	public partial class formChangeLabel : Form
	{
		public formChangeLabel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 編集するラベル名
		/// </summary>
		public string LabelText
		{
			get { return textLabel.Text; }
			set { textLabel.Text = value; }
		}
	}
}
