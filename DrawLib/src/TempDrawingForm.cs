/*
 * Hosts a drawing ActiveX control in a form and measures the usable area inside a drawing frame
 * file. GetInnerBoundary inserts the frame at the origin, takes the bounds of everything selected
 * and casts a vertical and a horizontal probe line through their centre. Each line, polyline
 * segment and rectangle side goes to SetInnerPoint, which pulls four shared point fields inward to
 * the nearest crossings above, below, right and left of the centre, so GetInnerBoundary must set
 * those fields first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VDrawI5;
using AxVDrawLib5;

using NORBEVIA.MathLib;
using Constants = NORBEVIA.MathLib.Constants;

namespace DrawLib
{
    /// <summary>
    /// TempDrawingForm에 대한 요약 설명입니다.
    /// </summary>
    public class TempDrawingForm : System.Windows.Forms.Form
    {
        public VCadDrawTool DrawArea;
        private AxVDrawLib5.AxVDraw axVDPro1;
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public TempDrawingForm()
        {
            //
            // Windows Form 디자이너 지원에 필요합니다.
            //
            InitializeComponent();


            // Must follow InitializeComponent, since axVDPro1 is only created there.
            DrawArea = new VCadDrawTool(this.axVDPro1);
        }

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TempDrawingForm));
			this.axVDPro1 = new AxVDrawLib5.AxVDraw();
			((System.ComponentModel.ISupportInitialize)(this.axVDPro1)).BeginInit();
			this.SuspendLayout();
			// 
			// axVDPro1
			// 
			this.axVDPro1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axVDPro1.Enabled = true;
			this.axVDPro1.Location = new System.Drawing.Point(0, 0);
			this.axVDPro1.Name = "axVDPro1";
			this.axVDPro1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axVDPro1.OcxState")));
			this.axVDPro1.Size = new System.Drawing.Size(520, 446);
			this.axVDPro1.TabIndex = 4;
			// 
			// TempDrawingForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(520, 446);
			this.Controls.Add(this.axVDPro1);
			this.Name = "TempDrawingForm";
			this.ShowInTaskbar = false;
			this.Text = "TempDrawingForm";
			((System.ComponentModel.ISupportInitialize)(this.axVDPro1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion


        #region GetInnerBoundary
        /// <summary>
        /// Working state for one GetInnerBoundary call: the centre, the two probe lines through it,
        /// and the nearest top, bottom, left and right crossings found so far.
        /// </summary>
        Point2D tPt, bPt, lPt, rPt, centPt;
        Line2D lineVer,lineHor;
        public RectProperty GetInnerBoundary(string formPath, double scale)
        {
            double partDrawGapX = 0;
            double partDrawGapY = 0;

            return GetInnerBoundary(formPath, scale, ref partDrawGapX, ref partDrawGapY);
        }
        public RectProperty GetInnerBoundary(string formPath, double scale, ref double partDrawGapX, ref double partDrawGapY)
        {
            RectProperty rect = new RectProperty();

            // A missing file or an empty selection returns a default RectProperty and leaves both
            // gap arguments unchanged.
            if (System.IO.File.Exists(formPath) == false)
                return rect;


            DrawArea.InsertBlockFromDWG(formPath, 0, 0, scale, scale, true);


            vdSelection sel = DrawArea.MakeSelectionALL();

            if (sel == null || sel.Count == 0)
                return rect;

            // The bounds are read as min X, min Y, max X, max Y, which the centre and the start
            // points below rely on.
            double[] boundPoints = DrawArea.GetObjectToPt(sel.GetBoundExtends());

            centPt = new Point2D((boundPoints[0] + boundPoints[2]) / 2, (boundPoints[1] + boundPoints[3]) / 2);
       
        
            lineVer = new Line2D(centPt,Vector2D.PosYAxis);
            lineHor = new Line2D(centPt, Vector2D.PosXAxis);

            // Each probe starts at the outer bound on its side; lPt and bPt share the lower-left
            // corner, but only the x of one and the y of the other are compared.
            tPt = new Point2D(boundPoints[0], boundPoints[3]);
            bPt = new Point2D(boundPoints[0], boundPoints[1]);
            lPt = new Point2D(boundPoints[0], boundPoints[1]);
            rPt = new Point2D(boundPoints[2], boundPoints[1]);

            if (sel != null)
            {
                vdFigure fig = sel.Start;
                while(fig != null)
                {
                     Point2D sttPt,endPt;
                    if (fig.Type == "VDLINE")
                    {
                        vdLine line = fig as vdLine;
                       
                        sttPt = DrawArea.GetObjectToPoint2D(line.StartPoint);
                        endPt = DrawArea.GetObjectToPoint2D(line.EndPoint); 
                        SetInnerPoint(sttPt, endPt);
                    }
                    else if (fig.Type == "VDPOLYLINE")
                    {
                        vdPolyline pLine = fig as vdPolyline;
                        

                        for (int j = 0; j < pLine.GetNumVerticies() - 1; j++)
                        {
                            sttPt = DrawArea.GetObjectToPoint2D(pLine.GetVertexAt((short)j));
                            endPt = DrawArea.GetObjectToPoint2D(pLine.GetVertexAt((short)(j + 1)));
                            SetInnerPoint(sttPt, endPt);
                        }
                    }
                    else if (fig.Type == "VDRECT")
                    {
                        vdRect pRect = fig as vdRect;
                        sttPt = DrawArea.GetObjectToPoint2D(pRect.InsertionPoint);
                        // Walks the four sides from the insertion point: up by Height, right by
                        // Width, down, then left back to the start.
                        endPt = sttPt.OffsetY(pRect.Height);
                        SetInnerPoint(sttPt, endPt);
                        sttPt = endPt.OffsetX(pRect.Width);
                        SetInnerPoint(sttPt, endPt);
                        endPt = sttPt.OffsetY(-pRect.Height);
                        SetInnerPoint(sttPt, endPt);
                        sttPt = endPt.OffsetX(-pRect.Width);           
                        SetInnerPoint(sttPt, endPt);
                    }
                    fig = sel.Next;
                }
            }
            // At scale 1, bounds 0..420 by 0..297 with inner border lines at x 10 and 410 and y 10
            // and 287 give 287 - 10 - 60 = 217 and 410 - 10 - 10 = 390, and both gaps become 10 -
            // 0 + 5 = 15.
            rect = new RectProperty(tPt.y - bPt.y - 60*scale, rPt.x - lPt.x - 10*scale);
            partDrawGapX = lPt.x - boundPoints[0] + 5 * scale;
            partDrawGapY = bPt.y - boundPoints[1] + 5 * scale;
            return rect;
        }

        private void SetInnerPoint(Point2D sttPt, Point2D endPt)
        {
            Point2D crossPt;
            // A segment with differing x values is tested only against the vertical probe, so a
            // sloped segment never moves lPt or rPt; a vertical one is tested against the
            // horizontal probe, and a zero-length one is ignored.
            if (Constants.NotEquals(sttPt.x, endPt.x))
            {
                // A crossing counts only when the call returns 1, and replaces tPt or bPt only if
                // it lies strictly between the centre and the current value, so the closest line
                // on each side wins.
                if (Geo2D.GetLineSegCross(lineVer, sttPt, endPt, out crossPt) == 1)
                {
                    if (crossPt.y > centPt.y && crossPt.y < tPt.y)
                    {
                        tPt = crossPt;
                        return;
                    }
                    else if (crossPt.y < centPt.y && crossPt.y > bPt.y)
                    {
                        bPt = crossPt;
                        return;
                    }
                }

            }
            else if (Constants.NotEquals(sttPt.y, endPt.y))
            {
                if (Geo2D.GetLineSegCross(lineHor, sttPt, endPt, out crossPt) == 1)
                {
                    // The same rule on the horizontal probe: the nearest crossing right of the
                    // centre becomes rPt, the nearest left becomes lPt.
                    if (crossPt.x > centPt.x && crossPt.x < rPt.x)
                    {
                        rPt = crossPt;
                        return;
                    }
                    else if (crossPt.x < centPt.x && crossPt.x > lPt.x)
                    {
                        lPt = crossPt;
                    }
                }
            }
        }
        #endregion
    }
}
