/*
 * Draws an opening in a section face as a crossed box: two diagonal lines between opposite
 * corners, each passed through the shared translated-coordinate drawing helper. The corners are
 * four points set by the constructor or by SetPoints, and every instance marks itself as an
 * opening.
 */
using NORBEVIA.MathLib;

namespace NORBEVIA.Display
{
    public class DrawSectOpening : AbsDrawSectFaceMember
    {
        protected Point2D _lbP;
        protected Point2D _rbP;
        protected Point2D _ltP;
        protected Point2D _rtP;


        public DrawSectOpening()
        {
            // This is set here and is reached by the four-point constructor through this(), so
            // both ways of creating an instance mark it as an opening.
            IsOpening = true;

            _lbP = new Point2D();
            _rbP = new Point2D();
            _ltP = new Point2D();
            _rtP = new Point2D();
        }

        /// <summary>
        /// Corners are taken counterclockwise from the bottom-left: left-bottom, right-bottom,
        /// right-top, left-top. The default points created by this() are then replaced.
        /// </summary>
        public DrawSectOpening(Point2D lbp, Point2D rbp, Point2D rtp, Point2D ltp)
            : this()
        {
            _lbP = lbp;
            _rbP = rbp;
            _rtP = rtp;
            _ltP = ltp;
        }

        public void SetPoints(Point2D lbp, Point2D rbp, Point2D rtp, Point2D ltp)
        {
            _lbP = lbp;
            _rbP = rbp;
            _rtP = rtp;
            _ltP = ltp;
        }

        public override void Draw(DrawLib.VCadDrawTool DrawArea, double[] myP, double[] scale, double[] addVal)
        {
            // Draws bottom-left to top-right, then top-left to bottom-right, which gives the
            // crossed mark.
            DrawLineAsTranslatedCoord(DrawArea, _lbP, _rtP, myP, scale, addVal);
            DrawLineAsTranslatedCoord(DrawArea, _ltP, _rbP, myP, scale, addVal);
        }

        public override void Draw(DrawLib.VCadDrawTool DrawArea, double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale)
        {
            // Only the first entry of lineType and lineTypeScale is used. Both diagonals therefore
            // share one style, and each array needs at least one element.
            DrawLineAsTranslatedCoord(DrawArea, _lbP, _rtP, myP, scale, addVal, lineType[0], lineTypeScale[0]);
            DrawLineAsTranslatedCoord(DrawArea, _ltP, _rbP, myP, scale, addVal, lineType[0], lineTypeScale[0]);
        }

        /// <summary>
        /// Lists five points, rt, lb, lt, rb and then rt again, each followed by a space, so the
        /// text starts and ends on the same corner.
        /// </summary>
        public override string ToString()
        {
            string sz = string.Empty;

            sz += _rtP.ToString() + " ";
            sz += _lbP.ToString() + " ";
            sz += _ltP.ToString() + " ";
            sz += _rbP.ToString() + " ";
            sz += _rtP.ToString() + " ";

            return sz;
        }
    }
}
