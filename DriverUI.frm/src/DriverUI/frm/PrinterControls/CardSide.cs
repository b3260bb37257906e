/*
 * Draws a payment-card-sized outline centred in the control, with a direction arrow, an optional
 * alignment image sized from its DPI, and translucent rectangles for "defined areas", plus two
 * read-only rich edit legends beside it. Each area is kept twice: as an area rectangle in card
 * millimetres, always in portrait card coordinates (x across the width, y along the length), and
 * as a draw rectangle in client pixels. ResizeDrawObject maps millimetres to pixels and
 * MoveDrawObj maps pixels back, rotating by 90 degrees when the card is shown in landscape. Every
 * read of CardLocation also rewrites CardSize from Portrait, so CardSize is only current once
 * CardLocation has been read. Adding or removing an area rebuilds the defined-area legend, and
 * each paint repositions the edit labels before drawing the card and, clipped to its rounded
 * outline, the image and areas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DriverUI.dvm;
using DriverUI.frm.Properties;
using System.Drawing.Drawing2D;

namespace DriverUI.frm.PrinterControls
{
    public partial class CardSide : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Card dimensions in millimetres, 87.7 by 56 unless SetCardSize changes them. In portrait
        /// the length runs vertically; in landscape it runs horizontally.
        /// </summary>
        float _cardLength = 87.7f;
        float _cardWidth = 56f;
        /// <summary>
        /// Corner radius in card millimetres; RoundedRect builds the arcs in millimetres, so at the
        /// default scale of 2.4 a radius of 4 is drawn about 9.6 pixels wide.
        /// </summary>
        const int _cardCornerArc = 4;
        const int _cardLocationX = 402;
        const int _cardLocationY = 308;
        /// <summary>
        /// Pen width of the direction arrow in pixels, also used as the arrow cap size in
        /// CardDirection_Paint.
        /// </summary>
        const int _arrowWidth = 4;

        /// <summary>
        /// Every defined area in insertion order, regardless of DefinedDrawFilter; the public
        /// property hands out filtered copies of this list.
        /// </summary>
        List<DrawObj> _definedDrawObjects = new List<DrawObj>();

        #region Constructor/Dispose
        /// <summary>
        /// Starts in landscape with ImageScale 2.4 pixels per millimetre, so the default 87.7 mm
        /// length spans about 210 pixels; CardSize set here is replaced on the first read of
        /// CardLocation.
        /// </summary>
        public CardSide()
        {
            InitializeComponent();

            CardSize = new System.Drawing.RectangleF(0, 0, _cardLength, _cardWidth);
            ImageScale = 2.4f;
            DefinedDrawFilter  = DefinedAreaType.All;
            AlignmentDPI = new System.Drawing.Point(600, 600);

            // Make the controls look like just text
            richEdit_setup.Views.SimpleView.BackColor = this.BackColor;
            // Giving both editors' views the control's background colour makes their text look
            // painted straight onto the control.
            richEdit_definedAreas.Views.SimpleView.BackColor = this.BackColor;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Drawn from the card's top-left corner when not null, at the physical size implied by
        /// AlignmentDPI, and clipped to the card outline.
        /// </summary>
        public Image AlignmentImage { get; set; }
        /// <summary>
        /// X is the horizontal and Y the vertical dots per inch of AlignmentImage;
        /// DrawAlignmentImage divides pixel counts by these to get millimetres.
        /// </summary>
        public Point AlignmentDPI { get; set; }
        /// <summary>
        /// When true the X, Y and zero-point labels are shown; UpdateEditLabels sets their
        /// visibility from this on every paint.
        /// </summary>
        public Boolean EnableEdit { get; set; }
        public Boolean FrontSide { get; set; }
        /// <summary>
        /// Pixels per card millimetre, applied in every millimetre-to-pixel mapping in this class.
        /// </summary>
        public float ImageScale { get; set; }
        /// <summary>
        /// Selects orientation: true draws the card width across and length down, false swaps them
        /// and rotates area coordinates in ResizeDrawObject and MoveDrawObj.
        /// </summary>
        public Boolean Portrait { get; set; }
        public Boolean ShowGrid { get; set; }
        /// <summary>
        /// Bit mask over area types; All passes everything, otherwise an area passes when its type
        /// shares at least one bit with the mask.
        /// </summary>
        public DefinedAreaType DefinedDrawFilter { get; set; }
        public List<DrawObj> DefinedDrawObjects 
        { 
            get 
            {
                // Always returns a new list, so callers can add or remove entries without touching
                // the backing list, though the DrawObj instances are shared. Painting, the legend
                // and DefinedAreaCount all read areas through this filter.
                List<DrawObj> retList =
                    DefinedAreaType.All == DefinedDrawFilter ?
                        new List<DrawObj>(_definedDrawObjects) :
                        _definedDrawObjects.FindAll(item =>
                        {
                            return 0 != ((int)item.AreaType & (int)DefinedDrawFilter);
                        });
                return retList;
            } 
        }

        /// <summary>
        /// Client-pixel bounds of the card: the corners (0,0) and (Width,Height) are scaled by
        /// ImageScale and then offset by CardLocation. For a landscape card in an 800 by 600 client
        /// at scale 2.4, CardLocation is (295,233) and the result is 295, 233, 210 wide and 134
        /// high.
        /// </summary>
        public System.Drawing.Rectangle CardImageRect
        {
            get
            {
                // The far corner is taken from CardSize as it stands before CardLocation, read a
                // few lines below, refreshes it.
                PointF[] imgPoints = 
                { 
                    new PointF(0, 0), 
                    new PointF(CardSize.Width, CardSize.Height) 
                };

                Matrix matrix = new Matrix();
                matrix.Scale(ImageScale, ImageScale, System.Drawing.Drawing2D.MatrixOrder.Append);
                matrix.Translate(CardLocation.X, CardLocation.Y, System.Drawing.Drawing2D.MatrixOrder.Append);
                matrix.TransformPoints(imgPoints);
                // Each width and height is truncated to int only after the float difference, so
                // 87.7 × 2.4 = 210.48 becomes 210.
                matrix.Dispose();

                return new System.Drawing.Rectangle
                    (
                        (int)imgPoints[0].X, (int)imgPoints[0].Y,
                        (int)(imgPoints[1].X - imgPoints[0].X), (int)(imgPoints[1].Y - imgPoints[0].Y)
                    );
            }
        }

        /// <summary>
        /// Top-left client pixel that centres the card. Side effect: rewrites CardSize from
        /// Portrait and the current card dimensions, so code relying on CardSize being in the right
        /// orientation depends on a prior read of this property.
        /// </summary>
        Point CardLocation
        {
            get
            {
                CardSize = Portrait ?
                new RectangleF(0, 0, _cardWidth, _cardLength) :
                new RectangleF(0, 0, _cardLength, _cardWidth);

                // Half the scaled card size, truncated: for 56 mm at 2.4 this is (int)67.2 = 67,
                // and for 87.7 mm it is (int)105.24 = 105.
                int imgHeight = (int)(CardSize.Height * ImageScale / 2);
                int imgWidth = (int)(CardSize.Width * ImageScale / 2);

                // Odd client sizes lose a pixel to integer division, so an 801-pixel-wide client
                // centres on 400.
                Point location = new Point(this.ClientSize.Width / 2, this.ClientSize.Height / 2);
                location.Offset(-imgWidth, -imgHeight);
                return (location);
            }
        }

        /// <summary>
        /// Card rectangle in millimetres at the origin, width by length in portrait and length by
        /// width in landscape; written by CardLocation.
        /// </summary>
        RectangleF CardSize { get; set; }
        #endregion

        #region Public Interface
        /// <summary>
        /// Returns a new translucent brush per call, alpha 64 out of 255, one colour per single
        /// area type. Any other value, such as All or a combination of flags, yields null. Each
        /// call allocates, so the legend and the areas get separate brush instances.
        /// </summary>
        public static System.Drawing.Brush GetFillBrush(DefinedAreaType eType)
        {
            System.Drawing.Brush fillBrush = null;

            switch (eType)
            {
                case DefinedAreaType.KPanelActive:
                    fillBrush = new SolidBrush(Color.FromArgb(64, 0, 0, 0));
                    break;
                case DefinedAreaType.KPanelKeepOut:
                    fillBrush = new SolidBrush(Color.FromArgb(64, 0, 255, 255));
                    break;
                case DefinedAreaType.IccActive:
                    fillBrush = new SolidBrush(Color.FromArgb(64, 0, 255, 0));
                    break;
                case DefinedAreaType.IccKeepOut:
                    fillBrush = new SolidBrush(Color.FromArgb(64, 255, 255, 0));
                    break;
                case DefinedAreaType.Inhibit:
                    fillBrush = new SolidBrush(Color.FromArgb(64, 255, 0, 255));
                    break;
                case DefinedAreaType.HalfPanel:
                    fillBrush = new SolidBrush(Color.FromArgb(64, 0, 0, 255));
                    break;
            }
            return fillBrush;
        }

        /// <summary>
        /// Adds a rectangle given in portrait card millimetres and returns whether it was added.
        /// Half-panel areas are not resizable and only one may exist. An area equal in type and
        /// rectangle to an existing one is refused. The legend is rebuilt either way.
        /// </summary>
        public bool AddDefinedArea(RectangleF areaRect, DefinedAreaType eType)
        {
            bool bNewDraw = true;

            DrawRectangle drawObj = new DrawRectangle();
            drawObj.AreaType = eType;
            drawObj.SetAreaRect(areaRect.Location.X, areaRect.Location.Y, areaRect.Width, areaRect.Height);
            drawObj.FillBrush = GetFillBrush(eType);
            // The half-panel flag is read only by DrawRectangle, whose handle logic lies outside
            // this class.
            drawObj.Resizeable = DefinedAreaType.HalfPanel != eType;

            if (DefinedAreaType.HalfPanel == eType)
            {
                if (null != _definedDrawObjects.FirstOrDefault(item => item.AreaType == DefinedAreaType.HalfPanel))
                {
                    bNewDraw = false;
                }
            }
            // No duplicates
            if (null != _definedDrawObjects.FirstOrDefault(item => (item.AreaType == eType && item.AreaRect == drawObj.AreaRect)))
            {
                bNewDraw = false;
            }

            if (bNewDraw)
            {
                _definedDrawObjects.Add(drawObj);
                // The return value is not checked: an area reaching past the card is still added,
                // but ResizeDrawObject then leaves its draw rectangle as it was.
                ResizeDrawObject(drawObj, drawObj.AreaRect);
            }
            UpdateDefinedAreaLabels();
            return bNewDraw;
        }

        /// <summary>The card's length and width in millimetres (the model's card size).</summary>
        public void SetCardSize(float length_mm, float width_mm)
        {
            // Only the millimetre fields change; CardSize follows on the next CardLocation read,
            // and existing areas keep their old draw rectangles until resized.
            _cardLength = length_mm;
            _cardWidth = width_mm;
            Invalidate();
        }

        /// <summary>
        /// A null argument clears every area and returns true; otherwise returns false when the
        /// object is not in the list. The legend is rebuilt in both cases.
        /// </summary>
        public bool RemoveDefinedArea(DrawObj drawObj)
        {
            bool bRemoveItem = true;

            if (null == drawObj)
            {
                _definedDrawObjects.Clear();
            }
            else
            {
                bRemoveItem = _definedDrawObjects.Remove(drawObj);
            }
            UpdateDefinedAreaLabels();
            return bRemoveItem;
        }

        /// <summary>
        /// Counts with the same any-shared-bit rule as DefinedDrawObjects by swapping the filter in
        /// and restoring it afterwards, so the control is left with its previous filter.
        /// </summary>
        public int DefinedAreaCount(DefinedAreaType eType)
        {
            int ndxCount = 0;

            DefinedAreaType eSav = this.DefinedDrawFilter;
            this.DefinedDrawFilter = eType;

            ndxCount = this.DefinedDrawObjects.Count;
            this.DefinedDrawFilter = eSav;

            return ndxCount;
        }

        /// <summary>
        /// Converts an area in portrait card millimetres to client pixels and stores both
        /// rectangles on drawObj. Returns false and changes nothing when any edge lies outside
        /// 0..width by 0..length. The bounds test uses the unrotated rectangle, so it holds for
        /// both orientations.
        /// </summary>
        public bool ResizeDrawObject(DrawObj drawObj, RectangleF areaRect)
        {
            bool bDraw = true;
            Matrix matrix = new Matrix();
            // The third point, the portrait top-right corner, is a reference: after rotation it
            // marks where the landscape card's top-left lands.
            PointF[] drawPoints = {
                                      new PointF(areaRect.Left, areaRect.Top),
                                      new PointF(areaRect.Right, areaRect.Bottom),
                                      new PointF(_cardWidth, 0.0f)
                                  };
            // Rotating 270 degrees about the portrait centre and then shifting the reference
            // corner to the origin maps portrait (x, y) to landscape (y, width − x). For example,
            // an area with left 10, top 20, right 15 and bottom 30 becomes x 20..30 and y 41..46
            // in millimetres.
            if (!Portrait)
            {
                PointF pivotPoint = new PointF(_cardWidth / 2, _cardLength / 2);
                matrix.RotateAt(270, pivotPoint);
                matrix.TransformPoints(drawPoints);
                matrix.Reset();

                matrix.Translate(-drawPoints[2].X, -drawPoints[2].Y);
                matrix.TransformPoints(drawPoints);
                matrix.Reset();
            }
            // Append order applies the scale before the translation, so millimetres become pixels
            // relative to the card's top-left and are then placed in the client area.
            matrix.Scale(ImageScale, ImageScale, MatrixOrder.Append);
            matrix.Translate(CardLocation.X, CardLocation.Y, MatrixOrder.Append);
            matrix.TransformPoints(drawPoints);

            if (0 > areaRect.Left || _cardWidth < areaRect.Right ||
                0 > areaRect.Top || _cardLength < areaRect.Bottom)
            {
                // Redefine bounds
                if (0 > areaRect.Left)
                {
                    areaRect.X = 0;
                }
                if (_cardWidth < areaRect.Right)
                {
                    areaRect.Width = _cardWidth - areaRect.X;
                }
                if (0 > areaRect.Top)
                {
                    areaRect.Y = 0;
                }
                if (_cardLength < areaRect.Bottom)
                {
                    areaRect.Height = _cardLength - areaRect.Y;
                }
                bDraw = false;
            }

            if (bDraw)
            {
                drawObj.SetAreaRect(areaRect.Location.X, areaRect.Location.Y, areaRect.Width, areaRect.Height);

                // Start draw point always upper left
                int ndxLeft = (int)drawPoints[0].X;
                // In landscape the rotation turns the area's top-left into its bottom-left and its
                // bottom-right into its top-right, so the top edge comes from the second point.
                int ndxTop = Portrait ? (int)drawPoints[0].Y : (int)drawPoints[1].Y;

                int ndxWidth = (int)(drawPoints[1].X - drawPoints[0].X);
                // The landscape height is the first point's Y minus the second's, because the
                // rotation reversed their vertical order; both spans are truncated to whole
                // pixels.
                int ndxHeight = Portrait ? (int)(drawPoints[1].Y - drawPoints[0].Y) : (int)(drawPoints[0].Y - drawPoints[1].Y);

                drawObj.SetDrawRect(ndxLeft, ndxTop, ndxWidth, ndxHeight);
            }
            matrix.Dispose();

            return bDraw;
        }

        /// <summary>
        /// Converts a client-pixel rectangle back to portrait card millimetres, the inverse of
        /// ResizeDrawObject. The offset is removed and the scale divided out first, then in
        /// landscape the 90-degree rotation maps landscape (X, Y) to portrait (width − Y, X).
        /// </summary>
        public bool MoveDrawObj(DrawObj drawObj, System.Drawing.Rectangle drawRect)
        {
            bool bDraw = true;
            PointF[] areaPoints = 
            { 
                new PointF(drawRect.Left, drawRect.Top), 
                new PointF(drawRect.Right, drawRect.Bottom),
                new PointF(0.0f, 0.0f)
            };
            Matrix matrix = new Matrix();

            matrix.Translate(-CardLocation.X, -CardLocation.Y, System.Drawing.Drawing2D.MatrixOrder.Append);
            matrix.Scale(1 / ImageScale, 1 / ImageScale, MatrixOrder.Append);
            matrix.TransformPoints(areaPoints);
            matrix.Reset();

            if (!Portrait)
            {
                PointF pivotPoint = new PointF(_cardLength / 2, _cardWidth / 2);
                // The reference is the landscape bottom-left corner (0, width); after the
                // 90-degree turn about the landscape centre it lands where the portrait origin
                // must be.
                areaPoints[2].X = 0;
                areaPoints[2].Y = _cardWidth;
                matrix.RotateAt(90, pivotPoint);
                matrix.TransformPoints(areaPoints);
                matrix.Reset();

                matrix.Translate(-areaPoints[2].X, -areaPoints[2].Y);
                matrix.TransformPoints(areaPoints);
                matrix.Reset();
            }
            // In landscape the dragged rectangle's bottom-right becomes the area's top-left in X,
            // and its left edge becomes the area's top, hence the mixed choice of points.
            float areaLeft = Portrait ? areaPoints[0].X : areaPoints[1].X;
            float areaTop = areaPoints[0].Y;
            float areaWidth = Portrait ? areaPoints[1].X - areaPoints[0].X : areaPoints[0].X - areaPoints[1].X;
            float areaHeight = areaPoints[1].Y - areaPoints[0].Y;

            // Areas under 2 mm on either side are refused and drawObj keeps both old rectangles;
            // at scale 2.4 that is any drag narrower or shorter than 4.8 pixels. Only this minimum
            // is enforced here; the card-edge test lives in ResizeDrawObject.
            if (2 > areaWidth || 2 > areaHeight)
            {
                bDraw = false;
            }
            else
            {
                // The draw rectangle is stored exactly as passed in pixels, while the area
                // rectangle holds the converted millimetres.
                drawObj.SetDrawRect(drawRect.Location.X, drawRect.Location.Y, drawRect.Width, drawRect.Height);
                drawObj.SetAreaRect(areaLeft, areaTop, areaWidth, areaHeight);
            }
            matrix.Dispose();

            return bDraw;
        }

        /// <summary>
        /// Inserts strLabel at the caret of the setup editor, adds a line break, and then formats
        /// only the label's characters. Erasing first empties the editor so the label starts a new
        /// block.
        /// </summary>
        public void AddLabel(string strLabel, int fontSize, bool bBold = false, bool bErasePrev = false)
        {
            richEdit_setup.Document.DefaultCharacterProperties.FontSize = richEdit_setup.Font.Size;

            if (bErasePrev)
            {
                this.richEdit_setup.Text = "";
            }

            // The start offset is captured before inserting, so the range built from it and the
            // label length covers just the inserted text and not the trailing newline.
            int ndxStart = richEdit_setup.Document.CaretPosition.ToInt();
            int ndxLength = strLabel.Length;

            richEdit_setup.Document.DefaultCharacterProperties.FontSize = richEdit_setup.Font.Size;
            richEdit_setup.Document.InsertText(richEdit_setup.Document.CaretPosition, strLabel);
            richEdit_setup.Document.AppendText(Environment.NewLine);

            DocumentRange range = richEdit_setup.Document.CreateRange(richEdit_setup.Document.CreatePosition(ndxStart), ndxLength);
            CharacterProperties cp = richEdit_setup.Document.BeginUpdateCharacters(range);
            cp.FontSize = fontSize;
            cp.Bold = bBold;
            richEdit_setup.Document.EndUpdateCharacters(cp);
        }
        /// <summary>
        /// Adds a one-row, two-column table at the setup editor's caret, with the text in the left
        /// cell and the image in the right. All eight cell borders are set to Nil so the row reads
        /// as plain inline content.
        /// </summary>
        public void AddImageLable(string strLabel, Image img)
        {
            this.richEdit_definedAreas.Document.DefaultCharacterProperties.FontSize = this.richEdit_definedAreas.Font.Size;

            // BeginUpdate and EndUpdate batch the table edits into one layout pass; they must stay
            // paired.
            richEdit_setup.Document.BeginUpdate();
            Table table = richEdit_setup.Document.InsertTable(richEdit_setup.Document.CaretPosition, 1, 2, AutoFitBehaviorType.AutoFitToContents);

            richEdit_setup.Document.InsertText(table[0, 0].Range.Start, strLabel);
            richEdit_setup.Document.InsertImage(table[0, 1].Range.Start, img);
            table[0, 0].Borders.Bottom.LineStyle = TableBorderLineStyle.Nil;
            table[0, 0].Borders.Left.LineStyle = TableBorderLineStyle.Nil;
            table[0, 0].Borders.Right.LineStyle = TableBorderLineStyle.Nil;
            table[0, 0].Borders.Top.LineStyle = TableBorderLineStyle.Nil;
            table[0, 1].Borders.Bottom.LineStyle = TableBorderLineStyle.Nil;
            table[0, 1].Borders.Left.LineStyle = TableBorderLineStyle.Nil;
            table[0, 1].Borders.Right.LineStyle = TableBorderLineStyle.Nil;
            table[0, 1].Borders.Top.LineStyle = TableBorderLineStyle.Nil;
            richEdit_setup.Document.EndUpdate();
        }

        /// <summary>
        /// Inserts ch as a coloured swatch at the caret, so successive calls build one line of
        /// panel letters. The last call of a row adds two newlines, ending the row and leaving a
        /// blank line.
        /// </summary>
        void AddPanelColorLabel(Color clr, string ch, bool bLast)
        {
            int ndxStart = richEdit_setup.Document.CaretPosition.ToInt();
            richEdit_setup.Document.InsertText(richEdit_setup.Document.CaretPosition, ch);
            DocumentRange range = richEdit_setup.Document.CreateRange(richEdit_setup.Document.CreatePosition(ndxStart), ch.Length);
            CharacterProperties cp = richEdit_setup.Document.BeginUpdateCharacters(range);
            cp.FontSize = 10.0f;
            cp.BackColor = clr;
            // XOR with 0xffffff inverts red, green and blue but keeps alpha, so the letter
            // contrasts with its background: Black text becomes white and Yellow (FFFFFF00) gives
            // blue (FF0000FF).
            cp.ForeColor = Color.FromArgb(clr.ToArgb() ^ 0xffffff);
            richEdit_setup.Document.EndUpdateCharacters(cp);
            if (bLast)
            {
                richEdit_setup.Document.AppendText(Environment.NewLine);
                richEdit_setup.Document.AppendText(Environment.NewLine);
            }
        }

        /// <summary>
        /// Maps a panel colour to its swatch and resource letter, each padded with spaces so the
        /// background colour extends around the letter. Returns false, inserting nothing, only for
        /// colours outside the listed cases.
        /// </summary>
        public bool AddPanelColor(RipPanelColor eColor, RipPanelComposition eComposition, bool bLastColor = false)
        {
            bool bRet = true;

            switch (eColor)
            {
                case RipPanelColor.Black:
                    // Black shows the resin letter when the composition is Mono, and the black
                    // letter otherwise.
                    AddPanelColorLabel(Color.Black,
                                        (RipPanelComposition.Mono == eComposition ?
                                        " " + Resources.Panel_K_resin + " " : " " + Resources.Panel_B_black + " "),
                                        bLastColor);
                    break;
                case RipPanelColor.Cyan:
                    AddPanelColorLabel(Color.Cyan, " " + Resources.Panel_C_cyan + " ", bLastColor);
                    break;
                case RipPanelColor.Fluorescent:
                    AddPanelColorLabel(Color.LightYellow, " " + Resources.Panel_F_fluorescent + " ", bLastColor);
                    break;
                case RipPanelColor.Magenta:
                    AddPanelColorLabel(Color.Magenta, " " + Resources.Panel_M_magenta + " ", bLastColor);
                    break;
                case RipPanelColor.Yellow:
                    AddPanelColorLabel(Color.Yellow, " " + Resources.Panel_Y_yellow + " ", bLastColor);
                    break;
                case RipPanelColor.Special:
                    // A Special panel with any other composition inserts nothing yet still returns
                    // true, and then no row-ending newlines are added even when bLastColor is set.
                    if (RipPanelComposition.HeatSeal == eComposition)
                    {
                        AddPanelColorLabel(Color.White, " " + Resources.Panel_H_heatseal + " ", bLastColor);
                    }
                    else if (RipPanelComposition.Inhibit == eComposition)
                    {
                        AddPanelColorLabel(Color.White, " " + Resources.Panel_I_inhibit + " ", bLastColor);
                    }
                    break;
                default:
                    bRet = false;
                    break;
            }

            return bRet;
        }

        /// <summary>
        /// Renders a 15 by 15 sample of the area's translucent brush onto a transparent bitmap,
        /// then adds a borderless swatch-and-text table row to the defined-area editor. The
        /// trailing newline makes the next row start below the table.
        /// </summary>
        void AddDefinedAreaLabel(string strLabel, Brush br)
        {
            Image imgSample = new Bitmap(15, 15);
            Graphics gr = System.Drawing.Graphics.FromImage(imgSample);
            gr.FillRectangle(br, 0, 0, imgSample.Size.Width, imgSample.Size.Height);
            this.richEdit_definedAreas.Document.DefaultCharacterProperties.FontSize = 10.0f;

            richEdit_definedAreas.Document.BeginUpdate();
            Table table = richEdit_definedAreas.Document.InsertTable(richEdit_definedAreas.Document.CaretPosition, 1, 2, AutoFitBehaviorType.AutoFitToContents);
            richEdit_definedAreas.Document.InsertImage(table[0, 0].Range.Start, imgSample);
            richEdit_definedAreas.Document.InsertText(table[0, 1].Range.Start, strLabel);
            table[0, 0].Borders.Bottom.LineStyle = TableBorderLineStyle.Nil;
            table[0, 0].Borders.Left.LineStyle = TableBorderLineStyle.Nil;
            table[0, 0].Borders.Right.LineStyle = TableBorderLineStyle.Nil;
            table[0, 0].Borders.Top.LineStyle = TableBorderLineStyle.Nil;
            table[0, 1].Borders.Bottom.LineStyle = TableBorderLineStyle.Nil;
            table[0, 1].Borders.Left.LineStyle = TableBorderLineStyle.Nil;
            table[0, 1].Borders.Right.LineStyle = TableBorderLineStyle.Nil;
            table[0, 1].Borders.Top.LineStyle = TableBorderLineStyle.Nil;
            richEdit_definedAreas.Document.EndUpdate();
            richEdit_definedAreas.Document.AppendText(Environment.NewLine);
        }

        /// <summary>
        /// Rebuilds the defined-area legend from scratch using the filtered DefinedDrawObjects, so
        /// areas hidden by DefinedDrawFilter get no legend row. If nothing passes the filter the
        /// editor is left empty.
        /// </summary>
        public void UpdateDefinedAreaLabels()
        {
            this.richEdit_definedAreas.Text = "";

            if (0 < DefinedDrawObjects.Count)
            {
                // Eight blank lines push the heading down inside the editor before any text
                // appears.
                richEdit_definedAreas.Document.AppendText(Environment.NewLine);
                richEdit_definedAreas.Document.AppendText(Environment.NewLine);
                richEdit_definedAreas.Document.AppendText(Environment.NewLine);
                richEdit_definedAreas.Document.AppendText(Environment.NewLine);
                richEdit_definedAreas.Document.AppendText(Environment.NewLine);
                richEdit_definedAreas.Document.AppendText(Environment.NewLine);
                richEdit_definedAreas.Document.AppendText(Environment.NewLine);
                richEdit_definedAreas.Document.AppendText(Environment.NewLine);

                int ndxStart = richEdit_definedAreas.Document.CaretPosition.ToInt();
                richEdit_definedAreas.Document.InsertText(richEdit_definedAreas.Document.CaretPosition, Resources.DefinedAreas + ":");
                DocumentRange range = richEdit_definedAreas.Document.CreateRange(richEdit_definedAreas.Document.CreatePosition(ndxStart),
                                        Resources.DefinedAreas.Length);
                CharacterProperties cp = richEdit_definedAreas.Document.BeginUpdateCharacters(range);
                cp.FontSize = 12.0f;
                cp.Bold = true;
                richEdit_definedAreas.Document.EndUpdateCharacters(cp);
                richEdit_definedAreas.Document.AppendText(Environment.NewLine);
                richEdit_definedAreas.Document.AppendText(Environment.NewLine);
            }
            // At most one row per type, in this fixed order, whatever the insertion order or
            // however many areas share a type.
            if (null != DefinedDrawObjects.FirstOrDefault(item => item.AreaType == DefinedAreaType.KPanelActive))
            {
                AddDefinedAreaLabel(Resources.KResinlActive, GetFillBrush(DefinedAreaType.KPanelActive));
            }
            if (null != DefinedDrawObjects.FirstOrDefault(item => item.AreaType == DefinedAreaType.KPanelKeepOut))
            {
                AddDefinedAreaLabel(Resources.KResinKeepOut, GetFillBrush(DefinedAreaType.KPanelKeepOut));
            }
            if (null != DefinedDrawObjects.FirstOrDefault(item => item.AreaType == DefinedAreaType.IccActive))
            {
                AddDefinedAreaLabel(Resources.ColorCorrection + " " + Resources.Active, GetFillBrush(DefinedAreaType.IccActive));
            }
            if (null != DefinedDrawObjects.FirstOrDefault(item => item.AreaType == DefinedAreaType.IccKeepOut))
            {
                AddDefinedAreaLabel(Resources.ColorCorrection + " " + Resources.KeepOut, GetFillBrush(DefinedAreaType.IccKeepOut));
            }
            if (null != DefinedDrawObjects.FirstOrDefault(item => item.AreaType == DefinedAreaType.Inhibit))
            {
                AddDefinedAreaLabel(Resources.InhibitPanel, GetFillBrush(DefinedAreaType.Inhibit));
            }
            if (null != DefinedDrawObjects.FirstOrDefault(item => item.AreaType == DefinedAreaType.HalfPanel))
            {
                AddDefinedAreaLabel(Resources.HalfPanel, GetFillBrush(DefinedAreaType.HalfPanel));
            }
        }
        #endregion

        #region Private Helpers

        private void UpdateOffsetLabels()
        {
            Point lblVp = new Point();
            Point lblVm = new Point();
            Point lblHp = new Point();
            Point lblHm = new Point();

            LabelControl plblVp = label_vplus;
            LabelControl plblVm = label_vminus;
            LabelControl plblHp = label_hplus;
            LabelControl plblHm = label_hminus;

            if (Portrait)
            {
                int locY = (int)(_cardLength * ImageScale / 2) + CardLocation.Y;

                lblHp.X = CardLocation.X + (int)(_cardWidth * ImageScale);
                lblHp.Y = locY - plblHp.Height / 2;

                lblHm.X = CardLocation.X - plblHm.Width;
                lblHm.Y = locY - plblHp.Height / 2;

                int locX = (int)(_cardWidth * ImageScale / 2) + CardLocation.X;
                lblVp.X = locX - plblVp.Width / 2;
                lblVp.Y = CardLocation.Y - plblVp.Height;

                lblVm.X = locX - plblVp.Width / 2;
                lblVm.Y = CardLocation.Y + (int)(_cardLength * ImageScale);
            }
            else
            {
                int locX = (int)(_cardLength * ImageScale / 2) + CardLocation.X;
                lblHp.X = locX - plblHp.Width / 2;
                lblHp.Y = CardLocation.Y - plblHp.Height;

                lblHm.X = locX - plblHm.Width / 2;
                lblHm.Y = (int)(_cardWidth * ImageScale) + CardLocation.Y;

                int locY = (int)(_cardWidth * ImageScale / 2) + CardLocation.Y;

                lblVp.X = CardLocation.X - plblVp.Width;
                lblVp.Y = locY - plblVp.Height / 2;

                lblVm.X = CardLocation.X + (int)(_cardLength * ImageScale);
                lblVm.Y = locY - plblVm.Height / 2;
            }
            label_hplus.Location = lblHp;
            label_hminus.Location = lblHm;
            label_vminus.Location = lblVp;
            label_vplus.Location = lblVm;

            label_vplus.Visible = !this.EnableEdit;
            label_vminus.Visible = !this.EnableEdit;
            label_hplus.Visible = !this.EnableEdit;
            label_hminus.Visible = !this.EnableEdit;
        }

        /// <summary>
        /// Places the X, Y and zero-point labels around the card and shows them only when
        /// EnableEdit is set. In portrait X sits below the card's centre, Y at the left middle and
        /// the zero point at the top-left. In landscape X sits at the right middle, Y below the
        /// centre and the zero point at the bottom-left.
        /// </summary>
        private void UpdateEditLabels()
        {
            Point lblX = new Point();
            Point lblx = new Point();
            Point lblY = new Point();
            Point lblp = new Point();
            Point lblZ = new Point();
            Point lblz = new Point();

            if (Portrait)
            {
                int locY = (int)(_cardLength * ImageScale / 2) + CardLocation.Y;
                lblY.X = CardLocation.X - label_editY.Width;
                lblY.Y = locY - label_editY.Height / 2;

                lblp.X = CardLocation.X + (int)(_cardLength * ImageScale);
                lblp.Y = locY - label_editY.Height / 2;

                int locX = (int)(_cardWidth * ImageScale / 2) + CardLocation.X;
                lblX.X = locX - label_editX.Width / 2;
                lblX.Y = CardLocation.Y - label_editX.Height;

                lblx.X = locX - label_editX.Width / 2;
                lblx.Y = CardLocation.Y + (int)(_cardLength * ImageScale);

                lblZ.X = lblY.X;
                lblZ.Y = lblX.Y;

                lblz.X = lblY.X;
                lblz.Y = lblx.Y;
            }
            else
            {
                int locX = (int)(_cardLength * ImageScale / 2) + CardLocation.X;
                lblX.X = locX - label_editX.Width / 2;
                lblX.Y = CardLocation.Y - label_editX.Height;

                lblx.X = locX - label_editX.Width / 2;
                lblx.Y = (int)(_cardWidth * ImageScale) + CardLocation.Y;

                int locY = (int)(_cardWidth * ImageScale / 2) + CardLocation.Y;
                lblY.X = CardLocation.X - label_editY.Width;
                lblY.Y = locY - label_editY.Height / 2;

                // Shifted a further half label width to the right so the X label clears the card's
                // right edge in landscape.
                lblp.X = CardLocation.X + (int)(_cardLength * ImageScale) + label_editX.Width / 2;
                lblp.Y = locY - label_editY.Height / 2;

                lblZ.X = lblY.X;
                lblZ.Y = lblX.Y;

                lblz.X = lblY.X;
                lblz.Y = lblx.Y;
            }
            // Only some of the six computed positions are used per orientation: portrait takes
            // lblx, lblY and lblZ, and landscape takes lblp, lblx and lblz.
            label_editX.Location = Portrait ? lblx : lblp;
            label_editY.Location = Portrait ? lblY : lblx;
            label_editZeroPt.Location = Portrait ? lblZ : lblz;

            label_editX.Visible = this.EnableEdit;
            label_editY.Visible = this.EnableEdit;
            label_editZeroPt.Visible = this.EnableEdit;
        }

        /// <summary>
        /// Runs at the start of every paint, so the offset labels are always hidden and the edit
        /// labels follow resizes and orientation changes.
        /// </summary>
        private void UpdateView()
        {
            label_hminus.Visible = false;
            label_hplus.Visible = false;
            label_vminus.Visible = false;
            label_vplus.Visible = false;
            UpdateEditLabels();
        }

        /// <summary>
        /// Order matters. The card fill is drawn under a temporary translation, and the transform
        /// is restored so later drawing uses client pixels. The arrow is drawn before clipping so
        /// it can sit outside the card. The clip then trims the alignment image and the areas to
        /// the rounded outline. Areas paint in list order, so later ones overlap earlier ones, and
        /// only areas passing DefinedDrawFilter appear.
        /// </summary>
        private void CardSide_Paint(object sender, PaintEventArgs e)
        {
            UpdateView();

            System.Drawing.Drawing2D.GraphicsState savGS = e.Graphics.Save();
            e.Graphics.TranslateTransform(CardLocation.X, CardLocation.Y);

            using (Brush cardBrush = new SolidBrush(Color.White))
            using (Pen cardPen = new Pen(Color.Black, 1.0f))
            {
                // Size and corners are scaled inside DrawRoundedRectangle, and the position comes
                // from the graphics translation set just above.
                DrawRoundedRectangle(
                            e.Graphics,
                            cardPen,
                            cardBrush,
                            CardSize,
                            _cardCornerArc);
            }
            e.Graphics.Restore(savGS);
            
            CardDirection_Paint(e.Graphics);
            
            SetClipRectangle(
                    e.Graphics,
                    CardSize,
                    _cardCornerArc);

            DrawAlignmentImage(e.Graphics, AlignmentDPI.X, AlignmentDPI.Y);

            foreach (DrawObj drawObj in DefinedDrawObjects)
            {
                drawObj.Draw(e.Graphics);
                if (drawObj.Selected)
                {
                    drawObj.DrawHandles(e.Graphics);
                }
            }
        }

        /// <summary>
        /// Draws the feed-direction arrow with its head at the start point. In portrait the line
        /// runs vertically to the right of the card, past 1.1 label widths, over half the card's
        /// height, pointing up. In landscape it runs horizontally above the card, one label height
        /// clear, over half its width, pointing left.
        /// </summary>
        private void CardDirection_Paint(Graphics graphics)
        {
            using (Pen cardPen = new Pen(Color.Black, _arrowWidth))
            {
                Point tailPoint = new Point(this.ClientSize.Width / 2, this.ClientSize.Height / 2);
                int imgHeight = (int)(CardSize.Height * ImageScale / 2);
                int imgWidth = (int)(CardSize.Width * ImageScale / 2);
                Point startPoint = Portrait ?
                                        new Point(tailPoint.X + imgWidth + (int)(label_vplus.Width * 1.1), tailPoint.Y - imgHeight / 2) :
                                        new Point(tailPoint.X - imgWidth / 2, tailPoint.Y - (imgHeight + (int)(label_vplus.Height * 1.0)));
                Point endPoint = Portrait ?
                                        new Point(tailPoint.X + imgWidth + (int)(label_vplus.Width * 1.1), tailPoint.Y + imgHeight / 2) :
                                        new Point(tailPoint.X + imgWidth / 2, tailPoint.Y - (imgHeight + (int)(label_vplus.Height * 1.0)));

                // AdjustableArrowCap sizes are in multiples of the pen width, so the head is 4 by
                // 4 pen widths.
                cardPen.CustomStartCap = new System.Drawing.Drawing2D.AdjustableArrowCap(_arrowWidth, _arrowWidth);
                graphics.DrawLine(cardPen, startPoint, endPoint);
            }
        }

        private void TopOfForm_Paint(Graphics graphics)
        {
            Point clientCenter = new Point(this.ClientSize.Width / 2, this.ClientSize.Height / 2);
            int imgHeight = (int)(CardSize.Height * ImageScale / 2);
            int imgWidth = (int)(CardSize.Width * ImageScale / 2);
            label_top.Visible = Portrait;
            label_top.Location = new Point(CardLocation.X + (int)(_cardWidth * ImageScale / 2) - label_top.Width / 2,
                                           CardLocation.Y - (int)(label_top.Height * 1.5));
            if (!Portrait)
            {
                System.Drawing.Drawing2D.GraphicsState savGS = graphics.Save();
                graphics.TranslateTransform(this.Width / 2, this.Height / 2);
                graphics.RotateTransform(270);

                using (Brush textBrush = new SolidBrush(Color.Black))
                {
                    Point locText = new Point(-label_top.Width / 2,
                            -(int)(_cardLength * ImageScale / 2) - (int)(label_top.Height * 1.5));
                    graphics.DrawString(Properties.Resources.LeftOfForm, label_top.Font, textBrush, locText);
                }
                graphics.Restore(savGS);
            }
        }

        /// <summary>
        /// Builds the outline in millimetres and scales it by ImageScale only, so the caller must
        /// already have translated the graphics to the card's location.
        /// </summary>
        private void DrawRoundedRectangle(Graphics graphics, Pen pen, Brush brush, RectangleF bounds, int cornerRadius)
        {
            using (System.Drawing.Drawing2D.GraphicsPath path = RoundedRect(bounds, cornerRadius))
            {
                using (System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix())
                {
                    matrix.Scale(ImageScale, ImageScale);
                    path.Transform(matrix);
                }

                graphics.FillPath(brush, path);
                graphics.DrawPath(pen, path);
            }
        }
        /// <summary>
        /// Draws AlignmentImage at the physical size its DPI implies, anchored at the card's
        /// top-left. Dots per inch times 0.0393701 gives dots per millimetre: at 600 DPI that is
        /// about 23.62, so a 2024-pixel-wide image spans about 85.7 mm, or about 206 pixels at
        /// scale 2.4.
        /// </summary>
        private void DrawAlignmentImage(Graphics graphics, int DpiX, int DpiY)
        {
            if (null != AlignmentImage)
            {
                using (System.Drawing.Drawing2D.GraphicsPath path = new GraphicsPath())
                {
                    // Image size based on DPI
                    float ImageWidthInMm = ((float)AlignmentImage.Width / (float)(DpiX * .0393701));
                    float ImageHeightInMm = ((float)AlignmentImage.Height / (float)(DpiY * .0393701));

                    path.AddRectangle(new System.Drawing.RectangleF(0, 0, ImageWidthInMm, ImageHeightInMm));

                    // With the default prepend order the scale is applied before the translation,
                    // so millimetres become pixels and are then offset to the card.
                    using (System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix())
                    {
                        matrix.Translate(CardLocation.X, CardLocation.Y);
                        matrix.Scale(ImageScale, ImageScale);
                        path.Transform(matrix);
                    }
                    if (Portrait)
                    {
                        System.Drawing.RectangleF imageRect = new System.Drawing.RectangleF(0, 0, AlignmentImage.Width, AlignmentImage.Height);
                        // A rectangle path lists its corners top-left, top-right, bottom-right and
                        // bottom-left, so points 1 and 2 give the scaled width and height.
                        float pathWidth = path.PathPoints[1].X - path.PathPoints[0].X;
                        float pathHeight = path.PathPoints[2].Y - path.PathPoints[0].Y;
                        RectangleF pathRect = new System.Drawing.RectangleF(path.PathPoints[0].X, path.PathPoints[0].Y, pathWidth, pathHeight);
                        graphics.DrawImage(AlignmentImage, pathRect, imageRect, System.Drawing.GraphicsUnit.Pixel);
                    }
                    else
                    {
                        // In landscape a rotated clone is drawn, keeping AlignmentImage unrotated
                        // for later paints. The source rectangle and the destination's width and
                        // height are swapped to match the 270-degree turn.
                        System.Drawing.RectangleF imageRect = new System.Drawing.RectangleF(0, 0, AlignmentImage.Height, AlignmentImage.Width);
                        float pathWidth = path.PathPoints[1].X - path.PathPoints[0].X;
                        float pathHeight = path.PathPoints[2].Y - path.PathPoints[0].Y;
                        RectangleF pathRect = new System.Drawing.RectangleF(path.PathPoints[0].X, path.PathPoints[0].Y, pathHeight, pathWidth);
                        Image image = AlignmentImage.Clone() as Image;
                        image.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
                        graphics.DrawImage(image, pathRect, imageRect, System.Drawing.GraphicsUnit.Pixel);
                        image.Dispose();
				    }
                }
            }
        }

        /// <summary>
        /// Clips to the same rounded outline as the card, scaled and then placed at CardLocation in
        /// client pixels. SetClip replaces any earlier clip for the rest of this paint.
        /// </summary>
        private void SetClipRectangle(Graphics graphics, RectangleF bounds, int cornerRadius)
        {
            using (System.Drawing.Drawing2D.GraphicsPath path = RoundedRect(bounds, cornerRadius))
            {
                using (System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix())
                {
                    matrix.Translate(CardLocation.X, CardLocation.Y);
                    matrix.Scale(ImageScale, ImageScale);
                    path.Transform(matrix);
                    graphics.SetClip(path);
                }
            }
        }

        /// <summary>
        /// Traces four quarter-circle arcs of diameter 2 × radius clockwise from the top-left
        /// corner, moving the arc box to each corner in turn; CloseFigure adds the straight edges.
        /// A radius of 0 gives a plain rectangle, and a radius of 4 uses 8 by 8 arc boxes.
        /// </summary>
        private GraphicsPath RoundedRect(RectangleF bounds, int radius)
        {
            int diameter = radius * 2;
            Size size = new Size(diameter, diameter);
            RectangleF arc = new RectangleF(bounds.Location, size);
            GraphicsPath path = new GraphicsPath();

            if (radius == 0)
            {
                path.AddRectangle(bounds);
                return path;
            }

            // top left arc  
            path.AddArc(arc, 180, 90);

            // top right arc  
            arc.X = bounds.Right - diameter;
            path.AddArc(arc, 270, 90);

            // bottom right arc  
            arc.Y = bounds.Bottom - diameter;
            path.AddArc(arc, 0, 90);

            // bottom left arc 
            arc.X = bounds.Left;
            path.AddArc(arc, 90, 90);

            path.CloseFigure();
            return path;
        }
        /// <summary>
        /// Re-raises key presses from the read-only setup editor as this control's own KeyDown, so
        /// handlers on CardSide still see keys while that editor has focus.
        /// </summary>
        private void richEdit_setup_KeyDown(object sender, KeyEventArgs e)
        {
            this.OnKeyDown(e);
        }
        #endregion
    }
}
