/*
 * Draws activity bars into an Excel sheet, one row per visible tree node in the date window. For
 * each of a node's bars, it converts dates to points and builds ovals, lines or rectangles plus a
 * text label. CreateBarObject drives the walk and DrawBar works out the vertical and horizontal
 * points. DrawBarObject then picks one of four shape builders from the bar's symbols and the
 * layout, and the Add* helpers clip to the chart area and, in day units, split bars at
 * workday/holiday boundaries. Labels go into textShapes rather than the per-bar groups, and
 * milestone label bottoms are written back into icond.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Kouteizu.Network;
using KZCalendar;
using static ZalriTra.ExcelBarChart.UserCondition;
using ZalriTra.ExcelBarChart.Excel;
using ZalriTra.ExcelBarChart.Properties;

namespace ZalriTra.ExcelBarChart
{
    /// <remarks>
    /// バーを作成するクラスです。
    /// </remarks> 
    internal class BarCreator
    {
        //----------------------
        // メンバー変数
        //----------------------
        readonly ExcelHelper            helper;
        /// <summary>
        /// Shared layout state: it supplies date-to-point and row-to-point conversion and the
        /// layout choice, and it receives the _ptMilestoneArea_TextBottomMax updates made by the
        /// text helpers.
        /// </summary>
        readonly INTERNAL_CONDITION     icond;
        /// <summary>
        /// The same font is used to measure label sizes (GetSize, GetVerticalSize) and to create
        /// the text shapes, so the boxes fit the drawn text.
        /// </summary>
        readonly Font                   Font = Settings.Default.Font1;
        readonly KZCalendar.COneCalendar continuousCalendar;
        /// <summary>
        /// Labels from every bar collect here instead of in the bar groups, so one BringToFront at
        /// the end can lift them all above every bar's shapes.
        /// </summary>
        List<TextBoxShape>              textShapes  = new List<TextBoxShape>();
        
        //----------------------
        // メンバー関数
        //----------------------
        #region メンバー関数
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        internal BarCreator(ExcelHelper helper, INTERNAL_CONDITION icond)
        {
            this.helper = helper;
            this.icond  = icond;
            continuousCalendar  = new KZCalendar.COneCalendar();
            continuousCalendar.Creation_Complete();
        }
        //-----------------------------------
        // データを作成する関数
        //-----------------------------------
        /// <summary>
        /// バーを作ります。
        /// </summary>
        internal void CreateBarObject(KZDocument doc, TREEID treeID)
        {
            TreeNodeIterator iterator;
            DateTime dateFrom, dateTo;

            dateFrom  = icond.DateFrom;
            dateTo    = icond.DateTo;

            // The iterator yields only nodes that are not flagged invisible and that own at least
            // one bar overlapping the window, so no row is spent on a node that draws nothing.
            iterator = new TreeNodeIterator(doc, treeID, dateFrom, dateTo);
            // Counts nodes, not bars: all bars of one node share a row, and the index advances in
            // the loop header after each node.
            int nRowIndex   = 0; 
        
            for (KzTreeNode node = iterator.First(); node != null; node = iterator.Next(), nRowIndex++)
            {
                foreach (AbstractBar abst_bar in node.AbstractBars)
                {
                    // Only the first plan's dates (index 0) decide the window test below, which is
                    // the same open interval the iterator uses: a bar with EF equal to dateFrom is
                    // skipped.
                    ActivityBar barA = abst_bar.GetActivityBar();

                    //文言型の検索(結果は表示されるが範囲外にぽつんとバーが置かれる)
                    if (barA.S_EF[0] <= dateFrom || dateTo <= barA.S_ES[0])
                        continue;
                    
                    //Draw Bar
                    // バーを1本分書きます。
                    //----------------------------
                    DrawBar(barA, nRowIndex);


                }
            }
            // Runs once after all bars so that every label, including ones from earlier rows, ends
            // up above later bar shapes.
            ShapeObject.BringToFront(helper, textShapes);

        }
        //----------------------------
        // Excelに描画する関数
        //----------------------------
        #region Excelに描画する関数
        /// <summary>
        /// バーの描画を開始します。
        /// </summary>
        /// <param name="barA"></param>
        private void DrawBar(ActivityBar barA, int nRowIndex)
        {
            double ptDesBox_Top, ptLine_CenterY;
            // Milestones and ordinary bars use different row-to-point mappings, so both values
            // depend on IsMilestone.
            SettingVerticalPosition(barA, nRowIndex, out ptDesBox_Top, out ptLine_CenterY);

            // These points are not clipped here; each builder clips to _BarchartArea_TopLeft.X and
            // _BarchartArea_BottomRight.X itself, because symbols and lines clip differently.
            double ptES = icond.DateTimeToPt(barA.S_ES[0]);
            double ptEF = icond.DateTimeToPt(barA.S_EF[0]);
            double ptAreaLeft   = icond._BarchartArea_TopLeft.X;
            double ptAreaRight  = icond._BarchartArea_BottomRight.X;
            DrawBarObject(barA, ptES, ptEF, ptAreaLeft, ptAreaRight, ptDesBox_Top, ptLine_CenterY);
        }
        /// <summary>
        /// Gives the label top and the bar's centre line. Example for a non-milestone with row top
        /// 100, row height 12, bar height 6 and 0.75 pt per pixel: the label top is 101.5. The
        /// centre is 112 in the InitialPlanAndProgressWithLatestPlan layout; otherwise it is 100 +
        /// 12 + 1.5 + 3 = 116.5. A milestone's label starts one pixel below the next milestone row,
        /// and its centre is mid-row.
        /// </summary>
        private void SettingVerticalPosition(ActivityBar barA, int nRowIndex, out double ptDesBox_Top, out double ptLine_CenterY)
        {
            if (barA.IsMilestone())
            {
                ptDesBox_Top    = icond.MilestoneRowToPt(nRowIndex + 1) + icond.PointsPerPixel;
                ptLine_CenterY  = icond.MilestoneRowToPt(nRowIndex)+ icond._MilestoneArea_ptPerExcelRow / 2;
            }
            else
            {
                ptDesBox_Top = icond.BarchartRowToPt(nRowIndex) + 2 * icond.PointsPerPixel;
                if (icond.Barlayout == BarLayout.InitialPlanAndProgressWithLatestPlan)
                    ptLine_CenterY = icond.BarchartRowToPt(nRowIndex) + icond._BarchartArea_ptPerExcelRow;
                else
                    ptLine_CenterY = icond.BarchartRowToPt(nRowIndex) + icond._BarchartArea_ptPerExcelRow + 2 * icond.PointsPerPixel + icond._BarchartArea_ptBarHeight / 2;
            }
        }
        private void DrawBarObject(ActivityBar barA, double ptES, double ptEF, double ptAreaLeft, double ptAreaRight, double ptDesBox_Top, double ptLine_CenterY)
        {
            // Collects only this bar's non-text shapes; MakeSuperGroup joins them so the whole bar
            // behaves as one shape.
            var array   = new List<ShapeObject>();

            //-------------------------------
            //様式4は文字が下で、3つの図形が重なる
            if (IsMilestoneTypeLayout(barA))
            {
                //マイルストンにはデータが含まれるように
                CreateMilestoneType(barA, ptES, ptEF, ptDesBox_Top, ptLine_CenterY, array);
            }
            else if (icond.Barlayout == BarLayout.LatestPlanIndependently)
            {
                CreateBarType1(barA, ptES, ptEF, ptAreaLeft, ptAreaRight, ptDesBox_Top, ptLine_CenterY, array);
            }
            else if (icond.Barlayout == BarLayout.LatestPlanAndProgress)
            {
                CreateBarType2(barA, ptES, ptEF, ptAreaLeft, ptAreaRight, ptDesBox_Top, ptLine_CenterY, array);
            }
            else
            {
                CreateBarType3(barA, ptES, ptEF, ptAreaLeft, ptAreaRight, ptDesBox_Top, ptLine_CenterY, array);
            }
            MakeSuperGroup(array);
        }
        /// <summary>
        /// Draws a single oval centred on the midpoint of ES..EF. Example: ES 100 pt, EF 120 pt and
        /// size 10 give a left of 105, so the oval spans 105..115 around 110.
        /// </summary>
        private void CreateMilestoneType(ActivityBar barA, double ptES, double ptEF, double ptDesBox_Top, double ptLine_CenterY, ICollection<ShapeObject> array)
        {
            double  size    = icond._BarchartArea_ptBarHeight;
            double  ptLeft  = (ptES + ptEF - size) / 2;
            // When the oval lies wholly outside the chart area, the method returns before adding
            // the label as well, so off-chart milestones leave no text.
            if (ptLeft + size <= icond._BarchartArea_TopLeft.X)  return;
            if (ptLeft >= icond._BarchartArea_BottomRight.X)     return;

            // Labels are centred on the unclipped ES..EF span: vertical for true milestones,
            // horizontal for other milestone-type layouts.
            if (barA.IsMilestone())
                AddVerticalText(barA, ptES, ptEF, ptDesBox_Top, barA.S_DES);
            else
                AddHorizontalText(barA, ptES, ptEF, ptDesBox_Top, barA.S_DES);
            // AddLRSymbol draws nothing if the oval is only partly inside the area, even when the
            // label above was placed.
            AddLRSymbol(array, barA, (ptES + ptEF - size) / 2, ptLine_CenterY - icond._BarchartArea_ptBarHeight / 2, icond._BarchartArea_ptBarHeight, icond._BarchartArea_ptBarHeight);
        }
        /// <summary>
        /// Draws a thick centre line from ES to EF with ovals centred on both ends, and labels the
        /// part that lies inside the area.
        /// </summary>
        private void CreateBarType1(ActivityBar barA, double ptES, double ptEF, double ptAreaLeft, double ptAreaRight, double ptDesBox_Top, double ptLine_CenterY, ICollection<ShapeObject> array)
        {
            AddCenterSymbol(array, barA, ptES, ptEF, ptLine_CenterY);

            AddLRSymbol(array, barA, ptES - icond._BarchartArea_ptBarHeight / 2, ptLine_CenterY - icond._BarchartArea_ptBarHeight / 2, icond._BarchartArea_ptBarHeight, icond._BarchartArea_ptBarHeight);
            AddLRSymbol(array, barA, ptEF - icond._BarchartArea_ptBarHeight / 2, ptLine_CenterY - icond._BarchartArea_ptBarHeight / 2, icond._BarchartArea_ptBarHeight, icond._BarchartArea_ptBarHeight);

            // The label span is clipped to the area, so the text centres over the visible part of
            // the bar rather than over dates off the chart.
            AddHorizontalText(barA, Math.Max(ptAreaLeft, ptES), Math.Min(ptEF, ptAreaRight), ptDesBox_Top, barA.S_DES);
        }
        private void CreateBarType2(ActivityBar barA, double ptES, double ptEF, double ptAreaLeft, double ptAreaRight, double ptDesBox_Top, double ptLine_CenterY, ICollection<ShapeObject> array)
        {
            // The split date marks progress: the part before it is drawn filled as complete and
            // the rest as unfilled.
            DateTime dateSplit = FindSplitPoint(barA, icond);
            double ptSplit  = icond.DateTimeToPt(dateSplit);
            
            double ptTop     = ptLine_CenterY - icond._BarchartArea_ptBarHeight / 2;
            double ptBottom  = ptLine_CenterY + icond._BarchartArea_ptBarHeight / 2;
            
            // Zero-width pieces are skipped. Example: 0% with no progress date puts the split at
            // ES, so only the unfilled rectangle is drawn; at 100% only the filled one is drawn.
            if (ptSplit != ptES)
                AddRectangleBar(array, barA, ptES, ptTop, ptSplit, ptBottom, true, false);
            
            if (ptSplit != ptEF)
                AddRectangleBar(array, barA, ptSplit, ptTop, ptEF, ptBottom, false, false);
            
            AddHorizontalText(barA, Math.Max(ptAreaLeft, ptES), Math.Min(ptEF, ptAreaRight), ptDesBox_Top, barA.S_DES);
        }
        private void CreateBarType3(ActivityBar barA, double ptES, double ptEF, double ptAreaLeft, double ptAreaRight, double ptDesBox_Top, double ptLine_CenterY, ICollection<ShapeObject> array)
        {
            // The second plan pair (index 1) is drawn as an unfilled rectangle on the centre line
            // only when both of its dates are set; zero ticks means unset.
            if (0 < barA.S_ES[1].Ticks && 0 < barA.S_EF[1].Ticks)
            {
                double  ptES1   = icond.DateTimeToPt(barA.S_ES[1]);
                double  ptEF1   = icond.DateTimeToPt(barA.S_EF[1]);
                double  top     = ptLine_CenterY - icond._BarchartArea_ptBarHeight / 2;
                double  bottom  = ptLine_CenterY + icond._BarchartArea_ptBarHeight / 2;
                AddRectangleBar(array, barA, ptES1, top, ptEF1, bottom, false, false);
            }

            DateTime datSplit   = FindSplitPoint(barA, icond);
            double ptSplit      = icond.DateTimeToPt(datSplit);
            if (ptSplit != ptES)
            {
                // The progress rectangle sits one bar height below the centre bar with a 2-pixel
                // gap. It is filled and skips holiday segments, and no remaining-work piece
                // follows it.
                double  top    = ptLine_CenterY + icond._BarchartArea_ptBarHeight / 2 + 2 * icond.PointsPerPixel;
                double  bottom = top + icond._BarchartArea_ptBarHeight;
                AddRectangleBar(array, barA, ptES, top, ptSplit, bottom, true, true);
            }

            AddHorizontalText(barA, Math.Max(ptAreaLeft, ptES), Math.Min(ptEF, ptAreaRight), ptDesBox_Top, barA.S_DES);
        }
        //----------------------------
        private void MakeGroup(ICollection<ShapeObject> array, IList<ShapeObject> localArray)
        {
            if (1 < localArray.Count)
            {
                GroupShape group = new GroupShape(helper, localArray);
                group.SetPlacementToMove();
                array.Add(group);
            }
            else if (1 == localArray.Count)
            {
                array.Add(localArray[0]);
            }
        }
        /// <summary>
        /// The GroupShape is created and set to move but not stored; with zero or one shape no
        /// group is made.
        /// </summary>
        private void MakeSuperGroup(ICollection<ShapeObject> objects)
        {
            if (1 < objects.Count)
            {
                GroupShape   group      = new GroupShape(helper, objects);
                group.SetPlacementToMove();
            }
        }

        //----------------------

        private void AddLRSymbol(ICollection<ShapeObject> array, ActivityBar barA, double ptLeft, double ptTop, double ptWidth, double ptHeight)
        {
            double  right   = ptLeft + ptWidth;
            if (right <= icond._BarchartArea_TopLeft.X)     return;
            if (ptLeft >= icond._BarchartArea_BottomRight.X)	return;

            // Only ovals lying wholly inside the chart area horizontally are drawn; a partly
            // visible one is dropped, not cut.
            if (ptLeft  < icond._BarchartArea_TopLeft.X)     return;
            if (right  > icond._BarchartArea_BottomRight.X)	return;

            Color border    = ActivityBarBorderColor;
            // Milestone-type ovals judged complete by ToDrawAsCompleteMilestone get their own
            // fill; all others use the normal bar fill.
            Color inside    = ToDrawAsCompleteMilestone(barA) ? CompleteMilestoneInsideColor : ActivityBarInsideColor;
            RectangleF   rect    = new RectangleF((float)ptLeft, (float)ptTop, (float)ptWidth, (float)ptHeight);
            OvalShape    oval    = new OvalShape(helper, rect, border, inside);
            oval.SetPlacementToMove();
            array.Add(oval);
        }
        /// <summary>
        /// True only for milestone-type bars outside the LatestPlanIndependently layout, when they
        /// are at 100% or later, or when their midpoint falls on or before the day after the
        /// progress date.
        /// </summary>
        private bool ToDrawAsCompleteMilestone(ActivityBar bar)
        {
            if (IsMilestoneTypeLayout(bar))
            {
                if (icond.Barlayout != BarLayout.LatestPlanIndependently)
                {
                    // S_PC is nullable here; a null percentage compares false, so the
                    // progress-date test decides.
                    if (100 <= bar.S_PC)
                        return true;
                    if (0 < icond.DateProgressed.Ticks)
                    {
                        // Example: ES and EF both at day 10 00:00 with the progress date at day 9
                        // 00:00 give a midpoint of day 10, which is ≤ day 9 + 1 day, so the
                        // milestone counts as complete.
                        DateTime    datCenter   = new DateTime((bar.S_ES[0].Ticks + bar.S_EF[0].Ticks)/ 2);
                        if (datCenter.Ticks <= icond.DateProgressed.Ticks + TimeSpan.TicksPerDay)
                            return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Clips the line to the chart area and returns on an empty span. Group bars, or any output
        /// unit other than days, get one solid work line; otherwise the line is split by the bar's
        /// work-pattern calendar.
        /// </summary>
        private void AddCenterSymbol(ICollection<ShapeObject> array, ActivityBar barA, double ptLeft, double ptRight, double ptY)
        {
            ptLeft = Math.Max(icond._BarchartArea_TopLeft.X, ptLeft);
            ptRight = Math.Min(icond._BarchartArea_BottomRight.X, ptRight);
            if (ptLeft >= ptRight)
                return;

            var localArray = new List<ShapeObject>();

            if (barA.IsGroupBar() || icond._outputUnit != OutputUnitValue.Day)
                localArray.Add(CreateWorkLine(new PointF((float)ptLeft, (float)ptY), new PointF((float)ptRight, (float)ptY)));
            else
                DrawCenterBarIncludeHolyday(icond.Calendar.GetOneCalendar(barA.WorkPattern), localArray, ptLeft, ptRight, ptY);
            
            MakeGroup(array, localArray);
        }
        /// <summary>
        /// Walks from the left date to the right date in alternating runs of workdays and holidays,
        /// adding a thick work line or a thin holiday line for each run. Example with Saturday and
        /// Sunday off: starting Friday 00:00 gives a work run to Saturday 00:00, then a holiday run
        /// to Monday 00:00.
        /// </summary>
        private void DrawCenterBarIncludeHolyday(COneCalendar cal, List<ShapeObject> localArray, double ptLeft, double ptRight, double ptY)
        {
            DateTime    dateLeft    = icond.PtToDateTime(ptLeft);
            DateTime    dateRight   = icond.PtToDateTime(ptRight);
            // Searches for a border stop two days past dateRight, which is enough to find the next
            // border beyond the bar's end when one is near.
            DateTime    dat         = dateRight.AddDays(2);

            bool    workday = cal.IsWorkday(dateLeft.Ticks);
            DateTime DatLoop = dateLeft;
            do
            {
                DateTime dateNext = FindNextBorderDateBy24(DatLoop, workday, dat, cal);
                // A zero-tick result means no border was found before the limit, so the current
                // run ends at dateRight and the loop stops.
                if (dateNext.Ticks == 0) dateNext = dateRight;

                double  left  = icond.DateTimeToPt(DatLoop);
                // Day borders fall on midnights, so the last run is cut back to ptRight and never
                // overshoots the clipped bar.
                double  right = Math.Min(ptRight, icond.DateTimeToPt(dateNext));
                var     start = new PointF((float)left, (float)ptY);
                var     end   = new PointF((float)right, (float)ptY);
                var     line  = workday ? CreateWorkLine(start, end) : CreateHolidayLine(start, end, false);
                localArray.Add(line);

                DatLoop = dateNext;
                // Each border returned is a day whose state differs from the current run, so
                // flipping the flag keeps it matching the next run.
                workday = !workday;
            } while (DatLoop < dateRight);
        }
        /// <summary>
        /// Clips to the chart area and picks how to draw it. A filled progress bar that is not
        /// calendar-sensitive, a group bar, or a non-day unit gets one rectangle. Otherwise the bar
        /// is split on the work-pattern calendar.
        /// </summary>
        private void AddRectangleBar(ICollection<ShapeObject> array, ActivityBar barA, double ptLeft, double ptTop, double ptRight, double ptBottom, bool bFillInBlack, bool bSkipHolidays)
        {
            double ptY = (ptTop + ptBottom) / 2;
            ptLeft = Math.Max(icond._BarchartArea_TopLeft.X, ptLeft);
            ptRight = Math.Min(icond._BarchartArea_BottomRight.X, ptRight);
            if (ptLeft >= ptRight)
                return;

            var localArray = new List<ShapeObject>();

            if (bFillInBlack && !icond.ProgressBarIsCalendarSensitive)
            {
                DrawRectangleBarWithoutHolyday(localArray, bFillInBlack, ptLeft, ptTop, ptRight, ptBottom);
            }
            else if (barA.IsGroupBar() || icond._outputUnit != OutputUnitValue.Day)
            {
                DrawRectangleBarWithoutHolyday(localArray, bFillInBlack, ptLeft, ptTop, ptRight, ptBottom);
            }
            else
            {
                DrawRectangleBarIncludeHolyday(icond.Calendar.GetOneCalendar(barA.WorkPattern), localArray, ptLeft, ptTop, ptRight, ptBottom, ptY, bFillInBlack, bSkipHolidays);
            }
            
            MakeGroup(array, localArray);
        }
        private void DrawRectangleBarWithoutHolyday(List<ShapeObject> localArray, bool bFillInBlack, double ptLeft, double ptTop, double ptRight, double ptBottom)
        {
            // Filled pieces mark completed work and take the complete colours; all others take the
            // normal activity colours.
            Color border    = bFillInBlack ? CompleteBarBorderColor : ActivityBarBorderColor;
            Color background= bFillInBlack ? CompleteBarInsideColor : ActivityBarInsideColor;
            
            var     rect    = new RectangleF((float)ptLeft, (float)ptTop, (float)(ptRight - ptLeft), (float)(ptBottom - ptTop));
            var     rectangle   = new RectangleShape(helper, rect, border, background);
            
            rectangle.SetPlacementToMove();
            localArray.Add(rectangle);
        }
        /// <summary>
        /// Same run walk as DrawCenterBarIncludeHolyday, but workday runs become rectangles and
        /// holiday runs become a thin line through the middle.
        /// </summary>
        private void DrawRectangleBarIncludeHolyday(COneCalendar cal, List<ShapeObject> localArray, double ptLeft, double ptTop, double ptRight, double ptBottom, double ptY, bool bFillInBlack, bool bSkipHolidays)
        {
            DateTime dateLeft    = icond.PtToDateTime(ptLeft);
            DateTime dateRight   = icond.PtToDateTime(ptRight);
            DateTime dat         = dateRight.AddDays(2);

            bool    workday  = cal.IsWorkday(dateLeft.Ticks);
            DateTime datLoop    = dateLeft;
            do 
            {
                DateTime datNext = FindNextBorderDateBy24(datLoop, workday, dat, cal);
                if (datNext.Ticks == 0) datNext = dateRight;
                
                double  left    = icond.DateTimeToPt(datLoop);
                double  right   = Math.Min(ptRight, icond.DateTimeToPt(datNext));
                if (workday)
                {
                    DrawRectangleBarWithoutHolyday(localArray, bFillInBlack, left, ptTop, right, ptBottom);
                }
                else
                {
                    // With bSkipHolidays a holiday run leaves a gap instead of a line, as in the
                    // Type3 progress bar.
                    if (!bSkipHolidays)
                    {
                        var startPoint  = new PointF((float)left, (float)ptY);
                        var endPoint    = new PointF((float)right, (float)ptY);
                        var line        = CreateHolidayLine(startPoint, endPoint, true);
                        line.SetPlacementToMove();
                        localArray.Add(line);
                    }
                }
                datLoop    = datNext;
                workday    = !workday;
            }while (datLoop < dateRight);
        }
        /// <summary>
        /// 指定日時から引数で指定した条件に一致する日付の直後の日付を先に発見した方を返す。
        /// </summary>
        /// <param name="dateCurrent">      検索の起点。</param>
        /// <param name="bFindType_FalseForWorkday_TrueForHoliday">  一致条件。falseなら、稼働日を検索する。</param>
        /// <param name="dateMaximum">      検索範囲の指定。検索の止め時。</param>
        /// <returns>見つかれば日付。見つからなければ、0日が返る。</returns>
        private static DateTime FindNextBorderDateBy24(DateTime dateCurrent, bool bFindType_FalseForWorkday_TrueForHoliday, DateTime dateMaximum, COneCalendar cal)
        {
            // Starts at the midnight after dateCurrent's day and steps one day at a time. Example:
            // dateCurrent Friday 15:00 first tests Saturday 00:00.
            for (long ticks = dateCurrent.Ticks / TimeSpan.TicksPerDay * TimeSpan.TicksPerDay + TimeSpan.TicksPerDay; ; ticks += TimeSpan.TicksPerDay)
            {
                var current = new DateTime(ticks);
                if (dateMaximum < current)
                    return new DateTime();

                bool result = cal.IsWorkday(current.Ticks);
                // The flag passed in is the current run's state, so this returns the first
                // midnight whose workday state differs from it: a holiday after a work run, or a
                // workday after a holiday run.
                if (result != bFindType_FalseForWorkday_TrueForHoliday)
                {
                    return current;
                }
            }
        }
        //------------------------------
        // テキストボックスに文字を書く関数
        //------------------------------
        #region  テキストボックスに文字を書く関数
        /// <summary>
        /// 横書きテキストを書きます。
        /// </summary>
        private void AddHorizontalText(ActivityBar barA, double ptLeft, double ptRight, double ptTop, string szText)
        {

            Size sz = GetSize(szText);
            // The size is measured in pixels; AdjustRect converts it to points and keeps the box
            // inside the chart area.
            RectangleF rect = AdjustRect(ptLeft, ptRight, ptTop, sz);

            var shape = new HorizontalText(helper, szText, rect, Font);
            // Milestone labels raise the shared bottom limit in icond, so the tallest label of all
            // bars is what remains.
            if (barA.IsMilestone())
                icond._ptMilestoneArea_TextBottomMax = Math.Max(icond._ptMilestoneArea_TextBottomMax, shape.GetBottom());
            textShapes.Add(shape);
        }

        /// <summary>
        /// 縦書きテキストを書きます。
        /// </summary>
        /// <remarks>
        /// 様式４専用です。
        /// 様式６のバーには、マイルストンが無いので、この関数はに訪れません。
        /// </remarks>
        private void AddVerticalText(ActivityBar barA, double ptLeft, double ptRight, double ptTop, string szText)
        {
            const int nMargin = 5;  // マージン
            // Each character is stacked on its own line, so the height is the line height times
            // the character count.
            Size szText2 = GetVerticalSize(szText);

            // Five pixels are added to the height before the pixel-to-point conversion in
            // AdjustRect.
            RectangleF rect = AdjustRect(ptLeft, ptRight, ptTop, new Size(szText2.Width, szText2.Height + nMargin));

            var shape = new VerticalText(helper, szText, rect, Font);
            shape.SetFillVisible(false);
            // Uses rect.Bottom, which includes the added margin and the height cap, rather than
            // the shape's own bottom.
            if (barA.IsMilestone())
                icond._ptMilestoneArea_TextBottomMax = Math.Max(icond._ptMilestoneArea_TextBottomMax, rect.Bottom);
            textShapes.Add(shape);
        }
        #endregion
        #endregion
        /// <summary>
        /// False when a centre symbol is set, when both end symbols are positive, or when both are
        /// zero. Example: LSYM 3 with RSYM 0 is milestone-type; LSYM 3 with RSYM 2 is not.
        /// </summary>
        private static bool IsMilestoneTypeLayout(ActivityBar barA)
        {
            if (0 < barA.S_CSYM[0])
                return false;
            if (0 < barA.S_LSYM[0] && 0 < barA.S_RSYM[0])
                return false;
            if (0 == barA.S_LSYM[0] && 0 == barA.S_RSYM[0])
                return false;
            return true;
        }
        /// <summary>
        /// Turns the percentage complete into a split date between ES and EF, measured either in
        /// calendar working time or in plain ticks.
        /// </summary>
        internal static DateTime FindSplitPoint(ActivityBar bar, IInternalCondition icond)
        {
            int percent = bar.S_PC ?? 0;

            long span;
            if (icond.ProgressBarIsCalendarSensitive && !bar.IsGroupBar())
            {
                var cal = icond.Calendar.GetOneCalendar(bar.WorkPattern);
                // Counts working time between ES and EF on the work pattern, takes the percentage
                // of it, and adds that working time back onto ES.
                var span0 = cal.TimeMinusTime(bar.S_EF[0].Ticks, bar.S_ES[0].Ticks) * percent / 100;
                span = cal.TimePlusDuration(bar.S_ES[0].Ticks, span0, false);
            }
            else
            {
                // Linear case example: ES day 0, EF day 10 and 35% give day 3.5.
                span = bar.S_ES[0].Ticks + (bar.S_EF[0] - bar.S_ES[0]).Ticks * percent / 100;
            }

            // A set progress date pushes the split to at least the day after it, capped at EF.
            // Example: day 3.5 with progress date day 5 becomes day 6.
            if (0 < icond.DateProgressed.Ticks)
                span = Math.Min(bar.S_EF[0].Ticks, Math.Max(span, icond.DateProgressed.Ticks + TimeSpan.TicksPerDay));

            // 0% and 100% return the split unrounded. Other values are rounded to the nearest
            // midnight and clamped to ES..EF, unless they already equal EF.
            switch (percent)
            {
                case 0:
                case 100:
                    return new DateTime(span);
                default:
                    if (span == bar.S_EF[0].Ticks) 
                        return new DateTime(span);
                    DateTime tmp = Round(new DateTime(span));
                    return tmp < bar.S_ES[0] ? bar.S_ES[0]
                          : bar.S_EF[0] < tmp ? bar.S_EF[0] : tmp;
            }
        }

        private static DateTime Round(DateTime dt)
        {
            // Rounds to the nearest midnight with halves going up. Example: day 3 12:00 becomes
            // day 4 00:00, and day 3 11:59 becomes day 3 00:00.
            return new DateTime((dt.Ticks + TimeSpan.TicksPerDay / 2) / TimeSpan.TicksPerDay * TimeSpan.TicksPerDay);
        }

        //--------------------
        // メンバー関数
        //--------------------
        #region メンバー関数
        //-------------
        private Size GetSize(string text)
        {
            return TextRenderer.MeasureText(text, Font);
        }

        private Size GetVerticalSize(string text)
        {
            float height = Font.GetHeight();

            return new Size((int)height, (int)(height * text.Length));
        }
        /// <summary>
        /// テキストの幅がバーの幅を超える場合は左右に移動する。
        /// バーは複数あるので、計算が複雑な感じがする。
        /// </summary> 
        private RectangleF AdjustRect(double ptLeft, double ptRight, double ptTop, Size size)
        {
            // The cap is in points and applies after conversion, so an overly tall vertical label
            // is cut to this height.
            const int HeightMax = 407;  //柔軟に使いたい時もあるので、
            
            double  barAreaRight   = icond._BarchartArea_BottomRight.X;
            double  barAreaLeft    = icond._BarchartArea_TopLeft.X;

            double  width      = (double)size.Width * icond.PointsPerPixel;
            double  height     = (double)size.Height * icond.PointsPerPixel;
            
            height = Math.Min(height, HeightMax);

            // Centres the box over ptLeft..ptRight in points, then moves it back inside the area.
            double  left  = (ptLeft + ptRight - width) *0.5;
            double  right = left + width;

            // Example: area 0..500, span 480..500 and width 60 give left 460 and right 520, so the
            // box shifts to 440..500. If the box is wider than the area, the left-edge check runs
            // last and wins.
            if (right > barAreaRight)
            {
                left -= right - barAreaRight;
                right = barAreaRight;
            }
            if (left < barAreaLeft)
            {
                right += barAreaLeft - left;
                left = barAreaLeft;
            }
            return new RectangleF((float)left, (float)ptTop, (float)width, (float)height);
        }

        private LineShape CreateWorkLine(PointF from, PointF to)
        {
            // Work lines are 2.25 pt wide in the activity border colour.
            LineShape lineShape = new LineShape(helper, from, to, 2.25f, false, ActivityBarBorderColor);
            lineShape.SetPlacementToMove();
            return lineShape;
        }

        private LineShape CreateHolidayLine(PointF from, PointF to, bool useHolidayColor)
        {
            // Holiday lines are 0.25 pt wide; the centre-line walk passes false so that they keep
            // the activity border colour.
            LineShape lineShape = new LineShape(helper, from, to, 0.25f, true, useHolidayColor ? HolidayBarBorderColor : ActivityBarBorderColor);  // 最薄だと下書きの線の二重引きを見ているみたいですっきりしない 
            lineShape.SetPlacementToMove();
            return lineShape;
        }
        #endregion
        #endregion

        #region Options for bar style
        /// <summary>
        /// Colours are read from settings once per BarCreator, so settings changes apply only to
        /// later instances.
        /// </summary>
        private readonly Color ActivityBarBorderColor = Settings.Default.ActivityBarBorderColor;
        private readonly Color ActivityBarInsideColor = Settings.Default.ActivityBarInsideColor;
        private readonly Color CompleteBarBorderColor = Settings.Default.CompleteBarBorderColor;
        private readonly Color CompleteBarInsideColor = Settings.Default.CompleteBarInsideColor;
        private readonly Color HolidayBarBorderColor = Settings.Default.HolidayBarBorderColor;
        private readonly Color CompleteMilestoneInsideColor = Settings.Default.CompleteMilestoneInsideColor;
        #endregion
    }
}
