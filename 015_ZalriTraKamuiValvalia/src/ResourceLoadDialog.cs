/*
 * Shows a read-only load summary for the network passed to the constructor, computed once when the
 * dialog loads; OK only closes it.
 */
using System;
using System.Windows.Forms;
using ZalriTra.Kamui.Valvalia.Simulator;

namespace ZalriTra.Kamui.Valvalia
{
    /// <summary>
    /// 資源負荷情報
    /// </summary>
    public partial class ResourceLoadDialog : Form
    {
        /// <summary>
        /// オシカネットワーク
        /// </summary>
        internal ValvaliaNetwork NetWork { get; }

        /// <summary>
        /// ダイアログ初期化
        /// </summary>
        /// <param name="netWork">オシカネットワーク</param>
        internal ResourceLoadDialog(ValvaliaNetwork netWork)
        {
            InitializeComponent();

            this.NetWork = netWork;
        }

        /// <summary>
        /// OKボタンクリック時の処理
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// ダイアログロード時処理
        /// </summary>
        private void ResourceLoadDialog_Load(object sender, EventArgs e)
        {
            // Both ratios are fractions turned into percentages with one decimal; filled is load
            // minus overload and surplus is 100 minus filled, so 0.85 and 0.10 show 85.0, 10.0,
            // 75.0 and 25.0.
            var planChker = new PlanChecker(this.NetWork, true, false);

            // 負荷率
            var load = planChker.LoadRatio * 100;
            this.textBoxLoaded.Text = load.ToString("0.0");

            // 過負荷率
            var overload = planChker.OverloadRatio * 100;
            this.textBoxOverloaded.Text = overload.ToString("0.0");

            // 充足率
            this.textBoxFilled.Text = (load - overload).ToString("0.0");

            // 余裕率
            this.textBoxSurplus.Text = (100 - load + overload).ToString("0.0");
        }
    }
}
