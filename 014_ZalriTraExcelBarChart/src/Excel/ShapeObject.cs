/*
 * A base wrapper around an Excel shape held in objShape, which each subclass sets in its
 * constructor. GroupShape joins existing wrapped shapes into one Excel group by their names, and
 * BringToFront restacks a sequence of them.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;

namespace ZalriTra.ExcelBarChart.Excel
{
    /// <summary>
    /// シート上の図形
    /// </summary>
    public class ShapeObject
    {
        protected Shape objShape;

        public string Name { get { return objShape.Name; } }

        /// <summary>
        /// セルに合わせて移動するがサイズは変えない
        /// </summary>
        public void SetPlacementToMove()
        {
            objShape.Placement = XlPlacement.xlMove;
        }

        /// <summary>
        /// 図形を順に最前面へ移動する
        /// </summary>
        public static void BringToFront(ExcelHelper helper, IEnumerable<ShapeObject> shapes)
        {
            foreach (ShapeObject shape in shapes)
            {
                // Each call puts one shape on top, so the last shape in the sequence ends up
                // frontmost.
                shape.objShape.ZOrder(MsoZOrderCmd.msoBringToFront);
            }
        }
    }

    /// <summary>
    /// 図形のグループ
    /// </summary>
    public class GroupShape : ShapeObject
    {
        public GroupShape(ExcelHelper helper, IEnumerable<ShapeObject> shapes)
        {
            // The shapes are looked up by Name on helper's sheet, so each one passed must already
            // be on that sheet. The resulting group becomes this wrapper's objShape.
            objShape = helper.Sheet.Shapes.get_Range(shapes.Select(s => s.Name).ToArray()).Group();
        }
    }
}
