/*
 * A plain exception carrying only a message string, passed unchanged to ApplicationException.
 */
using System;

namespace CopyHierarchy.DataView
{
	/// <summary>
	/// 指定したセルが編集不可な状態での編集や、編集不可な状態での編集セッションを
	/// 開始しようとしてエラーが発生したことを示す例外
	/// </summary>
	internal class ReadOnlyCellException : ApplicationException
	{
		internal ReadOnlyCellException(string s)
			: base(s)
		{
		}
	}
}
