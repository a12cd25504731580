/*
 * Builds an Excel bar chart of a network schedule from a loaded KZDocument. CreateBarchart first
 * confirms that the plan tree yields at least one node in the requested period. It then creates an
 * ExcelHelper and an INTERNAL_CONDITION that fixes the sheet geometry. That shared condition goes
 * in turn to the background, bar/text and group-name stages, followed by page setup and a final
 * row/column adjustment. An optional progress bar is stepped after each stage. On any exception
 * the helper gets ExceptionRelease and the exception is rethrown; in every case Release, a forced
 * garbage collection and a progress-bar reset follow.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Kouteizu;
using Kouteizu.DataType;
using AppExcelBarchart;
using KZCalendar;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using ZalriTra.KzTools;


namespace ZalriTra.AppExcelBarchart
{
    /// <summary>
    /// ネットワーク工程表の情報をExcelに描画するクラス
    /// </summary>
    public class CExcelBarchart
    {
        /// <summary>
        /// ネットワーク工程表の情報をExcelに描画します。
        /// </summary>
        /// <param name="doc">工程表が読込まれたKZDocument</param>
        /// <param name="progressBar">進捗状況を知らせるコントロール。Nullの場合は無視される。</param>
        public void CreateBarchart(Kouteizu.Network.KZDocument doc, UserCondition userCond, ProgressBar progressBar, Settings settings)
        {
            // Declared outside the try so catch and finally can reach it; it stays null when
            // CheckUserCondition throws, and then neither release call is made.
            ExcelHelper helper = null;
            try
            {
                // 指定期間内にバーが１つもないときは、Excelを起動しない
                CheckUserCondition(userCond, doc);

                //プログレスバー初期設定
                SettingProgressBar(progressBar, 1, 7, 1, 1);

                // The helper is created only after the period check has passed.
                helper = new ExcelHelper();
                // Seven PerformStep calls follow a start value of 1 with Maximum 7; WinForms stops
                // Value at Maximum, so the bar is already full after the sixth step.
                CountUpProgressBar(progressBar);

                helper.SetStatus(pFalseOrTrue: false, pbDisplayOnly: false);

                // Besides computing coordinates, the constructor sets column widths and row
                // heights on the sheet through the helper. It throws if the total column count
                // exceeds what the helper reports Excel can hold.
                INTERNAL_CONDITION iCond = new INTERNAL_CONDITION(doc, helper, userCond);
                CountUpProgressBar(progressBar);
                CreateBackground(helper, iCond);
                CountUpProgressBar(progressBar);
                // Milestone and plan rows are drawn before the group-name area, and every stage
                // receives the same iCond instance.
                CreateBarsAndTexts(doc, helper, iCond, settings);
                CountUpProgressBar(progressBar);
                CreateGroupNameArea(doc, helper, iCond, settings);
                CountUpProgressBar(progressBar);
                // Failures from Excel's page setup are caught inside PageSetup and shown as a
                // message, so they do not abort the remaining steps.
                PageSetup(helper);
                CountUpProgressBar(progressBar);
                // Reads the text maximums held in iCond, which the constructor sets to 0; it
                // therefore runs after the drawing stages that receive that instance.
                ApplyFinalAdjustment(helper, iCond);
                CountUpProgressBar(progressBar);

                helper.SetStatus(pFalseOrTrue: true, pbDisplayOnly: true);
            }
            catch
            {
                // ExceptionRelease runs only on failure; the bare throw keeps the original stack,
                // and the finally block still calls Release afterwards.
                if (helper != null)
                {
                    helper.ExceptionRelease();
                }
                throw;
            }
            finally
            {
                if (helper != null)
                {
                    helper.Release();
                }
                // Forces a collection after the helper is released, whether or not an exception
                // occurred.
                GC.Collect();

                //プログレスバー初期化
                InitProgressBar(progressBar);
            }
        }
        /// <summary>
        /// 指定期間内にバーが１つもないときは、Excelを起動しないためのチェックを行います。
        /// </summary>
        private static void CheckUserCondition(UserCondition userCond, Kouteizu.Network.KZDocument doc)
        {
            //ユーザ指定期間
            DateTime dateFrom = userCond.dateFrom;
            // Unlike INTERNAL_CONDITION, dateFrom keeps its time of day here; the range ends
            // howManyDays later.
            DateTime dateTo = dateFrom.AddDays(userCond.howManyDays);

            TreeNodeIterator iterator = new TreeNodeIterator(doc, TREEID.Plan, dateFrom, dateTo);
            // First returns null when the plan tree has no node in the range. The exception then
            // reaches the caller with helper still null, and only the progress-bar reset runs.
            if (iterator.First() == null)
            {
                throw new ApplicationException("工程表の指定された期間内に描画可能なバーが存在しません");
            }
        }

        /// <summary>
        /// プログレスバーを初期化します。
        /// </summary>
        private static void SettingProgressBar(ProgressBar progressBar, int min, int max, int step, int value)
        {
            if (progressBar != null)
            {
                progressBar.Minimum = min;
                progressBar.Maximum = max;
                progressBar.Step = step;
                progressBar.Value = value;
            }
        }

        /// <summary>
        /// プログレスバーを初期化します。
        /// </summary>
        private static void InitProgressBar(ProgressBar progressBar)
        {
            // Maximum and Step are left as they were; Minimum is set before Value so that 0 is
            // within range.
            if (progressBar != null)
            {
                progressBar.Minimum = 0;
                progressBar.Value = 0;
            }
        }

        /// <summary>
        /// プログレスバーをカウントアップします。
        /// </summary>
        private static void CountUpProgressBar(ProgressBar progressBar)
        {
            if (progressBar != null)
            {
                progressBar.PerformStep();
            }
        }
        /// <summary>
        /// 用紙向きと用紙サイズを変更します。
        /// </summary>
        private static void PageSetup(ExcelHelper helper)
        {
            try
            {
                helper.PageSetup(XlPageOrientation.xlLandscape, XlPaperSize.xlPaperA3, false, 1, 1);
            }
            catch (COMException ce)
            {
                MessageBox.Show("Excelの呼び出し中にエラーが発生しました。\r\n" + ce.Message + "\r\nプリンタの設定を確認してください。", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 横方向の行番号(1以上)を横方向の文字列に変換します。
        /// </summary>
        /// <param name="n">行番号(1以上)</param>
        internal static string IndexToColumnString(int n)
        {
            string st = "";
            // Bijective base 26 with no zero digit: decrementing before each digit maps 1..26 to
            // A..Z. For n=28, 27%26=1 gives B and n becomes 1; then 0 gives A, so the result is
            // "AB". For n=26 the result is "Z", and n<=0 returns an empty string.
            for (; n >0 ; n/= 26)
            {
                n--;
                st = ((char)('A' + n % 26)) + st;
            }
            return st;
        }

        /// <summary>
        /// 工程表の背景とカレンダーを作って、Excelの背景に描画します。切り取り用の枠を描画することもできます。
        /// </summary>
        internal static void CreateBackground(ExcelHelper helper, INTERNAL_CONDITION icond)
        {
            FrameCreator fc = new FrameCreator(helper, icond);
            fc.CreateBackground();
        }

        /// <summary>
        /// バーチャート情報の各レコードをEXCELの行として表現したものを作成して、指定されたバーチャートの描画範囲 に画像 として描画します。
        /// </summary>
        /// <param name="doc">工程表が読込まれたKZDocument</param>
        /// <param name="helper">Excelに情報を送信するためのヘルパー</param>
        protected static void CreateBarsAndTexts(KZDocument doc, ExcelHelper helper, INTERNAL_CONDITION icond, Settings settings)
        {
            BarCreator barCreator = new BarCreator(helper, icond, settings);
            // Both trees are drawn with the same BarCreator, milestone rows first.
            barCreator.CreateBarObject(doc, TREEID.MILeSTONE);                       // マイルストーンの行の作成
            barCreator.CreateBarObject(doc, TREEID.Plan);                            // 工程の行の作成
        }

        /// <summary>
        /// グループ名領域を作成して、指定されたバーチャートの描画範囲に画像として描画します。
        /// </summary>
        /// <param name="doc">工程表が読込まれたKZDocument</param>
        /// <param name="helper">Excelに情報を送信するためのヘルパー</param>
        protected static void CreateGroupNameArea(KZDocument doc, ExcelHelper helper, INTERNAL_CONDITION icond, Settings settings)
        {
            GroupNameAreaCreator groupNameAreaCreator = new GroupNameAreaCreator(helper, icond, settings);
            groupNameAreaCreator.CreateGroupNameArea(doc);
        }

        /// <summary>
        /// 画像を描画した後のExcelシートの微調整を行います。
        /// </summary>
        /// <param name="helper">Excelに情報を送信するためのヘルパー</param>
        protected static void ApplyFinalAdjustment(ExcelHelper helper, INTERNAL_CONDITION icond)
        {
            LastSettingMilestoneArea(helper, icond);
            LastSettingGroupArea(helper, icond);
        }

        /// <summary>
        /// バーチャート中のマイルストーン領域の行の高さを変更することで、オブジェクトのぶつかりを防ぎます。
        /// </summary>
        private static void LastSettingMilestoneArea(ExcelHelper helper, INTERNAL_CONDITION icond)
        {
            // Acts only when the lowest milestone text extends below the bottom of the milestone
            // area.
            if (icond._MilestoneArea_BottomRight.Y < icond._ptMilestoneArea_TextBottomMax)
            {
                // 1-based row number of the last milestone row, for example 4 calendar rows plus 3
                // milestone rows gives row 7.
                int row = icond._CalendarArea_ExcelRowCount + icond._MilestoneArea_ExcelRowCount;
                double ptTopOfRowMax = icond.MilestoneRowToPt(icond._MilestoneArea_ExcelRowCount - 1);
                // Height is the text bottom plus 10 pixels (7.5 pt) minus the top of that row. For
                // example, text bottom 130 and row top 110 give 27.5 pt. The clamp keeps it within
                // 0..409, Excel's row-height limit.
                double height = icond._ptMilestoneArea_TextBottomMax + icond.PointsPerPixel * 10 - ptTopOfRowMax;
                if (height > 409)
                {
                    height = 409;
                }
                else if(height < 0)
                {
                    height = 0;
                }
                helper.SetRowHeight(row + ":" + row, height);
            }
        }

        /// <summary>
        /// バーチャート中のグループ名領域の列の幅を変更することで、オブジェクトのぶつかりを防ぎます。
        /// </summary>
        private static void LastSettingGroupArea(ExcelHelper helper, INTERNAL_CONDITION icond)
        {
            // The group area starts at column 1 with Width equal to its column count N, so Right
            // is N+1 and col is N-1. That is the column CalcGroupNameAreaWidth set to width 0. For
            // N=5 this is column D.
            int col = icond._GroupNameArea_ExcelCell.Right - 2;
            string columnString = IndexToColumnString(col);
            // Width of columns A through col. Because col itself starts at 0 width, this is the x
            // position of its left edge.
            double leftPt = helper.GetWidth("A:" + columnString);
            double rightPt = icond._ptGroupNameArea_TextRightMax - leftPt;
            // Overflow of the group-name text past that edge, plus 7.5 pt of margin, becomes the
            // new width of col; nothing changes when it is not positive.
            double width = rightPt + icond.PointsPerPixel * 10;
            if ((width > 0))
            {
                helper.SetColumnWidth(columnString + ":" + columnString, icond.PtToColumnWidth(width));
            }
        }

    }
}
