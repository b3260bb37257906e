// Stands in for the DevExpress control library: DevExpress.Utils (enums, appearance, images, tool
// tips), DevExpress.Utils.Drawing and DevExpress.Data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Only True and False here; DevExpress also has Default.
    /// </summary>
    public enum DefaultBoolean { True, False }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, Character, EllipsisCharacter, EllipsisWord, EllipsisPath }
    /// <summary>
    /// DevExpress also has FormatType.Custom, which this stub lacks.
    /// </summary>
    public enum FormatType { None, Numeric, DateTime }

    public class AppearanceOptions
    {
        private bool useFont, useBackColor, useTextOptions, useImage;
        internal event EventHandler Changed;
        public bool UseFont { get { return useFont; } set { useFont = value; OnChanged(); } }
        public bool UseBackColor { get { return useBackColor; } set { useBackColor = value; OnChanged(); } }
        public bool UseTextOptions { get { return useTextOptions; } set { useTextOptions = value; OnChanged(); } }
        public bool UseImage { get { return useImage; } set { useImage = value; OnChanged(); } }
        internal void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
    }

    public class TextOptions
    {
        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;
        private WordWrap wordWrap;
        private Trimming trimming;
        internal event EventHandler Changed;
        public HorzAlignment HAlignment { get { return hAlignment; } set { hAlignment = value; OnChanged(); } }
        public VertAlignment VAlignment { get { return vAlignment; } set { vAlignment = value; OnChanged(); } }
        public WordWrap WordWrap { get { return wordWrap; } set { wordWrap = value; OnChanged(); } }
        public Trimming Trimming { get { return trimming; } set { trimming = value; OnChanged(); } }
        private void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }

        /// <summary>The ContentAlignment these options give.</summary>
        internal ContentAlignment ToContentAlignment(ContentAlignment dflt)
        {
            int col = hAlignment == HorzAlignment.Near ? 0 : hAlignment == HorzAlignment.Center ? 1 : hAlignment == HorzAlignment.Far ? 2 : -1;
            int row = vAlignment == VertAlignment.Top ? 0 : vAlignment == VertAlignment.Center ? 1 : vAlignment == VertAlignment.Bottom ? 2 : -1;
            int d = (int)Math.Log((int)dflt, 2);
            if (col < 0) col = d % 4;
            if (row < 0) row = d / 4;
            return (ContentAlignment)(1 << (row * 4 + col));
        }

        internal HorizontalAlignment ToHorizontalAlignment()
        {
            return hAlignment == HorzAlignment.Center ? HorizontalAlignment.Center : hAlignment == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }

        /// <summary>Flags for TextRenderer from alignment, wrap and trimming.</summary>
        internal TextFormatFlags ToFlags()
        {
            TextFormatFlags f = TextFormatFlags.NoPrefix;
            f |= hAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : hAlignment == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left;
            f |= vAlignment == VertAlignment.Center ? TextFormatFlags.VerticalCenter : vAlignment == VertAlignment.Bottom ? TextFormatFlags.Bottom : TextFormatFlags.Top;
            if (wordWrap == WordWrap.Wrap) f |= TextFormatFlags.WordBreak;
            if (trimming == Trimming.EllipsisWord) f |= TextFormatFlags.WordEllipsis;
            else if (trimming == Trimming.EllipsisPath) f |= TextFormatFlags.PathEllipsis;
            else if (trimming == Trimming.EllipsisCharacter) f |= TextFormatFlags.EndEllipsis;
            return f;
        }
    }

    /// <summary>Font, colours and text options of a control part; Changed tells the owner to apply them.</summary>
    public class AppearanceObject
    {
        private Font font;
        private Color backColor = Color.Empty, foreColor = Color.Empty;
        public event EventHandler Changed;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
            Options.Changed += delegate { OnChanged(); };
            TextOptions.Changed += delegate { OnChanged(); };
        }

        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }
        public Font Font { get { return font; } set { font = value; OnChanged(); } }
        public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }

        private void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }

        /// <summary>Puts the set font and colours on a control.</summary>
        internal void ApplyTo(Control c)
        {
            // The Options flags are not read here or in the cell-style overload, so a set font or
            // colour is applied even when UseFont or UseBackColor is false, whereas DevExpress
            // uses each setting only while its Use flag is on.
            if (c == null) return;
            if (font != null) c.Font = font;
            if (!backColor.IsEmpty) c.BackColor = backColor;
            if (!foreColor.IsEmpty) c.ForeColor = foreColor;
        }

        internal void ApplyTo(DataGridViewCellStyle s)
        {
            if (font != null) s.Font = font;
            if (!backColor.IsEmpty) s.BackColor = backColor;
            if (!foreColor.IsEmpty) s.ForeColor = foreColor;
            if (TextOptions.HAlignment != HorzAlignment.Default)
                s.Alignment = (DataGridViewContentAlignment)(int)TextOptions.ToContentAlignment(ContentAlignment.MiddleLeft);
        }
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        internal Keys Key { get; private set; }
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
    }

    /// <summary>A tool tip made of items; its text is the items' texts joined.</summary>
    public class SuperToolTip
    {
        public SuperToolTip() { Items = new List<ToolTipItem>(); }
        public List<ToolTipItem> Items { get; private set; }

        internal string Text
        {
            get
            {
                List<string> parts = new List<string>();
                foreach (ToolTipItem t in Items)
                    if (!string.IsNullOrEmpty(t.Text)) parts.Add(t.Text);
                return string.Join(Environment.NewLine, parts.ToArray());
            }
        }
    }

    /// <summary>Images kept by index and by name; handed to editors as their image list.</summary>
    public class ImageCollection
    {
        public ImageCollection() { Images = new ImageCollectionImages(); ImageSize = new Size(16, 16); }
        public Size ImageSize { get; set; }
        public ImageCollectionImages Images { get; private set; }

        public void AddImage(Image image, string key)
        {
            Images.Add(image, key);
        }
    }

    public class ImageCollectionImages : IEnumerable
    {
        private readonly List<Image> images = new List<Image>();
        private readonly List<string> keys = new List<string>();

        internal void Add(Image image, string key) { images.Add(image); keys.Add(key); }
        public int Count { get { return images.Count; } }
        public Image this[int index] { get { return index >= 0 && index < images.Count ? images[index] : null; } }
        public Image this[string key] { get { return this[keys.IndexOf(key)]; } }
        public int IndexOf(Image image) { return images.IndexOf(image); }
        public IEnumerator GetEnumerator() { return images.GetEnumerator(); }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>
    /// DevExpress has many more layout modes, such as stretch, zoom and alignment ones; only
    /// Default and Squeeze exist in this stub.
    /// </summary>
    public enum ImageLayoutMode { Default, Squeeze }
}

namespace DevExpress.Data
{
    /// <summary>
    /// DevExpress also has Integer, Decimal, DateTime and Boolean column types; only these three
    /// are declared here.
    /// </summary>
    public enum UnboundColumnType { Bound, String, Object }
}

namespace DevExpress.Utils
{
    /// <summary>A list that tells its owner when it changes (pages, groups, links, columns …).</summary>
    public class DXCollection<T> : System.Collections.ObjectModel.Collection<T>
    {
        internal Action Changed;
        public void AddRange(T[] items) { foreach (T i in items) Items.Add(i); OnChanged(); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
        private void OnChanged() { if (Changed != null) Changed(); }
    }
}
