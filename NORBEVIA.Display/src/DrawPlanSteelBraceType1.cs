/*
 * Works out and draws the plan outline of a steel brace as eight corner points around its axis,
 * and trims those corners wherever the brace meets another member at a shared node. The
 * constructor offsets the corners from the axis by the section values. The CalcInsideJointForSteel
 * overloads pick a role for each member by the other member's kind, its end type and its connect
 * shape, then move LU, LD, RU, RD and their extension slots. Moving a corner raises a modify flag,
 * and later joints read that flag. CalcInsideJointForConcrete trims against RC horizontal members
 * in a similar way. Draw must run after all joint calculations, because it reads the final
 * corners, the cap and column flags, and walks from the left end through both inner splices to the
 * right end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DBMS;
using DBMS.AppDB;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model.Enums;

using DrawLib;

using NORBEVIA.MathLib;

namespace NORBEVIA.Display
{
    /// <summary>
    /// Corner positions are the only geometric state that the joint routines change; the axis end
    /// points _lpt and _rpt, and the lengths derived from them, stay as the constructor set them.
    /// </summary>
    public class DrawPlanSteelBraceType1 : AbsDrawPlanSteelBraceType
    {
        /// <summary>
        /// Each flag is raised by the setter of its corner property, including assignments made
        /// inside this class, so any trim marks the corner. The slave routines read them to choose
        /// the single-line intersection variant, and CalcNewLeftPoints and CalcNewRightPoints read
        /// them to refuse a shorter cut; only InitializeMemberEnd lowers them.
        /// </summary>
        bool _modifyLU = false;
        bool _modifyLD = false;
        bool _modifyRU = false;
        bool _modifyRD = false;
        /// <summary>
        /// Outline corners stored in drawing order around the member: 0 LDM, 1 LD, 2 RD, 3 RDM, 4
        /// RUM, 5 RU, 6 LU, 7 LUM. The M slots are extension points whose NULL flag means "no
        /// extension", and Draw checks that flag before drawing the extra segment.
        /// </summary>
        protected Point2DList            _pointList = new Point2DList();
        /// <summary>
        /// The member whose section, node keys, end types, pin and segment distances, and connect
        /// shapes drive every calculation here. The master routines also write upgraded end types
        /// back into it, so a later joint or draw sees the changed type.
        /// </summary>
        protected DrawPlanSteelBrace _memb;
        /// <summary>
        /// LCap and RCap make Draw and DrawEndRight draw the end line for None, Fix1, BasePlate and
        /// Fix_Hide ends whatever the connect shape is. Only the Equal routines set them, and
        /// nothing here clears them.
        /// </summary>
        protected bool _lcap = false;
        protected bool _rcap = false;
        /// <summary>
        /// Set when a column joint is calculated at that end. For a Fix2 end they make Draw and
        /// DrawEndRight draw a single cross line at the full pin distance instead of choosing by
        /// connect shape.
        /// </summary>
        protected bool _existLeftCol = false;
        protected bool _existRightCol = false;
        /// <summary>
        /// True when the end line between the trimmed corners crosses the column outline, as tested
        /// by CheckIntersect after a column joint. While true, the None, Fix1, BasePlate, Fix_Hide
        /// and Fix2 cases draw no end line or pin line at that end.
        /// </summary>
        protected bool _isIntersectWithCol_L = false;
        protected bool _isIntersectWithCol_R = false;
        /// <summary>
        /// _d is the plan distance between the node points, _h the scaled level difference and _l
        /// the sloped length. All three are set once in the constructor from the node points and
        /// are not updated when the corners move.
        /// </summary>
        double _d;
        double _h;
        double _l;

        /// <summary>
        /// This constructor leaves the point list with no entries; the eight slots are added only
        /// by the other constructor, which chains here first and then fills them.
        /// </summary>
        public DrawPlanSteelBraceType1()
        {
            _pointList = new Point2DList();
            _memb = new DrawPlanSteelBrace();
            _lcap = false;
            _rcap = false;
        }

        /// <summary>
        /// Builds the outline from the node points ptI and ptJ. The D corners are offset from the
        /// axis by sectV and the U corners by sectHL, and the last argument of GetVerticalPoint is
        /// true for the points at ptI and false for the points at ptJ. The slots are added in the
        /// order the property indexes expect.
        /// </summary>
        public DrawPlanSteelBraceType1(DrawPlanSteelBrace memb, Point2D ptI, Point2D ptJ) : this()
        {
            _memb = memb;

            double sectHL = 0;
            double sectV = 0;
            List<KeyValuePair<double, bool>> sectHs = null;
            // GetSectionValue fills sectHL and sectV through ref; these two offsets are the only
            // section values used to place the corners.
            _memb.GetSectionValue(ref sectHL, ref sectV, ref sectHs);

            // The extension slots start with NULL set, which Draw, the column joint and the
            // concrete joint all read as no extension.
            Point2D temp = new Point2D(0, 0);
            temp.NULL = true;
            _pointList.Add(temp);
            _pointList.Add(Geo2DOperations.GetVerticalPoint(ptI, ptJ, sectV, true));
            _pointList.Add(Geo2DOperations.GetVerticalPoint(ptJ, ptI, sectV, false));
            _pointList.Add(temp);

            _pointList.Add(temp);
            _pointList.Add(Geo2DOperations.GetVerticalPoint(ptJ, ptI, sectHL, false));
            _pointList.Add(Geo2DOperations.GetVerticalPoint(ptI, ptJ, sectHL, true));
            _pointList.Add(temp);

            // _lpt and _rpt are inherited fields holding the axis end points. Side tests,
            // fix-point placement, parallel tests and the symbol circle all measure from them
            // rather than from the corners.
            _lpt = ptI;
            _rpt = ptJ;

            _d = Geo2D.GetDistance(_lpt, _rpt);
            // _h is right node Z minus left node Z, scaled by GMU2D.M_mm. It is negative when the
            // right node is lower, which does not change _l because _l squares it.
            _h = (_memb.AbstractEntity.NodeRZ - _memb.AbstractEntity.NodeLZ) * GMU2D.M_mm;
            // _l is the true sloped length from plan distance _d and level difference _h (node Z
            // difference converted to mm). For example, _d 3000 and _h 4000 give _l 5000.
            // DrawInnerLeft and DrawInnerRight divide by _l, so coincident nodes at the same level
            // give _l 0.
            _l = Math.Sqrt(_d * _d + _h * _h);

            // 이벤트를 통한 계산시 사용, 보-휨접합 계산시
            _modifyLU = false;
            _modifyLD = false;
            _modifyRU = false;
            _modifyRD = false;
        }

        public bool LCap
        {
            get { return _lcap; }
            set { _lcap = value; }
        }

        public bool RCap
        {
            get { return _rcap; }
            set { _rcap = value; }
        }

        /// <summary>
        /// The extension slot setters raise no modify flag, unlike the setters of the four main
        /// corners, so writing an extension point never blocks a later cut.
        /// </summary>
        public Point2D LDM
        {
            get { return _pointList[0]; }
            set { _pointList[0] = value; }
        }

        /// <summary>
        /// The flag is raised before the value is stored, so even assigning an unchanged point
        /// marks the corner as set.
        /// </summary>
        public override Point2D LD
        {
            get { return _pointList[1]; }
            set {
                _modifyLD = true;
                _pointList[1] = value; 
            }
        }

        public override Point2D RD
        {
            get { return _pointList[2]; }
            set {
                _modifyRD = true;
                _pointList[2] = value; 
            }
        }

        public Point2D RDM
        {
            get { return _pointList[3]; }
            set { _pointList[3] = value; }
        }

        public Point2D RUM
        {
            get { return _pointList[4]; }
            set { _pointList[4] = value; }
        }

        public override Point2D RU
        {
            get { return _pointList[5]; }
            set
            {
                _modifyRU = true;
                _pointList[5] = value; 
            }
        }

        public override Point2D LU
        {
            get { return _pointList[6]; }
            set
            {
                _modifyLU = true;
                _pointList[6] = value; 
            }
        }

        public Point2D LUM
        {
            get { return _pointList[7]; }
            set { _pointList[7] = value; }
        }

        /// <summary>
        /// These getters are the only outside view of the modify flags; only the corner setters
        /// raise them and only InitializeMemberEnd lowers them.
        /// </summary>
        public bool ModifyLU
        {
            get { return _modifyLU; }
        }

        public bool ModifyLD
        {
            get { return _modifyLD; }
        }

        public bool ModifyRU
        {
            get { return _modifyRU; }
        }

        public bool ModifyRD
        {
            get { return _modifyRD; }
        }

        #region 헬퍼 메소드
        /// <summary>
        /// Returns a pair in which index 0 lies on the U edge and index 1 on the D edge. dist is
        /// measured along the axis from _lpt, so the result does not depend on how far the left
        /// corners were trimmed.
        /// </summary>
        private Point2D[] CalcBothPointsFromLeftFix(double dist)
        {
            Point2D[] resultPts = new Point2D[2];
            // Fix points are placed along the centre axis and projected onto each edge, so both
            // lines cut at the same section.
            Point2D ptOnMem = Geo2D.GetMovePointInLine(_lpt, _rpt, dist);
            // For example, with _lpt (0,0), _rpt (1000,0), dist 200, and edges at y 100 and y
            // -100, ptOnMem is (200,0) and the pair is (200,100) and (200,-100).
            resultPts[0] = Geo2D.GetProjectedPoint(LU, RU, ptOnMem);
            resultPts[1] = Geo2D.GetProjectedPoint(LD, RD, ptOnMem);
            return resultPts;
        }

        /// <summary>
        /// Unlike the fix variant, this measures from the current LU and LD. A later trim of those
        /// corners therefore moves the pin lines with it.
        /// </summary>
        private Point2D[] CalcBothPointsFromLeftPin(double dist)
        {
            Point2D[] resultPts = new Point2D[2];
            // Pin points are measured along each edge from its own corner, so skewed ends give
            // offsets that follow the skew.
            resultPts[0] = Geo2D.GetMovePointInLine(LU, RU, dist);
            // Index 0 is again on the U edge and index 1 on the D edge, matching the other
            // helpers, so callers can draw pts[0] to pts[1] as a cross line.
            resultPts[1] = Geo2D.GetMovePointInLine(LD, RD, dist);
            return resultPts;
        }

        /// <summary>
        /// Mirrors CalcBothPointsFromLeftFix from _rpt toward _lpt. A larger dist moves the pair
        /// toward the left end.
        /// </summary>
        private Point2D[] CalcBothPointsFromRightFix(double dist)
        {
            Point2D[] resultPts = new Point2D[2];
            Point2D ptOnMem = Geo2D.GetMovePointInLine(_rpt, _lpt, dist);
            resultPts[0] = Geo2D.GetProjectedPoint(RU, LU, ptOnMem);
            resultPts[1] = Geo2D.GetProjectedPoint(RD, LD, ptOnMem);
            return resultPts;
        }

        /// <summary>
        /// Mirrors CalcBothPointsFromLeftPin from the current RU and RD. DrawEndRight uses it for
        /// the right-end pin lines.
        /// </summary>
        private Point2D[] CalcBothPointsFromRightPin(double dist)
        {
            Point2D[] resultPts = new Point2D[2];
            resultPts[0] = Geo2D.GetMovePointInLine(RU, LU, dist);
            resultPts[1] = Geo2D.GetMovePointInLine(RD, LD, dist);
            return resultPts;
        }

        /// <summary>
        /// Each endpoint is mapped per axis by TransCoord, using index 0 of myP, scale and addVal
        /// for x and index 1 for y, before the line goes to the drawing tool.
        /// </summary>
        protected void DrawLineAsTranslatedCoord(VCadDrawTool DA, Point2D s, Point2D e, double[] myP, double[] scale, double[] addVal,  bool isDownward, short lineType, double lineTypeScale)
        {
            DA.DrawLine(TransCoord(s.x, myP[0], scale[0], addVal[0]), TransCoord(s.y, myP[1], scale[1], addVal[1]),
                        TransCoord(e.x, myP[0], scale[0], addVal[0]), TransCoord(e.y, myP[1], scale[1], addVal[1]), lineType, lineTypeScale);
        }

        /// <summary>
        /// The center is mapped the same way as a line endpoint. Draw and DrawEndRight use this for
        /// the brace symbol.
        /// </summary>
        protected void DrawCircleAsTranslatedCoord(VCadDrawTool DA, Point2D centerPt, double radius, double[] myP, double[] scale, double[] addVal,  bool isDownward, short lineType, double lineTypeScale)
        {
            // The radius is scaled by the x scale only.
            DA.DrawCircle(TransCoord(centerPt.x, myP[0], scale[0], addVal[0]), TransCoord(centerPt.y, myP[1], scale[1], addVal[1]),
                        radius * scale[0], lineType, lineTypeScale);
        }

        protected double TransCoord(double val, double myP, double scale, double addVal)
        {
            // Maps a model coordinate to drawing space: (val - myP) * scale + addVal. For example,
            // 1200 with myP 200, scale 0.01 and addVal 5 gives 15.
            return (val - myP) * scale + addVal;
        }

        /// <summary>
        /// The label is placed at LU for the left side and at RD otherwise, with the fixed text
        /// arguments shown below. It is rotated to follow the U edge.
        /// </summary>
        protected void DrawText(VCadDrawTool DA, string text, Boolean isLeft, double[] myP, double[] scale, double[] addVal)
        {
            // The direction vector runs from LU to RU, so trimming only the left corners can
            // change the text angle.
            Point2D vec = new Point2D(RU.x - LU.x, RU.y - LU.y);
            // The text angle follows the U edge direction, converted from radians to degrees.
            double textAngle = Geo2D.GetAngle(vec) * 180.0 / Math.PI;

            Point2D ptText;
            if (isLeft)
            {
                ptText = LU;
            }
            else
            {
                ptText = RD;
            }

            // Both text coordinates go through TransCoord, so the label lands in the same drawing
            // space as the outline lines.
            DA.DrawText(text, TransCoord(ptText.x, myP[0], scale[0], addVal[0]), TransCoord(ptText.y, myP[1], scale[1], addVal[1]), "", 50, textAngle, (short)32, 1.0);
        }

        #endregion

        /// <summary>
        /// Makes this brace the slave at curNodeKey: the two corners at that end are moved onto one
        /// edge of the other brace. Each corner is tried on its own and replaced only when an
        /// intersection was found and it passes the direction test.
        /// </summary>
        public void CalcInsideJointForSteel_Slave(Floor floor, int curNodeKey, DrawPlanSteelBraceType1 m2)
        {
            // intPt is shared by all the tries. isUC guards against placing a stale intersection
            // left over from an earlier call.
            Point2D intPt = new Point2D();
            bool isUC = false;
            //world코드에서도 확인, extension한 지점에서 원하는 지점과 일치하는지
            //판단 & 고려
            bool isMatch = true;

            // Any key that is not NodeIDL is handled as the right end; there is no separate test
            // against NodeIDR.
            if (curNodeKey == this._memb.AbstractEntity.NodeIDL)
            {
                // m2's U edge is used when this member's far end lies on m2's U side, and m2's D
                // edge otherwise. Both corners at this end are cut against that one edge.
                if (IsUpwardLocationIn(curNodeKey, m2))
                {
                    // Once this end has been set by another joint, only the other member's line
                    // may be extended. Extending both lines could pull the corner back past the
                    // earlier cut.
                    if (_modifyLU)
                    {
                        // LU is only replaced when isUC is true and isMatch holds. Otherwise the
                        // corner keeps its previous value.
                        isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LU, m2.RU, this.LU, this.RU, ref intPt);
                    }
                    else
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LU, m2.RU, this.LU, this.RU, ref intPt);
                    }

                    // Accept the intersection only when it lies in the same direction from RU as
                    // LU does. A point behind RU would flip the edge and turn the member inside
                    // out.
                    isMatch = GMU2D.IsZero((new Vector2D(RU, LU)).GetAngle() - (new Vector2D(RU, intPt)).GetAngle());
                    if (isMatch)
                    {
                        if (isUC)
                        {
                            this.LU = intPt;
                        }
                    }

                    // isUC is reassigned here, so the LU result above does not carry over to the
                    // LD test.
                    if (_modifyLD)
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LU, m2.RU, this.LD, this.RD, ref intPt);
                    }
                    else
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LU, m2.RU, this.LD, this.RD, ref intPt);
                    }
                    // Same direction test for the D edge, measured from RD. With LD (0,-100) and
                    // RD (1000,-100), an intersection at (-50,-100) has the same angle from RD as
                    // LD does and is taken; one at (1050,-100) points the other way and is
                    // rejected.
                    isMatch = GMU2D.IsZero((new Vector2D(RD, LD)).GetAngle() - (new Vector2D(RD, intPt)).GetAngle());
                    if (isMatch)
                    {
                        if (isUC)
                        {
                            this.LD = intPt;
                        }
                    }
                }
                else
                {
                    // The far end is not on m2's U side, including the case where the side test
                    // gives exactly zero, so both corners cut against m2's D edge.
                    if (_modifyLU)
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LD, m2.RD, this.LU, this.RU, ref intPt);
                    }
                    else
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LD, m2.RD, this.LU, this.RU, ref intPt);
                    }
                    // The test is the same as in the U branch; only the m2 edge passed to the
                    // intersection changes.
                    isMatch = GMU2D.IsZero((new Vector2D(RU, LU)).GetAngle() - (new Vector2D(RU, intPt)).GetAngle());
                    if (isMatch)
                    {
                        if (isUC)
                        {
                            this.LU = intPt;
                        }
                    }
                    if (_modifyLD)
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LD, m2.RD, this.LD, this.RD, ref intPt);
                    }
                    else
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LD, m2.RD, this.LD, this.RD, ref intPt);
                    }
                    isMatch = GMU2D.IsZero((new Vector2D(RD, LD)).GetAngle() - (new Vector2D(RD, intPt)).GetAngle());
                    if (isMatch)
                    {
                        if (isUC)
                        {
                            this.LD = intPt;
                        }
                    }
                }
            }
            else
            {
                // Right-end mirror of the branch above. The modify flags checked are _modifyRU and
                // _modifyRD, and the direction tests are measured from the left corners.
                if (IsUpwardLocationIn(curNodeKey, m2))
                {
                    if (_modifyRU)
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LU, m2.RU, this.LU, this.RU, ref intPt);
                    }
                    else
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LU, m2.RU, this.LU, this.RU, ref intPt);
                    }

                    // The intersection must lie in the direction from LU toward RU. With LU
                    // (0,100) and RU (1000,100), a point at (1040,100) is taken, while one at
                    // (-20,100) is rejected.
                    isMatch = GMU2D.IsZero((new Vector2D(LU, RU)).GetAngle() - (new Vector2D(LU, intPt)).GetAngle());
                    if (isMatch)
                    {
                        if (isUC)
                        {
                            RU = intPt;
                        }
                    }
               
                    if (_modifyRD)
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LU, m2.RU, this.LD, this.RD, ref intPt);
                    }
                    else
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LU, m2.RU, this.LD, this.RD, ref intPt);
                    }
                    // Same rule for the D edge, measured from LD so that RD can only move along
                    // the LD to RD direction.
                    isMatch = GMU2D.IsZero((new Vector2D(LD, RD)).GetAngle() - (new Vector2D(LD, intPt)).GetAngle());
                    if (isMatch)
                    {
                        if (isUC)
                        {
                            this.RD = intPt;
                        }
                    }
                }
                else
                {
                    // Far end on m2's D side, so both right corners cut against m2's D edge.
                    if (_modifyRU)
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LD, m2.RD, this.LU, this.RU, ref intPt);
                    }
                    else
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LD, m2.RD, this.LU, this.RU, ref intPt);
                    }
                    isMatch = GMU2D.IsZero((new Vector2D(LU, RU)).GetAngle() - (new Vector2D(LU, intPt)).GetAngle());
                    if (isMatch)
                    {
                        if (isUC)
                        {
                            this.RU = intPt;
                        }
                    }
                    if (_modifyRD)
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LD, m2.RD, this.LD, this.RD, ref intPt);
                    }
                    else
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LD, m2.RD, this.LD, this.RD, ref intPt);
                    }
                    isMatch = GMU2D.IsZero((new Vector2D(LD, RD)).GetAngle() - (new Vector2D(LD, intPt)).GetAngle());
                    if (isMatch)
                    {
                        if (isUC)
                        {
                            this.RD = intPt;
                        }
                    }
                }
            }
        }
 
        /// <summary>
        /// Slave trim against a type-2 brace, which offers only its axis line LPt to RPt. Both
        /// corners at this end are cut to that line without a side test or a direction test, so any
        /// intersection found replaces the corner.
        /// </summary>
        public void CalcInsideJointForSteel_Slave(Floor floor, int curNodeKey, DrawPlanSteelBraceType2 m2)
        {
            Point2D intPt = new Point2D();
            bool isUC = false;
            // As in the other slave routines, any key other than NodeIDL is handled as the right
            // end.
            if (curNodeKey == this._memb.AbstractEntity.NodeIDL)
            {
                if (_modifyLU)
                {
                    isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LPt, m2.RPt, this.LU, this.RU, ref intPt);
                }
                else
                {
                    isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LPt, m2.RPt, this.LU, this.RU, ref intPt);
                }
                // No direction test is made here, so an intersection on the far side of the corner
                // is still taken.
                if (isUC)
                {
                    this.LU = intPt;
                }

                if (_modifyLD)
                {
                    isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LPt, m2.RPt, this.LD, this.RD, ref intPt);
                }
                else
                {
                    isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LPt, m2.RPt, this.LD, this.RD, ref intPt);
                }
                if (isUC)
                {
                    this.LD = intPt;
                }

            }
            else
            {
                if (_modifyRU)
                {
                    isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LPt, m2.RPt, this.LU, this.RU, ref intPt);
                }
                else
                {
                    isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LPt, m2.RPt, this.LU, this.RU, ref intPt);
                }
                if (isUC)
                {
                    this.RU = intPt;
                }

                if (_modifyRD)
                {
                    isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LPt, m2.RPt, this.LD, this.RD, ref intPt);
                }
                else
                {
                    isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LPt, m2.RPt, this.LD, this.RD, ref intPt);
                }
                if (isUC)
                {
                    this.RD = intPt;
                }
            }
        }

        /// <summary>
        /// Slave trim against a type-1 beam. It uses the same side choice and direction tests as
        /// the brace version, and then squares a Pin1 or Pin2 end.
        /// </summary>
        public void CalcInsideJointForSteel_Slave(Floor floor, int curNodeKey, DrawPlanSteelBeamType1 m2)
        {
            Point2D intPt = new Point2D();
            bool isUC = false;
            bool isMatch = true;

            // Only the end at curNodeKey is trimmed and squared; the other end is left unchanged.
            if (curNodeKey == this._memb.AbstractEntity.NodeIDL)
            {
                // The side test uses the beam's node points, so it decides between the beam's U
                // edge and D edge in the same way as for a brace.
                if (IsUpwardLocationIn(curNodeKey, m2))
                {
                    if (_modifyLU)
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LU, m2.RU, this.LU, this.RU, ref intPt);
                    }
                    else
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LU, m2.RU, this.LU, this.RU, ref intPt);
                    }
                    // Rejects an intersection that would move LU to the other side of RU.
                    isMatch = GMU2D.IsZero((new Vector2D(RU, LU)).GetAngle() - (new Vector2D(RU, intPt)).GetAngle());
                    if (isMatch)
                    {
                        if (isUC)
                        {
                            this.LU = intPt;
                        }
                    }

                    if (_modifyLD)
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LU, m2.RU, this.LD, this.RD, ref intPt);
                    }
                    else
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LU, m2.RU, this.LD, this.RD, ref intPt);
                    }
                    isMatch = GMU2D.IsZero((new Vector2D(RD, LD)).GetAngle() - (new Vector2D(RD, intPt)).GetAngle());
                    if (isMatch)
                    {
                        if (isUC)
                        {
                            this.LD = intPt;
                        }
                    }
                }
                else
                {
                    if (_modifyLU)
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LD, m2.RD, this.LU, this.RU, ref intPt);
                    }
                    else
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LD, m2.RD, this.LU, this.RU, ref intPt);
                    }
                    isMatch = GMU2D.IsZero((new Vector2D(RU, LU)).GetAngle() - (new Vector2D(RU, intPt)).GetAngle());
                    if (isMatch)
                    {
                        if (isUC)
                        {
                            this.LU = intPt;
                        }
                    }

                    if (_modifyLD)
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LD, m2.RD, this.LD, this.RD, ref intPt);
                    }
                    else
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LD, m2.RD, this.LD, this.RD, ref intPt);
                    }
                    isMatch = GMU2D.IsZero((new Vector2D(RD, LD)).GetAngle() - (new Vector2D(RD, intPt)).GetAngle());
                    if (isMatch)
                    {
                        if (isUC)
                        {
                            this.LD = intPt;
                        }
                    }
                }

                // For FIX_FIX or FIX_PIN at the left end, square the end off. The corner lying
                // nearer the member mid-width is projected across onto the opposite edge, so both
                // edges stop at the same section.
                if (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1 || _memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2)
                {
                    // With edges at y 100 and y -100, and RU (1000,100), RD (1000,-100), midPt is
                    // (1000,0). If LU is (50,100) and LD is (0,-100), LU is nearer midPt, so LD
                    // becomes (50,-100) and the end is squared at the inner corner.
                    Point2D midPt = Geo2D.GetProjectedPoint(LD, RD, RU);
                    midPt = (midPt + RU) / 2.0;
                    if (Geo2D.GetDistance(LU, midPt) < Geo2D.GetDistance(LD, midPt))
                        LD = Geo2D.GetProjectedPoint(LD, RD, LU);
                    else
                        LU = Geo2D.GetProjectedPoint(LU, RU, LD);
                }
            }
            else
            {
                // Right-end mirror. The corners are cut against the beam edge on the far end's
                // side, then a Pin1 or Pin2 right end is squared.
                if (IsUpwardLocationIn(curNodeKey, m2))
                {
                    if (_modifyRU)
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LU, m2.RU, this.LU, this.RU, ref intPt);
                    }
                    else
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LU, m2.RU, this.LU, this.RU, ref intPt);
                    }
                    // The intersection has to lie in the LU to RU direction, the same rule as in
                    // the brace overload.
                    isMatch = GMU2D.IsZero((new Vector2D(LU, RU)).GetAngle() - (new Vector2D(LU, intPt)).GetAngle());
                    if (isMatch)
                    {
                        if (isUC)
                        {
                            this.RU = intPt;
                        }
                    }

                    if (_modifyRD)
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LU, m2.RU, this.LD, this.RD, ref intPt);
                    }
                    else
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LU, m2.RU, this.LD, this.RD, ref intPt);
                    }
                    isMatch = GMU2D.IsZero((new Vector2D(LD, RD)).GetAngle() - (new Vector2D(LD, intPt)).GetAngle());
                    if (isMatch)
                    {
                        if (isUC)
                        {
                            this.RD = intPt;
                        }
                    }
                }
                else
                {
                    if (_modifyRU)
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LD, m2.RD, this.LU, this.RU, ref intPt);
                    }
                    else
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LD, m2.RD, this.LU, this.RU, ref intPt);
                    }
                    isMatch = GMU2D.IsZero((new Vector2D(LU, RU)).GetAngle() - (new Vector2D(LU, intPt)).GetAngle());
                    if (isMatch)
                    {
                        if (isUC)
                        {
                            this.RU = intPt;
                        }
                    }

                    if (_modifyRD)
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LD, m2.RD, this.LD, this.RD, ref intPt);
                    }
                    else
                    {
                        isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LD, m2.RD, this.LD, this.RD, ref intPt);
                    }
                    isMatch = GMU2D.IsZero((new Vector2D(LD, RD)).GetAngle() - (new Vector2D(LD, intPt)).GetAngle());
                    if (isMatch)
                    {
                        if (isUC)
                        {
                            this.RD = intPt;
                        }
                    }
                }

                // Right-end counterpart of the squaring step. It measures against the left corners
                // so that the corner farther into the member wins.
                if (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1 || _memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2)
                {
                    // Here midPt sits at mid-width near the left end, so the right corner nearer
                    // it, the one farther into the member, sets the square end line.
                    Point2D midPt = Geo2D.GetProjectedPoint(RD, LD, LU);
                    midPt = (midPt + LU) / 2.0;
                    if (Geo2D.GetDistance(RU, midPt) < Geo2D.GetDistance(RD, midPt))
                        RD = Geo2D.GetProjectedPoint(RD, LD, RU);
                    else
                        RU = Geo2D.GetProjectedPoint(RU, LU, RD);
                }
            }
        }

        /// <summary>
        /// Slave trim against a type-2 beam, which offers only its axis line. Both corners at the
        /// end are cut to it without direction tests, and the squaring step follows.
        /// </summary>
        public void CalcInsideJointForSteel_Slave(Floor floor, int curNodeKey, DrawPlanSteelBeamType2 m2)
        {
            Point2D intPt = new Point2D();
            bool isUC = false;
            // The left end is taken only when the key equals NodeIDL; any other key is trimmed as
            // the right end.
            if (curNodeKey == this._memb.AbstractEntity.NodeIDL)
            {
                if (_modifyLU)
                {
                    isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LPt, m2.RPt, this.LU, this.RU, ref intPt);
                }
                else
                {
                    isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LPt, m2.RPt, this.LU, this.RU, ref intPt);
                }
                if (isUC)
                {
                    this.LU = intPt;
                }

                if (_modifyLD)
                {
                    isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LPt, m2.RPt, this.LD, this.RD, ref intPt);
                }
                else
                {
                    isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LPt, m2.RPt, this.LD, this.RD, ref intPt);
                }
                if (isUC)
                {
                    this.LD = intPt;
                }
            }
            else
            {
                if (_modifyRU)
                {
                    isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LPt, m2.RPt, this.LU, this.RU, ref intPt);
                }
                else
                {
                    isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LPt, m2.RPt, this.LU, this.RU, ref intPt);
                }
                if (isUC)
                {
                    this.RU = intPt;
                }

                if (_modifyRD)
                {
                    isUC = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LPt, m2.RPt, this.LD, this.RD, ref intPt);
                }
                else
                {
                    isUC = Geo2D.GetIntersectPointByExtendedBothLine(m2.LPt, m2.RPt, this.LD, this.RD, ref intPt);
                }
                if (isUC)
                {
                    this.RD = intPt;
                }
            }

            // The end at the processed node is squared off by its own end type, as against a type-1 beam.
            if (curNodeKey == this._memb.AbstractEntity.NodeIDL && (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1 || _memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2))
            {
                // Same squaring as in the type-1 beam overload: midPt is taken from the right
                // corners, and the left corner nearer it is projected onto the other left edge.
                Point2D midPt = Geo2D.GetProjectedPoint(LD, RD, RU);
                midPt = (midPt + RU) / 2.0;
                if (Geo2D.GetDistance(LU, midPt) < Geo2D.GetDistance(LD, midPt))
                    LD = Geo2D.GetProjectedPoint(LD, RD, LU);
                else
                    LU = Geo2D.GetProjectedPoint(LU, RU, LD);
            }
            else if (curNodeKey != this._memb.AbstractEntity.NodeIDL && (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1 || _memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2))
            {
                // Right-end squaring uses the left corners for midPt, so the right corner deeper
                // into the member wins.
                Point2D midPt = Geo2D.GetProjectedPoint(RD, LD, LU);
                midPt = (midPt + LU) / 2.0;
                if (Geo2D.GetDistance(RU, midPt) < Geo2D.GetDistance(RD, midPt))
                    RD = Geo2D.GetProjectedPoint(RD, LD, RU);
                else
                    RU = Geo2D.GetProjectedPoint(RU, LU, RD);
            }
        }

        /// <summary>
        /// Decides which of the beam's edges cuts this member. The point tested is this member's
        /// end away from curNodeKey, because the end at the node lies on the beam axis and gives no
        /// clear side.
        /// </summary>
        private bool IsUpwardLocationIn(int curNodeKey, DrawPlanSteelBeamType1 m2)
        {
            bool isIn = false;

            // temp is the opposite node point. A key that is not NodeIDL picks _lpt, as in the
            // slave routines.
            Point2D temp;
            if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                temp = _rpt;
            else
                temp = _lpt;

            // A positive signed length means the far end of this member lies on the U side of m2's
            // axis. That decides whether this member is cut against m2's U edge or D edge.
            isIn = Geo2D.GetLength(m2.LeftNodePoint, m2.RightNodePoint, temp) > 0;

            return isIn;
        }

        /// <summary>
        /// Same side test as above, taken against another brace's node axis.
        /// </summary>
        private bool IsUpwardLocationIn(int curNodeKey, DrawPlanSteelBraceType1 m2)
        {
            // A signed length of exactly zero counts as not upward, so in that case the D edge of
            // m2 is used.
            bool isIn = false;

            Point2D temp;
            if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                temp = _rpt;
            else
                temp = _lpt;

            isIn = Geo2D.GetLength(m2._lpt, m2._rpt, temp) > 0;

            return isIn;
        }

        #region 접합부 계산 구현

        /// <summary>
        /// Applies only when the node has beam elements recorded in floor.NodeBemEles. A node
        /// without an entry returns at once and changes nothing.
        /// </summary>
        public void CalcInsideJointForSteel_Master(Floor floor, int curNodeKey, DrawPlanSteelBraceType1 m2)
        {
            // Nodes that have no element list are skipped, so a master joint at such a node leaves
            // both geometry and end types unchanged.
            if (!floor.NodeBemEles.Contains(curNodeKey))
                return;

            // IsParallel checks every element at the node except those whose span key is this
            // member's key.
            DBMS.AppDB.DataClass.Types.T_Key_List curNodeBeamEleKeys = floor.NodeBemEles[curNodeKey];

            // When any other element at the node is parallel to this member, the master extension
            // and the end type upgrade are both skipped.
            if (false == IsParallel(curNodeBeamEleKeys))
            {
                // thisMemb names the other brace, whose corners are read here after any slave trim
                // it has already had.
                DrawPlanSteelBraceType1 thisMemb = m2;

                // disturbJointPt is the other brace's node point away from the joint. It is the
                // third point of the angle that the cap step measures.
                Point2D disturbJointPt;
                if (curNodeKey == thisMemb._memb.AbstractEntity.NodeIDL)
                    disturbJointPt = thisMemb._rpt;
                else
                    disturbJointPt = thisMemb._lpt;

                Point2D disturbPt1, disturbPt2;
                // The two reference points lie on the other brace's U and D edges, 1000 in from
                // its joint end. CalcNewLeftPoints and CalcNewRightPoints compare their distances
                // to pick the cutting edge.
                GetMovedPoints(curNodeKey, thisMemb, out disturbPt1, out disturbPt2);

                // A key matching neither NodeIDL nor NodeIDR changes nothing.
                if (curNodeKey == this._memb.AbstractEntity.NodeIDL)
                {
                    // The end is cut against the edge of m2 that lies on this member's side.
                    // crossPt2 is the intersection with the other edge, which the L_Master cap may
                    // still use.
                    Point2D crossPt2 = CalcNewLeftPoints(thisMemb, ref disturbPt1, ref disturbPt2);
                    // The cap step changes corners only for an L_Master left end; for other shapes
                    // only the trim above applies.
                    CalcLeftEndCapByAngle(ref disturbJointPt, ref crossPt2);

                    // A master end that takes part in a non-parallel joint is drawn as fixed. PIN
                    // becomes FIX and FIX_PIN becomes FIX_FIX, and other types stay as they are.
                    // This changes the member data itself, not only the drawing.
                    if (this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix2)
                        this._memb.ConnectTypeEndL = SteelConnectTypeEnum.Fix1;
                    else if (this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2)
                        this._memb.ConnectTypeEndL = SteelConnectTypeEnum.Pin1;
                }
                else if (curNodeKey == this._memb.AbstractEntity.NodeIDR)
                {
                    // Right-end mirror: the right corners are trimmed, then the cap is applied to
                    // an L_Master right end.
                    Point2D crossPt2 = CalcNewRightPoints(thisMemb, ref disturbPt1, ref disturbPt2);
                    CalcRightEndCapByAngle(ref disturbJointPt, ref crossPt2);

                    // The same end-type upgrade as on the left, written into ConnectTypeEndR.
                    if (this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix2)
                        this._memb.ConnectTypeEndR = SteelConnectTypeEnum.Fix1;
                    else if (this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2)
                        this._memb.ConnectTypeEndR = SteelConnectTypeEnum.Pin1;
                }
            }
        }

        /// <summary>
        /// Master role against a type-2 brace. No corner moves here; only the end type at the node
        /// is upgraded, and only when no element at the node is parallel to this member.
        /// </summary>
        public void CalcInsideJointForSteel_Master(Floor floor, int curNodeKey, DrawPlanSteelBraceType2 m2)
        {
            if (!floor.NodeBemEles.Contains(curNodeKey))
                return;

            DBMS.AppDB.DataClass.Types.T_Key_List curNodeBeamEleKeys = floor.NodeBemEles[curNodeKey];

            // The parallel test over the node's element list is the same as in the type-1
            // overload.
            if (false == IsParallel(curNodeBeamEleKeys))
            {
                if (curNodeKey == this._memb.AbstractEntity.NodeIDL)
                {
                    if (this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix2)
                        this._memb.ConnectTypeEndL = SteelConnectTypeEnum.Fix1;
                    else if (this._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2)
                        this._memb.ConnectTypeEndL = SteelConnectTypeEnum.Pin1;
                }
                else if (curNodeKey == this._memb.AbstractEntity.NodeIDR)
                {
                    if (this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix2)
                        this._memb.ConnectTypeEndR = SteelConnectTypeEnum.Fix1;
                    else if (this._memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2)
                        this._memb.ConnectTypeEndR = SteelConnectTypeEnum.Pin1;
                }
            }
        }

        /// <summary>
        /// Chooses roles for two type-1 braces whose ends look alike. If this end's shape is
        /// master-like, m2 is trimmed as slave first and this member then extends as master, so the
        /// master step sees m2's trimmed corners. Otherwise the roles swap when m2's shape is
        /// master-like. When neither is, no trim is made.
        /// </summary>
        public void CalcInsideJointForSteel_Equal(Floor floor, int curNodeKey, DrawPlanSteelBraceType1 m2)
        {
            // A shape of 0 is accepted alongside the named master shapes, so an end without a set
            // shape is treated as a master end.
            MembConnectShape connectShape = MembConnectShape.I_Master;
            // The shape is read for whichever end of this member sits at the node.
            if (_memb.AbstractEntity.NodeIDL == curNodeKey)
            {
                connectShape = _memb.ConnectShapeL;
            }
            else
            {
                connectShape = _memb.ConnectShapeR;
            }

            // T_Master and I_Slave are not in this list, so such ends go to the else branch and
            // defer to m2's shape.
            if (connectShape == MembConnectShape.I_Master ||
                connectShape == MembConnectShape.L_Master ||
                connectShape == 0 ||
                connectShape == MembConnectShape.X_Master ||
                connectShape == MembConnectShape.T_MasterParrel)
            {
                //this(m2의 연장선을 따라 계산)
                m2.CalcInsideJointForSteel_Slave(floor, curNodeKey, this);

                //master(자기점 연장으로 표현)
                CalcInsideJointForSteel_Master(floor, curNodeKey, m2);
            }
            else
            {
                //m2(this의 연장선을 따라 계산)
                if (m2._memb.AbstractEntity.NodeIDL == curNodeKey)
                {
                    connectShape = m2._memb.ConnectShapeL;
                }
                else
                {
                    connectShape = m2._memb.ConnectShapeR;
                }


                // If m2's end is not master-like either, neither member is trimmed here, but the
                // cap below can still be set.
                if (connectShape == MembConnectShape.I_Master ||
                    connectShape == MembConnectShape.L_Master ||
                    connectShape == 0 ||
                    connectShape == MembConnectShape.X_Master ||
                    connectShape == MembConnectShape.T_MasterParrel)
                {
                    CalcInsideJointForSteel_Slave(floor, curNodeKey, m2);
                    m2.CalcInsideJointForSteel_Master(floor, curNodeKey, this);
                }
            }

            // For non-parallel braces a cap line is forced at this end, so the end line is drawn
            // even when ConnectShape alone would not draw it.
            if (false == IsParallel(m2))
            {
                // LCap and RCap are only ever set to true, so a cap set by an earlier joint stays
                // set.
                if (curNodeKey == _memb.AbstractEntity.NodeIDL)
                    LCap = true;
                else if (curNodeKey == _memb.AbstractEntity.NodeIDR)
                    RCap = true;
            }
        }

        /// <summary>
        /// Chooses roles against a type-2 brace. Only slave trims are made, with no master step,
        /// and the choice is by girder kind and then by section depth.
        /// </summary>
        public void CalcInsideJointForSteel_Equal(Floor floor, int curNodeKey, DrawPlanSteelBraceType2 m2)
        {
            EntityKindEnum thisKind = _memb.AbstractEntity.Kind;
            EntityKindEnum m2Kind = m2.Member.AbstractEntity.Kind;

            // The parallel test compares this axis with m2's axis line.
            bool isParallel = IsParallel(m2);
            // Each depth is the maximum height of the bar section read from the database.
            double sectHL = GetSectionDepth(_memb.AbstractEntity.SecID);
            double m2SectHL = GetSectionDepth(m2.Member.AbstractEntity.SecID);
            // The member that yields is decided by rank. A girder beats a non-girder. Between
            // equals the deeper section is master, and on a tie this member becomes the slave.
            if (!isParallel)
            {
                // For example, two non-girders with depths 300 and 250: this member is deeper, so
                // m2 is trimmed against it. With equal depths this member is trimmed against m2.
                if (IsGirder(thisKind) && (!IsGirder(m2Kind)))
                    m2.CalcInsideJointForSteel_Slave(floor, curNodeKey, this);
                else if ((!IsGirder(thisKind)) && IsGirder(m2Kind))
                    CalcInsideJointForSteel_Slave(floor, curNodeKey, m2);
                else if (sectHL > m2SectHL)
                    m2.CalcInsideJointForSteel_Slave(floor, curNodeKey, this);
                else
                    CalcInsideJointForSteel_Slave(floor, curNodeKey, m2);
            }
            else
            {
                // For parallel members nothing is trimmed and only an end cap is flagged.
                if (curNodeKey == this._memb.AbstractEntity.NodeIDL)
                    LCap = true;
                else
                    RCap = true;
            }
        }

        /// <summary>
        /// Moves at most one left corner, onto the edge of maxB that faces this member, and returns
        /// the other intersection as crossPt2 for the cap step. pt1 and pt2 come from
        /// GetMovedPoints.
        /// </summary>
        private Point2D CalcNewLeftPoints(DrawPlanSteelBraceType1 maxB, ref Point2D pt1, ref Point2D pt2)
        {
            // crossPt2 starts as a new point and is assigned in every branch below.
            Point2D crossPt2 = new Point2D();
            Point2D intPt1 = new Point2D();
            Point2D intPt2 = new Point2D();

            // The point of maxB that lies farther from this member's RU decides whether this
            // member is cut by maxB's U edge or its D edge.
            if (Geo2D.GetDistance(pt1, RU) > Geo2D.GetDistance(pt2, RU))
            {
                // Both of this member's edges are intersected with maxB's U edge. The results of
                // these calls are not checked.
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LU, maxB.RU, LU, RU, ref intPt1);
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LU, maxB.RU, LD, RD, ref intPt2);

                // The intersection nearer pt1 marks the corner of this member that sits closer to
                // maxB's U edge. Only that corner may move, and the other intersection is handed
                // back.
                if (Geo2D.GetDistance(pt1, intPt1) < Geo2D.GetDistance(pt1, intPt2))
                {
                    // An edge already moved by another joint is only moved again when the new
                    // intersection lies farther from the far end. A cut never shortens an edge
                    // that an earlier joint set.
                    if ((Geo2D.GetDistance(this._rpt, LU) < Geo2D.GetDistance(this._rpt, intPt1) || !_modifyLU))
                    {
                        LU = intPt1;
                    }
                    crossPt2 = intPt2;
                }
                else
                {
                    if ((Geo2D.GetDistance(this._rpt, LD) < Geo2D.GetDistance(this._rpt, intPt2) || !_modifyLD))
                    {
                        LD = intPt2;
                    }
                    crossPt2 = intPt1;
                }
            }
            else
            {
                // The D-edge branch works like the U-edge branch but compares distances from pt2.
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LD, maxB.RD, LU, RU, ref intPt1);
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LD, maxB.RD, LD, RD, ref intPt2);

                // For example, if intPt1 is 40 from pt2 and intPt2 is 160 from pt2, LU is the
                // candidate, and intPt2 is returned as crossPt2.
                if (Geo2D.GetDistance(pt2, intPt1) < Geo2D.GetDistance(pt2, intPt2))
                {
                    if ((Geo2D.GetDistance(this._rpt, LU) < Geo2D.GetDistance(this._rpt, intPt1) || !_modifyLU))
                    {
                        LU = intPt1;
                    }
                    crossPt2 = intPt2;
                }
                else
                {
                    if ((Geo2D.GetDistance(this._rpt, LD) < Geo2D.GetDistance(this._rpt, intPt2) || !_modifyLD))
                    {
                        LD = intPt2;
                    }
                    crossPt2 = intPt1;
                }
            }
            return crossPt2;
        }

        /// <summary>
        /// Right-end mirror of CalcNewLeftPoints. The edge choice is measured from LU, and the
        /// only-lengthen rule is measured from _lpt.
        /// </summary>
        private Point2D CalcNewRightPoints(DrawPlanSteelBraceType1 maxB, ref Point2D pt1, ref Point2D pt2)
        {
            Point2D crossPt2 = new Point2D();
            Point2D intPt1 = new Point2D();
            Point2D intPt2 = new Point2D();

            // The reference point farther from LU decides between maxB's U and D edges.
            if (Geo2D.GetDistance(pt1, LU) > Geo2D.GetDistance(pt2, LU))
            {
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LU, maxB.RU, LU, RU, ref intPt1);
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LU, maxB.RU, LD, RD, ref intPt2);

                if (Geo2D.GetDistance(pt1, intPt1) < Geo2D.GetDistance(pt1, intPt2))
                {
                    // RU is replaced when it was never set or when the new point is farther from
                    // _lpt, so an earlier cut is never undone by a shorter one.
                    if ((Geo2D.GetDistance(this._lpt, RU) < Geo2D.GetDistance(this._lpt, intPt1) || !_modifyRU))
                    {
                        RU = intPt1;
                    }
                    crossPt2 = intPt2;
                }
                else
                {
                    if ((Geo2D.GetDistance(this._lpt, RD) < Geo2D.GetDistance(this._lpt, intPt2) || !_modifyRD))
                    {
                        RD = intPt2;
                    }
                    crossPt2 = intPt1;
                }
            }
            else
            {
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LD, maxB.RD, LU, RU, ref intPt1);
                Geo2D.GetIntersectPointByExtendedBothLine(maxB.LD, maxB.RD, LD, RD, ref intPt2);

                if (Geo2D.GetDistance(pt2, intPt1) < Geo2D.GetDistance(pt2, intPt2))
                {
                    if ((Geo2D.GetDistance(this._lpt, RU) < Geo2D.GetDistance(this._lpt, intPt1) || !_modifyRU))
                    {
                        RU = intPt1;
                    }
                    crossPt2 = intPt2;
                }
                else
                {
                    if ((Geo2D.GetDistance(this._lpt, RD) < Geo2D.GetDistance(this._lpt, intPt2) || !_modifyRD))
                    {
                        RD = intPt2;
                    }
                    crossPt2 = intPt1;
                }
            }
            return crossPt2;
        }

        private void CalcLeftEndCapByAngle(ref Point2D m2Pt2, ref Point2D crossPt2)
        {
            // The cap applies only to an L_Master left end. At an angle up to 90 degrees between
            // the axis and the other member, the end is squared. At a wider angle, the corner on
            // the line through crossPt2 is moved there.
            if (this._memb.ConnectShapeL == MembConnectShape.L_Master)
            {
                // When the angle is exactly PI/2 the squaring branch is taken.
                double angle = Geo2DOperations.GetAngleBy3Points(_lpt, _rpt, m2Pt2);
                if (angle <= Math.PI / 2)
                {
                    // The corner farther from _rpt is kept, and the other corner is projected
                    // across to match it, which lengthens the shorter edge. For example, with _rpt
                    // (1000,0), LU (-50,100) and LD (0,-100), LU is farther, so LD becomes
                    // (-50,-100).
                    if (Geo2D.GetDistance(_rpt, LU) > Geo2D.GetDistance(_rpt, LD))
                    {
                        LD = Geo2D.GetProjectedPoint(LD, RD, LU);
                    }
                    else
                    {
                        LU = Geo2D.GetProjectedPoint(LU, RU, LD);
                    }
                }
                else
                {
                    // If crossPt2 lies on the line through LU and RU it becomes LU; otherwise it
                    // is taken as the D-edge point and becomes LD.
                    if (Geo2D.IsPointOfExtendedLine2D(LU, RU, crossPt2))
                    {
                        LU = crossPt2;
                    }
                    else
                    {
                        LD = crossPt2;
                    }
                }
            }
        }

        private void CalcRightEndCapByAngle(ref Point2D m2Pt2, ref Point2D crossPt2)
        {
            if (this._memb.ConnectShapeR == MembConnectShape.L_Master)
            {
                // Right-end counterpart that measures the angle at _rpt.
                double angle = Geo2DOperations.GetAngleBy3Points(_rpt, _lpt, m2Pt2);
                // As on the left, exactly PI/2 counts as the squaring case.
                if (angle <= Math.PI / 2)
                {
                    // The right corner farther from _lpt is kept, and the other is projected onto
                    // its own edge line.
                    if (Geo2D.GetDistance(_lpt, RU) > Geo2D.GetDistance(_lpt, RD))
                    {
                        RD = Geo2D.GetProjectedPoint(LD, RD, RU);
                    }
                    else
                    {
                        RU = Geo2D.GetProjectedPoint(LU, RU, RD);
                    }
                }
                else
                {
                    // The same line test as on the left decides which right corner crossPt2
                    // replaces.
                    if (Geo2D.IsPointOfExtendedLine2D(LU, RU, crossPt2))
                    {
                        RU = crossPt2;
                    }
                    else
                    {
                        RD = crossPt2;
                    }
                }
            }
        }

        /// <summary>
        /// Static helper that reads only maxB. The end of maxB at the joint is found by comparing
        /// its NodeIDL with the key, and anything else counts as its right end.
        /// </summary>
        private static void GetMovedPoints(int curNodeKey, DrawPlanSteelBraceType1 maxB, out Point2D pt1, out Point2D pt2)
        {
            if (maxB._memb.AbstractEntity.NodeIDL == curNodeKey)
            {
                // Reference points 1000 plan units in from the joint end along both edges of maxB,
                // used only to tell which of its edges is nearer this member.
                pt1 = Geo2D.GetMovePointInLine(maxB.LU, maxB.RU, 1000);
                // pt1 and pt2 are measured from the same joint end, so their distances to this
                // member's far corner show which edge of maxB is nearer.
                pt2 = Geo2D.GetMovePointInLine(maxB.LD, maxB.RD, 1000);
            }
            else
            {
                // From the right end the points are moved from RU toward LU and from RD toward LD.
                pt1 = Geo2D.GetMovePointInLine(maxB.RU, maxB.LU, 1000);
                pt2 = Geo2D.GetMovePointInLine(maxB.RD, maxB.LD, 1000);
            }
        }

        private bool IsGirder(EntityKindEnum kind)
        {
            return EntityKindFinder.IsGirder(kind);
        }

        /// <summary>
        /// The depth is only used to rank two members in CalcInsideJointForSteel_Equal, never in
        /// geometry.
        /// </summary>
        private double GetSectionDepth(int sectKey)
        {
            BarSection sect = new BarSection();
            DBManager.Instance.GetBarSection(sectKey, ref sect);
            return sect.GetMaxHeight();
        }

        /// <summary>
        /// Loads both nodes from the database and tests their plan line against this member's axis.
        /// Only X and Y are used, so elements that differ only in level compare by plan direction.
        /// </summary>
        private bool IsParallel(int nodeK1, int nodeK2)
        {
            Node nodeK1Node = null;
            Node nodeK2Node = null;
            DBManager.Instance.GetNode(nodeK1, ref nodeK1Node);
            DBManager.Instance.GetNode(nodeK2, ref nodeK2Node);

            Point2D parPt1, parPt2;
            // The two node positions form the other element's plan line for the intersection test.
            parPt1 = new Point2D(nodeK1Node.X, nodeK1Node.Y);
            parPt2 = new Point2D(nodeK2Node.X, nodeK2Node.Y);
            Point2D interPt = new Point2D();

            // Treated as parallel when the extended axes have no intersection.
            return (!Geo2D.GetIntersectPointByExtendedBothLine(this._lpt, this._rpt, parPt1, parPt2, ref interPt));
        }

        private bool IsParallel(DrawPlanSteelBraceType1 m2)
        {
            Point2D inter = new Point2D();
            return (!Geo2D.GetIntersectPointByExtendedBothLine(this._lpt, this._rpt, m2._lpt, m2._rpt, ref inter));
        }

        private bool IsParallel(DrawPlanSteelBraceType2 m2)
        {
            Point2D inter = new Point2D();
            return (!Geo2D.GetIntersectPointByExtendedBothLine(this._lpt, this._rpt, m2.LPt, m2.RPt, ref inter));
        }


        /// <summary>
        /// Returns true when any element other than this member's own is parallel. An empty list
        /// gives false.
        /// </summary>
        private bool IsParallel(T_Key_List eleKeys)
        {
            bool isParallel = false;
            foreach (int key in eleKeys)
            {
                BemEle ele = new BemEle();
                DBManager.Instance.GetBemEle(key, ref ele);
                // The element belonging to this member itself is skipped, so the member never
                // counts as parallel to itself.
                if (ele.BemSpanKey != this._memb.MemberKey)
                {
                    // The loop does not stop at the first parallel element; the result only
                    // depends on whether one was found.
                    if (IsParallel(ele.NodeIDL, ele.NodeIDR))
                    {
                        isParallel = true;
                    }
                }
            }
            return isParallel;
        }

        private bool IsCircleShape(string shape)
        {
            return BarSection.IsCircleShape(shape);
        }

        /// <summary>
        /// targetPt comes in as the corner to cut and sPt as the opposite corner on the same edge,
        /// so the edge runs from sPt through targetPt into the column.
        /// </summary>
        private void GetCrossPointWidthColumn(bool isPin, string colShape, Point2DList colPtList, Point2D sPt, ref Point2D targetPt, ref Point2D middlePt)
        {
            Point2D midPt = new Point2D();
            // The circle or polygon choice decides how the outline points are read, here and in
            // the pin helper.
            bool isCircleColumn = IsCircleShape(colShape);

            // A pin end does not follow the column outline. It is cut square at a point taken from
            // the column, and middlePt is left unchanged.
            if (isPin)
            {
                GetCrossPointWidthColumn_Pin(isCircleColumn, colPtList, sPt, ref targetPt);
                return;
            }

            // When the edge hits the outline, midPt takes the intersection. Otherwise the crossing
            // with the shortest cross distance is used and an extension point is returned in
            // middlePt.
            int interCount = _memb.CountIntersectPointFromMemberToColumn(isCircleColumn, colPtList, sPt, targetPt, true, ref midPt);
            // When there is no crossing, the member's fallback picks the crossing with the
            // shortest cross distance and also writes the extension point into middlePt.
            if (interCount <= 0)
                _memb.GetMiddleIntersectPointWithShortestCrossDistance(isCircleColumn, colPtList, sPt, targetPt, ref midPt, ref middlePt);

            // targetPt takes midPt either way. The caller checks NULL and keeps the old corner
            // when the result is NULL.
            targetPt = midPt;

        }

        /// <summary>
        /// Cuts the corner square to the edge at a point taken from the column: the near face of a
        /// circle, or the nearest vertex of a polygon.
        /// </summary>
        private void GetCrossPointWidthColumn_Pin(bool isCircleColumn, Point2DList colPtList, Point2D sPt, ref Point2D targetPt)
        {
            Vector2D vec;
            Point2D code;

            if (isCircleColumn)
            {
                // vec points from the corner back along the edge toward sPt.
                vec = new Vector2D(targetPt, sPt);

                // The center of the circular column, moved by the edge direction, gives a segment
                // through the center parallel to the edge. Its two circle crossings mark the near
                // and far faces.
                code = colPtList[0] + vec;

                // The column list is read as point 0 for the center.
                Point2D center = colPtList[0];
                // The radius is the distance from point 0 (center) to point 1 of the column list.
                double radius = Geo2D.GetDistance(colPtList[0], colPtList[1]);

                Point2D resultPt1, resultPt2;
                // The segment from the center to the moved center is crossed with the circle,
                // giving the face points along the edge direction.
                Geo2D.GetSegCircleCross(center, code, center, radius, out resultPt1, out resultPt2);

                // The crossing nearer sPt faces into the member. Its projection onto the edge
                // becomes the new corner.
                if (Geo2D.GetDistance(sPt, resultPt1) < Geo2D.GetDistance(sPt, resultPt2))
                    targetPt = Geo2D.GetProjectedPoint(sPt, targetPt, resultPt1);
                else
                    targetPt = Geo2D.GetProjectedPoint(sPt, targetPt, resultPt2);

            }
            else
            {
                // For a polygon column the end is cut square at the outline vertex nearest the far
                // end sPt, projected onto the edge.
                double optimal = 1e16;
                // resultPoint starts at targetPt, so with an empty outline the projection of
                // targetPt onto its own edge is itself and the corner stays where it was.
                Point2D resultPoint = targetPt;
                foreach (Point2D pt in colPtList)
                {
                    double dist = Geo2D.GetDistance(sPt, pt);
                    if (dist < optimal)
                    {
                        resultPoint = pt;
                        optimal = dist;
                    }
                }
                // The projection is onto the edge line from targetPt to sPt, so the corner stays
                // on its own edge.
                targetPt = Geo2D.GetProjectedPoint(targetPt, sPt, resultPoint);
            }
        }

        /// <summary>
        /// Any key other than NodeIDL reads the right end type, as in the joint routines.
        /// </summary>
        public override bool IsPinConnection(int curNodeKey)
        {
            // Reports true for the FIX_FIX and FIX_PIN end types. Callers use this to choose which
            // member trims the other.
            if (_memb.AbstractEntity.NodeIDL == curNodeKey)
                return _memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1 || _memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2;
            else
                return _memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1 || _memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2;
        }

        /// <summary>
        /// True for T_Master, T_MasterParrel, L_Master, I_Master and X_Master. A shape of 0 returns
        /// false here, although the Equal routines and Draw treat 0 as master-like.
        /// </summary>
        public override bool IsMasterConnectShape(int curNodeKey)
        {
            bool returnValue = false;

            MembConnectShape shape = (_memb.AbstractEntity.NodeIDL == curNodeKey) ? _memb.ConnectShapeL : _memb.ConnectShapeR;
            switch (shape)
            {
                case MembConnectShape.T_Master:
                    returnValue = true;
                    break;
                case MembConnectShape.T_MasterParrel:
                    returnValue = true;
                    break;
                case MembConnectShape.L_Master:
                    returnValue = true;
                    break;
                case MembConnectShape.I_Master:
                    returnValue = true;
                    break;
                case MembConnectShape.X_Master:
                    returnValue = true;
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Entry point for a joint with another brace. Roles are settled in this order: the member
        /// whose end lies on the node, or the one with a Pin1 or Pin2 end when the other has
        /// neither, becomes the slave. The master is extended first when its shape is master-like.
        /// Otherwise the Equal routines decide, except for a non-master type-2 brace, which is made
        /// the slave directly.
        /// </summary>
        public override void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref DrawPlanSteelBrace m2)
        {
            // true 이면 중심 연결점
            bool isMyConnectPtHasJoint = this.IsExistNodeInBothEnd(curNodeKey);
            bool isOtherConnectPtHasJoint = m2.SteelBeam.IsExistNodeInBothEnd(curNodeKey);

            // For example, this end Pin1 and the other end Fix1 make isMyPin true and isOtherPin
            // false, so the first branch makes this member the slave.
            bool isMyPin = this.IsPinConnection(curNodeKey);
            bool isOtherPin = m2.SteelBeam.IsPinConnection(curNodeKey);

            // Master shape only decides whether the master step runs; it does not change which
            // member is the slave.
            bool isMyMaster = this.IsMasterConnectShape(curNodeKey);
            bool isOtherMaster = m2.SteelBeam.IsMasterConnectShape(curNodeKey);

            // 둘 중 하나만 접합이 있는 경우
            if ((isMyConnectPtHasJoint && !isOtherConnectPtHasJoint) || (isMyPin && !isOtherPin))
            {
                // DrawingType 1 means m2.SteelBeam can be cast to the type-1 class; any other
                // value is cast to type 2.
                if ( m2.DrawingType == 1 )
                {
                    DrawPlanSteelBraceType1 temp = (DrawPlanSteelBraceType1)m2.SteelBeam;

                    if (isOtherMaster)          // master 처리, 자기점 연장버전으로!
                    {
                        temp.CalcInsideJointForSteel_Master(floor, curNodeKey, this);
                    }

                    this.CalcInsideJointForSteel_Slave(floor, curNodeKey, temp);
                }
                else
                {
                    DrawPlanSteelBraceType2 temp = (DrawPlanSteelBraceType2)m2.SteelBeam;
                    CalcInsideJointForSteel_Slave(floor, curNodeKey, temp);
                }
            }
            else if ((!isMyConnectPtHasJoint && isOtherConnectPtHasJoint) || (!isMyPin && isOtherPin))
            {
                // The roles are reversed: this member may extend as master before the other brace
                // is trimmed against it.
                if (m2.DrawingType == 1)
                {
                    DrawPlanSteelBraceType1 temp = (DrawPlanSteelBraceType1)m2.SteelBeam;

                    if (isMyMaster)
                    {
                        CalcInsideJointForSteel_Master(floor, curNodeKey, temp);
                    }

                    temp.CalcInsideJointForSteel_Slave(floor, curNodeKey, this);
                }
                else
                {
                    DrawPlanSteelBraceType2 temp = (DrawPlanSteelBraceType2)m2.SteelBeam;

                    temp.CalcInsideJointForSteel_Slave(floor, curNodeKey, this);
                }

            }
            else
            {
                // When both ends are alike, the roles are chosen by connect shape, girder kind and
                // section depth.
                if (m2.DrawingType == 1)        // beam1.
                {
                    DrawPlanSteelBraceType1 temp = (DrawPlanSteelBraceType1)m2.SteelBeam;
                    CalcInsideJointForSteel_Equal(floor, curNodeKey, temp);
                }
                else        // beam2
                {
                    DrawPlanSteelBraceType2 temp = (DrawPlanSteelBraceType2)m2.SteelBeam;
                    // When m2's end is not master-like, m2 is trimmed against this member, and
                    // this member only has its end type upgraded.
                    if (!isOtherMaster)
                    {
                        temp.CalcInsideJointForSteel_Slave(floor, curNodeKey, this);
                        CalcInsideJointForSteel_Master(floor, curNodeKey, temp);
                    }
                    else
                    {
                        CalcInsideJointForSteel_Equal(floor, curNodeKey, temp);                 // 등변전개법으로 보냄, master, slave 대소에 따라 다시 전개.
                    }
                }
            }
        }

        /// <summary>
        /// Against a beam this brace is always the slave, whatever the end types or shapes.
        /// </summary>
        public override void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref DrawPlanSteelBeam2 m2)
        {
            if (m2.DrawingType == 1)
            {
                DrawPlanSteelBeamType1 temp = (DrawPlanSteelBeamType1)m2.SteelBeam;
                CalcInsideJointForSteel_Slave(floor, curNodeKey, temp);
            }
            else
            {
                DrawPlanSteelBeamType2 temp = (DrawPlanSteelBeamType2)m2.SteelBeam;
                CalcInsideJointForSteel_Slave(floor, curNodeKey, temp);
            }
        }

        /// <summary>
        /// Any node at either end counts, so the dispatcher only sees false when the node is not
        /// one of this member's ends.
        /// </summary>
        public override bool IsExistNodeInBothEnd(int nodeKey)
        {
            return (_memb.AbstractEntity.NodeIDL == nodeKey || _memb.AbstractEntity.NodeIDR == nodeKey);
        }

        /// <summary>
        /// Draws the outline in one chain: the left end here, then DrawInnerLeft, DrawInnerRight
        /// and DrawEndRight, each passing on the corners where the side edges restart. After that
        /// come the left extension segments and the left symbol circle.
        /// </summary>
        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal,  bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            double pinLeftDist = _memb.PinDistanceL;
            Point2D[] pts =  null;

            double totalLeftRightDist = _l;
            double totalSegDist = 0;
            // None and ContMemb inner types add no segment distance, so they never block the
            // splice lines.
            if (_memb.ConnectTypeInnL != SteelConnectTypeEnum.None && _memb.ConnectTypeInnL != SteelConnectTypeEnum.ContMemb)
                totalSegDist += _memb.LeftSegDistance * 2.0;
            if (_memb.ConnectTypeInnR != SteelConnectTypeEnum.None && _memb.ConnectTypeInnR != SteelConnectTypeEnum.ContMemb)
                totalSegDist += _memb.RightSegDistance * 2.0;
            // Each active inner splice takes its segment distance twice. If the splices together
            // are at least as long as the member, the splice lines are not drawn. For example, _l
            // 5000 with both segments 1500 gives 6000, so no connection lines.
            bool isDrawLineEnd = totalLeftRightDist > totalSegDist;

            Point2D[] endPts = new Point2D[2];

            // ContMemb, Pin_Hide and any unlisted left end type match no case. Then neither the
            // left end nor any later step of the chain is drawn, while the extension and symbol
            // steps below still run.
            switch (_memb.ConnectTypeEndL)
            {
                #region ConnectTypeEndL 
                case SteelConnectTypeEnum.None:
                case SteelConnectTypeEnum.Fix1:
                case SteelConnectTypeEnum.BasePlate:
                case SteelConnectTypeEnum.Fix_Hide:
                    // endPts keeps the left end line actually drawn, so the symbol circle below
                    // sits against it.
                    endPts[0] = LU;
                    endPts[1] = LD;
                    // No end line is drawn when the end already crosses the column outline,
                    // because the column edge forms the end.
                    if (!_isIntersectWithCol_L)
                    {
                        if (LCap)
                        {
                            DrawLineAsTranslatedCoord(da, LU, LD, myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                        }
                        else if (_memb.ConnectShapeL == MembConnectShape.I_Master || _memb.ConnectShapeL == MembConnectShape.L_Master || _memb.ConnectShapeL == 0 || _memb.ConnectShapeL == MembConnectShape.X_Master || _memb.ConnectShapeL == MembConnectShape.T_MasterParrel)
                        {
                            // LCap and the shape test draw the same line, so either one is enough.
                            DrawLineAsTranslatedCoord(da, LU, LD, myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                        }
                    }

                    // 왼쪽 가새용 Inner 그리기
                    DrawInnerLeft(LU, LD, isDrawLineEnd, da, myP, scale, addVal,  isDownward, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Fix2:
                    endPts[0] = LU;
                    endPts[1] = LD;
                    if (!_isIntersectWithCol_L)
                    {
                        // For example, with pinLeftDist 100: a column end gives one line at 100,
                        // an I_Master, I_Slave, 0 or T_MasterParrel shape gives one line at 50,
                        // and any other shape gives the end line plus a line at 100.
                        if (_existLeftCol)
                        {
                            pts = CalcBothPointsFromLeftPin(pinLeftDist);
                            DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);           // 왼쪽그림에 해당
                        }
                        else if (_memb.ConnectShapeL == MembConnectShape.I_Master || _memb.ConnectShapeL == MembConnectShape.I_Slave || _memb.ConnectShapeL == 0 || _memb.ConnectShapeL == MembConnectShape.T_MasterParrel)
                        {
                            pts = CalcBothPointsFromLeftPin(pinLeftDist * 0.5);
                            DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);         // 중간그림에 해당. 보통모멘트
                        }
                        else
                        {
                            DrawLineAsTranslatedCoord(da, LU, LD, myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);         // 중간그림에 해당. 보통모멘트
                            pts = CalcBothPointsFromLeftPin(pinLeftDist * 1.0);
                            DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);         // 오른쪽그림에 해당
                        }
                    }

                    // 왼쪽 가새용 Inner 그리기
                    DrawInnerLeft(LU, LD, isDrawLineEnd, da, myP, scale, addVal,  isDownward, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Pin1:
                    // For FIX_FIX the member outline starts at the connection line one pin
                    // distance in, not at LU and LD.
                    pts = CalcBothPointsFromLeftPin(pinLeftDist);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                    endPts[0] = pts[0];
                    endPts[1] = pts[1];

                    DrawInnerLeft(pts[0], pts[1], isDrawLineEnd, da, myP, scale, addVal,  isDownward, lineType, lineTypeScale);
                    break;
                case SteelConnectTypeEnum.Pin2:
                    // For FIX_PIN two lines are drawn, at twice and once the pin distance, and the
                    // outline starts at the inner one.
                    pts = CalcBothPointsFromLeftPin(pinLeftDist * 2.0);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);

                    pts = CalcBothPointsFromLeftPin(pinLeftDist);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                    pts = CalcBothPointsFromLeftPin(pinLeftDist);
                    endPts[0] = pts[0];
                    endPts[1] = pts[1];

                    DrawInnerLeft(pts[0], pts[1], isDrawLineEnd, da, myP, scale, addVal,  isDownward, lineType, lineTypeScale);
                    break;

                #endregion
            }


            Point2D tempPt;

            // Only Fix1 and Fix2 left ends draw the extension segments from LUM and LDM to the
            // corners.
            if (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1 || _memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix2)
            {
                // The extension segments are only drawn for FIX or PIN ends, and only when an
                // extension point was set.
                tempPt = LUM;
                if (!tempPt.NULL)
                    DrawLineAsTranslatedCoord(da, LUM, LU, myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                tempPt = LDM;
                if (!tempPt.NULL)
                    DrawLineAsTranslatedCoord(da, LDM, LD, myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
            }

            if (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix1 || _memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix2)
            {
                tempPt = RUM;
                if (!tempPt.NULL)
                    DrawLineAsTranslatedCoord(da, RUM, RU, myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                // Here the RDM slot is read directly, with the same NULL test as the others.
                if (!RDM.NULL)
                    DrawLineAsTranslatedCoord(da, RDM, RD, myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
            }

            // The circle is drawn only when IsDrawBraceLeftSymbol is false.
            if (!_memb.IsDrawBraceLeftSymbol)
            {
                // The circle radius is the depth difference plus 50. Its center is moved that far
                // inward from the end midpoint, so the circle touches the end. For example, Up 150
                // and Dn 100 give radius 100.
                double braceDist = Math.Abs(_memb.GetDistance_Up() - _memb.GetDistance_Dn()) + 50;
                // The midpoint of the drawn left end line. For Pin1 and Pin2 that is the pin line,
                // not LU to LD.
                Point2D pt3 = (endPts[0] + endPts[1]) / 2.0;
                // The center is moved along the _lpt to _rpt direction, so the circle lies inside
                // the member.
                Point2D ptCircle = Geo2D.GetMovePointInLine(pt3, _lpt, _rpt, braceDist);
                DrawCircleAsTranslatedCoord(da, ptCircle, braceDist, myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);

            }
        }

        private void DrawInnerLeft(Point2D leftUpPt, Point2D leftDnPt, bool isDrawConnect, VCadDrawTool da, double[] myP, double[] scale, double[] addVal,  bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            // The pin distance is not scaled by _d over _l; only the splice position is.
            double pinLeftDist = _memb.PinDistanceL;
            // The inner splice distance is given along the sloped member and is scaled to plan
            // length by d/l. For example, LeftSegDistance 1000 with _d 3000 and _l 5000 gives 600
            // on plan.
            double innerDistL = (_memb.LeftSegDistance * _d / _l);

            Point2D[] pts = null;

            // Each drawing step passes the current start corners on to the next: left end, then
            // left splice, then right splice, then right end. The NONE and NONE_PINEND types draw
            // nothing and do not call the next step.
            switch (_memb.ConnectTypeInnL)
            {
                // A Fix1 splice draws one cross line and keeps the side edges whole, passing the
                // incoming corners on unchanged.
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.Fix1:               // 원픽스 가고정(FIX)
                    if (isDrawConnect)
                    {
                        pts = CalcBothPointsFromLeftFix(innerDistL);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                    }
                    DrawInnerRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal,  isDownward, lineType, lineTypeScale);
                    break;
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.Fix2:               // 원픽스 핀(PIN)
                    if (isDrawConnect)
                    {
                        // A pin splice is two lines half a pin distance either side of the splice
                        // point.
                        pts = CalcBothPointsFromLeftFix(innerDistL - pinLeftDist * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                        pts = CalcBothPointsFromLeftFix(innerDistL + pinLeftDist * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                    }
                    DrawInnerRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal,  isDownward, lineType, lineTypeScale);
                    break;
                // A Pin1 splice breaks the outline: the side edges end at the near line and resume
                // from the far line.
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.Pin1:
                    if (isDrawConnect)
                    {
                        pts = CalcBothPointsFromLeftFix(innerDistL - pinLeftDist * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                        // The side edges from the previous start corners are drawn up to the
                        // splice, and drawing resumes from the far splice line.
                        DrawLineAsTranslatedCoord(da, leftUpPt, pts[0], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                        DrawLineAsTranslatedCoord(da, leftDnPt, pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);

                        pts = CalcBothPointsFromLeftFix(innerDistL + pinLeftDist * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                    }
                    else
                    {
                        // With splice lines suppressed, the incoming corners pass on, so the side
                        // edges run through without a break.
                        pts = new Point2D[2];
                        pts[0] = leftUpPt;
                        pts[1] = leftDnPt;
                    }
                    DrawInnerRight(pts[0], pts[1], isDrawConnect, da, myP, scale, addVal,  isDownward, lineType, lineTypeScale);
                    break;

                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.Pin2:
                    if (isDrawConnect)
                    {
                        // FIX_PIN splice lines are at 0.5 and 1.5 pin distances either side, four
                        // lines in all.
                        pts = CalcBothPointsFromLeftFix(innerDistL - pinLeftDist * 1.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                        pts = CalcBothPointsFromLeftFix(innerDistL - pinLeftDist * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                        DrawLineAsTranslatedCoord(da, leftUpPt, pts[0], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                        DrawLineAsTranslatedCoord(da, leftDnPt, pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);

                        pts = CalcBothPointsFromLeftFix(innerDistL + pinLeftDist * 1.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                        pts = CalcBothPointsFromLeftFix(innerDistL + pinLeftDist * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                    }
                    else
                    {
                        pts = new Point2D[2];
                        pts[0] = leftUpPt;
                        pts[1] = leftDnPt;
                    }
                    DrawInnerRight(pts[0], pts[1], isDrawConnect, da, myP, scale, addVal,  isDownward, lineType, lineTypeScale);
                    break;
                // None, BasePlate and Fix_Hide draw nothing here and pass the corners straight on.
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.None:
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.BasePlate:
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.Fix_Hide:
                    DrawInnerRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal,  isDownward, lineType, lineTypeScale);
                    break;
                // ContMemb and Pin_Hide end the chain here, so no side edges and no right end are
                // drawn.
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.ContMemb:
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.Pin_Hide:
                default:
                    break;
            }
        }

        private void DrawInnerRight(Point2D leftUpPt, Point2D leftDnPt, bool isDrawConnect, VCadDrawTool da, double[] myP, double[] scale, double[] addVal,  bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            Point2D[] pts = null;
            // Right splice distance converted to plan length as on the left, measured from the
            // right end.
            double innerDistR = (_memb.RightSegDistance * _d / _l);
            // The right pin distance is used unscaled, as on the left.
            double pinRightDist = _memb.PinDistanceR;

            switch (_memb.ConnectTypeInnR)
            {
                // Same as the left Fix1 case, measured from the right end, with the incoming
                // corners passed on.
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.Fix1:               // 원픽스 가고정
                    if (isDrawConnect)
                    {
                        pts = CalcBothPointsFromRightFix(innerDistR);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                    }
                    DrawEndRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal,  isDownward, lineType, lineTypeScale);
                    break;
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.Fix2:               // 원픽스 핀
                    if (isDrawConnect)
                    {
                        pts = CalcBothPointsFromRightFix(innerDistR - pinRightDist * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                        pts = CalcBothPointsFromRightFix(innerDistR + pinRightDist * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                    }
                    DrawEndRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal,  isDownward, lineType, lineTypeScale);
                    break;
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.Pin1:
                    if (isDrawConnect)
                    {
                        // The nearer-left splice line is at +0.5, since distance is measured from
                        // the right end. The side edges run up to it.
                        pts = CalcBothPointsFromRightFix(innerDistR + pinRightDist * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                        DrawLineAsTranslatedCoord(da, leftUpPt, pts[0], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                        DrawLineAsTranslatedCoord(da, leftDnPt, pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);

                        // The line nearer the right end, at minus half a pin distance, is where
                        // the side edges resume for DrawEndRight.
                        pts = CalcBothPointsFromRightFix(innerDistR - pinRightDist * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);

                        DrawEndRight(pts[0], pts[1], isDrawConnect, da, myP, scale, addVal,  isDownward, lineType, lineTypeScale);
                    }
                    else
                    {
                        DrawEndRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal,  isDownward, lineType, lineTypeScale);
                    }
                    break;

                // For example, innerDistR 600 and pin 100 give lines at 650, 750, 450 and 550 from
                // the right end. The edges stop at 650 and resume at 550.
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.Pin2:
                    if (isDrawConnect)
                    {
                        pts = CalcBothPointsFromRightFix(innerDistR + pinRightDist * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                        DrawLineAsTranslatedCoord(da, leftUpPt, pts[0], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                        DrawLineAsTranslatedCoord(da, leftDnPt, pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);

                        pts = CalcBothPointsFromRightFix(innerDistR + pinRightDist * 1.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                        pts = CalcBothPointsFromRightFix(innerDistR - pinRightDist * 1.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                        pts = CalcBothPointsFromRightFix(innerDistR - pinRightDist * 0.5);
                        DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);

                        DrawEndRight(pts[0], pts[1], isDrawConnect, da, myP, scale, addVal,  isDownward, lineType, lineTypeScale);
                    }
                    else
                    {
                        DrawEndRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal,  isDownward, lineType, lineTypeScale);
                    }
                    break;
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.None:
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.BasePlate:
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.Fix_Hide:
                    DrawEndRight(leftUpPt, leftDnPt, isDrawConnect, da, myP, scale, addVal,  isDownward, lineType, lineTypeScale);
                    break;
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.ContMemb:
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.Pin_Hide:
                default:
                    break;
            }
        }

        /// <summary>
        /// Draws the right end and closes both side edges from the corners passed in, then draws
        /// the right symbol circle.
        /// </summary>
        private void DrawEndRight(Point2D leftUpPt, Point2D leftDnPt, bool isDrawConnect, VCadDrawTool da, double[] myP, double[] scale, double[] addVal,  bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            double pinRightDist = _memb.PinDistanceR;
            Point2D[] pts = null;
            Point2D[] rpts = new Point2D[2];
            switch (_memb.ConnectTypeEndR)
            {
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.None:
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.Fix1:
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.BasePlate:
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.Fix_Hide:
                    // Same rule as the left end: no end line when it crosses the column, otherwise
                    // RCap or a master-like shape draws it.
                    if (!_isIntersectWithCol_R)
                    {
                        if (RCap)
                        {
                            DrawLineAsTranslatedCoord(da, RU, RD, myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                        }
                        else if (_memb.ConnectShapeR == MembConnectShape.I_Master || _memb.ConnectShapeR == MembConnectShape.L_Master || _memb.ConnectShapeR == 0 || _memb.ConnectShapeR == MembConnectShape.X_Master || _memb.ConnectShapeR == MembConnectShape.T_MasterParrel)
                        {
                            DrawLineAsTranslatedCoord(da, RU, RD, myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                        }
                    }
                    // The side edges always close on RU and RD for these end types.
                    DrawLineAsTranslatedCoord(da, leftUpPt, RU, myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftDnPt, RD, myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                    rpts[0] = RU;
                    rpts[1] = RD;
                    break;
                // Fix2 mirrors the left end: a column end, then the I_Master, I_Slave, 0 or
                // T_MasterParrel shapes, then any other shape.
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.Fix2:
                    if (!_isIntersectWithCol_R)
                    {
                        if (_existRightCol)
                        {
                            pts = CalcBothPointsFromRightPin(pinRightDist);
                            DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);           // 오른쪽그림에 해당, 우측 끝이 기둥일 때
                        }
                        else if (_memb.ConnectShapeR == MembConnectShape.I_Master || _memb.ConnectShapeR == MembConnectShape.I_Slave || _memb.ConnectShapeR == 0 || _memb.ConnectShapeR == MembConnectShape.T_MasterParrel)
                        {
                            pts = CalcBothPointsFromRightPin(pinRightDist * 0.5);
                            DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);         // 중간그림에 해당, 우측 끝에 보가 있을 때
                        }
                        else
                        {
                            DrawLineAsTranslatedCoord(da, RU, RD, myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);         // 중간그림에 해당
                            pts = CalcBothPointsFromRightPin(pinRightDist);
                            DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);         // 오른쪽그림에 해당
                        }
                    }
                    DrawLineAsTranslatedCoord(da, leftUpPt, RU, myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftDnPt, RD, myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                    rpts[0] = RU;
                    rpts[1] = RD;
                    break;    
                // The side edges stop at the pin line one pin distance in from RU and RD, and the
                // symbol is placed against that line.
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.Pin1:
                    pts = CalcBothPointsFromRightPin(pinRightDist);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftUpPt, pts[0], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftDnPt, pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                    rpts[0] = pts[0];
                    rpts[1] = pts[1];
                    break;
                // Lines are drawn at one and two pin distances, and the side edges stop at the one
                // nearer the end.
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.Pin2:
                    pts = CalcBothPointsFromRightPin(pinRightDist);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);

                    pts = CalcBothPointsFromRightPin(pinRightDist * 2.0);
                    DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                    pts = CalcBothPointsFromRightPin(pinRightDist);
                    DrawLineAsTranslatedCoord(da, leftUpPt, pts[0], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftDnPt, pts[1], myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                    rpts[0] = pts[0];
                    rpts[1] = pts[1];
                    break;
                // ContMemb closes the side edges on RU and RD without any end line.
                case DBMS.AppDB.DataClass.Model.Enums.SteelConnectTypeEnum.ContMemb:
                    DrawLineAsTranslatedCoord(da, leftUpPt, RU, myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                    DrawLineAsTranslatedCoord(da, leftDnPt, RD, myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);
                    break;
            }

            // The circle is drawn only when IsDrawBraceRightSymbol is false, and it is moved from
            // the right end toward _lpt.
            if (!_memb.IsDrawBraceRightSymbol)
            {
                // The right symbol circle sits inward from the midpoint of the actual right end
                // line.
                double braceDist = Math.Abs(_memb.GetDistance_Up() - _memb.GetDistance_Dn()) + 50;
                Point2D pt3 = (rpts[0] + rpts[1]) / 2.0;
                Point2D ptCircle = Geo2D.GetMovePointInLine(pt3, _rpt, _lpt, braceDist);
                DrawCircleAsTranslatedCoord(da, ptCircle, braceDist, myP, scale, addVal,  isDownward, lineType[0], lineTypeScale[0]);

            }
        }

        /// <summary>
        /// Trims the corners at curNodeKey against a column outline. Each corner is cut separately
        /// along its own edge, the extension point is updated, and then the end line is checked
        /// against the outline for Draw.
        /// </summary>
        public override void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref AbsDrawPlanVerticalMember col)      // CalcInsideJointForSteel
        {
            Point2D targetPt, midPt;
            Point2DList ptList = new Point2DList();
            bool isPin = false;

            // Marking the column end changes how a PIN end is drawn.
            if (curNodeKey == _memb.AbstractEntity.NodeIDL)
            {
                _existLeftCol = true;

                // Only Pin1 and Pin2 ends count as pins here, matching IsPinConnection.
                isPin = ((_memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1 || _memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2));

                if (isPin)
                {
                    // For FIX_FIX or FIX_PIN ends the full steel outline of the column is
                    // requested. Other ends pass true.
                    col.GetOutLinePointsOnlySteel(false, ref ptList);          // 철골 안 기둥이라 기둥 외곽 그대로 둔다.
                    isPin = true;
                }
                else
                {
                    col.GetOutLinePointsOnlySteel(true, ref ptList);
                }

                // The left corners are cut with the right corners as far points, so each cut runs
                // along its own edge.
                targetPt = LU;
                midPt = LUM;
                // Each corner is cut along its own edge, aimed from the opposite corner. A NULL
                // result keeps the old corner.
                GetCrossPointWidthColumn(isPin, col.SectionShape, ptList, RU, ref targetPt, ref midPt);         // LU 만든다.
                LU = targetPt.NULL ? LU : targetPt;
                LUM = midPt.NULL ? LUM : midPt;

                targetPt = LD;
                midPt = LDM;
                // LD and LDM are handled the same way, with RD as the far point.
                GetCrossPointWidthColumn(isPin, col.SectionShape, ptList, RD, ref targetPt, ref midPt);               // LD 만든다.
                LD = targetPt.NULL ? LD : targetPt;
                LDM = midPt.NULL ? LDM : midPt;

                // Recorded so that Draw can skip the end line when the new end crosses the column
                // outline.
                this._isIntersectWithCol_L = CheckIntersect(LU, LD, ptList);
            }
            else
            {
                _existRightCol = true;

                isPin = ((_memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1 || _memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2));

                if (isPin)
                {
                    col.GetOutLinePointsOnlySteel(false, ref ptList);          // 철골 안 기둥이라 기둥 외곽 그대로 둔다.
                    isPin = true;
                }
                else
                {
                    col.GetOutLinePointsOnlySteel(true, ref ptList);
                }

                targetPt = RU;
                midPt = RUM;
                // Right-end mirror: LU and LD serve as the far points.
                GetCrossPointWidthColumn(isPin, col.SectionShape, ptList, LU, ref targetPt, ref midPt);         // RU 만든다.
                RU = targetPt.NULL ? RU : targetPt;
                RUM = midPt.NULL ? RUM : midPt;

                targetPt = RD;
                midPt = RDM;
                GetCrossPointWidthColumn(isPin, col.SectionShape, ptList, LD, ref targetPt, ref midPt);               // RD 만든다.
                RD = targetPt.NULL ? RD : targetPt;
                RDM = midPt.NULL ? RDM : midPt;

                this._isIntersectWithCol_R = CheckIntersect(RU, RD, ptList);
            }
        }

        private bool IsHShape(string shape)
        {
            // Exact match on the shape codes "H", "RHB" and "CHB".
            return (shape == "H" || shape == "RHB" || shape == "CHB");
        }

        /// <summary>
        /// Tests the segment against every side of the closed outline and returns at the first
        /// crossing. An empty list returns false.
        /// </summary>
        private bool CheckIntersect(Point2D startPt, Point2D endPt, Point2DList ptList)
        {
            Point2D interPt = new Point2D();
            interPt.NULL = true;

            for (int i = 0; i < ptList.Count; ++i)
            {
                Point2D p1 = ptList[i];
                // The last vertex wraps to index 0, so the closing side of the polygon is tested
                // too.
                Point2D p2 = ptList[((ptList.Count <= (i + 1))? 0 : i + 1)];
                if (Geo2D.GetLineIntersectPoint2D(startPt, endPt, p1, p2, ref interPt))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Restores the constructor's corners at the chosen end from the axis and the current
        /// section values, so a joint can be recalculated from scratch.
        /// </summary>
        public override void InitializeMemberEnd(int position)
        {
            Point2D initPt = new Point2D(0, 0);
            initPt.NULL = true;

            double sectHL = 0;
            double sectV = 0;
            List<KeyValuePair<double, bool>> sectHs = null;
            // Section values are read again, so a changed section gives new offsets here.
            _memb.GetSectionValue(ref sectHL, ref sectV, ref sectHs);

            // Position 0 resets the left end, 1 the right end and 3 both. Any other value,
            // including 2, changes nothing. The modify flags are cleared so later joints may
            // extend these corners freely again.
            switch (position)
            {
                // The left D corner uses sectV and the left U corner sectHL, the same as in the
                // constructor.
                case 0:     // Left
                    _pointList[0] = initPt;
                    _pointList[1] = Geo2DOperations.GetVerticalPoint(_lpt, _rpt, sectV, true);
                    _pointList[6] = Geo2DOperations.GetVerticalPoint(_lpt, _rpt, sectHL, true);
                    _pointList[7] = initPt;

                    _modifyLU = false;
                    _modifyLD = false;
                    break;
                // Position 1 resets RD, RDM, RUM and RU and clears only the right flags.
                case 1:
                    _pointList[2] = Geo2DOperations.GetVerticalPoint(_rpt, _lpt, sectV, false);
                    _pointList[3] = initPt;
                    _pointList[4] = initPt;
                    _pointList[5] = Geo2DOperations.GetVerticalPoint(_rpt, _lpt, sectHL, false);

                    _modifyRU = false;
                    _modifyRD = false;
                    break;
                case 3:             // both
                    _pointList[0] = initPt;
                    _pointList[1] = Geo2DOperations.GetVerticalPoint(_lpt, _rpt, sectV, true);
                    _pointList[2] = Geo2DOperations.GetVerticalPoint(_rpt, _lpt, sectV, false);
                    _pointList[3] = initPt;

                    _pointList[4] = initPt;
                    _pointList[5] = Geo2DOperations.GetVerticalPoint(_rpt, _lpt, sectHL, false);
                    _pointList[6] = Geo2DOperations.GetVerticalPoint(_lpt, _rpt, sectHL, true);
                    _pointList[7] = initPt;

                    _modifyLU = false;
                    _modifyLD = false;
                    _modifyRU = false;
                    _modifyRD = false;
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 콘크리트 부재와의 접합 부분
        public override void CalcInsideJointForConcrete(int curNodeKey, T_Key_List beamElemKeyList, bool isDownward, ref AbsDrawPlanHorizontalMember memb2)      // CalcInsideJointForConcrete
        {
            // Only members with MaterialType "C" are handled. Other members leave this outline
            // unchanged.
            if (memb2.MaterialType == "C")
            {
                // Only this private routine trims against concrete; it returns early unless memb2
                // is an RC horizontal member.
                CalcInsideJointForConcreteMemb(curNodeKey, beamElemKeyList, isDownward, ref memb2);
            }
        }

        private void CalcInsideJointForConcreteMemb(int curNodeKey, T_Key_List beamElemKeyList, bool isDownward, ref AbsDrawPlanHorizontalMember memb2)
        {
            DrawPlanRCHorizontalMemb temp = memb2 as DrawPlanRCHorizontalMemb;
            if (temp == null) return;

            // isCompareCorner stays false, so the L or T leg branches in
            // CalcInsideJointForConcrete_Sub are never taken from here.
            bool isCompareCorner = false;

            int m1LNodeKey = this._memb.AbstractEntity.NodeIDL;
            int m1RNodeKey = this._memb.AbstractEntity.NodeIDR;
            int m2LNodeKey = temp.AbstractEntity.NodeIDL;
            int m2RNodeKey = temp.AbstractEntity.NodeIDR;

            // The Sub routine receives this member's down distance and the other member's up
            // distance, which are compared when the edges are parallel.
            double sectMUAB = _memb.GetDistance_Up();                     // A~B
            double sectMDN = _memb.GetDistance_Dn();                      // A~C
            double sectNUAB = temp.GetDistance_Up();
            double sectNDN = temp.GetDistance_Dn();

            Point2D crossPt2 = new Point2D();           // A', D'
            crossPt2.NULL = true;


            #region rc리스트 선언 및 초기화
            // compare stays 0 in every branch below, and negating 0 leaves it 0, so
            // CalcInsideJointForConcrete_Sub takes its compare == 0 path.
            int compare = 0; // if = 1, else = -1;
            Point2D mp1 = new Point2D(), mp2 = new Point2D(), np1 = new Point2D(), np2 = new Point2D();
            Point2D mp2M = new Point2D(), np2N = new Point2D();
            #endregion

            // 두 번째 부재 기준으로 처리, 종결
            if (m1RNodeKey == m2RNodeKey)
            {
                // Both right ends meet: this member's D edge is trimmed against the other member's
                // U edge. The node cases are checked in order, and the first match wins.
                mp1 = this.LD;
                mp2 = this.RD;
                mp2M = this.RDM;

                np1 = temp.LU;
                np2 = temp.RU;
                np2N = temp.RUM;

                CalcInsideJointForConcrete_Sub
                    (compare, isCompareCorner, sectMDN, sectNUAB,
                    ref mp1, ref mp2, ref mp2M,
                    this.LU, this.RU,
                    ref np1, ref np2, ref np2N,
                    temp.LD, temp.RD);

                this.LD = mp1;
                this.RD = mp2;
                this.RDM = mp2M;
            }

            // 두 번째 부재 기준으로 처리 2/4, 종결
            else if (m1RNodeKey == m2LNodeKey)
            {
                // This right end meets the other's left end. The other's points are passed as RD
                // then LD, so np2 is its corner at the shared node.
                mp1 = this.LD;
                mp2 = this.RD;
                mp2M = this.RDM;

                np1 = temp.RD;
                np2 = temp.LD;
                np2N = temp.LDM;

                CalcInsideJointForConcrete_Sub
                    (compare, isCompareCorner, sectMDN, sectNUAB,
                    ref mp1, ref mp2, ref mp2M,
                    this.LU, this.RU,
                    ref np1, ref np2, ref np2N,
                    temp.RU, temp.LU);

                this.LD = mp1;
                this.RD = mp2;
                this.RDM = mp2M;
            }

            // 첫 번째 부재 기준으로 처리, 반대로 돌림, 종결
            else if (m1LNodeKey == m2LNodeKey)
            {
                // At a shared left node the point order is reversed, so the same routine trims LU
                // and LUM.
                mp1 = this.RU;
                mp2 = this.LU;
                mp2M = this.LUM;

                // This left end meets the other's left end: the other's D edge is passed in
                // reverse, so np2 is its left corner.
                np1 = temp.RD;
                np2 = temp.LD;
                np2N = temp.LDM;

                //compare 앞에 - 표기해줌
                compare *= -1;

                CalcInsideJointForConcrete_Sub
                    (compare, isCompareCorner, sectMDN, sectNUAB,
                    ref mp1, ref mp2, ref mp2M,
                    this.RD, this.LD,
                    ref np1, ref np2, ref np2N,
                    temp.RU, temp.LU);

                this.RU = mp1;
                this.LU = mp2;
                this.LUM = mp2M;
            }

            // 첫 번째 부재 기준으로 처리, 반대로 돌림 2/4, 종결
            else if (m1LNodeKey == m2RNodeKey)
            {
                // This left end meets the other's right end: the other's U edge is passed in its
                // own order, so np2 is its right corner.
                mp1 = this.RU;
                mp2 = this.LU;
                mp2M = this.LUM;

                np1 = temp.LU;
                np2 = temp.RU;
                np2N = temp.RUM;

                //compare 앞에 - 표기해줌
                compare *= -1;

                CalcInsideJointForConcrete_Sub
                    (compare, isCompareCorner, sectMDN, sectNUAB,
                    ref mp1, ref mp2, ref mp2M,
                    this.RD, this.LD,
                    ref np1, ref np2, ref np2N,
                    temp.LD, temp.RD);

                this.RU = mp1;
                this.LU = mp2;
                this.LUM = mp2M;
            }
        }

        /// <summary>
        /// mp2 and np2 are the corners at the shared node, and mp1 and np1 are far points giving
        /// each edge's direction. mp2M and np2N are the matching extension slots, and all six ref
        /// points are written back by the caller.
        /// </summary>
        private void CalcInsideJointForConcrete_Sub(int compare, bool arrangeLorTleg, double distM, double distN,
            ref Point2D mp1, ref Point2D mp2, ref Point2D mp2M, Point2D mpD1, Point2D mpD2,
            ref Point2D np1, ref Point2D np2, ref Point2D np2N, Point2D npD1, Point2D npD2)
        {
            Point2D crossPt = new Point2D();
            Point2D nullPt = new Point2D();
            nullPt.NULL = true;

            // A found intersection always clears both extension slots, whichever compare branch
            // runs.
            if (Geo2D.GetIntersectPointByExtendedBothLine(mp1, mp2, np1, np2, ref crossPt))        //mp2, np2 교점, 가장 일반적 형태
            {
                // With compare 0 both edges end at the common intersection and both extension
                // points are cleared.
                if (compare == 0) //직선관계
                {
                    // For example, this edge along y -100 and the other edge along x 1100 meet at
                    // (1100,-100), which becomes both mp2 and np2.
                    mp2 = crossPt;
                    mp2M = nullPt;
                    np2 = crossPt;
                    np2N = nullPt;
                }
                else if (compare > 0)       //np2 접합부가 새로운 위치, mp2는 교차점이 새로운 위치가 됨.
                {
                    np2 = crossPt;
                    if (arrangeLorTleg)
                    {
                        // With an L or T leg arrangement, when the intersection already lies on
                        // mp1 to mp2, mp2 is cut at the other member's far edge instead.
                        if (!Geo2D.Is_OnLine2D(mp1, mp2, crossPt))     //mp2, np2 교점이 mp1~mp2 line 위에 존재하지 않으면
                        {
                            mp2 = crossPt;
                        }
                        else                        //mp2, np2 교점이 mp1~mp2 line 위에 존재하면
                        {
                            Geo2D.GetIntersectPointByExtendedBothLine(mp1, mp2, npD1, npD2, ref crossPt);
                            mp2 = crossPt;
                        }
                    }

                }
                else        //mp2 접합부가 새로운 위치, np2는 교차점이 새로운 위치가 됨.
                {
                    mp2 = crossPt;
                    if (arrangeLorTleg)
                    {
                        if (!Geo2D.Is_OnLine2D(np1, np2, crossPt))     //mp2, np2 교점이 np1~np2 line 위에 존재하지 않으면
                        {
                            np2 = crossPt;
                        }
                        else                        //mp2, np2 교점이 np1~np2 line 위에 존재하면
                        {
                            Geo2D.GetIntersectPointByExtendedBothLine(np1, np2, mpD1, mpD2, ref crossPt);
                            np2 = crossPt;
                        }
                    }
                }
                // The extension points are cleared after every compare branch, because the edges
                // now meet exactly.
                mp2M = nullPt;
                np2N = nullPt;
            }
            else                                                            //평행한 두 선, 각이 연장 부재가 커짐
            {
                // Parallel edges have no intersection, so the member with the larger depth
                // distance takes the other end as an extension point.
                if (distM > distN || compare > 0)
                {
                    // With compare 0 only the depths decide. For example, distM 200 and distN 150
                    // make mp2M a copy of np2, and equal depths change nothing.
                    mp2M = new Point2D(np2);
                }
                else if (distM < distN || compare < 0)
                {
                    np2N = new Point2D(mp2);
                }
            }
        }
        #endregion
    }
}
