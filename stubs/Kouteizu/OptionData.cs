// Stand-in for the product library's ZalriTra.KzTools.OptionData (the tools' option files under
// %APPDATA%\ZalriTra\kouteizu\option). Callers only import the namespace; this type makes it exist.
namespace ZalriTra.KzTools.OptionData
{
    public static class OptionFolder
    {
    }
}
