using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ZalriTra.Kamui.Valvalia
{
    public class FinishDateGraphDialog : Form
    {
        private const int ranges = 15;
        private List<DateTime> FinishDateTimes { get; }

        public FinishDateGraphDialog(List<DateTime> finishDateTimes)
        {
            InitializeComponent();
            FinishDateTimes = finishDateTimes;
        }

        public void Redraw()
        {
            var maxDateTime = FinishDateTimes.Max();
            var minDateTime = FinishDateTimes.Min();
            if (maxDateTime.Subtract(minDateTime).Days == 0)
            {
                minDateTime = new DateTime(minDateTime.Year, minDateTime.Month, minDateTime.Day, minDateTime.Hour, 0, 0);
            }
            else
            {
                minDateTime = minDateTime.Date;
            }
            int span = RoundUpSpan(maxDateTime.Subtract(minDateTime).TotalMinutes / ranges);
            if (span > 0)
            {
                double[] data = new double[ranges];
                foreach (var dateTime in FinishDateTimes)
                {
                    int index = Math.Min((int)(dateTime.Subtract(minDateTime).TotalMinutes / span), ranges - 1);
                    data[index]++;
                }
                chartFinishDates.Series["終了回数"].Points.Clear();
                for (int i = 0; i < ranges; i++)
                {
                    chartFinishDates.Series["終了回数"].Points.AddXY(i, data[i]);
                }
                string format = span < 24 * 60 ? "MM/dd HH" : "yyyy/MM/dd";
                var area = chartFinishDates.ChartAreas["FinishDates"];
                area.AxisX.CustomLabels.Clear();
                for (int i = 0; i <= ranges + 1; i++)
                {
                    var customLabel = new CustomLabel(i - 1, i, minDateTime.ToString(format), 0, LabelMarkStyle.SideMark);
                    area.AxisX.CustomLabels.Add(customLabel);
                    minDateTime = minDateTime.AddMinutes(span);
                }
                Refresh();
            }
            Show();
        }

        private int RoundUpSpan(double rawValue)
        {
            int[] spans = new int[] { 1, 2, 5, 10, 20, 30, 60, 2 * 60, 4 * 60, 6 * 60, 12 * 60, 24 * 60 };
            int span = spans.FirstOrDefault(i => i >= rawValue);
            if (span == 0)
            {
                span = (int)Math.Ceiling(rawValue / spans.Last()) * spans.Last();
            }
            return span;
        }

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FinishDateGraphDialog));
            chartFinishDates = new Chart();
            ((ISupportInitialize)(chartFinishDates)).BeginInit();
            SuspendLayout();
            // 
            // chartFinishDates
            // 
            chartFinishDates.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            chartArea1.Name = "FinishDates";
            chartFinishDates.ChartAreas.Add(chartArea1);
            legend1.DockedToChartArea = "FinishDates";
            legend1.Name = "Legend1";
            chartFinishDates.Legends.Add(legend1);
            chartFinishDates.Location = new System.Drawing.Point(12, 12);
            chartFinishDates.Name = "chartFinishDates";
            series1.ChartArea = "FinishDates";
            series1.Legend = "Legend1";
            series1.Name = "終了回数";
            chartFinishDates.Series.Add(series1);
            chartFinishDates.Size = new System.Drawing.Size(362, 304);
            chartFinishDates.TabIndex = 0;
            chartFinishDates.Text = "chart1";
            // 
            // FinishDateGraphDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(386, 328);
            Controls.Add(chartFinishDates);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FinishDateGraphDialog";
            Text = "終了日分布グラフ";
            ((ISupportInitialize)(chartFinishDates)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Chart chartFinishDates;
    }
}
