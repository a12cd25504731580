namespace ZalriTra.Kamui.Valvalia
{
	/// <summary>年表記法</summary>
	public enum CalendarExpression { Western, Japanese, English }

	/// <summary>優先ルールの項目 (the spelling is the one the options files use)</summary>
	public enum PrioirtyItemKey { Group, Forward, Backward, EarlyStart, LateStart, EarlyFinish, LateFinish, EarlyLate, TotalFloat, Duration, RequirementCost }

	/// <summary>最早ターゲット: where an activity's not-before date comes from (None: no target)</summary>
	public enum EarlyTarget { None, EarlyStart, Note1, Note2, Note3, Note4, Note5, PlanStart, Group1Start, Group2Start, Group3Start, Group4Start, Group5Start }

	/// <summary>最遅ターゲット: where an activity's not-after date comes from (None: no target)</summary>
	public enum LateTarget { None, EarlyFinish, Note1, Note2, Note3, Note4, Note5, PlanFinish, Group1Finish, Group2Finish, Group3Finish, Group4Finish, Group5Finish }

	/// <summary>太線コンストレイント: how thick constraints read their duration</summary>
	public enum ThickConstraint { None, Fixed, Maximum, Minimum }

	public enum OptimizerType { MonteCarlo, Genetic }

	internal static class ThickConstraintMode { internal const ThickConstraint None = ThickConstraint.None; }

	/// <summary>Immediate: no target (the value 0 of EarlyTarget and LateTarget)</summary>
	internal static class TargetMode { internal const int Immediate = 0; }
}
