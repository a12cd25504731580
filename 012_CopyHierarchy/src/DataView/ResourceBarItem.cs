/*
 * Wraps one resource bar as an editable row: assigning Rbar copies the bar's protype, quantity,
 * lead days and working days into local fields and looks up its resource definition, while the
 * read-only columns read straight from the linked activity bar. Changing Protype can rewrite
 * Quantity through ReconvertQuantity, which scales the amount by the working days from
 * DuForReconversion divided by the document's resource unit. Quantity raises change notification,
 * LeadR and DuR are set through SetWithValidation, and Validate checks lead days against the bar's
 * duration. Rbar must be assigned before the activity-bar columns are read, because abar is null
 * until then and most of those getters use it without a null check.
 */
using System;
using System.Linq;
using Kouteizu.Network;
using ZalriTra.WbsEditor.Properties;
using DateTime = System.DateTime;
using System.ComponentModel;
using CopyHierarchy.Document;

namespace CopyHierarchy.DataView
{
    public class ResourceBarItem : ValidationItem, INotifyPropertyChanged
    {
        /// <summary>
        /// Decides when a Protype change also reconverts Quantity. Keep and Result share the
        /// numeric values of DisableAlways and EnableAlways, so they compare equal to them.
        /// </summary>
        public enum QuantityReconversionMode
        {
            /// <summary>作業量に対する算入操作(通常単位での算入時の投入量の再算出)を一切行わない</summary>
            DisableAlways = 0,
            /// <summary>作業量に対する算入操作(通常単位での算入時の投入量の再算出)を作業日数が入力されているときだけ行う</summary>
            EnableOnlyDuR = 1,
            /// <summary>作業量に対する算入操作(通常単位での算入時の投入量の再算出)をいつでも行う</summary>
            EnableAlways = 2,
            /// <summary>EditResourceDialog's names: keep the quantity (DisableAlways) or reconvert it (EnableAlways)</summary>
            Keep = DisableAlways, Result = EnableAlways,
        }

        Kouteizu.Network.ResourceBar rbar;
        Kouteizu.Network.ActivityBar abar;

        private CopyHierarchy.Document.UranDocument doc;
        ResourceProtype protype;
        double quantity;
        int? leadR;
        int? duR;
        string resourceName;
        public int rn;

        /// <summary>
        /// The document is kept for the resource definition lookup in Rbar and for the resource
        /// unit used by ReconvertQuantity. The mode defaults to EnableAlways, so a protype change
        /// reconverts the quantity unless the caller picks another mode.
        /// </summary>
        public ResourceBarItem(UranDocument doc)
        {
            this.doc = doc;
            this.ReconversionMode = QuantityReconversionMode.EnableAlways;
        }

        public ResourceBar Rbar
        {
            get { return rbar; }
            // Values go into the backing fields directly, not through the properties, so loading a
            // bar raises no PropertyChanged, runs no validation and triggers no reconversion.
            set
            {
                rbar = value;
                abar = rbar.GetActivityBar();
                protype = (ResourceProtype)rbar.S_PROTYPE;
                quantity = rbar.S_QTY;
                leadR = rbar.S_LEADR;
                duR = rbar.S_DUR;
                this.ResourceDef = doc.GetResourceDef(rbar);
            }
        }

        /// <summary>
        /// Write-only; the value comes back through Resource and stays null until it is set.
        /// </summary>
        public string ResourceName { set { this.resourceName = value; } }

        public int RN
        {
            get { return rn; }
        }
        public string CODE
        {
            get { return (abar.S_CODE).ToString(); }
        }
        public string DES
        {
            get { return abar.S_DES; }
        }
        public string Resource
        {
            get { return resourceName; }
        }

        /// <summary>通常時間(毎日/定時間/JST)で作業日数を換算するとき、投入量の再換算に使うデータ</summary>
        public CopyHierarchy.Document.ResourceDef ResourceDef { get; set; }

        public ResourceProtype Protype
        {
            get { return protype; }
            // Quantity is reconverted while the protype field still holds the old type, and only
            // then is the field overwritten; swapping these two steps would make ReconvertQuantity
            // see equal types and return the quantity unchanged. Reconversion is skipped while no
            // bar is loaded, and in EnableOnlyDuR mode it runs only when working days were entered
            // directly (DuR non-null and non-zero).
            set
            {
                if (protype != value)
                {
                    if (this.rbar != null &&
                        (this.ReconversionMode == QuantityReconversionMode.EnableAlways ||
                        (this.ReconversionMode == QuantityReconversionMode.EnableOnlyDuR && this.duR != null && this.duR != 0)))
                    {
                        this.Quantity = ReconvertQuantity(this.protype, value, this.quantity, this.DuForReconversion, doc);
                    }

                    protype = value;
                }
            }
        }
        public double Quantity
        {
            get { return quantity; }
            // PropertyChanged fires only on a real change, so a reconversion that yields the same
            // amount raises nothing.
            set
            {
                if (quantity != value)
                {
                    quantity = value;
                    RaigePropertyChanged("Quantity");
                }
            }
        }

        public int? LeadR
        {
            get { return leadR; }
            set { this.SetWithValidation(ref leadR, value, new[] { "LeadR" }); }
        }

        public int? DuR
        {
            get { return duR; }
            set { this.SetWithValidation(ref duR, value, new[] { "DuR" }); }
        }

        public DateTime ES1
        {
            get { return abar.S_ES[0]; }
        }
        public DateTime EF1
        {
            get { return abar.S_EF[0]; }
        }
        /// <summary>
        /// Unlike the other activity-bar columns this yields 0 when no bar is loaded;
        /// DuForReconversion and Validate both rely on it.
        /// </summary>
        public int? DU
        {
            get { return this.abar == null ? new int?(0) : abar.S_DU; }
        }

        public int Calendar
        {
            get { return abar.WorkPattern; }
        }

        public int? PC
        {
            get { return abar.S_PC; }
        }

        public double? QTY
        {
            get { return abar.S_QTY; }
        }

        public string Note1
        {
            get { return GetNote(0); }
        }
        public string Note2
        {
            get { return GetNote(1); }
        }
        public string Note3
        {
            get { return GetNote(2); }
        }
        public string Note4
        {
            get { return GetNote(3); }
        }
        public string Note5
        {
            get { return GetNote(4); }
        }
        public string Note6
        {
            get { return GetNote(5); }
        }
        public string Note7
        {
            get { return GetNote(6); }
        }
        public string Note8
        {
            get { return GetNote(7); }
        }
        public string Note9
        {
            get { return GetNote(8); }
        }
        public string Note10
        {
            get { return GetNote(9); }
        }

        /// <summary>
        /// 指定した番号(0オリジン)のNoteプロパティの値を取得する。
        /// アクティビティ・バーの場合はそのプロパティから、グループ・バーの場合は対応するツリーノードのプロパティから。
        /// </summary>
        private string GetNote(int number)
        {
            // A group bar carries no notes of its own, so the note is read from the tree node
            // named by the bar's home tree id.
            if (!this.abar.IsGroupBar())
                return abar.S_NOTE[number];
            else
                return abar.GetTreeNode((TreeId)abar.S_HOMETREEID).S_NOTE[number];
        }

        public string Group1
        {
            get { return this.GetGroupName(TreeId.TreeId1); }
        }
        public string Group2
        {
            get { return this.GetGroupName(TreeId.TreeId2); }
        }
        public string Group3
        {
            get { return this.GetGroupName(TreeId.TreeId3); }
        }
        public string Group4
        {
            get { return this.GetGroupName(TreeId.TreeId4); }
        }
        public string Group5
        {
            get { return this.GetGroupName(TreeId.TreeId5); }
        }

        /// <summary>
        /// 引数に指定したツリー種別に対応する自身のノードの親ノードの名称を返す。
        /// ただし自身がグループ・バーの場合はその自身のノードの名称となる。
        /// </summary>
        /// <param name="treeId">ツリー種別</param>
        private string GetGroupName(TreeId treeId)
        {
            // A missing tree node gives null, for a group bar and for an activity alike.
            if (this.abar.IsGroupBar())
            {
                // A group bar's own node is the group, so its description is returned instead of
                // the parent's.
                KzTreeNode groupBarNode = abar.GetTreeNode(treeId);
                return groupBarNode == null ? null : groupBarNode.S_DES;
            }
            else
                return abar.GetTreeNode(treeId)?.Parent?.S_DES;
        }

        /// <summary>投入量の再換算時に算入先の作業量を計算するときに用いる作業日数。</summary>
        public int DuForReconversion
        {
            // Example: with DuR empty, DU 10 and LeadR 3 this gives 7. With LeadR 12 the result is
            // clamped to 0, and ReconvertQuantity then leaves the quantity unchanged.
            get
            {
                // 直接入力のときはそれを使用
                if (this.DuR != null && this.DuR != 0)
                    return this.DuR.Value;

                // 工程上の日数 - 先行日数として計算する。
                return Math.Max(0, (this.DU ?? 0) - (this.LeadR ?? 0));
            }
        }

        /// <summary>投入量の再換算の動作モードを取得または設定する。</summary>
        public ResourceBarItem.QuantityReconversionMode ReconversionMode { get; set; }

        /// <summary>作業量を再換算する。</summary>
        /// <param name="oldProtype">現在の投入量の種別</param>
        /// <param name="newProtype">再換算後の投入量の種別</param>
        /// <param name="oldQuantity">現在の投入量の値</param>
        /// <param name="du">作業日数</param>
        /// <param name="doc">文書オブジェクト</param>
        /// <returns>再換算した投入量</returns>
        public static double ReconvertQuantity(ResourceProtype oldProtype, ResourceProtype newProtype, double oldQuantity, int du, CopyHierarchy.Document.UranDocument doc)
        {
            // Same type, a non-positive day count or a non-positive unit all return the input
            // without rounding. The two-decimal rounding below applies only when the types differ.
            if (oldProtype == newProtype)
                return oldQuantity;

            int ku = doc.GetResourceUnit();
            if (du <= 0 || ku <= 0)
                return oldQuantity;

            decimal value = (decimal)oldQuantity;
            // Decimal keeps the day ratio and the rounding exact. Example: Unit to Total with
            // quantity 2.5, du 7 and ku 8 gives a ratio of 0.875, then 2.1875, which rounds to
            // 2.19. Type pairs other than Unit and Total are not scaled, only rounded.
            decimal duperku = (decimal)du / (decimal)ku;

            if (newProtype == ResourceProtype.Total && oldProtype == ResourceProtype.Unit)
            {
                // 単位 → 総量
                value *= duperku;
            }
            else if (newProtype == ResourceProtype.Unit && oldProtype == ResourceProtype.Total)
            {
                // 総量 → 単位
                value /= duperku;
            }

            // 桁数合わせ
            value = Math.Round(value, 2, MidpointRounding.AwayFromZero);

            return (double)value;
        }

        /// <summary>
        /// The check runs only when LeadR or DuR is among the members being validated, and only
        /// while working days are empty or zero, since DuForReconversion falls back to DU minus
        /// LeadR only in that case. Example: DU 5, LeadR 6 and DuR null gives -1, which records an
        /// error.
        /// </summary>
        public override void Validate(params string[] validateeMembers)
        {
            var exp = new System.Collections.Generic.List<InputValidationException>();

            if (ValidationItem.IsValidatonTargetMember(validateeMembers, "LeadR", "DuR"))
            {
                if (this.DuR == null || this.DuR == 0)
                {
                    if ((this.DU ?? 0) - (this.LeadR ?? 0) < 0)
                    {
                        // 工程上の日数以上に先行日数・作業日数が入力されている場合は、エラー表示
                        if (validateeMembers.SequenceEqual(new[] { "DuR" }))
                        {
                            // When DuR alone is being validated, the no-duration message is used;
                            // any other set of members gets the work-days message.
                            exp.Add(new InputValidationException(Resources.LANG_MSG_NODUATION, null));
                        }
                        else
                        {
                            exp.Add(new InputValidationException(Resources.LANG_MSG_WORKNOEMPTY, null));
                        }
                    }
                }
            }

            // Errors are collected first and passed together to ThrowsIfAny, so one call can
            // report every problem it found.
            InputValidationException.ThrowsIfAny(exp);
        }
    }
}
