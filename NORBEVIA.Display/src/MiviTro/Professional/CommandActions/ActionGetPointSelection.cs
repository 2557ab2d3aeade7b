/*
 * Point-picking action that drags a live preview of a selection from a base point to the cursor.
 * GetMatrix builds a world-to-user, translate, user-to-world transform from the base point to the
 * ortho point. BreakDraw draws the selected figures under that transform with an interruptible
 * break count. If drawing is cut short, isalldraw becomes false, and OnIdle then hides and reshows
 * the preview so it is completed. Hiding copies the layout's memory bitmap back onto the control,
 * which erases the preview. The picked value is returned in user coordinates.
 */
using System;
using MiviTro.Render;
using System.Drawing;
using MiviTro.Geometry;
using MiviTro.Professional.vdPrimaries;
using MiviTro.Actions;
using MiviTro.Professional.vdObjects;
using MiviTro.Professional.vdCollections;

namespace MiviTro.Professional.CommandActions
{
    class ActionGetPointSelection : MiviTro.Actions.ActionGetPoint
    {
        gPoint basePt = new gPoint();
        /// <summary>
        /// Set to false when BreakDraw stops early, and reset to true before each draw and on hide.
        /// OnIdle redraws only while it is false.
        /// </summary>
        bool isalldraw = true;
        Vector mAxis;
        vdLayout mLayout;
        vdSelection mSelection;
        public ActionGetPointSelection(vdLayout layout, vdSelection selection, gPoint basepoint)
        {
            this.mLayout = layout;
            this.mSelection = selection;
            this.basePt = new gPoint(basepoint);
        }

        public ActionGetPointSelection(vdLayout layout, vdSelection selection, gPoint basepoint, Vector axis)
            : this(layout, selection, basepoint)
        {
            this.mAxis = axis;
        }

        public vdLayout Layout
        {
            get { return mLayout; }
        }

        public override bool RefreshGraphicsImage
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Push and pop calls are paired: the undo enable, the matrix, the break count and the mix
        /// mode are all restored after drawing. The render is unlocked only for the figure loop.
        /// Leaving any of these unbalanced would affect later drawing or undo recording.
        /// </summary>
        void BreakDraw()
        {

            Matrix mat = GetMatrix();
            Layout.Document.UndoHistory.PushEnable(false);
            this.Render.PushMatrix(mat);
            isalldraw = true;
            this.Render.BeginBreakCount();

            vdRender.drawingMode iMix = this.Render.SetMixMode(vdRender.drawingMode.NORMAL);
            this.Render.UnLock();
            foreach (vdFigure fig in mSelection)
            {
                // Only visible figures whose bounding box passes the boundary clip are drawn. The
                // loop stops at the first figure after which the break count trips.
                if (fig.IsVisible())
                    if (this.Render.IsBoundaryClip(fig.BoundingBox))
                    {
                        fig.Draw(this.Render);
                        if (this.Render.IsBreakCount())
                        {
                            this.isalldraw = false;
                            break;
                        }
                    }
            }
            this.Render.Lock();
            this.Render.SetMixMode(iMix);

            this.Render.EndBreakCount();
            this.Render.PopMatrix();
            Layout.Document.UndoHistory.PopEnable();
        }

        /// <summary>
        /// The offset is measured in user coordinates. For example, a base point at user (0,0,0)
        /// and an ortho point at (10,5,0) translate the selection by (10,5,0) in user space,
        /// wrapped so the matrix applies to world coordinates.
        /// </summary>
        public virtual Matrix GetMatrix()
        {
            gPoint ptBase = Layout.Document.World2UserMatrix.Transform(this.basePt);
            gPoint ortho = OrthoPoint;
            double difX = ortho.x - ptBase.x;
            double difY = ortho.y - ptBase.y;
            double difZ = ortho.z - ptBase.z;
            Matrix mat = new Matrix();
            mat.Multiply(Layout.Document.World2UserMatrix);
            mat.TranslateMatrix(difX, difY, difZ);
            mat.Multiply(Layout.Document.User2WorldMatrix);

            return mat;
        }

        /// <summary>
        /// A null value is passed through unchanged. Without a Z value, a parsed entry is converted
        /// to user coordinates and an unparsed one is returned raw. A point with a Z value is
        /// always converted.
        /// </summary>
        public override object Value
        {
            get
            {

                gPoint point = base.Value as gPoint;
                if (point == null) return point;

                if (!this.HasPointZValue)
                {
                    if (IsParsed)
                    {
                        return Layout.Document.World2UserMatrix.Transform(point);
                    }
                    else return point;
                }
                return Layout.Document.World2UserMatrix.Transform(point);
            }
        }

        public override ValuePointCoordinateSystem ValuePointCS
        {
            get
            {
                return ValuePointCoordinateSystem.WorldCS;
            }
        }

        public override void End()
        {

            base.End();
        }

        /// <summary>
        /// Nothing is drawn until there is a mouse location. Hiding repaints the stored layout
        /// bitmap directly onto the action control and throws if no Graphics object can be created.
        /// Showing draws the preview through BreakDraw.
        /// </summary>
        protected override void PureDraw(bool hide)
        {
            if (this.MouseLocation == null) return;
            base.PureDraw(hide);
            if (hide == true)
            {
                this.isalldraw = true;
                if (mLayout.Document.ActionControl != null)
                {

                    System.Drawing.Graphics grp = mLayout.Document.ActionControl.CreateGraphics();
                    if (grp == null)
                    {
                        throw new NullReferenceException("null Graphic");
                    }
                    MiviTro.Render.vdRender.PrepareGraphicsHighSpeed(grp);
                    MiviTro.Render.vdRender.DrawImageUnscaled(grp, mLayout.MemoryBitmap, 0, 0);

                    grp.Dispose();

                }
            }
            else
            {
                this.BreakDraw();
            }
        }

        /// <summary>
        /// Redraws only while the action has started, the mouse is over the render, and the last
        /// preview did not finish.
        /// </summary>
        public override void OnIdle()
        {
            base.OnIdle();
            if (m_Started && this.Render != null)
                if (this.Render.ContainsMouse())//refresh also on mouse move
                    if (!this.isalldraw)
                    {
                        Hide();
                        Show();
                    }
        }

        /// <summary>
        /// The break starts before the base show triggers drawing, and the matching EndBreak in
        /// Hide runs after the base hide. The two must stay paired.
        /// </summary>
        public override void Show()
        {
            this.Render.StartBreak();
            base.Show();
        }

        public override void Hide()
        {
            base.Hide();
            this.Render.EndBreak();
        }
    }
}
