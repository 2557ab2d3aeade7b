// Stands in for the Syncfusion grid and tools: the grid's cell models and renderers (Syncfusion.Windows.Forms.Grid).
// A cell type names a model; the model's renderer lays out and paints each cell of that type, with its buttons.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
    public enum GridQueryBounds { Width, Height }

    public class GridPrepareViewStyleInfoEventArgs : EventArgs
    {
        internal GridPrepareViewStyleInfoEventArgs(GridStyleInfo style) { Style = style; }
        public GridStyleInfo Style { get; }
    }

    public static class GridUtil
    {
        public static Rectangle CenterInRect(Rectangle rect, Size size)
        {
            return new Rectangle(rect.X + (rect.Width - size.Width) / 2, rect.Y + (rect.Height - size.Height) / 2, size.Width, size.Height);
        }
    }

    public abstract class GridCellModelBase
    {
        protected GridCellModelBase(GridModel grid) { Grid = grid; }
        protected GridCellModelBase(SerializationInfo info, StreamingContext context) { }

        internal GridModel Grid { get; }
        /// <summary>Room at the right of the cell for the renderer's buttons.</summary>
        public Size ButtonBarSize { get; set; }

        public abstract GridCellRendererBase CreateRenderer(GridControlBase control);

        protected virtual Size OnQueryPrefferedClientSize(Graphics g, int rowIndex, int colIndex, GridStyleInfo style, GridQueryBounds queryBounds)
        {
            return Size.Ceiling(g.MeasureString(style.Text, style.Font.ToFont()));
        }
    }

    public class GridStaticCellModel : GridCellModelBase
    {
        protected GridStaticCellModel(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public GridStaticCellModel(GridModel grid) : base(grid) { }

        public override GridCellRendererBase CreateRenderer(GridControlBase control) { return new GridStaticCellRenderer(control, this); }
    }

    public class GridTextBoxCellModel : GridCellModelBase
    {
        protected GridTextBoxCellModel(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public GridTextBoxCellModel(GridModel grid) : base(grid) { }

        public override GridCellRendererBase CreateRenderer(GridControlBase control) { return new GridTextBoxCellRenderer(control, this); }
    }

    public abstract class GridCellRendererBase
    {
        private readonly List<GridCellButton> _buttons = new List<GridCellButton>();

        protected GridCellRendererBase(GridControlBase grid, GridCellModelBase cellModel)
        {
            Grid = grid;
            Model = cellModel;
        }

        internal GridControlBase Grid { get; }
        public GridCellModelBase Model { get; }

        /// <summary>The current cell's text as it stands in its editor, before it is saved to the cell.</summary>
        public string ControlText { get { return Grid.CurrentControlText; } }

        protected void AddButton(GridCellButton button) { _buttons.Add(button); }

        public virtual void OnPrepareViewStyleInfo(GridPrepareViewStyleInfoEventArgs e) { }

        /// <summary>Puts the buttons side by side at the right and returns the room left for the text.</summary>
        protected virtual Rectangle OnLayout(int rowIndex, int colIndex, GridStyleInfo style, Rectangle innerBounds, Rectangle[] buttonsBounds)
        {
            if (buttonsBounds.Length == 0) return innerBounds;
            int w = Model.ButtonBarSize.Width > 0 ? Model.ButtonBarSize.Width / buttonsBounds.Length : innerBounds.Height;
            int x = innerBounds.Right;
            for (int i = buttonsBounds.Length - 1; i >= 0; i--)
            {
                x -= w;
                buttonsBounds[i] = new Rectangle(x, innerBounds.Y, w, innerBounds.Height);
            }
            return Rectangle.FromLTRB(innerBounds.Left, innerBounds.Top, Math.Max(innerBounds.Left, x), innerBounds.Bottom);
        }

        /// <summary>Paints the cell's content: check box, push button or drop-down button as its type asks, image and text.</summary>
        protected virtual void OnDraw(Graphics g, Rectangle clientRectangle, int rowIndex, int colIndex, GridStyleInfo style)
        {
            string type = style.CellType.ToLowerInvariant();
            if (type == "checkbox")
            {
                ControlPaint.DrawCheckBox(g, GridUtil.CenterInRect(clientRectangle, new Size(13, 13)),
                    GridControlBase.IsTrue(style.CellValue) ? ButtonState.Checked : ButtonState.Normal);
                return;
            }
            if (type == "pushbutton") ControlPaint.DrawButton(g, clientRectangle, ButtonState.Normal);
            if (type == "combobox" && (style.DropDownStyle == GridDropDownStyle.AlwaysDropDown || style.ShowButtons == GridShowButtons.Show
                || Grid.IsCurrentCell(rowIndex, colIndex)) && clientRectangle.Width > 16)
            {
                ControlPaint.DrawComboButton(g, new Rectangle(clientRectangle.Right - 16, clientRectangle.Y, 16, clientRectangle.Height), ButtonState.Flat);
                clientRectangle.Width -= 16;
            }
            if (style.ImageList != null && style.ImageIndex >= 0 && style.ImageIndex < style.ImageList.Images.Count)
            {
                Image img = style.ImageList.Images[style.ImageIndex];
                g.DrawImage(img, clientRectangle.X, clientRectangle.Y + (clientRectangle.Height - img.Height) / 2, img.Width, img.Height);
                clientRectangle = Rectangle.FromLTRB(clientRectangle.X + img.Width + 2, clientRectangle.Y, clientRectangle.Right, clientRectangle.Bottom);
            }
            string text = style.Text;
            if (text.Length == 0 || clientRectangle.Width <= 0) return;
            using (var sf = new StringFormat())
            using (var brush = new SolidBrush(style.TextColor))
            {
                sf.Alignment = style.TextAlign == GridTextAlign.Left || style.HorizontalAlignment == GridHorizontalAlignment.Left ? StringAlignment.Near
                    : style.HorizontalAlignment == GridHorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Far;
                sf.LineAlignment = style.VerticalAlignment == GridVerticalAlignment.Top ? StringAlignment.Near
                    : style.VerticalAlignment == GridVerticalAlignment.Middle ? StringAlignment.Center : StringAlignment.Far;
                sf.Trimming = StringTrimming.EllipsisCharacter;
                if (!style.WrapText) sf.FormatFlags |= StringFormatFlags.NoWrap;
                g.DrawString(text, style.Font.ToFont(), brush, clientRectangle, sf);
            }
        }

        /// <summary>Paints one cell: background, content, buttons, borders.</summary>
        internal void Draw(Graphics g, Rectangle bounds, int row, int col, GridStyleInfo style, GridBorderStyle defaultBorder)
        {
            OnPrepareViewStyleInfo(new GridPrepareViewStyleInfoEventArgs(style));
            (style.Interior ?? new Syncfusion.Drawing.BrushInfo(SystemColors.Window)).Fill(g, bounds);
            var inner = Rectangle.FromLTRB(bounds.Left + 2, bounds.Top + 1, bounds.Right - 2, bounds.Bottom - 1);
            var buttonBounds = new Rectangle[_buttons.Count];
            Rectangle client = OnLayout(row, col, style, inner, buttonBounds);
            OnDraw(g, client, row, col, style);
            for (int i = 0; i < _buttons.Count; i++)
            {
                _buttons[i].Bounds = buttonBounds[i];
                _buttons[i].Draw(g, row, col, Grid.IsCurrentCell(row, col), style);
            }
            string type = style.CellType.ToLowerInvariant();
            if ((type == "header" || type == "static") && (row == 0 || col == 0) && style.CellAppearance == GridCellAppearance.Standard)
            {
                ControlPaint.DrawBorder3D(g, bounds, Border3DStyle.RaisedInner);
                return;
            }
            var dflt = new GridBorder(defaultBorder);
            (style.Borders.Top)?.Draw(g, bounds.Left, bounds.Top, bounds.Right - 1, bounds.Top);
            (style.Borders.Left)?.Draw(g, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom - 1);
            (style.Borders.Right ?? dflt).Draw(g, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
            (style.Borders.Bottom ?? dflt).Draw(g, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
        }

        internal bool HitsButton(Point p)
        {
            return _buttons.Exists(b => b.Bounds.Contains(p));
        }
    }

    public class GridStaticCellRenderer : GridCellRendererBase
    {
        public GridStaticCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }
    }

    public class GridTextBoxCellRenderer : GridCellRendererBase
    {
        public GridTextBoxCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }
    }

    /// <summary>A button painted inside a cell by its renderer.</summary>
    public class GridCellButton
    {
        private readonly GridCellRendererBase _renderer;

        public GridCellButton(GridCellRendererBase control) { _renderer = control; }

        public Rectangle Bounds { get; set; }

        public virtual void Draw(Graphics g, int rowIndex, int colIndex, bool bActive, GridStyleInfo style)
        {
            ButtonState state = IsMouseDown(rowIndex, colIndex) ? ButtonState.Pushed : IsHovering(rowIndex, colIndex) ? ButtonState.Normal : ButtonState.Flat;
            DrawButton(g, Bounds, state, style);
        }

        public bool IsHovering(int rowIndex, int colIndex) { return _renderer.Grid.IsMouseOver(rowIndex, colIndex, Bounds, false); }
        public bool IsMouseDown(int rowIndex, int colIndex) { return _renderer.Grid.IsMouseOver(rowIndex, colIndex, Bounds, true); }

        public void DrawButton(Graphics g, Rectangle bounds, ButtonState state, GridStyleInfo style)
        {
            if (bounds.Width > 0 && bounds.Height > 0) ControlPaint.DrawButton(g, bounds, state);
        }
    }

    /// <summary>Paints small icons centred on cell buttons.</summary>
    public class GridIconPaint
    {
        public GridIconPaint(string resourceNamespace, System.Reflection.Assembly assembly) { }

        public void PaintIcon(Graphics g, Rectangle bounds, Point offset, Bitmap bitmap, Color transparentColor)
        {
            bitmap.MakeTransparent(transparentColor);
            Rectangle r = GridUtil.CenterInRect(bounds, bitmap.Size);
            r.Offset(offset);
            g.DrawImage(bitmap, r);
        }
    }
}
