/*
 * Edits the rectangular regions (defined areas) on both card sides, kept in millimetres: inhibit,
 * resin (K panel) active or keep-out, colour (ICC) active or keep-out, and half panel.
 * InitializeView copies the stored rectangles and per-side enable flags from PrinterProperties
 * onto two CardSide canvases, one per tab page. Update helpers then sync the area checkboxes, each
 * canvas's draw filter, the resize spin edits and the add-area menu. Checkbox handlers write the
 * enable flags back as the user toggles them, and mouse and key handlers select, drag, resize and
 * delete areas through a shared Tracker. SaveImageAreas rebuilds the stored lists from the
 * canvases whenever the control's visibility changes or the owner closes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using global::DriverUI.dvm;
using HDP6600.DriverUI.utl.PrinterControls;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using global::DriverUI.frm;
using global::DriverUI.frm.PrinterControls;
using global::DriverUI.frm.Properties;

namespace HDP6600.DriverUI.frm.PrinterControls
{
    public partial class DefinedAreas : XtraUserControl, IPrinterControl
    {
        #region Member Data

        /// <summary>
        /// Upper limit on areas of one type on one side. dropDownButton_addArea_Click adds only
        /// while the current count is below it, so a tenth area is accepted and an eleventh attempt
        /// shows the error box instead.
        /// </summary>
        private readonly int _maxAreaCount = 10;
        /// <summary>
        /// Columns trimmed from the left of a rendered PRN page before it becomes the alignment
        /// image. Together with the right crop, 208 columns are removed: a page 1100 pixels wide
        /// becomes an image 892 wide that starts at column 88.
        /// </summary>
        private readonly int _alignPrnCropLeft = 88; // lines
        /// <summary>
        /// Columns trimmed from the right edge of the rendered page. The rendered bitmap must be
        /// wider than both crops combined for the crop rectangle to have a positive width.
        /// </summary>
        private readonly int _alignPrnCropRight = 120; // lines
        /// <summary>
        /// Scale given to both canvases in InitializeView, replacing the 2.6 that the designer
        /// sets.
        /// </summary>
        private const float _cardImageScale = 4.8F;

        /// <summary>
        /// Settings being edited. InitializeView sets this field, and most handlers here read or
        /// write it, so InitializeView must run before the user can interact with the page.
        /// </summary>
        private PrinterProperties _printerProps;
        /// <summary>
        /// Drag state for moving or resizing the selected area. cardSide_MouseDown creates it on a
        /// hit, cardSide_MouseMove feeds it, and cardSide_MouseUp or a missed click clears it. Both
        /// card sides share the one instance.
        /// </summary>
        private Tracker _tracker;

        #endregion  // Member Data

        /// Public Methods ---
        public DefinedAreas()
        {
            // Only builds the designer controls. No printer data is attached until InitializeView
            // is called.
            InitializeComponent();
        }

        /***********************************************************************
         * IPrinterControl interface
         **********************************************************************/
        #region IPrinterControl interface

        public bool InitializeView(PrinterProperties printerProps)
        {
            // Output buffer shared by the GetPropValue calls below. Each successful call
            // overwrites it, so each test reads the value from its own call.
            string str = "";

            // Assigned before any checkbox is touched, because assigning Checked later in this
            // method can raise the CheckedChanged handlers, and those read and write
            // _printerProps.
            _printerProps = printerProps;

            // Enter default card size
            cardSide1.FrontSide = true;
            // Both canvases are made editable and given the larger scale. FrontSide is the value
            // later passed to Card.GetCardSideColors to pick this side's ribbon panels.
            cardSide2.FrontSide = false;
            cardSide1.EnableEdit = true;
            cardSide2.EnableEdit = true;
            cardSide1.ImageScale = _cardImageScale;
            cardSide2.ImageScale = _cardImageScale;

            // NOTE: portrait is opposite landscape control & line-up
            cardSide1.Portrait = !printerProps.PrintLandscape;
            // A canvas is in portrait whenever printing is not landscape.
            cardSide2.Portrait = !printerProps.PrintLandscape;
            // Both sizes are set inside one try block, so if the first call throws, the second
            // canvas keeps its earlier size. Argument, format and overflow errors are swallowed
            // and initialisation continues.
            try
            {
                // Card length is passed before width; Portrait, set above, decides how the canvas
                // lays them out.
                cardSide1.SetCardSize(printerProps.CardLength_mm(), printerProps.CardWidth_mm());
                cardSide2.SetCardSize(printerProps.CardLength_mm(), printerProps.CardWidth_mm());
            }
            catch (ArgumentException) { }
            catch (FormatException) { }
            catch (OverflowException) { }

            MainForm mainForm = this.ParentForm as MainForm;

            // get card color indicators
            Card.InitCardSideDetails(cardSide1, printerProps);
            Card.InitCardSideDetails(cardSide2, printerProps);

            cardSide1.RemoveDefinedArea(null);
            cardSide2.RemoveDefinedArea(null);

            // render defined color areas
            for (int side = 0; side < 2; side++)
            {
                // Index 0 of every per-side list belongs to cardSide1 (front) and index 1 to
                // cardSide2 (back). SaveImageAreas writes the lists back with the same mapping.
                CardSide cardSide = side == 0 ? cardSide1 : cardSide2;

                // Each stored list is replayed with its matching type: the resin lists become the
                // K panel types and the ICC lists become the colour types.
                printerProps.DefinedAreas.InhibitAreas[side].ForEach(rect => cardSide.AddDefinedArea(rect, DefinedAreaType.Inhibit));
                printerProps.DefinedAreas.ResinKeepOutAreas[side].ForEach(rect => cardSide.AddDefinedArea(rect, DefinedAreaType.KPanelKeepOut));
                printerProps.DefinedAreas.ResinActiveAreas[side].ForEach(rect => cardSide.AddDefinedArea(rect, DefinedAreaType.KPanelActive));
                printerProps.DefinedAreas.IccKeepOutAreas[side].ForEach(rect => cardSide.AddDefinedArea(rect, DefinedAreaType.IccKeepOut));
                printerProps.DefinedAreas.IccActiveAreas[side].ForEach(rect => cardSide.AddDefinedArea(rect, DefinedAreaType.IccActive));
                printerProps.DefinedAreas.HalfPanelAreas[side].ForEach(rect => cardSide.AddDefinedArea(rect, DefinedAreaType.HalfPanel));
            }


            // if manual duplex print enabled
            if (printerProps.RipConfig.GetPropValue(RipProps.PostPrintAxis, ref str))
            {
                // The back tab is enabled or disabled from PostPrintAxis only when that property
                // is present; otherwise it keeps its designer state. Convert.ToBoolean throws a
                // FormatException for any text other than true or false, in any letter case.
                xtraTabPage_side2.PageEnabled = Convert.ToBoolean(str);
            }

            // check if region of printer is metric
            bool metric = RegionInfo.CurrentRegion.IsMetric;

            // check if units are specifically defined
            if (printerProps.RipConfig.GetPropValue(RipProps.PostPrintLength, ref str) && str.Length > 0)
            {
                 // A non-empty PostPrintLength value overrides the region default: true selects
                 // millimetres and false selects inches.
                 metric = Convert.ToBoolean(str);
            }

            // The mm and inches boxes share radio group 3, so checking one clears the other. Only
            // the inches box has a handler, and it reformats the spin edits for either change.
            if (metric)
            {
                checkEdit_mm.Checked = true;
            }
            else
            {
                checkEdit_inches.Checked = true;
            }

            // The order matters. The checkboxes are set from the stored flags first, then each
            // canvas's filter is built from them, and only then are the spins and the add menu
            // refreshed. The checkbox pass covers only the visible side, but both canvases get a
            // filter built from those same checkbox states.
            updateDefinedAreaCheckItems();
            updateDefinedAreaFilter(cardSide1);
            updateDefinedAreaFilter(cardSide2);
            updateResizeSpinEdit();
            updateAddAreaButtons();

            cardSide1.Refresh();
            cardSide2.Refresh();


            // Returns true whenever the method completes; only the card-size errors are caught
            // here.
            return (true);
        }

        /// <summary>
        /// Saves the canvases' areas into _printerProps when the owner closes the page.
        /// </summary>
        public void OnClose(object sender, EventArgs e)
        {
            SaveImageAreas();
        }

        #endregion  // IPrinterControl interface


        /// Event Handlers ---
        #region Event Handlers

        /***********************************************************************
        * DefinedAreas Events
        **********************************************************************/
        private void DefinedAreas_VisibleChanged(object sender, EventArgs e)
        {
            // Runs on every visibility change, showing as well as hiding, so the stored lists
            // match the canvases each time the page is left.
            SaveImageAreas();
        }

        /***********************************************************************
        * xtraTabControl_definedArea Events
        **********************************************************************/
        #region xtraTabControl_definedArea Events

        private void xtraTabControl_definedArea_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            // During the change the page being left is taken as the visible one, so its selection
            // is cleared and no area stays selected on that side.
            CardSide cardSide = xtraTabPage_side1.Visible ? cardSide1 : cardSide2;

            // clear selections
            cardSide.DefinedDrawObjects.ForEach(item => item.Selected = false);
        }

        /// <summary>
        /// Rebuilds the side-specific panel state for the newly shown side. Checkbox values changed
        /// by updateDefinedAreaCheckItems run their handlers, which also rebuild the visible
        /// canvas's filter. When no checkbox value changes, the filter stays as it was.
        /// </summary>
        private void xtraTabControl_definedArea_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            updateDefinedAreaCheckItems();
            updateResizeSpinEdit();
            updateAddAreaButtons();

            // Each canvas gets four labels on every page change. The third label names the side
            // and is bold; the others are empty text with the same size.
            cardSide1.AddLabel("", 12, false, true);
            cardSide1.AddLabel("", 12, false, false);
            cardSide1.AddLabel(Resources.FrontSide + ":", 12, true, false);
            cardSide1.AddLabel("", 12, false, false);

            cardSide2.AddLabel("", 12, false, true);
            cardSide2.AddLabel("", 12, false, false);
            cardSide2.AddLabel(Resources.BackSide + ":", 12, true, false); // bold
            cardSide2.AddLabel("", 12, false, false);

            MainForm mainForm = this.ParentForm as MainForm;

            // get card color indicators
            Card.InitCardSideDetails(cardSide1, _printerProps);
            Card.InitCardSideDetails(cardSide2, _printerProps);
        }

        #endregion

        #region Spin Edit

        /// <summary>
        /// Syncs the four resize spin edits with the selected area on the visible side. It sets the
        /// mask and step for the chosen unit, enables the spins only while an area is selected, and
        /// loads the area rectangle, converting from millimetres when inches are shown. It is
        /// called after every selection, drag, resize, delete or unit change.
        /// </summary>
        private void updateResizeSpinEdit()
        {
            // Inches show two decimals and step by 0.01, and millimetres show one decimal and step
            // by 0.1. One spin click therefore moves an edge by 0.254 mm in inches mode or 0.1 mm
            // in mm mode.
            spinEdit_resizeHeight.Properties.EditMask = checkEdit_inches.Checked ? "0.00" : "00.0";
            spinEdit_resizeX.Properties.EditMask = checkEdit_inches.Checked ? "0.00" : "00.0";
            spinEdit_resizeY.Properties.EditMask = checkEdit_inches.Checked ? "0.00" : "00.0";
            spinEdit_resizeWidth.Properties.EditMask = checkEdit_inches.Checked ? "0.00" : "00.0";

            spinEdit_resizeHeight.Properties.Increment = checkEdit_inches.Checked ? (decimal)0.01 : (decimal)0.1;
            spinEdit_resizeX.Properties.Increment = checkEdit_inches.Checked ? (decimal)0.01 : (decimal)0.1;
            spinEdit_resizeY.Properties.Increment = checkEdit_inches.Checked ? (decimal)0.01 : (decimal)0.1;
            spinEdit_resizeWidth.Properties.Increment = checkEdit_inches.Checked ? (decimal)0.01 : (decimal)0.1;

            CardSide cardSide = xtraTabPage_side1.Visible ? cardSide1 : cardSide2;
            if (cardSide == null)
            {
                throw new ArgumentNullException("cardSide");
            }
            // Only the first selected area is edited. The mouse handlers in this file select an
            // area only when none is already selected.
            DrawObj drawObj = cardSide.DefinedDrawObjects.FirstOrDefault(item => item.Selected);

            // With no selection, the whole resize group and both unit radios are disabled.
            groupBox_resize.Enabled = drawObj != null;
            spinEdit_resizeHeight.Enabled = drawObj != null;
            spinEdit_resizeX.Enabled = drawObj != null;
            spinEdit_resizeY.Enabled = drawObj != null;
            spinEdit_resizeWidth.Enabled = drawObj != null;
            checkEdit_inches.Enabled = drawObj != null;
            checkEdit_mm.Enabled = drawObj != null;

            if (drawObj != null)
            {
                // lock spin edits except vertical position for half panel
                if (DefinedAreaType.HalfPanel == drawObj.AreaType)
                {
                    // The group is re-enabled explicitly so Y stays editable. X, width and height
                    // stay locked, so a half panel can only slide vertically.
                    groupBox_resize.Enabled = true;
                    spinEdit_resizeHeight.Enabled = false;
                    spinEdit_resizeX.Enabled = false;
                    spinEdit_resizeWidth.Enabled = false;
                }

                // Stored values are millimetres and are divided by 25.4 for inches. An X of 38.2
                // mm shows as 1.50 in, and 25.4 mm shows as 1.00.
                spinEdit_resizeX.EditValue = checkEdit_inches.Checked ? drawObj.AreaRect.Location.X / 25.4F : drawObj.AreaRect.Location.X;
                spinEdit_resizeY.EditValue = checkEdit_inches.Checked ? drawObj.AreaRect.Location.Y / 25.4F : drawObj.AreaRect.Location.Y;
                // In portrait, AreaRect.Width goes to the Width spin. In landscape the two spins
                // swap: a 12.7 by 87.69 mm area shows Height 12.70 and Width 87.69 (0.50 and 3.45
                // in inches). spinEdit_resize_KeyDown applies the same swap when writing the
                // values back.
                if (cardSide.Portrait)
                {
                    spinEdit_resizeWidth.EditValue = checkEdit_inches.Checked ? drawObj.AreaRect.Width / 25.4F : drawObj.AreaRect.Width;
                    spinEdit_resizeHeight.EditValue = checkEdit_inches.Checked ? drawObj.AreaRect.Height / 25.4F : drawObj.AreaRect.Height;
                }
                else
                {
                    spinEdit_resizeHeight.EditValue = checkEdit_inches.Checked ? drawObj.AreaRect.Width / 25.4F : drawObj.AreaRect.Width;
                    spinEdit_resizeWidth.EditValue = checkEdit_inches.Checked ? drawObj.AreaRect.Height / 25.4F : drawObj.AreaRect.Height;
                }
            }
        }

        #endregion

        #region Add Area

        /// <summary>
        /// Enables each add-menu item from its checkbox and gives the drop-down button a default
        /// caption when it has none. It then enables the button and its group when any area type is
        /// on.
        /// </summary>
        private void updateAddAreaButtons()
        {
            bool add = false;

            // Every item in the bar manager is cast to BarButtonItem; all six items registered in
            // the designer are of that type.
            foreach (BarButtonItem button in barManager_addArea.Items)
            {
                // Each item starts disabled, so an item that matches none of the branches below
                // stays disabled.
                button.Enabled = false;

                if (button == barButton_kpanel)
                {
                    button.Enabled = checkEdit_kPanel.Checked;
                }
                else if (button == barButton_color)
                {
                    button.Enabled = checkEdit_color.Checked;
                }
                else if (button == barButton_inhibit)
                {
                    button.Enabled = checkEdit_inhibit.Checked;
                }
                else if (button == barButton_magStripe)
                {
                    // The magnetic stripe, signature and smart chip presets create Inhibit areas
                    // in dropDownButton_addArea_Click, so they follow the inhibit checkbox.
                    button.Enabled = checkEdit_inhibit.Checked;
                }
                else if (button == barButton_signature)
                {
                    button.Enabled = checkEdit_inhibit.Checked;
                }
                else if (button == barButton_smartChip)
                {
                    button.Enabled = checkEdit_inhibit.Checked;
                }

                // An empty caption takes the first enabled item in bar-manager order, and that
                // order begins with the magnetic stripe item. With only inhibit checked and no
                // caption, the button therefore shows the magnetic stripe caption.
                if (button.Enabled && dropDownButton_addArea.Text == "")
                {
                    dropDownButton_addArea.Text = button.Caption;
                }
            }

            // Half panel also enables the button and group, although no menu item in the designer
            // adds a half panel area.
            if (checkEdit_kPanel.Checked)
            {
                add = true;
            }
            if (checkEdit_color.Checked)
            {
                add = true;
            }
            if (checkEdit_halfPanel.Checked)
            {
                add = true;
            }
            if (checkEdit_inhibit.Checked)
            {
                add = true;
            }

            dropDownButton_addArea.Enabled = add;
            groupBox_addArea.Enabled = add;
        }

        /// <summary>
        /// Sets the area checkboxes and their active or keep-out radios for the visible side from
        /// the stored per-side flags. Each checkbox is enabled only when this side's ribbon panels
        /// and RIP settings support that type. A checkbox is cleared again when its type has no
        /// areas on the canvas. Checked assignments can raise the wired handlers, so this pass can
        /// also write flags back and add default areas.
        /// </summary>
        private void updateDefinedAreaCheckItems()
        {
            bool overlay = false;
            int side = xtraTabPage_side1.Visible ? 0 : 1;

            CardSide cardSide = xtraTabPage_side1.Visible ? cardSide1 : cardSide2;

            // A null panel list leaves every checkbox as it was.
            List<RipConfigRibbon.Panel> panels = Card.GetCardSideColors(_printerProps, cardSide.FrontSide);
            if (panels != null)
            {
                string str = "";

                // check if overlay printing
                if (_printerProps.RipConfig.GetPropValue(RipProps.OverlayPosition, ref str))
                {
                    // Overlay printing is one of the three conditions for the K panel checkbox
                    // below.
                    overlay = Convert.ToBoolean(str);
                }

                RipColorMatch eColorMatch = RipColorMatch.Disabled;
                // The colour-match mode starts as Disabled before the read. Only the Standard,
                // iccEnable and iccDisable modes allow colour areas.
                _printerProps.RipConfig.GetPropValue(ref eColorMatch);

                // enable and set color checkbox
                if (panels.FirstOrDefault(x => x.eColor == RipPanelColor.Color) != null &&
                   (RipColorMatch.Standard == eColorMatch || RipColorMatch.iccEnable == eColorMatch || RipColorMatch.iccDisable == eColorMatch))
                {
                    // The colour box is on when either the ICC active flag or the ICC keep-out
                    // flag is set for this side.
                    checkEdit_color.Checked = _printerProps.EnableAreaIccActive[side] || _printerProps.EnableAreaIccKeepOut[side];
                    checkEdit_color.Enabled = true;
                }
                else
                {
                    checkEdit_color.Checked = false;
                    checkEdit_color.Enabled = false;
                }

                if (checkEdit_color.Checked)
                {
                    // The two colour radios share group 5. When both flags are true, the later
                    // keep-out assignment leaves keep-out as the selected radio.
                    checkEdit_color_active.Checked = _printerProps.EnableAreaIccActive[side];
                    checkEdit_color_keepOut.Checked = _printerProps.EnableAreaIccKeepOut[side];
                    // disable checkbox if no areas are present
                    DefinedAreaType filter = checkEdit_color_active.Checked ? DefinedAreaType.IccActive : DefinedAreaType.IccKeepOut;
                    // For example, if colour is on with active selected but the canvas has no
                    // IccActive areas, the box is cleared again here.
                    if (cardSide.DefinedAreaCount(filter) == 0)
                    {
                        checkEdit_color.Checked = false;
                    }
                }

                // enable and set kPanel checkbox
                if (overlay &&
                    panels.FirstOrDefault(x => x.eColor == RipPanelColor.Clear && x.eComposition == RipPanelComposition.KPanel) != null &&
                    panels.FirstOrDefault(x => x.eColor == RipPanelColor.Color) != null)
                {
                    // K panel areas need overlay printing plus both a clear K panel panel and a
                    // colour panel on this side.
                    checkEdit_kPanel.Checked = _printerProps.EnableAreaResinActive[side] || _printerProps.EnableAreaResinKeepOut[side];
                    checkEdit_kPanel.Enabled = true;
                }
                else
                {
                    checkEdit_kPanel.Checked = false;
                    checkEdit_kPanel.Enabled = false;
                }

                if (checkEdit_kPanel.Checked)
                {
                    checkEdit_kpanel_active.Checked = _printerProps.EnableAreaResinActive[side];
                    checkEdit_kpanel_keepOut.Checked = _printerProps.EnableAreaResinKeepOut[side];
                    // disable checkbox if no areas are present
                    DefinedAreaType filter = checkEdit_kpanel_active.Checked ? DefinedAreaType.KPanelActive : DefinedAreaType.KPanelKeepOut;
                    if (cardSide.DefinedAreaCount(filter) == 0)
                    {
                        checkEdit_kPanel.Checked = false;
                    }
                }

                // enable and set inhibited checkbox
                if (panels.FirstOrDefault(x => x.eColor == RipPanelColor.None && x.eComposition == RipPanelComposition.Inhibit) != null)
                {
                    // Inhibit is offered only when this side has a panel with no colour and
                    // inhibit composition.
                    checkEdit_inhibit.Checked = _printerProps.EnableAreaInhibit[side];
                    checkEdit_inhibit.Enabled = true;
                }
                else
                {
                    checkEdit_inhibit.Checked = false;
                    checkEdit_inhibit.Enabled = false;
                }

                // disable checkbox if no areas are present
                if (checkEdit_inhibit.Checked && cardSide.DefinedAreaCount(DefinedAreaType.Inhibit) == 0)
                {
                    checkEdit_inhibit.Checked = false;
                }

                // enable and set half panel checkbox
                checkEdit_halfPanel.Checked = false;
                // Half panel starts off and disabled. The loop restores the stored flag and
                // enables the box at the first panel whose Options pass the Half test, then stops.
                checkEdit_halfPanel.Enabled = false;
                foreach (RipConfigRibbon.Panel panel in panels)
                {
                    if (1 == (int)panel.Options.FirstOrDefault(x => x == RipPanelOption.Half))
                    {
                        checkEdit_halfPanel.Checked = _printerProps.EnableAreaHalfPanel[side];
                        checkEdit_halfPanel.Enabled = true;
                        break;
                    }
                }

                // disable checkbox if no areas are present
                if (checkEdit_halfPanel.Checked && cardSide.DefinedAreaCount(DefinedAreaType.HalfPanel) == 0)
                {
                    checkEdit_halfPanel.Checked = false;
                }
            }
        }

        /// <summary>
        /// Combines the checkbox states into the flag set assigned to the canvas's
        /// DefinedDrawFilter, choosing active or keep-out for K panel and colour from their radios.
        /// For example, K panel on with keep-out selected plus inhibit on gives KPanelKeepOut |
        /// Inhibit, and all boxes off gives None. The checkboxes describe the visible side even
        /// when the other canvas is passed, as happens in InitializeView.
        /// </summary>
        private void updateDefinedAreaFilter(CardSide cardSide)
        {
            DefinedAreaType drawType = DefinedAreaType.None;

            // enable and set kPanel checkbox
            if (checkEdit_kPanel.Checked)
            {
                drawType |= checkEdit_kpanel_active.Checked ? DefinedAreaType.KPanelActive : DefinedAreaType.KPanelKeepOut;
            }

            // enable and set inhibited checkbox
            if (checkEdit_inhibit.Checked)
            {
                drawType |= DefinedAreaType.Inhibit;
            }

            // enable and set color checkbox
            if (checkEdit_color.Checked)
            {
                drawType |= checkEdit_color_active.Checked ? DefinedAreaType.IccActive : DefinedAreaType.IccKeepOut;
            }

            // enable and set half panel checkbox
            if (checkEdit_halfPanel.Checked)
            {
                drawType |= DefinedAreaType.HalfPanel;
            }

            cardSide.DefinedDrawFilter = drawType;

            // update area labels
            cardSide.UpdateDefinedAreaLabels();
        }

        #endregion

        /***********************************************************************
        * checkEdit_inches Events
        **********************************************************************/
        #region checkEdit_inches Events

        private void checkEdit_inches_CheckedChanged(object sender, EventArgs e)
        {
            // Runs in both directions, because checking mm clears inches through the shared radio
            // group.
            updateResizeSpinEdit();
        }

        #endregion

        /***********************************************************************
        * dropDownButton_addArea_Click Events
        **********************************************************************/
        #region dropDownButton_addArea Events

        private void dropDownButton_addArea_Click(object sender, EventArgs e)
        {
            // The default new area is a 10 by 10 mm square, and its type comes from the button
            // caption. The K panel square stays at (10,10), colour moves to (15,15) and inhibit to
            // (20,20).
            RectangleF rect = new RectangleF(10, 10, 10, 10);
            // A caption that matches no menu item leaves the type as None with the default square.
            DefinedAreaType type = DefinedAreaType.None;

            if (dropDownButton_addArea.Text == barButton_kpanel.Caption)
            {
                type = checkEdit_kpanel_active.Checked ? DefinedAreaType.KPanelActive : DefinedAreaType.KPanelKeepOut;
            }
            else if (dropDownButton_addArea.Text == barButton_color.Caption)
            {
                type = checkEdit_color_active.Checked ? DefinedAreaType.IccActive : DefinedAreaType.IccKeepOut;
                rect.Offset(5, 5); // Had to offset the image so the color area is visible when superimposed on a print
            }
            else if (dropDownButton_addArea.Text == barButton_inhibit.Caption)
            {
                type = DefinedAreaType.Inhibit;
                rect.Offset(10, 10);
            }
            else if (dropDownButton_addArea.Text == barButton_magStripe.Caption)
            {
                type = DefinedAreaType.Inhibit;
                // The three inhibit presets replace the square with fixed millimetre rectangles.
                rect = new RectangleF(38.20F, 0.00F, 12.70F, 87.69F); // this mag strip is 1/2" wide
            }
            else if (dropDownButton_addArea.Text == barButton_smartChip.Caption)
            {
                type = DefinedAreaType.Inhibit;
                rect = new RectangleF(27.28F, 10.5F, 8.4F, 11.2F);
            }
            else if (dropDownButton_addArea.Text == barButton_signature.Caption)
            {
                type = DefinedAreaType.Inhibit;
                rect = new RectangleF(28.9F, 6.31F, 10.0F, 75.00F);
            }

            CardSide cardSide = xtraTabPage_side1.Visible ? cardSide1 : cardSide2;
            if (cardSide == null)
            {
                throw new ArgumentNullException("cardSide");
            }
            // Counts only areas of the chosen type on this side, so each type has its own limit of
            // _maxAreaCount.
            if(_maxAreaCount > cardSide.DefinedAreaCount(type))
            {
                // The canvas is repainted only when it accepted the area.
                if (cardSide.AddDefinedArea(rect, type))
                {
                    cardSide.Refresh();
                }
            }
            else
            {
                // The message box uses the printer name as its title.
                MessageBox.Show(this, Resources.ErrorAreaCountExceeded, _printerProps.PrinterName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The menu state is refreshed whether or not an area was added.
            updateAddAreaButtons();
        }

        #endregion  // dropDownButton_addArea Events

        /***********************************************************************
        * barButton_rect_ItemPress Events
        **********************************************************************/
        #region barButton_rect_ItemPress Events

        private void barButton_rect_ItemPress(object sender, ItemClickEventArgs e)
        {
            // Choosing a menu item makes its text the button caption and adds an area of that kind
            // at once. The caption remains, so a later plain click on the button repeats the same
            // kind.
            dropDownButton_addArea.Text = e.Item.Caption;
            dropDownButton_addArea_Click(sender, e);
        }

        #endregion

        /***********************************************************************
        * barButton_kpanel_ItemPress Events
        **********************************************************************/
        #region barButton_kpanel_ItemPress Events

        private void barButton_kpanel_ItemPress(object sender, ItemClickEventArgs e)
        {
            dropDownButton_addArea.Text = e.Item.Caption;
            dropDownButton_addArea_Click(sender, e);
        }

        #endregion

        /***********************************************************************
        * barButton_color_ItemPress Events
        **********************************************************************/
        #region barButton_color_ItemPress Events

        private void barButton_color_ItemPress(object sender, ItemClickEventArgs e)
        {
            dropDownButton_addArea.Text = e.Item.Caption;
            dropDownButton_addArea_Click(sender, e);
        }

        #endregion

        /***********************************************************************
        * barButton_inhibit_ItemPress Events
        **********************************************************************/
        #region barButton_inhibit_ItemPress Events

        private void barButton_inhibit_ItemPress(object sender, ItemClickEventArgs e)
        {
            dropDownButton_addArea.Text = e.Item.Caption;
            dropDownButton_addArea_Click(sender, e);
        }

        private void barButton_halfPanel_ItemPress(object sender, ItemClickEventArgs e)
        {
            dropDownButton_addArea.Text = e.Item.Caption;
            dropDownButton_addArea_Click(sender, e);
        }

        private void barButton_magStripe_ItemPress(object sender, ItemClickEventArgs e)
        {
            dropDownButton_addArea.Text = e.Item.Caption;
            dropDownButton_addArea_Click(sender, e);
        }

        private void barButton_smartChip_ItemPress(object sender, ItemClickEventArgs e)
        {
            dropDownButton_addArea.Text = e.Item.Caption;
            dropDownButton_addArea_Click(sender, e);
        }

        private void barButton_signature_ItemPress(object sender, ItemClickEventArgs e)
        {
            dropDownButton_addArea.Text = e.Item.Caption;
            dropDownButton_addArea_Click(sender, e);
        }

        #endregion

        /***********************************************************************
        * spinEdit_resized_Spin Events
        **********************************************************************/
        #region spinEdit_resize_Spin Events

        private void spinEdit_resize_Spin(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
        {
            // Spinning, leaving the editor and pressing Enter all go through
            // spinEdit_resize_KeyDown with a synthetic Return key. Any of the three applies the
            // spin values to the selected area.
            spinEdit_resize_KeyDown(sender, new KeyEventArgs(Keys.Return));
        }

        #endregion

        /***********************************************************************
        * spinEdit_resize_Leave Events
        **********************************************************************/
        #region spinEdit_resize_Leave Events

        private void spinEdit_resize_Leave(object sender, EventArgs e)
        {
            spinEdit_resize_KeyDown(sender, new KeyEventArgs(Keys.Return));
        }

        #endregion

        /***********************************************************************
        * spinEdit_resize_KeyDown Events
        **********************************************************************/
        #region spinEdit_resize_KeyDown Events

        private void spinEdit_resize_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return applies the values; any other key does nothing here.
            if (Keys.Return == e.KeyCode)
            {
                CardSide cardSide = xtraTabPage_side1.Visible ? cardSide1 : cardSide2;

                DrawObj drawObj = cardSide.DefinedDrawObjects.FirstOrDefault(item => item.Selected);
                if (drawObj != null)
                {
                    if (!(sender is BaseEdit edit))
                    {
                        throw new ArgumentNullException("edit");
                    }

                    // Starts from the current rectangle and overwrites all four fields from the
                    // spins, so every spin value is applied, not only the one that changed.
                    RectangleF drawRect = drawObj.AreaRect;

                    // All four values are in the unit currently selected. The branches below
                    // multiply by 25.4 only when inches is checked: X 1.50 in inches becomes 38.1
                    // mm, while 38.1 in mm mode stays 38.1.
                    decimal width_mm = Convert.ToDecimal(spinEdit_resizeWidth.Value);
                    decimal height_mm = Convert.ToDecimal(spinEdit_resizeHeight.Value);
                    decimal x_inches = Convert.ToDecimal(spinEdit_resizeX.Value);
                    decimal y_inches = Convert.ToDecimal(spinEdit_resizeY.Value);

                    // In landscape, the Width and Height spins go to AreaRect Height and Width.
                    // This is the reverse of the mapping in updateResizeSpinEdit, so a value
                    // round-trips unchanged.
                    if (cardSide.Portrait)
                    {
                        drawRect.Y = checkEdit_inches.Checked ? (float)(y_inches * 25.4M) : (float)y_inches;
                        drawRect.X = checkEdit_inches.Checked ? (float)(x_inches * 25.4M) : (float)x_inches;
                        drawRect.Width = checkEdit_inches.Checked ? (float)(width_mm * 25.4M) : (float)width_mm;
                        drawRect.Height = checkEdit_inches.Checked ? (float)(height_mm * 25.4M) : (float)height_mm;
                    }
                    else
                    {
                        drawRect.Y = checkEdit_inches.Checked ? (float)(y_inches * 25.4M) : (float)y_inches;
                        drawRect.X = checkEdit_inches.Checked ? (float)(x_inches * 25.4M) : (float)x_inches;
                        drawRect.Height = checkEdit_inches.Checked ? (float)(width_mm * 25.4M) : (float)width_mm;
                        drawRect.Width = checkEdit_inches.Checked ? (float)(height_mm * 25.4M) : (float)height_mm;
                    }

                    // When the canvas rejects the rectangle, the spins are reloaded from the area
                    // so they show its stored size and position.
                    if (!cardSide.ResizeDrawObject(drawObj, drawRect))
                    {
                        updateResizeSpinEdit();
                    }
                    cardSide.Refresh();
                }
            }
        }

        #endregion

        /***********************************************************************
        * checkEdit_kpanel Events
        **********************************************************************/
        #region checkEdit_kpanel Events

        private void checkEdit_kpanel_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the checkbox state into whichever resin flag the selected radio names for the
            // visible side; the other flag is left as it was.
            CheckEdit checkEdit = sender as CheckEdit;
            int side = xtraTabPage_side1.Visible ? 0 : 1;
            bool check = CheckState.Checked == checkEdit.CheckState;

            // The active and keep-out radios can be changed only while the K panel box is on.
            checkEdit_kpanel_active.Enabled = check;
            checkEdit_kpanel_keepOut.Enabled = check;

            // save front/backside settings
            if (checkEdit_kpanel_active.Checked)
            {
                _printerProps.EnableAreaResinActive[side] = check;
            }
            else
            {
                _printerProps.EnableAreaResinKeepOut[side] = check;
            }

            // update addArea text
            if (CheckState.Checked == checkEdit.CheckState)
            {
                // Checking makes K panel the add-button caption. Unchecking clears the caption
                // only if it still shows K panel, so another type's caption is not lost.
                dropDownButton_addArea.Text = barButton_kpanel.Caption;
            }
            else if (dropDownButton_addArea.Text == barButton_kpanel.Caption)
            {
                dropDownButton_addArea.Text = "";
            }

            CardSide cardSide = xtraTabPage_side1.Visible ? cardSide1 : cardSide2;

            // clear selections
            cardSide.DefinedDrawObjects.ForEach(item => item.Selected = false);

            // The selection is cleared first, then the menu, filter and spins are refreshed in
            // that order, so the spins end up disabled with nothing selected.
            updateAddAreaButtons();
            updateDefinedAreaFilter(cardSide);
            updateResizeSpinEdit();

            DefinedAreaType drawType = checkEdit_kpanel_active.Checked ? DefinedAreaType.KPanelActive : DefinedAreaType.KPanelKeepOut;
            // Checking the box for a type with no areas adds a default one at once through the
            // add-button path. That path chooses K panel because of the caption set above.
            if (CheckState.Checked == checkEdit.CheckState && cardSide.DefinedAreaCount(drawType) == 0)
            {
                dropDownButton_addArea_Click(sender, e);
            }

            cardSide.Refresh();
        }

        #endregion

        /***********************************************************************
        * checkEdit_kpanel_active_CheckedChanged Events
        **********************************************************************/
        #region checkEdit_kpanel_active_CheckedChanged Events

        private void checkEdit_kpanel_active_CheckedChanged(object sender, EventArgs e)
        {
            // Handles both directions of the active and keep-out pair, since the two share radio
            // group 4 and switching to keep-out arrives here with active unchecked. The two flags
            // are always written as opposites: selecting keep-out sets EnableAreaResinActive false
            // and EnableAreaResinKeepOut true.
            CheckEdit checkEdit = sender as CheckEdit;
            int side = xtraTabPage_side1.Visible ? 0 : 1;

            _printerProps.EnableAreaResinActive[side] = (CheckState.Checked == checkEdit.CheckState);
            _printerProps.EnableAreaResinKeepOut[side] = !(CheckState.Checked == checkEdit.CheckState);

            CardSide cardSide = xtraTabPage_side1.Visible ? cardSide1 : cardSide2;

            // clear selections
            cardSide.DefinedDrawObjects.ForEach(item => item.Selected = false);

            // The caption is forced to K panel before the add call below, which picks the area
            // type from that caption.
            dropDownButton_addArea.Text = barButton_kpanel.Caption;

            updateAddAreaButtons();
            updateDefinedAreaFilter(cardSide);
            updateResizeSpinEdit();

            DefinedAreaType drawType = checkEdit.Checked ? DefinedAreaType.KPanelActive : DefinedAreaType.KPanelKeepOut;
            // Adds a default area of the newly selected kind when this side has none.
            if (cardSide.DefinedAreaCount(drawType) == 0)
            {
                dropDownButton_addArea_Click(sender, e);
            }

            cardSide.Refresh();
        }

        #endregion

        /***********************************************************************
        * checkEdit_inhibit_CheckedChanged Events
        **********************************************************************/
        #region checkEdit_inhibit_CheckedChanged Events

        private void checkEdit_inhibit_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit checkEdit = sender as CheckEdit;
            int side = xtraTabPage_side1.Visible ? 0 : 1;

            // Stores the inhibit flag for the visible side. Unlike the K panel and colour
            // handlers, this one leaves any selection in place.
            _printerProps.EnableAreaInhibit[side] = (CheckState.Checked == checkEdit.CheckState);

            // update addArea text
            if (CheckState.Checked == checkEdit.CheckState)
            {
                dropDownButton_addArea.Text = barButton_inhibit.Caption;
            }
            else if (dropDownButton_addArea.Text == barButton_inhibit.Caption)
            {
                dropDownButton_addArea.Text = "";
            }

            CardSide cardSide = xtraTabPage_side1.Visible ? cardSide1 : cardSide2;

            updateAddAreaButtons();
            updateDefinedAreaFilter(cardSide);
            updateResizeSpinEdit();

            // Applies the same add-when-empty rule as K panel, relying on the inhibit caption set
            // above.
            if (CheckState.Checked == checkEdit.CheckState && cardSide.DefinedAreaCount(DefinedAreaType.Inhibit) == 0)
            {
                dropDownButton_addArea_Click(sender, e);
            }

            cardSide.Refresh();
        }

        #endregion

        /***********************************************************************
        * checkEdit_color_CheckedChanged Events
        **********************************************************************/
        #region checkEdit_color_CheckedChanged Events

        private void checkEdit_color_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit checkEdit = sender as CheckEdit;
            int side = xtraTabPage_side1.Visible ? 0 : 1;
            // Mirrors the K panel handler, using the ICC flags and the radios of group 5.
            bool check = CheckState.Checked == checkEdit.CheckState;

            checkEdit_color_active.Enabled = check;
            checkEdit_color_keepOut.Enabled = check;

            // save checkbox state of front/backside
            if (checkEdit_color_active.Checked)
            {
                _printerProps.EnableAreaIccActive[side] = check;
            }
            else
            {
                _printerProps.EnableAreaIccKeepOut[side] = check;
            }

            // update addArea text
            if (CheckState.Checked == checkEdit.CheckState)
            {
                dropDownButton_addArea.Text = barButton_color.Caption;
            }
            else if (dropDownButton_addArea.Text == barButton_color.Caption)
            {
                dropDownButton_addArea.Text = "";
            }

            CardSide cardSide = xtraTabPage_side1.Visible ? cardSide1 : cardSide2;

            updateAddAreaButtons();
            updateDefinedAreaFilter(cardSide);
            updateResizeSpinEdit();

            DefinedAreaType drawType = checkEdit_color_active.Checked ? DefinedAreaType.IccActive : DefinedAreaType.IccKeepOut;
            if (CheckState.Checked == checkEdit.CheckState && cardSide.DefinedAreaCount(drawType) == 0)
            {
                dropDownButton_addArea_Click(sender, e);
            }

            cardSide.Refresh();
        }

        #endregion

        /***********************************************************************
        * checkEdit_color_active_CheckedChanged Events
        **********************************************************************/
        #region checkEdit_color_active_CheckedChanged Events

        private void checkEdit_color_active_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit checkEdit = sender as CheckEdit;
            int side = xtraTabPage_side1.Visible ? 0 : 1;

            // The active flag follows the radio and the keep-out flag gets its opposite, both read
            // from the same checkbox.
            _printerProps.EnableAreaIccActive[side] = checkEdit.Checked;
            _printerProps.EnableAreaIccKeepOut[side] = !(CheckState.Checked == checkEdit.CheckState);

            CardSide cardSide = xtraTabPage_side1.Visible ? cardSide1 : cardSide2;

            // clear selections
            cardSide.DefinedDrawObjects.ForEach(item => item.Selected = false);

            // The caption is forced to colour so the add call below creates an ICC area of the
            // selected kind.
            dropDownButton_addArea.Text = barButton_color.Caption;

            updateAddAreaButtons();
            updateDefinedAreaFilter(cardSide);
            updateResizeSpinEdit();

            // add an area when none exists for the selected filter
            DefinedAreaType drawType = checkEdit.Checked ? DefinedAreaType.IccActive : DefinedAreaType.IccKeepOut;
            if (cardSide.DefinedAreaCount(drawType) == 0)
            {
                dropDownButton_addArea_Click(sender, e);
            }

            cardSide.Refresh();
        }

        #endregion

        /***********************************************************************
        * checkEdit_halfPanel_CheckedChanged Events
        **********************************************************************/
        #region checkEdit_halfPanel_CheckedChanged Events

        private void checkEdit_halfPanel_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit checkEdit = sender as CheckEdit;
            CardSide cardSide = xtraTabPage_side1.Visible ? cardSide1 : cardSide2;
            int side = xtraTabPage_side1.Visible ? 0 : 1;

            // Stores the half panel flag. When the box is turned on, an area is added directly
            // here rather than through the add button.
            _printerProps.EnableAreaHalfPanel[side] = (CheckState.Checked == checkEdit.CheckState);

            if (CheckState.Checked == checkEdit.CheckState)
            {
                if (cardSide == null)
                {
                    throw new ArgumentNullException("cardSide");
                }
                // Fixed rectangle from X 0, 53.98 wide, and from Y 42.8 with a height of 42.8, so
                // it covers Y 42.8 to 85.6. Once it is selected, updateResizeSpinEdit lets only
                // its Y change.
                RectangleF rect = new RectangleF(0, 42.8F, 53.98F, 42.8F);

                // add new half panel area
                if (cardSide.AddDefinedArea(rect, DefinedAreaType.HalfPanel))
                {
                    cardSide.Refresh();
                }
            }

            // The add group is enabled in both directions here; it is recalculated on the next
            // updateAddAreaButtons call.
            groupBox_addArea.Enabled = true;
            updateDefinedAreaFilter(cardSide);
            updateResizeSpinEdit();
            cardSide.Refresh();
        }

        #endregion

        /***********************************************************************
        * SaveImageAreas ---
        **********************************************************************/
        #region SaveImageAreas

        private void SaveImageAreas()
        {
            // Rebuilds all twelve stored lists (six types on two sides) from the canvases. An area
            // is kept only while its type's enable flag for that side is set, so areas of a
            // disabled type are left out of the stored lists even though they remain on the
            // canvas.
            DefinedAreaType savedFilter;
            int count;

            // clear defined areas
            for (int side = 0; side < 2; side++)
            {
                // Clearing first means the lists afterwards hold exactly what is on the canvases,
                // with nothing left over from an earlier save.
                _printerProps.DefinedAreas.InhibitAreas[side].Clear();
                _printerProps.DefinedAreas.ResinKeepOutAreas[side].Clear();
                _printerProps.DefinedAreas.ResinActiveAreas[side].Clear();
                _printerProps.DefinedAreas.IccKeepOutAreas[side].Clear();
                _printerProps.DefinedAreas.IccActiveAreas[side].Clear();
                _printerProps.DefinedAreas.HalfPanelAreas[side].Clear();
            };

            // get front side area
            savedFilter = cardSide1.DefinedDrawFilter; // save filter
            // The filter is widened to All before DefinedDrawObjects is read and restored
            // afterwards, so areas of every type are visited, not only those of the current
            // filter.
            cardSide1.DefinedDrawFilter = DefinedAreaType.All;
            // The count is taken after the filter change so it covers the widened list.
            count = cardSide1.DefinedDrawObjects.Count;
            for (int i = 0; i < count; i++)
            {
                // Each area matches at most one branch. For example, a front Inhibit area is saved
                // only while EnableAreaInhibit[0] is true.
                if (cardSide1.DefinedDrawObjects[i].AreaType == DefinedAreaType.HalfPanel && _printerProps.EnableAreaHalfPanel[0])
                {
                    _printerProps.DefinedAreas.HalfPanelAreas[0].Add(cardSide1.DefinedDrawObjects[i].AreaRect);
                }
                else if (cardSide1.DefinedDrawObjects[i].AreaType == DefinedAreaType.IccActive && _printerProps.EnableAreaIccActive[0])
                {
                    _printerProps.DefinedAreas.IccActiveAreas[0].Add(cardSide1.DefinedDrawObjects[i].AreaRect);
                }
                else if (cardSide1.DefinedDrawObjects[i].AreaType == DefinedAreaType.IccKeepOut && _printerProps.EnableAreaIccKeepOut[0])
                {
                    _printerProps.DefinedAreas.IccKeepOutAreas[0].Add(cardSide1.DefinedDrawObjects[i].AreaRect);
                }
                else if (cardSide1.DefinedDrawObjects[i].AreaType == DefinedAreaType.Inhibit && _printerProps.EnableAreaInhibit[0])
                {
                    _printerProps.DefinedAreas.InhibitAreas[0].Add(cardSide1.DefinedDrawObjects[i].AreaRect);
                }
                else if (cardSide1.DefinedDrawObjects[i].AreaType == DefinedAreaType.KPanelActive && _printerProps.EnableAreaResinActive[0])
                {
                    _printerProps.DefinedAreas.ResinActiveAreas[0].Add(cardSide1.DefinedDrawObjects[i].AreaRect);
                }
                else if (cardSide1.DefinedDrawObjects[i].AreaType == DefinedAreaType.KPanelKeepOut && _printerProps.EnableAreaResinKeepOut[0])
                {
                    _printerProps.DefinedAreas.ResinKeepOutAreas[0].Add(cardSide1.DefinedDrawObjects[i].AreaRect);
                }
            }
            cardSide1.DefinedDrawFilter = savedFilter; // restore filter

            // get back side area
            savedFilter = cardSide2.DefinedDrawFilter; // save filter
            // Same pass for the back canvas, using index 1 for both the flags and the lists.
            cardSide2.DefinedDrawFilter = DefinedAreaType.All;
            count = cardSide2.DefinedDrawObjects.Count;
            for (int i = 0; i < count; i++)
            {
                if (cardSide2.DefinedDrawObjects[i].AreaType == DefinedAreaType.HalfPanel && _printerProps.EnableAreaHalfPanel[1])
                {
                    _printerProps.DefinedAreas.HalfPanelAreas[1].Add(cardSide2.DefinedDrawObjects[i].AreaRect);
                }
                else if (cardSide2.DefinedDrawObjects[i].AreaType == DefinedAreaType.IccActive && _printerProps.EnableAreaIccActive[1])
                {
                    _printerProps.DefinedAreas.IccActiveAreas[1].Add(cardSide2.DefinedDrawObjects[i].AreaRect);
                }
                else if (cardSide2.DefinedDrawObjects[i].AreaType == DefinedAreaType.IccKeepOut && _printerProps.EnableAreaIccKeepOut[1])
                {
                    _printerProps.DefinedAreas.IccKeepOutAreas[1].Add(cardSide2.DefinedDrawObjects[i].AreaRect);
                }
                else if (cardSide2.DefinedDrawObjects[i].AreaType == DefinedAreaType.Inhibit && _printerProps.EnableAreaInhibit[1])
                {
                    _printerProps.DefinedAreas.InhibitAreas[1].Add(cardSide2.DefinedDrawObjects[i].AreaRect);
                }
                else if (cardSide2.DefinedDrawObjects[i].AreaType == DefinedAreaType.KPanelActive && _printerProps.EnableAreaResinActive[1])
                {
                    _printerProps.DefinedAreas.ResinActiveAreas[1].Add(cardSide2.DefinedDrawObjects[i].AreaRect);
                }
                else if (cardSide2.DefinedDrawObjects[i].AreaType == DefinedAreaType.KPanelKeepOut && _printerProps.EnableAreaResinKeepOut[1])
                {
                    _printerProps.DefinedAreas.ResinKeepOutAreas[1].Add(cardSide2.DefinedDrawObjects[i].AreaRect);
                }
            }
            cardSide2.DefinedDrawFilter = savedFilter; // restore filter
        }

        #endregion  // SaveImageAreas
     
        /// <summary>
        /// Renders a PRN file chosen by the user for the visible side, trims the guard columns and
        /// gives the result to the canvas as its alignment image, together with the print
        /// resolution.
        /// </summary>
        private void btn_alignImage_Click(object sender, EventArgs e)
        {
            Bitmap bitmap;
            CardSide cardSide = xtraTabPage_side1.Visible ? cardSide1 : cardSide2;

            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.Filter = "prn files (*.prn)|*.prn|All files (*.*)|*.*";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;

            // Cancelling the dialog leaves the current alignment image unchanged.
            if(openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The button is disabled and a wait cursor shown while the page renders.
            btn_alignImage.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            RotateFlipType rotateType = RotateFlipType.RotateNoneFlipNone;

            // render the page of the current card side
            if (xtraTabPage_side2.Visible)
            {
                // The back side renders page 2 and is turned 180 degrees; the front renders page 1
                // with no rotation.
                bitmap = PrnViewer.GetImageFromPRN(this, _printerProps, openFileDialog.FileName, 2) as Bitmap;
                rotateType = RotateFlipType.Rotate180FlipNone;
            }
            else
            {
                bitmap = PrnViewer.GetImageFromPRN(this, _printerProps, openFileDialog.FileName, 1) as Bitmap;
            }
            Cursor.Current = Cursors.Default;

            // When the render yields no Bitmap, the canvas is left unchanged and only the button
            // is re-enabled.
            if (bitmap != null)
            {
                string value = "";
                // Both resolutions default to 600 dpi unless the RIP configuration supplies a
                // horizontal or vertical value. Convert.ToInt32 throws on text that is not a whole
                // number.
                int hRes = 600;
                int vRes = 600;

                // account for the guard pixels in destination printing
                Rectangle rect = new Rectangle(_alignPrnCropLeft, 0, bitmap.Width - (_alignPrnCropLeft + _alignPrnCropRight), bitmap.Height);
                // The crop keeps the full height and removes the guard columns from the width, as
                // in the field example. The copy is then rotated for the back side.
                Bitmap bitmap2 = bitmap.Clone(rect, bitmap.PixelFormat);
                bitmap2.RotateFlip(rotateType);

                // if the DPI has changed during driver configuration
                // this is the most accurate DPI
                if (_printerProps.RipConfig.GetPropValue(RipProps.PrintResHori, ref value))
                {
                    hRes = Convert.ToInt32(value);
                }

                if (_printerProps.RipConfig.GetPropValue(RipProps.PrintResVert, ref value))
                {
                    vRes = Convert.ToInt32(value);
                }

                // The canvas keeps the cropped copy; only the full rendered page is disposed here.
                cardSide.AlignmentImage = bitmap2;
                cardSide.AlignmentDPI = new Point(hRes, vRes); // DPI
                bitmap.Dispose();

                cardSide.Refresh();
            }
            btn_alignImage.Enabled = true;
        }
        #region simpleButton_Apply_Click Events

        /// <summary>
        /// Rebuilds the stored lists like SaveImageAreas, except that no enable flag is checked, so
        /// every area on both canvases is stored whether or not its type is turned on.
        /// </summary>
        private void simpleButton_apply_Click(object sender, EventArgs e)
        {
            DefinedAreaType savedFilter;
            int count;

            // clear defined areas ---
            for (int side = 0; side < 2; side++)
            {
                _printerProps.DefinedAreas.InhibitAreas[side].Clear();
                _printerProps.DefinedAreas.ResinKeepOutAreas[side].Clear();
                _printerProps.DefinedAreas.ResinActiveAreas[side].Clear();
                _printerProps.DefinedAreas.IccKeepOutAreas[side].Clear();
                _printerProps.DefinedAreas.IccActiveAreas[side].Clear();
                _printerProps.DefinedAreas.HalfPanelAreas[side].Clear();
            };

            // get front side area ---
            savedFilter = cardSide1.DefinedDrawFilter; // save filter
            cardSide1.DefinedDrawFilter = DefinedAreaType.All;
            count = cardSide1.DefinedDrawObjects.Count;
            for (int i = 0; i < count; i++)
            {
                if (cardSide1.DefinedDrawObjects[i].AreaType == DefinedAreaType.HalfPanel)
                {
                    _printerProps.DefinedAreas.HalfPanelAreas[0].Add(cardSide1.DefinedDrawObjects[i].AreaRect);
                }
                else if (cardSide1.DefinedDrawObjects[i].AreaType == DefinedAreaType.IccActive)
                {
                    _printerProps.DefinedAreas.IccActiveAreas[0].Add(cardSide1.DefinedDrawObjects[i].AreaRect);
                }
                else if (cardSide1.DefinedDrawObjects[i].AreaType == DefinedAreaType.IccKeepOut)
                {
                    _printerProps.DefinedAreas.IccKeepOutAreas[0].Add(cardSide1.DefinedDrawObjects[i].AreaRect);
                }
                else if (cardSide1.DefinedDrawObjects[i].AreaType == DefinedAreaType.Inhibit)
                {
                    _printerProps.DefinedAreas.InhibitAreas[0].Add(cardSide1.DefinedDrawObjects[i].AreaRect);
                }
                else if (cardSide1.DefinedDrawObjects[i].AreaType == DefinedAreaType.KPanelActive)
                {
                    _printerProps.DefinedAreas.ResinActiveAreas[0].Add(cardSide1.DefinedDrawObjects[i].AreaRect);
                }
                else if (cardSide1.DefinedDrawObjects[i].AreaType == DefinedAreaType.KPanelKeepOut)
                {
                    _printerProps.DefinedAreas.ResinKeepOutAreas[0].Add(cardSide1.DefinedDrawObjects[i].AreaRect);
                }
            }
            cardSide1.DefinedDrawFilter = savedFilter; // restore filter

            // get back side area ---
            savedFilter = cardSide2.DefinedDrawFilter; // save filter
            cardSide2.DefinedDrawFilter = DefinedAreaType.All;
            count = cardSide2.DefinedDrawObjects.Count;
            for (int i = 0; i < count; i++)
            {
                if (cardSide2.DefinedDrawObjects[i].AreaType == DefinedAreaType.HalfPanel)
                {
                    _printerProps.DefinedAreas.HalfPanelAreas[1].Add(cardSide2.DefinedDrawObjects[i].AreaRect);
                }
                else if (cardSide2.DefinedDrawObjects[i].AreaType == DefinedAreaType.IccActive)
                {
                    _printerProps.DefinedAreas.IccActiveAreas[1].Add(cardSide2.DefinedDrawObjects[i].AreaRect);
                }
                else if (cardSide2.DefinedDrawObjects[i].AreaType == DefinedAreaType.IccKeepOut)
                {
                    _printerProps.DefinedAreas.IccKeepOutAreas[1].Add(cardSide2.DefinedDrawObjects[i].AreaRect);
                }
                else if (cardSide2.DefinedDrawObjects[i].AreaType == DefinedAreaType.Inhibit)
                {
                    _printerProps.DefinedAreas.InhibitAreas[1].Add(cardSide2.DefinedDrawObjects[i].AreaRect);
                }
                else if (cardSide2.DefinedDrawObjects[i].AreaType == DefinedAreaType.KPanelActive)
                {
                    _printerProps.DefinedAreas.ResinActiveAreas[1].Add(cardSide2.DefinedDrawObjects[i].AreaRect);
                }
                else if (cardSide2.DefinedDrawObjects[i].AreaType == DefinedAreaType.KPanelKeepOut)
                {
                    _printerProps.DefinedAreas.ResinKeepOutAreas[1].Add(cardSide2.DefinedDrawObjects[i].AreaRect);
                }
            }
            cardSide2.DefinedDrawFilter = savedFilter; // restore filter            
        }

        #endregion  // simpleButton_Apply_Click Events

        #region CardSize Events

        #region cardSide_KeyDown Events

        private void cardSide_KeyDown(object sender, KeyEventArgs e)
        {
            if (!(sender is CardSide cardSide))
            {
                throw new ArgumentNullException("cardSide");
            }
            // Matching on KeyData means modifier keys count: Shift+Delete does not equal Delete
            // and falls to the default case.
            Keys keyCode = e.KeyData;

            // Arrow keys are matched but do nothing here; only Delete acts, on the canvas that
            // raised the event.
            switch (keyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    break;
                case Keys.Delete:
                    DrawObj drawObj = cardSide.DefinedDrawObjects.FirstOrDefault(item => item.Selected);
                    if (drawObj != null)
                    {
                        // After removal, the spins, menu and checkboxes are refreshed. Removing
                        // the last area of a type makes updateDefinedAreaCheckItems clear that
                        // type's checkbox.
                        cardSide.RemoveDefinedArea(drawObj);
                        updateResizeSpinEdit();
                        updateAddAreaButtons();
                        updateDefinedAreaCheckItems();
                        cardSide.Refresh();

                        // mouse is over resize handle after delete, thus reset the cursor
                        this.Cursor = Cursors.Default;
                    }
                    break;
                default: break;
            }
        }

        #endregion

        #region cardSide_MouseDown Events

        /// <summary>
        /// Selection works in two stages. With nothing selected, a click selects the first area it
        /// hits. With an area selected, a hit on that area starts a drag, and any other click
        /// clears the selection, so moving the selection from one area to another takes two clicks.
        /// </summary>
        private void cardSide_MouseDown(object sender, MouseEventArgs e)
        {
            CardSide cardSide = sender as CardSide;
            if (cardSide == null)
            {
                throw new ArgumentNullException("cardSide");
            }

            // hit test selected defined area
            DrawObj drawObj = cardSide.DefinedDrawObjects.FirstOrDefault(item => item.Selected);
            // HitTest returns -1 for a miss; any higher value counts as a hit.
            if (drawObj == null)
            {
                // hit test defined areas
                drawObj = cardSide.DefinedDrawObjects.FirstOrDefault(item => item.HitTest(new Point(e.X, e.Y)) > -1);
                if (drawObj != null)
                {
                    drawObj.Selected = true;
                    updateResizeSpinEdit();
                    cardSide.Refresh();
                }
            }
            else
            {
                // hit test handles
                int hitTest = drawObj.HitTest(new Point(e.X, e.Y));
                // The hit index is passed to Tracker with the area's normalized rectangle. If a
                // tracker already exists, even a hit falls to the else branch and deselects.
                if (hitTest > -1 && _tracker == null)
                {
                    _tracker = new Tracker(drawObj.DrawRectNormalized, hitTest);
                    // The drag is bounded by the card image rectangle, one pixel larger in width
                    // and height.
                    Rectangle clientRect = cardSide.CardImageRect;
                    clientRect.Width += 1;
                    clientRect.Height += 1;
                    _tracker.ClientRect = clientRect;                    
                }
                else
                {
                    drawObj.Selected = false;
                    _tracker = null;
                    updateResizeSpinEdit();
                    cardSide.Refresh();
                }
            }
        }

        #endregion

        #region cardSide_MouseMove Events

        private void cardSide_MouseMove(object sender, MouseEventArgs e)
        {
            if (!(sender is CardSide cardSide))
            {
                throw new ArgumentNullException("cardSide");
            }

            // Drags act only while a tracker exists and the left button is held. Areas that are
            // not Resizeable ignore drags.
            if (_tracker != null)
            {
                if (MouseButtons.Left == e.Button)
                {
                    Point endPoint = new Point(e.X, e.Y);

                    DrawObj drawObj = cardSide.DefinedDrawObjects.FirstOrDefault(item => item.Selected);
                    // The canvas moves or resizes the area to the tracker rectangle, and the spins
                    // are refreshed only when the canvas accepts it.
                    if (drawObj != null && drawObj.Resizeable)
                    {
                        // track mouse movement
                        _tracker.OnMouseMove(endPoint, cardSide);

                        // offset or resize selection
                        if (cardSide.MoveDrawObj(drawObj, _tracker.DrawTrackerRectNormalized))
                        {
                            updateResizeSpinEdit();
                        }
                    }
                }
            }
            else // position cursor for mouse-over handles
            {
                // With no drag in progress, the cursor over a selected resizable area reflects the
                // handle under the mouse. It is set on this control rather than on the canvas.
                DrawObj drawObj = cardSide.DefinedDrawObjects.Find(item => item.Selected);
                if (drawObj != null && drawObj.Resizeable)
                {
                    int hitTest = drawObj.HitTest(new Point(e.X, e.Y));
                    this.Cursor = drawObj.GetHandleCursor(hitTest);
                }
            }
        }

        #endregion

        #region cardSide_MouseUp Events

        private void cardSide_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends a drag: the canvas is repainted while an area is still selected, and the
            // tracker is released so the next MouseDown starts a fresh one.
            if (_tracker != null)
            {
                CardSide cardSide = sender as CardSide;
                if (cardSide == null)
                {
                    throw new ArgumentNullException("cardSide");
                }

                DrawObj drawObj = cardSide.DefinedDrawObjects.FirstOrDefault(item => item.Selected);
                if (drawObj != null)
                {
                    cardSide.Refresh();
                }
                _tracker = null;
            }
        }

        #endregion

        #endregion  // CardSize Events

        #endregion  // Event Handlers
    }
}
