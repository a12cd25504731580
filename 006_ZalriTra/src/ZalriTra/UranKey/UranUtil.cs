using System.Globalization;

namespace ZalriTra.UranKey
{
    static class UranUtil
    {
        /// <summary>
        /// The user-interface culture the scheduling application runs in.
        /// </summary>
        public static CultureInfo GetUICulture()
        {
            return CultureInfo.CurrentUICulture;
        }
    }
}
