// Stands in for the DevExpress control library: DevExpress.XtraRichEdit (+ .API.Native), the rich
// edit control over a RichTextBox, with the document calls the code makes (insert text, images and
// tables at positions, format ranges of characters).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    public enum RichEditViewType { Simple }
    public enum RichEditScrollbarVisibility { Auto, Hidden }
    public enum RichEditRulerVisibility { Auto, Hidden }
    public enum DocumentLayoutUnit { Document }

    public class ScrollbarOptions
    {
        private RichEditScrollbarVisibility visibility;
        internal Action Changed;
        public RichEditScrollbarVisibility Visibility { get { return visibility; } set { visibility = value; if (Changed != null) Changed(); } }
    }

    public class RulerOptions { public RichEditRulerVisibility Visibility { get; set; } }
    public class MailMergeOptions { public bool KeepLastParagraph { get; set; } }

    public class RichEditControlOptions
    {
        internal RichEditControlOptions(Action scrollbarsChanged)
        {
            HorizontalScrollbar = new ScrollbarOptions { Changed = scrollbarsChanged };
            VerticalScrollbar = new ScrollbarOptions { Changed = scrollbarsChanged };
            VerticalRuler = new RulerOptions();
            MailMerge = new MailMergeOptions();
        }

        public ScrollbarOptions HorizontalScrollbar { get; private set; }
        public ScrollbarOptions VerticalScrollbar { get; private set; }
        public RulerOptions VerticalRuler { get; private set; }
        public MailMergeOptions MailMerge { get; private set; }
    }

    public class SimpleView
    {
        private Color backColor;
        internal Action<Color> BackColorChanged;
        public Color BackColor { get { return backColor; } set { backColor = value; if (BackColorChanged != null) BackColorChanged(value); } }
        /// <summary>
        /// Only stored in this stub; DevExpress keeps this space between the edges of the view and
        /// the text.
        /// </summary>
        public Padding Padding { get; set; }
    }

    public class RichEditViews
    {
        internal RichEditViews() { SimpleView = new SimpleView(); }
        public SimpleView SimpleView { get; private set; }
    }

    public class RichEditAppearance
    {
        internal RichEditAppearance() { Text = new AppearanceObject(); }
        public AppearanceObject Text { get; private set; }
    }

    public class RichEditControl : RichTextBox
    {
        private BorderStyles borderStyle = BorderStyles.Default;

        public RichEditControl()
        {
            Document = new RichEditDocument(this);
            Appearance = new RichEditAppearance();
            Appearance.Text.Changed += delegate { Appearance.Text.ApplyTo(this); };
            Options = new RichEditControlOptions(UpdateScrollBars);
            Views = new RichEditViews();
            Views.SimpleView.BackColorChanged = c => BackColor = c;
            // The window first: under Mono a RichTextBox whose window comes after its text gives
            // all of it the control's font and colour, losing the character formats, and the new
            // layout of a line of several formats can fail in its kerning table (the legend of
            // two defined areas).
            CreateHandle();
        }

        public RichEditDocument Document { get; private set; }
        public RichEditAppearance Appearance { get; private set; }
        public RichEditControlOptions Options { get; private set; }
        public RichEditViews Views { get; private set; }
        public RichEditViewType ActiveViewType { get; set; }
        public DocumentLayoutUnit LayoutUnit { get; set; }
        /// <summary>
        /// Only stored in this stub, where the RichTextBox decides on its own whether a read-only
        /// box shows a caret; DevExpress shows the caret in a read-only control when this is true.
        /// </summary>
        public bool ShowCaretInReadOnly { get; set; }
        public event EventHandler RtfTextChanged;

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : value == BorderStyles.Simple ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.Fixed3D; }
        }

        public override string Text { get { return base.Text; } set { base.Text = value; Document.Reset(); } }
        public string RtfText { get { return Rtf; } set { Rtf = value; RaiseRtfTextChanged(); } }

        /// <summary>The area that shows the document.</summary>
        public Rectangle ViewBounds { get { return ClientRectangle; } }

        /// <summary>Where a character position is drawn; Empty when it is outside the text.</summary>
        public Rectangle GetBoundsFromPosition(DocumentPosition position)
        {
            int i = position.ToInt();
            if (i < 0 || i > TextLength) return Rectangle.Empty;
            Point p = GetPositionFromCharIndex(i);
            return new Rectangle(p.X, p.Y, 1, Font.Height);
        }

        private void UpdateScrollBars()
        {
            bool h = Options.HorizontalScrollbar.Visibility != RichEditScrollbarVisibility.Hidden;
            bool v = Options.VerticalScrollbar.Visibility != RichEditScrollbarVisibility.Hidden;
            ScrollBars = h && v ? RichTextBoxScrollBars.Both : h ? RichTextBoxScrollBars.Horizontal : v ? RichTextBoxScrollBars.Vertical : RichTextBoxScrollBars.None;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            RaiseRtfTextChanged();
        }

        internal void RaiseRtfTextChanged() { if (RtfTextChanged != null) RtfTextChanged(this, EventArgs.Empty); }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    public enum TableBorderLineStyle { Nil }
    public enum AutoFitBehaviorType { FixedColumnWidth, AutoFitToContents }

    /// <summary>A character offset in the document.</summary>
    public class DocumentPosition
    {
        internal int Offset;
        internal DocumentPosition(int offset) { Offset = offset; }
        public int ToInt() { return Offset; }
    }

    public class DocumentRange
    {
        internal DocumentRange(DocumentPosition start, int length) { Start = start; Length = length; }
        public DocumentPosition Start { get; private set; }
        internal int Length { get; private set; }
    }

    /// <summary>Character formatting; only what is set is applied.</summary>
    public class CharacterProperties
    {
        internal CharacterProperties(DocumentRange range) { Range = range; }
        internal DocumentRange Range { get; private set; }
        public float? FontSize { get; set; }
        public bool? Bold { get; set; }
        public Color? ForeColor { get; set; }
        public Color? BackColor { get; set; }
    }

    public class TableBorder { public TableBorderLineStyle LineStyle { get; set; } }

    public class TableCellBorders
    {
        internal TableCellBorders() { Bottom = new TableBorder(); Left = new TableBorder(); Right = new TableBorder(); Top = new TableBorder(); }
        public TableBorder Bottom { get; private set; }
        public TableBorder Left { get; private set; }
        public TableBorder Right { get; private set; }
        public TableBorder Top { get; private set; }
    }

    public class TableCell
    {
        internal TableCell(DocumentPosition start) { Range = new DocumentRange(start, 0); Borders = new TableCellBorders(); }
        public DocumentRange Range { get; private set; }
        public TableCellBorders Borders { get; private set; }
    }

    /// <summary>A table laid out as text: cells apart by tabs, each row ending a line.</summary>
    public class Table
    {
        private readonly TableCell[,] cells;
        internal Table(TableCell[,] cells) { this.cells = cells; }
        public TableCell this[int row, int column] { get { return cells[row, column]; } }
    }

    /// <summary>The document of a RichEditControl. Positions of tables and the caret move on as text is inserted before them.</summary>
    public class RichEditDocument
    {
        private readonly XtraRichEdit.RichEditControl box;
        private readonly List<DocumentPosition> tracked = new List<DocumentPosition>();
        private int caret;

        internal RichEditDocument(XtraRichEdit.RichEditControl box)
        {
            this.box = box;
            // Inserted text takes the control's colour, not the colour of the text before it.
            DefaultCharacterProperties = new CharacterProperties(null) { ForeColor = Color.Empty };
        }

        public CharacterProperties DefaultCharacterProperties { get; private set; }
        public DocumentPosition CaretPosition { get { return new DocumentPosition(caret); } }
        public DocumentPosition CreatePosition(int start) { return new DocumentPosition(start); }
        public DocumentRange CreateRange(DocumentPosition start, int length) { return new DocumentRange(start, length); }
        /// <summary>
        /// Both do nothing in this stub, so each insert or format between them reaches the control
        /// at once; DevExpress holds back updates of the document until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }

        internal void Reset() { tracked.Clear(); caret = box.TextLength; }

        public DocumentRange AppendText(string text) { return Insert(box.TextLength, b => b.SelectedText = text, true); }
        public DocumentRange InsertText(DocumentPosition position, string text) { return Insert(position.ToInt(), b => b.SelectedText = text, true); }

        /// <summary>Inserts an image as a square of its average colour and height (a RichTextBox under Mono draws no pictures).</summary>
        public DocumentRange InsertImage(DocumentPosition position, Image image)
        {
            DocumentRange range = Insert(position.ToInt(), b => b.SelectedText = "\u25a0", false);
            Format(range.Start.ToInt(), range.Length, new CharacterProperties(range) { FontSize = Math.Max(1f, image.Height * 0.75f), ForeColor = AverageColor(image) });
            return range;
        }

        private static Color AverageColor(Image image)
        {
            Bitmap bmp = new Bitmap(image);
            long r = 0, g = 0, b = 0, n = 0;
            for (int y = 0; y < bmp.Height; y += Math.Max(1, bmp.Height / 16))
                for (int x = 0; x < bmp.Width; x += Math.Max(1, bmp.Width / 16))
                {
                    Color c = bmp.GetPixel(x, y);
                    r += (c.R * c.A + 255 * (255 - c.A)) / 255; g += (c.G * c.A + 255 * (255 - c.A)) / 255; b += (c.B * c.A + 255 * (255 - c.A)) / 255; n++;
                }
            bmp.Dispose();
            return n == 0 ? Color.White : Color.FromArgb((int)(r / n), (int)(g / n), (int)(b / n));
        }

        public Table InsertTable(DocumentPosition position, int rows, int columns, AutoFitBehaviorType autoFit)
        {
            int at = Math.Max(0, Math.Min(position.ToInt(), box.TextLength));
            TableCell[,] cells = new TableCell[rows, columns];
            StringBuilder text = new StringBuilder();
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < columns; c++)
                {
                    DocumentPosition p = new DocumentPosition(at + text.Length);
                    cells[r, c] = new TableCell(p);
                    text.Append(c < columns - 1 ? "\t" : "\n");
                }
            Insert(at, b => b.SelectedText = text.ToString(), true);
            foreach (TableCell cell in cells) tracked.Add(cell.Range.Start);
            return new Table(cells);
        }

        public CharacterProperties BeginUpdateCharacters(DocumentRange range) { return new CharacterProperties(range); }

        public void EndUpdateCharacters(CharacterProperties cp)
        {
            Format(cp.Range.Start.ToInt(), cp.Range.Length, cp);
            box.RaiseRtfTextChanged();
        }

        /// <summary>Writes at a position (the control's read-only state aside) and moves the later positions on.</summary>
        private DocumentRange Insert(int at, Action<RichTextBox> write, bool defaultFormat)
        {
            at = Math.Max(0, Math.Min(at, box.TextLength));
            int before = box.TextLength;
            Editable(() => { box.Select(at, 0); write(box); });
            int length = box.TextLength - before;
            foreach (DocumentPosition p in tracked)
                if (p.Offset > at) p.Offset += length;
            if (caret >= at) caret += length;
            if (defaultFormat) Format(at, length, DefaultCharacterProperties);
            return new DocumentRange(new DocumentPosition(at), length);
        }

        private void Format(int start, int length, CharacterProperties cp)
        {
            if (length <= 0) return;
            Editable(() =>
            {
                box.Select(start, length);
                Font f = box.SelectionFont ?? box.Font;
                if (cp.FontSize.HasValue || cp.Bold.HasValue)
                    box.SelectionFont = new Font(f.FontFamily, cp.FontSize ?? f.Size,
                        cp.Bold.HasValue ? (cp.Bold.Value ? f.Style | FontStyle.Bold : f.Style & ~FontStyle.Bold) : f.Style);
                if (cp.ForeColor.HasValue) box.SelectionColor = cp.ForeColor.Value.IsEmpty ? box.ForeColor : cp.ForeColor.Value;
                if (cp.BackColor.HasValue) box.SelectionBackColor = cp.BackColor.Value;
                box.Select(caret, 0);
            });
        }

        /// <summary>Runs a change with the control's read-only state set aside (Mono ignores changes to a read-only box).</summary>
        private void Editable(Action change)
        {
            bool readOnly = box.ReadOnly;
            box.ReadOnly = false;
            try { change(); }
            finally { box.ReadOnly = readOnly; }
        }
    }
}
