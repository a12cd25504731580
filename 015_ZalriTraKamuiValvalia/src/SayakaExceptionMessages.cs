using System.Linq;
using ZalriTra.Kamui.Sayaka.Exceptions;

namespace ZalriTra.Kamui.Valvalia
{
	/// <summary>
	/// Turns an engine exception into the message shown to the planner.
	/// </summary>
	internal static class SayakaExceptionMessages
	{
		/// <summary>
		/// Builds the Japanese message for the exception, naming the bars it is about. For a data
		/// error about bars, those bars become the only ones displayed (the others are greyed out).
		/// </summary>
		internal static string SayakaExceptionHandling(this ValvaliaNetwork network, SayakaApplicationException exception)
		{
			string message;
			switch (exception)
			{
				case LoopException _: message = "コンストレイントがループしています。"; break;
				case FixedIntervalException _: message = "固定間隔のコンストレイントが守れません。"; break;
				case CompulsoryDateException _: message = "固定されたバーの日付が守れません。"; break;
				case SkillMasterNotExistsException _: message = "スキル資源の保有資源がありません。"; break;
				case MultipleWorkContentsRequirementsFoundException _: message = "作業内容必要資源が複数あります。"; break;
				case SkillAndWorkContentsRequirementsFoundException _: message = "スキル資源の必要資源と作業内容必要資源があります。"; break;
				case WorkContentsAndTotalRequirementFoundException _: message = "作業内容必要資源とトータル必要資源が混在しています。"; break;
				case WorkContentsAndSplitFoundException _: message = "作業内容必要資源とスプリットが混在しています。"; break;
				case LicenseNotFoundException _: message = "ライセンスがありません。このオプションでは平準化できません。"; break;
				case LicenseOptionNotFoundException _: message = "このオプションのライセンスがありません。"; break;
				default: message = "スケジューリングでエラーが発生しました。"; break;
			}
			var activities = exception.Activities.OfType<ValvaliaActivity>().Distinct().ToList();
			if (activities.Any())
			{
				message += "\r\n" + string.Join("\r\n", activities.Select(act => act.ToString()));
				if (ExceptionHandler.GetExitCode(exception) == ExitCode.DataError)
				{
					network.OnlyDisplayActivities = new ValvaliaActivityLibrarian(activities);
				}
			}
			return message;
		}
	}
}
