/*
 * A button that paints its chosen colour as a swatch and, on each click, lets the user pick a new
 * colour in the system colour dialog. Setting Color from code or from the dialog repaints the
 * button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalriTra.ExcelBarChart.Controls
{
    /// <summary>
    /// 選んだ色を表示し、クリックで色を選ばせるボタン
    /// </summary>
    public class ColorButton : Button
    {
        private Color color;

        /// <summary>「自動」の表示名</summary>
        public string Automatic { get; set; }

        /// <summary>「その他の色」の表示名</summary>
        public string MoreColors { get; set; }

        public Color Color
        {
            get { return color; }
            // Invalidate makes the new colour show at once, whichever way it was set.
            set { color = value; Invalidate(); }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The dialog opens at the current colour with the custom-colour part shown, and the
            // choice is kept only on OK.
            using (var dialog = new ColorDialog { Color = Color, FullOpen = true })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    Color = dialog.Color;
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            Rectangle swatch = ClientRectangle;
            // The swatch is the client area shrunk by 6 pixels on each side and drawn over the
            // normal button face. For example, a 75×23 button gets a 63×11 swatch.
            swatch.Inflate(-6, -6);
            using (var brush = new SolidBrush(Color))
                pevent.Graphics.FillRectangle(brush, swatch);
            pevent.Graphics.DrawRectangle(SystemPens.ControlText, swatch);
        }
    }
}
