// Stand-in for the product library's document units: minutes per displayed duration unit
// (A_ODOC.UNIT_DU) and per resource unit (A_ODOC.UNIT_RES); a document without them counts in days.
using Kouteizu.DataType;
using Kouteizu.Network;

namespace Kouteizu.Network
{
    public partial class KZDocument
    {
        /// <summary>Minutes of one resource unit (e.g. 480 for an eight-hour man-day).</summary>
        public int GetResourceUnit() { return KZConvert.To<int?>(GetOption("UNIT_RES")) ?? 1440; }
    }
}

namespace Kouteizu.NetworkCommand
{
    public partial class KZCommand
    {
        /// <summary>Minutes of the unit durations are shown in (1440 = days).</summary>
        public int DurationDisplayUnit { get { return KZConvert.To<int?>(Document.GetOption("UNIT_DU")) ?? 1440; } }
    }
}
