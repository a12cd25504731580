/*
 * A point in Pt units, with X and Y held as doubles.
 */
namespace ZalriTra.ExcelBarChart
{
    /// <summary>
    /// Pt単位の座標
    /// </summary>
    public struct APoint
    {
        public double X;
        public double Y;
    }
}
