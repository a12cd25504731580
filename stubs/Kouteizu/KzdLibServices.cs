// Stand-in for the product library's ZalriTra.KzdLib.KzTools and ZalriTra.KzdLib.Services helpers.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace ZalriTra.KzdLib.KzTools
{
    /// <summary>The user-interface culture the scheduling application runs in.</summary>
    public static partial class UiCulture
    {
        public static CultureInfo GetUICulture()
        {
            return CultureInfo.CurrentUICulture;
        }
    }
}
