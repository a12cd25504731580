// Stand-in for the product library's drawing flags of constraints and bars: thick constraint lines
// (A_CON.S_THICK, one bit a view) and the bar status a tool sets to grey a bar out.
namespace Kouteizu.Network
{
    public partial class Constraint
    {
        /// <summary>Bit n set: the line is drawn thick in view n.</summary>
        public int S_THICK { get; set; }

        public bool IsThickLine(TreeId id)
        {
            return (int)id >= 0 && (S_THICK & (1 << (int)id)) != 0;
        }
    }

    /// <summary>Bar states that tools set.</summary>
    public static class ARCS
    {
        /// <summary>The user marked the bar as not applicable: it is drawn greyed out.</summary>
        public const NODESTATUS UserUnapplicable = (NODESTATUS)(1 << 16);
    }
}

namespace Kouteizu.Graphics
{
    /// <summary>The library's drawing namespace; the tools only import it.</summary>
    internal static class NamespaceMarker { }
}
