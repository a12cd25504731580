/*
 * Converts one document constraint into plain values in the constructor: predecessor and successor
 * IDs, work pattern, dependency type, lag and whether its arrow is drawn thick in the given tree.
 * Nothing changes after construction, and ToString joins the two IDs with a hyphen.
 */
using System;
using Kouteizu.Network;

namespace ZalriTra.Kamui.Valvalia.KzdAccess {
    /// <summary>
    /// CPMスケジュールの制約条件
    /// </summary>
    class KzdConstraint {
        /// <summary>
        /// 先行する作業のID
        /// </summary>
        internal string PrecedingActivityNo {
            get;
            private set;
        }

        /// <summary>
        /// 後続する作業のID
        /// </summary>
        internal string SucceedingActivityNo {
            get;
            private set;
        }

        /// <summary>
        /// 作業日パターン番号
        /// </summary>
        internal long Wpnc {
            get;
            private set;
        }

        /// <summary>
        /// 依存関係
        /// </summary>
        internal ConstraintType ConstraintType {
            get;
            private set;
        }

        /// <summary>
        /// 制約時間
        /// </summary>
        internal TimeSpan Duration {
            get;
            private set;
        }

        /// <summary>
        /// 強制アローが現在の計画階層かどうか
        /// </summary>
        internal bool IsThick {
            get;
            private set;
        }

        /// <summary>
        /// 制約条件を作成する
        /// </summary>
        /// <param name="constraint">KZの制約</param>
        /// <param name="treeId">現在の計画階層木</param>
        internal KzdConstraint(Constraint constraint, TreeId treeId) {
            // The stored object IDs are the same keys that KzdActivity.ToString returns, which
            // lets a constraint be matched to its activities.
            PrecedingActivityNo = (String)constraint.Precedence.S_STORED_OBJID;
            SucceedingActivityNo = (String)constraint.Subsequent.S_STORED_OBJID;
            Wpnc = constraint.WorkPattern;
            ConstraintType = ConvertConstraintType(constraint.S_TYPEC);
            // S_DUC is taken as whole minutes, so 1440 becomes one day.
            Duration = new TimeSpan(0, constraint.S_DUC, 0);
            // The flag depends on the tree passed in; KzdNetwork passes the active tree.
            IsThick = constraint.IsThickLine(treeId);
        }

        /// <summary>
        /// Only 1, 2 and 3 map to a type other than FinishStart.
        /// </summary>
        private static ConstraintType ConvertConstraintType(int s_typec) {
            switch (s_typec) {
                // 0: 終了-開始
                case 1: return ConstraintType.StartStart;
                case 2: return ConstraintType.FinishFinish;
                case 3: return ConstraintType.StartFinish;
                // 意図しない値だと解釈できず終了-開始とする
                default: return ConstraintType.FinishStart;
            }
        }

        public override string ToString() {
            return PrecedingActivityNo + "-" + SucceedingActivityNo;
        }
    }
}
