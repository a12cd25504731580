/*
 * A dialog that searches the cells of one DataGridView forward or backward. The Prev and Next
 * buttons and their menu items share two handlers. Each handler copies the dialog's check boxes,
 * search text and the grid's current cell into a SearchCondition, then runs the search. A static
 * flag is set in the constructor and cleared when any dialog closes, so callers can tell whether a
 * search dialog is open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CopyHierarchy.SearchConditions;

namespace CopyHierarchy
{
    public class SearchDialog : Form
    {
        /// <summary>
        /// Shared by all instances; opening a second dialog and closing it clears the flag even if
        /// the first dialog is still open.
        /// </summary>
        private static Boolean existence = false;

        public static Boolean IsExistence()
        {
            return existence;
        }

        public SearchDialog(DataGridView view)
        {
            SearchDialog.existence = true;
            this.view = view;
            this.search = new SearchCondition(view);
            InitializeComponent();
        }

        private void FormClosedSearchDialog(object sender, FormClosedEventArgs e)
        {
            SearchDialog.existence = false;
        }

        // サーチ条件を設定する
        private void SettingSearchCondition(Boolean searchPrev)
        {
            // The rows are refreshed on every search, so rows added or removed since the dialog
            // opened are searched.
            this.search.Rows = this.view.Rows;
            this.search.CaseSignificant = this.checkDistinguishCapitalAndSmallLetter.Checked;
            this.search.CompleteMatch = this.checkAgressCompletely.Checked;
            this.search.DistinguishFullAndHalf = this.checkDistinguishEmAndNormalWidth.Checked;
            this.search.SearchString = this.textSearchText.Text;
            // When there is no current cell, CurrentPosition is left as the SearchCondition
            // already had it.
            if (this.view.CurrentCell != null)
            {
                if (!searchPrev)
                {
                    // For a forward search the position is updated only when the current cell is
                    // not in the last column; with 5 columns and the cell in column 4, 4+1 < 5
                    // fails and the previous position stays.
                    if (this.view.CurrentCell.ColumnIndex + 1 < this.view.Columns.Count)
                    {
                        // カレント行の列が列数内の場合
                        this.search.CurrentPosition = new Point(this.view.CurrentCell.ColumnIndex,
                            this.view.CurrentCell.RowIndex);
                    }
                }
                else
                {
                    if (this.view.CurrentCell.ColumnIndex + 1 > 0)
                    {
                        // カレント行の前の列が0以上の場合
                        this.search.CurrentPosition = new Point(this.view.CurrentCell.ColumnIndex,
                            this.view.CurrentCell.RowIndex);
                    }
                }
            }
        }

        /// Prevボタンが押されたらイベントハンドラ
        private void ClickButtonSearchPrev(object sender, EventArgs e)
        {
            // An empty grid makes the search do nothing; SearchCondition is not called at all.
            if (this.view.Rows.Count > 0)
            {
                this.SettingSearchCondition(true);
                this.search.SearchPrev(false);
            }
        }

        /// Nextボタンが押されたらイベントハンドラ。
        private void ClickButtonSearchNext(object sender, EventArgs e)
        {
            if (this.view.Rows.Count > 0)
            {
                this.SettingSearchCondition(false);
                this.search.SearchNext(false);
            }
        }

        /// Closeボタンが押されたらイベントハンドラ。
        private void ClickButtonClose(object sender, EventArgs e)
        {
            this.Close();
        }

        /// Disposes resources used by this form.
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // コントロールパーツ区別用
        private DataGridView view;
        /// <summary>
        /// Created from the grid in the constructor and reused for every search, with its settings
        /// refreshed each time.
        /// </summary>
        private SearchCondition search;

        #region IVH3DevelopmentKitで作る場合に自動的にソースと対応関係が壊れるソース
        #region IVH3DevelopmentKit作成
        /// <summary>
        /// 教えて俊寛デザイナ サポートに必要なメソッドです。
        /// デザイナで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchDialog));
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonSearchNext = new System.Windows.Forms.Button();
            this.buttonSearchPrev = new System.Windows.Forms.Button();
            this.TextSubstitutionString = new System.Windows.Forms.TextBox();
            this.LabelSubstitutionString = new System.Windows.Forms.Label();
            this.CheckDistinguishHalfAndFull = new System.Windows.Forms.CheckBox();
            this.CheckSearchExactMatchString = new System.Windows.Forms.CheckBox();
            this.CheckDistinguishLowerAndUpper = new System.Windows.Forms.CheckBox();
            this.TextSearchString = new System.Windows.Forms.TextBox();
            this.LabelSearchString = new System.Windows.Forms.Label();
            this.checkDistinguishEmAndNormalWidth = new System.Windows.Forms.CheckBox();
            this.checkAgressCompletely = new System.Windows.Forms.CheckBox();
            this.checkDistinguishCapitalAndSmallLetter = new System.Windows.Forms.CheckBox();
            this.textSearchText = new System.Windows.Forms.TextBox();
            this.labelSearchText = new System.Windows.Forms.Label();
            this.menuSearchDialog = new System.Windows.Forms.MenuStrip();
            this.menuSearchPrev = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSearchNext = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSearchDialog.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.ClickButtonClose);
            // 
            // buttonSearchNext
            // 
            resources.ApplyResources(this.buttonSearchNext, "buttonSearchNext");
            this.buttonSearchNext.Name = "buttonSearchNext";
            this.buttonSearchNext.UseVisualStyleBackColor = true;
            this.buttonSearchNext.Click += new System.EventHandler(this.ClickButtonSearchNext);
            // 
            // buttonSearchPrev
            // 
            resources.ApplyResources(this.buttonSearchPrev, "buttonSearchPrev");
            this.buttonSearchPrev.Name = "buttonSearchPrev";
            this.buttonSearchPrev.UseVisualStyleBackColor = true;
            this.buttonSearchPrev.Click += new System.EventHandler(this.ClickButtonSearchPrev);
            // 
            // TextSubstitutionString
            // 
            resources.ApplyResources(this.TextSubstitutionString, "TextSubstitutionString");
            this.TextSubstitutionString.Name = "TextSubstitutionString";
            // 
            // LabelSubstitutionString
            // 
            resources.ApplyResources(this.LabelSubstitutionString, "LabelSubstitutionString");
            this.LabelSubstitutionString.Name = "LabelSubstitutionString";
            // 
            // CheckDistinguishHalfAndFull
            // 
            resources.ApplyResources(this.CheckDistinguishHalfAndFull, "CheckDistinguishHalfAndFull");
            this.CheckDistinguishHalfAndFull.Checked = true;
            this.CheckDistinguishHalfAndFull.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckDistinguishHalfAndFull.Name = "CheckDistinguishHalfAndFull";
            this.CheckDistinguishHalfAndFull.UseVisualStyleBackColor = true;
            // 
            // CheckSearchExactMatchString
            // 
            resources.ApplyResources(this.CheckSearchExactMatchString, "CheckSearchExactMatchString");
            this.CheckSearchExactMatchString.Name = "CheckSearchExactMatchString";
            this.CheckSearchExactMatchString.UseVisualStyleBackColor = true;
            // 
            // CheckDistinguishLowerAndUpper
            // 
            resources.ApplyResources(this.CheckDistinguishLowerAndUpper, "CheckDistinguishLowerAndUpper");
            this.CheckDistinguishLowerAndUpper.Checked = true;
            this.CheckDistinguishLowerAndUpper.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckDistinguishLowerAndUpper.Name = "CheckDistinguishLowerAndUpper";
            this.CheckDistinguishLowerAndUpper.UseVisualStyleBackColor = true;
            // 
            // TextSearchString
            // 
            resources.ApplyResources(this.TextSearchString, "TextSearchString");
            this.TextSearchString.Name = "TextSearchString";
            // 
            // LabelSearchString
            // 
            resources.ApplyResources(this.LabelSearchString, "LabelSearchString");
            this.LabelSearchString.Name = "LabelSearchString";
            // 
            // checkDistinguishEmAndNormalWidth
            // 
            resources.ApplyResources(this.checkDistinguishEmAndNormalWidth, "checkDistinguishEmAndNormalWidth");
            this.checkDistinguishEmAndNormalWidth.Checked = true;
            this.checkDistinguishEmAndNormalWidth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkDistinguishEmAndNormalWidth.Name = "checkDistinguishEmAndNormalWidth";
            this.checkDistinguishEmAndNormalWidth.UseVisualStyleBackColor = true;
            // 
            // checkAgressCompletely
            // 
            resources.ApplyResources(this.checkAgressCompletely, "checkAgressCompletely");
            this.checkAgressCompletely.Name = "checkAgressCompletely";
            this.checkAgressCompletely.UseVisualStyleBackColor = true;
            // 
            // checkDistinguishCapitalAndSmallLetter
            // 
            resources.ApplyResources(this.checkDistinguishCapitalAndSmallLetter, "checkDistinguishCapitalAndSmallLetter");
            this.checkDistinguishCapitalAndSmallLetter.Checked = true;
            this.checkDistinguishCapitalAndSmallLetter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkDistinguishCapitalAndSmallLetter.Name = "checkDistinguishCapitalAndSmallLetter";
            this.checkDistinguishCapitalAndSmallLetter.UseVisualStyleBackColor = true;
            // 
            // textSearchText
            // 
            resources.ApplyResources(this.textSearchText, "textSearchText");
            this.textSearchText.Name = "textSearchText";
            // 
            // labelSearchText
            // 
            resources.ApplyResources(this.labelSearchText, "labelSearchText");
            this.labelSearchText.Name = "labelSearchText";
            // 
            // menuSearchDialog
            // 
            resources.ApplyResources(this.menuSearchDialog, "menuSearchDialog");
            this.menuSearchDialog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSearchPrev,
            this.menuSearchNext});
            this.menuSearchDialog.Name = "menuSearchDialog";
            // 
            // menuSearchPrev
            // 
            resources.ApplyResources(this.menuSearchPrev, "menuSearchPrev");
            this.menuSearchPrev.Name = "menuSearchPrev";
            this.menuSearchPrev.Click += new System.EventHandler(this.ClickButtonSearchPrev);
            // 
            // menuSearchNext
            // 
            resources.ApplyResources(this.menuSearchNext, "menuSearchNext");
            this.menuSearchNext.Name = "menuSearchNext";
            this.menuSearchNext.Click += new System.EventHandler(this.ClickButtonSearchNext);
            // 
            // SearchDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.checkDistinguishEmAndNormalWidth);
            this.Controls.Add(this.checkAgressCompletely);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.checkDistinguishCapitalAndSmallLetter);
            this.Controls.Add(this.buttonSearchNext);
            this.Controls.Add(this.textSearchText);
            this.Controls.Add(this.buttonSearchPrev);
            this.Controls.Add(this.labelSearchText);
            this.Controls.Add(this.menuSearchDialog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MainMenuStrip = this.menuSearchDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormClosedSearchDialog);
            this.menuSearchDialog.ResumeLayout(false);
            this.menuSearchDialog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion IVH3DevelopmentKit作成
        #endregion IVH3DevelopmentKitで作る場合に自動的にソースと対応関係が壊れるソース
        /// <summary>
        /// 教えて俊寛デザイナ サポートに必要なフィールドです。
        /// 追加は構いませんが、変更しないでください。
        /// ##IVH3FILEINFO##
        /// Version=600
        /// --以下保存しないでください--
        /// autoScale=False
        /// formAndDataAvailable=False
        /// focusHardConstraint=False
        /// scale=100
        /// </summary>
        private Button buttonClose;
        private Button buttonSearchNext;
        private Button buttonSearchPrev;
        private TextBox TextSubstitutionString;
        private Label LabelSubstitutionString;
        private CheckBox CheckDistinguishHalfAndFull;
        private CheckBox CheckSearchExactMatchString;
        private CheckBox CheckDistinguishLowerAndUpper;
        private TextBox TextSearchString;
        private Label LabelSearchString;
        private CheckBox checkDistinguishEmAndNormalWidth;
        private CheckBox checkAgressCompletely;
        private CheckBox checkDistinguishCapitalAndSmallLetter;
        private TextBox textSearchText;
        private Label labelSearchText;
        private MenuStrip menuSearchDialog;
        private ToolStripMenuItem menuSearchPrev;
        private ToolStripMenuItem menuSearchNext;
    }
}
