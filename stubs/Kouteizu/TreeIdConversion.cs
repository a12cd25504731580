// Stand-in for the product library's conversion between the two generations of view ids
// (Kouteizu.Network TreeId → TREEID); their numbers match.
namespace Kouteizu.Network
{
    public static class TreeIdConversion
    {
        public static TREEID ToTREEID(this TreeId id)
        {
            return (TREEID)(int)id;
        }
    }
}
