// Stand-in for the product library's ZalriTra.KzdLib.KzTools.UiCulture help-file lookup.
using System.Globalization;
using System.IO;

namespace ZalriTra.KzdLib.KzTools
{
    public static partial class UiCulture
    {
        /// <summary>
        /// The help file beside the program, named after it: "&lt;name&gt;_&lt;language&gt;.chm" for the
        /// UI language when that file exists, else "&lt;name&gt;.chm".
        /// </summary>
        public static string GetHelpFileNameByUILanguage(FileInfo exe, int lcid)
        {
            string baseName = Path.Combine(exe.DirectoryName, Path.GetFileNameWithoutExtension(exe.Name));
            string localized = baseName + "_" + new CultureInfo(lcid).TwoLetterISOLanguageName + ".chm";
            return File.Exists(localized) ? localized : baseName + ".chm";
        }
    }
}
