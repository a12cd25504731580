/*
 * Builds a snapshot of a schedule document for the optimizer: activities, constraints, resources,
 * requirements, availabilities, calendars, option text and year notation. LoadFromKzd is the entry
 * point, and its order matters: LoadEditSpan sets TimeUnit and ResourceUnit before TotalQtyRatio
 * feeds LoadRequirements, and the active tree ID is read before constraints are built. Activities
 * and resources are materialized lists, so ForceFix flags and alternate-resource edits stay on the
 * same objects. Constraints, requirements, availabilities and calendars are deferred LINQ queries
 * that build new objects on each enumeration. SetSchedulingOptions writes option text back into
 * the same description table that the loader reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using Kouteizu.Graphics;
using ZalriTra.KzTools.Document;

namespace ZalriTra.Kamui.Valvalia.KzdAccess {
    /// <summary>
    /// CPMスケジュールネットワーク
    /// </summary>
    internal class KzdNetwork {
        /// <summary>
        /// Value of the NAME column that marks the options row in A_OPRDES; both the reader and
        /// SetSchedulingOptions look it up.
        /// </summary>
        internal const string ProjectDescriptionKey = "ValvaliaOptions";

        internal KZCommand Command { get; }

        /// <summary>
        /// 実施した（実施途中にある）作業との関係を処理する現在日
        /// </summary>
        internal DateTime TimeNow { get; private set; }

        /// <summary>
        /// スケジュール最早開始日
        /// </summary>
        internal DateTime StartDate { get; private set; }

        /// <summary>
        /// スケジュール最遅完了日
        /// </summary>
        internal DateTime FinishDate { get; private set; }

        /// <summary>
        /// スケジュールの時間単位
        /// </summary>
        internal int TimeUnit { get; private set; }

        /// <summary>
        /// スケジュールのリソース単位
        /// </summary>
        internal int ResourceUnit { get; private set; }

        /// <summary>
        /// 時短を実現するための、通常想定リソース増加率
        /// </summary>
        internal decimal TotalQtyRatio {
            get {
                // ResourceUnit 8 over TimeUnit 4 gives 2; a TimeUnit of zero makes the decimal
                // division throw DivideByZeroException.
                return Convert.ToDecimal(ResourceUnit) / TimeUnit;
            }
        }

        /// <summary>
        /// リソース管理最適化オプション
        /// </summary>
        internal string SchedulingOptions { get; private set; }

        /// <summary>
        /// 通常編集時に使用する計画階層木
        /// </summary>
        internal TreeId ActiveTreeId { get; private set; }

        /// <summary>
        /// CPMスケジュールのアクティビティ
        /// </summary>
        internal IEnumerable<KzdActivity> KzdActivities { get; private set; }

        /// <summary>
        /// CPMスケジュールの制約条件
        /// </summary>
        internal IEnumerable<KzdConstraint> KzdConstraints { get; private set; }

        /// <summary>
        /// CPMスケジュールの納品可能なリソース
        /// </summary>
        internal IList<KzdResource> KzdResources { get; private set; }

        /// <summary>
        /// CPMスケジュールのリソース要求
        /// </summary>
        internal IEnumerable<KzdRequirement> KzdRequirements { get; private set; }

        /// <summary>
        /// 作業日カレンダー
        /// </summary>
        internal IEnumerable<KzdCalendar> KzdCalendars { get; private set; }

        /// <summary>
        /// リソースの多重割当情報
        /// </summary>
        internal IEnumerable<KzdAvailability> KzdAvailabilities { get; private set; }

        /// <summary>
        /// 年表記法
        /// </summary>
        internal CalendarExpression CalendarExpression { get; private set; }

        internal KzdNetwork(KZCommand command) {
            Command = command;
        }

        /// <summary>
        /// Kzdから読み込む
        /// </summary>
        /// <param name="command">KZコマンド。</param>
        /// <param name="nodeId">該当グループのノードID。
        /// 指定すれば、ノードID下のアクティビティだけになる。nullなら全アクティビティ。</param>
        /// <returns>読み込んだKzdNetworkオブジェクト</returns>
        internal static KzdNetwork LoadFromKzd(KZCommand command, string nodeId) {
            KzdNetwork result = new KzdNetwork(command);

            // Must run first, because TotalQtyRatio used by LoadRequirements depends on the units
            // it sets.
            LoadEditSpan(command, result);
            result.ActiveTreeId = command.Document.GetActiveTreeId();
            result.KzdActivities = LoadActivities(command.Document, nodeId);
            result.KzdConstraints = LoadConstraints(command.Document, result.ActiveTreeId);
            result.KzdResources = LoadResources(command.Document);
            result.KzdRequirements = LoadRequirements(command.Document, result.TotalQtyRatio);
            result.KzdAvailabilities = LoadAvailabilities(command);
            result.KzdCalendars = LoadCalendars(command.Document);
            result.SchedulingOptions = GetOptionsFromProjectDescription(command.Document);
            result.CalendarExpression = GetCalendarExpression(command.Document);

            return result;
        }

        /// <summary>
        /// 編集期間を読み込む
        /// </summary>
        private static void LoadEditSpan(KZCommand command, KzdNetwork result) {
            // The time unit comes from the command's calendar unit, not from the document.
            result.TimeUnit = command.CalendarUnit;
            result.StartDate = command.Document.GetProjectEditFrom();
            result.FinishDate = command.Document.GetProjectEditUntil();
            DateTime timeNow = command.Document.GetTimeNow();
            // The document's time-now is kept only inside the edit span; otherwise today's date is
            // tried, and if that is also outside, the span's start date is used.
            if (timeNow < result.StartDate || timeNow > result.FinishDate) {
                timeNow = DateTime.Now.Date;
                if (timeNow < result.StartDate || timeNow > result.FinishDate) {
                    timeNow = result.StartDate;
                }
            }
            result.TimeNow = timeNow;
            result.ResourceUnit = command.Document.GetResourceUnit();
        }

        /// <summary>
        /// アクティビティロードで使うノードID。nullならすべてのアクティビティを対象とする。
        /// </summary>
        /// <param name="document">KzDocument。</param>
        /// <param name="nodeId">該当グループのノードID。
        /// 指定すれば、ノードID下のアクティビティだけになる。nullなら全アクティビティ。</param>
        /// <returns>KzdActivity列挙子</returns>
        private static IEnumerable<KzdActivity> LoadActivities(KZDocument document, string nodeId) {
            // Only bars with S_HOMETREEID of -1 are loaded; ToList keeps one object per bar, so
            // SetForceFix calls below affect the objects that callers later see.
            var result = document.ActivityBars.Where(bar => bar.S_HOMETREEID == -1).
                    Select(bar => new KzdActivity(bar)).ToList();
            if (nodeId != null) {
                // 上位のグループをたどり、指定のグループに属するかどうか調べる
                foreach (KzdActivity activityBar in result) {
                    bool underGroup = false;
                    // Walks up from the bar's parent in the active tree and stops as soon as a
                    // group with the requested node ID is found.
                    for (KzTreeNode hierarchicalNode =
                            activityBar.Bar.GetTreeNode(document.GetActiveTreeId())?.Parent;
                            hierarchicalNode != null && !underGroup;
                            hierarchicalNode = hierarchicalNode.Parent) {
                        if (hierarchicalNode != null && hierarchicalNode.IsGroupNode &&
                                (string)hierarchicalNode.S_STORED_NODEID == nodeId) {
                            underGroup = true;
                        }
                    }

                    // 所属するグループが指定のものでない場合、固定する
                    if (!underGroup) {
                        // A bar with no node in the active tree never enters the loop, so it is
                        // fixed as well.
                        activityBar.SetForceFix();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 制約条件を読み込む
        /// </summary>
        /// <param name="document">KzDocument。</param>
        /// <param name="treeId">計画階層のID。</param>
        /// <returns>KzdConstraint列挙子</returns>
        private static IEnumerable<KzdConstraint> LoadConstraints(KZDocument document, TreeId treeId) {
            // Deferred, so each enumeration creates new KzdConstraint objects.
            return document.Constraints.Select(con => new KzdConstraint(con, treeId));
        }

        /// <summary>
        /// リソースをロードする。
        /// </summary>
        /// <param name="document">KzDocument。</param>
        /// <returns>KzdResource列挙子。</returns>
        private static IList<KzdResource> LoadResources(KZDocument document) {
            // Keyed by the codes of group nodes directly under the first root; duplicate codes
            // make ToDictionary throw, and a resource with no matching group node throws
            // KeyNotFoundException in the lookup below.
            var nodeDictionary = document.RootNodes[0].Nodes.
                Where(nod => nod.IsGroupNode).ToDictionary(nod => nod.S_CODE);
            return document.GetResources().Select(
                res => new KzdResource(
                    (string)res.Code, res.Name,
                    null,   // リソース作業日パターンは作成後に考慮する
                    (nodeDictionary[res.Code].S_STATUS & NODESTATUS.NO_ANALYSE) != 0)).ToList();
        }

        /// <summary>
        /// リソース要求条件をロードする。
        /// </summary>
        /// <param name="document">KzDocument。</param>
        /// <param name="totalQtyRatio">リソース独立時にリソース量を時短する際に使う割合</param>
        /// <returns>KzdRequirement列挙子。</returns>
        private static IEnumerable<KzdRequirement> LoadRequirements(KZDocument document, decimal totalQtyRatio) {
            // Each requirement scales its quantity by the ratio only when its profile is Total.
            return document.ResourceBars.Select(req => new KzdRequirement(req, totalQtyRatio));
        }

        /// <summary>
        /// リソース多重割当情報をロードする。
        /// </summary>
        /// <param name="command">KZコマンド。</param>
        /// <returns>リソース多重割当情報の列挙子。</returns>
        private static IEnumerable<KzdAvailability> LoadAvailabilities(KZCommand command) {
            // Quantities are converted to decimal to match KzdAvailability.Qty.
            return command.GetResourceAvailabilities().Select(
                ava => new KzdAvailability((string)ava.Code, ava.From, ava.To, Convert.ToDecimal(ava.Quantity)));
        }

        /// <summary>
        /// 作業日カレンダーを読み込む。
        /// </summary>
        /// <param name="document">KzDocument。</param>
        /// <returns>KzdCalendar列挙子。</returns>
        private static IEnumerable<KzdCalendar> LoadCalendars(KZDocument document) {
            // Flattens each calendar's items into one sequence; Aggregate without a seed throws
            // InvalidOperationException when the document has no calendars.
            return document.Calendars.Values.Select(
                cal => cal.Data.Select(
                    itm => new KzdCalendar(cal.Id, itm.DateFrom, itm.DateUntil, itm.TimeFrom, itm.TimeUntil, itm.DayOfWeek))).
                    Aggregate((x, y) => x.Concat(y));
        }

        private static string GetOptionsFromProjectDescription(KZDocument kzDocument) {
            // The first matching row wins; a DES value that is not a string gives null, as does a
            // table with no matching row.
            foreach (System.Data.DataRow description in kzDocument.KZDataSet.Tables["A_OPRDES"].Rows) {
                if (description["NAME"].Equals(ProjectDescriptionKey)) {
                    return description["DES"] as string;
                }
            }
            return null;
        }

        private static CalendarExpression GetCalendarExpression(KZDocument kzDocument) {
            // Rows are checked in order and each row's Japanese flag is checked before its English
            // flag, so the first row with either flag set to 1 decides; Western is the fallback.
            foreach (System.Data.DataRow row in kzDocument.KZDataSet.Tables["A_OCAL"].Rows) {
                long japaneseYear;
                Kouteizu.DataType.KZConvert.To(out japaneseYear, row["CAL_JAPANESE_YEAR"]);
                if (japaneseYear == 1) {
                    return CalendarExpression.Japanese;
                }

                long englishYear;
                Kouteizu.DataType.KZConvert.To(out englishYear, row["CAL_ENGLISH"]);
                if (englishYear == 1) {
                    return CalendarExpression.English;
                }
            }

            return CalendarExpression.Western;
        }

        /// <summary>
        /// 最適化オプションを文書に書き込む
        /// </summary>
        internal void SetSchedulingOptions(KZDocument kzDocument, string optionXML) {
            // ダブルクォーテーションはシングルクォーテーションに変換して保存されてしまう（理由不明）ので、
            // Visual Studioで開いたときにはあらかじめ置き換えておく必要がある
            if (Valvalia.Properties.Settings.Default.OptionSavedWithSingleQuotes) {
                // Replacement depends on an application setting, so the same input can be stored
                // with either quote style.
                optionXML = optionXML.Replace("\"", "'");
            }

            // OptionSettingが存在するかどうか
            int rn = 0;
            // Updates the existing options row in place; otherwise it tracks the largest RN to
            // number a new row.
            foreach (System.Data.DataRow description in kzDocument.KZDataSet.Tables["A_OPRDES"].Rows) {
                if (description["NAME"].Equals(ProjectDescriptionKey)) {
                    description["DES"] = optionXML;
                    return;
                }
                rn = Math.Max(rn, Convert.ToInt32(description["RN"]));
            }

            // なければ作成する
            object[] values = { rn + 1, ProjectDescriptionKey, optionXML };
            kzDocument.KZDataSet.Tables["A_OPRDES"].Rows.Add(values);
        }

        /// <summary>
        /// Collects the first note of every ancestor below the root, top-down; for root, A, B, bar
        /// it returns A's note then B's. Null means the bar has no node in the active tree or no
        /// parent, and ActiveTreeId is set only by LoadFromKzd.
        /// </summary>
        internal Notes GetGroupNote1(ActivityBar activityBar) {
            KzTreeNode hierarchicalNode = activityBar.GetTreeNode(ActiveTreeId);
            if (hierarchicalNode == null || hierarchicalNode.Parent == null) {
                return null;
            }
            hierarchicalNode = hierarchicalNode.Parent;

            Notes result = new Notes();
            while (!hierarchicalNode.IsRoot) {
                result.Add(hierarchicalNode.S_NOTE[0]);
                hierarchicalNode = hierarchicalNode.Parent;
            }
            result.Reverse();
            return result;
        }
    }
}
