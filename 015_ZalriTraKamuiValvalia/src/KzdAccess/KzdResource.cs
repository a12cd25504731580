/*
 * Holds a resource's code, work pattern, ignorable flag and its alternate resources, which are
 * kept as text in ResName. Each alternate entry has the form code, code:duration, or
 * code:duration:quantity, and entries are joined with ';'. UpdateAlternateResources rewrites
 * entries by removing and then re-adding each one, and UpdateResourceCodeDocument copies ResName
 * into the DES column of matching A_RDEF rows.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ZalriTra.Kamui.Sayaka.Models;
using ZalriTra.Kamui.Valvalia.Optimizer;
using Kouteizu.Network;

namespace ZalriTra.Kamui.Valvalia.KzdAccess {
    /// <summary>
    /// CPMスケジュールの納品可能なリソース
    /// </summary>
    class KzdResource {
        /// <summary>
        /// リソースコード
        /// </summary>
        internal string ResCode {
            get;
        }

        /// <summary>
        /// 作業日パターン番号（-1は全稼働日）
        /// </summary>
        internal long? Wpnr {
            get;
            private set;
        }

        /// <summary>
        /// 代替リソース
        /// </summary>
        internal string ResName {
            get;
            private set;
        }

        /// <summary>
        /// 無視できるかどうか
        /// </summary>
        internal bool Ignorable {
            get;
            private set;
        }

        /// <summary>
        /// KzdResourceオブジェクトを作成する
        /// </summary>
        internal KzdResource(string resCode, string resName, long? wpnr, bool ignorable) {
            ResCode = resCode;
            ResName = resName;
            Wpnr = wpnr;
            Ignorable = ignorable;
        }

        /// <summary>
        /// 代替リソースを追加する
        /// </summary>
        internal void AddAlternateResource(string resourceCode, decimal durationRatio, decimal quantityRatio) {
            // The separator is added only after non-blank text, so the first entry has no leading
            // ';'.
            if (!string.IsNullOrWhiteSpace(ResName)) {
                ResName += ";";
            }

            ResName += resourceCode;
            // Ratios equal to 1 are omitted, but duration is written whenever either ratio
            // differs; ("R2", 1.5, 1) gives "R2:1.5", ("R2", 1, 2) gives "R2:1:2", and ("R2", 1,
            // 1) gives "R2".
            if (durationRatio != decimal.One || quantityRatio != decimal.One) {
                ResName += ":" + durationRatio.ToString();
                if (quantityRatio != decimal.One) {
                    ResName += ":" + quantityRatio.ToString();
                }
            }
        }

        /// <summary>
        /// 代替リソースを削除する
        /// </summary>
        internal void RemoveAlternateResource(string resourceCode) {
            if (string.IsNullOrEmpty(ResName)) {
                return;
            }
            // Keeps entries whose code part differs and drops every matching entry; removing R2
            // from "R1;R2:1.5" leaves "R1".
            var resources = ResName.Split(new char[] { ';' }).Where(alternative =>
                alternative.Split(new char[] { ':' })[0] != resourceCode);
            ResName = string.Join(";", resources);
        }

        /// <summary>
        /// 代替リソース情報を更新する
        /// </summary>
        internal void UpdateAlternateResources(IEnumerable<IAlternativeResource> alternatives) {
            foreach (IAlternativeResource alternative in alternatives) {
                // Every alternative's resource must be an ValvaliaResource, or the cast yields null
                // and the following access throws.
                string resourceCode = (alternative.Resource as ValvaliaResource).ResCode;

                // 既存分は削除して追加する
                RemoveAlternateResource(resourceCode);
                // Re-adding appends to the end, so updated alternates move behind the ones left
                // unchanged.
                AddAlternateResource(resourceCode, alternative.DurationRatio, alternative.QtyRatio);
            }
        }

        /// <summary>
        /// リソース名をKzDocumentに保存する
        /// </summary>
        /// <param name="kzDocument">KzDocument</param>
        /// <param name="resources">リソース名を更新したKzdResource</param>
        internal static void UpdateResourceCodeDocument(Kouteizu.Network.KZDocument kzDocument, IEnumerable<KzdResource> resources) {
            // Duplicate resource codes make ToDictionary throw ArgumentException.
            var resourceDictionary = resources.ToDictionary(res => res.ResCode);
            foreach (System.Data.DataRow row in kzDocument.KZDataSet.Tables["A_RDEF"].Rows) {
                // Rows whose CODE has no matching resource keep their DES unchanged.
                if (resourceDictionary.TryGetValue(row["CODE"].ToString(), out KzdResource kzdResource)) {
                    // どうせ設定データ以外のデータなので、SANNO更新せずそのまま上書きでOK
                    row["DES"] = kzdResource.ResName;
                }
            }
        }

        public override string ToString() {
            return ResCode;
        }
    }
}
