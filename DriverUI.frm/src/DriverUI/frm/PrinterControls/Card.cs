using System;
using System.Linq;
using DriverUI.dvm;
using DriverUI.frm.Dialogs;
using System.Collections.Generic;
using DriverUI.frm.Properties;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace DriverUI.frm.PrinterControls
{
    /// <summary>
    /// UserControl used to display a card with areas defined on the back of the card for debugging purposes.
    /// </summary>
    public partial class Card : DevExpress.XtraEditors.XtraUserControl, IPrinterControl
    {
        /// <summary>
        /// The scale set here is only a default; InitializeView sets it again from the card width.
        /// </summary>
        public Card()
        {
            InitializeComponent();

            cardSide1.ImageScale = 2.3f;
            cardSide2.ImageScale = 2.3f;
        }

        /// <summary>Scale contents such that part fits on screen at design time and screen resolution of 1024x768.
        /// </summary>
        /// <param name="printerProps">Object containing printer properties.</param>
        /// <returns>If true, no problems were detected with any of printer properties.</returns>
        public bool InitializeView(PrinterProperties printerProps)
        {
            // This defaults to false when the 3in option is absent, giving the larger 3.6 scale.
            bool bIs3in = false;
            string strPropValue = "";
            if (printerProps.RipConfig.GetPropValue(RipProps.cOptions3in, ref strPropValue) == true)
                bIs3in = System.Convert.ToBoolean(strPropValue);
            bool bDuplex = false;
            if (printerProps.RipConfig.GetPropValue(RipProps.Duplex, ref strPropValue) == true)
                bDuplex = System.Convert.ToBoolean(strPropValue);

            // FrontSide must be set before the Init calls below, because they choose panels,
            // offsets and labels by it. The designer leaves both sides false.
            cardSide1.FrontSide = true;
            cardSide2.FrontSide = false;

            // scale down 3in card so wider entire card fits
            cardSide1.ImageScale = bIs3in == true ? 2.3f : 3.6f;
            cardSide2.ImageScale = bIs3in == true ? 2.3f : 3.6f;

            cardSide1.Portrait = !printerProps.PrintLandscape;
            cardSide2.Portrait = !printerProps.PrintLandscape;

            splitContainer_card.Panel1Collapsed = bIs3in == true ? false : false;
            // Panel1 always stays visible; the back side in Panel2 is shown only for cards printed
            // on both sides.
            splitContainer_card.Panel2Collapsed = bDuplex == true ? false : true;

            // add the areas define on each side
            InitDefinedAreas(cardSide1, printerProps);
            InitDefinedAreas(cardSide2, printerProps);

            // init details of the each card side
            InitCardSideDetails(cardSide1, printerProps);
            InitCardSideDetails(cardSide2, printerProps);
            // Refresh only after the areas and labels have been added, so the controls redraw with
            // them.
            cardSide1.Refresh();
            cardSide2.Refresh();
            return true;
        }

        /// <summary>Perform any resource cleanup necessary.
        /// </summary>
        /// <param name="sender">Object firing event.</param>
        /// <param name="e">Arguments passed from firing event.</param>
        public void OnClose(object sender, EventArgs e)
        {
        }

        /// <summary>Add defined areas to the passed card side.</summary>
        /// <param name="cardSide">Control to shown defined areas on.</param>
        /// <param name="printerProps">Object containing printer properties.</param>
        /// <returns>If true, no problems were detected with any of printer properties.</returns>
        public static bool InitDefinedAreas(CardSide cardSide, PrinterProperties printerProps)
        {
            cardSide.RemoveDefinedArea(null);

            // The filter is reset before flags are OR-ed in, so flags from an earlier call on the
            // same control do not carry over.
            cardSide.DefinedDrawFilter = DefinedAreaType.None;

            // does the front side have any inhibit
            // does the back side have any inhibit
            List<RipConfigRibbon.Panel> panels = GetCardSideColors(printerProps, cardSide.FrontSide);

            // With no panels the filter stays None, but the configured areas below are still
            // added.
            if (panels != null)
            {
                // is there any icc panel printed
                if (panels.FirstOrDefault(x => x.eColor == RipPanelColor.Icc) != null)
                {
                    cardSide.DefinedDrawFilter |= DefinedAreaType.IccActive;
                    cardSide.DefinedDrawFilter |= DefinedAreaType.IccKeepOut;
                }

                bool bKpanelActive = false;
                string strPropValue = "";
                if (printerProps.RipConfig.GetPropValue(RipProps.cOptionsKpanel, ref strPropValue) == true)
                    bKpanelActive = System.Convert.ToBoolean(strPropValue);

                // is there any resin black printed
                if (bKpanelActive == true)
                {
                    // The K panel flags need both the K panel option and a full resin panel on
                    // this side.
                    if (panels.FirstOrDefault(
                        x =>
                        x.eColor == RipPanelColor.Resin && x.eComposition == RipPanelComposition.Full) != null)
                    {
                        cardSide.DefinedDrawFilter |= DefinedAreaType.KPanelActive;
                        cardSide.DefinedDrawFilter |= DefinedAreaType.KPanelKeepOut;
                    }
                }

                // not really a separate color, but can be determined by combination of black and no resin
                if (panels.FirstOrDefault(
                    x => x.eColor == RipPanelColor.NoColor && x.eComposition == RipPanelComposition.Inhibit) != null)
                {
                    // This flag is set only when the side has a NoColor panel with Inhibit
                    // composition.
                    cardSide.DefinedDrawFilter |= DefinedAreaType.Inhibit;
                }


                // for the half panel, only show half panel not whole panel
                // some of this logic has already been determined (non-empty string) by the panel to be on this side
                // however, the panel count has to be examined
                // has to be the resin panel with the second half panel being of type not applicable
                foreach (RipConfigRibbon.Panel panel in panels)
                {
                    // FirstOrDefault returns HalfPanel when that option is in the panel's list.
                    // One matching panel is enough to set the flag, so the loop stops there.
                    if ((int)panel.Options.FirstOrDefault(x => x == RipPanelOption.HalfPanel) ==
                        (int)RipPanelOption.HalfPanel)
                    {
                        cardSide.DefinedDrawFilter |= DefinedAreaType.HalfPanel;
                        break;
                    }
                }
            }

            // Index 0 is the front and 1 is the back in every per-side array of the properties.
            int index = cardSide.FrontSide == true ? 0 : 1;

            // if enable info and there are defined areas specified for the side, draw each defined area
            if (printerProps.EnableAreaInhibit[index] == true)
            {
                // Areas are added only for sides whose matching enable flag is set, independent of
                // the draw filter computed above.
                printerProps.DefinedAreas.InhibitAreas[index].ForEach(rect =>
                    cardSide.AddDefinedArea(rect, DefinedAreaType.Inhibit));
            }

            if (printerProps.EnableAreaResinKeepOut[index] == true)
            {
                printerProps.DefinedAreas.ResinKeepOutAreas[index].ForEach(rect =>
                    cardSide.AddDefinedArea(rect, DefinedAreaType.KPanelKeepOut));
            }

            if (printerProps.EnableAreaResinActive[index] == true)
            {
                printerProps.DefinedAreas.ResinActiveAreas[index].ForEach(rect =>
                    cardSide.AddDefinedArea(rect, DefinedAreaType.KPanelActive));
            }

            if (printerProps.EnableAreaIccKeepOut[index] == true)
            {
                printerProps.DefinedAreas.IccKeepOutAreas[index].ForEach(rect =>
                    cardSide.AddDefinedArea(rect, DefinedAreaType.IccKeepOut));
            }

            if (printerProps.EnableAreaIccActive[index] == true)
            {
                printerProps.DefinedAreas.IccActiveAreas[index].ForEach(rect =>
                    cardSide.AddDefinedArea(rect, DefinedAreaType.IccActive));
            }

            if (printerProps.EnableAreaHalfPanel[index] == true)
            {
                printerProps.DefinedAreas.HalfPanelAreas[index].ForEach(rect =>
                    cardSide.AddDefinedArea(rect, DefinedAreaType.HalfPanel));
            }

            return true;
        }

        /// <summary>Show detials of how the card will be printed in the passed card side.</summary>
        /// <param name="cardSide">Control to show card details on.</param>
        /// <param name="printerProps">Object containing printer properties.</param>
        /// <returns>If true, no problems were detected with any of printer properties.</returns>
        public static bool InitCardSideDetails(CardSide cardSide, PrinterProperties printerProps)
        {
            bool bIcc = false; // do the panels contain icc
            bool bResinK = false; // do the panels contain resin black
            bool bEnableFlattener = false; // use of flattener is enabled
            bool bPrintImageInThumbnail = true;
            string strValue = ""; // string used to get a specific property
            string strDpiX = ""; // used to convert from inches to pixel associate with horizontal resolution
            string strDpiY = ""; // used to convert from inches to pixel associate with vertical resolution
            decimal frontPosOffsetX = 0;
            decimal frontPosOffsetY = 0;
            decimal backPosOffsetX = 0;
            decimal backPosOffsetY = 0;
            RipColorMatch eColorMatch = RipColorMatch.Default;

            // if metric, round to neared mm, otherwise thousandth of an inch
            bool bIsMetric = RegionInfo.CurrentRegion.IsMetric;

            List<RipConfigRibbon.Panel> panels = GetCardSideColors(printerProps, cardSide.FrontSide);
            if (panels != null)
            {
                // ICC and full resin panels are each counted only when this side prints them.
                bIcc = (null != panels.FirstOrDefault(x => x.eColor == RipPanelColor.Icc));
                bResinK =
                    (null !=
                     panels.FirstOrDefault(
                         x => x.eColor == RipPanelColor.Resin && x.eComposition == RipPanelComposition.Full));
            }

            // eColorMatch starts as Default before the lookup.
            printerProps.RipConfig.GetPropValue(ref eColorMatch);

            if (printerProps.RipConfig.GetPropValue(RipProps.cRipResolutionX, ref strDpiX) == false)
                strDpiX = "";

            if (printerProps.RipConfig.GetPropValue(RipProps.cRipResolutionY, ref strDpiY) == false)
                strDpiY = "";

            // This starts true, so the flattener and image-transfer sections appear only when the
            // property is present and reads false.
            if (printerProps.RipConfig.GetPropValue(RipProps.cEnableImageTransferNoPreheat, ref strValue) == true)
                bPrintImageInThumbnail = System.Convert.ToBoolean(strValue);

            if (printerProps.RipConfig.GetPropValue(RipProps.cOptionsFlattener, ref strValue) == true)
                bEnableFlattener = System.Convert.ToBoolean(strValue);

            if (printerProps.RipConfig.GetPropValue(RipProps.cImageOffsetFrontX, ref strValue) == true)
                frontPosOffsetX = bIsMetric == true ? PageSetup.PixelsToMillimeters(Convert.ToInt32(strValue), Convert.ToInt32(strDpiX)) : PageSetup.PixelsToInches(Convert.ToInt32(strValue), Convert.ToInt32(strDpiX));

            if (printerProps.RipConfig.GetPropValue(RipProps.cImageOffsetFrontY, ref strValue) == true)
                frontPosOffsetY = bIsMetric == true ? PageSetup.PixelsToMillimeters(Convert.ToInt32(strValue), Convert.ToInt32(strDpiY)) : PageSetup.PixelsToInches(Convert.ToInt32(strValue), Convert.ToInt32(strDpiY));

            // Back offsets are read only when the flattener option is on. Otherwise they stay 0
            // and no back placement lines are drawn.
            if (bEnableFlattener == true)
            {
                if (printerProps.RipConfig.GetPropValue(RipProps.cImageOffsetBackX, ref strValue) == true)
                    backPosOffsetX = bIsMetric == true ? PageSetup.PixelsToMillimeters(Convert.ToInt32(strValue), Convert.ToInt32(strDpiX)) : PageSetup.PixelsToInches(Convert.ToInt32(strValue), Convert.ToInt32(strDpiX));

                if (printerProps.RipConfig.GetPropValue(RipProps.cImageOffsetBackY, ref strValue) == true)
                    backPosOffsetY = bIsMetric == true ? PageSetup.PixelsToMillimeters(Convert.ToInt32(strValue), Convert.ToInt32(strDpiY)) : PageSetup.PixelsToInches(Convert.ToInt32(strValue), Convert.ToInt32(strDpiY));
            }

            // Two blank labels before the side heading and one after it space it out. The first
            // clears the text of an earlier call.
            cardSide.AddLabel("", 12, false, true);
            cardSide.AddLabel("", 12, false);
            cardSide.AddLabel((cardSide.FrontSide == true ? Resources.FrontSide : Resources.BackSide) + ":", 12, true);
            cardSide.AddLabel("", 12);

            // Ribbon colours are listed right after the side heading and before placement, which
            // fixes the label order.
            SetImageColor(printerProps, cardSide);

            bool bNeedImagePositionLine = false;
            bool bNeedOffsetXLine = false;
            bool bNeedOffsetYLine = false;
            if (cardSide.FrontSide == true)
            {
                bNeedImagePositionLine = printerProps.RotateImage180[0];
                // The placement heading is needed when the image is rotated or either offset is
                // non-zero.
                if (frontPosOffsetX != 0)
                    bNeedOffsetXLine = true;

                if (frontPosOffsetY != 0)
                    bNeedOffsetYLine = true;
            }
            else
            {
                bNeedImagePositionLine = printerProps.RotateImage180[1];
                if (backPosOffsetX != 0)
                    bNeedOffsetXLine = true;

                if (backPosOffsetY != 0)
                    bNeedOffsetYLine = true;
            }

            if (bNeedImagePositionLine == true || bNeedOffsetXLine == true ||
                bNeedOffsetYLine == true)
            {
                cardSide.AddLabel(Resources.ImagePlacement + ":", 8, true);
            }

            if (cardSide.FrontSide == true)
            {
                if (frontPosOffsetX != 0)
                {
                    // Metric values are rounded to 0.1 mm and others to 0.001 inch, with midpoints
                    // rounded away from zero. For example, 1.25 mm shows as 1.3, and 0.0125" shows
                    // as 0.013".
                    decimal rounded = bIsMetric == true
                                          ? Math.Round(frontPosOffsetX, 1, MidpointRounding.AwayFromZero)
                                          : Math.Round(frontPosOffsetX, 3, MidpointRounding.AwayFromZero);

                    // which way to point the arrow
                    Bitmap img1;
                    // In landscape the X offset is drawn as up/down; in portrait it is drawn as
                    // right/left. A positive value points up in landscape and right in portrait.
                    if (printerProps.PrintLandscape == true)
                        img1 = frontPosOffsetX > 0 ? Resources.DirectUp.ToBitmap() : Resources.DirectDown.ToBitmap();
                    else
                        img1 = frontPosOffsetX > 0
                                   ? Resources.DirectRight1.ToBitmap()
                                   : Resources.DirectLt1.ToBitmap();

                    // The arrow icon is scaled to 15x15 pixels to sit beside the text.
                    Bitmap img = new Bitmap(img1, new Size(15, 15));
                    // The four leading spaces indent a single value under its heading, and the
                    // unit is "mm" or an inch mark.
                    cardSide.AddImageLable("    " + rounded.ToString() + (bIsMetric == true ? "mm" : "\""), img);
                }

                if (frontPosOffsetY != 0)
                {
                    decimal rounded = bIsMetric == true
                                          ? Math.Round(frontPosOffsetY, 1, MidpointRounding.AwayFromZero)
                                          : Math.Round(frontPosOffsetY, 3, MidpointRounding.AwayFromZero);

                    // which way to point the arrow
                    Bitmap img1;
                    if (printerProps.PrintLandscape == true)
                        img1 = frontPosOffsetY > 0 ? Resources.DirectRight1.ToBitmap() : Resources.DirectLt1.ToBitmap();
                    else
                        img1 = frontPosOffsetY > 0 ? Resources.DirectDown.ToBitmap() : Resources.DirectUp.ToBitmap();

                    Bitmap img = new Bitmap(img1, new Size(15, 15));
                    cardSide.AddImageLable("    " + rounded.ToString() + (bIsMetric == true ? "mm" : "\""), img);
                }
            }
            else
            {
                if (backPosOffsetX != 0)
                {
                    decimal rounded = bIsMetric == true
                                          ? Math.Round(backPosOffsetX, 1, MidpointRounding.AwayFromZero)
                                          : Math.Round(backPosOffsetX, 3, MidpointRounding.AwayFromZero);

                    // which way to point the arrow
                    Bitmap img1;
                    // On the back side in landscape the X arrow is reversed from the front: a
                    // positive offset points down.
                    if (printerProps.PrintLandscape == true)
                        img1 = backPosOffsetX > 0 ? Resources.DirectDown.ToBitmap() : Resources.DirectUp.ToBitmap();
                    else
                        img1 = backPosOffsetX > 0
                                   ? Resources.DirectRight1.ToBitmap()
                                   : Resources.DirectLt1.ToBitmap();

                    Bitmap img = new Bitmap(img1, new Size(15, 15));
                    cardSide.AddImageLable("    " + rounded.ToString() + (bIsMetric == true ? "mm" : "\""), img);
                }

                if (backPosOffsetY != 0)
                {
                    decimal rounded = bIsMetric == true
                                          ? Math.Round(backPosOffsetY, 1, MidpointRounding.AwayFromZero)
                                          : Math.Round(backPosOffsetY, 3, MidpointRounding.AwayFromZero);

                    // which way to point the arrow
                    Bitmap img1;
                    // On the back side in landscape the Y arrow is reversed from the front: a
                    // positive offset points left. Portrait matches the front.
                    if (printerProps.PrintLandscape == true)
                        img1 = backPosOffsetY > 0 ? Resources.DirectLt1.ToBitmap() : Resources.DirectRight1.ToBitmap();
                    else
                        img1 = backPosOffsetY > 0 ? Resources.DirectDown.ToBitmap() : Resources.DirectUp.ToBitmap();

                    Bitmap img = new Bitmap(img1, new Size(15, 15));
                    cardSide.AddImageLable("    " + rounded.ToString() + (bIsMetric == true ? "mm" : "\""), img);
                }
            }

            // This uses the same front/back index as the placement check above, so the rotate line
            // sits under that heading.
            if (printerProps.RotateImage180[cardSide.FrontSide == true ? 0 : 1] == true)
                cardSide.AddLabel("    " + Resources.Rotate + " 180", 8, false);

            // use single space '    ' for labels with one value, and '        ' for labels with two values
            string strKspeedResin = "";
            string strIccSpeed = "";
            // Speeds are read only for panels this side prints. Otherwise the string stays empty
            // and its line is hidden.
            if (bResinK == true)
                printerProps.RipConfig.GetPropValue(RipProps.cSpeedResinK, ref strKspeedResin);

            if (bIcc == true)
                printerProps.RipConfig.GetPropValue(RipProps.cSpeedIcc, ref strIccSpeed);

            // An empty string or "0" counts as unset. The heading appears only when at least one
            // speed will be listed.
            if ((strKspeedResin.Length > 0 && strKspeedResin != "0") ||
                (strIccSpeed.Length > 0 && strIccSpeed != "0"))
            {
                cardSide.AddLabel(Resources.Color + " " + Resources.Intensity + ":", 8, true);

                if (strIccSpeed.Length > 0 && strIccSpeed != "0")
                    cardSide.AddLabel("    " + Resources.RibbonYMC + " = " + strIccSpeed, 8, false);

                if (strKspeedResin.Length > 0 && strKspeedResin != "0")
                    cardSide.AddLabel("    " + Resources.Panel_K_resin + " = " + strKspeedResin, 8, false);
            }

            if (bIcc == true)
            {
                // Only Default and Legacy colour matching produce a label. Any other value adds
                // nothing.
                if (eColorMatch == RipColorMatch.Default)
                {
                    cardSide.AddLabel(Resources.ColorCorrection + ": ", 8, true);
                    cardSide.AddLabel("    " + Resources.None, 8);
                }
                else if (RipColorMatch.Legacy == eColorMatch)
                {
                    cardSide.AddLabel(Resources.ColorCorrection + ": ", 8, true);
                    cardSide.AddLabel("    " + Resources.Legacy, 8);
                }
            }

            string strEnable;
            // The flattener section needs the image-transfer preheat setting false, a device
            // flattener, and the flattener option on.
            if (bPrintImageInThumbnail == false && printerProps.DeviceConfig.Flattener == true && printerProps.RipConfig.GetPropValue(RipProps.cOptionsFlattener, ref strValue) == true &&
                Convert.ToBoolean(strValue) == true)
            {
                string strTemp = "";
                string strTime = "";
                string strDelay = "";
                strEnable = "";
                // All four flattener properties must be present; if any one is missing, the whole
                // section, heading included, is left out.
                if (printerProps.RipConfig.GetPropValue(RipProps.cFlattenerTemp, ref strTemp) == true &&
                    printerProps.RipConfig.GetPropValue(RipProps.cFlattenerTime, ref strTime) == true &&
                    printerProps.RipConfig.GetPropValue(RipProps.cFlattenerDelay, ref strDelay) == true &&
                    printerProps.RipConfig.GetPropValue(RipProps.cFlattenerEnable, ref strEnable) == true)
                {
                    cardSide.AddLabel(Resources.Flattener + ":", 8, true);
                    if (Convert.ToBoolean(strEnable) == true)
                        cardSide.AddLabel("    " + Resources.Enabled, 8);
                    else
                    {
                        // The dwell time is stored in tenths, so a stored "25" is shown as 2.5.
                        cardSide.AddLabel("    " + Resources.dwell + ": " + ((Convert.ToInt32(strTime)) / 10.0f),
                                          8);
                        cardSide.AddLabel("    " + Resources.temp + ": " + strTemp, 8);
                        cardSide.AddLabel("    " + Resources.delay + ": " + strDelay, 8);
                    }
                }
            }

            if (bPrintImageInThumbnail == false)
            {
                string strThermalResinTemp = "";
                string strDuration = "";
                // The card temperature is shared by both sides, while the duration property is
                // chosen per side.
                if (printerProps.RipConfig.GetPropValue(RipProps.cImageTransferCardTemperature, ref strThermalResinTemp) ==
                    true &&
                    printerProps.RipConfig.GetPropValue(
                        cardSide.FrontSide == true ? RipProps.cImageTransferDurationFront : RipProps.cImageTransferDurationBack,
                        ref strDuration) == true)
                {
                    cardSide.AddLabel(Resources.ImageTransfer + ":", 8, true);
                    // The duration is stored in tenths, like the flattener dwell, so a stored "40"
                    // is shown as 4.
                    cardSide.AddLabel("    " + Resources.dwell + ": " + ((Convert.ToInt32(strDuration)) / 10.0f),
                                      8);
                    cardSide.AddLabel("    " + Resources.temp + ": " + strThermalResinTemp, 8);
                }
            }

            // enables resin printing area
            if (bResinK == true)
            {
                bool bScramble = false;
                bool bResin = false;
                bool bKresinInImage = false;
                bool bResinUnderAllColors = false;
                string strResinThreshold = "";
                // If no threshold property is present, this stays -1 and the label shows "(-1)".
                int nThreshold = -1;
                if (printerProps.RipConfig.GetPropValue(RipProps.cOptionsScramble, ref strValue) == true)
                    bScramble = Convert.ToBoolean(strValue);

                if (printerProps.RipConfig.GetPropValue(RipProps.cOptionsKpanel, ref strValue) == true)
                {
                    bResin = Convert.ToBoolean(strValue);
                    if (printerProps.RipConfig.GetPropValue(RipProps.cOptionsKpanelUnderAllColors, ref strValue) == true)
                        bResinUnderAllColors = Convert.ToBoolean(strValue);
                    if (printerProps.RipConfig.GetPropValue(RipProps.cKpanelThreshold, ref strResinThreshold) == true)
                    {
                        // The threshold is stored as an ARGB integer, and only its red channel is
                        // shown. For example, 0x00808080 gives R = 128.
                        Color clr = Color.FromArgb(Convert.ToInt32(strResinThreshold));
                        nThreshold = clr.R;
                    }
                }

                // Black-resin printing details are left out entirely for text-only jobs.
                if (printerProps.TextImageOnly == false) // leave out black printing if this is a text only job
                {
                    if ((bResinUnderAllColors == true && bIcc == false) || printerProps.TextImageOnly == true || bIcc == true)
                    {
                        cardSide.AddLabel(Resources.KResinPrinting + ":", 8, true);
                        if (bResinUnderAllColors == true)
                        {
                            if (bIcc == true)
                                cardSide.AddLabel("    " + Resources.UseKResinInImage + " (" + nThreshold + ")", 8);
                        }

                        if (bResinUnderAllColors == true)
                        {
                            if (bIcc == true)
                                cardSide.AddLabel("    " + Resources.YMCunderK, 8, false);
                        }

                        // Without ICC panels, the section lists YMC black text and the dither type
                        // instead of the under-colour options.
                        if (bIcc == false)
                            cardSide.AddLabel("    " + Resources.YMCBlackText, 8, false);

                        if (bIcc == false)
                        {
                            RipResinDither dither = RipResinDither.Graphics;
                            printerProps.RipConfig.GetPropValue(ref dither);
                            // Dither values other than Graphics and Photos add no line.
                            switch (dither)
                            {
                                case RipResinDither.Graphics:
                                    cardSide.AddLabel("    " + Resources.DitherType + ": " + Resources.Graphics, 8, false);
                                    break;
                                case RipResinDither.Photos:
                                    cardSide.AddLabel("    " + Resources.DitherType + ": " + Resources.Photos, 8, false);
                                    break;
                            }
                        }
                    }
                }

                // This is nested under bResinK, so the security heading appears only for a side
                // with a full resin panel.
                if (bScramble == true)
                {
                    cardSide.AddLabel(Resources.Security + ":", 8, true);

                    if (bScramble == true)
                        cardSide.AddLabel("    " + Resources.ResinScramble, 8, false);
                }
            }

            return true;
        }

        /// <summary>Add area with color for each ribbon panel includes what part of the panel is it - full or partial
        /// </summary>
        /// <param name="printerProps">Object containing printer properties.</param>
        /// <param name="cardSide">Card side object returns results with information added.</param>
        /// <returns>If true, no problems were detected with any of printer properties.</returns>
        public static bool SetImageColor(PrinterProperties printerProps, CardSide cardSide)
        {
            // determine which ribbon panels correspond to the proper side of the card
            List<RipConfigRibbon.Panel> panels = GetCardSideColors(printerProps, cardSide.FrontSide);
            if (panels != null)
            {
                // The heading is added only when the panel list could be resolved.
                cardSide.AddLabel(Resources.Ribbon + " " + Resources.Color + ":", 8, true);

                // add panel information to the card side
                int nPanelIndex = 0;
                foreach (RipConfigRibbon.Panel panel in panels)
                {
                    // The counter is incremented before the compare, so only the final panel gets
                    // true. With 3 panels, the third pass gives 3 <= 3.
                    bool lastPanel = (panels.Count <= (++nPanelIndex));

                    cardSide.AddPanelColor(panel.eColor, panel.eComposition,
                                           lastPanel);
                }
            }

            return true;
        }

        /// <summary>Returns the ribbon panel colors for the ribbon and side specified in the printer parameters.
        /// </summary>
        /// <param name="printerProps">Object containing printer properties.</param>
        /// <param name="bFront">If true, return front side colors, else return back side colors.</param>
        /// <returns>List of ribbon panels or null if error occurs.</returns>
        public static List<RipConfigRibbon.Panel> GetCardSideColors(PrinterProperties printerProps, bool bFront)
        {
            List<RipConfigRibbon.Panel> lstPanels = null;

            string strResinId = "";
            string strRibbonID = "";

            RipConfigRibbon ribbon = null;

            // The resin ID is chosen per side, while the ribbon ID is shared by both sides.
            RipProps cRipProps = bFront == true ? RipProps.cResinIDFront : RipProps.cResinIDBack;
            printerProps.RipConfig.GetPropValue(cRipProps, ref strResinId);

            if (printerProps.RipConfig.GetPropValue(RipProps.cRibbonID, ref strRibbonID) == true)
            {
                List<RipConfigRibbon> lstRibbons = printerProps.RipConfig.GetRibbons();
                // The ribbon ID must be numeric or Convert.ToInt32 throws. If no ribbon has a
                // matching DeviceID, ribbon is null.
                ribbon = lstRibbons.FirstOrDefault(x => Convert.ToInt32(strRibbonID) == x.DeviceID);
            }

            // A null result means "no panels". Callers then skip colour labels and draw-filter
            // flags.
            if (ribbon != null)
            {
                lstPanels = printerProps.RipConfig.GetCardSidePanels(ribbon, strResinId, bFront);
            }

            return lstPanels;
        }
    }
}
