// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's throws NotImplementedException
// on Points.AddXY and ChartAreas.Add): a chart control with the members the parts call, drawing each
// enabled series as a line over common axes, with its legend. DateTime x values are kept as OLE
// Automation dates, as the framework's chart keeps them, and labelled as dates.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        internal bool XIsDate;

        public int AddXY(object xValue, params object[] yValue)
        {
            XIsDate |= xValue is DateTime;
            Add(new DataPoint { XValue = ToDouble(xValue), YValues = yValue.Select(ToDouble).ToArray() });
            return Count - 1;
        }

        private static double ToDouble(object value)
        {
            return value is DateTime ? ((DateTime)value).ToOADate() : Convert.ToDouble(value);
        }
    }

    public class Series
    {
        public Series() { }
        public Series(string name) { Name = name; }

        public string Name { get; set; }
        public SeriesChartType ChartType { get; set; }
        public int BorderWidth { get; set; } = 1;
        public bool Enabled { get; set; } = true;
        public Color Color { get; set; } = Color.Empty;
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class SeriesCollection : Collection<Series>
    {
        public Series this[string name] { get { return this.First(s => s.Name == name); } }
    }

    public class Chart : Control
    {
        private static readonly Color[] Palette = { Color.RoyalBlue, Color.OrangeRed, Color.ForestGreen, Color.DarkOrchid, Color.Goldenrod, Color.Teal, Color.Crimson, Color.SaddleBrown };

        public Chart()
        {
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public SeriesCollection Series { get; } = new SeriesCollection();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var shown = Series.Where(s => s.Enabled && s.Points.Count > 0).ToList();
            if (shown.Count == 0) return;
            var points = shown.SelectMany(s => s.Points).ToList();
            double x0 = points.Min(p => p.XValue), x1 = points.Max(p => p.XValue);
            double y0 = Math.Min(0, points.Min(p => p.YValues[0])), y1 = points.Max(p => p.YValues[0]);
            if (x1 <= x0) x1 = x0 + 1;
            if (y1 <= y0) y1 = y0 + 1;
            Graphics g = e.Graphics;
            int legend = Math.Min(Width / 3, 200);
            var plot = new Rectangle(50, 10, Math.Max(1, Width - legend - 70), Math.Max(1, Height - 40));
            Func<double, float> px = x => (float)(plot.Left + (x - x0) / (x1 - x0) * plot.Width);
            Func<double, float> py = y => (float)(plot.Bottom - (y - y0) / (y1 - y0) * plot.Height);
            g.DrawRectangle(Pens.Gray, plot);
            for (int i = 0; i <= 4; i++)
            {
                double y = y0 + (y1 - y0) * i / 4;
                g.DrawLine(Pens.Gainsboro, plot.Left, py(y), plot.Right, py(y));
                g.DrawString(y.ToString("0.##"), Font, Brushes.Black, 2, py(y) - 6);
            }
            bool dates = shown.Any(s => s.Points.XIsDate);
            Func<double, string> label = x => dates ? DateTime.FromOADate(x).ToString("yyyy/MM/dd") : x.ToString("0.##");
            g.DrawString(label(x0), Font, Brushes.Black, plot.Left, plot.Bottom + 4);
            SizeF last = g.MeasureString(label(x1), Font);
            g.DrawString(label(x1), Font, Brushes.Black, plot.Right - last.Width, plot.Bottom + 4);
            for (int i = 0; i < shown.Count; i++)
            {
                Series s = shown[i];
                Color color = s.Color.IsEmpty ? Palette[Series.IndexOf(s) % Palette.Length] : s.Color;
                using (var pen = new Pen(color, s.BorderWidth))
                {
                    if (s.Points.Count > 1) g.DrawLines(pen, s.Points.Select(p => new PointF(px(p.XValue), py(p.YValues[0]))).ToArray());
                    g.DrawLine(pen, plot.Right + 10, 18 + i * 16, plot.Right + 30, 18 + i * 16);
                }
                g.DrawString(s.Name, Font, Brushes.Black, plot.Right + 34, 11 + i * 16);
            }
        }
    }
}
