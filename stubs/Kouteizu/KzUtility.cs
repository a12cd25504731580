// Stand-in for the product library's Kouteizu.KzUtility namespace. 007 imports it and calls nothing
// from it; a namespace exists only through a type, so it holds this empty one.
namespace Kouteizu.KzUtility
{
    public static class KzUtilityNamespace
    {
    }
}
