/*
 * Holds one member of a section view (its key, entity, material string and the shared AxisSectDB)
 * and supplies default virtual hooks for geometry, drawing, casting and joint calculation that
 * derived types override; in this base they return empty points, null or false, or do nothing. The
 * base does real work in a few places. It dispatches the inside-joint calculations by the pair of
 * material strings, and it places the member's name from the corners gathered by GetLU2RU and the
 * ParaManager section style, drawing it either as preview text on three layers or as CAD text
 * filtered by floor. It maps coordinates to drawing space through TransCoord, and it intersects or
 * projects member lines against column outline points. Node coordinates come from
 * AxisSectDB.NewNodeMap, so the three-argument constructor must have run before GetAngle,
 * GetVector2D or the column case of DrawCadText is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBMS.AppDB.DataClass.Model;
using VDrawI5;
using System.Windows.Forms;
using DBMS.AppDB.DataClass;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass.Parameters.Enums;
using NORBEVIA.Resource;
using NORBEVIA.Resource.Constant;
using DBMS.AppDB.DataClass.Types;
using DrawLib;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Model.Enums;

namespace NORBEVIA.Display
{
    public class AbsDrawSectHorizontalMember
    {

        /// <summary>
        /// Packed unique ID: Const.GetMemberKindFromUniqueID, GetEntityNumFromUniqueID and
        /// GetFloorFromUniqueID read the kind, number and floor out of it for layer names, text and
        /// floor checks.
        /// </summary>
        public int MemberKey;
        protected AxisSectHzEntity _abstractEntity;
        /// <summary>
        /// Compared by exact, case-sensitive Equals against "C", "S" and "SRC"; it must be set
        /// before isPossibleConnect or either CalcInsideJoint is called, and any other value makes
        /// every material branch fall through.
        /// </summary>
        protected String _materialType;
        /// <summary>
        /// Set only by the three-argument constructor and exposed read-only through AxisSectDB; it
        /// supplies NewNodeMap, GetNewNode and AxisDir for node and axis geometry.
        /// </summary>
        protected AxisSectDB _axisSectDB;

        /// <summary>
        /// The base returns null, so callers that need the outline rely on a derived override.
        /// </summary>
        public virtual Point2DList PointList
        {
            get
            {
                return null;
            }
        }
        public AxisSectHzEntity AbstractEntity
        {
            get
            {
                return _abstractEntity;
            }
            set
            {
                _abstractEntity = value;
            }
        }
        public string MaterialType
        {
            get
            {
                return _materialType;
            }
            set
            {
                _materialType = value;
            }
        }
        /// <summary>
        /// The four corner properties default to a fresh Point2D and discard assignments; GetLU2RU
        /// reads them, so derived overrides decide where DrawText places the name.
        /// </summary>
        public virtual Point2D LU
        {
            get
            {
                return new Point2D();
            }
            set
            {

            }
        }
        public virtual Point2D LD
        {
            get
            {
                return new Point2D();
            }
            set
            {

            }
        }
        public virtual Point2D RU
        {
            get
            {
                return new Point2D();
            }
            set
            {

            }
        }
        public virtual Point2D RD
        {
            get
            {
                return new Point2D();
            }
            set
            {

            }
        }

        /// <summary>
        /// Symmetric table: C pairs with C or SRC, S with S or SRC, and SRC with all three, so C
        /// with S is false either way round. For example _materialType "S" with matlType "C" enters
        /// the S branch, fails its test, and returns false; any unknown string also gives false.
        /// </summary>
        public bool isPossibleConnect(String matlType)
        {
            if (_materialType.Equals("C"))
            {
                if (matlType.Equals("C") || matlType.Equals("SRC"))
                    return true;
            }
            if (_materialType.Equals("S"))
            {
                if (matlType.Equals("S") || matlType.Equals("SRC"))
                    return true;
            }
            if (_materialType.Equals("SRC"))
            {
                if (matlType.Equals("S") || matlType.Equals("C") || matlType.Equals("SRC"))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// The base returns null; CalcInsideJoint passes this result as the partner of a concrete
        /// pass, so the steel-side override determines what that pass receives.
        /// </summary>
        public virtual DrawSectSteelBeam CastSteel()
        {
            return null;
        }
        public virtual DrawSectRCHorizontalMemb CastRC()
        {
            return null;
        }
        /// <summary>
        /// In the base this ignores the node key and direction and forwards to the parameterless
        /// CastRC.
        /// </summary>
        public virtual DrawSectRCHorizontalMemb CastRC(int curNodeKey, Vector2D m2Dir)
        {
            return CastRC();
        }


        public AbsDrawSectHorizontalMember()
        {

        }
        public AxisSectDB AxisSectDB
        {
            get
            {
                return this._axisSectDB;
            }
        }
        /// <summary>
        /// Chains to the parameterless constructor, then stores the database, key and entity; the
        /// entity goes through the AbstractEntity setter.
        /// </summary>
        public AbsDrawSectHorizontalMember(AxisSectDB axisSectDB, int membKey, AxisSectHzEntity ent)
            : this()
        {
            _axisSectDB = axisSectDB;
            MemberKey = membKey;
            AbstractEntity = ent;
        }
        /// <summary>
        /// Orders the end nodes so nd1 is the start: if startNodeID equals NodeIDL the vector runs
        /// left to right, and any other ID is treated as the right end, reversing it. For example,
        /// left (0,0), right (0,5) and start at the right gives vector (0,-5), and the result is
        /// that vector's GetRad2PI.
        /// </summary>
        protected double GetAngle(int startNodeID, AxisSectHzEntity entity)
        {

            Node nd1 = null;
            Node nd2 = null;
            if (startNodeID == entity.NodeIDL)
            {
                _axisSectDB.NewNodeMap.TryGetValue(entity.NodeIDL, out nd1);
                _axisSectDB.NewNodeMap.TryGetValue(entity.NodeIDR, out nd2);
            }
            else
            {
                _axisSectDB.NewNodeMap.TryGetValue(entity.NodeIDR, out nd1);
                _axisSectDB.NewNodeMap.TryGetValue(entity.NodeIDL, out nd2);
            }
            Vector2D vt = new Vector2D(nd2.X - nd1.X, nd2.Y - nd1.Y);
            return vt.GetRad2PI;

        }

        /// <summary>
        /// Forwards with a depth scale of 1.0; derived types override the two-argument form, which
        /// does nothing in the base.
        /// </summary>
        virtual public void SetDrawingType(int type)
        {
            SetDrawingType(type, 1.0);
        }
        virtual public void SetDrawingType(int type, double depthScale) { }

        /// <summary>
        /// All three Draw overloads are empty in the base; a derived type draws its own outline.
        /// </summary>
        virtual public void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal) { }
        virtual public void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale) { }
        virtual public void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale, MemberType memberType, double dimLoc, bool drawDim) { }

        /// <summary>
        /// The caller must pass an array of at least four elements; the order LU, LD, RD, RU is the
        /// index layout DrawText expects (0 upper-left, 1 lower-left, 2 lower-right, 3
        /// upper-right).
        /// </summary>
        virtual public void GetLU2RU(ref Point2D[] LU2RU)
        {
            LU2RU[0] = LU;
            LU2RU[1] = LD;
            LU2RU[2] = RD;
            LU2RU[3] = RU;
        }
        /// <summary>
        /// Chooses placement settings by entity kind, checked as column, girder, beam, then brace.
        /// It finds a point at locRatio along the upper or lower edge, offsets it across the edge,
        /// maps it to drawing coordinates, and hands it to DrawPreText or DrawCadText.
        /// </summary>
        public void DrawText(Point2D[] LU2RU, bool isCadDrawing, VCadDrawTool da, double[] myP, double[] scale, double[] addVal, double locPerpDistFactor, TextStyle textStyle, TextLayerStyle layerStyle)
        {
            // Selects the edge: 0 measures along the upper edge LU–RU and uses offset point 0 with
            // MIDDLERIGHT, 1 measures along the lower edge LD–RD with symbol clearance and uses
            // offset point 1 with MIDDLELEFT.
            int count = 0;
            double locRatio = 0; // 1/n (0 <= n <= 1 : 0%~100%)
            double distFromSectpt = 0;
            double symbolHeightPlusMargin = 0.0;
            NameLocInSectionViw dirLoc = NameLocInSectionViw.NONE;

            // 속성
            if (EntityKindFinder.IsColumn(_abstractEntity.Kind) == true)
            {
                if (ParaManager.Instance.SectionStyle.ColumnNameLocation.NameLocation == VtEntityNameLocation.RIGHT_BOTTOM)
                {
                    // Column names at RIGHT_BOTTOM stay on the upper edge; the symbol clearance is
                    // added only for CAD output, and preview output gets zero.
                    symbolHeightPlusMargin = (isCadDrawing == true) ? textStyle.Height * textStyle.Ratio : 0;
                }
                else
                {
                    count = 1;
                    symbolHeightPlusMargin = (textStyle.Height * textStyle.Ratio);
                }
                dirLoc = ParaManager.Instance.SectionStyle.DirectionEtc.ColumnNameLoc;
                // LocPercent is a percentage turned into a fraction of the edge length, e.g. 30
                // becomes 0.3.
                locRatio = ParaManager.Instance.SectionStyle.ColumnNameLocation.LocPercent / 100f;
                distFromSectpt = ParaManager.Instance.SectionStyle.ColumnNameLocation.Distance;
            }
            else if (EntityKindFinder.IsGirder(_abstractEntity.Kind) == true)
            {
                if (ParaManager.Instance.SectionStyle.GirderNameLocation.NameLocation == HzEntityNameLocation.DOWN_RIGHT)
                {
                    count = 1;
                    symbolHeightPlusMargin = (textStyle.Height * textStyle.Ratio);
                }
                dirLoc = ParaManager.Instance.SectionStyle.DirectionEtc.GirderNameLoc;
                locRatio = ParaManager.Instance.SectionStyle.GirderNameLocation.LocPercent / 100f;
                distFromSectpt = ParaManager.Instance.SectionStyle.GirderNameLocation.Distance;
            }
            else if (EntityKindFinder.IsBeam(_abstractEntity.Kind) == true)
            {
                if (ParaManager.Instance.SectionStyle.BeamNameLocation.NameLocation == HzEntityNameLocation.DOWN_RIGHT)
                {
                    count = 1;
                    symbolHeightPlusMargin = (textStyle.Height * textStyle.Ratio);
                }
                // Beam visibility comes from DirectionEtc.GirderNameLoc, the same setting girders
                // use.
                dirLoc = ParaManager.Instance.SectionStyle.DirectionEtc.GirderNameLoc;
                locRatio = ParaManager.Instance.SectionStyle.BeamNameLocation.LocPercent / 100f;
                distFromSectpt = ParaManager.Instance.SectionStyle.BeamNameLocation.Distance;
            }
            else if (EntityKindFinder.IsBrace(_abstractEntity.Kind) == true)
            {
                // Braces use the lower edge unless RIGHT_BOTTOM is chosen, and their visibility is
                // an on/off switch mapped to ALL_FLR or NONE, so DrawCadText never applies floor
                // filtering to braces.
                if (ParaManager.Instance.SectionStyle.BraceNameLocation.NameLocation != VtEntityNameLocation.RIGHT_BOTTOM)
                {
                    count = 1;
                    symbolHeightPlusMargin = (textStyle.Height * textStyle.Ratio);
                }

                if (ParaManager.Instance.SectionStyle.DirectionEtc.BraceNameVisable)
                {
                    dirLoc = NameLocInSectionViw.ALL_FLR;
                }
                else
                {
                    dirLoc = NameLocInSectionViw.NONE;
                }
                locRatio = ParaManager.Instance.SectionStyle.BraceNameLocation.LocPercent / 100f;
                distFromSectpt = ParaManager.Instance.SectionStyle.BraceNameLocation.Distance;
            }
            // 표시를 하지 않는다.
            if (dirLoc == NameLocInSectionViw.NONE)
            {
                return;
            }

            Point2D point_LeftUP = LU2RU[0];
            Point2D point_LeftDn = LU2RU[1];
            Point2D point_RightDn = LU2RU[2];
            Point2D point_RightUp = LU2RU[3];

            // 이름의 위치
            double tempLineLength = 0.0;
            double newPtX = 0; double newPtY = 0;

            Point2D[] angleDir = new Point2D[0];
            // Angle of the upper edge LU→RU in degrees. Above 90 and up to 270 the edge points
            // leftward, so the edges are measured from their right ends and the endpoints go to
            // the text routines swapped; for example LU (0,0) and RU (-10,0) give 180 and take
            // this branch.
            double angleFromTwoPoint = Geo2D.GetAngle(point_RightUp.x - point_LeftUP.x, point_RightUp.y - point_LeftUP.y) * 180 / Math.PI;
            int textJustify = (int)graph_text_just.just_MIDDLERIGHT;
            if (angleFromTwoPoint > 90 && angleFromTwoPoint <= 270)
            {
                switch (count)
                {
                    case 0:
                        // 심벌이 없으면
                        tempLineLength = Geo2D.GetDistance(point_RightUp, point_LeftUP) * locRatio;
                        distFromSectpt = (distFromSectpt + symbolHeightPlusMargin) * locPerpDistFactor;
                        // GetBothPointsOfCrossDirection gives points on both sides of the edge at
                        // that station; element 0 or 1 picks the side, matching the justification
                        // set next to it.
                        angleDir = Geo2D.GetBothPointsOfCrossDirection(point_RightUp, point_LeftUP, distFromSectpt, tempLineLength);
                        newPtX = TransCoord(angleDir[0].x, myP[0], scale[0], addVal[0]);
                        newPtY = TransCoord(angleDir[0].y, myP[1], scale[1], addVal[1]);
                        textJustify = (int)graph_text_just.just_MIDDLERIGHT;
                        break;
                    case 1:
                        // 심벌이 있으면 
                        tempLineLength = Geo2D.GetDistance(point_RightDn, point_LeftDn) * locRatio;
                        distFromSectpt = (distFromSectpt + symbolHeightPlusMargin) * locPerpDistFactor;
                        angleDir = Geo2D.GetBothPointsOfCrossDirection(point_RightDn, point_LeftDn, distFromSectpt, tempLineLength);
                        newPtX = TransCoord(angleDir[1].x, myP[0], scale[0], addVal[0]);
                        newPtY = TransCoord(angleDir[1].y, myP[1], scale[1], addVal[1]);
                        textJustify = (int)graph_text_just.just_MIDDLELEFT;
                        break;
                    default:
                        break;
                }
                // Preview output returns here, so DrawCadText runs only for CAD drawing; the
                // swapped endpoints make the rotation follow the reversed edge.
                if (isCadDrawing == false)
                {
                    DrawPreText(da, newPtX, newPtY, textStyle, layerStyle, point_RightUp, point_LeftUP, textJustify);
                    return;
                }
                DrawCadText(da, dirLoc, newPtX, newPtY, point_RightUp, point_LeftUP, textStyle, myP, scale, addVal, textJustify);                
                return;
            }
            // Edge angles outside 90–270 degrees measure from the left ends, mirroring the branch
            // above with the endpoints in natural order.
            switch (count)
            {
                case 0:
                    // 심벌이 없으면 
                    tempLineLength = Geo2D.GetDistance(point_LeftUP, point_RightUp) * locRatio;
                    distFromSectpt = (distFromSectpt + symbolHeightPlusMargin) * locPerpDistFactor;
                    angleDir = Geo2D.GetBothPointsOfCrossDirection(point_LeftUP, point_RightUp, distFromSectpt, tempLineLength);
                    newPtX = TransCoord(angleDir[0].x, myP[0], scale[0], addVal[0]);
                    newPtY = TransCoord(angleDir[0].y, myP[1], scale[1], addVal[1]);
                    textJustify = (int)graph_text_just.just_MIDDLERIGHT;
                    break;
                case 1:
                    // 심벌이 있으면 
                    tempLineLength = Geo2D.GetDistance(point_LeftDn, point_RightDn) * locRatio;
                    distFromSectpt = (distFromSectpt + symbolHeightPlusMargin) * locPerpDistFactor;
                    angleDir = Geo2D.GetBothPointsOfCrossDirection(point_LeftDn, point_RightDn, distFromSectpt, tempLineLength);
                    newPtX = TransCoord(angleDir[1].x, myP[0], scale[0], addVal[0]);
                    newPtY = TransCoord(angleDir[1].y, myP[1], scale[1], addVal[1]);
                    textJustify = (int)graph_text_just.just_MIDDLELEFT;
                    break;
                default:
                    break;
            }
            if (isCadDrawing == false)
            {
                DrawPreText(da, newPtX, newPtY, textStyle, layerStyle, point_LeftUP, point_RightUp, textJustify);
                return;
            }
            DrawCadText(da, dirLoc, newPtX, newPtY, point_LeftUP, point_RightUp, textStyle, myP, scale, addVal, textJustify);                
        }

        /// <summary>
        /// Builds three strings: the entity name, the member number read from MemberKey, and the
        /// name with "(n)" appended unless the name already contains that exact text anywhere. For
        /// example "G1" with number 3 gives "G1(3)", while "G1(3)" stays unchanged.
        /// </summary>
        private void DrawPreText(VCadDrawTool DA, double x, double y, TextStyle textStyle, TextLayerStyle layerStyle, Point2D pLU, Point2D pRU, int justify)
        {

            // 속성
            int memberKind = Const.GetMemberKindFromUniqueID(MemberKey);
            int memberNo = Const.GetEntityNumFromUniqueID(MemberKey);

            string strName = AbstractEntity.Name;
            string strNo = String.Format("{0}", memberNo);
            string strNmNo = "";
            if (AbstractEntity.Name.Contains(String.Format("({0})", strNo)) == false)
            {
                strNmNo = String.Format("{0}({1})", AbstractEntity.Name, memberNo);
            }
            else
            {
                strNmNo = AbstractEntity.Name;
            }
            string tp = string.Empty;
            // Picks the layer prefix from the kind in MemberKey; kinds not listed leave it empty,
            // so the layers are named by their suffix alone.
            switch (memberKind)
            {
                case (int)MEMBER_KIND.BEAM:
                case (int)MEMBER_KIND.BEAMSUB:
                    tp = "BEMSPAN";
                    break;
                case (int)MEMBER_KIND.COL:
                    tp = "COLUMN";
                    break;
                case (int)MEMBER_KIND.BRC:
                    tp = "BRACE";
                    break;
                case (int)MEMBER_KIND.WALL:
                case (int)MEMBER_KIND.WALLSUB:
                    tp = "WALL";
                    break;
                case (int)MEMBER_KIND.ISOFOOT:
                    tp = "ISOFOOTING";
                    break;
                default:
                    break;
            }

            // 좌표
            double angleFromTwoPoint = Geo2D.GetAngle(pRU.x - pLU.x, pRU.y - pLU.y) * 180 / Math.PI;

            // All three texts share position, angle, justification, ratio and color, and each is
            // drawn right after its layer is added; the name-only and number-only layers are
            // frozen as they are added, while the combined-text layer is not frozen here.
            DA.AddLayer(tp + "_pGN", layerStyle.Color);
            DA.DrawText2(strNmNo, x, y, textStyle.Name, angleFromTwoPoint, justify, textStyle.Ratio, layerStyle.Color);

            VDrawI5.vdLayer layer = DA.AddLayer(tp + "_pG", layerStyle.Color);
            layer.Frozen = true;
            DA.DrawText2(strName, x, y, textStyle.Name, angleFromTwoPoint, justify, textStyle.Ratio, layerStyle.Color);

            VDrawI5.vdLayer layer2 = DA.AddLayer(tp + "_pN", layerStyle.Color);
            layer2.Frozen = true;
            DA.DrawText2(strNo, x, y, textStyle.Name, angleFromTwoPoint, justify, textStyle.Ratio, layerStyle.Color);                
            
        }

        /// <summary>
        /// The rotation is the edge angle for braces, or for any kind when column text is not set
        /// to lateral; otherwise it stays 0. symbolLoc then decides whether to draw: ALL_FLR always
        /// draws with MIDDLERIGHT and ignores justify, while the floor cases draw only when a
        /// neighbouring floor is absent.
        /// </summary>
        private void DrawCadText(VCadDrawTool DA, NameLocInSectionViw symbolLoc, double x, double y, Point2D pLU, Point2D pRU, TextStyle textStyle, double[] myP, double[] scale, double[] addVal, int justify)
        {
            string strName = this.AbstractEntity.Name;
            int floor;
            int otherFloor;
            double textRotationAngle = 0;

            bool isBrace = (int)MEMBER_KIND.BRC == Const.GetMemberKindFromUniqueID(MemberKey);
            bool isNotLateralColumnTextRotation = !ParaManager.Instance.SectionStyle.ColumnNameLocation.ColumnTextLaterally;
            if (isBrace || isNotLateralColumnTextRotation)
            {
                textRotationAngle = Geo2D.GetAngle(pRU.x - pLU.x, pRU.y - pLU.y) * 180 / Math.PI;
            }
            switch (symbolLoc)
            {
                case NameLocInSectionViw.NONE:
                    break;
                case NameLocInSectionViw.ALL_FLR:
                    DA.DrawText(strName, x, y, textStyle.Name, textRotationAngle, (int)graph_text_just.just_MIDDLERIGHT, textStyle.Ratio);
                    break;
                case NameLocInSectionViw.LOWEST_FLR:
                    floor = Const.GetFloorFromUniqueID(MemberKey);
                    // Floor numbers skip zero, so below floor 1 is -1; for example floor 3 checks
                    // 2, and the name is drawn only if that floor does not exist.
                    otherFloor = (floor == 1) ? -1 : floor - 1;
                    if (DBManager.Instance.ExistFloor(otherFloor) == false)
                    {
                        DA.DrawText(strName, x, y, textStyle.Name, textRotationAngle, justify, textStyle.Ratio);
                    }
                    break;
                case NameLocInSectionViw.TOPEST_FLR:
                    if (EntityKindFinder.IsColumn(this.AbstractEntity.Kind))
                    {
                        floor = Const.GetFloorFromUniqueID(MemberKey);
                        // Columns check two floors up, with -2 mapping to 1, e.g. floor 4 checks 6
                        // and -1 checks 1. When that floor is absent, y is replaced by the mapped
                        // Y of the right-end node, so the text sits at that node's height instead
                        // of the computed offset point.
                        otherFloor = (floor == -2) ? 1 : floor + 2;
                        if (DBManager.Instance.ExistFloor(otherFloor) == false)
                        {
                            Node baseNode = null;
                            this._axisSectDB.GetNewNode(this.AbstractEntity.NodeIDR, ref baseNode);
                            y = TransCoord(baseNode.Y, myP[1], scale[1], addVal[1]);
                            DA.DrawText(strName, x, y, textStyle.Name, textRotationAngle, justify, textStyle.Ratio);
                        }
                    }
                    else
                    {
                        floor = Const.GetFloorFromUniqueID(MemberKey);
                        // Other kinds check the next floor, with -1 mapping to 1; for example
                        // floor 2 checks 3.
                        otherFloor = (floor == -1) ? 1 : floor + 1;
                        if (DBManager.Instance.ExistFloor(otherFloor) == false)
                        {
                            DA.DrawText(strName, x, y, textStyle.Name, textRotationAngle, justify, textStyle.Ratio);
                        }
                    }


                    break;
            }

        }

        /// <summary>
        /// These corner getters and the two distance getters return zero values in the base;
        /// derived types supply real geometry.
        /// </summary>
        protected virtual Point2D GetPoint_LeftUp()
        {
            return new Point2D();
        }
        protected virtual Point2D GetPoint_LeftDn()
        {
            return new Point2D();
        }
        protected virtual Point2D GetPoint_RightUp()
        {
            return new Point2D();
        }
        protected virtual Point2D GetPoint_RightDn()
        {
            return new Point2D();
        }
        virtual public double GetDistance_Up()
        {
            return 0;
        }
        virtual public double GetDistance_Dn()
        {
            return 0;
        }

        /// <summary>
        /// The joint hooks are empty in the base; the public CalcInsideJoint methods below decide
        /// which of them run for a pair of members.
        /// </summary>
        virtual public void CalcInsideJointOperateOneMember(ref AbsDrawSectVerticalMember col,
            ref Point2D[] m1Pts,
            ref Point2D[] m2Pts,
            ref bool isAlreadyM2,
            ref int m1ColIndex,
            ref int m2ColIndex)
        {
        }
        virtual public void CalcInsideJointOneMember(int nodeKey)
        {
        }

        // 딴 멤버가 바로 자신에게 붙어 있는 경우는 
        // 이쪽 함수로..
        virtual public void CalcInsideJointOneMember(int nodeKey, ref AbsDrawSectVerticalMember col)
        {
        }

        /// <summary>
        /// C with C or SRC runs the concrete pass. S with S or SRC runs the steel pass, and when m2
        /// is SRC and steelcode.SubDisplayMethod is 2, m2 also runs its concrete pass against this
        /// member's CastSteel result. SRC runs the steel pass when m2 is S or SRC, then the
        /// concrete pass whatever m2 is. C with S and S with C do nothing.
        /// </summary>
        public void CalcInsideJoint(int curNodeKey,
            ref AbsDrawSectHorizontalMember m2)
        {
            if (_materialType.Equals("C"))
            {
                if (m2.MaterialType.Equals("C") || m2.MaterialType.Equals("SRC"))
                    this.CalcInsideJointForConcrete(curNodeKey, ref m2);
            }
            if (_materialType.Equals("S"))
            {
                if (m2.MaterialType.Equals("S") || m2.MaterialType.Equals("SRC"))
                {
                    this.CalcInsideJointForSteel(curNodeKey, ref m2);
                    if (m2.MaterialType.Equals("SRC") &&
                        ParaManager.Instance.steelcode.SubDisplayMethod == 2)
                    {
                        // Passed through a local because a ref argument needs a variable; any
                        // reassignment by the callee is discarded.
                        AbsDrawSectHorizontalMember aSub = this.CastSteel();
                        m2.CalcInsideJointForConcrete(curNodeKey, ref aSub);
                    }
                }
            }
            if (_materialType.Equals("SRC"))
            {
                if (m2.MaterialType.Equals("S") || m2.MaterialType.Equals("SRC"))
                {
                    this.CalcInsideJointForSteel(curNodeKey, ref m2);
                }
                this.CalcInsideJointForConcrete(curNodeKey, ref m2);
            }
            return;
        }

        /// <summary>
        /// The steel pass runs only when both sides are S or SRC; the SRC hook runs separately
        /// whenever either side is SRC, so C with SRC skips steel but still runs the SRC hook.
        /// </summary>
        public void CalcInsideJointSteelForColumnColumn(int curNodeKey, ref AbsDrawSectHorizontalMember m2)
        {
            bool isSteel = this._materialType.Equals("S") || this._materialType.Equals("SRC");
            bool isM2Steel = m2._materialType.Equals("S") || m2._materialType.Equals("SRC");
            if (isSteel)
            {
                if (isM2Steel)
                {
                    this.CalcInsideJointForSteel(curNodeKey, ref m2);
                }
            }
            if (this._materialType.Equals("SRC") || m2._materialType.Equals("SRC"))
            {
                this.CalcInsideJointForSRCForColumnColumn(curNodeKey, ref m2);
            }
        }
        virtual public void CalcInsideJointForSRCForColumnColumn(int curNodeKey, ref AbsDrawSectHorizontalMember m2){}

        /// <summary>
        /// Unlike the two-member form, C and S here ignore m2's material. Only SRC checks it,
        /// running concrete when m2 is C or SRC and then steel when m2 is S or SRC, so SRC with SRC
        /// runs both in that order.
        /// </summary>
        public void CalcInsideJoint(int curNodeKey,
            ref AbsDrawSectHorizontalMember m2,
            ref AbsDrawSectVerticalMember col)
        {
            if (_materialType.Equals("C"))
            {
                CalcInsideJointForConcrete(curNodeKey, ref m2, ref col);
            }
            else if (_materialType.Equals("S"))
            {
                CalcInsideJointForSteel(curNodeKey, ref m2, ref col);
            }
            else if (_materialType.Equals("SRC"))
            {
                switch (m2.MaterialType)
                {
                    case "C":
                    case "SRC":
                        CalcInsideJointForConcrete(curNodeKey, ref m2, ref col);
                        break;
                }
                switch (m2.MaterialType)
                {
                    case "S":
                    case "SRC":
                        CalcInsideJointForSteel(curNodeKey, ref m2, ref col);
                        break;
                }
            }
            return;
        }
        /// <summary>
        /// Main, column and the other role tests differ in source: IsMainMember and IsColumnMember
        /// read MemberKey through Const, while IsGirderMember and IsBraceMember read the entity
        /// kind.
        /// </summary>
        public bool IsMainMember()
        {
            return (Const.IsColumn(MemberKey) || Const.IsEleBem(MemberKey) || Const.IsSpaBem(MemberKey));
        }
        public bool IsColumnMember()
        {
            return Const.IsColumn(this.MemberKey);
        }
        public bool IsGirderMember()
        {
            return EntityKindFinder.IsGirder(_abstractEntity.Kind);
        }
        public bool IsBraceMember()
        {
            return EntityKindFinder.IsBrace(_abstractEntity.Kind);
        }
        virtual public void CalcInsideJointForConcrete(int curNodeKey, ref AbsDrawSectHorizontalMember m2)
        {
        }
        virtual public void CalcInsideJointForSteel(int curNodeKey, ref AbsDrawSectHorizontalMember m2)
        {
        }
        virtual protected void CalcInsideJointForConcrete(int curNodeKey,
            ref AbsDrawSectHorizontalMember m2,
            ref AbsDrawSectVerticalMember col)
        {
        }
        virtual public void CalcInsideJointForSteel(int curNodeKey,
            ref AbsDrawSectHorizontalMember m2,
            ref AbsDrawSectVerticalMember col)
        {
        }

        virtual protected void CalcInsideJointOperate(ref AbsDrawSectVerticalMember col,
            ref Point2D[] m1Pts,
            ref Point2D[] m2Pts,
            ref bool isAlreadyM2,
            ref int m1ColIndex,
            ref int m2ColIndex)
        {
        }

        virtual public void CalcVisibleHiddenLineFromColumn(Point2DList upCol)
        {
        }

        virtual protected void CalcVisibleHiddenLine(Point2DList upCol, ref Point2DList ptList, ref T_Bool_List dispList)
        {
        }
        /// <summary>
        /// Scans consecutive segments in order and the first match wins. A point on segment i..i+1
        /// by Is_InLine2D is inserted at i+1 in both lists with display flag true, keeping them
        /// aligned, and returns true. A point equal within 1e-5 to an endpoint reports that index
        /// and returns false. No match, including lists under two points, gives -1; e.g.
        /// (0,0),(10,0) with (4,0) inserts at 1.
        /// </summary>
        protected bool InsertPoint(Point2D insertPt, ref int insertIndex, ref Point2DList ptList, ref T_Bool_List dispList)
        {
            for (int i = 0; i < ptList.Count - 1; i++)
            {
                Point2D pLeft = ptList[i];
                Point2D pRight = ptList[i + 1];
                // The in-line test runs before the endpoint tests, so for a point at an endpoint
                // the outcome depends on whether Is_InLine2D accepts endpoints.
                if (Geo2D.Is_InLine2D(pLeft, pRight, insertPt))
                {
                    ptList.Insert(i + 1, insertPt);
                    dispList.Insert(i + 1, true);
                    insertIndex = i+1;
                    return true;
                }
                else if (pLeft.Equals(insertPt, 1e-5))
                {
                    insertIndex = i;
                    return false;
                }
                else if (pRight.Equals(insertPt, 1e-5))
                {
                    insertIndex = i+1;
                    return false;
                }
            }
            insertIndex = -1;
            return false;
        }

        /// <summary>
        /// 멤버에서 컬럼으로 교점이 몇개냐 를 체크 하여 리턴
        /// </summary>
        public int CountIntersectPointFromMemberToColumn(Point2DList colPts, Point2D startBeamPt, Point2D targetBeamPt, bool isExtenededBeamLine, ref Point2D intersectPt)
        {
            // Treats colPts as a closed polygon whose last edge returns to the first point, and
            // intersects each edge with the member line, extended when isExtenededBeamLine and as
            // a segment otherwise. Hits are counted unless targetBeamPt equals that edge's
            // endpoint, the counted hit nearest startBeamPt goes to intersectPt, and intersectPt
            // stays NULL when none counts.
            intersectPt.NULL = true;
            Point2D maintargetPt = new Point2D();
            maintargetPt.NULL = true;
            // The sentinel exceeds any expected distance, so the first counted hit always replaces
            // it.
            double minDistance = 1E+11;
            int crossCount = 0;

            for (int i = 0; i < colPts.Count; i++)
            {
                Point2D pt1 = colPts[i];
                Point2D pt2 = colPts[(colPts.Count <= i + 1) ? 0 : i + 1];
                bool firstIntersectOK;
                if (isExtenededBeamLine)
                {
                    firstIntersectOK = Geo2D.GetIntersectPointByExtendedFirstLine(startBeamPt, targetBeamPt, pt1, pt2, ref maintargetPt);
                }
                else
                {
                    firstIntersectOK = Geo2D.GetLineIntersectPoint2D(startBeamPt, targetBeamPt, pt1, pt2, ref maintargetPt);
                }

                if (firstIntersectOK)
                {
                    if (!targetBeamPt.Equals(pt1) && !targetBeamPt.Equals(pt2))
                    {
                        crossCount++;
                        double distance = Geo2D.GetDistance(startBeamPt, maintargetPt);
                        if (minDistance > distance)
                        {
                            intersectPt = maintargetPt;
                            minDistance = distance;
                        }
                    }
                }
            }
            return crossCount;
        }

        /// <summary>
        /// Through each column point it forms a second point shifted by diff and intersects that
        /// line with the extended member line, keeping the hit farthest from startBeamPt. On a tie
        /// within IsZero it prefers the column point nearer targetBeamPt. Both outputs stay NULL if
        /// nothing intersects.
        /// </summary>
        public void GetMiddleIntersectPointWithLongDistance(
            Point2DList colPts,
            Point2D startBeamPt,
            Point2D targetBeamPt,
            ref Point2D newTarPt,
            ref Point2D longColPt)
        {
            newTarPt.NULL = true;
            longColPt.NULL = true;
            // Only the direction of diff matters, because both lines are extended before
            // intersecting, so the length 10 does not affect the result.
            Point2D[] pts = Geo2D.GetVerticalPoints(targetBeamPt, startBeamPt, 10, true);
            Vector2D diff = new Vector2D(targetBeamPt, pts[0]);

            Point2D maintargetPt = new Point2D();
            for (int i = 0; i < colPts.Count; i++)
            {
                Point2D pt1 = colPts[i].Offset(diff.x, diff.y);
                if (Geo2D.GetIntersectPointByExtendedBothLine(colPts[i], pt1, startBeamPt, targetBeamPt, ref maintargetPt))
                {
                    if (!newTarPt.NULL)
                    {
                        double cDist = Geo2D.GetDistance(startBeamPt, maintargetPt);
                        double eDist = Geo2D.GetDistance(startBeamPt, newTarPt);
                        if (cDist > eDist)
                        {
                            newTarPt = maintargetPt;
                            longColPt = colPts[i];
                        }
                        else if (GMU2D.IsZero(cDist - eDist) == true)
                        {
                            if (Geo2D.GetDistance(targetBeamPt, colPts[i]) < Geo2D.GetDistance(targetBeamPt, longColPt))
                            {
                                newTarPt = maintargetPt;
                                longColPt = colPts[i];
                            }
                        }

                    }
                    else
                    {
                        newTarPt = maintargetPt;
                        longColPt = colPts[i];
                    }
                }
            }
        }

        /// <summary>
        /// colPts 은 벽체 선형(또는 굽은선),startBeamPt 에서 targetBeamPt 로 교차점을 맞추어주는 코드
        /// newTarPt은 교차점중에서 가장 짧은 거리의 교차점,longColPt은 newTarPt과 교차하는 최초의 colPts 의 찾아낸 한점
        /// </summary>
        public void GetMiddleIntersectPointWithShortestCrossDistance(
            Point2DList colPts,
            Point2D startBeamPt,
            Point2D targetBeamPt,
            ref Point2D newTarPt,
            ref Point2D longColPt)
        {
            // The large start value makes the first column point win, so any non-empty colPts
            // yields a result; empty colPts leaves both outputs NULL.
            double minDist = 1E+11;
            newTarPt.NULL = true;
            longColPt.NULL = true;
            Point2D[] pts = Geo2D.GetVerticalPoints(targetBeamPt, startBeamPt, 10, true);
            Vector2D diff = new Vector2D(targetBeamPt, pts[0]);

            for (int i = 0; i < colPts.Count; i++)
            {
                // Projects each column point onto the member line and keeps the one whose distance
                // to its projection is smallest; ties within IsZero go to the column point nearer
                // startBeamPt.
                Point2D tarPt = Geo2D.GetProjectedPoint(targetBeamPt, startBeamPt, colPts[i]);
                double dist = Geo2D.GetDistance(colPts[i], tarPt);
                if (minDist > dist)
                {
                    minDist = dist;
                    newTarPt = tarPt;
                    longColPt = colPts[i];
                }
                else if (GMU2D.IsZero(minDist - dist) == true)
                {
                    if (Geo2D.GetDistance(startBeamPt, colPts[i]) < Geo2D.GetDistance(startBeamPt, longColPt))
                    {
                        newTarPt = tarPt;
                        longColPt = colPts[i];
                    }
                }
            }
        }

        // 포인트를 스케일 하여 뿌리기.
        protected double TransCoord(double val, double myP, double scale, double addVal)
        {
            // For example val 12, myP 10, scale 0.5 and addVal 100 give (12 − 10) × 0.5 + 100 =
            // 101.
            return ((val - myP) * scale + addVal);
        }
        /// <summary>
        /// Index 0 of myP, scale and addVal applies to x and index 1 to y, as everywhere TransCoord
        /// is used; the other overload omits the line type arguments.
        /// </summary>
        protected void DrawLineAsTranslatedCoord(VCadDrawTool DA, Point2D s, Point2D e, double[] myP, double[] scale, double[] addVal, short lineType, double lineTypeScale)
        {
            DA.DrawLine(TransCoord(s.x, myP[0], scale[0], addVal[0]), TransCoord(s.y, myP[1], scale[1], addVal[1]), TransCoord(e.x, myP[0], scale[0], addVal[0]), TransCoord(e.y, myP[1], scale[1], addVal[1]), lineType, lineTypeScale);
        }
        protected void DrawLineAsTranslatedCoord(VCadDrawTool DA, Point2D s, Point2D e, double[] myP, double[] scale, double[] addVal)
        {
            DA.DrawLine(TransCoord(s.x, myP[0], scale[0], addVal[0]), TransCoord(s.y, myP[1], scale[1], addVal[1]), TransCoord(e.x, myP[0], scale[0], addVal[0]), TransCoord(e.y, myP[1], scale[1], addVal[1]));
        }
        public string XY
        {
            get
            {
                // Returns ToString(), which gives the type name unless a derived type overrides
                // it.
                return this.ToString();
            }
        }

        /// <summary>
        /// These defaults return null or false, so callers must handle members whose derived type
        /// lacks an override.
        /// </summary>
        public virtual Point2DList GetContiousLinePoints()
        {
            return null;
        }
        public virtual bool GetSectionValue(ref double upWidth, ref double dnWidth, ref List<KeyValuePair<double, bool>> sectDistList)
        {
            return false;
        }

        protected Vector2D GetMemberDir()
        {
            // Columns take the section axis direction rotated by RotateR90; all other members use
            // the fixed (0,1).
            if (Const.IsColumn(MemberKey))
                return this._axisSectDB.AxisDir.RotateR90;
            else
                return new Vector2D(0, 1);
        }


        /// <summary>
        /// 멤버가 시작되는 부분과, 끝 부분의 폭정보를 가지고, 하나의 Polyline 으로 보가 그리질수 있도록....
        /// </summary>
        public virtual void InitializeMemberEnd(int position)
        {
        }

        public virtual bool GetSteelMembDrawSetting(ref SteelMembDrawSetting set)
        {
            // Overwrites the caller's reference with null before returning false, so callers must
            // check the result before using set.
            set = null;
            return false;
        }

        /// <summary>
        /// Returns the member direction pointing away from nodeKey: NodeIDL gives left→right, and
        /// any other key gives right→left. For example L (0,0), R (3,4) with nodeKey NodeIDR gives
        /// (-3,-4). A default Vector2D comes back if either node is missing from NewNodeMap.
        /// </summary>
        public Vector2D GetVector2D(int nodeKey)
        {
            Vector2D vt = new Vector2D();
            Node ndL;
            if (!_axisSectDB.NewNodeMap.TryGetValue(this._abstractEntity.NodeIDL, out ndL))
                return vt;
            Node ndR;
            if (!_axisSectDB.NewNodeMap.TryGetValue(this._abstractEntity.NodeIDR, out ndR))
                return vt;
            Point2D p1 = new Point2D(ndL.X, ndL.Y);
            Point2D p2 = new Point2D(ndR.X, ndR.Y);
            if (nodeKey == this._abstractEntity.NodeIDL)
            {
                vt = new Vector2D(p1, p2);
            }
            else
            {
                vt = new Vector2D(p2, p1);
            }
            return vt;
        }

        public virtual void SetMiddlePointAsNullPoint(bool isLeftPt, bool isRightPt)
        {

        }

        /// <summary>
        /// Uses the same per-kind LocPercent as DrawText but no cross offset, moving dist along
        /// lPt→rPt; for example length 20 at 25 percent gives 5. Kinds matching none of the checks
        /// move a distance of 0.
        /// </summary>
        public Point2D GetTextPosition(Point2D lPt, Point2D rPt)
        {
            double locRatio = 0;
            if (EntityKindFinder.IsColumn(this._abstractEntity.Kind) == true)
            {
                locRatio = ParaManager.Instance.SectionStyle.ColumnNameLocation.LocPercent / 100f;
            }
            else if (EntityKindFinder.IsGirder(this._abstractEntity.Kind) == true)
            {
                locRatio = ParaManager.Instance.SectionStyle.GirderNameLocation.LocPercent / 100f;
            }
            else if (EntityKindFinder.IsBeam(this._abstractEntity.Kind) == true)
            {
                locRatio = ParaManager.Instance.SectionStyle.BeamNameLocation.LocPercent / 100f;
            }
            else if (EntityKindFinder.IsBrace(this._abstractEntity.Kind) == true)
            {
                locRatio = ParaManager.Instance.SectionStyle.BraceNameLocation.LocPercent / 100f;
            }

            double dist = Geo2D.GetDistance(lPt, rPt) * locRatio;
            return Geo2D.GetMovePointInLine(lPt, rPt, dist);
        }
    }
}
