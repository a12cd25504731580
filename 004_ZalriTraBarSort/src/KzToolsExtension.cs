/*
 * Computes scheduled start and end dates for bars and finds a group node by its stored id.
 * Resource bars are offset from the bar's ES by their lead time, plus actual duration for the end,
 * through addDateToStart. Other bars return ES or EF unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kouteizu.Network;
using ZalriTra.KzTools.Document;
using ZalriTra.KzdLib.KzTools;

namespace ZalriTra.BarSort {
	internal static class KzToolsExtension {
		
		internal static DateTime GetStartDate( this AbstractBar bar, Dictionary<int,Calendar> calendars ) {
			var ruBar = bar as ResourceBar;
			// ResourceBarの場合は、開始予定スロット
			if( ruBar != null ) {
				// A missing lead counts as zero, so the start is simply ES.
				int delay = ruBar.S_LEADR ?? 0;
				return addDateToStart( bar, delay, calendars, WorkPatternAddingMode.StartWorkingTimeIfAllBreak );
			}
			// BOX-plotはそのまま
			return bar.GetES();
		}
		
		internal static DateTime GetEndDate( this AbstractBar bar, Dictionary<int,Calendar> calendars ) {
			var ruBar = bar as ResourceBar;
			// ResourceBarで工期があれば、開始予定から工期分を確保した日付
			if( ruBar != null && ruBar.S_DUR != null && ruBar.S_DUR != 0 ) {
				int start = ruBar.S_LEADR ?? 0;
				int du = ruBar.GetActualDu();
				return addDateToStart( bar, start + du, calendars, WorkPatternAddingMode.EndDateOfLastDuration );
			}
			// それ以外はそのまま
			return bar.GetEF();
		}
		
		/// <summary>
		/// バーの開始日からいくつかdurを確保した日付を取得する。工期を超えた分は終了日から加算する
		/// </summary>
		/// <param name="bar">バー</param>
		/// <param name="minutesFromES0">バーの開始日から確保する分数</param>
		/// <param name="calendars">カレンダーの配列</param>
		/// <returns>DateTime</returns>
		private static DateTime addDateToStart( AbstractBar bar, int minutesFromES0, Dictionary<int, Calendar> calendars, WorkPatternAddingMode addingMode) {
			if( minutesFromES0 < 0 ) return bar.GetES().AddMinutes( minutesFromES0 );
			if( minutesFromES0 == 0 ) return bar.GetES();
			
			// 工期を超えた量
			int over = minutesFromES0 - (bar.GetActivityBar().S_DU ?? 0);
			
			// 工期を超えていなければ
			Calendar cal;
			// Calendar time is used only within the duration and when the work pattern has a
			// calendar; otherwise this falls through.
			if (over < 0 && calendars.TryGetValue(bar.GetActivityBar().WorkPattern, out cal))
				return cal.AddDuration(bar.GetES(), minutesFromES0, addingMode);
			
			// 工期を超えていれば、超えた分を終了日に加える
			int addmin = minutesFromES0 - (bar.GetActivityBar().S_DU ?? 0);
			// Beyond the duration, the excess is added as plain clock minutes from EF, e.g. EF
			// plus 120.
			return bar.GetEF().AddMinutes( addmin );
		}
		
		/// <summary>
		/// グループノード識別文字列からノードを得る
		/// </summary>
		/// <param name="document">目当てのドキュメント</param>
		/// <returns>グループノード</returns>
		internal static KzTreeNode GetGroupNode( this KZDocument document, string groupNodeId ) {
			// Searches the active tree including its root, and returns null when no node matches.
			var node = document.GetRootNode( document.ActiveTreeId )
					.EnumerateSelfAndDescendants()
					.FirstOrDefault( n => (string)n.S_STORED_NODEID == groupNodeId );
			return node;
		}
		
	}
}
