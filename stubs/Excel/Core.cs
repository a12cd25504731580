// Stand-in for the Microsoft.Office.Core enums that the parts use with Excel, with the interop numbers.
namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoTrue = -1, msoFalse = 0, msoCTrue = 1, msoTriStateMixed = -2, msoTriStateToggle = -3 }

    /// <summary>
    /// Office defines many more shape types; this stub has only these two.
    /// </summary>
    public enum MsoAutoShapeType { msoShapeRectangle = 1, msoShapeOval = 9 }

    public enum MsoTextOrientation
    {
        msoTextOrientationHorizontal = 1, msoTextOrientationUpward = 2, msoTextOrientationDownward = 3,
        msoTextOrientationVerticalFarEast = 4, msoTextOrientationVertical = 5,
    }

    public enum MsoZOrderCmd { msoBringToFront = 0, msoSendToBack = 1, msoBringForward = 2, msoSendBackward = 3 }

    public enum MsoLineDashStyle { msoLineSolid = 1, msoLineSquareDot = 2, msoLineRoundDot = 3, msoLineDash = 4, msoLineDashDot = 5, msoLineDashDotDot = 6 }
}
