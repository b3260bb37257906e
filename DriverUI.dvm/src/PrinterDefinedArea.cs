using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;

namespace DriverUI.dvm
{
    /// <summary>
    /// The defined areas of each card side, in millimetres from the card's top left corner. Index 0
    /// is side 1 (front), index 1 side 2; kept as JSON in the printer's data.
    /// </summary>
    [DataContract]
    public class PrinterDefinedArea
    {
        public int MaxPageCount { get { return 2; } }

        [DataMember]
        public List<RectangleF>[] ResinKeepOutAreas { get; set; }
        [DataMember]
        public List<RectangleF>[] ResinActiveAreas { get; set; }
        [DataMember]
        public List<RectangleF>[] IccKeepOutAreas { get; set; }
        [DataMember]
        public List<RectangleF>[] IccActiveAreas { get; set; }
        [DataMember]
        public List<RectangleF>[] InhibitAreas { get; set; }
        [DataMember]
        public List<RectangleF>[] HalfPanelAreas { get; set; }

        public PrinterDefinedArea()
        {
            ResinKeepOutAreas = NewSides();
            ResinActiveAreas = NewSides();
            IccKeepOutAreas = NewSides();
            IccActiveAreas = NewSides();
            InhibitAreas = NewSides();
            HalfPanelAreas = NewSides();
        }

        private List<RectangleF>[] NewSides()
        {
            return (from int x in Enumerable.Range(0, MaxPageCount) select new List<RectangleF>()).ToArray();
        }

        /// <summary>
        /// A bitmap of the whole card at the printer's resolution, the card size and dpi taken from
        /// the config: colorOut everywhere, colorIn inside each area. Null when the config lacks
        /// the card size or resolution.
        /// </summary>
        public static Bitmap CreateDefinedAreaBitmap(RipConfigParser ripConfig, List<RectangleF> lstAreas, Color colorIn, Color colorOut)
        {
            string strWidth = "";
            string strLength = "";
            string strDpiX = "";
            string strDpiY = "";
            if (!ripConfig.GetPropValue(RipProps.CardWidth, ref strWidth) || !ripConfig.GetPropValue(RipProps.CardLength, ref strLength)
              || !ripConfig.GetPropValue(RipProps.DevOptDpiX, ref strDpiX) || !ripConfig.GetPropValue(RipProps.DevOptDpiY, ref strDpiY))
            {
                return null;
            }

            // Card sizes are in microns, areas in millimetres.
            float dotsPerMmX = Convert.ToSingle(strDpiX) / 25.4f;
            float dotsPerMmY = Convert.ToSingle(strDpiY) / 25.4f;
            using (Bitmap bmp = new Bitmap((int)Math.Round(Convert.ToInt32(strWidth) / 1000.0f * dotsPerMmX),
                                           (int)Math.Round(Convert.ToInt32(strLength) / 1000.0f * dotsPerMmY)))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                using (SolidBrush brushIn = new SolidBrush(colorIn))
                {
                    g.Clear(colorOut);
                    foreach (RectangleF rect in lstAreas)
                    {
                        g.FillRectangle(brushIn, rect.X * dotsPerMmX, rect.Y * dotsPerMmY, rect.Width * dotsPerMmX, rect.Height * dotsPerMmY);
                    }
                }
                // A copy, so the caller's RotateFlip works under Mono too: libgdiplus drops the flip
                // of a bitmap that a Graphics has drawn on.
                return bmp.Clone(new Rectangle(Point.Empty, bmp.Size), bmp.PixelFormat);
            }
        }
    }
}
