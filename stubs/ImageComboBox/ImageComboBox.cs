// Stands in for the ImageComboBox control: a Windows Forms combo box whose items carry an image
// (from the combo's ImageList) and text, drawn indented. A small working replacement.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ImageComboBox
{
    /// <summary>An item: its text, the image it shows (by ImageIndex, else by the key in Image) and any value in Item.</summary>
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem()
        {
            Text = "";
            ImageIndex = -1;
        }

        public string Text { get; set; }

        /// <summary>The key of the image in the combo's ImageList (used when ImageIndex is -1).</summary>
        public string Image { get; set; }

        public int ImageIndex { get; set; }

        /// <summary>Indentation steps; each step is the combo's Indent in pixels.</summary>
        public int IndentLevel { get; set; }

        /// <summary>A value the caller keeps with the item.</summary>
        public object Item { get; set; }

        public override string ToString() { return Text; }
    }

    /// <summary>The items of an ImageComboBox, typed; they are the combo box's own items.</summary>
    public class ImageComboBoxItemCollection : IEnumerable<ImageComboBoxItem>
    {
        private readonly ComboBox.ObjectCollection _items;

        internal ImageComboBoxItemCollection(ComboBox.ObjectCollection items) { _items = items; }

        public int Count { get { return _items.Count; } }

        public ImageComboBoxItem this[int index] { get { return (ImageComboBoxItem)_items[index]; } }

        public int Add(ImageComboBoxItem item) { return _items.Add(item); }

        public void Insert(int index, ImageComboBoxItem item) { _items.Insert(index, item); }

        public void Remove(ImageComboBoxItem item) { _items.Remove(item); }

        public void RemoveAt(int index) { _items.RemoveAt(index); }

        public void Clear() { _items.Clear(); }

        public IEnumerator<ImageComboBoxItem> GetEnumerator()
        {
            foreach (object o in _items) yield return (ImageComboBoxItem)o;
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A combo box that draws each item's image and text, indented by IndentLevel times Indent.</summary>
    public class ImageComboBox : ComboBox
    {
        private readonly ImageComboBoxItemCollection _items;

        public ImageComboBox()
        {
            _items = new ImageComboBoxItemCollection(base.Items);
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public new ImageComboBoxItemCollection Items { get { return _items; } }

        public ImageList ImageList { get; set; }

        /// <summary>Pixels per indentation step.</summary>
        public int Indent { get; set; }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            e.ItemHeight = ItemHeight;
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < base.Items.Count)
            {
                ImageComboBoxItem item = base.Items[e.Index] as ImageComboBoxItem;
                string text = item != null ? item.Text : Convert.ToString(base.Items[e.Index]);
                int x = e.Bounds.X + 2;
                // The edit part of the closed combo is drawn without indentation.
                if (item != null && (e.State & DrawItemState.ComboBoxEdit) == 0) x += item.IndentLevel * Indent;
                Image image = ImageOf(item);
                if (image != null)
                {
                    int size = Math.Min(e.Bounds.Height - 2, ImageList.ImageSize.Height);
                    e.Graphics.DrawImage(image, new Rectangle(x, e.Bounds.Y + (e.Bounds.Height - size) / 2, size, size));
                    x += size + 4;
                }
                TextRenderer.DrawText(e.Graphics, text, e.Font ?? Font, new Rectangle(x, e.Bounds.Y, Math.Max(0, e.Bounds.Right - x), e.Bounds.Height),
                    e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        private Image ImageOf(ImageComboBoxItem item)
        {
            if (item == null || ImageList == null) return null;
            if (item.ImageIndex >= 0 && item.ImageIndex < ImageList.Images.Count) return ImageList.Images[item.ImageIndex];
            if (!string.IsNullOrEmpty(item.Image) && ImageList.Images.ContainsKey(item.Image)) return ImageList.Images[item.Image];
            return null;
        }
    }
}
