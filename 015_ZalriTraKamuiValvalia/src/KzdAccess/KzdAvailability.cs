using Kouteizu.DataType;
using System;

namespace ZalriTra.Kamui.Valvalia.KzdAccess {
    /// <summary>
    /// リソースの多重割当情報
    /// </summary>
    class KzdAvailability {
        /// <summary>
        /// リソースコード
        /// </summary>
        internal string ResCode {
            get;
            private set;
        }

        /// <summary>
        /// 有効期間始点
        /// </summary>
        internal DateTime DateFrom {
            get;
            private set;
        }

        /// <summary>
        /// 有効期間終点
        /// </summary>
        internal DateTime DateTo {
            get;
            private set;
        }

        /// <summary>
        /// 配分する数量
        /// </summary>
        internal decimal Qty {
            get;
            private set;
        }

        /// <summary>
        /// リソース多重割当情報を作成する
        /// </summary>
        /// <param name="resCode">リソースコード</param>
        /// <param name="dateFrom">有効期間始点</param>
        /// <param name="dateTo">有効期間終点</param>
        /// <param name="qty">配分する数量</param>
        internal KzdAvailability(string resCode, DateTime dateFrom, DateTime dateTo, decimal qty) {
            // Values are stored as given; no check that DateFrom precedes DateTo or that Qty is
            // positive.
            ResCode = resCode;
            DateFrom = dateFrom;
            DateTo = dateTo;
            Qty = qty;
        }

        public override string ToString() {
            // Formats as "code:from-to:qty".
            return ResCode + ":" + DateFrom.ToString() + "-" + DateTo.ToString() + ":" + Qty.ToString();
        }
    }
}
