// Stands in for the Syncfusion grid and tools: Syncfusion.Windows.Forms.Tools, the panels, text and combo boxes,
// progress bar and tree view the dialogs use, built on the plain Windows Forms controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>A panel that paints its background with a BrushInfo.</summary>
    public class GradientPanel : Panel
    {
        private BrushInfo _background;

        public GradientPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        public BrushInfo BackgroundColor
        {
            get { return _background; }
            set { _background = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (_background != null) _background.Fill(e.Graphics, ClientRectangle);
        }
    }

    public class TextBoxExt : TextBox { }

    /// <summary>A text box that takes only the characters of a floating-point number.</summary>
    public class DoubleTextBox : TextBoxExt
    {
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            NumberFormatInfo nf = CultureInfo.CurrentCulture.NumberFormat;
            char c = e.KeyChar;
            if (!char.IsControl(c) && !char.IsDigit(c) && nf.NumberDecimalSeparator.IndexOf(c) < 0
                && nf.NegativeSign.IndexOf(c) < 0 && c != 'e' && c != 'E')
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    public class ComboBoxExt : ComboBox { }

    /// <summary>The progress bar's look: a background gradient inside a border.</summary>
    public class ProgressBarAdv : Control, ISupportInitialize
    {
        public ProgressBarAdv()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        public Color BackGradientStartColor { get; set; } = Color.LightGray;
        public Color BackGradientEndColor { get; set; } = Color.White;
        public Color[] BackMultipleColors { get; set; }
        public bool BackSegments { get; set; }
        public Color BackTubeStartColor { get; set; }
        public Color BackTubeEndColor { get; set; }
        public Border3DStyle Border3DStyle { get; set; } = Border3DStyle.Flat;
        public Color BorderColor { get; set; } = Color.Black;
        public bool CustomWaitingRender { get; set; }
        public Color FontColor { get; set; }
        public Image ForegroundImage { get; set; }
        public Color GradientStartColor { get; set; }
        public Color GradientEndColor { get; set; }
        public Color[] MultipleColors { get; set; }
        public int SegmentWidth { get; set; }
        public bool ThemesEnabled { get; set; }
        public Color TubeStartColor { get; set; }
        public Color TubeEndColor { get; set; }
        public int WaitingGradientWidth { get; set; }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        /// <summary>
        /// Only the background gradient and the border are painted; the foreground, tube, segment,
        /// multiple-colour and waiting settings are stored but never drawn, whereas Syncfusion's
        /// ProgressBarAdv paints its progress with them.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            if (r.Width <= 0 || r.Height <= 0) return;
            using (var b = new LinearGradientBrush(r, BackGradientStartColor, BackGradientEndColor, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(b, r);
            if (Border3DStyle == Border3DStyle.Flat)
                using (var p = new Pen(BorderColor)) e.Graphics.DrawRectangle(p, 0, 0, r.Width - 1, r.Height - 1);
            else
                ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle);
        }
    }

    public class TreeNodeAdv : TreeNode
    {
        public TreeNodeAdv() { }
        public TreeNodeAdv(string text) : base(text) { }
    }

    public class TreeNodeAdvEventArgs : EventArgs
    {
        public TreeNodeAdvEventArgs(TreeNodeAdv node) { Node = node; }
        public TreeNodeAdv Node { get; }
    }

    public delegate void TreeNodeAdvEventHandler(object sender, TreeNodeAdvEventArgs e);

    /// <summary>A tree view of TreeNodeAdv nodes that tells when the user ticks or clears a node.</summary>
    public class TreeViewAdv : TreeView
    {
        public event TreeNodeAdvEventHandler AfterInteractiveChecks;

        public List<TreeNodeAdv> SelectedNodes
        {
            // The list holds at most the one selected node, and none when it is not a TreeNodeAdv;
            // Syncfusion's TreeViewAdv can return several nodes when multi-selection is on.
            get
            {
                var list = new List<TreeNodeAdv>();
                if (SelectedNode is TreeNodeAdv n) list.Add(n);
                return list;
            }
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            // Only checks made by mouse or keyboard count; those set from code come with Unknown.
            if (e.Action != TreeViewAction.Unknown && e.Node is TreeNodeAdv n && AfterInteractiveChecks != null)
                AfterInteractiveChecks(this, new TreeNodeAdvEventArgs(n));
        }
    }
}
