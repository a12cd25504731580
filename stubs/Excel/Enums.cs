// Stand-in for the enums of Microsoft.Office.Interop.Excel, with the interop numbers.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlPageOrientation { xlPortrait = 1, xlLandscape = 2 }

    public enum XlPaperSize { xlPaperA3 = 8, xlPaperA4 = 9 }

    /// <summary>
    /// Excel's XlHAlign also has xlHAlignFill, xlHAlignJustify and xlHAlignDistributed, which this
    /// stub leaves out.
    /// </summary>
    public enum XlHAlign { xlHAlignGeneral = 1, xlHAlignCenter = -4108, xlHAlignLeft = -4131, xlHAlignRight = -4152, xlHAlignCenterAcrossSelection = 7 }

    public enum XlVAlign { xlVAlignBottom = -4107, xlVAlignCenter = -4108, xlVAlignTop = -4160, xlVAlignDistributed = -4117 }

    public enum XlPattern { xlPatternNone = -4142, xlPatternSolid = 1 }

    public enum XlBordersIndex
    {
        xlEdgeLeft = 7, xlEdgeTop = 8, xlEdgeBottom = 9, xlEdgeRight = 10, xlInsideVertical = 11, xlInsideHorizontal = 12,
    }

    public enum XlLineStyle { xlContinuous = 1, xlDash = -4115, xlDot = -4118, xlLineStyleNone = -4142 }

    public enum XlBorderWeight { xlHairline = 1, xlThin = 2, xlThick = 4, xlMedium = -4138 }

    public enum XlColorIndex { xlColorIndexAutomatic = -4105, xlColorIndexNone = -4142 }

    public enum XlPlacement { xlMoveAndSize = 1, xlMove = 2, xlFreeFloating = 3 }
}
