/*
 * Lets the user pick a non-skill resource and tick which skill resources list it as an alternate,
 * writing the ticks back onto the matching KzdResource objects. Changing the selection, the save,
 * priority and ratio buttons, and closing all go through Save first. Save compares the ticks with
 * the registered state via Dirty and asks whether to apply, discard or cancel. selectedResource is
 * set only when the list is rebuilt, and every comparison and edit refers to it. Closing then asks
 * a second question that sets ValvaliaNetwork.ProcessDirection, which the priority and ratio
 * buttons also set to Save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ZalriTra.Kamui.Sayaka.Models;
using ZalriTra.Kamui.Valvalia.KzdAccess;
using System.Text;

namespace ZalriTra.Kamui.Valvalia
{
    /// <summary>
    /// 資源保有スキル設定画面。
    /// </summary>
    public partial class RealResourcesDialog : Form
    {
        /// <summary>
        /// オシカネットワーク
        /// </summary>
        private ValvaliaNetwork ValvaliaNetwork { get; }

        /// <summary>
        /// 本物資源定義テーブル: 本物資源のKEY - 本物資源オブジェクト
        /// </summary>
        private IDictionary<string, KzdAccess.KzdResource> KzdResources { get; }

        /// <summary>
        /// 選択中の実資源。
        /// </summary>
        private ValvaliaResource selectedResource = null;

        /// <summary>
        /// 更新されているか
        /// </summary>
        private bool Dirty
        {
            // Returns true at the first row whose tick differs from what ValvaliaSkill.IsIncluded
            // reports for the selected resource, so an empty list gives false; rows whose code is
            // not in KzdResources are skipped.
            get
            {
                // 更新箇所が存在するか?
                for (int iCol = 0; iCol < checkedListBoxSkills.Items.Count; iCol++)
                {
                    var itm = checkedListBoxSkills.Items[iCol] as ListBoxItem;
                    if (this.KzdResources.TryGetValue(itm.ResourceCode, out var kzdRes))
                    {
                        var checkBefore = checkedListBoxSkills.GetItemChecked(iCol);         // 画面のチェック状態を取得
                        var checkAfter = ValvaliaSkill.IsIncluded(kzdRes.ResName, this.selectedResource.ResCode); // 登録済みの状態を取得
                        if (checkBefore != checkAfter)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        internal RealResourcesDialog(ValvaliaNetwork valvaliaNetwork, IEnumerable<KzdResource> kzdResources)
        {
            InitializeComponent();
            this.ValvaliaNetwork = valvaliaNetwork;
            // Keyed by ResCode; two inputs with the same ResCode make ToDictionary throw
            // ArgumentException, so codes must be unique.
            this.KzdResources = kzdResources.ToDictionary(res => res.ResCode);
        }

        /// <summary>
        /// 本物資源に対する資源保有スキルの変更を更新する。
        /// </summary>
        /// <returns>操作結果</returns>
        private DialogResult Save()
        {
            // When the ticks already match the registered state there is nothing to ask, so OK is
            // returned without a prompt.
            if (this.Dirty)
            {
                var ret = MessageBox.Show("画面変更箇所を保存しますか(はい)？/破棄しますか(いいえ)？", "確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (ret)
                {
                    case DialogResult.Yes:
                        for (int iCol = 0; iCol < checkedListBoxSkills.Items.Count; iCol++)
                        {
                            var itm = checkedListBoxSkills.Items[iCol] as ListBoxItem;
                            if (this.KzdResources.TryGetValue(itm.ResourceCode, out var kkzRes))
                            {
                                var checkAfter = checkedListBoxSkills.GetItemChecked(iCol);         // チェック変更後の状態を取得
                                var checkBefore = ValvaliaSkill.IsIncluded(kkzRes.ResName, this.selectedResource.ResCode); // チェック変更前の状態を取得

                                // Only rows whose tick changed are touched: a new tick adds the
                                // selected resource as an alternate with both ratios 1, a removed
                                // tick deletes it, and unchanged rows keep any ratios already set.
                                if (checkAfter && !checkBefore)
                                {
                                    kkzRes.AddAlternateResource(this.selectedResource.ResCode, 1m, 1m);
                                }
                                else if (!checkAfter && checkBefore)
                                {
                                    kkzRes.RemoveAlternateResource(this.selectedResource.ResCode);
                                }
                            }
                        }
                        return DialogResult.OK;

                    case DialogResult.No:
                        // Redrawing from the registered state makes the next Dirty check find no
                        // differences.
                        UpdateCheckedListBoxSkills();       // 最新の状態を画面に表示する。
                        return DialogResult.OK;
                    // Cancel, or closing the message box, returns Cancel so the caller aborts its
                    // action.
                    default:
                        return DialogResult.Cancel;
                }
            }
            return DialogResult.OK;
        }

        /// <summary>
        /// スキル資源リストの表示を更新する。
        /// </summary>
        private void UpdateCheckedListBoxSkills()
        {
            // 選択中の行
            var beforeIndex = checkedListBoxSkills.SelectedIndex;

            // スキル資源リストを更新する
            checkedListBoxSkills.Items.Clear();
            // selectedResource is replaced here, so Dirty and Save from now on compare against the
            // newly chosen resource.
            var selecteItem = this.comboBoxResources.SelectedItem as ComboBoxItem;
            this.selectedResource = selecteItem.Resource;

            var skillResourceItemList = new List<ListBoxItem>();
            // Rows cover every KzdResource with a skill code regardless of the selected resource,
            // so the row count is the same on each rebuild and the restored SelectedIndex stays in
            // range.
            foreach (var kr in this.KzdResources.Values.Where(res => ValvaliaResource.IsSkillResourceCode(res.ResCode)))
            {
                // First alternative pointing at the selected resource, or null if none; null
                // leaves the row unticked and without ratio columns.
                var ar = ValvaliaSkill.GetAlternatives(kr.ResName, this.ValvaliaNetwork.Resources).FirstOrDefault(iar => iar.Resource == this.selectedResource);
                var rs = this.ValvaliaNetwork.Resources.Get(kr.ResCode);
                // Widths are 0 in this first pass because they are only known once every row
                // exists.
                skillResourceItemList.Add(new ListBoxItem(rs.ResCode, 0, ValvaliaResource.GetResourceCoreName(rs.ResName, this.ValvaliaNetwork.Resources), 0, ar));
            }

            if (skillResourceItemList.Any())
            {
                // Widths are the largest byte counts under Encoding.Default, so padding is
                // measured in bytes; codes of 3 and 5 bytes, for example, give every row a code
                // width of 5.
                var maxResourceCodeWidth = skillResourceItemList.Max(itm => System.Text.Encoding.Default.GetByteCount(itm.ResourceCode));
                var maxResourceNameWidth = skillResourceItemList.Max(itm => System.Text.Encoding.Default.GetByteCount(itm.ResourceName));

                foreach (var item in skillResourceItemList)
                {
                    var newItem = new ListBoxItem(
                        item.ResourceCode,
                        maxResourceCodeWidth,
                        item.ResourceName,
                        maxResourceNameWidth,
                        item.AlternativeResource);

                    // The tick follows whether an alternative exists, which is the same state
                    // Dirty compares against.
                    this.checkedListBoxSkills.Items.Add(newItem, item.AlternativeResource != null);
                }
            }

            // 選択行を戻す
            this.checkedListBoxSkills.SelectedIndex = beforeIndex;
        }
        private void buttonEnd_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// オシカ資源ダイアログを閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"><see cref="CancelEventArgs"/></param>
        private void RealResourcesDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 本物資源に対する資源保有スキルの変更を更新する
            if (this.Save() == DialogResult.Cancel)
            {
                // A cancelled skill save keeps the dialog open and skips the second question.
                e.Cancel = true;
                return;
            }

            // Asked after the skill changes are settled; answering No sets ProcessDirection to
            // None even if the priority or ratio buttons had set it to Save.
            var dialogResult = MessageBox.Show("工程'sに保存しますか(はい)？/破棄しますか(いいえ)？", "確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            switch (dialogResult)
            {
                case DialogResult.Cancel:       // 終了しない
                    e.Cancel = true;
                    break;
                case DialogResult.Yes:          // 工程'sに保存する
                    this.ValvaliaNetwork.ProcessDirection = ProcessDirection.Save;
                    break;
                case DialogResult.No:           // 工程'sに保存しない
                    this.ValvaliaNetwork.ProcessDirection = ProcessDirection.None;
                    break;
            }
        }

        /// <summary>
        /// Save checks Dirty again and prompts; its result is ignored here, so Cancel just leaves
        /// the ticks as they are.
        /// </summary>
        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            // 更新されているか?
            if (this.Dirty)
            {
                // 本物資源に対する資源保有スキルの変更を更新する
                this.Save();
            }
            else
            {
                MessageBox.Show("保存するべき変更はありません", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// ダイアログロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"><see cref="System.EventArgs"/></param>
        private void RealResources_Load(object sender, System.EventArgs e)
        {
            // Only non-skill resources are offered, since skills appear in the list; adding items
            // selects none, so the list stays empty until the user picks one.
            foreach (var res in this.ValvaliaNetwork.Resources.GetAll().Where(res => !res.IsSkill))
            {
                this.comboBoxResources.Items.Add(new ComboBoxItem(res));
            }
        }

        /// <summary>
        /// 実資源選択時の処理
        /// </summary>
        private void comboBoxResources_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // 本物資源に対する資源保有スキルの変更を更新する
            if (this.Save() == DialogResult.Cancel)
            {
                // 更新キャンセルの場合は、選択前の値に戻す。
                comboBoxResources.SelectedItem = comboBoxResources.Items.Cast<ComboBoxItem>().FirstOrDefault(itm => itm.Resource == this.selectedResource);
            }
            else
            {
                // Reached after apply or discard; rebuilding moves selectedResource to the new
                // choice, whereas on cancel the combo box is pointed back at selectedResource,
                // found by reference.
                UpdateCheckedListBoxSkills();
            }
        }

        /// <summary>
        /// 優先順設定ボタン押下時の処理。
        /// </summary>
        private void buttonPriority_Click(object sender, System.EventArgs e)
        {
            if (this.checkedListBoxSkills.SelectedItem is ListBoxItem itm)
            {
                // Pending ticks are applied or discarded first so the priority dialog edits the
                // KzdResource in its registered state; cancelling skips the dialog.
                if (this.Save() != DialogResult.Cancel
                    && this.KzdResources.TryGetValue(itm.ResourceCode, out var kzdRes))
                {
                    using (var dlg = new SkillPrioritiesDialog(kzdRes, this.ValvaliaNetwork.Resources))
                    {
                        dlg.ShowDialog();
                    }

                    // Set whatever the priority dialog returned, since its result is not checked.
                    this.ValvaliaNetwork.ProcessDirection = ProcessDirection.Save;
                }
            }
            else
            {
                MessageBox.Show("対象スキル資源を選択してください", "確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// 比率設定ボタン押下時の処理。
        /// </summary>
        private void buttonEditRatio_Click(object sender, System.EventArgs e)
        {
            // スキルが選択されていないと、比率編集はできない
            if (!(this.checkedListBoxSkills.SelectedItem is ListBoxItem itm))
            {
                MessageBox.Show("対象スキルを選択してください", "確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // 本物資源に対する資源保有スキルの変更を更新する
            if (this.Save() == DialogResult.Cancel)
            {
                return;     // 操作中止
            }

            // チェックボックスにチェックが入っていないと、比率編集はできない
            if (!this.checkedListBoxSkills.CheckedItems.Cast<ListBoxItem>().Any(ci => ci.ResourceCode == itm.ResourceCode))
            {
                // This runs after Save, when ticks equal the registered state, so an unticked row
                // means the selected resource is not an alternate for that skill.
                MessageBox.Show("選択中のスキルは保有していません", "確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // 設定中の比率編集ダイアログを表示する
            if (this.KzdResources.TryGetValue(itm.ResourceCode, out var kzdRes))
            {
                using (var dlg = new SkillRatioDialog(kzdRes, this.selectedResource, this.ValvaliaNetwork.Resources))
                {
                    dlg.ShowDialog();
                }

                // Rebuilt so the ratio columns, read from the alternative in ToString, show the
                // edited values.
                UpdateCheckedListBoxSkills();

                this.ValvaliaNetwork.ProcessDirection = ProcessDirection.Save;
            }
        }

        /// <summary>コンボボックスアイテム。</summary>
        private class ComboBoxItem
        {
            /// <summary>対象資源。</summary>
            internal ValvaliaResource Resource { get; }

            internal ComboBoxItem(ValvaliaResource resource)
            {
                this.Resource = resource;
            }

            public override string ToString()
            {
                return $"{this.Resource.ResCode}\t:{this.Resource.ResName}";
            }
        }

        /// <summary>リストボックスアイテム。</summary>
        private class ListBoxItem
        {
            /// <summary>スキル資源CD。</summary>
            internal string ResourceCode { get; }
            /// <summary>スキル資源CD編集幅。</summary>
            private int ResourceCodeWidth { get; }
            /// <summary>スキル資源名称。</summary>
            internal string ResourceName { get; }
            /// <summary>スキル資源名称編集幅。</summary>
            private int ResourceNameWidth { get; }
            /// <summary>代替資源。</summary>
            internal IAlternativeResource AlternativeResource { get; }

            internal ListBoxItem(string resourceCode, int resourceCodeWidth, string resourceName, int resourceNameWidth, IAlternativeResource alternativResource)
            {
                this.ResourceCode = resourceCode;
                this.ResourceCodeWidth = resourceCodeWidth;
                this.ResourceName = resourceName;
                this.ResourceNameWidth = resourceNameWidth;
                this.AlternativeResource = alternativResource;
            }

            public override string ToString()
            {
                // Code and name are padded to the shared widths; rows with an alternative add its
                // duration and quantity ratios as two more tab-separated columns.
                var ret = $"{FormUtility.PadRight(this.ResourceCode, this.ResourceCodeWidth)}\t:{FormUtility.PadRight(this.ResourceName, this.ResourceNameWidth)}";

                if (this.AlternativeResource != null)
                {
                    ret += $"\t:{this.AlternativeResource.DurationRatio}\t:{this.AlternativeResource.QtyRatio}";
                }

                return ret;
            }
        }

    }
}
