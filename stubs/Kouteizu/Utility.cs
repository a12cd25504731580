// Stand-in for the product library's Kouteizu.Utility namespace. 004 imports it and calls nothing
// from it; a namespace exists only through a type, so it holds this empty one.
namespace Kouteizu.Utility
{
    public static class UtilityNamespace
    {
    }
}
