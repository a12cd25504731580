/*
 * Draws the chart shapes for the bars of the listed tree nodes within a date window, one chart row
 * per node. CreateBarObject walks the nodes with TreeNodeIterator and skips bars outside the
 * window. DrawBar works out each remaining bar's vertical positions and x points, then hands it to
 * one of four layout builders, chosen by the bar's symbols and the condition's Barlayout. The
 * builders collect shapes in a per-bar list: multi-segment pieces are grouped first by MakeGroup,
 * and the whole list is grouped at the end by MakeSuperGroup. Positions come from the shared
 * INTERNAL_CONDITION, which the text helpers also update with the lowest milestone text bottom.
 */
using AppExcelBarchart;
using Kouteizu.Network;

namespace ZalriTra.AppExcelBarchart
{
    /// <summary>
    /// アローを作成するクラス
    /// </summary>
    internal class BarCreator
    {
        readonly ExcelHelper helper;
        readonly INTERNAL_CONDITION icond;
        readonly Settings settings;
        /// <summary>
        /// Used in place of a bar's own calendar for group bars and, in AddRectangleBar, for the
        /// filled progress part when the progress bar is not calendar sensitive.
        /// </summary>
        readonly KZCalendar.COneCalendar continuousCalendar;  //通年稼働日用のカレンダ。
        internal BarCreator(ExcelHelper helper, INTERNAL_CONDITION icond, Settings settings)
        {
            this.helper = helper;
            this.icond = icond;
            this.settings = settings;
            continuousCalendar = new KZCalendar.COneCalendar();
            continuousCalendar.Creation_Complete();
        }

        /// <summary>
        /// バーエリアを作成します。
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="treeID"></param>
        internal void CreateBarObject(KZDocument doc, TREEID treeID)
        {
            System.DateTime dateFrom = icond.DateFrom;
            System.DateTime dateTo = icond.DateTo;
            var iterator = new TreeNodeIterator(doc, treeID, dateFrom, dateTo);
            int nRowIndex = 0;
            // The row index advances once per returned node in the for header, so each node keeps
            // its own row and the first node is row 0.
            for (var node = iterator.First(); node != null; node = iterator.Next(), nRowIndex++)
            {            //バーを作成
                foreach (var abstractBar in node.AbstractBars)
                {
                    var barA = abstractBar.GetActivityBar();
                    // This is the inverse of TreeNodeIterator.Visible. A bar is skipped when its
                    // index-0 finish is at or before dateFrom or its start is at or after dateTo,
                    // so a bar ending exactly on dateFrom is not drawn.
                    if (barA.S_EF[0] <= dateFrom)
                        continue;
                    if (dateTo <= barA.S_ES[0])
                        continue;
                    DrawBar(barA, nRowIndex);
                }
            }
        }
        
        //1バーを作成する
        private void DrawBar(ActivityBar barA, int nRowIndex)
        {
            double ptDesBox_Top, ptLine_CenterY;
            // Vertical positions come first, since every layout builder needs both the label top
            // and the bar's centre line.
            SettingVerticalPosition(barA, nRowIndex, out ptDesBox_Top, out ptLine_CenterY);

            //文字列を印刷する領域
            double ptES = icond.DateTimeToPt(barA.S_ES[0]);
            double ptEF = icond.DateTimeToPt(barA.S_EF[0]);
            double ptAreaLeft = icond._BarchartArea_TopLeft.X;
            double ptAreaRight = icond._BarchartArea_BottomRight.X;

            DrawBarObject(barA, ptES, ptEF, ptAreaLeft, ptAreaRight, ptDesBox_Top, ptLine_CenterY);
        }

        //垂直方向の位置設定
        private void SettingVerticalPosition(ActivityBar barA, int nRowIndex, out double ptDesBox_Top, out double ptLine_CenterY)
        {
            if (barA.IsMilestone())
            { //マイルストーンの場合

                // A milestone's label starts one pixel below the top of the next milestone row,
                // while its symbol line sits at the middle of its own row, so the label hangs
                // below the symbol.
                ptDesBox_Top = icond.MilestoneRowToPt(nRowIndex + 1) + icond.PointsPerPixel;
                ptLine_CenterY = icond.MilestoneRowToPt(nRowIndex) + icond._MilestoneArea_ptPerExcelRow / 2;
                return;
            }
            //棒の場合
            ptDesBox_Top = icond.BarchartRowToPt(nRowIndex) + icond.PointsPerPixel * 2;
            // With two bars per row, the centre line is one Excel row below the row top. With one
            // bar it drops a further two pixels plus half a bar height; e.g. row height 15, bar
            // height 8 and 0.75 points per pixel give 15 + 1.5 + 4 = 20.5 points below the row
            // top.
            if (icond.Barlayout == BarLayout.InitialPlanAndProgressWithLatestPlan)
            {
                //バーが2本
                ptLine_CenterY = icond.BarchartRowToPt(nRowIndex) + icond._BarchartArea_ptPerExcelRow; //2段目の行名の下
            }
            else
            {
                //バーが1本
                ptLine_CenterY = icond.BarchartRowToPt(nRowIndex) + icond._BarchartArea_ptPerExcelRow + icond.PointsPerPixel * 2 + icond._BarchartArea_ptBarHeight / 2;//1段目の行名の下
            }
        }

        private void DrawBarObject(ActivityBar barA, double ptES, double ptEF, double ptAreaLeft, double ptAreaRight, double ptDesBox_Top, double ptLine_CenterY)
        {
            var arrayGroup = new System.Collections.Generic.List<ShapeObject>();
            // The milestone-type layout takes priority over Barlayout, and any Barlayout other
            // than InitialPlan or LatestPlanAndProgress falls to CreateBarType3.
            if (IsMilestoneTypeLayout(barA))
            {  
                //マイルストーンレイアウト
                this.CreateMilestoneType(barA, ptES, ptEF, ptDesBox_Top, ptLine_CenterY, arrayGroup);

            }
            else if (icond.Barlayout == BarLayout.InitialPlan)
            { 
                //初期計画のみ
                this.CreateBarType1(barA, ptES, ptEF, ptAreaLeft, ptAreaRight, ptDesBox_Top, ptLine_CenterY, arrayGroup);

            }
            else if (icond.Barlayout == BarLayout.LatestPlanAndProgress)
            { 
                //最新計画＋実績
                this.CreateBarType2(barA, ptES, ptEF, ptAreaLeft, ptAreaRight, ptDesBox_Top, ptLine_CenterY, arrayGroup);

            }
            else
            {    
                //初期計画＋実績＋最新計画
                this.CreateBarType3(barA, ptES, ptEF, ptAreaLeft, ptAreaRight, ptDesBox_Top, ptLine_CenterY, arrayGroup);

            }
            //これまでに作成したオブジェクトをグループ化して柔軟性を持たせる
            MakeSuperGroup(arrayGroup);
        }

        //マイルストーンレイアウトの作成
        private void CreateMilestoneType(ActivityBar barA, double ptES, double ptEF, double ptDesBox_Top, double ptLine_CenterY, System.Collections.Generic.ICollection<ShapeObject> array)
        {
            //マイルストーン
            double pt_barLeftLimit = (ptES + ptEF - icond._BarchartArea_ptBarHeight) / 2;  //左端の水平位置
            // The symbol is a square one bar height wide, centred on the midpoint of ES and EF;
            // e.g. ES 200, EF 220 and height 8 give 206 to 214. The label is vertical only when
            // the bar itself is a milestone, and AddLRSymbol drops the square unless it lies fully
            // inside the area.
            double pt_barRightLimit = pt_barLeftLimit + icond._BarchartArea_ptBarHeight;  //右端の水平位置

            //マイルストーンエリア左端以前なら処理を打ち切る。
            if (pt_barRightLimit <= icond._BarchartArea_TopLeft.X)
                return;

            //ガントチャートエリア右端以後なら処理を打ち切る。
            if (pt_barLeftLimit >= icond._BarchartArea_BottomRight.X)
                return;

            //記号の中心に文字列を表示する
            if (barA.IsMilestone())//作業がマイルストーンだと判定される場合
            {
                //文字列を印刷する(作業名)
                AddVerticalText(barA, (ptES + ptEF) / 2, ptDesBox_Top, barA.S_DES);

            }
            else
            {
                //文字列を印刷する(作業名)
                AddHorizontalText(barA, (ptES + ptEF) / 2, ptDesBox_Top, barA.S_DES);

            }
            //記号

            //左右のどちらか一つしかシンボルがないとき
            AddLRSymbol(array, barA, (ptES + ptEF - icond._BarchartArea_ptBarHeight) / 2, ptLine_CenterY - icond._BarchartArea_ptBarHeight / 2,
            icond._BarchartArea_ptBarHeight, icond._BarchartArea_ptBarHeight);

        }

        /// <summary>
        /// The label is centred over the visible part of ES..EF; e.g. area 100..500 with ES 50 and
        /// EF 200 centres it at 150. Next comes the calendar-split centre line, then a square at
        /// each end. AddLRSymbol drops an end square that is not fully inside the area, so a bar
        /// cut by an edge shows only its inside end.
        /// </summary>
        private void CreateBarType1(ActivityBar barA, double ptES, double ptEF, double ptAreaLeft, double ptAreaRight, double ptDesBox_Top, double ptLine_CenterY, System.Collections.Generic.ICollection<ShapeObject> array)
        {
            //初期計画表示    
            //文字列を印刷する(開始・終了のどちらか見えているほうに)
            AddHorizontalText(barA, (System.Math.Max(ptAreaLeft, ptES) + System.Math.Min(ptEF, ptAreaRight)) / 2, ptDesBox_Top, barA.S_DES);

            //センターシンボル
            AddCenterSymbol(array, barA, ptES, ptEF, ptLine_CenterY);

            //左右のどちらか一つしかシンボルがないとき
            AddLRSymbol(array, barA, ptES - icond._BarchartArea_ptBarHeight / 2, ptLine_CenterY - icond._BarchartArea_ptBarHeight / 2, icond._BarchartArea_ptBarHeight, icond._BarchartArea_ptBarHeight);

            AddLRSymbol(array, barA, ptEF - icond._BarchartArea_ptBarHeight / 2, ptLine_CenterY - icond._BarchartArea_ptBarHeight / 2, icond._BarchartArea_ptBarHeight, icond._BarchartArea_ptBarHeight);
        }

        /// <summary>
        /// The bar is split at the pivot from FindSplitPoint. ES to pivot is drawn with the
        /// complete-bar colours and pivot to EF with the activity colours, both on the centre line
        /// with holiday gaps shown. A part of zero width is left out; e.g. with no progress date
        /// and calendar sensitivity off, 0% draws only the open part and 100% only the filled one.
        /// </summary>
        private void CreateBarType2(ActivityBar barA, double ptES, double ptEF, double ptAreaLeft, double ptAreaRight, double ptDesBox_Top, double ptLine_CenterY, System.Collections.Generic.ICollection<ShapeObject> array)
        {
            //文字列を印刷する(開始・終了のどちらか見えているほうに)
            AddHorizontalText(barA, (System.Math.Max(ptAreaLeft, ptES) + System.Math.Min(ptEF, ptAreaRight)) / 2, ptDesBox_Top, barA.S_DES);

            System.DateTime dtPivot = FindSplitPoint(barA, icond);
            double ptPivot = icond.DateTimeToPt(dtPivot);

            //橋杭の印刷
            double y_1 = ptLine_CenterY - icond._BarchartArea_ptBarHeight / 2;
            double y_2 = ptLine_CenterY + icond._BarchartArea_ptBarHeight / 2;
            if (ptPivot != ptES)
                AddRectangleBar(array, barA, ptES, y_1, ptPivot, y_2, true, false);
            if (ptPivot != ptEF)
                AddRectangleBar(array, barA, ptPivot, y_1, ptEF, y_2, false, false);
        }

        /// <summary>
        /// The latest plan (index 1) is drawn as an open bar on the centre line. Below it, the
        /// initial plan (index 0) is drawn as a filled bar only from ES to the pivot, without
        /// holiday lines. The label still uses the index-0 dates.
        /// </summary>
        private void CreateBarType3(ActivityBar barA, double ptES, double ptEF, double ptAreaLeft, double ptAreaRight, double ptDesBox_Top, double ptLine_CenterY, System.Collections.Generic.ICollection<ShapeObject> array)
        {
            //文字列を印刷する(開始・終了のどちらか見えているほうに)
            AddHorizontalText(barA, (System.Math.Max(ptAreaLeft, ptES) + System.Math.Min(ptEF, ptAreaRight)) / 2, ptDesBox_Top, barA.S_DES);

            //最新計画を表示
            if (barA.S_ES[1].Ticks > 0 && barA.S_EF[1].Ticks > 0)
            {
                // The latest plan is drawn only when both its dates are set; a default DateTime
                // has zero ticks and fails the test above.
                double x1 = icond.DateTimeToPt(barA.S_ES[1]);
                double x2 = icond.DateTimeToPt(barA.S_EF[1]);
                double y1 = ptLine_CenterY - icond._BarchartArea_ptBarHeight / 2;
                double y2 = ptLine_CenterY + icond._BarchartArea_ptBarHeight / 2;

                AddRectangleBar(array, barA, x1, y1, x2, y2, false, false);
            }

            //初期計画と実績吹き出しを印刷
            //開始予定日と分岐点
            var dtPivot = FindSplitPoint(barA, icond);
            var ptPivot = icond.DateTimeToPt(dtPivot);
            if (ptPivot != ptES)
            {
                // The lower bar starts half a bar height below the centre line plus a two-pixel
                // gap; nothing is drawn when the pivot maps to ES, e.g. 0% with no progress date.
                double y1 = ptLine_CenterY + icond._BarchartArea_ptBarHeight / 2 + icond.PointsPerPixel * 2;
                double y2 = y1 + icond._BarchartArea_ptBarHeight;
                AddRectangleBar(array, barA, ptES, y1, ptPivot, y2, true, true);
            }
        }

        /// <summary>
        /// Folds the segments of one drawn piece into one entry of the bar's list. Two or more
        /// segments are grouped by their names and the group is added; one is added as is. An empty
        /// list, as when every segment was a skipped holiday, adds nothing.
        /// </summary>
        private void MakeGroup(System.Collections.Generic.ICollection<ShapeObject> array, System.Collections.Generic.IList<ShapeObject> localArray)
        {
            if (localArray.Count > 1)
            {
                //図形オブジェクトを名前で列挙し、
                object[] arrayNameOfLocal = new object[localArray.Count];
                int k;
                for (k = 0; k < arrayNameOfLocal.Length; k++)
                {
                    arrayNameOfLocal[k] = localArray[k].GetName();
                }

                //グループ化し、
                ShapeObject shape = helper.GroupShapes(arrayNameOfLocal);

                //位置決めをして、
                shape.SetPlacement();

                //local配列に記録する
                array.Add(shape);
            }
            else if (localArray.Count == 1)
            {
                //1個の時はグループ化できないので個別に記録する
                array.Add(localArray[0]);
            }
        }

        /// <summary>
        /// Groups all shapes of one bar into one group when there are at least two; with one or
        /// none, nothing is grouped. The first shape is passed true to SelectObject and the rest
        /// false, and the resulting group is positioned but not kept.
        /// </summary>
        private void MakeSuperGroup(System.Collections.Generic.ICollection<ShapeObject> array)
        {
            //これまでに作った図形オブジェクトを1つにグループ化して未来に備える
            if (array.Count > 1)
            {
                //全体グループ化する
                object[] arrayName = new object[array.Count];
                bool flag = true;
                int k = 0;
                foreach (ShapeObject shape in array)
                {
                    shape.SelectObject(flag);
                    flag = false;
                    arrayName[k++] = shape.GetName();
                }
                {
                    ShapeObject shape = helper.GroupShapes(arrayName);
                    shape.SetPlacement();
                }
            }
        }

        //左右の記号
        private void AddLRSymbol(System.Collections.Generic.ICollection<ShapeObject> array, ActivityBar barA, double ptLeft, double ptTop, double ptWidth, double ptHeight)
        {
            double ptRight = ptLeft + ptWidth;

            if (ptRight <= icond._BarchartArea_TopLeft.X)
                return;  //左端よりも外側の場合はやめる
            if (ptLeft >= icond._BarchartArea_BottomRight.X)
                return; //右端よりも外側の場合はやめる

            // These two checks also reject partial overlaps, so a symbol must lie wholly inside
            // the area, unlike bars, which are clipped.
            if (ptLeft < icond._BarchartArea_TopLeft.X)
                return;

            if (ptRight > icond._BarchartArea_BottomRight.X)
                return;
            
            // The square gets activity-bar colours and is made visible before any
            // completed-milestone styling.
            var shape = new ShapeObject(helper, 9, System.Convert.ToDouble(ptLeft), System.Convert.ToDouble(ptTop),
            System.Convert.ToDouble(ptWidth), System.Convert.ToDouble(ptHeight));

            shape.SetPlacement();
            shape.ActivityBarRectangleSetting(settings.appSettings.ActivityBarBorderColor, settings.appSettings.ActivityBarInsideColor);
            shape.SetVisible(true); //表示する

            //100％か、進捗日から見て達成済みなら完了マイルストーンとして描画。
            if (IsMilestoneTypeLayout(barA) && icond.Barlayout != BarLayout.InitialPlan)
            {
                bool isCompleteMilestone = false;
                // A milestone is complete at S_PC of 100 or more; a null S_PC fails that
                // comparison. Otherwise, with a progress date set, it is complete when its
                // midpoint date is no later than one day (864e9 ticks) after the progress date.
                // E.g. progress the 10th 00:00 makes a milestone at the 11th 00:00 complete and
                // one at the 11th 00:01 not.
                if (barA.S_PC >= 100 && barA.S_PC.HasValue == true)
                {
                    isCompleteMilestone = true;
                }
                else if (icond.DateProgressed.Ticks > 0)
                {
                    //進捗日があるので、マイルストーンの日付と
                    //進捗日の翌日を比べて、マイルストーンのほうが前ならすでに達成とする。
                    //それ以外は未達成で。
                    var dtMileStone = new System.DateTime((barA.S_ES[0].Ticks + barA.S_EF[0].Ticks) / 2);
                    if (dtMileStone.Ticks <= icond.DateProgressed.Ticks + 24L * 3600 * 1000 * 10000L)
                    {
                        isCompleteMilestone = true;
                    }
                }

                if (isCompleteMilestone == true)
                {
                    shape.CompleteMilestoneSetting(-1, 0, settings.appSettings.CompleteMilestoneInsideColor);
                }
            }

            // The square is added after styling so that the bar's final group includes it.
            array.Add(shape);
        }

        //センターの記号
        private void AddCenterSymbol(System.Collections.Generic.ICollection<ShapeObject> array, ActivityBar barA, double ptLeft, double ptRight, double ptY)
        {
            // The centre line is clipped to the chart area and then turned back into dates, so
            // segment borders come from the calendar and not from the point grid.
            ptLeft = System.Math.Max(icond._BarchartArea_TopLeft.X, ptLeft);  //エリアの外側を描かない
            ptRight = System.Math.Min(icond._BarchartArea_BottomRight.X, ptRight);
            if (ptLeft >= ptRight)
                return; //描く場所がない

            // Group bars use the continuous calendar; other bars take the calendar selected by
            // S_WPN, or 0 when S_WPN is null.
            KZCalendar.COneCalendar cal = barA.IsGroupBar() ? continuousCalendar : icond.Calendar.GetOneCalendar(barA.S_WPN ?? 0);

            var dateMin = icond.PtToDateTime(ptLeft);
            var dateMax = icond.PtToDateTime(ptRight);


            // The border search may run two days past the clipped end. A border found there still
            // ends the loop, because dateCurrent then passes dateMax, and its x is clamped to
            // ptRight.
            var dateMax2 = dateMax.AddDays(2);

            // The first segment's type comes from the clipped start date and each pass flips it.
            // This holds because FindNextBorderDateBy24 returns the first day whose state differs
            // from the flag passed in.
            bool bWorkday = cal.IsWorkday(dateMin.Ticks);
            var dateCurrent = dateMin;

            System.Collections.Generic.List<ShapeObject> localArray = new System.Collections.Generic.List<ShapeObject>();

            // The loop runs at least once, so a non-empty span always yields a segment. Each pass
            // moves dateCurrent strictly forward, so the loop ends.
            do
            {
                // work 1, holiday 0 fill this area.
                var nextdate = FindNextBorderDateBy24(dateCurrent, bWorkday, dateMax2, cal);

                //後の時刻が無ければ最大値を入れる。
                if (nextdate.Ticks == 0)
                {
                    // With no border in the search range, the last segment runs to dateMax, which
                    // also ends the loop.
                    nextdate = dateMax;
                }

                double ptx1 = icond.DateTimeToPt(dateCurrent);
                double ptx2 = System.Math.Min(ptRight, icond.DateTimeToPt(nextdate));

                var shape = new ShapeObject(helper, (float)ptx1, (float)ptY,
                                            (float)ptx2, (float)ptY);
                shape.SetPlacement();
                // Work segments get weight 2.25; holiday segments get weight 0.25, dash style 4
                // and the holiday colour. ActivityBarLineSetting is then applied to both kinds.
                if (bWorkday)
                {
                    shape.SetWeight(2.25);
                    shape.SetStyle(1);
                }
                else
                {
                    shape.SetWeight(0.25);
                    shape.SetStyle(1);
                    shape.SetDashStyle(4);
                    shape.HolidayBarSetting(settings.appSettings.HolidayBarBorderColor);
                }

                shape.ActivityBarLineSetting(settings.appSettings.ActivityBarBorderColor, settings.appSettings.ActivityBarInsideColor);

                localArray.Add(shape);

                dateCurrent = nextdate;
                bWorkday = !bWorkday;

            } while (dateCurrent < dateMax);

            //nameを漏らさない為に
            MakeGroup(array, localArray);
        }

        //橋杭の印刷
        private void AddRectangleBar(System.Collections.Generic.ICollection<ShapeObject> array, ActivityBar barA, double ptLeft, double ptTop, double ptRight, double ptBottom, bool bFillInBlack, bool bSkipHolidays)
        {
            // Holiday gaps are drawn as a line at this vertical middle instead of a rectangle.
            double ptmid_vertical = (ptTop + ptBottom) / 2;
            ptLeft = System.Math.Max(icond._BarchartArea_TopLeft.X, ptLeft);
            ptRight = System.Math.Min(icond._BarchartArea_BottomRight.X, ptRight);
            if (ptLeft >= ptRight)
                return;

            // The continuous calendar is used for group bars, and for the filled progress part
            // when the progress bar is not calendar sensitive; otherwise the bar's own calendar
            // decides where segments split.
            KZCalendar.COneCalendar cal =
                (bFillInBlack && (!icond.ProgressBarIsCalendarSensitive)) || barA.IsGroupBar() ? continuousCalendar : icond.Calendar.GetOneCalendar(barA.S_WPN ?? 0);

            var dateMin = icond.PtToDateTime(ptLeft);
            var dateMax = icond.PtToDateTime(ptRight);


            // The two-day search limit and segment loop work as in AddCenterSymbol.
            var dateMax2 = dateMax.AddDays(2);

            bool bWorkday = cal.IsWorkday(dateMin.Ticks);
            var dateCurrent = dateMin;

            System.Collections.Generic.List<ShapeObject> localArray = new System.Collections.Generic.List<ShapeObject>();

            do
            {
                // work 1, holiday 0 fill this area.
                var nextdate = FindNextBorderDateBy24(dateCurrent, bWorkday, dateMax2, cal);

                //後の時刻が無ければ最大値を入れる。
                if (nextdate.Ticks == 0)
                {
                    nextdate = dateMax;
                }

                double ptx1 = icond.DateTimeToPt(dateCurrent);
                // ptx2 is clamped to ptRight so the last segment never runs past the clipped end;
                // a work rectangle is ptx2 - ptx1 wide.
                double ptx2 = System.Math.Min(ptRight, icond.DateTimeToPt(nextdate));

                //稼動と非稼働に分ける。
                if (bWorkday != false)
                {
                    //稼動
                    var shape = new ShapeObject(helper, 1, (float)ptx1, (float)ptTop, (float)(ptx2 - ptx1), (float)(ptBottom - ptTop));
                    shape.SetPlacement();
                    // bFillInBlack picks the complete-bar colours for the progress part; other
                    // work segments use the activity colours.
                    if (bFillInBlack)
                    {   //黒で塗る
                        shape.CompleteBarRectangleSetting(settings.appSettings.CompleteBarBorderColor, settings.appSettings.CompleteBarInsideColor);
                    } else
                    {
                        shape.ActivityBarRectangleSetting(settings.appSettings.ActivityBarBorderColor, settings.appSettings.ActivityBarInsideColor);
                    }
                    localArray.Add(shape);
                }
                else
                {
                    //休日バーはskipすることがあり、そのときは作らない。
                    if (!bSkipHolidays)
                    {
                        //非稼働
                        var shape = new ShapeObject(helper, (float)ptx1, (float)ptmid_vertical, (float)ptx2, (float)ptmid_vertical);
                        shape.SetPlacement();
                        shape.HolidayBarSetting(settings.appSettings.HolidayBarBorderColor);
                        localArray.Add(shape);
                    }
                }

                dateCurrent = nextdate;
                bWorkday = !bWorkday;

            } while (dateCurrent < dateMax);

            //nameを漏らさない為に
            MakeGroup(array, localArray);
        }


        /// <summary>
        /// dateCurrentの次は、日単位で刻むので、それ以前なら日単位で検索して、bFindType_FalseForWorkday_TrueForHolidayが同じものを探す
        /// </summary>
        /// <param name="dateCurrent"></param>
        /// <param name="bFindType_FalseForWorkday_TrueForHoliday"></param>
        /// <param name="dateMaximum"></param>
        /// <param name="cal"></param>
        /// <returns></returns>
        static System.DateTime FindNextBorderDateBy24(System.DateTime dateCurrent, bool bFindType_FalseForWorkday_TrueForHoliday, System.DateTime dateMaximum, KZCalendar.COneCalendar cal)
        {
            //稼働状態が切り替わる日を探す
            for (var date = new System.DateTime(dateCurrent.Ticks / 24L / 3600L / 1000L / 10000L * 1000L * 10000L * 24L * 3600L)
                .AddDays(1); date <= dateMaximum; date = date.AddDays(1))
            {
                // Scanning starts at midnight of the day after dateCurrent and runs through
                // dateMaximum inclusive, stopping at the first day whose IsWorkday result differs
                // from the flag. E.g. from the 3rd 15:00 as a workday, with the 4th a workday and
                // the 5th a holiday, it returns the 5th 00:00.
                if (cal.IsWorkday(date.Ticks) != bFindType_FalseForWorkday_TrueForHoliday)
                {
                    return date;
                }
            }
            // Zero ticks means no change up to dateMaximum; both callers replace it with their own
            // end date.
            return default(System.DateTime);
        }

        private void AddHorizontalText(ActivityBar barA, double ptCenter_X, double ptTop, System.String szText)
        {
            // The box starts as a 10 by 10 placeholder at the centre x. Its width is read back
            // only after the text, font size 10 and PublicTextBoxSetting are applied, and the box
            // is then centred on that x.
            var shape = new ShapeObject(helper, TextBoxOrientation.Horizontal, (System.Drawing.Font)settings.appSettings.FontName, (float)ptCenter_X, (float)ptTop, 10, 10);
            // サイズを仮設定する(10)
            shape.SetText(szText);
            shape.SetFontSize(10);

            shape.PublicTextBoxSetting(false, (System.Drawing.Font)settings.appSettings.FontName, icond.PointsPerPixel);

            double dLeft = ptCenter_X - (shape.GetWidth() / 2);
            // Right overflow pulls the box in to end five pixels inside the area; e.g. area
            // 100..500, 0.75 points per pixel, width 80 and centre 480 give left 416.25. The left
            // check runs afterwards, so for text wider than the area the five-pixel left margin
            // wins.
            if (dLeft + shape.GetWidth() > icond._BarchartArea_BottomRight.X)
            {    //右側はみ出し対策
                dLeft = icond._BarchartArea_BottomRight.X - icond.PointsPerPixel * 5 - shape.GetWidth();
            }

            if (dLeft < icond._BarchartArea_TopLeft.X)
            {   //左側はみ出し対策
                dLeft = icond._BarchartArea_TopLeft.X + icond.PointsPerPixel * 5;
            }

            shape.SetLeft(dLeft);

            // For milestones, the lowest label bottom is kept in the shared condition object as
            // the maximum over all milestone labels.
            if (barA.IsMilestone())
            {
                icond._ptMilestoneArea_TextBottomMax = System.Math.Max(icond._ptMilestoneArea_TextBottomMax, shape.GetBottom());
            }
        }

        private void AddVerticalText(ActivityBar barA, double ptCenter_X, double ptTop, System.String szText)
        {
            // The vertical label has its fill hidden and is measured after setup, like the
            // horizontal one.
            var shape = new ShapeObject(helper, TextBoxOrientation.VerticalFarEast, (System.Drawing.Font)settings.appSettings.FontName, (float)ptCenter_X, (float)ptTop, 10, 10);
            // サイズを仮設定する(小)
            shape.SetText(szText);

            shape.PublicTextBoxSetting(true, (System.Drawing.Font)settings.appSettings.FontName, icond.PointsPerPixel);
            shape.SetFillVisible(TextBoxVisibleStyle.Visible_OFF);

            // The height is capped at 407 before the horizontal position is worked out.
            if (shape.GetHeight() > 407)
            {   //高さを調整する
                shape.SetHeight(407);
            }

            double dLeft = ptCenter_X - (shape.GetWidth() / 2);
            // The clamping matches AddHorizontalText, but with a three-pixel margin on the right
            // and two pixels on the left.
            if (dLeft + shape.GetWidth() > icond._BarchartArea_BottomRight.X)
            {    //右側はみ出し対策
                dLeft = icond._BarchartArea_BottomRight.X - icond.PointsPerPixel * 3 - shape.GetWidth();
            }

            if (dLeft < icond._BarchartArea_TopLeft.X)
            {   //左側はみ出し対策
                dLeft = icond._BarchartArea_TopLeft.X + icond.PointsPerPixel * 2;
            }

            shape.SetLeft(dLeft);

            if (barA.IsMilestone())
            {
                icond._ptMilestoneArea_TextBottomMax = System.Math.Max(icond._ptMilestoneArea_TextBottomMax, shape.GetBottom());
            }
        }

        private static bool IsMilestoneTypeLayout(ActivityBar barA)
        {
            // Returns true only when S_CSYM[0] is not positive and S_LSYM[0] and S_RSYM[0] are
            // neither both positive nor both zero. E.g. left 2, right 0, centre 0 gives true; left
            // 2, right 3 gives false. Such a bar is drawn as one square whatever Barlayout says.
            if (barA.S_CSYM[0] > 0)
            {
                return false;
            }

            if (barA.S_LSYM[0] > 0 && barA.S_RSYM[0] > 0)
            {
                return false;
            }

            if (barA.S_LSYM[0] == 0 && barA.S_RSYM[0] == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 進捗率から分割点を求める。
        /// </summary>
        /// <param name="bar"></param>
        /// <returns></returns>
        internal static System.DateTime FindSplitPoint(ActivityBar bar, IInternalCondition icond)
        {
            // A null percentage counts as 0.
            int nPercent = bar.S_PC ?? 0;
            long dtBorder;

            // Group bars and non-calendar-sensitive settings use the elapsed-time split; e.g. ES
            // the 1st 00:00, EF the 11th 00:00 and 30% give the 4th 00:00.
            if (icond.ProgressBarIsCalendarSensitive == true && bar.IsGroupBar() == false)
            {
                //稼動日のみを考慮する。
                KZCalendar.COneCalendar cal = icond.Calendar.GetOneCalendar(bar.S_WPN ?? 0);

                // The working time between ES and EF is scaled by the percentage with integer
                // division and added back to ES through the calendar, so the pivot falls after
                // that share of working time.
                long lalTimeAllWork = cal.TimeMinusTime(bar.S_EF[0].Ticks, bar.S_ES[0].Ticks);
                long lalTimePartial = lalTimeAllWork * nPercent / 100;

                dtBorder = cal.TimePlusDuration(bar.S_ES[0].Ticks, lalTimePartial, false);
            }
            else
            {
                //経過時間だけを見る
                dtBorder = bar.S_ES[0].Ticks + (bar.S_EF[0] - bar.S_ES[0]).Ticks * nPercent / 100;
            }

            //進捗日による調整を行う
            //「進捗日＋１日」より前は無いものとする。
            {
                var dateProgress = icond.DateProgressed;
                if (dateProgress.Ticks > 0)
                {
                    // A set progress date moves the border to at least one day after it, but never
                    // past EF; e.g. progress the 6th 00:00 moves a border on the 4th to the 7th
                    // 00:00.
                    dtBorder = System.Math.Min(bar.S_EF[0].Ticks, System.Math.Max(dtBorder, icond.DateProgressed.Ticks + 24L * 3600 * 1000 * 10000L));
                }
            }

            // 0%, 100% and a border at EF return the exact ticks. Any other border is rounded to
            // the nearest midnight and then clamped back into ES..EF, since rounding can carry it
            // outside.
            if (nPercent == 0 || nPercent == 100 || dtBorder == bar.S_EF[0].Ticks)
                return new System.DateTime(dtBorder);


            var dateBorder = Round(new System.DateTime(dtBorder));

            if (dateBorder < bar.S_ES[0])
                dateBorder = bar.S_ES[0];
            if (dateBorder > bar.S_EF[0])
                dateBorder = bar.S_EF[0];
            return dateBorder;
        }

        static System.DateTime Round(System.DateTime dt)
        {
            // Adds half a day of ticks and truncates to whole days, so 11:59 rounds down to that
            // midnight and 12:00 rounds up to the next; 864000000000 is TimeSpan.TicksPerDay.
            return new System.DateTime((dt.Ticks + 432000000000L) / 864000000000L * 864000000000L);
        }
    }
}
