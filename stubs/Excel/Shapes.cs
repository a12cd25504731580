// Stand-in for Excel's drawing layer: Shapes, Shape, ShapeRange, FillFormat, LineFormat,
// ColorFormat, TextFrame and Characters. Shapes keeps its shapes in z-order, back to front.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public partial class Shapes : IEnumerable<Shape>
    {
        internal readonly List<Shape> items = new List<Shape>();
        private int created;

        /// <summary>The shape by its 1-based place in the z-order or its name.</summary>
        public Shape Item(object index)
        {
            // An unknown name gives null in this stub, unlike Excel, which throws; a number
            // outside 1 to Count throws here as it does in Excel.
            return index is string name ? items.Find(s => s.Name == name) : items[Convert.ToInt32(index) - 1];
        }

        public Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height)
        {
            // Any type but msoShapeOval is recorded as a rectangle in this stub, unlike Excel,
            // which adds the autoshape type it is given.
            string kind = Type == MsoAutoShapeType.msoShapeOval ? "Oval" : "Rectangle";
            return Add(new Shape(this, kind, Left, Top, Width, Height));
        }

        public Shape AddLine(float BeginX, float BeginY, float EndX, float EndY)
        {
            var line = new Shape(this, "Straight Connector", Math.Min(BeginX, EndX), Math.Min(BeginY, EndY), Math.Abs(EndX - BeginX), Math.Abs(EndY - BeginY));
            line.Ends = new[] { BeginX, BeginY, EndX, EndY };
            line.Fill.Visible = MsoTriState.msoFalse;
            return Add(line);
        }

        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            var box = new Shape(this, "TextBox", Left, Top, Width, Height);
            box.TextFrame.Orientation = Orientation;
            return Add(box);
        }

        /// <summary>The shapes of the names given (a name, or an array of names).</summary>
        public ShapeRange get_Range(object Index)
        {
            IEnumerable<object> names = Index is IEnumerable list && !(Index is string) ? list.Cast<object>() : new[] { Index };
            return new ShapeRange(this, names.Select(n => Item(n) ?? throw new ArgumentException("No shape named " + n)).ToList());
        }

        internal string NextName(string kind)
        {
            return kind + " " + ++created;
        }

        private Shape Add(Shape shape)
        {
            items.Add(shape);
            return shape;
        }

        public IEnumerator<Shape> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class ShapeRange : IEnumerable<Shape>
    {
        private readonly Shapes shapes;
        private readonly List<Shape> members;

        internal ShapeRange(Shapes shapes, List<Shape> members)
        {
            this.shapes = shapes;
            this.members = members;
        }

        /// <summary>Replaces the shapes by one group holding them, placed where the frontmost was.</summary>
        public Shape Group()
        {
            float left = members.Min(s => s.Left), top = members.Min(s => s.Top);
            var group = new Shape(shapes, "Group", left, top, members.Max(s => s.Left + s.Width) - left, members.Max(s => s.Top + s.Height) - top);
            int place = members.Max(s => shapes.items.IndexOf(s)) - members.Count + 1;
            group.GroupItems.AddRange(members.OrderBy(shapes.items.IndexOf));
            shapes.items.RemoveAll(members.Contains);
            shapes.items.Insert(place, group);
            return group;
        }

        public IEnumerator<Shape> GetEnumerator() { return members.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class Shape
    {
        private readonly Shapes shapes;

        internal Shape(Shapes shapes, string kind, float left, float top, float width, float height)
        {
            this.shapes = shapes;
            Name = shapes.NextName(kind);
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }

        public string Name { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public XlPlacement Placement { get; set; } = XlPlacement.xlMoveAndSize;
        /// <summary>
        /// Each new shape starts with a fixed white fill in this stub, whereas Excel takes a new
        /// shape's fill from the workbook's theme.
        /// </summary>
        public FillFormat Fill { get; } = new FillFormat { ForeColor = { RGB = 0xFFFFFF } };
        public LineFormat Line { get; } = new LineFormat();
        public TextFrame TextFrame { get; } = new TextFrame();
        public List<Shape> GroupItems { get; } = new List<Shape>();
        /// <summary>A line's begin and end points (x1, y1, x2, y2).</summary>
        internal float[] Ends { get; set; }

        public void ZOrder(MsoZOrderCmd ZOrderCmd)
        {
            int place = shapes.items.IndexOf(this);
            if (place < 0) return;
            shapes.items.RemoveAt(place);
            int to = ZOrderCmd == MsoZOrderCmd.msoBringToFront ? shapes.items.Count : ZOrderCmd == MsoZOrderCmd.msoSendToBack ? 0
                : Math.Max(0, Math.Min(shapes.items.Count, place + (ZOrderCmd == MsoZOrderCmd.msoBringForward ? 1 : -1)));
            shapes.items.Insert(to, this);
        }

        /// <summary>Moves the shape to the corners its cells give it; only an xlMoveAndSize shape
        /// takes the new size (a line or a group keeps its size).</summary>
        internal void Place(float left, float top, float right, float bottom)
        {
            Shift(left - Left, top - Top);
            if (Placement == XlPlacement.xlMoveAndSize && Ends == null && GroupItems.Count == 0)
            {
                Width = right - left;
                Height = bottom - top;
            }
        }

        private void Shift(float dx, float dy)
        {
            Left += dx;
            Top += dy;
            if (Ends != null) Ends = new[] { Ends[0] + dx, Ends[1] + dy, Ends[2] + dx, Ends[3] + dy };
            foreach (Shape item in GroupItems) item.Shift(dx, dy);
        }

        internal void Write(TextWriter writer, string indent)
        {
            string where = Ends != null
                ? string.Format("from ({0}, {1}) to ({2}, {3})", Worksheet.Num(Ends[0]), Worksheet.Num(Ends[1]), Worksheet.Num(Ends[2]), Worksheet.Num(Ends[3]))
                : string.Format("left {0} top {1} width {2} height {3}", Worksheet.Num(Left), Worksheet.Num(Top), Worksheet.Num(Width), Worksheet.Num(Height));
            var parts = GroupItems.Count > 0 ? new List<string> { Name + ": " + where, Placement.ToString() }
                : new List<string> { Name + ": " + where, "fill " + Fill, "line " + Line, Placement.ToString() };
            if (TextFrame.Text != null) parts.Add("text \"" + TextFrame.Text + "\" " + TextFrame.Orientation + " " + TextFrame.Characters().Font);
            writer.WriteLine(indent + string.Join("; ", parts));
            foreach (Shape item in GroupItems) item.Write(writer, indent + "  ");
        }
    }

    public partial class ColorFormat
    {
        /// <summary>The colour as Excel holds it: red in the low byte, then green, then blue.</summary>
        public int RGB { get; set; }

        public override string ToString()
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}", RGB & 0xFF, (RGB >> 8) & 0xFF, (RGB >> 16) & 0xFF);
        }
    }

    public partial class FillFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public ColorFormat ForeColor { get; } = new ColorFormat();

        public override string ToString()
        {
            return Visible == MsoTriState.msoFalse ? "none" : ForeColor.ToString();
        }
    }

    public partial class LineFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public ColorFormat ForeColor { get; } = new ColorFormat();
        public float Weight { get; set; } = 0.75f;
        public MsoLineDashStyle DashStyle { get; set; } = MsoLineDashStyle.msoLineSolid;

        public override string ToString()
        {
            return Visible == MsoTriState.msoFalse ? "none" : ForeColor + " " + Worksheet.Num(Weight) + "pt " + DashStyle;
        }
    }

    public partial class TextFrame
    {
        private readonly Font font = new Font { Name = "Calibri", Size = 11.0 };

        public MsoTextOrientation Orientation { get; set; } = MsoTextOrientation.msoTextOrientationHorizontal;
        internal string Text { get; set; }

        public Characters Characters(object Start = null, object Length = null)
        {
            // Start and Length are ignored in this stub: the result always stands for the whole
            // text and the frame's one font, unlike Excel, where they pick out a run of
            // characters.
            return new Characters(this, font);
        }
    }

    public partial class Characters
    {
        private readonly TextFrame frame;

        internal Characters(TextFrame frame, Font font)
        {
            this.frame = frame;
            Font = font;
        }

        public string Text { get { return frame.Text; } set { frame.Text = value; } }
        public Font Font { get; }
    }
}
