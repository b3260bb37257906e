/*
 * Shows a read-only preview of a card's front and back in a split container, and lists under each
 * side the print settings that apply to it. InitializeView is the entry point. It sizes both
 * CardSide views, decides from the RIP configuration whether the back is shown, and sets
 * orientation and scale. It then calls InitDefinedAreas and, when MainForm is set,
 * InitCardSideDetails for each side before redrawing. Both helpers get a side's ribbon panels
 * through GetCardSideColors, which matches the configured ribbon ID against the known ribbons.
 * Transfer film counts are worked out per side, summed over the sides in use, and flagged when the
 * total passes four.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using DevExpress.XtraEditors;
using HDP6600.DriverUI.dvm;
using HDP6600.DriverUI.frm.Dialogs;
using HDP6600.DriverUI.frm.Properties;

namespace HDP6600.DriverUI.frm.PrinterControls
{
    /// <summary>
    /// Hosts two CardSide views. The designer sets both to FrontSide false; after InitializeView
    /// runs, cardSide1 is the front and cardSide2 is the back.
    /// </summary>
    public class Card : XtraUserControl, IPrinterControl
    {
        /// <summary>
        /// Supplies the menu captions used as label text in InitCardSideDetails. When it is null,
        /// InitializeView still draws the areas but adds no detail labels.
        /// </summary>
        public MainForm MainForm { get; set; }

        public Card()
        {
            InitializeComponent();

            // Both views start at the two-sided scale. InitializeView later sets 2.3 or 3.6,
            // depending on whether the back is shown.
            cardSide1.ImageScale = 2.3f;
            cardSide2.ImageScale = 2.3f;
        }

        #region IPrinterControl implementation

        /// <summary>
        /// Rebuilds both card views from printerProps and always returns true. MainForm must be
        /// assigned before this call for the detail labels to appear, since their captions come
        /// from that form.
        /// </summary>
        public bool InitializeView(PrinterProperties printerProps)
        {
            // Card size comes from the properties in millimetres, length then width. If reading or
            // converting it throws one of the three caught exceptions, the views keep their
            // previous size and the rest of the setup still runs.
            try
            {
                cardSide1.SetCardSize(
                    printerProps.CardLength_mm(),
                    printerProps.CardWidth_mm());
                cardSide2.SetCardSize(
                    printerProps.CardLength_mm(),
                    printerProps.CardWidth_mm());
            }
            catch (ArgumentException)
            {
                // not worried. File maybe open
            }
            catch (FormatException)
            {
                // not worried. File maybe open
            }
            catch (OverflowException)
            {
                // not worried. File maybe open
            }

            // This flag decides both whether the back view is shown and which scale both views
            // use.
            bool bShowDoubleLamination = false;
            string value = "";

            // A readable DOUBLE_PANEL_SIDE value decides first. Convert.ToBoolean accepts "True"
            // or "False" text, and the try block above does not cover this conversion.
            if (printerProps.RipConfig.GetPropValue(RipProps.DOUBLE_PANEL_SIDE, ref value))
            {
                bShowDoubleLamination = Convert.ToBoolean(value);
            }

            // Without double-sided printing, the back view is still shown when a laminator module
            // exists and the lamination mode read with the false flag is anything but NONE. The
            // back-side lamination labels use that same flag.
            if (bShowDoubleLamination == false)
            {
                if (printerProps.DeviceConfig.LaminationModule1
                    || printerProps.DeviceConfig.LaminationModule2)
                {
                    RipLamination overlaminationMode = RipLamination.NONE;

                    if (printerProps.RipConfig.GetPropValue(ref overlaminationMode, false))
                    {
                        bShowDoubleLamination = overlaminationMode != RipLamination.NONE;
                    }
                }
            }
            // FrontSide must be set before InitDefinedAreas and InitCardSideDetails run, because
            // both pick the side's panels, area lists and per-side properties from it.
            cardSide1.FrontSide = true;
            cardSide2.FrontSide = false;

            // The single-view layout uses the larger scale, 3.6 instead of 2.3.
            cardSide1.ImageScale = bShowDoubleLamination ? 2.3f : 3.6f;
            cardSide2.ImageScale = bShowDoubleLamination ? 2.3f : 3.6f;

            // Portrait is the inverse of PrintLandscape, and the two views always share it.
            cardSide1.Portrait = !printerProps.PrintLandscape;
            cardSide2.Portrait = !printerProps.PrintLandscape;

            // Hide backside or front side to show entire card
            splitContainer_card.Panel1Collapsed = !bShowDoubleLamination && false;
            // The expression on the line above ends in && false, so Panel1 (the front) never
            // collapses here. Panel2 (the back) collapses whenever the back is not shown.
            splitContainer_card.Panel2Collapsed = !bShowDoubleLamination;

            // Areas are rebuilt on every call. InitDefinedAreas removes the side's old areas
            // first, so repeated calls do not pile up rectangles.
            InitDefinedAreas(cardSide1, printerProps);
            InitDefinedAreas(cardSide2, printerProps);

            // Detail labels need MainForm captions, so they are skipped entirely when no form is
            // attached.
            if (MainForm != null)
            {
                InitCardSideDetails(cardSide1, printerProps, MainForm);
                InitCardSideDetails(cardSide2, printerProps, MainForm);
            }

            // Refresh makes both views repaint with the new size, areas and labels.
            cardSide1.Refresh();
            cardSide2.Refresh();

            return true;
        }

        /// <summary>
        /// Required by IPrinterControl. It does nothing.
        /// </summary>
        public void OnClose(object sender, EventArgs e)
        {
        }

        #endregion IPrinterControl implementation

        #region Defined Areas Initialization

        //*****************************************************************************
        //  Limit side to what is printable per ribbon.
        //*****************************************************************************
        public static bool InitDefinedAreas(
            CardSide cardSide,
            PrinterProperties printerProps)
        {
            // Each call starts from an empty area list and a filter of None, so the result depends
            // only on printerProps and the side's FrontSide.
            cardSide.RemoveDefinedArea();

            cardSide.DefinedDrawFilter = DefinedAreaType.None;

            // Colors is null when no ribbon could be resolved. The filter then stays None, but the
            // enabled rectangle lists further down are still added to the side.
            List<RipConfigRibbon.Panel> Colors = GetCardSideColors(printerProps, cardSide.FrontSide);
            if (Colors != null)
            {
                // Don't show print area if no Ribbon and no Film selected (returns null)

                if (Colors.FirstOrDefault(x => x.eColor == RipPanelColor.RESIN) != null)
                {
                    // A resin panel on this side turns on drawing of ICC active and ICC keep-out
                    // areas.
                    cardSide.DefinedDrawFilter |= DefinedAreaType.IccActive;
                    cardSide.DefinedDrawFilter |= DefinedAreaType.IccKeepOut;
                }

                bool bUseFPanel = false;
                string value = "";

                // K-panel areas need three things at once: USE_FPANEL read as true, a solid black
                // panel and a resin panel. For example, a ribbon with resin and solid black but
                // USE_FPANEL false gets no KPanel flags.
                if (printerProps.RipConfig.GetPropValue(RipProps.USE_FPANEL, ref value))
                {
                    bUseFPanel = Convert.ToBoolean(value);
                }
                if (bUseFPanel)
                {
                    if (Colors.FirstOrDefault(x => x.eColor == RipPanelColor.BLACK && x.eComposition == RipPanelComposition.SOLID) != null)
                    {
                        if (Colors.FirstOrDefault(x => x.eColor == RipPanelColor.RESIN) != null)
                        {
                            cardSide.DefinedDrawFilter |= DefinedAreaType.KPanelActive;
                            cardSide.DefinedDrawFilter |= DefinedAreaType.KPanelKeepOut;
                        }
                    }
                }

                // A panel with no colour and an inhibit composition turns on the Inhibit area
                // type.
                if (Colors.FirstOrDefault(x => x.eColor == RipPanelColor.NO_COLOR && x.eComposition == RipPanelComposition.INHIBIT) != null)
                {
                    cardSide.DefinedDrawFilter |= DefinedAreaType.Inhibit;
                }

                // Only the first panel carrying the HALF_PANEL option matters. The flag is the
                // same however many panels carry it, so the loop stops there.
                foreach (RipConfigRibbon.Panel panel in Colors)
                {
                    if (RipPanelOption.HALF_PANEL == panel.Options.FirstOrDefault(x => x == RipPanelOption.HALF_PANEL))
                    {
                        cardSide.DefinedDrawFilter |= DefinedAreaType.HalfPanel; 
                        break;
                    }
                }
            }

            // sideIndex selects this side's entry in each Enable* array and each DefinedAreas
            // list. Rectangles are added only for types whose enable flag is set for this side,
            // whatever filter flags were chosen above.
            int sideIndex = cardSide.FrontSide ? SideIndex.FRONT : SideIndex.BACK;

            if (printerProps.EnableAreaInhibit[sideIndex]) // inhibit printing on areas
            {
                // Each stored rectangle is added with the area type of its list; for example,
                // every rectangle in InhibitAreas becomes an Inhibit area.
                printerProps.DefinedAreas.InhibitAreas[sideIndex].ForEach(rect => cardSide.AddDefinedArea(rect, DefinedAreaType.Inhibit));
            }

            if (printerProps.EnableAreaResinKeepOut[sideIndex])
            {
                printerProps.DefinedAreas.ResinKeepOutAreas[sideIndex].ForEach(rect => cardSide.AddDefinedArea(rect, DefinedAreaType.KPanelKeepOut));
            }

            if (printerProps.EnableAreaResinActive[sideIndex])
            {
                printerProps.DefinedAreas.ResinActiveAreas[sideIndex].ForEach(rect => cardSide.AddDefinedArea(rect, DefinedAreaType.KPanelActive));
            }

            if (printerProps.EnableAreaIccKeepOut[sideIndex])
            {
                printerProps.DefinedAreas.IccKeepOutAreas[sideIndex].ForEach(rect => cardSide.AddDefinedArea(rect, DefinedAreaType.IccKeepOut));
            }

            if (printerProps.EnableAreaIccActive[sideIndex])
            {
                printerProps.DefinedAreas.IccActiveAreas[sideIndex].ForEach(rect => cardSide.AddDefinedArea(rect, DefinedAreaType.IccActive));
            }
            if (printerProps.EnableAreaHalfPanel[sideIndex])
            {
                printerProps.DefinedAreas.HalfPanelAreas[sideIndex].ForEach(rect => cardSide.AddDefinedArea(rect, DefinedAreaType.HalfPanel));
            }

            // The result is always true, and InitializeView ignores it.
            return true;
        }

        /// <summary>
        /// Appends the labels shown beside one card side, in a fixed order. First come the side
        /// title, ribbon colours and image placement, then lamination. For the front, or for the
        /// back when double-sided, it adds intensity, colour correction, fluorescent, flattener,
        /// image transfer, K resin and security sections. Transfer film usage comes last. Always
        /// returns true.
        /// </summary>
        public static bool InitCardSideDetails(
            CardSide cardSide,
            PrinterProperties printerProps,
            MainForm mainForm)
        {
            // value is one shared buffer reused by many GetPropValue calls. Each read is acted on
            // only when the call returns true; otherwise value may still hold the previous
            // property's text.
            bool bResin = false;
            bool bKResin = false;
            bool bPatch = false;
            bool bDoubleSide = false;
            bool bImgTransferMetric = true;
            string value = "";

            decimal frontX = 0;
            decimal backX = 0;
            decimal frontY = 0;
            decimal backY = 0;

            RipColorMatch eColorMatch = RipColorMatch.DEFAULT;

            // Unit Metric/English
            bool bAreaMetric = RegionInfo.CurrentRegion.IsMetric;
            // Units default to the current region's metric setting. MEASUREMENT overrides that
            // only when it reads as non-empty, and the choice drives the offset conversion, the
            // rounding and the unit suffix below.
            if (printerProps.RipConfig.GetPropValue(RipProps.MEASUREMENT, ref value)
                && value.Length > 0)
            {
                bAreaMetric = Convert.ToBoolean(value);
            }

            // Panel flags for this side (resin, patch, and solid black as K resin). All three stay
            // false when no ribbon is resolved.
            List<RipConfigRibbon.Panel> Colors = GetCardSideColors(printerProps, cardSide.FrontSide);
            if (Colors != null) 
            {
                    bResin = Colors.FirstOrDefault(x => x.eColor == RipPanelColor.RESIN) != null;
                    bPatch = Colors.FirstOrDefault(x => x.eColor == RipPanelColor.PATCH) != null;
                    bKResin = Colors.FirstOrDefault(x => x.eColor == RipPanelColor.BLACK && x.eComposition == RipPanelComposition.SOLID) != null;
            }

            // eColorMatch keeps DEFAULT if the read fails. Only NONE, LEGACY and VIVID produce a
            // colour correction label later.
            printerProps.RipConfig.GetPropValue(ref eColorMatch);

            string dpi_x = "";
            string dpi_y = "";

            // dpi_x is set to empty when the read fails. It is the resolution passed to every
            // offset conversion below.
            if (!printerProps.RipConfig.GetPropValue(RipProps.X_DPI, ref dpi_x))
            {
                dpi_x = "";
            }
            if (!printerProps.RipConfig.GetPropValue(RipProps.Y_DPI, ref dpi_y))
            {
                dpi_y = "";
            }

            // bImgTransferMetric starts true. A false IMG_TRANS_SCALE_ENGLISH value turns on the
            // image transfer section further down.
            if (printerProps.RipConfig.GetPropValue(RipProps.IMG_TRANS_SCALE_ENGLISH, ref value))
            {
                bImgTransferMetric = Convert.ToBoolean(value);
            }

            if (printerProps.RipConfig.GetPropValue(RipProps.DOUBLE_PANEL_SIDE, ref value))
            {
                bDoubleSide = Convert.ToBoolean(value);
            }

            // Offsets are stored in pixels and converted with dpi_x to millimetres or inches. A
            // non-zero result turns on the image placement section.
            if (printerProps.RipConfig.GetPropValue(RipProps.FRONT_X_IMAGE_OFFSET, ref value))
            {
                frontX = bAreaMetric
                    ? PageSetup.PixelsToMillimeters(Convert.ToInt32(value), Convert.ToInt32(dpi_x))
                    : PageSetup.PixelsToInches(Convert.ToInt32(value), Convert.ToInt32(dpi_x));
            }

            if (printerProps.RipConfig.GetPropValue(RipProps.FRONT_Y_IMAGE_OFFSET, ref value))
            {
                frontY = bAreaMetric
                    ? PageSetup.PixelsToMillimeters(Convert.ToInt32(value), Convert.ToInt32(dpi_x))
                    : PageSetup.PixelsToInches(Convert.ToInt32(value), Convert.ToInt32(dpi_x));
            }

            // Back offsets come from the YELLOW_X and YELLOW_Y offset properties and are read only
            // for double-sided printing. Otherwise backX and backY stay 0, and no back placement
            // is listed.
            if (bDoubleSide)
            {
                if (printerProps.RipConfig.GetPropValue(RipProps.YELLOW_X_IMAGE_OFFSET, ref value))
                {
                    backX = bAreaMetric
                        ? PageSetup.PixelsToMillimeters(Convert.ToInt32(value), Convert.ToInt32(dpi_x))
                        : PageSetup.PixelsToInches(Convert.ToInt32(value), Convert.ToInt32(dpi_x));
                }

                if (printerProps.RipConfig.GetPropValue(RipProps.YELLOW_Y_IMAGE_OFFSET, ref value))
                {
                    backY = bAreaMetric
                        ? PageSetup.PixelsToMillimeters(Convert.ToInt32(value), Convert.ToInt32(dpi_x))
                        : PageSetup.PixelsToInches(Convert.ToInt32(value), Convert.ToInt32(dpi_x));
                }
            }

            // Every side's label list opens with blank size-12 rows around the side title.
            cardSide.AddLabel("", 12, false, true);
            cardSide.AddLabel("", 12);
            cardSide.AddLabel(cardSide.FrontSide ? Resources.FrontSide + ":" : Resources.BackSide + ":", 12, true, false);
            cardSide.AddLabel("", 12);

            // Ribbon colours and image placement are always listed for the front, and for the back
            // only when double-sided printing is on.
            if (cardSide.FrontSide || bDoubleSide)
            {
                SetImageColor(printerProps, cardSide);
                // RotateImage180 holds one flag per side. The same lookup is repeated further down
                // when the rotate label is added.
                bool rotate = cardSide.FrontSide
                    ? printerProps.RotateImage180[(int)SideIndex.FRONT]
                    : printerProps.RotateImage180[(int)SideIndex.BACK];

                // The ImagePlacement heading is added only if something will be listed under it: a
                // 180 degree rotation, or a non-zero X or Y offset for this side.
                bool bUsePrintImageOffset = false;
                if ((cardSide.FrontSide && (frontX != 0))
                ||  (cardSide.FrontSide == false && (backX != 0)))
                {
                    bUsePrintImageOffset = true;
                }
                if ((cardSide.FrontSide && (frontY != 0))
                ||  (cardSide.FrontSide == false && (backY != 0)))
                {
                    bUsePrintImageOffset = true;
                }

                if (rotate || bUsePrintImageOffset)
                {
                    cardSide.AddLabel(Resources.ImagePlacement + ":", 8, true, false);
                }

                if (cardSide.FrontSide)
                {
                    // front side
                    if (frontX != 0) 
                    {
                        Image bm;

                        // Metric values are rounded to one decimal and inch values to three, with
                        // midpoints rounded away from zero. For example, 1.25 mm shows as 1.3mm,
                        // and 0.0625 inch shows as 0.063 with an inch mark.
                        decimal pValue = bAreaMetric ? Math.Round(frontX, 1, MidpointRounding.AwayFromZero) : Math.Round(frontX, 3, MidpointRounding.AwayFromZero);

                        // The arrow follows the on-screen direction. In landscape an X offset is
                        // drawn vertically (positive is up); in portrait it is drawn horizontally
                        // (positive is right).
                        if (printerProps.PrintLandscape)
                        {
                            bm = (frontX > 0) ? Resources.DirectUp.ToBitmap() : Resources.DirectDown.ToBitmap();
                        }
                        else
                        {
                            bm = (frontX > 0) ? Resources.DirectRight1.ToBitmap() : Resources.DirectLt1.ToBitmap();
                        }

                        // Arrow icons are scaled to 15 by 15 pixels and placed beside the value
                        // text.
                        Bitmap image = new Bitmap(bm, new Size(15, 15));

                        cardSide.AddImageLable("    " + pValue.ToString() + (bAreaMetric ? "mm" : "\""), image);
                    }

                    if (frontY != 0)
                    {
                        Image bm;

                        decimal pValue = bAreaMetric ? Math.Round(frontY, 1, MidpointRounding.AwayFromZero) : Math.Round(frontY, 3, MidpointRounding.AwayFromZero);

                        // For Y, landscape uses horizontal arrows (positive is right) and portrait
                        // uses vertical ones (positive is down).
                        if (printerProps.PrintLandscape)
                        {
                            bm = (frontY > 0) ? Resources.DirectRight1.ToBitmap() : Resources.DirectLt1.ToBitmap();
                        }
                        else
                        {
                            bm = (frontY > 0) ? Resources.DirectDown.ToBitmap() : Resources.DirectUp.ToBitmap();
                        }

                        Bitmap image = new Bitmap(bm, new Size(15, 15));

                        cardSide.AddImageLable("    " + pValue.ToString() + (bAreaMetric ? "mm" : "\""), image);
                    }
                }
                else
                {   // backSide
                    if (backX != 0)
                    {
                        Image bm;

                        decimal pValue = bAreaMetric ? Math.Round(backX, 1, MidpointRounding.AwayFromZero) : Math.Round(backX, 3, MidpointRounding.AwayFromZero);

                        // backSide flipped X & Y
                        if (printerProps.PrintLandscape)
                        {
                            // On the back, landscape X arrows are mirrored relative to the front:
                            // a positive offset points down instead of up.
                            bm = (backX > 0) ? Resources.DirectDown.ToBitmap() : Resources.DirectUp.ToBitmap();
                        }
                        else
                        {
                            bm = (backX > 0) ? Resources.DirectRight1.ToBitmap() : Resources.DirectLt1.ToBitmap();
                        }

                        Bitmap image = new Bitmap(bm, new Size(15, 15));

                        cardSide.AddImageLable("    " + pValue.ToString() + (bAreaMetric ? "mm" : "\""), image);
                    }

                    if (backY != 0)
                    {
                        Image bm;

                        decimal pValue = bAreaMetric ? Math.Round(backY, 1, MidpointRounding.AwayFromZero) : Math.Round(backY, 3, MidpointRounding.AwayFromZero);

                        if (printerProps.PrintLandscape)
                        {
                            // A positive back Y offset points left in landscape, opposite to the
                            // front, while in portrait it matches the front.
                            bm = (backY > 0) ? Resources.DirectLt1.ToBitmap() : Resources.DirectRight1.ToBitmap();
                        }
                        else
                        {
                            bm = (backY > 0) ? Resources.DirectDown.ToBitmap() : Resources.DirectUp.ToBitmap();
                        }

                        Bitmap image = new Bitmap(bm, new Size(15, 15));

                        cardSide.AddImageLable("    " + pValue.ToString() + (bAreaMetric ? "mm" : "\""), image);
                    }
                }

                // The rotate line is added only inside the front-or-double-sided branch, so a back
                // side that is not printed never shows it.
                if (printerProps.RotateImage180[cardSide.FrontSide ? (int)SideIndex.FRONT : (int)SideIndex.BACK])
                {
                    cardSide.AddLabel("    " + Resources.Rotate + " 180", 8, false, false);
                }
            }

            if (cardSide.FrontSide)
            {
                // Lamination is listed for either side whenever either laminator module exists.
                // The front reads the mode with true and the back with false, and the mode NONE
                // adds no lines.
                if (printerProps.DeviceConfig.LaminationModule1
                    || printerProps.DeviceConfig.LaminationModule2)
                {
                    RipLamination myOverlaminationMode = RipLamination.DEFAULT;

                    printerProps.RipConfig.GetPropValue(ref myOverlaminationMode, true);

                    if (myOverlaminationMode != RipLamination.NONE)
                    {
                        // The front heading uses the laminator menu caption. Each mode line
                        // repeats that caption and adds the caption of the matching menu item.
                        cardSide.AddLabel(mainForm.barSubItem_laminator.Caption + ":", 8, true, false);
                    }

                    switch (myOverlaminationMode)
                    {
                        case RipLamination.NONE:
                            break;
                        case RipLamination.FIRST:
                            cardSide.AddLabel("    " + mainForm.barSubItem_laminator.Caption + ": "
                                + mainForm.barCheckItem_frontLamFirst.Caption, 8, false, false);
                            break;
                        case RipLamination.LAM1:
                            cardSide.AddLabel("    " + mainForm.barSubItem_laminator.Caption + ": "
                                + mainForm.barCheckItem_frontUseLam1.Caption, 8, false, false);
                            break;
                        case RipLamination.LAM2:
                            cardSide.AddLabel("    " + mainForm.barSubItem_laminator.Caption + ": "
                                + mainForm.barCheckItem_frontUseLam2.Caption, 8, false, false);
                            break;
                    }
                }
            }
            else
            {
                if (printerProps.DeviceConfig.LaminationModule1 
                    || printerProps.DeviceConfig.LaminationModule2)
                {
                    RipLamination myOverlaminationMode = RipLamination.DEFAULT;

                    printerProps.RipConfig.GetPropValue(ref myOverlaminationMode, false);

                    if (myOverlaminationMode != RipLamination.NONE)
                    {
                        // The back heading is fixed text, and its mode lines reuse the front menu
                        // item captions.
                        cardSide.AddLabel("Lamination:", 8, true, false);
                    }

                    switch (myOverlaminationMode)
                    {
                        case RipLamination.NONE:
                            break;
                        case RipLamination.FIRST:
                            cardSide.AddLabel("    " + mainForm.barSubItem_laminator.Caption + ": "
                                + mainForm.barCheckItem_frontLamFirst.Caption, 8, false, false);
                            break;
                        case RipLamination.LAM1:
                            cardSide.AddLabel("    " + mainForm.barSubItem_laminator.Caption + ": "
                                + mainForm.barCheckItem_frontUseLam1.Caption, 8, false, false);
                            break;
                        case RipLamination.LAM2:
                            cardSide.AddLabel("    " + mainForm.barSubItem_laminator.Caption + ": "
                                + mainForm.barCheckItem_frontUseLam2.Caption, 8, false, false);
                            break;
                    }
                }
            }

            // A back side that is not printed ends here, after its title and lamination lines. The
            // sections that follow describe printed content.
            if (cardSide.FrontSide == false && bDoubleSide == false)
            {
                return true;
            }

            // Each intensity is read only when the ribbon has the matching panel: K resin
            // intensity needs a solid black panel, and YMC intensity needs a resin panel.
            String intensityYMCRibbon = String.Empty;
            String intensityKResinRibbon = String.Empty;

            if (bKResin == true)
            {
                printerProps.RipConfig.GetPropValue(RipProps.INTENSITY_KRESIN_RIBBON, ref intensityKResinRibbon);
            }

            if (bResin == true)
            {
                printerProps.RipConfig.GetPropValue(RipProps.INTENSITY_YMC_RIBBON, ref intensityYMCRibbon);
            }

            // An intensity is listed only when it is non-empty and not the text "0". The heading
            // appears if at least one of the two qualifies.
            if ((intensityYMCRibbon.Length > 0 && "0" != intensityYMCRibbon)
            ||  (intensityKResinRibbon.Length > 0 && "0" != intensityKResinRibbon))
            {
                cardSide.AddLabel(Resources.Color + " " + Resources.Intensity + ":", 8, true, false);

                if ((intensityYMCRibbon.Length > 0 && "0" != intensityYMCRibbon))
                {
                    cardSide.AddLabel("    " + Resources.RibbonYMC + " = " + intensityYMCRibbon, 8, false, false);
                }

                if ((intensityKResinRibbon.Length > 0 && "0" != intensityKResinRibbon))
                {
                    cardSide.AddLabel("    " + Resources.Panel_K_resin + " = " + intensityKResinRibbon, 8, false, false);
                }
            }

            // Colour correction is shown only for sides with a resin panel, and only for the three
            // named modes. DEFAULT or any other value adds no label.
            if (bResin)
            {
                if (eColorMatch == RipColorMatch.NONE)
                {
                    cardSide.AddLabel(Resources.ColorCorrection + ": ", 8, true, false);
                    cardSide.AddLabel("    " + Resources.None, 8, false, false);
                }
                else
                    if (eColorMatch == RipColorMatch.LEGACY)
                {
                    cardSide.AddLabel(Resources.ColorCorrection + ": ", 8, true, false);
                    cardSide.AddLabel("    " + Resources.Legacy, 8, false, false);
                }
                else
                    if (eColorMatch == RipColorMatch.VIVID)
                {
                    cardSide.AddLabel(Resources.ColorCorrection + ": ", 8, true, false);
                    cardSide.AddLabel("    " + Resources.Vibrant, 8, false, false);
                }
            }

            if (bPatch)
            {
                bool invertImage = false;
                bool autoInvertImage = false;
                // advanceImage comes directly from printerProps.FPanelNextPage rather than from
                // the RIP configuration.
                bool advanceImage = printerProps.FPanelNextPage;

                if (printerProps.RipConfig.GetPropValue(RipProps.FLUOR_UV_DUAL_TRANSFER, ref value))
                {
                    invertImage = Convert.ToBoolean(value);
                }

                if (printerProps.RipConfig.GetPropValue(RipProps.AUTO_INVERT_FPANEL, ref value))
                {
                    autoInvertImage = Convert.ToBoolean(value);
                }

                // The fluorescent heading appears only if one of the three options is on. One line
                // follows for each active option, in the order auto invert, dual transfer, next
                // page.
                if (invertImage || autoInvertImage || advanceImage)
                {
                    cardSide.AddLabel(mainForm.barSubItem_fluorescent.Caption + ":", 8, true, false);

                    if (autoInvertImage)
                    {
                        cardSide.AddLabel("    " + mainForm.barCheckItem_fluorInvert.Caption, 8, false, false);
                    }

                    if (invertImage)
                    {
                        cardSide.AddLabel("    " + mainForm.barCheckItem_fluorDualTransfer.Caption, 8, false, false);
                    }

                    if (advanceImage)
                    {
                        cardSide.AddLabel("    " + mainForm.barCheckItem_fPanelNextPage.Caption, 8, false, false);
                    }
                }
            }

            // flattener
            if (bDoubleSide == false && printerProps.DeviceConfig.Flattener)
            {
                // The flattener section needs single-sided printing, a flattener in the device,
                // FLATTEN set true and all four flattener properties readable. The && chain stops
                // at the first failed read.
                if (printerProps.RipConfig.GetPropValue(RipProps.FLATTEN, ref value) 
                && Convert.ToBoolean(value))
                {
                    string flattenTemp = "";
                    string flattenTime = "";
                    string flattenDelay = "";
                    string useFlattener = "";

                    if (printerProps.RipConfig.GetPropValue(RipProps.TEMP, ref flattenTemp)
                    &&  printerProps.RipConfig.GetPropValue(RipProps.TIME, ref flattenTime)
                    &&  printerProps.RipConfig.GetPropValue(RipProps.DELAY, ref flattenDelay)
                    &&  printerProps.RipConfig.GetPropValue(RipProps.USE_FLATTENER, ref useFlattener))
                    {
                        cardSide.AddLabel(mainForm.barSubItem_flattener.Caption + ":", 8, true, false);

                        // When USE_FLATTENER is true, only the flattener caption is shown;
                        // otherwise the individual values are listed.
                        if (Convert.ToBoolean(useFlattener))
                        {
                            cardSide.AddLabel("    " + mainForm.barCheckItem_flattener.Caption, 8, false, false);
                        }
                        else
                        {
                            // Time is stored in tenths, so a stored 25 shows as 2.5. Temperature
                            // and delay are shown exactly as read.
                            cardSide.AddLabel("    " + Resources.dwell + ": " + (Convert.ToInt32(flattenTime) / 10f).ToString(), 8, false, false);
                            cardSide.AddLabel("    " + Resources.temp + ": " + flattenTemp, 8, false, false);
                            cardSide.AddLabel("    " + Resources.delay + ": " + flattenDelay, 8, false, false);
                        }
                    }
                }
            }

            // haveColorCorrection records whether the ImageTransfer heading still needs to be
            // added. The image transfer section sets it to false when it writes that heading, so
            // the multipass line does not repeat it.
            bool haveColorCorrection = true;
            if (!bImgTransferMetric)
            {
                string imgTransfer = "";
                string defaultPosition = "";
                string position = "";
                // Dwell comes from this side's own transfer position property. The temperature
                // line uses the shared IMG_TRANS_POSITION value measured against its default.
                RipProps transposePosition = cardSide.FrontSide 
                    ? RipProps.FRONT_TRANS_POSITION 
                    : RipProps.BACK_TRANS_POSITION;

                printerProps.RipConfig.GetPropValue(RipProps.IMG_TRANS_POSITION, ref imgTransfer);
                printerProps.RipConfig.GetDefaultValue(RipProps.IMG_TRANS_POSITION, ref defaultPosition);
                printerProps.RipConfig.GetPropValue(transposePosition, ref position);

                haveColorCorrection = false;
                cardSide.AddLabel(Resources.ImageTransfer + ":", 8, true, false);
                // Dwell is stored in tenths, so a stored 35 shows as 3.5.
                cardSide.AddLabel("    " + Resources.dwell + ": " + (Convert.ToInt32(position) / 10f).ToString(), 8, false, false);
                // Shown as a difference from the default. For example, 180 with a default of 175
                // shows 5, and a value below the default shows a negative number.
                int pValue = Convert.ToInt32(imgTransfer) - Convert.ToInt32(defaultPosition);

                cardSide.AddLabel("    " + Resources.temp + ": " + pValue.ToString(), 8, false, false);
            }

            string imgTransferMultipass = "";
            // Multipass is a per-side setting. The same property decides the extra pass counted in
            // GetCardSideTransferFilms.
            RipProps multipass = cardSide.FrontSide ? RipProps.FRONT_MULTPASS : RipProps.BACK_MULTPASS;

            // multipass
            if (printerProps.RipConfig.GetPropValue(multipass, ref imgTransferMultipass)
            && Convert.ToBoolean(imgTransferMultipass))
            {
                if (haveColorCorrection)
                {
                    cardSide.AddLabel(Resources.ImageTransfer + ":", 8, true, false);
                }

                cardSide.AddLabel("    " + Resources.Multipass + " " + Resources.Enabled, 8, false, false);
            }

            //*********************************
            // IMAGE ADJUST
            //*********************************
            if (bKResin)
            {
                // Image adjust and security labels apply only to sides whose ribbon has a solid
                // black panel.
                bool bUnderage21 = false;
                bool bUsePatchKIntensity = false;
                bool bBlackUnderYMC = false;
                int PatchKColor = -1;

                if (printerProps.RipConfig.GetPropValue(RipProps.UNDERAGE_USA, ref value))
                {
                    bUnderage21 = Convert.ToBoolean(value);
                }
                // INVERT_BLACK and FPANEL_INTENSITY are read only when USE_FPANEL can be read.
                // Otherwise PatchKColor stays -1.
                if (printerProps.RipConfig.GetPropValue(RipProps.USE_FPANEL, ref value))
                {
                    bUsePatchKIntensity = Convert.ToBoolean(value);
                    if (printerProps.RipConfig.GetPropValue(RipProps.INVERT_BLACK, ref value))
                    {
                        bBlackUnderYMC = Convert.ToBoolean(value);
                    }
                    if (printerProps.RipConfig.GetPropValue(RipProps.FPANEL_INTENSITY, ref value))
                    {
                        // The stored integer is treated as an ARGB colour, and only its red byte
                        // is shown. For example, 0x00FF8040 gives R = 255.
                        PatchKColor = Color.FromArgb(Convert.ToInt32(value)).R;
                    }
                }

                bool bImageOnly = printerProps.TextImageOnly;

                // The K resin heading is added whenever one of the four conditions holds. A side
                // without resin always gets the heading, plus a dither line for the three named
                // dither modes.
                if ((bUsePatchKIntensity && bResin)
                    ||  (bBlackUnderYMC)
                    ||  (bImageOnly)
                    ||  (bResin == false))
                {
                    cardSide.AddLabel(Resources.KResinPrinting + ":", 8, true, false);

                    if (bUsePatchKIntensity && bResin)
                    {
                        cardSide.AddLabel("    " + Resources.UseKResinInImage + " (" + PatchKColor + ")", 8, false, false);
                    }

                    // Black under YMC is listed only together with the K intensity option and a
                    // resin panel.
                    if (bBlackUnderYMC && bUsePatchKIntensity && bResin)
                    {
                        cardSide.AddLabel("    " + Resources.YMCunderK, 8, false, false);
                    }

                    if (bImageOnly && bResin)
                    {
                        cardSide.AddLabel("    " + Resources.YMCBlackText, 8, false, false);
                    }

                    if (bResin == false)
                    {
                        RipResinDither eDither = RipResinDither.DEFAULT; 
                        printerProps.RipConfig.GetPropValue(ref eDither);

                        // Only GRAPHIC1, GRAPHIC2 and PHOTO1 produce a line. DEFAULT and any other
                        // value leave the heading without a dither line.
                        switch (eDither)
                        {
                            case RipResinDither.GRAPHIC1:
                                cardSide.AddLabel("    " + Resources.DitherType + ": " + Resources.Graphics, 8, false, false);
                                break;
                            case RipResinDither.GRAPHIC2:
                                cardSide.AddLabel("    " + Resources.DitherType + ": " + Resources.Graphics2, 8, false, false);
                                break;
                            case RipResinDither.PHOTO1:
                                cardSide.AddLabel("    " + Resources.DitherType + ": " + Resources.Photos, 8, false, false);
                                break;
                        }
                    }
                }

                //*********************************
                // SECURITY
                //*********************************
                if (bUnderage21)
                {
                    // The security section lists resin scramble when UNDERAGE_USA reads as true.
                    cardSide.AddLabel(Resources.Security + ":", 8, true, false);

                    if (bUnderage21)
                    {
                        cardSide.AddLabel("    " + Resources.ResinScramble, 8, false, false);
                    }
                }
            }

            // transfer film
            cardSide.AddLabel(Resources.TransferFilm + ":", 8, true, false);
            // Transfer film usage is always the last entry for every side that reaches this point.
            // The count shown is this side's own, while the warning icon depends on the total over
            // all sides in use.
            int transferFilmCount = GetCardSideTransferFilms(printerProps, cardSide.FrontSide);
            String countString = "  " + Resources.Usage + ": " + transferFilmCount;

            if (IsTransferFilmsUsageExceeded(printerProps) == true)
            {
                // An exclamation icon, scaled to 13 by 13 pixels, marks the usage line when the
                // total exceeds the limit.
                Bitmap image = new Bitmap(Resources.Exclamation_32x32, new Size(13, 13));
                cardSide.AddImageLable(countString, image);
            }
            else
            {
                cardSide.AddLabel("  " + countString, 8, false, false);
            }

            return true;
        }
        #endregion Defined Areas Initialization

        /// <summary>
        /// True when the whole card needs more than four transfer films. For example, a front of 3
        /// and a back of 2 on a double-sided card gives 5, which exceeds 4. One side needs at most
        /// 4, so a single-sided card never exceeds the limit.
        /// </summary>
        public static bool IsTransferFilmsUsageExceeded(PrinterProperties printerProperties)
        {
            return 4 < GetTotalTransferFilmsUsage(printerProperties);
        }

        /// <summary>
        /// The front is always counted. The back is added only when a flipper module exists and
        /// DOUBLE_PANEL_SIDE reads true.
        /// </summary>
        private static int GetTotalTransferFilmsUsage(PrinterProperties printerProperties)
        {
            bool isEnabled = false;

            if (printerProperties.DeviceConfig.FlipperModule)
            {
                string value = "false";
                if (printerProperties.RipConfig.GetPropValue(RipProps.DOUBLE_PANEL_SIDE, ref value))
                {
                    isEnabled = Convert.ToBoolean(value);
                }
            }

            int totalCount = GetCardSideTransferFilms(printerProperties, true);

            if (isEnabled == true) // front and back sides
            {
                totalCount += GetCardSideTransferFilms(printerProperties, false);
            }

            return totalCount;
        }

        /// <summary>
        /// Counts the transfer passes one side needs, from 0 to 4. It returns 0 when printing is
        /// disabled. Otherwise it counts 1 for the base transfer, plus 1 for each of: a patch panel
        /// with dual transfer on, a solid black panel with a fluorescent text panel and
        /// UNDERAGE_USA on, and multipass on. For example, a patch panel with dual transfer and
        /// multipass gives 3.
        /// </summary>
        private static int GetCardSideTransferFilms(PrinterProperties printerProperties, bool isFrontSide)
        {
            if (printerProperties.DisablePrinting)
            {
                return 0;
            }

            int tfCnt = 1; // initial image transfer, always need

            var colors = GetCardSideColors(printerProperties, isFrontSide);
            if (colors != null)
            {
                if (colors.FirstOrDefault(x => x.eColor == RipPanelColor.PATCH) != null)
                {
                    string value = string.Empty;
                    bool bPatch = false;
                    if (printerProperties.RipConfig.GetPropValue(RipProps.FLUOR_UV_DUAL_TRANSFER, ref value))
                    {
                        bPatch = Convert.ToBoolean(value);
                    }
                    if (bPatch)
                    {
                        tfCnt++;       // extra transfer pass
                    }
                }

                if (colors.FirstOrDefault(x => x.eColor == RipPanelColor.BLACK
                                                 && x.eComposition == RipPanelComposition.SOLID) != null)
                {
                    bool bSecurity = colors.FirstOrDefault(x => x.eColor == RipPanelColor.FLOURESCENT
                                                           && (x.eComposition == RipPanelComposition.TEXT
                                                            || x.eComposition == RipPanelComposition.GRAPHIC_TEXT)) != null;

                    string value = string.Empty;
                    bool security = false;
                    if (printerProperties.RipConfig.GetPropValue(RipProps.UNDERAGE_USA, ref value))
                    {
                        security = Convert.ToBoolean(value);
                    }
                    if (security && bSecurity)  // solid resin / security test.
                    {
                        tfCnt++;    // extra transfer pass
                    }
                }
            }

            // Multipass is counted even when no ribbon was resolved, since it depends only on this
            // side's property.
            string multipassEnabled = "";
            RipProps multipass = isFrontSide ? RipProps.FRONT_MULTPASS : RipProps.BACK_MULTPASS;

            // multipass
            if (printerProperties.RipConfig.GetPropValue(multipass, ref multipassEnabled)
            && Convert.ToBoolean(multipassEnabled))
            {
                tfCnt++;    // extra transfer pass
            }

            return tfCnt;
        }

        /// <summary>
        /// Adds a ribbon colour heading and one colour entry for each panel of this side, with the
        /// last-panel flag true only for the final one. With no resolved ribbon it adds nothing.
        /// Always returns true.
        /// </summary>
        public static bool SetImageColor(PrinterProperties printerProps, CardSide cardSide)
        {
            List<RipConfigRibbon.Panel> Colors = GetCardSideColors(printerProps, cardSide.FrontSide);

            if (Colors != null)
            {
                cardSide.AddLabel(Resources.Ribbon + " " + Resources.Color + ":", 8, true, false);
                int counter = 0;
                foreach (RipConfigRibbon.Panel panel in Colors)
                {
                    // counter is incremented before the comparison, so with 3 panels the flags are
                    // false, false, true.
                    bool lastPanel = (Colors.Count <= (++counter));
                    cardSide.AddPanelColor(panel.eColor, panel.eComposition, lastPanel);
                }
            }

            return true;
        }

        /// <summary>
        /// Resolves the panel list of one side from two things: the side's panel string and the
        /// ribbon whose DeviceID equals the configured ID. If the panel string is read but empty,
        /// its default is used. Returns null when the ID cannot be read or matches no known ribbon.
        /// </summary>
        public static List<RipConfigRibbon.Panel> GetCardSideColors(
            PrinterProperties printerProps,
            bool bFront)
        {
            List<RipConfigRibbon.Panel> returnValue = null;
            string film = "";
            string strRibbonID = "";
            RipConfigRibbon currentRibbon = null;
            RipProps current_sidePanels = bFront ? RipProps.FRONT_PANELS : RipProps.BACK_PANELS;

            if (printerProps.RipConfig.GetPropValue(current_sidePanels, ref film))
            {
                if (film.Length == 0)
                {
                    printerProps.RipConfig.GetDefaultValue(current_sidePanels, ref film);
                }
            }
            if (printerProps.RipConfig.GetPropValue(RipProps.ID, ref strRibbonID))
            {
                // The ID text is converted inside the predicate, once for each ribbon compared,
                // until a match is found.
                currentRibbon = printerProps.RipConfig.GetRibbons().FirstOrDefault(x => Convert.ToInt32(strRibbonID) == x.DeviceID);
            }

            if (currentRibbon != null)
            {
                returnValue = printerProps.RipConfig.GetCardSidePanels(currentRibbon, film, bFront);
            }
            return returnValue;
        }

        /// <summary>
        /// True only for PVC and white PVC card types. A failed read leaves DEFAULT, which counts
        /// as neither.
        /// </summary>
        public static bool IsPvcCardType(PrinterProperties printerProperties)
        {
            var result = RipCardType.DEFAULT;
            printerProperties.RipConfig.GetPropValue(ref result);
            return (RipCardType.PVC == result) || (RipCardType.WHITE_PVC == result);
        }

        #region VisualStudio Generated Code

        /// <summary>
        /// When disposing is true, disposes the component container as well as the control's own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the split container with cardSide1 in Panel1 and cardSide2 in Panel2, taking
        /// layout values from the resource file. Both views start with editing and grid off,
        /// FrontSide false and the Inhibit filter until InitializeView runs.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Card));
            this.splitContainer_card = new System.Windows.Forms.SplitContainer();
            this.cardSide1 = new HDP6600.DriverUI.frm.PrinterControls.CardSide();
            this.cardSide2 = new HDP6600.DriverUI.frm.PrinterControls.CardSide();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_card)).BeginInit();
            this.splitContainer_card.Panel1.SuspendLayout();
            this.splitContainer_card.Panel2.SuspendLayout();
            this.splitContainer_card.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer_card
            // 
            this.splitContainer_card.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitContainer_card, "splitContainer_card");
            this.splitContainer_card.Name = "splitContainer_card";
            // 
            // splitContainer_card.Panel1
            // 
            this.splitContainer_card.Panel1.Controls.Add(this.cardSide1);
            // 
            // splitContainer_card.Panel2
            // 
            this.splitContainer_card.Panel2.Controls.Add(this.cardSide2);
            // 
            // cardSide1
            // 
            this.cardSide1.DefinedDrawFilter = HDP6600.DriverUI.frm.PrinterControls.DefinedAreaType.Inhibit;
            resources.ApplyResources(this.cardSide1, "cardSide1");
            this.cardSide1.EnableEdit = false;
            this.cardSide1.FrontSide = false;
            this.cardSide1.ImageScale = 2.3F;
            this.cardSide1.Name = "cardSide1";
            this.cardSide1.Portrait = false;
            this.cardSide1.ShowGrid = false;
            // 
            // cardSide2
            // 
            this.cardSide2.DefinedDrawFilter = HDP6600.DriverUI.frm.PrinterControls.DefinedAreaType.Inhibit;
            resources.ApplyResources(this.cardSide2, "cardSide2");
            this.cardSide2.EnableEdit = false;
            this.cardSide2.FrontSide = false;
            this.cardSide2.ImageScale = 2.3F;
            this.cardSide2.Name = "cardSide2";
            this.cardSide2.Portrait = false;
            this.cardSide2.ShowGrid = false;
            // 
            // Card
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer_card);
            this.Name = "Card";
            this.splitContainer_card.Panel1.ResumeLayout(false);
            this.splitContainer_card.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_card)).EndInit();
            this.splitContainer_card.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion VisualStudio Generated Code

        /// <summary>
        /// InitializeComponent does not assign this container, so Dispose checks it for null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the front view in Panel1 and the back view in Panel2.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer_card;
        /// <summary>
        /// The front view once InitializeView has run.
        /// </summary>
        private CardSide cardSide1;
        /// <summary>
        /// The back view once InitializeView has run. It is hidden by collapsing Panel2 when only
        /// one side is shown.
        /// </summary>
        private CardSide cardSide2;
    }
}
