/*
 * Bar layouts, where each InitialPlan name shares the number of a LatestPlan name, so the two
 * names compare equal.
 */
namespace ZalriTra.ExcelBarChart
{
    /// <summary>
    /// バーの様式。InitialPlan* の名前は行の高さを決める側、LatestPlan* の名前は描画する側が使う同じ値。
    /// </summary>
    public enum BarLayout
    {
        LatestPlanIndependently = 0,
        InitialPlan = LatestPlanIndependently,
        LatestPlanAndProgress = 1,
        InitialPlanAndProgress = LatestPlanAndProgress,
        InitialPlanAndProgressWithLatestPlan = 2,
    }
}
