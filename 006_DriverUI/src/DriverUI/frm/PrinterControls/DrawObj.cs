using System.Drawing;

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
