/*
 * Owner-drawn, read-only drop-down list of line attributes, each row painted as a sample line on a
 * white box followed by the item's text. Subclasses fill Items in their constructors and pick a
 * default selection. Both paint and measure fetch the row's item through GetCurrentItemAtIndex and
 * skip rows that are out of range or not a T. The sample pen comes from the item's own CreatePen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZalriTra.GanttWithSCurve.Controls
{
    public abstract class LineAttributeComboBox<T> : ComboBox
        where T : class, LineAttribute
    {
        private static readonly Size DefaultPreviewSize = new Size(32, 24);
        /// <summary>
        /// Minimum row height: the 24-pixel preview plus padding above and below, so 24 + 2 * 1 =
        /// 26.
        /// </summary>
        private static readonly int DefaultTotalHieght = DefaultPreviewSize.Height + 2 * ItemPadding;
        private static readonly Color PreviewBackgroundColor = Color.White;
        private static readonly Color PreviewForegroundColor = Color.Black;

        private const int ItemPadding = 1;
        private const float PreviewLineWidth = 2;

        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public T CurrentStyle
        {
            get
            {
                // Null when nothing is selected or the selection is not a T; the subclasses'
                // getters fall back to a default then.
                return SelectedItem as T;
            }
        }

        /// <summary>
        /// Re-exposed only to carry these attributes, which keep the designer from also writing the
        /// items that subclasses add at construction into form code.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ObjectCollection Items
        {
            get
            {
                return base.Items;
            }
        }

        public LineAttributeComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            var attr = GetCurrentItemAtIndex(e.Index);
            if (attr != null)
            {
                var label = attr.ToString();
                int height = (int)e.Graphics.MeasureString(label, this.Font).Height;
                // A large font can make the text taller than 26 pixels, and then the text height
                // wins.
                e.ItemHeight = Math.Max(DefaultTotalHieght, height);
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            var attr = GetCurrentItemAtIndex(e.Index);
            if (attr != null)
            {
                if (SelectedItem == attr)
                {
                    e.DrawBackground();
                }

                int x = e.Bounds.X + ItemPadding;
                int y = e.Bounds.Y + ItemPadding;
                var previewSize = DefaultPreviewSize;
                // The preview box starts one pixel inside the row and is 32 wide; its height is
                // the row height minus one.
                var r = new Rectangle(x, y, previewSize.Width, e.Bounds.Height - ItemPadding);
                using (var b = new SolidBrush(PreviewBackgroundColor))
                {
                    e.Graphics.FillRectangle(b, r);
                }
                using (var p = attr.CreatePen(PreviewForegroundColor, PreviewLineWidth))
                {
                    // Vertical middle of the box: a row at Y=0 with height 26 gives r.Y=1,
                    // r.Height=25 and m=1+12=13.
                    int m = r.Y + r.Height / 2;
                    e.Graphics.DrawLine(p, new Point(e.Bounds.X, m), new Point(e.Bounds.X + r.Width, m));
                }

                var label = attr.ToString();
                var labelSize = e.Graphics.MeasureString(label, e.Font);
                // With bounds X=0, r.X=1, so the text starts at 1 + 32 + 2 = 35.
                int lx = r.X + r.Width + (int)PreviewLineWidth;
                float ly = e.Bounds.Y + Math.Abs(e.Bounds.Height - labelSize.Height) / 2;
                using (var b = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(label, e.Font, b, lx, ly);
                }
            }
        }

        protected T GetCurrentItemAtIndex(int index)
        {
            T item = null;
            // The index is -1 when nothing is selected, so this range check returns null for it.
            if (0 <= index && index < Items.Count)
            {
                item = Items[index] as T;
            }
            return item;
        }
    }
}
