using System;
using System.Drawing;
using System.Windows.Forms;

using NORBEVIA.UIProcess.Base;
using NORBEVIA.Display;
using DrawLib;

namespace NORBEVIA.UIProcess
{
    /// <summary>
    /// A pre-mode view that shows one generated figure (the axes, or a section along an axis) on
    /// its own CAD control, as PreFloorView does for a floor. The attached data is the view's id.
    /// </summary>
    public abstract class PreCadPreviewView : AbstractDrawingView
    {
        protected VCadDrawTool DrawArea;
        private readonly AxVDrawLib5.AxVDraw axVDPro;

        public override AxVDrawLib5.AxVDraw MiviTroObj
        {
            get { return this.axVDPro; }
        }

        protected PreCadPreviewView(string name)
        {
            this.axVDPro = new AxVDrawLib5.AxVDraw();
            this.axVDPro.Dock = DockStyle.Fill;
            this.BackColor = Color.FromArgb(64, 64, 64);
            this.ClientSize = new Size(584, 333);
            this.Controls.Add(this.axVDPro);
            this.Name = name;
            this.Text = name;
            this.ViewName = name;
            this.Load += new EventHandler(this.View_Load);
        }

        /// <summary>Draws the view's figure into DrawArea.</summary>
        protected abstract void Draw();

        private void View_Load(object sender, EventArgs e)
        {
            this.DrawArea = new VCadDrawTool(axVDPro, _iViewManager);
            this.DrawArea.VirtualVdraw.UndoMode = true;
            DrawArea.RemoveAll();
            DrawArea.RemoveLayerAll();
            Draw();
            DrawArea.Redraw();
            DrawArea.SetLimits();
            DrawArea.ZoomExtents();
        }

        public override void SetAttachedData(object attachedData)
        {
            this.Tag = attachedData;
        }

        /// <summary>Clearing the UI closes the view, as it closes a floor view.</summary>
        protected override void OnUpdateMD(object sender, UpdateMDManager.UpdateMDEventArgs args)
        {
            base.OnUpdateMD(sender, args);
            if (args._updateStatus == D_UIUPDATE._REMOVEDUIALL) this.Close();
        }

        public override int? GetViewID()
        {
            return this.Tag is int ? (int?)(int)this.Tag : null;
        }

        public override void OnZoom(VIEWSELECTOPTION zoom)
        {
            switch (zoom)
            {
                case VIEWSELECTOPTION.ZoomPrevious: DrawArea.ZoomPrevious(); break;
                case VIEWSELECTOPTION.ZoomIn: DrawArea.ZoomIn(1.5); break;
                case VIEWSELECTOPTION.ZoomOut: DrawArea.ZoomOut(0.75); break;
                case VIEWSELECTOPTION.ZoomAll: DrawArea.ZoomAll(); break;
                case VIEWSELECTOPTION.ZoomExtents: DrawArea.ZoomExtents(); break;
            }
        }

        public override void OnPan(bool isRun)
        {
            if (isRun) DrawArea.Pan();
        }

        public override void OnRedraw()
        {
            DrawArea.Redraw();
        }

        public override void OnRegen()
        {
            DrawArea.Redraw();
        }

        /// <summary>Zooms to the drawing only when it sticks out of the visible view (as PreFloorView).</summary>
        public void ZoomExtentsJustify()
        {
            double[] extents = DrawArea.GetBoundExtends();
            double[] viewRange = DrawArea.GetBoundExtendsOfVisibleView();
            if (extents[0] < viewRange[0] || extents[1] < viewRange[1] ||
                extents[2] > viewRange[2] || extents[3] > viewRange[3])
            {
                DrawArea.ZoomExtentsJustify(1.1);
            }
        }
    }

    /// <summary>The grid axes of the model (DISPLAYTYPE._PREAXIS_).</summary>
    public class PreAxisView : PreCadPreviewView
    {
        public PreAxisView() : base("Axis") {}

        protected override void Draw()
        {
            AxisDraw axisDraw = AxisDraw.INST(0);
            axisDraw.InitializeData();
            axisDraw.GenAxisDrawing(DrawArea, true);
        }
    }

    /// <summary>The section of the model along one axis (DISPLAYTYPE._PREAXISS); the attached data is the axis id.</summary>
    public class PreAxisSectionView : PreCadPreviewView
    {
        public PreAxisSectionView() : base("AxisSection") {}

        protected override void Draw()
        {
            AxisSectDB axisSectDB = new AxisSectDB();
            AbsDrawSectHorizontalMemberMap horzMembers = new AbsDrawSectHorizontalMemberMap();
            AbsDrawSectVerticalMemberMap vertMembers = new AbsDrawSectVerticalMemberMap();
            AbsDrawSectFaceMemberMap faceMembers = new AbsDrawSectFaceMemberMap();
            AxisSectDrawFrame.INST((int)this.Tag).DrawSection(DrawArea, ref axisSectDB, ref horzMembers, ref vertMembers, ref faceMembers);
        }
    }
}
