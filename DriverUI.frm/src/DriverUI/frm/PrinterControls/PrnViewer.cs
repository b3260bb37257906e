using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Driver.utl.PrnTools;
using DriverUI.dvm;
using DriverUI.frm.Properties;

namespace DriverUI.frm.PrinterControls
{
    /// <summary>
    /// Shows what a print file (.prn) prints: a page (card side) is the side's colour panels, each
    /// in its ink, laid over one another on white. A panel's colour is its ribbon panel device id
    /// in the model's config; panels without an ink (overlay, inhibit) are not drawn.
    /// </summary>
    public static class PrnViewer
    {
        /// <summary>
        /// The image of one page (1 front, 2 back) in print pixels, or null (with a message to the
        /// owner) when the file can't be read or has no such page.
        /// </summary>
        public static Image GetImageFromPRN(Control owner, PrinterProperties printerProps, string strPrnFile, int nPage)
        {
            string strLayout;
            using (Stream stream = typeof(PrnViewer).Assembly.GetManifestResourceStream("DriverUI.frm.PrinterControls.PrnViewer.xml"))
            using (StreamReader reader = new StreamReader(stream))
            {
                strLayout = reader.ReadToEnd();
            }

            Dictionary<int, Color> inks = new Dictionary<int, Color>();
            foreach (RipConfigRibbon ribbon in printerProps.RipConfig.GetRibbons())
            {
                foreach (RipConfigRibbon.Panel panel in ribbon.Panels)
                {
                    Color ink = GetInk(panel.eColor);
                    if (!ink.IsEmpty)
                        inks[panel.DeviceID] = ink;
                }
            }

            JobContainer job = new JobContainer();
            Bitmap page = null;
            byte[] pagePixels = null;
            if (job.LoadPRN(strPrnFile, strLayout))
            {
                foreach (PanelData panel in job.GetPanelList(nPage))
                {
                    Color ink;
                    if (!inks.TryGetValue(panel.Color, out ink))
                        continue;
                    panel.ImageMask = ink;
                    Bitmap bmp = panel.Bmp;
                    if (bmp == null)
                        continue;
                    byte[] panelPixels = GetPixels(bmp);
                    if (page == null)
                    {
                        page = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format32bppArgb);
                        pagePixels = panelPixels;
                    }
                    else if (panelPixels.Length == pagePixels.Length)
                    {
                        // Inks absorb light one after the other: the page multiplies each layer.
                        for (int i = 0; i < pagePixels.Length; i++)
                            pagePixels[i] = (byte)(pagePixels[i] * panelPixels[i] / 255);
                    }
                }
            }

            if (page == null)
            {
                MessageBox.Show(owner, Resources.InvalidPRN, strPrnFile, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            BitmapData data = page.LockBits(new Rectangle(Point.Empty, page.Size), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            Marshal.Copy(pagePixels, 0, data.Scan0, pagePixels.Length);
            page.UnlockBits(data);
            return page;
        }

        private static Color GetInk(RipPanelColor eColor)
        {
            switch (eColor)
            {
                case RipPanelColor.Yellow: return Color.Yellow;
                case RipPanelColor.Magenta: return Color.Magenta;
                case RipPanelColor.Cyan: return Color.Cyan;
                case RipPanelColor.Black: return Color.Black;
                default: return Color.Empty;
            }
        }

        private static byte[] GetPixels(Bitmap bmp)
        {
            BitmapData data = bmp.LockBits(new Rectangle(Point.Empty, bmp.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            byte[] pixels = new byte[data.Stride * data.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            bmp.UnlockBits(data);
            return pixels;
        }
    }
}
