/*
 * Defines custom Syncfusion grid cell types: a text-box cell with a 20-pixel browse button on its
 * right edge, and a static cell that draws an image from the style's image list. Each model's
 * CreateRenderer creates the matching renderer. The text-box renderer attaches one
 * EllipsisCellButton, which paints itself in the slot that OnLayout reserves. The image renderer
 * reads its scaling mode from its GridImageCellModel at draw time, so model and renderer must be
 * paired.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Drawing;

namespace NORBEVIA.UIProcess.Base.Control
{
    public class EllipsisCellButton : GridCellButton
    {
		/// <summary>
		/// Shared by all buttons; the static constructor builds it once per process from this
		/// assembly and a resource name prefix.
		/// </summary>
		static GridIconPaint iconPainter;
		static EllipsisCellButton()
		{
            iconPainter = new GridIconPaint("NORBEVIA.UIProcess.Base.Control.", typeof(EllipsisCellButton).Assembly);
		}

        public EllipsisCellButton(GridTextBoxCellRenderer control)
            : base(control)
        {
        }

        /// <summary>
        /// Picks a ButtonState from the cell: inactive and flat when the style is not clickable,
        /// flat when the button is neither hovered nor pressed, and pushed with the icon shifted by
        /// (1,1) while the mouse is down.
        /// </summary>
        public override void Draw(Graphics g, int rowIndex, int colIndex, bool bActive, GridStyleInfo style)
        {
            base.Draw(g, rowIndex, colIndex, bActive, style);

            bool hovering = IsHovering(rowIndex, colIndex);
            bool mouseDown = IsMouseDown(rowIndex, colIndex);
            bool disable = !style.Clickable;
            ButtonState state = ButtonState.Normal;

            if (disable)
            {
                state |= ButtonState.Inactive | ButtonState.Flat;
            }
            else if (!hovering && !mouseDown)
            {
                state |= ButtonState.Flat;
            }

            Point offset = Point.Empty;
            if (mouseDown)
            {
                offset = new Point(1, 1);
                state |= ButtonState.Pushed;
            }

            DrawButton(g, this.Bounds, state, style);

            string tmpPath = "NORBEVIA.UIProcess.Base.Control.Browse.bmp";
            // Reads the embedded bitmap on every repaint and copies it into a Bitmap; the using
            // blocks dispose all three once the icon is painted.
            using (System.IO.Stream tmpStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(tmpPath))
            using (Image tmpImg = Image.FromStream(tmpStream))
            using (Bitmap tmpBmp = new Bitmap(tmpImg))
            {
                iconPainter.PaintIcon(g, this.Bounds, offset, tmpBmp, Color.Blue);
            }
        }
    }

    /// <summary>
    /// Model for the browse-button cell; its preferred size adds 20 pixels of width so the button
    /// does not cover the text.
    /// </summary>
    [Serializable]
    public class EllipsisCellModel : GridTextBoxCellModel
    {
        protected EllipsisCellModel(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Only the deserialization constructor sets ButtonBarSize to 20x20; a model built from
            // a GridModel keeps the base value.
            this.ButtonBarSize = new Size(20, 20);
        }

        public EllipsisCellModel(GridModel grid)
            : base(grid)
        {
        }

        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new EllipsisCellRenderer(control, this);
        }

        protected override Size OnQueryPrefferedClientSize(
            Graphics g,
            int rowIndex,
            int colIndex,
            GridStyleInfo style,
            GridQueryBounds GridQueryBounds)
        {
            Size size = base.OnQueryPrefferedClientSize(g, rowIndex, colIndex, style, GridQueryBounds);
            return new Size(size.Width + 20, size.Height);
        }
    }

    public class EllipsisCellRenderer : GridTextBoxCellRenderer
    {
        public EllipsisCellRenderer(GridControlBase grid, GridTextBoxCellModel cellModel)
            : base(grid, cellModel)
        {
            this.AddButton(new EllipsisCellButton(this));
        }

        /// <summary>
        /// Forces every cell this renderer shows to display a clickable button with left-aligned,
        /// vertically centered single-line text, overriding the style; the base method is not
        /// called.
        /// </summary>
        public override void OnPrepareViewStyleInfo(GridPrepareViewStyleInfoEventArgs e)
        {
            e.Style.ShowButtons = GridShowButtons.Show;
            e.Style.Clickable = true;
            e.Style.TextAlign = GridTextAlign.Left;
            e.Style.VerticalAlignment = GridVerticalAlignment.Middle;
            e.Style.WrapText = false;
        }

        protected override Rectangle OnLayout(int rowIndex, int colIndex, GridStyleInfo style, Rectangle innerBounds, Rectangle[] buttonsBounds)
        {
            Rectangle bounds = innerBounds;
            // Takes the rightmost 20 pixels of the inner area; for innerBounds from x=0 to x=100,
            // the strip runs from 80 to 100 and a 20x20 button is centered in it.
            Rectangle bounds2 = Rectangle.FromLTRB(bounds.Right - 20, bounds.Top, bounds.Right, bounds.Bottom);

            buttonsBounds[0] = GridUtil.CenterInRect(bounds2, new Size(20, 20));

            // Shrinks the returned text area by the same 20 pixels so the text stops at the
            // button's left edge.
            innerBounds.Width -= 20;

            return innerBounds;
        }
    }

    public class GridImageCellModel : GridStaticCellModel
    {
        private GridImageCellDrawOption cellDrawOption;
        private int pictureBufferOffset;

        protected GridImageCellModel(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public GridImageCellModel(GridModel grid)
            : base(grid)
        {
            this.cellDrawOption = GridImageCellDrawOption.FitToCell;
            this.pictureBufferOffset = 78;
        }

        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new GridImageCellRenderer(control, this);
        }

        public GridImageCellDrawOption CellDrawOption
        {
            get { return this.cellDrawOption; }
            set { this.cellDrawOption = value; }
        }
        public int PictureBufferOffset
        {
            get { return this.pictureBufferOffset; }
            set { this.pictureBufferOffset = value; }
        }
    }

    public class GridImageCellRenderer : GridStaticCellRenderer
    {
        public GridImageCellRenderer(GridControlBase grid, GridCellModelBase cellModel) 
			: base(grid, cellModel)
        {
        }

        /// <summary>
        /// Looks up the image by the style's ImageIndex, then computes a target rectangle from the
        /// model's CellDrawOption and draws the whole image into it.
        /// </summary>
        protected override void OnDraw(System.Drawing.Graphics g, Rectangle clientRectangle, int rowIndex, int colIndex, GridStyleInfo style)
        {
            if (clientRectangle.IsEmpty)
                return;

            try
            {
                Image img = style.ImageList.Images[style.ImageIndex];

                if (img == null) return;

                GridImageCellDrawOption option = ((GridImageCellModel)this.Model).CellDrawOption;
                GraphicsUnit graphicsUnit = GraphicsUnit.Point;
                RectangleF bounds = img.GetBounds(ref graphicsUnit);
                Rectangle rectangle = Rectangle.Empty;
                // Half the leftover space on each axis, which NoResize uses for centering; a
                // 100x60 cell with a 40x20 image gives (30, 20).
                PointF space = new PointF((clientRectangle.Width - bounds.Width) / 2, (clientRectangle.Height - bounds.Height) / 2);

                // Saved because NoResize narrows the clip to the cell; it is restored after
                // drawing.
                Region clip = g.Clip;

                switch (option)
                {
                    case GridImageCellDrawOption.FitToCell:
                        rectangle = clientRectangle;
                        break;
                    case GridImageCellDrawOption.NoResize:
                        rectangle = new Rectangle(clientRectangle.X, clientRectangle.Y, (int)bounds.Width, (int)bounds.Height);
                        rectangle.X += (int)space.X;
                        rectangle.Y += (int)space.Y;
                        g.Clip = new Region(clientRectangle);
                        break;
                    case GridImageCellDrawOption.FitProportionally:
                        // Keeps the aspect ratio: a 200x100 image (ratio 2) in a 100x100 cell
                        // (ratio 1) keeps width 100 and gets height 50, anchored at the top-left.
                        float imageRatio = bounds.Width / bounds.Height;
                        float cellRatio = (float)clientRectangle.Width / (float)clientRectangle.Height;
                        rectangle = clientRectangle;
                        if (cellRatio < imageRatio)
                        {
                            rectangle.Height = (int)(rectangle.Width / imageRatio);
                        }
                        else
                        {
                            rectangle.Width = (int)(rectangle.Height * imageRatio);
                        }
                        break;
                }

                // An option not handled by the switch leaves the rectangle empty, so nothing is
                // drawn.
                if (!rectangle.IsEmpty)
                {
                    g.DrawImage(img, rectangle, bounds, graphicsUnit);
                }
                g.Clip = clip;

            }
            catch
            {
            }
        }
    }
}
