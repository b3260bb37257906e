// Stands in for the DevExpress control library: DevExpress.XtraEditors.Repository, the settings
// objects behind each editor's Properties and behind the editors that bars and grids host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Editor settings; Changed tells the editors that use them to apply them again.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool enabled = true;
        internal event EventHandler Changed;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { OnChanged(); };
            AutoHeight = true;
        }

        public string Name { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public bool AutoHeight { get; set; }
        public bool AllowFocused { get { return allowFocused; } set { allowFocused = value; OnChanged(); } }
        private bool allowFocused = true;
        public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
        public event EventHandler EditValueChanged;

        internal void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
        internal void RaiseEditValueChanged(BaseEdit editor) { if (EditValueChanged != null) EditValueChanged(editor, EventArgs.Empty); }

        /// <summary>A new editor that uses these settings (for bar and grid cells).</summary>
        internal virtual BaseEdit CreateEditor() { return new TextEdit(new RepositoryItemTextEdit()); }

        public void BeginInit() { }
        public void EndInit() { OnChanged(); }
    }

    public class MaskProperties
    {
        private string editMask;
        internal Action Changed;
        public string EditMask { get { return editMask; } set { editMask = value; if (Changed != null) Changed(); } }
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool IgnoreMaskBlank { get; set; }
        public bool SaveLiteral { get; set; }
        public bool ShowPlaceHolders { get; set; }

        /// <summary>Digits after the point that a numeric mask ("n2", "f1", "0.00") shows; -1 if none.</summary>
        internal int Decimals()
        {
            string m = EditMask ?? "";
            if (m.Length > 1 && "nNfFpP".IndexOf(m[0]) >= 0 && char.IsDigit(m[1])) return int.Parse(m.Substring(1));
            int dot = m.IndexOf('.');
            return dot >= 0 ? m.Length - dot - 1 : (m.Length > 0 && "dD".IndexOf(m[0]) >= 0 ? 0 : -1);
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;
        public RepositoryItemTextEdit() { Mask = new MaskProperties { Changed = OnChanged }; EditFormat = new FormatInfo(); }
        public MaskProperties Mask { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public string EditMask { get { return Mask.EditMask; } set { Mask.EditMask = value; } }
        public string NullValuePrompt { get; set; }
        public int MaxLength { get { return maxLength; } set { maxLength = value; OnChanged(); } }
        internal override BaseEdit CreateEditor() { return new TextEdit(this); }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
    }

    /// <summary>A text editor with buttons; how the text box shows is set by TextEditStyle.</summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;
        public RepositoryItemButtonEdit() { Buttons = new EditorButtonCollection(); }
        public EditorButtonCollection Buttons { get; private set; }
        public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; OnChanged(); } }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox() { Items = new ComboBoxItemCollection(); }
        public ComboBoxItemCollection Items { get; private set; }
        internal override BaseEdit CreateEditor() { return new ComboBoxEdit(this); }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        private ImageCollection largeImages;
        public ImageCollection LargeImages { get { return largeImages; } set { largeImages = value; OnChanged(); } }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal minValue, maxValue, increment = 1;
        private bool isFloatValue = true;
        public decimal MinValue { get { return minValue; } set { minValue = value; OnChanged(); } }
        public decimal MaxValue { get { return maxValue; } set { maxValue = value; OnChanged(); } }
        public decimal Increment { get { return increment; } set { increment = value; OnChanged(); } }
        public bool IsFloatValue { get { return isFloatValue; } set { isFloatValue = value; OnChanged(); } }
        public SpinStyles SpinStyle { get; set; }
        internal override BaseEdit CreateEditor() { return new SpinEdit(this); }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption;
        private CheckStyles checkStyle;
        private bool autoWidth;
        public RepositoryItemCheckEdit() { RadioGroupIndex = -1; }
        public string Caption { get { return caption; } set { caption = value; OnChanged(); } }
        public CheckStyles CheckStyle { get { return checkStyle; } set { checkStyle = value; OnChanged(); } }
        public int RadioGroupIndex { get; set; }
        public bool AutoWidth { get { return autoWidth; } set { autoWidth = value; OnChanged(); } }
        public StyleIndeterminate NullStyle { get; set; }
        public event EventHandler CheckStateChanged;
        internal void RaiseCheckStateChanged(BaseEdit editor) { if (CheckStateChanged != null) CheckStateChanged(editor, EventArgs.Empty); }
        internal override BaseEdit CreateEditor() { return new CheckEdit(this); }
    }

    /// <summary>
    /// No CreateEditor override, so a bar or grid cell gets the text editor of
    /// RepositoryItemTextEdit, not a hyperlink editor; in the grid stub the link look comes from
    /// ApplyView's link column.
    /// </summary>
    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        private Color linkColor = Color.Empty;
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles ButtonsStyle { get; set; }
        public HorzAlignment ImageAlignment { get; set; }
        public Color LinkColor { get { return linkColor; } set { linkColor = value; OnChanged(); } }
        public bool SingleClick { get; set; }
        public bool StartLinkOnClickingEmptySpace { get; set; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private PictureSizeMode sizeMode;
        public BorderStyles BorderStyle { get; set; }
        public string NullText { get; set; }
        public PictureStoreMode PictureStoreMode { get; set; }
        public bool ShowMenu { get; set; }
        public PictureSizeMode SizeMode { get { return sizeMode; } set { sizeMode = value; OnChanged(); } }
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        private int minimum, maximum = 10, smallChange = 1, largeChange = 5;
        private TickStyle tickStyle = TickStyle.BottomRight;
        public int Minimum { get { return minimum; } set { minimum = value; OnChanged(); } }
        public int Maximum { get { return maximum; } set { maximum = value; OnChanged(); } }
        public int SmallChange { get { return smallChange; } set { smallChange = value; OnChanged(); } }
        public int LargeChange { get { return largeChange; } set { largeChange = value; OnChanged(); } }
        public TickStyle TickStyle { get { return tickStyle; } set { tickStyle = value; OnChanged(); } }
        public bool HighlightSelectedRange { get; set; }
    }

    public class RepositoryItemFontEdit : RepositoryItemComboBox
    {
        internal override BaseEdit CreateEditor()
        {
            // The font names of the machine, as the font editor lists them.
            ComboBoxEdit edit = new ComboBoxEdit(this);
            if (Items.Count == 0)
                foreach (FontFamily f in FontFamily.Families)
                    Items.Add(f.Name);
            return edit;
        }
    }

    public class RepositoryItemColorEdit : RepositoryItemButtonEdit
    {
        internal override BaseEdit CreateEditor() { return new ColorEdit(this); }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        /// <summary>
        /// Only ShowTitle is kept; unlike DevExpress there are no Minimum and Maximum, and the grid
        /// stub draws the value as a percent from 0 to 100.
        /// </summary>
        public bool ShowTitle { get; set; }
    }

    /// <summary>RepositoryItems kept by a grid or a ribbon for their cells and bar editors.</summary>
    public class RepositoryItemCollection : List<RepositoryItem>
    {
    }
}
