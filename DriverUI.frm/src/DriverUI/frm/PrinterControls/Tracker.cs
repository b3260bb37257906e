using System.Drawing;

namespace DriverUI.frm.PrinterControls
{
    /// <summary>
    /// Follows a mouse drag on a card side: handle 0 (the area's body) moves the area's draw
    /// rectangle, handles 1-4 (its corners, as DrawObj numbers them) move that corner while the
    /// opposite one stays. The result stays inside ClientRect (the card image).
    /// </summary>
    public class Tracker
    {
        private Rectangle _startRect;
        private int _handle;
        private Point? _startPoint;

        public Tracker(Rectangle drawRect, int handle)
        {
            _startRect = drawRect;
            _handle = handle;
            DrawTrackerRectNormalized = drawRect;
        }

        public Rectangle ClientRect { get; set; }

        /// <summary>The tracked rectangle, with a positive width and height.</summary>
        public Rectangle DrawTrackerRectNormalized { get; private set; }

        public void OnMouseMove(Point point, CardSide cardSide)
        {
            point = new Point(
                System.Math.Min(System.Math.Max(point.X, ClientRect.Left), ClientRect.Right - 1),
                System.Math.Min(System.Math.Max(point.Y, ClientRect.Top), ClientRect.Bottom - 1));
            if (_startPoint == null)
                _startPoint = point;

            Rectangle rect = _startRect;
            if (_handle == 0)
            {
                rect.Offset(point.X - _startPoint.Value.X, point.Y - _startPoint.Value.Y);
                rect.X = System.Math.Min(System.Math.Max(rect.X, ClientRect.Left), ClientRect.Right - 1 - rect.Width);
                rect.Y = System.Math.Min(System.Math.Max(rect.Y, ClientRect.Top), ClientRect.Bottom - 1 - rect.Height);
            }
            else
            {
                // The corner opposite the handle: 1 top-left, 2 top-right, 3 bottom-right, 4 bottom-left.
                Point fixedCorner = new Point(_handle == 2 || _handle == 3 ? _startRect.Left : _startRect.Right,
                                              _handle == 3 || _handle == 4 ? _startRect.Top : _startRect.Bottom);
                rect = Rectangle.FromLTRB(System.Math.Min(fixedCorner.X, point.X), System.Math.Min(fixedCorner.Y, point.Y),
                                          System.Math.Max(fixedCorner.X, point.X), System.Math.Max(fixedCorner.Y, point.Y));
            }
            DrawTrackerRectNormalized = rect;
            cardSide.Invalidate();
        }
    }
}
