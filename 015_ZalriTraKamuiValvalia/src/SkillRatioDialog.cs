/*
 * Edits the duration and quantity ratios that one real resource has among a skill resource's
 * alternatives. On load it shows both resources' codes and names and fills the ratio boxes from
 * the matching alternative. On save it checks that both ratios are positive decimals, rebuilds the
 * alternative list with that entry replaced in place, and hands the list to the skill resource.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZalriTra.Kamui.Valvalia.KzdAccess;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia
{
    public partial class SkillRatioDialog : Form
    {
        private KzdResource SkillResource { get; }

        private ValvaliaResource RealResource { get; }

        private ValvaliaResourceLibrarian ResourceMaster { get; }

        internal SkillRatioDialog
            (KzdResource skillResource, ValvaliaResource realResource, ValvaliaResourceLibrarian resourceMaster)
        {
            this.InitializeComponent();
            this.SkillResource = skillResource;
            this.RealResource = realResource;
            this.ResourceMaster = resourceMaster;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            var alternatives = ValvaliaSkill.GetAlternatives(this.SkillResource.ResName, this.ResourceMaster);
            decimal durationRatio;
            // Text that does not parse, or a value of zero or below such as "0" or "-1", shows an
            // error and returns. The dialog stays open so the entry can be corrected.
            if (!decimal.TryParse(this.textBoxDurationRatio.Text, out durationRatio) ||
                (durationRatio <= 0))
            {
                MessageBox.Show(
                    "期間比率の入力が正しくありません", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            decimal quantityRatio;
            if (!decimal.TryParse(this.textBoxQuantityRatio.Text, out quantityRatio) ||
                (quantityRatio <= 0))
            {
                MessageBox.Show(
                    "数量比率の入力が正しくありません", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var oldAlternative = alternatives.FirstOrDefault(alt => alt.Resource == this.RealResource);
            // When no alternative matches RealResource, nothing is updated, but the dialog still
            // closes.
            if (oldAlternative != null)
            {
                // The old entry's priority is carried over, so only the two ratios change.
                var newAlternative = new ValvaliaAlternativeResource(
                    this.RealResource, oldAlternative.Priority, quantityRatio, durationRatio);
                // The list keeps its order: for [A, B, C] with B matched, it becomes [A, B', C],
                // and Skip(1) drops the old B.
                var newAlternatives = alternatives.TakeWhile(alt => alt != oldAlternative)
                                        .Concat(new IAlternativeResource[] { newAlternative })
                                        .Concat(alternatives.SkipWhile(alt => alt != oldAlternative).Skip(1));
                this.SkillResource.UpdateAlternateResources(newAlternatives);
            }

            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SkillRatioDialog_Load(object sender, EventArgs e)
        {
            textBoxResourceCode.Text = this.RealResource.ResCode;
            textBoxResourceName.Text = this.RealResource.ResName;

            textBoxSkillCode.Text = this.SkillResource.ResCode;
            textBoxSkillName.Text = ValvaliaResource.GetResourceCoreName(this.SkillResource.ResName, this.ResourceMaster);

            var ratios = ValvaliaSkill.GetAlternatives(this.SkillResource.ResName, this.ResourceMaster)
                                    .FirstOrDefault(alt => alt.Resource == this.RealResource);
            // With no matching alternative, ratios is null and both boxes are left empty.
            textBoxDurationRatio.Text = ratios?.DurationRatio.ToString();
            textBoxQuantityRatio.Text = ratios?.QtyRatio.ToString();
        }
    }
}
