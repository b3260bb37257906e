using System.Drawing;
using System.Windows.Forms;

namespace DriverUI.frm.PrinterControls
{
    /// <summary>
    /// A defined area drawn on a card side. AreaRect is in card units (millimetres on the portrait
    /// card), DrawRect in control pixels; CardSide keeps the two in step.
    /// </summary>
    public abstract class DrawObj
    {
        protected const int HandleSize = 6;

        public DefinedAreaType AreaType { get; set; }
        public RectangleF AreaRect { get; private set; }
        public Rectangle DrawRect { get; private set; }
        public Brush FillBrush { get; set; }
        public bool Resizeable { get; set; }
        public bool Selected { get; set; }

        public void SetAreaRect(float x, float y, float width, float height)
        {
            AreaRect = new RectangleF(x, y, width, height);
        }

        public void SetDrawRect(int x, int y, int width, int height)
        {
            DrawRect = new Rectangle(x, y, width, height);
        }

        /// <summary>The draw rectangle with a positive width and height.</summary>
        public Rectangle DrawRectNormalized
        {
            get
            {
                return Rectangle.FromLTRB(System.Math.Min(DrawRect.Left, DrawRect.Right), System.Math.Min(DrawRect.Top, DrawRect.Bottom),
                                          System.Math.Max(DrawRect.Left, DrawRect.Right), System.Math.Max(DrawRect.Top, DrawRect.Bottom));
            }
        }

        /// <summary>
        /// What a point hits: a corner handle of a resizeable area (1 top-left, 2 top-right,
        /// 3 bottom-right, 4 bottom-left, as DrawHandles draws them), else 0 inside the area,
        /// else -1.
        /// </summary>
        public int HitTest(Point point)
        {
            Rectangle rect = DrawRectNormalized;
            if (Resizeable)
            {
                Point[] corners = { rect.Location, new Point(rect.Right, rect.Top), new Point(rect.Right, rect.Bottom), new Point(rect.Left, rect.Bottom) };
                for (int i = 0; i < corners.Length; i++)
                {
                    if (System.Math.Abs(point.X - corners[i].X) <= HandleSize / 2 && System.Math.Abs(point.Y - corners[i].Y) <= HandleSize / 2)
                        return i + 1;
                }
            }
            rect.Width += 1;
            rect.Height += 1;
            return rect.Contains(point) ? 0 : -1;
        }

        /// <summary>The cursor over a handle that HitTest returned.</summary>
        public Cursor GetHandleCursor(int handle)
        {
            switch (handle)
            {
                case 0: return Cursors.SizeAll;
                case 1: case 3: return Cursors.SizeNWSE;
                case 2: case 4: return Cursors.SizeNESW;
                default: return Cursors.Default;
            }
        }

        public abstract void Draw(Graphics graphics);

        /// <summary>Marks a selected area: a handle on each corner, if it can be resized.</summary>
        public virtual void DrawHandles(Graphics graphics)
        {
            if (!Resizeable)
                return;
            foreach (Point pt in new Point[] { DrawRect.Location, new Point(DrawRect.Right, DrawRect.Top),
                new Point(DrawRect.Right, DrawRect.Bottom), new Point(DrawRect.Left, DrawRect.Bottom) })
            {
                graphics.FillRectangle(Brushes.Black, pt.X - HandleSize / 2, pt.Y - HandleSize / 2, HandleSize, HandleSize);
            }
        }
    }

    public class DrawRectangle : DrawObj
    {
        public override void Draw(Graphics graphics)
        {
            if (FillBrush != null)
                graphics.FillRectangle(FillBrush, DrawRect);
            using (Pen pen = new Pen(Selected ? Color.Red : Color.Gray))
            {
                graphics.DrawRectangle(pen, DrawRect);
            }
        }
    }
}
