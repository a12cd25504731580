/*
 * Sets the supply amount of every resource over the document's edit span and saves the result. On
 * OK the form loads the document from the folder it was given, and stops if the document is marked
 * read-only or has no A_RDEF rows. With the overwrite box checked, it only adds span rows where
 * nothing overlaps. With the box cleared, it rebuilds A_AV so existing rows are cut back to
 * outside the span and one new row per resource fills it. It then saves to the same folder and
 * closes.
 */
using Kouteizu.DataType;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZalriTra.SupplyResourceAmount.Properties;
using ZalriTra.Uran.Support;

namespace ZalriTra.SupplyResouceAmount
{
    public partial class SetResouceForm : Form
    {
        /// <summary>
        /// S_STATUS value that marks the document as read-only on the A_GLOBAL row keyed DOCUMENT.
        /// </summary>
        const int GLOBALREADONLY = 1;

        /// <summary>
        /// Folder the document is loaded from and saved back to on OK.
        /// </summary>
        private string transportFolder;

        public SetResouceForm(string transFolder)
        {
            this.InitializeComponent();

            transportFolder = transFolder;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            QuickChecker.Check(LicenseBits.Web明細化支援);
        }

        #region 登録ボタンのクリックイベント

        /// <summary>
        /// 登録ボタンのクリックイベント
        /// </summary>
        /// <param name="sender">イベントオブジェクト</param>
        /// <param name="e">イベントデータを含む EventArgs</param>
        private void OkButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A fresh document and command are loaded on each click, so nothing from an
                // earlier failed attempt carries over.
                KZDocument dataDoc = new KZDocument();
                KZCommand cmd = new KZCommand(dataDoc);
                cmd.LoadDocument(this.transportFolder, false);

                // Each guard returns before SaveDocument, so a read-only or resource-less document
                // is not saved.
                if (this.CheckReadOnly(cmd))
                {
                    return;
                }

                if (!this.IsExistResourceMasterData(cmd))
                {
                    return;
                }

                // Confirmation is asked only on the non-overwrite path, which clears and refills
                // A_AV; the checkbox's default checked state skips it.
                if (!this.checkOverwrite.Checked)
                {
                    if (MessageBox.Show(Resources.LANG_MSG_OVERWRITE_RESOURCE, Resources.LANG_MSG_SRA, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // Stays 0 on the overwrite path; only UpdateAvailabilitys counts rows that keep a
                // part outside the edit span.
                int noEditCount = 0;

                if (this.checkOverwrite.Checked)
                {
                    this.SetAvailabilitys(cmd, dataDoc.GetProjectEditFrom(), dataDoc.GetProjectEditUntil());
                }
                else
                {
                    this.UpdateAvailabilitys(cmd, dataDoc.GetProjectEditFrom(), dataDoc.GetProjectEditUntil(), out noEditCount);
                }

                // Saving comes before the notice, so the notice appears only after a successful
                // save; an exception is caught below and leaves the form open.
                cmd.SaveDocument(this.transportFolder, false, false, false, true, null);
                if (noEditCount > 0)
                {
                    MessageBox.Show(Resources.LANG_MSG_NOTEDITSPAN, Resources.LANG_MSGTITLE_INFO, MessageBoxButtons.OK);
                }
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "システムエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Returns true with a notice when the A_GLOBAL row keyed DOCUMENT has S_STATUS equal to
        /// GLOBALREADONLY; the first match ends the scan.
        /// </summary>
        private bool CheckReadOnly(KZCommand cmd)
        {
            // ネットワーク閲覧者権限装置の取得
            foreach (DataRow row in cmd.Document.KZDataSet.Tables["A_GLOBAL"].Rows)
            {
                // [/NA]防止のためこのコードのみ
                if (row["S_KEY"].Equals("DOCUMENT") && row["S_STATUS"].Equals(GLOBALREADONLY))
                {
                    MessageBox.Show(Resources.LANG_MSG_WRITEPROTECTED, Resources.LANG_MSGTITLE_INFO, MessageBoxButtons.OK);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fails with a notice when A_RDEF is empty, since both update paths add span rows per
        /// A_RDEF resource and would add none.
        /// </summary>
        private bool IsExistResourceMasterData(KZCommand cmd)
        {
            if (cmd.Document.KZDataSet.Tables["A_RDEF"].Rows.Count == 0)
            {
                MessageBox.Show(Resources.LANG_MSG_NORESOURCE, Resources.LANG_MSGTITLE_INFO, MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

        #region （新規上書き）使用可能資源量テーブルの設定

        /// <summary>
        /// Adds a span row for a resource only if none of its existing A_AV rows overlaps the span;
        /// existing rows are never changed here.
        /// </summary>
        private void SetAvailabilitys(KZCommand cmd, DateTime beginEdit, DateTime endEdit)
        {
            DataTable addAv = cmd.Document.KZDataSet.Tables["A_AV"];
            DataTable resources = cmd.Document.KZDataSet.Tables["A_RDEF"];
            Dictionary<UPString, int> avDictionary = MakeAvailabilityDictionary(cmd);

            foreach (DataRow res in resources.Rows)
            {
                UPString resourceCode = (UPString)res["CODE"];
                // Codes with no A_AV row at all get the span row at once, without scanning.
                if (!avDictionary.ContainsKey(resourceCode))
                {
                    // The amount is read from the control's displayed text and converted with the
                    // current culture.
                    SetResource(addAv, resourceCode, beginEdit, endEdit, Convert.ToDouble(this.updownSupply.Text));
                    continue;
                }

                // A row overlaps unless it ends at or before beginEdit or starts at or after
                // endEdit. With a span of days 10–20, a row for days 20–25 is ignored, but a row
                // for days 15–25 sets isEditSpan to false and the resource is skipped.
                var sameCodes = addAv.AsEnumerable().Where(x => x["S_CODE"].ToString() == (string)resourceCode);
                bool isEditSpan = true;
                foreach (DataRow item in sameCodes)
                {
                    if ((DateTime)item["S_DTOA"] <= beginEdit || (DateTime)item["S_DFRA"] >= endEdit)
                    {
                        continue;
                    }

                    isEditSpan = false;
                }

                if (isEditSpan)
                {
                    SetResource(addAv, resourceCode, beginEdit, endEdit, Convert.ToDouble(this.updownSupply.Text));
                }
            }
        }

        /// <summary>
        /// Builds the new rows in a scratch table with the same schema, because av cannot be
        /// changed while its Rows are being enumerated; they are copied back at the end.
        /// </summary>
        private void UpdateAvailabilitys(KZCommand cmd, DateTime beginEdit, DateTime endEdit, out int noEditCount)
        {
            DataTable av = cmd.Document.KZDataSet.Tables["A_AV"];
            noEditCount = 0;

            DataTable tempAv = av.Clone();
            tempAv.Clear();

            foreach (DataRow item in av.Rows)
            {
                // Rows wholly inside the span are dropped and not counted; the span row added
                // below replaces them.
                if ((DateTime)item["S_DFRA"] >= beginEdit && (DateTime)item["S_DTOA"] <= endEdit)
                {
                    continue;
                }


                // A row that covers the span on both sides is split. For a span of days 10–20 and
                // a row for days 5–25 with quantity 3, this keeps 5–10 and 20–25 at 3, and the new
                // value fills 10–20.
                if ((DateTime)item["S_DFRA"] < beginEdit && (DateTime)item["S_DTOA"] > endEdit)
                {
                    SetResource(tempAv, (UPString)item["S_CODE"], (DateTime)item["S_DFRA"], beginEdit, (double)item["S_QTYA"]);
                    SetResource(tempAv, (UPString)item["S_CODE"], endEdit, (DateTime)item["S_DTOA"], (double)item["S_QTYA"]);
                }
                else if ((DateTime)item["S_DTOA"] < beginEdit || (DateTime)item["S_DFRA"] > endEdit)
                {
                    // Rows entirely outside the span are copied unchanged. Rows ending exactly at
                    // beginEdit or starting exactly at endEdit fall to the else branch, which also
                    // copies them whole.
                    SetResource(tempAv, (UPString)item["S_CODE"], (DateTime)item["S_DFRA"], (DateTime)item["S_DTOA"], (double)item["S_QTYA"]);
                }
                else
                {
                    // Partial overlap: only the part before beginEdit or after endEdit is kept,
                    // cut at the span edge.
                    if ((DateTime)item["S_DFRA"] < beginEdit)
                    {
                        SetResource(tempAv, (UPString)item["S_CODE"], (DateTime)item["S_DFRA"], beginEdit, (double)item["S_QTYA"]);
                    }


                    if ((DateTime)item["S_DTOA"] > endEdit)
                    {
                        SetResource(tempAv, (UPString)item["S_CODE"], endEdit, (DateTime)item["S_DTOA"], (double)item["S_QTYA"]);
                    }
                }

                // Counts every row that keeps a part outside the span, including rows copied
                // whole; a nonzero count shows the notice after saving.
                noEditCount++;
            }


            DataTable resource = cmd.Document.KZDataSet.Tables["A_RDEF"];
            foreach (DataRow item in resource.Rows)
            {
                // Every resource gets one span row with the entered amount, whether or not it had
                // rows before.
                SetResource(tempAv, (UPString)item["CODE"], beginEdit, endEdit, Convert.ToDouble(this.updownSupply.Text));
            }

            // Rows from tempAv belong to another table and cannot be added to av directly, so each
            // one is copied column by column.
            av.Clear();
            foreach (DataRow item in tempAv.Rows)
            {
                this.SetResourceRow(av, item);
            }
        }

        /// <summary>
        /// Only these four columns are copied; any other A_AV column takes its default in the new
        /// row.
        /// </summary>
        private void SetResourceRow(DataTable avTable, DataRow row)
        {
            DataRow newRow = avTable.NewRow();
            newRow["S_CODE"] = row["S_CODE"];
            newRow["S_DFRA"] = row["S_DFRA"];
            newRow["S_DTOA"] = row["S_DTOA"];
            newRow["S_QTYA"] = row["S_QTYA"];
            avTable.Rows.Add(newRow);
        }

        /// <summary>
        /// Returns the set of codes that already have A_AV rows. The int values are always 0 and
        /// only the keys are used, so duplicate codes collapse into one entry.
        /// </summary>
        private Dictionary<UPString, int> MakeAvailabilityDictionary(KZCommand cmd)
        {
            Dictionary<UPString, int> availabilityDic = new Dictionary<UPString, int>();
            foreach (DataRow row in cmd.Document.KZDataSet.Tables["A_AV"].Rows)
            {
                UPString resourceCode = (UPString)row["S_CODE"];
                if (!availabilityDic.ContainsKey(resourceCode))
                {
                    availabilityDic.Add(resourceCode, 0);
                }
            }

            return availabilityDic;
        }

        /// <summary>
        /// Appends one row for the code and period; columns not set here keep their defaults.
        /// </summary>
        private void SetResource(DataTable addAv, UPString resourceCode, DateTime beginDate, DateTime endDate, double quantity)
        {
            DataRow row = addAv.NewRow();
            row["S_CODE"] = resourceCode;
            row["S_DFRA"] = beginDate;
            row["S_DTOA"] = endDate;
            row["S_QTYA"] = quantity;
            addAv.Rows.Add(row);
        }

        #endregion 登録ボタンのクリックイベント

        /// <summary>
        /// キャンセルボタンのクリックイベント
        /// </summary>
        /// <param name="sender">イベントオブジェクト</param>
        /// <param name="e">イベントデータを含む EventArgs</param>
		private void Button1_Click(object sender, EventArgs e)
        {
            // Closes without loading or saving anything.
            this.Close();
        }

        /// <summary>
        /// 使用可能資源量ボックスの値が変わったとき
        /// </summary>
        /// <param name="sender">イベントオブジェクト</param>
        /// <param name="e">イベントデータを含む EventArgs</param>
        private void UpdownSupply_ValueChanged(object sender, EventArgs e)
        {
            // 小数第2約でクランプ
            this.updownSupply.Value = Math.Floor(this.updownSupply.Value * 500) / 500;
        }
    }
}
