/*
 * A modal dialog for reordering the alternative resources of one skill resource. On Load it fills
 * read-only fields with the resource's code, core name and linked/equalized flags, then lists each
 * alternative as a padded text row. The up and down buttons move the selected row by one place.
 * Save hands the rows, in their current order, back to the same resource through
 * UpdateAlternateResources and closes. Cancel closes without writing anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZalriTra.Kamui.Valvalia.KzdAccess;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia
{
    public class SkillPrioritiesDialog : Form
    {
        #region コントロール

        private IContainer components;
        private Button buttonCancel;
        private Button buttonSave;
        private ListBox listBoxAlternatives;
        private Button buttonDown;
        private Button buttonUp;
        private Label labelResourceCode;
        private TextBox textBoxResourceCode;
        private Label labelResourceName;
        private TextBox textBoxResourceName;
        private CheckBox checkBoxLinked;
        private CheckBox checkBoxEqualized;

        #endregion

        #region パブリック・プロパティ

        /// <summary>
        /// The same reference is read on Load and updated on Save, so the caller's object sees the
        /// new order.
        /// </summary>
        private KzdResource SelectedSkillResource { get; }

        private ValvaliaResourceLibrarian ResourceMaster { get; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Both properties are set after InitializeComponent, which is safe because the Load
        /// handler that reads them runs only when the form is shown.
        /// </summary>
        internal SkillPrioritiesDialog(KzdResource selectedSkillResource, ValvaliaResourceLibrarian resourceMaster)
        {
            this.InitializeComponent();

            this.SelectedSkillResource = selectedSkillResource;
            this.ResourceMaster = resourceMaster;
        }

        #endregion

        #region イベント・ハンドラ

        /// <summary>
        /// buttonCancel is also the form's CancelButton, so Esc takes this path too and the
        /// resource is left unchanged.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The checkboxes have AutoCheck off, so the flags shown here cannot be toggled by the
        /// user.
        /// </summary>
        private void SkillResources_Load(object sender, EventArgs e)
        {
            this.textBoxResourceCode.Text = this.SelectedSkillResource.ResCode;
            this.textBoxResourceName.Text = ValvaliaResource.GetResourceCoreName(this.SelectedSkillResource.ResName, this.ResourceMaster);
            this.checkBoxEqualized.Checked = ValvaliaResource.IsEqualizedSkillResourceCode(this.SelectedSkillResource.ResCode);
            this.checkBoxLinked.Checked = ValvaliaResource.IsLinkedSkillResourceCode(this.SelectedSkillResource.ResCode);
            IEnumerable<IAlternativeResource> alternatives = ValvaliaSkill.GetAlternatives(this.SelectedSkillResource.ResName, this.ResourceMaster);
            // Widths are byte counts in the system ANSI code page, so on a double-byte code page a
            // full-width character counts 2. Paired with the fixed-width list font, this lets the
            // columns line up. Example: "AB" counts 2, two full-width characters count 4. Max
            // throws if there are no alternatives. Every Resource must be an ValvaliaResource, or
            // the cast yields null and reading it fails. The sequence is walked three times, so it
            // must give the same items on each pass.
            int codeWidth = alternatives.Max(alt => Encoding.Default.GetByteCount((alt.Resource as ValvaliaResource).ResCode));
            int nameWidth = alternatives.Max(alt => Encoding.Default.GetByteCount((alt.Resource as ValvaliaResource).ResName));
            foreach (IAlternativeResource alt in alternatives)
            {
                ValvaliaResource altRes = alt.Resource as ValvaliaResource;
                this.listBoxAlternatives.Items.Add(new ListBoxItem(altRes.ResCode, codeWidth, altRes.ResName, nameWidth, alt));
            }
        }

        /// <summary>
        /// This is a no-op when nothing is selected (-1) or when the top row is selected (0). For
        /// example, with row 2 selected, it is removed and reinserted at 1, and the old row 1
        /// shifts to 2. Reselecting the moved row lets repeated clicks keep moving it.
        /// </summary>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            int selIdx = this.listBoxAlternatives.SelectedIndex;
            if (selIdx > 0)
            {
                object item = this.listBoxAlternatives.Items[selIdx];
                this.listBoxAlternatives.Items.RemoveAt(selIdx);
                this.listBoxAlternatives.Items.Insert(selIdx - 1, item);
                this.listBoxAlternatives.SetSelected(selIdx - 1, true);
            }
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            int selIdx = this.listBoxAlternatives.SelectedIndex;
            // The upper bound keeps the last row in place, and -1 (no selection) is excluded.
            if (selIdx >= 0 && selIdx < this.listBoxAlternatives.Items.Count - 1)
            {
                object item = this.listBoxAlternatives.Items[selIdx];
                this.listBoxAlternatives.Items.RemoveAt(selIdx);
                this.listBoxAlternatives.Items.Insert(selIdx + 1, item);
                this.listBoxAlternatives.SetSelected(selIdx + 1, true);
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // The list order at this moment becomes the priority order. The cast holds because
            // Load adds only ListBoxItem objects. The query is lazy, so the rows are read when the
            // sequence is enumerated.
            IEnumerable<IAlternativeResource> alternatives = this.listBoxAlternatives.Items.Cast<ListBoxItem>().Select(itm => itm.AlternativeResource);
            this.SelectedSkillResource.UpdateAlternateResources(alternatives);
            this.Close();
        }

        #endregion

        #region オーバーライド

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region デザイナ

        /// <summary>
        /// Designer layout. Save is the AcceptButton, so Enter saves. The list uses a fixed-width
        /// font so the byte-count padding lines up the columns.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SkillPrioritiesDialog));
            this.buttonCancel = new Button();
            this.buttonSave = new Button();
            this.listBoxAlternatives = new ListBox();
            this.buttonDown = new Button();
            this.buttonUp = new Button();
            this.labelResourceCode = new Label();
            this.textBoxResourceCode = new TextBox();
            this.labelResourceName = new Label();
            this.textBoxResourceName = new TextBox();
            this.checkBoxLinked = new CheckBox();
            this.checkBoxEqualized = new CheckBox();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(363, 293);
            this.buttonCancel.Margin = new Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(100, 29);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonSave.Location = new Point(12, 293);
            this.buttonSave.Margin = new Padding(4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(100, 29);
            this.buttonSave.TabIndex = 3;
            this.buttonSave.Text = "保存";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            // 
            // listBoxAlternatives
            // 
            this.listBoxAlternatives.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listBoxAlternatives.Font = new Font("ＭＳ ゴシック", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.listBoxAlternatives.FormattingEnabled = true;
            this.listBoxAlternatives.HorizontalScrollbar = true;
            this.listBoxAlternatives.ItemHeight = 15;
            this.listBoxAlternatives.Location = new Point(12, 42);
            this.listBoxAlternatives.Name = "listBoxAlternatives";
            this.listBoxAlternatives.Size = new Size(451, 244);
            this.listBoxAlternatives.TabIndex = 0;
            // 
            // buttonDown
            // 
            this.buttonDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonDown.Location = new Point(470, 257);
            this.buttonDown.Margin = new Padding(4);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new Size(36, 29);
            this.buttonDown.TabIndex = 2;
            this.buttonDown.Text = "↓";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new EventHandler(this.buttonDown_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonUp.Location = new Point(470, 42);
            this.buttonUp.Margin = new Padding(4);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new Size(36, 29);
            this.buttonUp.TabIndex = 1;
            this.buttonUp.Text = "↑";
            this.buttonUp.UseVisualStyleBackColor = false;
            this.buttonUp.Click += new EventHandler(this.buttonUp_Click);
            // 
            // labelResourceCode
            // 
            this.labelResourceCode.AutoSize = true;
            this.labelResourceCode.Location = new Point(12, 15);
            this.labelResourceCode.Name = "labelResourceCode";
            this.labelResourceCode.Size = new Size(70, 15);
            this.labelResourceCode.TabIndex = 22;
            this.labelResourceCode.Text = "資源コード";
            // 
            // textBoxResourceCode
            // 
            this.textBoxResourceCode.Location = new Point(88, 12);
            this.textBoxResourceCode.Name = "textBoxResourceCode";
            this.textBoxResourceCode.ReadOnly = true;
            this.textBoxResourceCode.Size = new Size(100, 22);
            this.textBoxResourceCode.TabIndex = 23;
            this.textBoxResourceCode.TabStop = false;
            // 
            // labelResourceName
            // 
            this.labelResourceName.AutoSize = true;
            this.labelResourceName.Location = new Point(194, 15);
            this.labelResourceName.Name = "labelResourceName";
            this.labelResourceName.Size = new Size(52, 15);
            this.labelResourceName.TabIndex = 24;
            this.labelResourceName.Text = "資源名";
            // 
            // textBoxResourceName
            // 
            this.textBoxResourceName.Location = new Point(252, 12);
            this.textBoxResourceName.Name = "textBoxResourceName";
            this.textBoxResourceName.ReadOnly = true;
            this.textBoxResourceName.Size = new Size(117, 22);
            this.textBoxResourceName.TabIndex = 25;
            this.textBoxResourceName.TabStop = false;
            // 
            // checkBoxLinked
            // 
            this.checkBoxLinked.AutoCheck = false;
            this.checkBoxLinked.AutoSize = true;
            this.checkBoxLinked.Location = new Point(375, 14);
            this.checkBoxLinked.Name = "checkBoxLinked";
            this.checkBoxLinked.Size = new Size(59, 19);
            this.checkBoxLinked.TabIndex = 26;
            this.checkBoxLinked.TabStop = false;
            this.checkBoxLinked.Text = "連動";
            this.checkBoxLinked.UseVisualStyleBackColor = true;
            // 
            // checkBoxEqualized
            // 
            this.checkBoxEqualized.AutoCheck = false;
            this.checkBoxEqualized.AutoSize = true;
            this.checkBoxEqualized.Location = new Point(440, 14);
            this.checkBoxEqualized.Name = "checkBoxEqualized";
            this.checkBoxEqualized.Size = new Size(74, 19);
            this.checkBoxEqualized.TabIndex = 27;
            this.checkBoxEqualized.TabStop = false;
            this.checkBoxEqualized.Text = "均等化";
            this.checkBoxEqualized.UseVisualStyleBackColor = true;
            // 
            // SkillPrioritiesDialog
            // 
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(519, 333);
            this.Controls.Add(this.checkBoxEqualized);
            this.Controls.Add(this.checkBoxLinked);
            this.Controls.Add(this.textBoxResourceName);
            this.Controls.Add(this.labelResourceName);
            this.Controls.Add(this.textBoxResourceCode);
            this.Controls.Add(this.labelResourceCode);
            this.Controls.Add(this.buttonUp);
            this.Controls.Add(this.buttonDown);
            this.Controls.Add(this.listBoxAlternatives);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SkillPrioritiesDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "スキル資源優先順設定";
            this.Load += new EventHandler(this.SkillResources_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region データ構造

        /// <summary>
        /// A list row that keeps its alternative, so Save can recover it from the ListBox, which
        /// displays rows via ToString.
        /// </summary>
        private class ListBoxItem
        {
            #region パブリック・プロパティ

            internal string ResourceCode { get; }

            private int ResourceCodeWidth { get; }

            internal string ResourceName { get; }

            private int ResourceNameWidth { get; }

            internal IAlternativeResource AlternativeResource { get; }

            #endregion

            #region コンストラクタ

            internal ListBoxItem(string resourceCode, int resourceCodeWidth, string resourceName, int resourceNameWidth, IAlternativeResource alternativeResource)
            {
                this.ResourceCode = resourceCode;
                this.ResourceCodeWidth = resourceCodeWidth;
                this.ResourceName = resourceName;
                this.ResourceNameWidth = resourceNameWidth;
                this.AlternativeResource = alternativeResource;
            }

            #endregion

            #region オーバーライド

            public override string ToString()
            {
                // Code and name are padded to the maximum widths computed on Load and separated by
                // a tab and colon. Duration and quantity ratios are appended only when an
                // alternative is present.
                string text = FormUtility.PadRight(this.ResourceCode, this.ResourceCodeWidth) + "\t:" + FormUtility.PadRight(this.ResourceName, this.ResourceNameWidth);
                if (this.AlternativeResource != null)
                {
                    text += "\t:" + this.AlternativeResource.DurationRatio.ToString() + "\t:" + this.AlternativeResource.QtyRatio.ToString();
                }
                return text;
            }

            #endregion
        }

        #endregion
    }
}
