/*
 * Wraps one CPM activity bar from the schedule document and exposes its duration, dates, float,
 * direction, fixing rules and note-encoded split settings as typed values. Dates and duration are
 * read from and written straight into the wrapped bar's fields, so any other holder of that bar
 * sees the changes. The group-start, group-finish and editability checks each walk up the bar's
 * tree ancestors and stop at the first group node that decides the answer. Fix combines the bar's
 * own progress and analysis flags with that editability check and a force flag, which
 * KzdNetwork.LoadActivities sets for bars outside the requested group.
 */
using Kouteizu.Network;
using System;
using System.Linq;
using ZalriTra.Kamui.Valvalia.Optimizer;

namespace ZalriTra.Kamui.Valvalia.KzdAccess {
    /// <summary>
    /// CPMスケジュールのアクティビティ
    /// </summary>
    class KzdActivity {
        /// <summary>
        /// Prefix that marks the third note as a split setting, as in "|3:60:30"; the parsers below
        /// split on both '|' and ':', so the leading empty field puts the count at index 1.
        /// </summary>
        private const string SplitCode = "|";

        /// <summary>
        /// CPMバー
        /// </summary>
        internal ActivityBar Bar {
            get;
            private set;
        }

        /// <summary>
        /// アクティビティを強制的に固定するかどうか
        /// </summary>
        private bool ForceFix {
            get;
            set;
        }

        /// <summary>
        /// 作業パターン番号。マイルストーン時は-1が返る
        /// </summary>
        internal long Wpn {
            get {
                // SayakaのアクティビティオブジェクトはIDとworkPatternの-1で
                // マイルストーンを判定しているので、それに合わせておく
                return Bar.IsMilestone() ? -1L : (long)Bar.WorkPattern;
            }
        }

        /// <summary>
        /// 説明
        /// </summary>
        internal string Description {
            get {
                return Bar.S_DES;
            }
        }

        /// <summary>
        /// 実施期間
        /// </summary>
        internal TimeSpan Duration {
            get {
                // S_DU is taken as whole minutes, so 90 becomes 1 hour 30 minutes.
                return new TimeSpan(0, Convert.ToInt32(Bar.S_DU), 0);
            }
            set {
                // Convert.ToInt32 rounds TotalMinutes to the nearest whole minute, so 1.5 hours
                // stores 90 and seconds are lost.
                Bar.S_DU = Convert.ToInt32(value.TotalMinutes);
            }
        }

        /// <summary>
        /// 最早開始日時
        /// </summary>
        internal DateTime EarlyStart {
            get {
                // Index 0 of the bar's start and finish arrays holds the early dates, and index 1
                // holds the planned dates read by PlanStart and PlanFinish.
                return Bar.S_ES[0];
            }
            set {
                Bar.S_ES[0] = value;
            }
        }

        /// <summary>
        /// 最早終了日時
        /// </summary>
        internal DateTime EarlyFinish {
            get {
                return Bar.S_EF[0];
            }
            set {
                Bar.S_EF[0] = value;
            }
        }

        /// <summary>
        /// 既定済み開始
        /// </summary>
        internal DateTime PlanStart {
            get {
                return Bar.S_ES[1];
            }
        }

        /// <summary>
        /// 既定済み終了
        /// </summary>
        internal DateTime PlanFinish {
            get {
                return Bar.S_EF[1];
            }
        }

        /// <summary>
        /// 全日程余裕
        /// </summary>
        internal TimeSpan TotalFloat {
            get {
                // A null float counts as zero minutes.
                return new TimeSpan(0, Convert.ToInt32(Bar.S_TFLOAT ?? 0), 0);
            }
        }

        /// <summary>
        /// 制約方向
        /// </summary>
        internal Direction Direction {
            get {
                // Only an S_LATEST of 0 gives Forward; any other value gives Reverse.
                return Bar.S_LATEST == 0 ? Direction.Forward : Direction.Reverse;
            }
        }

        /// <summary>
        /// 固定するかどうか
        /// </summary>
        internal bool Fix {
            get {
                // 開始済み、解析対象外、編集不可設定のいずれかなら固定とする
                return ForceFix || Bar.S_PC > 0 || Bar.S_NO_ANALYSE == 1 || !IsEditable();
            }
        }

        /// <summary>
        /// 備考
        /// </summary>
        internal String[] Notes {
            get {
                return Bar.S_NOTE;
            }
        }

        /// <summary>
        /// 代替作業1
        /// </summary>
        internal string Alternatives {
            get {
                // Slot 0 holds the alternatives text, slot 1 the start times, and slot 2 the split
                // setting parsed below.
                return Bar.S_NOTE[0];
            }
        }

        /// <summary>
        /// 作業開始指示時刻1
        /// </summary>
        internal string StartTimes {
            get {
                return Bar.S_NOTE[1];
            }
        }

        /// <summary>
        /// 分割可能であることを示すフラグが立っているかどうか
        /// </summary>
        internal bool IsSplittable {
            get {
                // A null or unmarked third note means not splittable, for example "3:60" fails the
                // prefix check.
                return Bar.S_NOTE[2] != null &&
                    Bar.S_NOTE[2].StartsWith(SplitCode);
            }
        }

        /// <summary>
        /// 分割作業の最大数
        /// </summary>
        internal int MaximumSplits {
            get {
                if (Bar.S_NOTE[2] != null) {
                    // Tracing "|3:60:30" gives fields "", "3", "60" and "30", so the maximum split
                    // count is 3; this parser and the two below do not check the prefix that
                    // IsSplittable requires.
                    string[] symbols = Bar.S_NOTE[2].Split(new char[] { '|', ':' });

                    if (symbols != null && symbols.Length > 1) {
                        int result;
                        if (int.TryParse(symbols[1], out result)) {
                            return result;
                        }
                    }
                }
                // int.MaxValue is returned when the note is null, has no second field, or that
                // field is not an integer.
                return int.MaxValue;
            }
        }

        /// <summary>
        /// 分割最小単位最大値
        /// </summary>
        internal TimeSpan? MaximumInterval {
            get {
                if (Bar.S_NOTE[2] != null) {
                    // The third field is read as minutes, so "|3:60" yields 60 minutes; a missing
                    // or non-integer field gives null.
                    string[] symbols = Bar.S_NOTE[2].Split(new char[] { '|', ':' });

                    if (symbols != null && symbols.Length > 2) {
                        int result;
                        if (int.TryParse(symbols[2], out result)) {
                            return new TimeSpan(0, result, 0);
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// 分割最小単位最小値
        /// </summary>
        internal TimeSpan? ShortestSplits {
            get {
                if (Bar.S_NOTE[2] != null) {
                    // The fourth field is read as minutes, so "|3:60:30" yields 30 minutes.
                    string[] symbols = Bar.S_NOTE[2].Split(new char[] { '|', ':' });

                    if (symbols != null && symbols.Length > 3) {
                        int result;
                        if (int.TryParse(symbols[3], out result)) {
                            return new TimeSpan(0, result, 0);
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// 任意のノートを保存する
        /// </summary>
        internal void SaveOneNote(int noteNumber, String value) {
            // Writes straight into the bar, so writing slot 2 changes what IsSplittable and the
            // split parsers return next.
            Bar.S_NOTE[noteNumber] = value;
        }

        internal KzdActivity(ActivityBar bar) {
            Bar = bar;
        }

        /// <summary>
        /// 階層的に所属するグループの開始予定日を取得する
        /// </summary>
        internal DateTime? GetGroupStart(int view) {
            // The walk starts at the parent of this bar's node in the given tree and moves up; the
            // nearest group ancestor that owns an activity bar supplies that bar's early start,
            // and null means the bar has no node in that tree or no such ancestor.
            for (KzTreeNode hierarchicalNode = Bar.GetTreeNode((TreeId)view)?.Parent;
                    hierarchicalNode != null;
                    hierarchicalNode = hierarchicalNode.Parent) {
                if (hierarchicalNode != null && hierarchicalNode.IsGroupNode) {
                    // 後続コードで回収できずLeavesに残っているグループだった場合、
                    // 本来のバーが見つからないので無視する
                    AbstractBar groupNodeBar = hierarchicalNode.AbstractBars.FirstOrDefault(bar => bar.IsActivityBar());

                    if (groupNodeBar != null) {
                        // グループ上位バーは0番目のツリーのみ考慮すればよい
                        return ((ActivityBar)groupNodeBar).S_ES[0];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 階層的に所属するグループのレディ終了日を取得する
        /// </summary>
        internal DateTime? GetGroupFinish(int view) {
            // Same upward walk as GetGroupStart, but returns the early finish of the nearest
            // group's activity bar.
            for (KzTreeNode hierarchicalNode = Bar.GetTreeNode((TreeId)view)?.Parent;
                    hierarchicalNode != null;
                    hierarchicalNode = hierarchicalNode.Parent) {
                if (hierarchicalNode != null && hierarchicalNode.IsGroupNode) {
                    // 後続コードで回収できずLeavesに残っているグループだった場合、
                    // 本来のバーが見つからないので無視する
                    AbstractBar groupNodeBar = hierarchicalNode.AbstractBars.FirstOrDefault(bar => bar.IsActivityBar());

                    if (groupNodeBar != null) {
                        // グループ上位バーは0番目のツリーのみ考慮すればよい
                        return ((ActivityBar)groupNodeBar).S_EF[0];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 編集可能か調べる
        /// </summary>
        private bool IsEditable() {
            bool noChange = false;
            // Ancestors are always taken from the Milestone tree, whatever tree the caller works
            // in; for example, a NO_CHANGE parent under a SOME_CHANGE grandparent still yields
            // true.
            for (KzTreeNode hierarchicalNode = Bar.GetTreeNode(TreeId.Milestone)?.Parent;
                hierarchicalNode != null;
                hierarchicalNode = hierarchicalNode.Parent) {
                if (hierarchicalNode != null && hierarchicalNode.IsGroupNode) {
                    // 所属するグループが変更許可なら編集可、変更不可なら不可、
                    // 別グループにも所属している可能性があるので、
                    // 上位ノードまでの間に許可と不可があった場合は許可を優先する
                    if (hierarchicalNode.S_STATUS.HasFlag(NODESTATUS.SOME_CHANGE)) {
                        return true;
                    }
                    else if (hierarchicalNode.S_STATUS.HasFlag(NODESTATUS.NO_CHANGE)) {
                        noChange = true;
                    }
                }
            }
            // True when no ancestor group carries NO_CHANGE, including bars with no node in that
            // tree.
            return !noChange;    // 未指定
        }

        /// <summary>
        /// 強制的に固定する
        /// </summary>
        internal void SetForceFix() {
            // Nothing in this class clears the flag, so once set, Fix stays true for this object.
            ForceFix = true;
        }

        public override string ToString() {
            // The stored object ID is the same key that KzdConstraint and KzdRequirement use to
            // name activities.
            return Bar.S_STORED_OBJID.ToString();
        }
    }
}
