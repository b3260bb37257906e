// Stands in for the DevExpress control library: DevExpress.XtraEditors. Each editor is a Control
// that hosts the WinForms control doing its work and takes its settings from its Properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, MiddleCenter }

    public class XtraUserControl : UserControl
    {
    }

    public class XtraForm : Form
    {
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// Both overloads show the plain WinForms message box, not the skinned dialog that
        /// DevExpress draws.
        /// </summary>
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
    }

    /// <summary>Base of the editors: hosts the inner WinForms control and passes its events on.</summary>
    public class BaseEdit : Control, ISupportInitialize
    {
        internal readonly RepositoryItem Item;
        internal Control Inner;

        internal BaseEdit(RepositoryItem item, Control inner)
        {
            Item = item;
            Size = new Size(100, 20);
            Host(inner);
            item.Changed += delegate { ApplyProperties(); };
        }

        /// <summary>Puts the inner control in and passes its user events on as this editor's.</summary>
        internal void Host(Control inner)
        {
            if (Inner != null) { Controls.Remove(Inner); Inner.Dispose(); }
            Inner = inner;
            inner.Dock = DockStyle.Fill;
            inner.AllowDrop = AllowDrop;
            inner.TextChanged += delegate(object s, EventArgs e) { OnTextChanged(e); };
            inner.Click += delegate(object s, EventArgs e) { OnInnerClick(e); };
            inner.DoubleClick += delegate(object s, EventArgs e) { OnDoubleClick(e); };
            inner.KeyDown += delegate(object s, KeyEventArgs e) { OnKeyDown(e); };
            inner.KeyUp += delegate(object s, KeyEventArgs e) { OnKeyUp(e); };
            inner.KeyPress += delegate(object s, KeyPressEventArgs e) { OnKeyPress(e); };
            inner.MouseDown += delegate(object s, MouseEventArgs e) { OnMouseDown(e); };
            inner.MouseUp += delegate(object s, MouseEventArgs e) { OnMouseUp(e); };
            inner.MouseMove += delegate(object s, MouseEventArgs e) { OnMouseMove(e); };
            inner.DragEnter += delegate(object s, DragEventArgs e) { OnDragEnter(e); };
            inner.DragOver += delegate(object s, DragEventArgs e) { OnDragOver(e); };
            inner.DragDrop += delegate(object s, DragEventArgs e) { OnDragDrop(e); };
            Controls.Add(inner);
        }

        internal virtual void OnInnerClick(EventArgs e) { OnClick(e); }

        public override string Text { get { return Inner.Text; } set { Inner.Text = value; } }
        public override bool AllowDrop { get { return base.AllowDrop; } set { base.AllowDrop = value; Inner.AllowDrop = value; } }

        public virtual object EditValue { get { return Text; } set { Text = Convert.ToString(value); } }
        public event EventHandler EditValueChanged;
        public BarManager MenuManager { get; set; }

        internal void RaiseEditValueChanged()
        {
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            Item.RaiseEditValueChanged(this);
        }

        /// <summary>Applies the settings of Properties to the inner control.</summary>
        internal virtual void ApplyProperties()
        {
            Item.Appearance.ApplyTo(this);
            Item.Appearance.ApplyTo(Inner);
            Inner.Enabled = Item.Enabled;
            Inner.TabStop = Item.AllowFocused;
        }

        public void BeginInit() { }
        public void EndInit() { ApplyProperties(); }
    }

    public class TextEdit : BaseEdit
    {
        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        internal TextEdit(RepositoryItemTextEdit item) : this(item, new TextBox()) { }
        internal TextEdit(RepositoryItemTextEdit item, TextBox box) : base(item, box)
        {
            box.TextChanged += delegate { RaiseEditValueChanged(); };
            ApplyProperties();
        }

        public RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)Item; } }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            TextBox box = (TextBox)Inner;
            // A MaxLength of 0 caps the text at 32767 characters here, while DevExpress reads 0 as
            // no limit.
            box.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            box.TextAlign = Properties.Appearance.TextOptions.ToHorizontalAlignment();
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : this(new RepositoryItemMemoEdit()) { }
        internal MemoEdit(RepositoryItemMemoEdit item)
            : base(item, new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical }) { }

        public int SelectionStart { get { return ((TextBox)Inner).SelectionStart; } set { ((TextBox)Inner).SelectionStart = value; } }
        public void ScrollToCaret() { ((TextBox)Inner).ScrollToCaret(); }
    }

    public class ComboBoxEdit : BaseEdit
    {
        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }
        internal ComboBoxEdit(RepositoryItemComboBox item) : base(item, new ComboBox())
        {
            item.Items.Shown = Combo.Items;
            Combo.SelectedIndexChanged += delegate(object s, EventArgs e)
            {
                if (!TakeSelection()) return;
                if (SelectedIndexChanged != null) SelectedIndexChanged(this, e);
                if (SelectedValueChanged != null) SelectedValueChanged(this, e);
                RaiseEditValueChanged();
            };
            ApplyProperties();
        }

        internal ComboBox Combo { get { return (ComboBox)Inner; } }
        public RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)Item; } }
        /// <summary>An index outside the items is no selection.</summary>
        public int SelectedIndex { get { return Combo.SelectedIndex; } set { Combo.SelectedIndex = value >= 0 && value < Combo.Items.Count ? value : -1; } }
        public object SelectedItem { get { return Combo.SelectedItem; } set { Combo.SelectedItem = value; } }
        public override object EditValue
        {
            get { return Combo.SelectedItem ?? (object)Combo.Text; }
            set { int i = Combo.Items.IndexOf(value); if (i >= 0) Combo.SelectedIndex = i; else Combo.Text = Convert.ToString(value); }
        }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        /// <summary>Whether a new selection is a change to raise.</summary>
        internal virtual bool TakeSelection() { return true; }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            // No combo here reads typed text, and Mono's DropDown style drops a pick made with the keyboard.
            Combo.DropDownStyle = ComboBoxStyle.DropDownList;
        }
    }

    /// <summary>
    /// A combo box whose items show an image from LargeImages beside their description. Its
    /// EditValue stays over Items.Clear(); a selection is a change only when it brings another value.
    /// </summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        private object editValue;

        public ImageComboBoxEdit() : base(new RepositoryItemImageComboBox())
        {
            Combo.DrawMode = DrawMode.OwnerDrawFixed;
            Combo.DrawItem += DrawImageItem;
        }

        public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)Item; } }
        public override object EditValue
        {
            get { return editValue; }
            // A value that matches no item is dropped here, and EditValue keeps its old value,
            // while DevExpress stores the value even when no item shows it.
            set
            {
                for (int i = 0; i < Combo.Items.Count; i++)
                    if (Equals(((ImageComboBoxItem)Combo.Items[i]).Value, value)) { Combo.SelectedIndex = i; return; }
            }
        }

        internal override bool TakeSelection()
        {
            ImageComboBoxItem i = SelectedItem as ImageComboBoxItem;
            if (i == null || Equals(i.Value, editValue)) return false;
            editValue = i.Value;
            return true;
        }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            ImageCollection images = Properties == null ? null : Properties.LargeImages;
            Combo.ItemHeight = Math.Max(images != null ? images.ImageSize.Height + 4 : 0, Font.Height + 2);
        }

        private void DrawImageItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0) return;
            ImageComboBoxItem item = Combo.Items[e.Index] as ImageComboBoxItem;
            Rectangle r = e.Bounds;
            ImageCollection images = Properties.LargeImages;
            if (item != null && images != null && images.Images[item.ImageIndex] != null)
            {
                Size s = images.ImageSize;
                e.Graphics.DrawImage(images.Images[item.ImageIndex], r.Left + 2, r.Top + (r.Height - s.Height) / 2, s.Width, s.Height);
                r = new Rectangle(r.Left + s.Width + 6, r.Top, r.Width - s.Width - 6, r.Height);
            }
            TextRenderer.DrawText(e.Graphics, Convert.ToString(Combo.Items[e.Index]), e.Font, r, e.ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    public class SpinEdit : BaseEdit
    {
        /// <summary>NumericUpDown that tells when its buttons or arrow keys spun it.</summary>
        private class SpinBox : NumericUpDown
        {
            internal Action<bool> Spun;
            public override void UpButton() { base.UpButton(); if (Spun != null) Spun(true); }
            public override void DownButton() { base.DownButton(); if (Spun != null) Spun(false); }
            internal void ShowValue() { UpdateEditText(); }
        }

        public SpinEdit() : this(new RepositoryItemSpinEdit()) { }
        internal SpinEdit(RepositoryItemSpinEdit item) : base(item, new SpinBox())
        {
            Box.ValueChanged += delegate { RaiseEditValueChanged(); };
            ((SpinBox)Box).Spun = up => { if (Spin != null) Spin(this, new SpinEventArgs(up)); };
            ApplyProperties();
        }

        private NumericUpDown Box { get { return (NumericUpDown)Inner; } }
        public RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)Item; } }
        public decimal Value { get { return Box.Value; } set { Box.Value = Math.Max(Box.Minimum, Math.Min(Box.Maximum, value)); } }
        public override object EditValue { get { return Value; } set { Value = Convert.ToDecimal(value ?? 0m); } }
        public event SpinEventHandler Spin;

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            RepositoryItemSpinEdit p = Properties;
            bool limits = p.MinValue != 0 || p.MaxValue != 0;
            // With MinValue and MaxValue both 0, the range here is minus to plus one billion,
            // while DevExpress then sets no limit at all.
            Box.Minimum = limits ? p.MinValue : -1000000000m;
            Box.Maximum = limits ? Math.Max(p.MinValue, p.MaxValue) : 1000000000m;
            Box.Increment = p.Increment;
            int decimals = p.Mask.Decimals();
            Box.DecimalPlaces = p.IsFloatValue ? (decimals >= 0 ? decimals : 2) : 0;
            Box.ReadOnly = p.TextEditStyle != TextEditStyles.Standard;
            Box.TextAlign = p.Appearance.TextOptions.ToHorizontalAlignment();
            ((SpinBox)Box).ShowValue();
        }
    }

    /// <summary>Check box, or radio button for CheckStyles.Radio; a RadioGroupIndex makes one of a group checked.</summary>
    public class CheckEdit : BaseEdit
    {
        private bool isChecked;

        public CheckEdit() : this(new RepositoryItemCheckEdit()) { }
        internal CheckEdit(RepositoryItemCheckEdit item) : base(item, new CheckBox { AutoCheck = false })
        {
            ApplyProperties();
        }

        public RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)Item; } }
        public override string Text { get { return Properties.Caption ?? ""; } set { Properties.Caption = value; } }
        /// <summary>
        /// Only Checked and Unchecked come out here, and CheckState cannot be set, while the
        /// DevExpress check edit also has an indeterminate state and a settable CheckState.
        /// </summary>
        public CheckState CheckState { get { return isChecked ? CheckState.Checked : CheckState.Unchecked; } }
        public override object EditValue { get { return isChecked; } set { Checked = Convert.ToBoolean(value ?? false); } }
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (value == isChecked) return;
                isChecked = value;
                SetInnerChecked();
                if (value && Properties.RadioGroupIndex >= 0 && Parent != null)
                    foreach (Control c in Parent.Controls)
                    {
                        CheckEdit other = c as CheckEdit;
                        if (other != null && other != this && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex)
                            other.Checked = false;
                    }
                if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
                if (CheckStateChanged != null) CheckStateChanged(this, EventArgs.Empty);
                Properties.RaiseCheckStateChanged(this);
                RaiseEditValueChanged();
            }
        }

        internal override void OnInnerClick(EventArgs e)
        {
            if (Enabled && Inner.Enabled)
                Checked = Properties.RadioGroupIndex >= 0 || (Properties.CheckStyle & CheckStyles.Radio) != 0 ? true : !isChecked;
            base.OnInnerClick(e);
        }

        private void SetInnerChecked()
        {
            if (Inner is CheckBox) ((CheckBox)Inner).Checked = isChecked;
            else ((RadioButton)Inner).Checked = isChecked;
        }

        internal override void ApplyProperties()
        {
            bool radio = (Properties.CheckStyle & CheckStyles.Radio) != 0;
            if (radio != Inner is RadioButton)
                Host(radio ? (Control)new RadioButton { AutoCheck = false } : new CheckBox { AutoCheck = false });
            base.ApplyProperties();
            ButtonBase b = (ButtonBase)Inner;
            b.Text = Properties.Caption;
            b.TextAlign = Properties.Appearance.TextOptions.ToContentAlignment(ContentAlignment.MiddleLeft);
            b.AutoEllipsis = Properties.Appearance.TextOptions.Trimming >= Trimming.EllipsisCharacter;
            SetInnerChecked();
        }
    }

    /// <summary>A link: clicking it raises OpenLink.</summary>
    public class HyperLinkEdit : BaseEdit
    {
        public HyperLinkEdit() : this(new RepositoryItemHyperLinkEdit()) { }
        /// <summary>
        /// Clicking the link only raises OpenLink here. DevExpress also starts the link itself
        /// unless a handler sets Handled.
        /// </summary>
        internal HyperLinkEdit(RepositoryItemHyperLinkEdit item) : base(item, new LinkLabel())
        {
            ((LinkLabel)Inner).LinkClicked += delegate { if (OpenLink != null) OpenLink(this, new OpenLinkEventArgs(EditValue)); };
            Inner.TextChanged += delegate { RaiseEditValueChanged(); };
            ApplyProperties();
        }

        public RepositoryItemHyperLinkEdit Properties { get { return (RepositoryItemHyperLinkEdit)Item; } }
        public event OpenLinkEventHandler OpenLink;

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            LinkLabel l = (LinkLabel)Inner;
            l.TextAlign = Properties.Appearance.TextOptions.ToContentAlignment(ContentAlignment.MiddleLeft);
            if (!Properties.LinkColor.IsEmpty) l.LinkColor = Properties.LinkColor;
        }
    }

    /// <summary>Shows an image; with none it shows Properties.NullText.</summary>
    public class PictureEdit : BaseEdit
    {
        private BorderStyles borderStyle = BorderStyles.Default;

        public PictureEdit() : base(new RepositoryItemPictureEdit(), new PictureBox())
        {
            Inner.Paint += delegate(object s, PaintEventArgs e)
            {
                if (Image == null && !string.IsNullOrEmpty(Properties.NullText))
                    TextRenderer.DrawText(e.Graphics, Properties.NullText, Font, Inner.ClientRectangle, SystemColors.GrayText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            };
            ApplyProperties();
        }

        public RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)Item; } }
        private PictureBox Box { get { return (PictureBox)Inner; } }
        public Image Image { get { return Box.Image; } set { Box.Image = value; RaiseEditValueChanged(); } }
        /// <summary>
        /// Only an Image is taken here. Any other value clears the picture, such as a byte array
        /// that DevExpress would load as picture data.
        /// </summary>
        public override object EditValue { get { return Image; } set { Image = value as Image; } }

        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Box.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            PictureSizeMode m = Properties.SizeMode;
            // Squeeze is drawn as Zoom, so a small image is enlarged too, whereas DevExpress
            // Squeeze only shrinks images larger than the editor.
            Box.SizeMode = m == PictureSizeMode.Clip ? PictureBoxSizeMode.Normal : m == PictureSizeMode.Zoom || m == PictureSizeMode.Squeeze ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.StretchImage;
        }
    }

    public class TrackBarControl : BaseEdit
    {
        public TrackBarControl() : this(new RepositoryItemTrackBar()) { }
        internal TrackBarControl(RepositoryItemTrackBar item) : base(item, new TrackBar())
        {
            Bar.ValueChanged += delegate { RaiseEditValueChanged(); };
            ApplyProperties();
        }

        private TrackBar Bar { get { return (TrackBar)Inner; } }
        public RepositoryItemTrackBar Properties { get { return (RepositoryItemTrackBar)Item; } }
        public int Value { get { return Bar.Value; } set { Bar.Value = Math.Max(Bar.Minimum, Math.Min(Bar.Maximum, value)); } }
        public override object EditValue { get { return Value; } set { Value = Convert.ToInt32(value ?? 0); } }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            RepositoryItemTrackBar p = Properties;
            Bar.SetRange(p.Minimum, Math.Max(p.Minimum, p.Maximum));
            Bar.SmallChange = p.SmallChange;
            Bar.LargeChange = p.LargeChange;
            Bar.TickStyle = p.TickStyle;
        }
    }

    /// <summary>A colour picker for bar items: a button in the colour that opens the colour dialog.</summary>
    internal class ColorEdit : BaseEdit
    {
        private Color color = Color.Black;

        internal ColorEdit(RepositoryItemColorEdit item) : base(item, new Button())
        {
            Inner.Click += delegate
            {
                using (ColorDialog d = new ColorDialog { Color = color })
                    if (d.ShowDialog(this) == DialogResult.OK) EditValue = d.Color;
            };
            Inner.Paint += delegate(object s, PaintEventArgs e)
            {
                Rectangle r = Inner.ClientRectangle;
                r.Inflate(-5, -5);
                using (SolidBrush b = new SolidBrush(color)) e.Graphics.FillRectangle(b, r);
            };
        }

        public override object EditValue
        {
            get { return color; }
            set { color = value is Color ? (Color)value : Color.Black; Inner.Invalidate(); RaiseEditValueChanged(); }
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate
            {
                Appearance.ApplyTo(this);
                TextAlign = Appearance.TextOptions.ToContentAlignment(ContentAlignment.TopLeft);
                if (Appearance.TextOptions.WordWrap == WordWrap.Wrap) AutoSize = false;
                if (Appearance.TextOptions.Trimming >= Trimming.EllipsisCharacter) AutoEllipsis = true;
            };
        }

        public AppearanceObject Appearance { get; private set; }
        /// <summary>
        /// AllowHtmlString is only stored here, so the label shows HTML tags as plain text.
        /// DevExpress formats them when the property is true.
        /// </summary>
        public bool AllowHtmlString { get; set; }
        public bool ShowToolTips { get; set; }
    }

    public class SimpleButton : Button
    {
        private BorderStyles buttonStyle = BorderStyles.Default;

        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate
            {
                Appearance.ApplyTo(this);
                AutoEllipsis = Appearance.TextOptions.Trimming >= Trimming.EllipsisCharacter;
            };
        }

        public AppearanceObject Appearance { get; private set; }
        public bool AllowFocus { get { return GetStyle(ControlStyles.Selectable); } set { SetStyle(ControlStyles.Selectable, value); TabStop = value; } }

        public BorderStyles ButtonStyle
        {
            get { return buttonStyle; }
            set
            {
                buttonStyle = value;
                FlatStyle = value == BorderStyles.Style3D || value == BorderStyles.Default ? FlatStyle.Standard : FlatStyle.Flat;
                FlatAppearance.BorderSize = value == BorderStyles.NoBorder ? 0 : 1;
            }
        }
    }

    /// <summary>A button with an arrow part on its right that opens its DropDownControl menu.</summary>
    public class DropDownButton : SimpleButton
    {
        private const int ArrowWidth = 16;
        private bool onArrow;

        public DropDownButton()
        {
            Appearance.Changed += delegate { TextAlign = Appearance.TextOptions.ToContentAlignment(ContentAlignment.MiddleCenter); };
        }

        public PopupMenu DropDownControl { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            onArrow = e.X >= Width - ArrowWidth;
            base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (onArrow && DropDownControl != null)
                DropDownControl.Menu.Show(this, new Point(0, Height));
            else
                base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = Width - ArrowWidth, y = Height / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, x, 4, x, Height - 5);
            e.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText,
                new[] { new Point(x + 4, y - 2), new Point(x + 12, y - 2), new Point(x + 8, y + 2) });
        }
    }

    /// <summary>A group box drawn with a caption bar, as the group control shows.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        private bool showCaption = true;
        private BorderStyles borderStyle = BorderStyles.Default;

        public GroupControl()
        {
            AppearanceCaption = new AppearanceObject();
            AppearanceCaption.Changed += delegate { Invalidate(); };
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public AppearanceObject AppearanceCaption { get; private set; }
        public bool ShowCaption { get { return showCaption; } set { showCaption = value; Invalidate(); } }
        public new BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; Invalidate(); } }

        private int CaptionHeight { get { return showCaption ? (AppearanceCaption.Font ?? Font).Height + 6 : 0; } }

        public override Rectangle DisplayRectangle
        {
            get { Rectangle r = ClientRectangle; return new Rectangle(r.X + 2, r.Y + CaptionHeight + 2, r.Width - 4, r.Height - CaptionHeight - 4); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            using (SolidBrush b = new SolidBrush(BackColor)) e.Graphics.FillRectangle(b, r);
            if (showCaption)
            {
                Rectangle cap = new Rectangle(0, 0, r.Width, CaptionHeight);
                e.Graphics.FillRectangle(SystemBrushes.ControlLight, cap);
                cap.Inflate(-4, 0);
                TextRenderer.DrawText(e.Graphics, Text, AppearanceCaption.Font ?? Font, cap,
                    AppearanceCaption.ForeColor.IsEmpty ? ForeColor : AppearanceCaption.ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            if (borderStyle != BorderStyles.NoBorder)
                ControlPaint.DrawBorder(e.Graphics, r, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle = BorderStyles.Default;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { Appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance { get; private set; }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A checked list box whose items are CheckedListBoxItems; ItemCheck is raised once the state has changed.</summary>
    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        private SelectionMode selectionMode = SelectionMode.One;

        public CheckedListBoxControl()
        {
            Items = new CheckedListBoxItemCollection(base.Items);
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { Appearance.ApplyTo(this); };
        }

        public new CheckedListBoxItemCollection Items { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public new event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;

        /// <summary>The checked items (the list box itself takes one selected item at a time).</summary>
        public new List<CheckedListBoxItem> CheckedItems
        {
            get { List<CheckedListBoxItem> l = new List<CheckedListBoxItem>(); foreach (CheckedListBoxItem i in Items) if (i.CheckState == CheckState.Checked) l.Add(i); return l; }
        }

        public override SelectionMode SelectionMode
        {
            get { return selectionMode; }
            // MultiSimple and MultiExtended are kept for the getter, but the list takes one item
            // at a time, unlike DevExpress, which selects several.
            set { selectionMode = value; base.SelectionMode = value == SelectionMode.None ? SelectionMode.None : SelectionMode.One; }
        }

        protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            CheckedListBoxItem item = base.Items[ice.Index] as CheckedListBoxItem;
            if (item != null) item.CheckState = ice.NewValue;
            if (ItemCheck != null) ItemCheck(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(ice.Index, ice.NewValue));
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CheckedListBoxItemCollection : IEnumerable
    {
        private readonly ListBox.ObjectCollection items;
        internal CheckedListBoxItemCollection(ListBox.ObjectCollection items) { this.items = items; }

        /// <summary>Adds a value (wrapped in a CheckedListBoxItem unless it is one).</summary>
        public int Add(object value) { return items.Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value)); }
        public void Clear() { items.Clear(); }
        public int Count { get { return items.Count; } }
        public CheckedListBoxItem this[int index] { get { return (CheckedListBoxItem)items[index]; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }
}
