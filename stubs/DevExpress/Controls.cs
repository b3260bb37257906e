// Stands in for the DevExpress control library: DevExpress.XtraEditors.Controls (enums, editor
// buttons, list items, event arguments).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { NoBorder, Simple, Style3D, Default }
    /// <summary>
    /// ButtonPredefines here has only three kinds, while the DevExpress enum has many more, such as
    /// Close, OK, Plus and Minus.
    /// </summary>
    public enum ButtonPredefines { Glyph, Ellipsis, Combo }
    public enum CheckStyles { Standard, Radio }
    public enum PictureSizeMode { Clip, Zoom, Squeeze }
    public enum PictureStoreMode { Default, Image }
    public enum SpinStyles { Vertical, Horizontal }
    public enum StyleIndeterminate { Inactive, Unchecked }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; Enabled = true; Visible = true; }
        /// <summary>
        /// This stub drops width, isLeft, imageLocation, shortcut, appearance, superTip and
        /// enableImageTransparency, while the DevExpress button keeps each of them.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, SerializableAppearanceObject appearance,
            string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
            : this(kind)
        {
            Caption = caption; Enabled = enabled; Visible = visible; Image = image; ToolTip = toolTip; Tag = tag;
        }

        internal ButtonPredefines Kind { get; private set; }
        internal string Caption { get; private set; }
        internal bool Enabled { get; private set; }
        internal bool Visible { get; private set; }
        internal Image Image { get; private set; }
        internal string ToolTip { get; private set; }
        internal object Tag { get; private set; }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
        public new void AddRange(IEnumerable<EditorButton> buttons) { base.AddRange(buttons); }
    }

    /// <summary>Items of a combo box; writes through to the list the editor shows.</summary>
    public class ComboBoxItemCollection : IEnumerable
    {
        private readonly List<object> items = new List<object>();
        private IList shown;

        /// <summary>The list box items that show this collection.</summary>
        internal IList Shown
        {
            get { return shown; }
            set { shown = value; shown.Clear(); foreach (object o in items) shown.Add(o); }
        }

        public int Add(object item) { items.Add(item); if (shown != null) shown.Add(item); return items.Count - 1; }
        public void AddRange(object[] range) { foreach (object o in range) Add(o); }
        public void Clear() { items.Clear(); if (shown != null) shown.Clear(); }
        public int Count { get { return items.Count; } }
        public object this[int index] { get { return items[index]; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description; Value = value; ImageIndex = imageIndex;
        }

        internal string Description { get; private set; }
        public object Value { get; private set; }
        internal int ImageIndex { get; private set; }
        public override string ToString() { return Description; }
    }

    public class CheckedListBoxItem
    {
        public CheckedListBoxItem(object value) { Value = value; }
        public object Value { get; private set; }
        public CheckState CheckState { get; internal set; }
        public override string ToString() { return Convert.ToString(Value); }
    }

    public class OpenLinkEventArgs : EventArgs
    {
        /// <summary>
        /// EditValue here is internal and read-only, and there is no Handled flag, unlike the
        /// DevExpress arguments, where a handler can set Handled to stop the link from opening.
        /// </summary>
        public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
        internal object EditValue { get; private set; }
    }
    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state) { Index = index; State = state; }
        internal int Index { get; private set; }
        internal CheckState State { get; private set; }
    }
    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

    public class SpinEventArgs : EventArgs
    {
        public SpinEventArgs(bool isSpinUp) { IsSpinUp = isSpinUp; }
        internal bool IsSpinUp { get; private set; }
    }
    public delegate void SpinEventHandler(object sender, SpinEventArgs e);
}
