/*
 * Converts one resource bar into a requirement record in the constructor: owning activity ID,
 * resource code, lead time, optional duration, consumption profile and quantity. Quantity for the
 * Total profile is scaled by the ratio that KzdNetwork derives from its resource and time units.
 */
using System;
using Kouteizu.Network;
using Kouteizu.DataType;
using Kouteizu.Graphics;

namespace ZalriTra.Kamui.Valvalia.KzdAccess {
    /// <summary>
    /// CPMスケジュールのリソース要求
    /// </summary>
    class KzdRequirement {
        /// <summary>
        /// 作業ID
        /// </summary>
        internal String ActivityNo {
            get;
            private set;
        }

        /// <summary>
        /// リソースコード
        /// </summary>
        internal string ResCode {
            get;
            private set;
        }

        /// <summary>
        /// リソースの作業量
        /// </summary>
        internal decimal Qty {
            get;
            private set;
        }

        /// <summary>
        /// 準備日数
        /// </summary>
        internal TimeSpan Leadr {
            get;
            private set;
        }

        /// <summary>
        /// 整理日数
        /// </summary>
        internal TimeSpan? Dur {
            get;
            private set;
        }

        /// <summary>
        /// 消費率
        /// </summary>
        internal RequirementProfile ProType {
            get;
            private set;
        }

        /// <summary>
        /// リソース独立/連動で必要量を初期化する
        /// </summary>
        /// <param name="resourceBar">リソース要求バー</param>
        /// <param name="totalQtyRatio">時短を実現するための、通常想定リソース増加率</param>
        internal KzdRequirement(ResourceBar resourceBar, decimal totalQtyRatio) {
            // The activity ID is the stored object ID of the owning activity bar, the same key
            // that KzdActivity.ToString returns.
            ActivityNo = (string)resourceBar.GetActivityBar().S_STORED_OBJID;
            ResCode = (string)resourceBar.S_RES_CODE;
            // Minutes; a null lead time counts as zero.
            Leadr = new TimeSpan(0, resourceBar.S_LEADR ?? 0, 0);
            // Both null and 0 give a null Dur, so a zero duration is treated as unset.
            Dur = resourceBar.S_DUR != null && resourceBar.S_DUR != 0 ? new TimeSpan(0, resourceBar.S_DUR.Value, 0) : (TimeSpan?)null;
            // Only 0 gives Independent; any other value gives Total.
            ProType = resourceBar.S_PROTYPE == 0 ? RequirementProfile.Independent : RequirementProfile.Total;

            // 時短もリソース増量分を計算する
            Qty = Convert.ToDecimal(resourceBar.S_QTY) * (ProType == RequirementProfile.Total ? totalQtyRatio : 1);
        }

        public override string ToString() {
            return ActivityNo + "-" + ResCode + ":" + Qty.ToString();
        }
    }
}
