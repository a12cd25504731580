// Stand-in for the product library's ZalriTra.KzTools.OptionData (the tools' option files under
// %APPDATA%\ZalriTra\kouteizu\option). Callers only import the namespace; this type makes it exist.
namespace ZalriTra.KzTools.OptionData
{
    /// <summary>The folder of the option files.</summary>
    public static class OptionFolder
    {
        public const string RelativePath = "ZalriTra\\kouteizu\\option";
    }
}
