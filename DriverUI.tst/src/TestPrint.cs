/*
 * Runs a test-print window for a card printer driver. Card images embedded in the assembly fill a
 * gallery, and the user drags them onto front and back picture boxes, which can show sample text
 * drawn over them. Printing sends the cards to the driver's printer or to a .prn file. The front
 * and back resource names are the state that the drop handlers, the preview and the print pages
 * share. InitializeView supplies the printer properties that printing needs, and it rebuilds the
 * gallery when the driver's orientation changes.
 */
namespace DriverUI.tst.PrinterControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraBars.Ribbon.ViewInfo;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DriverUI.dvm;
    using DriverUI.tst.Properties;

    /// <summary>
    /// A fixed dialog with a ribbon. Printer settings arrive through the IPrinterControl methods,
    /// and everything else is driven by gallery, drag-and-drop and ribbon editor events.
    /// </summary>
    public class TestPrint : RibbonForm, IPrinterControl
    {
        #region properties

        /// <summary>
        /// Assigned only in InitializeView. Printing reads it for the printer name and for the
        /// values written into the DEVMODE.
        /// </summary>
        private PrinterProperties _printerProps;
        /// <summary>
        /// Hit information for the gallery item under the last mouse press, or null when the press
        /// missed every item. MouseMove uses it to decide whether to start a drag.
        /// </summary>
        private RibbonHitInfo _dragItemHitInfo;
        
        /// <summary>
        /// The one-based number of the page being printed in the current job. PrintPage uses its
        /// parity to pick the side.
        /// </summary>
        private int _pageCount;
        /// <summary>
        /// Manifest resource name of the card on the front. An empty string means no card has been
        /// dropped there.
        /// </summary>
        private string _frontCardImagePath = string.Empty;
        /// <summary>
        /// Manifest resource name of the card on the back, with the same empty-means-none rule as
        /// the front.
        /// </summary>
        private string _backCardImagePath = string.Empty;

        /// <summary>
        /// The orientation the gallery was last built for. It is compared with the driver setting
        /// to detect a change.
        /// </summary>
        private bool Landscape { get; set; }
        /// <summary>
        /// Mirrors the show-text checkbox, and both the preview and the print pages read it before
        /// drawing text.
        /// </summary>
        private bool ShowText { get; set; }
        /// <summary>
        /// Font size in points for the sample text, kept in step with the size spinner.
        /// </summary>
        private float FontSize { get; set; }

        #endregion properties

        /// <summary>
        /// Win32 global-memory calls used only to edit the DEVMODE handle during printing.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GlobalLock")]
        private static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll", EntryPoint = "GlobalUnlock")]
        private static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("kernel32.dll", EntryPoint = "GlobalFree")]
        private static extern bool GlobalFree(IntPtr hMem);

        #region constructor(s)

        /// <summary>
        /// Builds the controls, seeds the text settings, and shows a portrait gallery, because
        /// Landscape starts false.
        /// </summary>
        public TestPrint()
        {
            // Must run first, since every later line reads or changes designer-created controls.
            this.InitializeComponent();

            // The designer sets EditValue to a boxed int of 12, which this cast relies on.
            this.FontSize = (int)this.barEdit_fontSize.EditValue;
            // DrawText unboxes this value as a Color, so it needs a value before any text is
            // drawn.
            this.barEdit_color.EditValue = Color.Black;

            // Nothing has been dropped yet, so printing and text options start off.
            this.DisableRibbonControls();

            // Fills the gallery from the embedded card images.
            this.LoadSampleCards();
        }

        #endregion constructor(s)

        /// <summary>
        /// Receives the driver's properties and adapts the view. The back side is shown or hidden
        /// from the dual-sided option, and an orientation change resets the cards. Every path
        /// returns true.
        /// </summary>
        public bool InitializeView(PrinterProperties printerProps)
        {
            // Kept for the print button, which reads the printer name and settings from it.
            this._printerProps = printerProps;

            string showBackPicture = string.Empty;
            // GetPropValue fills the string through the ref argument. Convert.ToBoolean then
            // accepts "True" or "False" in any letter case and throws a FormatException for any
            // other text.
            if (printerProps.RipConfig.GetPropValue(RipProps.DevOptDualSided, ref showBackPicture))
            {
                // If the property is not found, the back side keeps its current visibility.
                this.label_back.Visible = Convert.ToBoolean(showBackPicture);
                this.pictureEdit_back.Visible = Convert.ToBoolean(showBackPicture);
            }

            // Landscape starts false, matching the portrait gallery the constructor builds. When
            // the driver orientation differs, the dropped cards no longer fit, so both sides are
            // cleared, the controls disabled and the gallery rebuilt.
            if (this.Landscape != printerProps.PrintLandscape)
            {
                // Empty names make UpdatePictureView and PrintPage treat both sides as unset.
                this._frontCardImagePath = "";
                this._backCardImagePath = "";
                this.pictureEdit_front.Image = null;
                this.pictureEdit_back.Image = null;
                this.pictureEdit_front.BorderStyle = BorderStyles.NoBorder;
                this.pictureEdit_back.BorderStyle = BorderStyles.NoBorder;
                this.label_overExisting.Visible = false;

                // With no cards left, printing and text options go back to their start state.
                this.DisableRibbonControls();

                this.barEditItem_showText.EditValue = false;
                // Must be set before LoadSampleCards, which picks the gallery group from this
                // value.
                this.Landscape = printerProps.PrintLandscape;
                this.LoadSampleCards();
            }

            return true;
        }

        public void OnClose(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Print and text options stay off until a card is dropped on either side.
        /// </summary>
        private void DisableRibbonControls()
        {
            // Both the bar item and its repository editor are disabled for each text control, so
            // neither the ribbon item nor the in-place editor accepts input.
            this.barButton_print.Enabled = false;

            this.barEdit_fPanel.Enabled = false;
            this.barEdit_printToFile.Enabled = false;
            this.barEdit_copies.Enabled = false;

            this.barEditItem_showText.Enabled = false;
            this.barEdit_font.Enabled = false;
            this.barEdit_font.Edit.Enabled = false;
            this.barEdit_color.Enabled = false;
            this.barEdit_color.Edit.Enabled = false;
            this.barEdit_fontSize.Enabled = false;
            this.barEdit_fontSize.Edit.Enabled = false;
        }

        /// <summary>
        /// Loads an embedded image by resource name into a bitmap that no longer depends on the
        /// resource stream, so callers may keep it and draw on it.
        /// </summary>
        private Bitmap GetBitmapFromFile(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                // fileName is a manifest resource name, not a path on disk. An empty name returns
                // null.
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(fileName);
                Image image1 = Image.FromStream(stream);
                // Image.FromStream needs its stream for the image's lifetime, so the pixels are
                // copied into a fresh bitmap with the same resolution before the stream is
                // disposed.
                Bitmap BMP = new Bitmap(image1.Width, image1.Height);
                BMP.SetResolution(image1.HorizontalResolution, image1.VerticalResolution);

                using (Graphics g = Graphics.FromImage(BMP))
                {
                    g.DrawImageUnscaled(image1, 0, 0);
                }

                stream.Dispose();
                return BMP;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Rebuilds the gallery. Every resource under the card-images namespace becomes an item,
        /// portrait images are sorted into one group and the rest into another, and only the group
        /// matching Landscape is added.
        /// </summary>
        private void LoadSampleCards()
        {
            // Thumbnail heights in pixels: 110 for portrait cards and 70 for landscape cards. The
            // widths follow each image's aspect ratio.
            int regularCardThumbnailSize = 110;
            int specialCardThumbnailSize = 70;
            
            // Clearing first stops a rebuild from adding a second copy of the cards.
            this.gallery_sampleCards.Gallery.Groups.Clear();

            // Create a gallery group containing gallery items.
            GalleryItemGroup regularCardGroup1 = new GalleryItemGroup();
            GalleryItemGroup specialCardGroup1 = new GalleryItemGroup();

            // Sorting keeps the gallery order the same on every rebuild.
            List<string> cardImages = Assembly.GetExecutingAssembly().GetManifestResourceNames().Where(fullFileName => fullFileName.Contains("DriverUI.tst.CardImages")).ToList();
            cardImages.Sort();

            foreach (string card in cardImages)
            {
                // The full-size image is loaded only to measure its shape and, for landscape
                // cards, to make the thumbnail.
                Image cardImage = this.GetBitmapFromFile(card);
                GalleryItem gItem = new GalleryItem();
                // The resource name is kept so the full-size image can be reloaded on drop and on
                // print.
                gItem.Tag = card;

                if (cardImage.Height > cardImage.Width)
                {                                                      //Portrait
                    double ratio = (Convert.ToDouble(cardImage.Height) / Convert.ToDouble(cardImage.Width));
                    // Portrait cards get a fixed height of 110 and a proportional width. For
                    // example, a 540x856 image has a ratio of 1.585 and gets a thumbnail 69 pixels
                    // wide.
                    Image thumbnail = (Image)(this.GetBitmapFromFile(card)).GetThumbnailImage(Convert.ToInt32(regularCardThumbnailSize / ratio), regularCardThumbnailSize, () => { return false; }, IntPtr.Zero);
                    gItem.Image = thumbnail;
                    regularCardGroup1.Items.Add(gItem);
                }
                else
                {                                                      //Landscape
                    double ratio = (Convert.ToDouble(cardImage.Width) / Convert.ToDouble(cardImage.Height));
                    // Landscape cards get a fixed height of 70. For example, an 856x540 image
                    // gives 70 x 1.585 = 111 pixels wide.
                    Image thumbnail = cardImage.GetThumbnailImage(Convert.ToInt32(specialCardThumbnailSize * ratio), specialCardThumbnailSize, () => { return false; }, IntPtr.Zero);
                    gItem.Image = thumbnail;
                    specialCardGroup1.Items.Add(gItem);
                }
            }
            
            // Both groups are filled, but only the one matching the driver orientation is shown.
            // Square images count as landscape.
            if (this.Landscape)
            {
                this.gallery_sampleCards.Gallery.Groups.Add(specialCardGroup1);
            }
            else
            {
                this.gallery_sampleCards.Gallery.Groups.Add(regularCardGroup1);
            }
        }

        /// <summary>
        /// Puts a dragged gallery card on the front side, refreshes both previews and enables
        /// printing. The font, colour and size editors stay off until sample text is turned on.
        /// </summary>
        private void pictureEdit_front_DragDrop(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(typeof(GalleryItem)))
                return;

            // The data is the GalleryItem passed to DoDragDrop in gallery_MouseMove, and its Tag
            // holds the resource name.
            GalleryItem item = e.Data.GetData(typeof(GalleryItem)) as GalleryItem;
            this._frontCardImagePath = item.Tag.ToString();
            this.UpdatePictureView();

            this.barButton_print.Enabled = true;
            this.barEdit_printToFile.Enabled = true;
            this.barEdit_copies.Enabled = true;
            this.barEdit_fPanel.Enabled = true;
            this.barEditItem_showText.Enabled = true;

            // A visible border marks the side as filled. InitializeView removes it again.
            this.pictureEdit_front.BorderStyle = BorderStyles.Default;
        }

        /// <summary>
        /// Same as the front drop handler, but it fills the back side.
        /// </summary>
        private void pictureEdit_back_DragDrop(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(typeof(GalleryItem)))
                return;

            GalleryItem item = e.Data.GetData(typeof(GalleryItem)) as GalleryItem;
            this._backCardImagePath = item.Tag.ToString();
            this.UpdatePictureView();

            this.barButton_print.Enabled = true;
            this.barEdit_printToFile.Enabled = true;
            this.barEdit_copies.Enabled = true;
            this.barEdit_fPanel.Enabled = true;
            this.barEditItem_showText.Enabled = true;

            this.pictureEdit_back.BorderStyle = BorderStyles.Default;
        }

        /// <summary>
        /// Shared by both picture boxes. It allows only a copy, and only when the dragged data is a
        /// gallery item.
        /// </summary>
        private void pictureEdit_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(GalleryItem)))
            {
                // Other data leaves the effect at None, so the drop handlers are not called for
                // it.
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Records the item under a press so a drag can start later from MouseMove.
        /// </summary>
        private void gallery_MouseDown(object sender, MouseEventArgs e)
        {
            GalleryControl control = (GalleryControl)sender;
            RibbonHitInfo hitInfo = control.CalcHitInfo(e.Location);
            if (hitInfo.InGalleryItem)
            {
                // The item is remembered so a later move with the left button held can drag it. A
                // press outside any item clears it.
                this._dragItemHitInfo = hitInfo;
            }
            else
            {
                this._dragItemHitInfo = null;
            }
        }

        /// <summary>
        /// Starts a drag of the pressed gallery item once a plain left-button move leaves the
        /// system drag threshold.
        /// </summary>
        private void gallery_MouseMove(object sender, MouseEventArgs e)
        {
            // Any held modifier key or other button suppresses the drag.
            if (e.Button != MouseButtons.Left || ModifierKeys != Keys.None || this._dragItemHitInfo == null)
                return;

            Size dragSize = SystemInformation.DragSize;

            // Rectangle centred on the original press point, with the size Windows uses as its
            // drag threshold.
            Rectangle dragRect = new Rectangle(
                this._dragItemHitInfo.HitPoint.X - dragSize.Width / 2,
                this._dragItemHitInfo.HitPoint.Y - dragSize.Height / 2,
                dragSize.Width,
                dragSize.Height);

            // Dragging starts only once the pointer leaves the system drag rectangle centred on
            // the press point. With a 4x4 DragSize, that is two pixels either side.
            if (!dragRect.Contains(e.Location))
            {
                // Passes the GalleryItem itself as the drag data, which is the type the drop
                // handlers test for.
                this.gallery_sampleCards.DoDragDrop(this._dragItemHitInfo.GalleryItem, DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// Redraws both previews from their resource names, after every drop and every text setting
        /// change. A side with an empty name keeps whatever image it already shows.
        /// </summary>
        private void UpdatePictureView()
        {
            if (!string.IsNullOrEmpty(this._frontCardImagePath))
            {
                // A fresh bitmap is loaded on every update so the sample text is drawn onto a
                // clean card rather than over earlier text.
                this.pictureEdit_front.Image = this.GetBitmapFromFile(this._frontCardImagePath);
                if (this.pictureEdit_front.Image != null)
                {
                    // Shown once a card is on screen. In this class, code hides it again only when
                    // the orientation changes.
                    this.label_overExisting.Visible = true;
                    if (this.ShowText)
                    {
                        // Draws into the preview bitmap itself, so the text appears at bitmap
                        // pixel (10,10) and scales with the zoomed picture.
                        this.DrawText(Graphics.FromImage(this.pictureEdit_front.Image));
                    }
                }
            }

            if (!string.IsNullOrEmpty(this._backCardImagePath))
            {
                this.pictureEdit_back.Image = this.GetBitmapFromFile(this._backCardImagePath);
                this.label_overExisting.Visible = true;

                if (this.ShowText)
                {
                    this.DrawText(Graphics.FromImage(this.pictureEdit_back.Image));
                }
            }
        }

        /// <summary>
        /// Prints the chosen cards. The steps are: cache the driver properties, point the document
        /// at the driver's printer, optionally ask for a .prn file name, write the properties into
        /// the printer's DEVMODE, set the copy count and print. PrintPage then draws each page.
        /// </summary>
        private void barButton_print_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The button stays disabled for the whole job so a second click cannot start another
            // print. Every exit path, including a cancelled save dialog, turns it back on.
            this.barButton_print.Enabled = false;

            try
            {
                // StandardPrintController prints without the status dialog that WinForms shows by
                // default.
                StandardPrintController stdController = new StandardPrintController();

                PrintDocument printDocument = new PrintDocument();
                PrintDialog printDialog1 = new PrintDialog();
                // PrintPage produces every page of the job and decides whether more pages follow.
                printDocument.PrintPage += new PrintPageEventHandler(this.printDocument_PrintPage);

                // Save printer properties to local cache for generating DEVMODE structure
                this._printerProps.SaveToCache();

                // The DEVMODE below is fetched for this printer, so the name must be set first.
                printDocument.PrinterSettings.PrinterName = this._printerProps.PrinterName;
                printDocument.PrintController = stdController;
                printDocument.DocumentName = "TestPrint";

                // Print to File Button active:
                if ((bool)this.barEdit_printToFile.EditValue)
                {
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    // The first filter entry, *.prn, is selected by FilterIndex 1.
                    saveFileDialog1.Filter = "prn files (*.prn)|*.prn|All files (*.*)|*.*";
                    saveFileDialog1.FilterIndex = 1;
                    saveFileDialog1.RestoreDirectory = true;

                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        printDocument.PrinterSettings.PrintToFile = true;
                        printDocument.PrinterSettings.PrintFileName = saveFileDialog1.FileName;
                    }
                    else
                    {
                        // Cancelling the file dialog abandons the job before any DEVMODE work.
                        this.barButton_print.Enabled = true;
                        return;
                    }
                }
                printDialog1.Document = printDocument;

                // Submit our DEVMODE structure to the driver
                IntPtr hdevmode = printDocument.PrinterSettings.GetHdevmode(printDocument.PrinterSettings.DefaultPageSettings);
                // The handle from GetHdevmode is a copy that this method owns. It is locked so
                // PropertiesToDevmode can write the driver settings into it, handed back with
                // SetHdevmode, then freed. This must come after PrinterName is set, since the
                // DEVMODE is taken from the selected printer.
                IntPtr pdevmode = GlobalLock(hdevmode);
                PrinterDevmode.PropertiesToDevmode(pdevmode, this._printerProps);
                GlobalUnlock(hdevmode);
                printDocument.PrinterSettings.SetHdevmode(hdevmode);
                GlobalFree(hdevmode);

                // IsValid is false when PrinterName does not match an installed printer. In that
                // case nothing prints and the button is enabled again.
                if (printDocument.PrinterSettings.IsValid)
                {
                    // Restart page counting so every job begins with the front side.
                    this._pageCount = 1;
                    // A print file always gets a single copy, and the copies spinner is disabled
                    // while print-to-file is checked.
                    printDocument.PrinterSettings.Copies = (bool)this.barEdit_printToFile.EditValue ? (short)1 : (short)Convert.ToInt32(this.barEdit_copies.EditValue);
                    // Print raises PrintPage again for as long as the handler sets HasMorePages to
                    // true.
                    printDocument.Print();
                }
            }
            catch (Exception)
            {
            }

            // Reached after a finished, failed or skipped job, so the button is usable again.
            this.barButton_print.Enabled = true;
        }

        /// <summary>
        /// Draws one card per page, stretched to the full paper size, with the sample text on top
        /// when enabled.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Print on the upper left corner, the size of the paper
            float xPrintPosition = 0.0f;
            float yPrintPosition = 0.0f;
            // These sizes are in hundredths of an inch, the default page unit of the print
            // Graphics.
            float heightSize = e.PageSettings.PaperSize.Height;
            float widthSize = e.PageSettings.PaperSize.Width;

            // _pageCount is reset to 1 before each Print call, so odd counts select the front
            // image and even counts the back image.
            bool printBack = 0 < (this._pageCount % 2);
            // Odd counts load the front image and even counts the back image. An empty name gives
            // null, and the page is then left blank.
            Image picture = printBack ? this.GetBitmapFromFile(this._frontCardImagePath) : this.GetBitmapFromFile(this._backCardImagePath);

            if (picture != null)
            {
                // Landscape Orientation:
                if (e.PageSettings.Landscape)
                {
                    // PaperSize is not swapped for orientation, so in landscape the paper height
                    // is used as the drawn width to fill the rotated page. Both positions are
                    // zero, so swapping them changes nothing.
                    e.Graphics.DrawImage(picture, yPrintPosition, xPrintPosition, heightSize, widthSize);
                }
                else
                {
                    e.Graphics.DrawImage(picture, xPrintPosition, yPrintPosition, widthSize, heightSize);
                }

                if (this.ShowText)
                {
                    // The text is drawn at (10,10) in page units, which are hundredths of an inch
                    // here, at the chosen point size.
                    this.DrawText(e.Graphics);
                }
            }

            // Check for more pages
            if (this.pictureEdit_back.Visible && (this.pictureEdit_back.Image != null))
            {
                // With a visible, filled back side the job has two pages. Count 1 draws the front
                // and sets HasMorePages true, and count 2 draws the back and sets it false.
                // Otherwise HasMorePages keeps its default of false and only one page prints.
                e.HasMorePages = printBack;
            }

            // Runs after every page, so the second PrintPage call of a job sees 2.
            this._pageCount++;
        }

        /// <summary>
        /// Draws the sample string with the current font, size and colour onto any Graphics,
        /// whether a preview bitmap or a print page. If anything here throws, no text is drawn.
        /// </summary>
        private void DrawText(Graphics g)
        {
            try
            {
                // The font editor's value is a family name. The designer's default is "Arial".
                string fontStyleName = this.barEdit_font.EditValue.ToString();

                Font font = new Font(fontStyleName, this.FontSize, FontStyle.Bold);
                // The text is drawn bold at (10,10) from the top-left of the target, in the chosen
                // colour and size.
                g.DrawString(Resources.SampleText, font, new SolidBrush((Color)this.barEdit_color.EditValue), new PointF(10, 10));

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A new font family redraws both previews when text is on.
        /// </summary>
        private void barEdit_font_EditValueChanged(object sender, EventArgs e)
        {
            this.UpdatePictureView();
        }

        /// <summary>
        /// A new colour redraws both previews. DrawText reads the colour straight from this editor.
        /// </summary>
        private void barEdit_color_EditValueChanged(object sender, EventArgs e)
        {
            this.UpdatePictureView();
        }

        /// <summary>
        /// Turns sample text on or off. ShowText is updated before the redraw because
        /// UpdatePictureView reads it.
        /// </summary>
        private void repositoryItemCheckEdit_showText_CheckStateChanged(object sender, EventArgs e)
        {
            CheckEdit edit1 = sender as CheckEdit;
            this.ShowText = edit1.Checked;

            // The font, colour and size editors are usable only while sample text is shown.
            this.barEdit_font.Enabled = edit1.Checked;
            this.barEdit_font.Edit.Enabled = edit1.Checked;
            this.barEdit_color.Enabled = edit1.Checked;
            this.barEdit_color.Edit.Enabled = edit1.Checked;
            this.barEdit_fontSize.Enabled = edit1.Checked;
            this.barEdit_fontSize.Edit.Enabled = edit1.Checked;
            this.UpdatePictureView();
        }

        /// <summary>
        /// Updates FontSize from the spinner and redraws. The spinner takes whole values from 1 to
        /// 99.
        /// </summary>
        private void repositoryItemSpinEdit_fontSize_EditValueChanged(object sender, EventArgs e)
        {
            SpinEdit edit1 = sender as SpinEdit;
            // SpinEdit.Value is a decimal, so it is converted to the float that the Font
            // constructor takes.
            this.FontSize = (float)((float)edit1.Value);
            this.UpdatePictureView();
        }

        /// <summary>
        /// Runs when the print-to-file box changes. The print button reads the box's value
        /// separately.
        /// </summary>
        private void repositoryItemCheckEdit_printToFile_CheckStateChanged(object sender, EventArgs e)
        {
            CheckEdit edit1 = sender as CheckEdit;
            // The copy count is ignored for print files, so the spinner is locked while this is
            // checked.
            this.barEdit_copies.Enabled = !edit1.Checked;
        }

        #region Dispose and InitializeComponents

        /// <summary>
        /// Disposed only when not null. The designer code shown never assigns it.
        /// </summary>
        private IContainer components;
        private GalleryControl gallery_sampleCards;
        private GalleryControlClient galleryControlClient1;
        private RibbonControl ribbonControl_testPrint;
        private RibbonPage ribbonPage_testPrint;
        private BarEditItem barEditItem_showText;
        private RepositoryItemCheckEdit repositoryItemCheckEdit_showText;
        private BarEditItem barEdit_font;
        private RepositoryItemFontEdit repositoryItemFontEdit;
        private BarEditItem barEdit_color;
        private RepositoryItemColorEdit repositoryItemColorEdit;
        private BarEditItem barEdit_fontSize;
        private RepositoryItemSpinEdit repositoryItemSpinEdit_fontSize;
        private BarEditItem barEdit_fPanel;
        private RepositoryItemCheckEdit repositoryItemCheckEdit_fpanel;
        private BarButtonItem barButton_print;
        private RibbonPageGroup ribbonPageGroup_textSettings;
        private RibbonPageGroup ribbonPageGroup_additionalOptions;
        private RibbonPageGroup ribbonPageGroup_printingOptions;
        private BarEditItem barEdit_printToFile;
        private RepositoryItemCheckEdit repositoryItemCheckEdit_printToFile;
        private LabelControl label_back;
        private LabelControl label_front;
        private PictureEdit pictureEdit_back;
        private PictureEdit pictureEdit_front;
        private BarEditItem barEdit_copies;
        private RepositoryItemSpinEdit repositoryItemSpinEdit_copies;
        private LabelControl label_overExisting;

        /// <summary>
        /// Releases the designer container, if any, and then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the ribbon items, gallery and picture boxes, applies their localised resources,
        /// and hooks up every event handler used above. The picture boxes accept drops, and the
        /// designer defaults are a font size of 12, "Arial", 1 copy and unchecked boxes.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TestPrint));
            this.gallery_sampleCards = new GalleryControl();
            this.galleryControlClient1 = new GalleryControlClient();
            this.ribbonControl_testPrint = new RibbonControl();
            this.barEditItem_showText = new BarEditItem();
            this.repositoryItemCheckEdit_showText = new RepositoryItemCheckEdit();
            this.barEdit_font = new BarEditItem();
            this.repositoryItemFontEdit = new RepositoryItemFontEdit();
            this.barEdit_color = new BarEditItem();
            this.repositoryItemColorEdit = new RepositoryItemColorEdit();
            this.barEdit_fontSize = new BarEditItem();
            this.repositoryItemSpinEdit_fontSize = new RepositoryItemSpinEdit();
            this.barEdit_fPanel = new BarEditItem();
            this.repositoryItemCheckEdit_fpanel = new RepositoryItemCheckEdit();
            this.barButton_print = new BarButtonItem();
            this.barEdit_printToFile = new BarEditItem();
            this.repositoryItemCheckEdit_printToFile = new RepositoryItemCheckEdit();
            this.barEdit_copies = new BarEditItem();
            this.repositoryItemSpinEdit_copies = new RepositoryItemSpinEdit();
            this.ribbonPage_testPrint = new RibbonPage();
            this.ribbonPageGroup_printingOptions = new RibbonPageGroup();
            this.ribbonPageGroup_additionalOptions = new RibbonPageGroup();
            this.ribbonPageGroup_textSettings = new RibbonPageGroup();
            this.label_back = new LabelControl();
            this.label_front = new LabelControl();
            this.pictureEdit_back = new PictureEdit();
            this.pictureEdit_front = new PictureEdit();
            this.label_overExisting = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gallery_sampleCards)).BeginInit();
            this.gallery_sampleCards.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl_testPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_showText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_fontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_fpanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_printToFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_copies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit_back.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit_front.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gallery_sampleCards
            // 
            this.gallery_sampleCards.Controls.Add(this.galleryControlClient1);
            this.gallery_sampleCards.DesignGalleryGroupIndex = 0;
            this.gallery_sampleCards.DesignGalleryItemIndex = 0;
            this.gallery_sampleCards.Gallery.DrawImageBackground = false;
            this.gallery_sampleCards.Gallery.FixedHoverImageSize = false;
            this.gallery_sampleCards.Gallery.FixedImageSize = false;
            this.gallery_sampleCards.Gallery.HoverImageSize = new System.Drawing.Size(500, 500);
            this.gallery_sampleCards.Gallery.ImageSize = new System.Drawing.Size(100, 100);
            this.gallery_sampleCards.Gallery.ItemCheckMode = DevExpress.XtraBars.Ribbon.Gallery.ItemCheckMode.Multiple;
            this.gallery_sampleCards.Gallery.ItemImageLayout = DevExpress.Utils.Drawing.ImageLayoutMode.Squeeze;
            this.gallery_sampleCards.Gallery.ShowGroupCaption = false;
            resources.ApplyResources(this.gallery_sampleCards, "gallery_sampleCards");
            this.gallery_sampleCards.Name = "gallery_sampleCards";
            this.gallery_sampleCards.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gallery_MouseDown);
            this.gallery_sampleCards.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gallery_MouseMove);
            // 
            // galleryControlClient1
            // 
            this.galleryControlClient1.GalleryControl = this.gallery_sampleCards;
            resources.ApplyResources(this.galleryControlClient1, "galleryControlClient1");
            // 
            // ribbonControl_testPrint
            // 
            this.ribbonControl_testPrint.ExpandCollapseItem.Id = 0;
            this.ribbonControl_testPrint.ExpandCollapseItem.Name = "";
            this.ribbonControl_testPrint.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl_testPrint.ExpandCollapseItem,
            this.barEditItem_showText,
            this.barEdit_font,
            this.barEdit_color,
            this.barEdit_fontSize,
            this.barEdit_fPanel,
            this.barButton_print,
            this.barEdit_printToFile,
            this.barEdit_copies});
            resources.ApplyResources(this.ribbonControl_testPrint, "ribbonControl_testPrint");
            this.ribbonControl_testPrint.MaxItemId = 22;
            this.ribbonControl_testPrint.Name = "ribbonControl_testPrint";
            this.ribbonControl_testPrint.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage_testPrint});
            this.ribbonControl_testPrint.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit_showText,
            this.repositoryItemFontEdit,
            this.repositoryItemColorEdit,
            this.repositoryItemSpinEdit_fontSize,
            this.repositoryItemCheckEdit_fpanel,
            this.repositoryItemCheckEdit_printToFile,
            this.repositoryItemSpinEdit_copies});
            this.ribbonControl_testPrint.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl_testPrint.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl_testPrint.ShowToolbarCustomizeItem = false;
            this.ribbonControl_testPrint.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl_testPrint.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // barEditItem_showText
            // 
            this.barEditItem_showText.AllowRightClickInMenu = false;
            resources.ApplyResources(this.barEditItem_showText, "barEditItem_showText");
            this.barEditItem_showText.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.barEditItem_showText.Edit = this.repositoryItemCheckEdit_showText;
            this.barEditItem_showText.EditValue = false;
            this.barEditItem_showText.Id = 8;
            this.barEditItem_showText.ItemClickFireMode = DevExpress.XtraBars.BarItemEventFireMode.Immediate;
            this.barEditItem_showText.Name = "barEditItem_showText";
            // 
            // repositoryItemCheckEdit_showText
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_showText, "repositoryItemCheckEdit_showText");
            this.repositoryItemCheckEdit_showText.Name = "repositoryItemCheckEdit_showText";
            this.repositoryItemCheckEdit_showText.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_showText.CheckStateChanged += new System.EventHandler(this.repositoryItemCheckEdit_showText_CheckStateChanged);
            // 
            // barEdit_font
            // 
            resources.ApplyResources(this.barEdit_font, "barEdit_font");
            this.barEdit_font.Edit = this.repositoryItemFontEdit;
            this.barEdit_font.EditValue = "Arial";
            this.barEdit_font.Id = 9;
            this.barEdit_font.Name = "barEdit_font";
            this.barEdit_font.EditValueChanged += new System.EventHandler(this.barEdit_font_EditValueChanged);
            // 
            // repositoryItemFontEdit
            // 
            resources.ApplyResources(this.repositoryItemFontEdit, "repositoryItemFontEdit");
            this.repositoryItemFontEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemFontEdit.Buttons"))))});
            this.repositoryItemFontEdit.Name = "repositoryItemFontEdit";
            // 
            // barEdit_color
            // 
            resources.ApplyResources(this.barEdit_color, "barEdit_color");
            this.barEdit_color.Edit = this.repositoryItemColorEdit;
            this.barEdit_color.Id = 10;
            this.barEdit_color.Name = "barEdit_color";
            this.barEdit_color.EditValueChanged += new System.EventHandler(this.barEdit_color_EditValueChanged);
            // 
            // repositoryItemColorEdit
            // 
            resources.ApplyResources(this.repositoryItemColorEdit, "repositoryItemColorEdit");
            this.repositoryItemColorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorEdit.Buttons"))))});
            this.repositoryItemColorEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemColorEdit.Mask.IgnoreMaskBlank")));
            this.repositoryItemColorEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemColorEdit.Mask.SaveLiteral")));
            this.repositoryItemColorEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemColorEdit.Mask.ShowPlaceHolders")));
            this.repositoryItemColorEdit.Name = "repositoryItemColorEdit";
            // 
            // barEdit_fontSize
            // 
            resources.ApplyResources(this.barEdit_fontSize, "barEdit_fontSize");
            this.barEdit_fontSize.Edit = this.repositoryItemSpinEdit_fontSize;
            this.barEdit_fontSize.EditValue = 12;
            this.barEdit_fontSize.Id = 11;
            this.barEdit_fontSize.Name = "barEdit_fontSize";
            // 
            // repositoryItemSpinEdit_fontSize
            // 
            resources.ApplyResources(this.repositoryItemSpinEdit_fontSize, "repositoryItemSpinEdit_fontSize");
            this.repositoryItemSpinEdit_fontSize.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit_fontSize.IsFloatValue = false;
            this.repositoryItemSpinEdit_fontSize.Mask.EditMask = resources.GetString("repositoryItemSpinEdit_fontSize.Mask.EditMask");
            this.repositoryItemSpinEdit_fontSize.MaxLength = 2;
            this.repositoryItemSpinEdit_fontSize.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.repositoryItemSpinEdit_fontSize.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.repositoryItemSpinEdit_fontSize.Name = "repositoryItemSpinEdit_fontSize";
            this.repositoryItemSpinEdit_fontSize.EditValueChanged += new System.EventHandler(this.repositoryItemSpinEdit_fontSize_EditValueChanged);
            // 
            // barEdit_fPanel
            // 
            resources.ApplyResources(this.barEdit_fPanel, "barEdit_fPanel");
            this.barEdit_fPanel.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.barEdit_fPanel.Edit = this.repositoryItemCheckEdit_fpanel;
            this.barEdit_fPanel.EditValue = false;
            this.barEdit_fPanel.Id = 14;
            this.barEdit_fPanel.Name = "barEdit_fPanel";
            // 
            // repositoryItemCheckEdit_fpanel
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_fpanel, "repositoryItemCheckEdit_fpanel");
            this.repositoryItemCheckEdit_fpanel.Name = "repositoryItemCheckEdit_fpanel";
            this.repositoryItemCheckEdit_fpanel.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // barButton_print
            // 
            resources.ApplyResources(this.barButton_print, "barButton_print");
            this.barButton_print.Id = 17;
            this.barButton_print.LargeGlyph = global::DriverUI.tst.Properties.Resources.Print;
            this.barButton_print.Name = "barButton_print";
            this.barButton_print.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barButton_print.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_print_ItemClick);
            // 
            // barEdit_printToFile
            // 
            resources.ApplyResources(this.barEdit_printToFile, "barEdit_printToFile");
            this.barEdit_printToFile.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.barEdit_printToFile.Edit = this.repositoryItemCheckEdit_printToFile;
            this.barEdit_printToFile.EditValue = false;
            this.barEdit_printToFile.Id = 18;
            this.barEdit_printToFile.Name = "barEdit_printToFile";
            // 
            // repositoryItemCheckEdit_printToFile
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_printToFile, "repositoryItemCheckEdit_printToFile");
            this.repositoryItemCheckEdit_printToFile.Name = "repositoryItemCheckEdit_printToFile";
            this.repositoryItemCheckEdit_printToFile.CheckStateChanged += new System.EventHandler(this.repositoryItemCheckEdit_printToFile_CheckStateChanged);
            // 
            // barEdit_copies
            // 
            resources.ApplyResources(this.barEdit_copies, "barEdit_copies");
            this.barEdit_copies.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.barEdit_copies.Edit = this.repositoryItemSpinEdit_copies;
            this.barEdit_copies.EditValue = 1;
            this.barEdit_copies.Id = 21;
            this.barEdit_copies.Name = "barEdit_copies";
            // 
            // repositoryItemSpinEdit_copies
            // 
            resources.ApplyResources(this.repositoryItemSpinEdit_copies, "repositoryItemSpinEdit_copies");
            this.repositoryItemSpinEdit_copies.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit_copies.IsFloatValue = false;
            this.repositoryItemSpinEdit_copies.Mask.EditMask = resources.GetString("repositoryItemSpinEdit_copies.Mask.EditMask");
            this.repositoryItemSpinEdit_copies.MaxLength = 2;
            this.repositoryItemSpinEdit_copies.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.repositoryItemSpinEdit_copies.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.repositoryItemSpinEdit_copies.Name = "repositoryItemSpinEdit_copies";
            // 
            // ribbonPage_testPrint
            // 
            this.ribbonPage_testPrint.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup_printingOptions,
            this.ribbonPageGroup_additionalOptions,
            this.ribbonPageGroup_textSettings});
            this.ribbonPage_testPrint.Name = "ribbonPage_testPrint";
            resources.ApplyResources(this.ribbonPage_testPrint, "ribbonPage_testPrint");
            // 
            // ribbonPageGroup_printingOptions
            // 
            this.ribbonPageGroup_printingOptions.ItemLinks.Add(this.barButton_print);
            this.ribbonPageGroup_printingOptions.ItemLinks.Add(this.barEdit_printToFile);
            this.ribbonPageGroup_printingOptions.ItemLinks.Add(this.barEdit_copies);
            this.ribbonPageGroup_printingOptions.Name = "ribbonPageGroup_printingOptions";
            this.ribbonPageGroup_printingOptions.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup_printingOptions, "ribbonPageGroup_printingOptions");
            // 
            // ribbonPageGroup_additionalOptions
            // 
            this.ribbonPageGroup_additionalOptions.ItemLinks.Add(this.barEditItem_showText);
            this.ribbonPageGroup_additionalOptions.Name = "ribbonPageGroup_additionalOptions";
            this.ribbonPageGroup_additionalOptions.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup_additionalOptions, "ribbonPageGroup_additionalOptions");
            // 
            // ribbonPageGroup_textSettings
            // 
            this.ribbonPageGroup_textSettings.ItemLinks.Add(this.barEdit_font, true);
            this.ribbonPageGroup_textSettings.ItemLinks.Add(this.barEdit_color);
            this.ribbonPageGroup_textSettings.ItemLinks.Add(this.barEdit_fontSize);
            this.ribbonPageGroup_textSettings.Name = "ribbonPageGroup_textSettings";
            this.ribbonPageGroup_textSettings.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup_textSettings, "ribbonPageGroup_textSettings");
            // 
            // label_back
            // 
            this.label_back.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label_back.Appearance.Font")));
            resources.ApplyResources(this.label_back, "label_back");
            this.label_back.Name = "label_back";
            // 
            // label_front
            // 
            this.label_front.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label_front.Appearance.Font")));
            resources.ApplyResources(this.label_front, "label_front");
            this.label_front.Name = "label_front";
            // 
            // pictureEdit_back
            // 
            this.pictureEdit_back.AllowDrop = true;
            resources.ApplyResources(this.pictureEdit_back, "pictureEdit_back");
            this.pictureEdit_back.Name = "pictureEdit_back";
            this.pictureEdit_back.Properties.AllowFocused = false;
            this.pictureEdit_back.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit_back.Properties.Appearance.BackColor")));
            this.pictureEdit_back.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pictureEdit_back.Properties.Appearance.Font")));
            this.pictureEdit_back.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit_back.Properties.Appearance.Options.UseFont = true;
            this.pictureEdit_back.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit_back.Properties.NullText = resources.GetString("pictureEdit_back.Properties.NullText");
            this.pictureEdit_back.Properties.ShowMenu = false;
            this.pictureEdit_back.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit_back.DragDrop += new System.Windows.Forms.DragEventHandler(this.pictureEdit_back_DragDrop);
            this.pictureEdit_back.DragOver += new System.Windows.Forms.DragEventHandler(this.pictureEdit_DragOver);
            // 
            // pictureEdit_front
            // 
            this.pictureEdit_front.AllowDrop = true;
            resources.ApplyResources(this.pictureEdit_front, "pictureEdit_front");
            this.pictureEdit_front.Name = "pictureEdit_front";
            this.pictureEdit_front.Properties.AllowFocused = false;
            this.pictureEdit_front.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit_front.Properties.Appearance.BackColor")));
            this.pictureEdit_front.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pictureEdit_front.Properties.Appearance.Font")));
            this.pictureEdit_front.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit_front.Properties.Appearance.Options.UseFont = true;
            this.pictureEdit_front.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit_front.Properties.NullText = resources.GetString("pictureEdit_front.Properties.NullText");
            this.pictureEdit_front.Properties.PictureStoreMode = DevExpress.XtraEditors.Controls.PictureStoreMode.Image;
            this.pictureEdit_front.Properties.ShowMenu = false;
            this.pictureEdit_front.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit_front.DragDrop += new System.Windows.Forms.DragEventHandler(this.pictureEdit_front_DragDrop);
            this.pictureEdit_front.DragOver += new System.Windows.Forms.DragEventHandler(this.pictureEdit_DragOver);
            // 
            // label_overExisting
            // 
            resources.ApplyResources(this.label_overExisting, "label_overExisting");
            this.label_overExisting.Name = "label_overExisting";
            // 
            // TestPrint
            // 
            resources.ApplyResources(this, "$this");
            this.AutoHideRibbon = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.label_overExisting);
            this.Controls.Add(this.label_back);
            this.Controls.Add(this.label_front);
            this.Controls.Add(this.pictureEdit_back);
            this.Controls.Add(this.pictureEdit_front);
            this.Controls.Add(this.gallery_sampleCards);
            this.Controls.Add(this.ribbonControl_testPrint);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestPrint";
            this.Ribbon = this.ribbonControl_testPrint;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.gallery_sampleCards)).EndInit();
            this.gallery_sampleCards.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl_testPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_showText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_fontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_fpanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_printToFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_copies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit_back.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit_front.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Dispose and InitializeComponents
    }
}
