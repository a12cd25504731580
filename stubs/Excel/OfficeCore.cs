// Stand-in for the Microsoft.Office.Core types that 005 uses besides its own copies of Font2 and
// MsoArrowheadStyle: connector types and the base interface of Office's dispatch objects.
namespace Microsoft.Office.Core
{
    public enum MsoConnectorType { msoConnectorStraight = 1, msoConnectorElbow = 2, msoConnectorCurve = 3 }

    public interface _IMsoDispObj
    {
    }
}
