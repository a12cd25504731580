/*
 * Describes the columns of a DataGridView and groups them into ordered sets. A ColumnCondition
 * builds text box columns from its definitions, renames their headers from a document, and turns
 * one grid row into a clipboard record. The other methods assume that definition i is grid column
 * i and cell i, so AddColumns must run on a grid before UpdateHeadersText or CreateClipboardRecord
 * uses it. Two static sets describe the resource list grids; the second one adds a quantity-type
 * column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CopyHierarchy.Document;
using Kouteizu.Network;

namespace CopyHierarchy
{
    #region ColumnDef
    /// <summary>
    /// Gridに表示される一つ分の列情報を表します。
    /// </summary>
    class ColumnDef
    {
        #region フィールド
        /// <summary>
        /// DataTableの列名
        /// </summary>
        public readonly String name;

        /// <summary>
        /// Gridの見出しに表示される文字列
        /// </summary>
        public readonly string displayName;

        /// <summary>
        /// Gridに表示される列の幅
        /// </summary>
        protected readonly int width;

        /// <summary>
        /// 読み取り専用にするかどうか
        /// </summary>
        protected readonly bool isReadOnly;

        /// <summary>
        /// 幅を可変にするかどうか
        /// </summary>
        protected readonly DataGridViewTriState resizable;


        /// <summary>
        /// 配置
        /// </summary>
        protected readonly DataGridViewContentAlignment alignment;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Full constructor; the shorter overloads chain here and fill in defaults: MiddleLeft
        /// alignment, NotSet resizing and editable (not read-only).
        /// </summary>
        public ColumnDef(String name, String displayName, int width, bool isReadOnly,
                DataGridViewTriState resizable, DataGridViewContentAlignment alignment)
        {
            this.name = name;
            this.displayName = displayName;
            this.width = width;
            this.isReadOnly = isReadOnly;
            this.resizable = resizable;
            this.alignment = alignment;
        }

        public ColumnDef(String name, String displayName, int width, bool isReadOnly,
            DataGridViewTriState resizable)
            : this(name, displayName, width, isReadOnly, resizable, DataGridViewContentAlignment.MiddleLeft)
        { }

        public ColumnDef(String name, String displayName, int width, bool isReadOnly)
            : this(name, displayName, width, isReadOnly, DataGridViewTriState.NotSet)
        { }

        public ColumnDef(String name, String displayName, int width)
            : this(name, displayName, width, false)
        { }
        #endregion

        #region メソッド
        /// <summary>
        /// この定義情報からDataGridView用Column定義を作成し返します。
        /// </summary>
        /// <returns></returns>
        public virtual DataGridViewColumn CreateColumn()
        {
            // DataPropertyName is set to the same name, so a grid bound to a DataTable fills this
            // column from the DataTable column of that name.
            var column = new DataGridViewTextBoxColumn()
            {
                Name = name,
                DataPropertyName = name,
                HeaderText = displayName,
                Width = width,
                ReadOnly = isReadOnly,
                Resizable = resizable,
            };

            // Each column gets its own style object, so the alignment set on one column has no
            // effect on the other columns.
            DataGridViewCellStyle style =
            new DataGridViewCellStyle();
            style.Alignment = alignment;
            column.DefaultCellStyle = style;

            return column;
        }

        /// <summary>
        /// Returns a fresh text box cell on each call, so callers do not share one cell instance.
        /// </summary>
        public virtual DataGridViewCell CreateCell()
        {
            return new DataGridViewTextBoxCell();
        }
        #endregion
    }
    #endregion

    #region ColumnCondition
    /// <summary>
    /// Holds an ordered list of column definitions; a definition's position in the list is the
    /// column index the methods below use.
    /// </summary>
    public class ColumnCondition
    {
        #region フィールド
        /// <summary>
        /// Gridに表示する列定義配列
        /// </summary>
        private readonly List<ColumnDef> defs;

        /// <summary>
        /// Built once when the type is first used, before the column sets below because static
        /// fields start in textual order; its two rows pair a resource display string with the
        /// integer value of a ResourceProtype member.
        /// </summary>
        private static readonly System.Data.DataTable quantityTypeTable = GetQuantityTypeTable();

        /// <summary>
        /// 資源一覧表用列定義
        /// </summary>
        public static readonly ColumnCondition useResourceColumnCondition = new ColumnCondition(
                new ColumnDef("USE_RES_NUMBER", "No.", 30, true, DataGridViewTriState.False),
                new ColumnDef("USE_RES_NAME", ZalriTra.WbsEditor.Properties.Resources.LANG_MSG_NAME, 150),
                new ColumnDef("USE_RES_QTY", ZalriTra.WbsEditor.Properties.Resources.LANG_MSG_QUANTITY1, 80));

        /// <summary>
        /// 資源一覧表用列定義(資源の集計タイプを含む)
        /// </summary>
        public static readonly ColumnCondition useResourceColumnCondition2 = new ColumnCondition(
                new ColumnDef("USE_RES_NUMBER", "No.", 30, true, DataGridViewTriState.False),
                new ColumnDef("USE_RES_NAME", ZalriTra.WbsEditor.Properties.Resources.LANG_MSG_NAME, 150),
                new ColumnDef("USE_RES_QTY_TYPE", ZalriTra.WbsEditor.Properties.Resources.LANG_MSG_TYPE, 70), // width
                new ColumnDef("USE_RES_QTY", ZalriTra.WbsEditor.Properties.Resources.LANG_MSG_QUANTITY1, 70)); // width
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="defs">Gridに表示する列定義配列</param>
        internal ColumnCondition(params ColumnDef[] defs)
        {
            // The definitions are copied into a new list, so later changes to the caller's array
            // do not change this set; an empty call gives a set whose methods do nothing.
            this.defs = new List<ColumnDef>();
            this.defs.AddRange(defs);
        }
        #endregion

        #region インスタンスメソッド

        private static System.Data.DataTable GetQuantityTypeTable()
        {
            var table = new System.Data.DataTable("QuantityTypeTable");
            table.Columns.Add("Display", typeof(string));
            table.Columns.Add("Value", typeof(int));

            table.Rows.Add(new object[] { ZalriTra.WbsEditor.Properties.Resources.LANG_MSG_RESLEVEL, (int)CopyHierarchy.DataView.ResourceProtype.Level });
            table.Rows.Add(new object[] { ZalriTra.WbsEditor.Properties.Resources.LANG_MSG_TOTAL, (int)CopyHierarchy.DataView.ResourceProtype.Total });
            return table;
        }

        /// <summary>
        /// クリップボード保存用のレコード形式をStringBuilderに格納する
        /// </summary>
        /// <param name="field">フィールド文字列操作用</param>
        /// <param name="line">レコードの格納先</param>
        /// <param name="iRelativeDepth">作業名だったら階層分スペース入れる</param>
        /// <param name="item">操作されているグリッドのカレント行</param>
        public void CreateClipboardRecord(
            StringBuilder field, StringBuilder line
            , int iRelativeDepth, DataGridViewRow item
        )
        {

            // Cells are read by index up to the number of definitions, so the row must have at
            // least that many cells in the same order as AddColumns created them.
            for (int i = 0; i < defs.Count; i++)
            {
                if (item.Cells[i].Value == null)
                {
                    // The caller's field buffer is reused for every column, so it is cleared each
                    // time; a null cell value gives an empty field.
                    field.Length = 0;
                }
                else
                {
                    field.Length = 0;
                    field.Append(item.Cells[i].Value);
                    // Embedded quotes are doubled, so a value containing a"b is written as "a""b".
                    field.Replace("\"", "\"\"");
                }

                // データ内にタブが含まれていても"で囲めば問題ない
                if (i > 0)
                {
                    // Every field except the first is preceded by a tab, so n columns give n-1
                    // tabs even when values are empty; line is not cleared and gets no newline
                    // here, so the caller builds the full text.
                    line.Append("\t");
                }

                // Empty fields are written with no quotes at all, so an empty cell appears as
                // nothing between two tabs.
                if (field.Length > 0)
                {
                    line.Append("\"");
                    if (defs[i].name == "S_DES")
                    {
                        // With iRelativeDepth 2 and an S_DES value of Build, the record gets a
                        // quote, two pairs of full-width spaces, Build and a closing quote; depth
                        // 0 or less adds nothing.
                        for (int j = 0; j < iRelativeDepth; j++)
                        {
                            //作業名の先頭キーアイテムの間に全角スペースを入れて階層を明示する
                            line.Append("　　");
                        }
                    }
                    line.Append(field);
                    line.Append("\"");
                }
            }
        }

        /// <summary>
        /// Gridに列を追加します。
        /// </summary>
        /// <param name="grid">列の追加先はここ</param>
        internal void AddColumns(DataGridView grid)
        {
            // Columns are added in list order, which fixes the index mapping that the other
            // methods rely on.
            foreach (ColumnDef def in defs)
            {
                DataGridViewColumn column = def.CreateColumn();
                grid.Columns.Add(column);
            }
        }

        internal void UpdateHeadersText(DataGridView dataGridBars, UranDocument doc)
        {
            // The unit is read once and applied to every S_DU column in the loop.
            int unit = doc.DurationDisplayUnit;
            for (int i = 0; i < defs.Count; i++)
            {
                ColumnDef def = defs[i];
                // For the S_DU column a unit of 1 appends the LANG_MSG_KMIN resource, 60 appends
                // LANG_MSG_KHOUR, and any other value appends LANG_MSG_KDAY; every other column
                // gets its plain display name back.
                if (def.name == "S_DU")
                {
                    // だったら見出しは「期間（●）」で表示。
                    if (unit == 1)
                        dataGridBars.Columns[i].HeaderText = def.displayName + ZalriTra.WbsEditor.Properties.Resources.LANG_MSG_KMIN;
                    else if (unit == 60)
                        dataGridBars.Columns[i].HeaderText = def.displayName + ZalriTra.WbsEditor.Properties.Resources.LANG_MSG_KHOUR;
                    else
                        dataGridBars.Columns[i].HeaderText = def.displayName + ZalriTra.WbsEditor.Properties.Resources.LANG_MSG_KDAY;
                }
                else
                    dataGridBars.Columns[i].HeaderText = def.displayName;
            }
        }
        #endregion
    }
    #endregion
}//namespace
