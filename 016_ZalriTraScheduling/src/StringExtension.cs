using System.Collections.Generic;
using System.Linq;

namespace ZalriTra.Scheduling
{
    /// <summary>
    /// String型の拡張メソッド
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// 指定した文字列で、元の文字列を連結(Join)する
        /// </summary>
        /// <param name="source">元の文字列配列</param>
        /// <param name="separator">セパレータとなる文字列</param>
        /// <returns>連結した文字列</returns>
        public static string JoinStrings(this IEnumerable<string> source, string separator)
        {
            // A null source throws ArgumentNullException. Null elements and a null separator count
            // as empty, and an empty sequence yields an empty string.
            return string.Join(separator, source);
        }
    }
}
