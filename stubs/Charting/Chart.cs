// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's build throws
// NotImplementedException on Points.AddXY and ChartAreas.Add): a plain chart control with the
// members the tools call. It draws its enabled series as lines over the range of their points,
// the X axis' custom labels under the plot and its strip lines as vertical lines, the Y axis'
// title, and a legend of the series names and the legends' custom items; SaveImage draws the same
// into a PNG or JPEG file.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line }
    public enum LabelMarkStyle { None, SideMark }
    /// <summary>
    /// Only two of the chart's image formats; the library's ChartImageFormat also has Bmp, Gif,
    /// Tiff and the Emf kinds.
    /// </summary>
    public enum ChartImageFormat { Jpeg, Png }

    /// <summary>A list whose items are also found by name.</summary>
    public class NamedCollection<T> : List<T> where T : INamed
    {
        public T this[string name] => this.First(item => item.Name == name);
    }

    public interface INamed { string Name { get; } }

    public class DataPoint
    {
        public DataPoint(double x, double y) { XValue = x; YValues = new[] { y }; }
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : List<DataPoint>
    {
        public int AddXY(double x, double y) { Add(new DataPoint(x, y)); return Count - 1; }

        /// <summary>A date is placed at its OLE automation value, as the chart does.</summary>
        public int AddXY(object x, double y) { return AddXY(x is DateTime d ? d.ToOADate() : Convert.ToDouble(x), y); }
    }

    public class Series : INamed
    {
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public SeriesChartType ChartType { get; set; }
        public int BorderWidth { get; set; } = 1;
        public bool Enabled { get; set; } = true;
        public Color Color { get; set; } = Color.Empty;
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class CustomLabel
    {
        /// <summary>
        /// The markStyle argument is dropped, whereas the library's CustomLabel keeps it as
        /// LabelMark.
        /// </summary>
        public CustomLabel(double fromPosition, double toPosition, string text, int rowIndex, LabelMarkStyle markStyle)
        {
            FromPosition = fromPosition;
            ToPosition = toPosition;
            Text = text;
            RowIndex = rowIndex;
        }

        public double FromPosition { get; set; }
        public double ToPosition { get; set; }
        public string Text { get; set; }
        public int RowIndex { get; set; }
    }

    /// <summary>With no interval, one line across the plot at IntervalOffset, its text beside it.</summary>
    public class StripLine
    {
        public double IntervalOffset { get; set; }
        public Color BorderColor { get; set; } = Color.Black;
        public int BorderWidth { get; set; } = 1;
        public string Text { get; set; }
    }

    public class Axis
    {
        public string Title { get; set; }
        public List<CustomLabel> CustomLabels { get; } = new List<CustomLabel>();
        public List<StripLine> StripLines { get; } = new List<StripLine>();
    }

    public class ChartArea : INamed
    {
        public ChartArea() { }
        public ChartArea(string name) { Name = name; }
        public string Name { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Legend : INamed
    {
        public Legend() { }
        public Legend(string name) { Name = name; }
        public string Name { get; set; }
        public string DockedToChartArea { get; set; }
        public LegendItemsCollection CustomItems { get; } = new LegendItemsCollection();
    }

    public class LegendItem
    {
        public string Name { get; set; }
        public Color Color { get; set; }
    }

    public class LegendItemsCollection : List<LegendItem>
    {
        public int Add(Color color, string text) { Add(new LegendItem { Name = text, Color = color }); return Count - 1; }
    }

    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] Palette = { Color.SteelBlue, Color.OrangeRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple, Color.Gray };

        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public NamedCollection<ChartArea> ChartAreas { get; } = new NamedCollection<ChartArea>();
        public NamedCollection<Legend> Legends { get; } = new NamedCollection<Legend>();
        public NamedCollection<Series> Series { get; } = new NamedCollection<Series>();

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics);
        }

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using (var bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(BackColor);
                    Draw(g);
                }
                using (var stream = new IO.FileStream(imageFileName, IO.FileMode.Create))
                    bitmap.Save(stream, format == ChartImageFormat.Png ? ImageFormat.Png : ImageFormat.Jpeg);
            }
        }

        private void Draw(Graphics g)
        {
            var plot = new Rectangle(40, 10, Math.Max(1, Width - 60), Math.Max(1, Height - 50));
            g.DrawRectangle(Pens.Black, plot);
            // Every series is drawn in one plot with one legend, because Series.ChartArea,
            // Series.Legend and Legend.DockedToChartArea are never read; the library instead
            // places each series in its named chart area and legend.
            List<Series> shown = Series.Where(s => s.Enabled && s.Points.Count > 0).ToList();
            List<CustomLabel> labels = ChartAreas.SelectMany(a => a.AxisX.CustomLabels).ToList();
            var xs = shown.SelectMany(s => s.Points.Select(p => p.XValue)).Concat(labels.SelectMany(l => new[] { l.FromPosition, l.ToPosition })).ToList();
            if (xs.Count == 0) return;
            double x0 = xs.Min(), x1 = Math.Max(xs.Max(), x0 + 1);
            // The Y scale runs from 0 to the largest value, or to 1 if that is larger, with no
            // rounding to a tidy interval as the library's automatic axis does, so negative values
            // fall below the plot.
            double y1 = Math.Max(1, shown.SelectMany(s => s.Points.Select(p => p.YValues[0])).DefaultIfEmpty().Max());
            Func<double, float> px = x => (float)(plot.Left + (x - x0) / (x1 - x0) * plot.Width);
            Func<double, float> py = y => (float)(plot.Bottom - y / y1 * plot.Height);
            g.DrawString(y1.ToString("0.##"), Font, Brushes.Black, 2, plot.Top);
            foreach (ChartArea area in ChartAreas.Where(a => a.AxisY.Title != null))
            {
                // Turned a quarter to the left, up the middle of the axis.
                g.TranslateTransform(2, plot.Top + plot.Height / 2 + g.MeasureString(area.AxisY.Title, Font).Width / 2);
                g.RotateTransform(-90);
                g.DrawString(area.AxisY.Title, Font, Brushes.Black, 0, 0);
                g.ResetTransform();
            }
            foreach (StripLine line in ChartAreas.SelectMany(a => a.AxisX.StripLines).Where(l => x0 <= l.IntervalOffset && l.IntervalOffset <= x1))
            {
                using (var pen = new Pen(line.BorderColor, line.BorderWidth))
                    g.DrawLine(pen, px(line.IntervalOffset), plot.Top, px(line.IntervalOffset), plot.Bottom);
                g.DrawString(line.Text, Font, Brushes.Black, px(line.IntervalOffset) + 2, plot.Top + 2);
            }
            float free = float.MinValue;
            foreach (CustomLabel label in labels)
            {
                // Labels that would overlap the previous one are left out.
                SizeF size = g.MeasureString(label.Text, Font);
                float x = px((label.FromPosition + label.ToPosition) / 2) - size.Width / 2;
                if (x < free) continue;
                g.DrawString(label.Text, Font, Brushes.Black, x, plot.Bottom + 4 + 14 * label.RowIndex);
                free = x + size.Width + 4;
            }
            var legend = new List<LegendItem>();
            for (int i = 0; i < shown.Count; i++)
            {
                Color color = shown[i].Color.IsEmpty ? Palette[i % Palette.Length] : shown[i].Color;
                using (var pen = new Pen(color, Math.Max(1, shown[i].BorderWidth)))
                {
                    PointF[] points = shown[i].Points.Select(p => new PointF(px(p.XValue), py(p.YValues[0]))).ToArray();
                    if (points.Length > 1) g.DrawLines(pen, points);
                    else g.DrawEllipse(pen, points[0].X - 2, points[0].Y - 2, 4, 4);
                }
                legend.Add(new LegendItem { Name = shown[i].Name, Color = color });
            }
            legend.AddRange(Legends.SelectMany(l => l.CustomItems));
            // The legend's names end inside the plot's right edge.
            float left = plot.Right - 6 - legend.Select(item => g.MeasureString(item.Name, Font).Width).DefaultIfEmpty(50).Max();
            for (int i = 0; i < legend.Count; i++)
            {
                using (var pen = new Pen(legend[i].Color, 2))
                    g.DrawLine(pen, left - 18, plot.Top + 10 + 14 * i, left - 3, plot.Top + 10 + 14 * i);
                g.DrawString(legend[i].Name, Font, Brushes.Black, left, plot.Top + 3 + 14 * i);
            }
        }
    }
}
