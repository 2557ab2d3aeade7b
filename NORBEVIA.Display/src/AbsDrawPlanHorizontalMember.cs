/*
 * Holds one horizontal plan member, such as a girder, beam, brace or wall, for drawing. It is tied
 * to a MemberKey and an HzEntity, and its material code "C", "S" or "SRC" picks the joint logic.
 * Most geometry and drawing members here are virtual and return null, NullPoint, zero or false, so
 * real outlines and joint math come from derived classes. This base supplies the shared routines:
 * placing the name text from the four corners LU, LD, RD, RU; choosing concrete or steel joint
 * hooks by material in CalcInsideJoint; and finding where a member line meets a column outline. A
 * column outline is either a polygon or a circle given as centre plus one rim point. Drawing maps
 * model coordinates to screen with TransCoord, using index 0 of myP, scale and addVal for x and
 * index 1 for y.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NORBEVIA.MathLib;
using DrawLib;
using VDrawI5;
using DBM = DBMS.AppDB.DataClass.DBManager;
using PARA = DBMS.AppDB.DataClass.ParaManager;
using CONST = DBMS.AppDB.DataClass.Const;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Parameters.Enums;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Settings;

namespace NORBEVIA.Display
{
    public class AbsDrawPlanHorizontalMember
    {
        /// <summary>
        /// Unique ID of the member. DrawPreText decodes it through CONST into a member kind and an
        /// entity number, and IsColumnMember tests it directly, so these work without the entity.
        /// </summary>
        public int MemberKey;
        /// <summary>
        /// Its Kind chooses which PlanStyle name-location settings apply. It must be set before
        /// GetTextPosition, DrawText or the Is*Member checks run, because they read Kind without a
        /// null check.
        /// </summary>
        protected HzEntity _abstractEntity;
        /// <summary>
        /// Material code compared against "C", "S" and "SRC". It must be non-null before
        /// isPossibleConnect or CalcInsideJoint run, since both call Equals on it.
        /// </summary>
        protected string _materialType;
        protected bool _isDrawBraceLeftSymbol;
        protected bool _isDrawBraceRightSymbol;

        public HzEntity AbstractEntity { get { return _abstractEntity; } set { _abstractEntity = value; } }
        /// <summary>
        /// Default geometry: no point list, NullPoint corners and setters that discard the value.
        /// The four-corner DrawText overload and GetLU2RU read LU, LD, RD and RU, so a derived
        /// class must override them for text to land on the member.
        /// </summary>
        public virtual Point2DList PointList { get { return null; } }
        public virtual Point2D LU { get { return Point2D.NullPoint(); } set { } }
        public virtual Point2D LD { get { return Point2D.NullPoint(); } set { } }
        public virtual Point2D RU { get { return Point2D.NullPoint(); } set { } }
        public virtual Point2D RD { get { return Point2D.NullPoint(); } set { } }
        public virtual Point2DList List_U { get { return null; } set { } }
        public virtual Point2DList List_D { get { return null; } set { } }
        public string MaterialType { get { return _materialType; } set { _materialType = value; } }
        public bool IsDrawBraceLeftSymbol { get { return _isDrawBraceLeftSymbol; } set { _isDrawBraceLeftSymbol = value; } }
        public bool IsDrawBraceRightSymbol { get { return _isDrawBraceRightSymbol; } set { _isDrawBraceRightSymbol = value; } }

        /// <summary>
        /// Two codes can connect when they share a material. "C" pairs with "C" or "SRC", "S" pairs
        /// with "S" or "SRC", and "SRC" pairs with all three. For example, this "S" with argument
        /// "C" gives false, and any code outside the three on either side also gives false.
        /// </summary>
        public bool isPossibleConnect(string matlType)
        {
            if (_materialType.Equals("C"))
            {
                if (matlType == "C" || matlType == "SRC")
                    return true;
            }
            if (_materialType.Equals("S"))
            {
                if (matlType == "S" || matlType == "SRC")
                    return true;
            }
            if (_materialType.Equals("SRC"))
            {
                if (matlType == "S" || matlType == "C" || matlType == "SRC")
                    return true;
            }

            return false;
        }


        #region Constructor

        public AbsDrawPlanHorizontalMember() { }
        /// <summary>
        /// Chains to the empty constructor, then stores the key and the entity. The material code
        /// stays null until MaterialType is assigned.
        /// </summary>
        public AbsDrawPlanHorizontalMember(int membKey, HzEntity ent) : this()
        {
            this.MemberKey = membKey;
            this.AbstractEntity = ent;
        }

        #endregion Constructor

        /// <summary>
        /// Empty hooks for member-end setup, drawing-type choice and drawing. A derived class that
        /// does not override them draws nothing.
        /// </summary>
        public virtual void InitializeMemberEnd(int position) { }
        public virtual void SetDrawingType(int type) { }
        public virtual void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal) { }
        public virtual void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, short[] lineType, double[] lineTypeScale) { }

        /// <summary>
        /// Picks LocPercent for the entity's kind from PlanStyle, turns it into a fraction, and
        /// moves that share of the lPt–rPt length from lPt toward rPt. For example, lPt (0,0), rPt
        /// (1000,0) and LocPercent 30 give a distance of 300. A kind that matches none of the four
        /// checks keeps the fraction at 0, so the move distance is 0.
        /// </summary>
        public Point2D GetTextPosition(Point2D lPt, Point2D rPt)
        {
            double locPercent = 0;

            if (EntityKindFinder.IsGirder(_abstractEntity.Kind))
                locPercent = PARA.Instance.PlanStyle.GirderNameLocation.LocPercent / 100.0;
            else if (EntityKindFinder.IsBeam(_abstractEntity.Kind))
                locPercent = PARA.Instance.PlanStyle.BeamNameLocation.LocPercent / 100.0;
            else if (EntityKindFinder.IsBrace(_abstractEntity.Kind))
                locPercent = PARA.Instance.PlanStyle.BraceNameLocation.LocPercent / 100.0;
            else if (EntityKindFinder.IsWall(_abstractEntity.Kind))
                locPercent = PARA.Instance.PlanStyle.WallNameLocation.LocPercent / 100.0;

            double dist = Geo2D.GetDistance(lPt, rPt) * locPercent;
            Point2D textPos = Geo2D.GetMovePointInLine(lPt, rPt, dist);

            return textPos;
        }

        /// <summary>
        /// Packs the corners in the fixed order the other overload indexes by: 0 = LU, 1 = LD, 2 =
        /// RD, 3 = RU. Edge 0→3 is the upper side and edge 1→2 is the lower side.
        /// </summary>
        public void DrawText(string groupName, bool isCadDrawing, VCadDrawTool da, double[] myP, double[] scale, double[] addVal, double locPerpDistFactor, TextStyle textStyle, TextLayerStyle layerStyle)
        {
            Point2D[] LU2RU = new Point2D[4] { this.LU, this.LD, this.RD, this.RU };

            this.DrawText(groupName, isCadDrawing, da, LU2RU, myP, scale, addVal, locPerpDistFactor, textStyle, layerStyle);
        }

        /// <summary>
        /// Reads three settings for the member's kind. symLoc becomes 1 for UP_LEFT and 0
        /// otherwise, locPercent is the fraction along the member, and distFromMember is the
        /// sideways offset. The text is then placed along one edge and offset across it, and the
        /// upper edge's direction decides whether the placement is mirrored.
        /// </summary>
        public virtual void DrawText(string groupName, bool isCadDrawing, VCadDrawTool da, Point2D[] LU2RU, double[] myP, double[] scale, double[] addVal, double locPerpDistFactor, TextStyle textStyle, TextLayerStyle layerStyle)
        {
            int symLoc = 0;
            double locPercent = 0;
            double distFromMember = 0;

            // Code handed to the text call as symLoc whenever the case-0 placement is used. Case 1
            // hands over 24 instead.
            int addVal_Mtext = 21;

            if (EntityKindFinder.IsGirder(_abstractEntity.Kind))
            {
                if (PARA.Instance.PlanStyle.GirderNameLocation.NameLocation == HzEntityNameLocation.UP_LEFT)
                    symLoc = 1;

                locPercent = PARA.Instance.PlanStyle.GirderNameLocation.LocPercent / 100.0;
                distFromMember = PARA.Instance.PlanStyle.GirderNameLocation.Distance;
            }
            else if (EntityKindFinder.IsBeam(_abstractEntity.Kind))
            {
                if (PARA.Instance.PlanStyle.BeamNameLocation.NameLocation == HzEntityNameLocation.UP_LEFT)
                    symLoc = 1;

                locPercent = PARA.Instance.PlanStyle.BeamNameLocation.LocPercent / 100.0;
                distFromMember = PARA.Instance.PlanStyle.BeamNameLocation.Distance;
            }
            else if (EntityKindFinder.IsBrace(_abstractEntity.Kind))
            {
                if (PARA.Instance.PlanStyle.BraceNameLocation.NameLocation == HzEntityNameLocation.UP_LEFT)
                    symLoc = 1;

                locPercent = PARA.Instance.PlanStyle.BraceNameLocation.LocPercent / 100.0;
                distFromMember = PARA.Instance.PlanStyle.BraceNameLocation.Distance;
            }
            else if (EntityKindFinder.IsWall(_abstractEntity.Kind))
            {
                if (PARA.Instance.PlanStyle.WallNameLocation.NameLocation == HzEntityNameLocation.UP_LEFT)
                    symLoc = 1;

                locPercent = PARA.Instance.PlanStyle.WallNameLocation.LocPercent / 100.0;
                distFromMember = PARA.Instance.PlanStyle.WallNameLocation.Distance;
            }

            // baseLinePt starts empty and is filled only inside a switch case. symLoc is only ever
            // 0 or 1 at this point, so one case always runs before the array is indexed.
            double distToMoveText = 0;
            double txtScrPosX = 0;
            double txtScrPosY = 0;
            Point2D[] baseLinePt = new Point2D[0];

            // Direction of the upper edge from LU (0) to RU (3), in degrees.
            double angle = Geo2D.GetAngle(LU2RU[3].x - LU2RU[0].x, LU2RU[3].y - LU2RU[0].y) * 180 / Math.PI;

            // For an edge angle in (90, 270] the placement is measured from the right-hand
            // corners. The text direction is passed as RU→LU, which turns it 180 degrees from the
            // edge so the label does not read upside down.
            if (angle > 90 && angle <= 270)
            {
                switch (symLoc)
                {
                    case 0:
                        // Span from corner 3 toward corner 1, scaled by the location fraction.
                        // distFromMember is scaled by the caller's locPerpDistFactor; for example,
                        // a Distance of 200 with factor 0.5 gives an offset of 100.
                        distToMoveText = Geo2D.GetDistance(LU2RU[3], LU2RU[1]) * locPercent;
                        distFromMember *= locPerpDistFactor;

                        baseLinePt = Geo2D.GetBothPointsOfCrossDirection(LU2RU[3], LU2RU[1], distFromMember, distToMoveText);

                        // Takes the first of the two cross-direction points from
                        // GetBothPointsOfCrossDirection and maps it to screen coordinates.
                        txtScrPosX = TransCoord(baseLinePt[0].x, myP[0], scale[0], addVal[0]);
                        txtScrPosY = TransCoord(baseLinePt[0].y, myP[1], scale[1], addVal[1]);

                        symLoc = addVal_Mtext;

                        break;
                    case 1:
                        // UP_LEFT placement in the mirrored case walks the lower edge from RD (2)
                        // toward LD (1). It takes the second cross-direction point and uses
                        // placement code 24.
                        distToMoveText = Geo2D.GetDistance(LU2RU[2], LU2RU[1]) * locPercent;
                        distFromMember *= locPerpDistFactor;

                        baseLinePt = Geo2D.GetBothPointsOfCrossDirection(LU2RU[2], LU2RU[1], distFromMember, distToMoveText);

                        txtScrPosX = TransCoord(baseLinePt[1].x, myP[0], scale[0], addVal[0]);
                        txtScrPosY = TransCoord(baseLinePt[1].y, myP[1], scale[1], addVal[1]);

                        symLoc = 24;

                        break;
                }

                // The preview path writes three layered label variants, while the CAD path writes
                // a single label with the group name only.
                if (!isCadDrawing)
                    DrawPreText(groupName, da, symLoc, txtScrPosX, txtScrPosY, textStyle, layerStyle, LU2RU[3], LU2RU[0]);
                else
                    DrawCadText(groupName, da, symLoc, txtScrPosX, txtScrPosY, LU2RU[3], LU2RU[0], textStyle, myP, scale, addVal);

                // Returning here keeps the unmirrored placement below from drawing the text a
                // second time.
                return;
            }

            // Normal orientation. Case 0 measures along the upper edge LU→RU and case 1 along the
            // lower edge LD→RD. For example, an edge 1000 long with LocPercent 50 puts the base
            // 500 along from the start corner, then offset across the edge by distFromMember.
            switch (symLoc)
            {
                case 0:
                    distToMoveText = Geo2D.GetDistance(LU2RU[0], LU2RU[3]) * locPercent;
                    distFromMember *= locPerpDistFactor;

                    baseLinePt = Geo2D.GetBothPointsOfCrossDirection(LU2RU[0], LU2RU[3], distFromMember, distToMoveText);

                    txtScrPosX = TransCoord(baseLinePt[0].x, myP[0], scale[0], addVal[0]);
                    txtScrPosY = TransCoord(baseLinePt[0].y, myP[1], scale[1], addVal[1]);

                    symLoc = addVal_Mtext;

                    break;
                case 1:
                    distToMoveText = Geo2D.GetDistance(LU2RU[1], LU2RU[2]) * locPercent;
                    distFromMember *= locPerpDistFactor;

                    baseLinePt = Geo2D.GetBothPointsOfCrossDirection(LU2RU[1], LU2RU[2], distFromMember, distToMoveText);

                    txtScrPosX = TransCoord(baseLinePt[1].x, myP[0], scale[0], addVal[0]);
                    txtScrPosY = TransCoord(baseLinePt[1].y, myP[1], scale[1], addVal[1]);

                    symLoc = 24;
                    break;
            }

            if (!isCadDrawing)
                DrawPreText(groupName, da, symLoc, txtScrPosX, txtScrPosY, textStyle, layerStyle, LU2RU[0], LU2RU[3]);
            else
                DrawCadText(groupName, da, symLoc, txtScrPosX, txtScrPosY, LU2RU[0], LU2RU[3], textStyle, myP, scale, addVal);
        }

        /// <summary>
        /// Draws three labels at the same spot and angle: "group(num)", the group alone, and the
        /// number alone. The second and third layers are frozen right after they are added, so only
        /// the combined label starts out visible. For example, group "G1" with entity number 3
        /// gives "G1(3)", "G1" and "3". The layer prefix comes from the kind code decoded from
        /// MemberKey; a kind not in the switch leaves the prefix empty, giving layers "_pGN", "_pG"
        /// and "_pN".
        /// </summary>
        private void DrawPreText(string groupName, VCadDrawTool da, int symLoc, double x, double y, TextStyle textStyle, TextLayerStyle layerStyle, Point2D pLU, Point2D pRU)
        {
            int kind = CONST.GetMemberKindFromUniqueID(this.MemberKey);
            int num = CONST.GetEntityNumFromUniqueID(this.MemberKey);

            string scriptedGroupName = String.Format("{0}({1})", groupName, num);
            string spliceDesc = groupName;
            string numberOnly = String.Format("{0}", num);

            string textLayerPrefix = String.Empty;

            switch (kind)
            {
                case 4:
                case 5:
                    textLayerPrefix = "BEMSPAN";
                    break;
                case 2:
                    textLayerPrefix = "COLUMN";
                    break;
                case 9:
                    textLayerPrefix = "BRACE";
                    break;
                case 3:
                case 10:
                    textLayerPrefix = "WALL";
                    break;
                case 8:
                    textLayerPrefix = "ISOFOOTING";
                    break;
            }

            // Text angle follows the pLU→pRU direction given by the caller, which is already
            // reversed for leftward members.
            double angle = Geo2D.GetAngle(pRU.x - pLU.x, pRU.y - pLU.y) * 180 / Math.PI;

            da.AddLayer(textLayerPrefix + "_pGN", layerStyle.Color);
            da.DrawText2(scriptedGroupName, x, y, textStyle.Name, angle, symLoc, textStyle.Ratio, layerStyle.Color);


            vdLayer textGroupLayer = da.AddLayer(textLayerPrefix + "_pG", layerStyle.Color); textGroupLayer.Frozen = true;
            da.DrawText2(spliceDesc, x, y, textStyle.Name, angle, symLoc, textStyle.Ratio, layerStyle.Color);

            vdLayer textNumLayer = da.AddLayer(textLayerPrefix + "_pN", layerStyle.Color); textNumLayer.Frozen = true;
            da.DrawText2(numberOnly, x, y, textStyle.Name, angle, symLoc, textStyle.Ratio, layerStyle.Color);
        }
        /// <summary>
        /// CAD output draws only the plain group name, with no layer set-up and no colour argument.
        /// The angle comes from pLU→pRU, as in the preview path.
        /// </summary>
        private void DrawCadText(string groupName, VCadDrawTool da, int symLoc, double x, double y, Point2D pLU, Point2D pRU, TextStyle textStyle, double[] myP, double[] scale, double[] addVal)
        {
            double angle = Geo2D.GetAngle(pRU.x - pLU.x, pRU.y - pLU.y) * 180 / Math.PI;

            da.DrawText(groupName, x, y, textStyle.Name, angle, symLoc, textStyle.Ratio);
        }

        /// <summary>
        /// Default distances of zero. Derived classes override these per member.
        /// </summary>
        public virtual double GetDistance_Up()
        {
            return 0;
        }
        public virtual double GetDistance_Dn()
        {
            return 0;
        }
        /// <summary>
        /// Empty per-member joint hooks. The column-aware CalcInsideJoint calls the single-member
        /// form on m2 when m2 has a concrete part.
        /// </summary>
        public virtual void CalcInsideJointOneMember(Floor floor, int nodeKey) { }
        public virtual void CalcInsideJointOneMember(Floor floor, int nodeKey, ref AbsDrawPlanVerticalMember col) { }
        public virtual void CalcInsideJointOneMember(Floor floor, int nodeKey, ref AbsDrawPlanVerticalMember col, bool exceptColumnCalculation) { }
        public virtual void CalcInsideJointOperateOneMember(ref AbsDrawPlanVerticalMember col, ref Point2D[] m1Pts, ref Point2D[] m2Pts, ref bool isAlreadyM2, ref int m1ColIndex, ref int m2ColIndex) { }
        public virtual void CalcInsideJointOperateOneMember(ref AbsDrawPlanVerticalMember col, ref Point2D[] m1Pts, ref Point2D[] m2Pts, ref bool isAlreadyM2, ref int m1ColIndex, ref int m2ColIndex, bool exceptColumnCalculation) { }

        /// <summary>
        /// Chooses joint hooks by the two materials. This "C" always uses the concrete hook. This
        /// "S" uses the steel hook if m2 is "S" or "SRC", the concrete hook if m2 is "C", and
        /// nothing otherwise. This "SRC" always runs the concrete hook first, then also the steel
        /// hook when m2 has a steel part. For example, "SRC" with m2 "C" runs the concrete hook
        /// only.
        /// </summary>
        public void CalcInsideJoint(Floor floor, T_Key_List beamElemKeyList, int curNodeKey, bool isDownward, ref AbsDrawPlanHorizontalMember m2)
        {
            if (_materialType.Equals("C"))
            {
                this.CalcInsideJointForConcrete(curNodeKey, beamElemKeyList, isDownward, ref m2);
            }
            else if (_materialType.Equals("S"))
            {
                if (m2.MaterialType.Equals("S") || m2.MaterialType.Equals("SRC"))
                    this.CalcInsideJointForSteel(floor, curNodeKey, ref m2);
                else if (m2.MaterialType.Equals("C"))
                    this.CalcInsideJointForConcrete(curNodeKey, beamElemKeyList, isDownward, ref m2);
            }
            else if (_materialType.Equals("SRC"))
            {
                this.CalcInsideJointForConcrete(curNodeKey, beamElemKeyList, isDownward, ref m2);
                if (m2.MaterialType.Equals("S") || m2.MaterialType.Equals("SRC"))
                    this.CalcInsideJointForSteel(floor, curNodeKey, ref m2);
            }
        }
        /// <summary>
        /// Same dispatch, with the column taken into account. This "S" runs the steel hook, then
        /// lets m2 fit itself against the column when m2 is "SRC" or "C". This "SRC" runs the
        /// concrete hook when m2 or col has a concrete part and the steel hook when either has a
        /// steel part, concrete first. For example, m2 "S" with col "C" runs both. col must be
        /// non-null in the "SRC" branch, because its MaterialType is read.
        /// </summary>
        public void CalcInsideJoint(Floor floor, T_Key_List beamElemKeyList, int curNodeKey, bool isDownward, ref AbsDrawPlanHorizontalMember m2, ref AbsDrawPlanVerticalMember col)
        {
            if (_materialType.Equals("C"))
            {
                this.CalcInsideJointForConcrete(curNodeKey, beamElemKeyList, isDownward, ref m2, ref col);
            }
            else if (_materialType.Equals("S"))
            {
                this.CalcInsideJointForSteel(floor, curNodeKey, ref m2, ref col);

                if (m2.MaterialType.Equals("SRC") || m2.MaterialType.Equals("C"))
                    m2.CalcInsideJointOneMember(floor, curNodeKey, ref col);
            }
            else if (_materialType.Equals("SRC"))
            {
                if (m2.MaterialType.Equals("C") || m2.MaterialType.Equals("SRC") || col.MaterialType.Equals("C") || col.MaterialType.Equals("SRC"))
                {
                    this.CalcInsideJointForConcrete(curNodeKey, beamElemKeyList, isDownward, ref m2, ref col);
                }

                if (m2.MaterialType.Equals("S") || m2.MaterialType.Equals("SRC") || col.MaterialType.Equals("S") || col.MaterialType.Equals("SRC"))
                {
                    this.CalcInsideJointForSteel(floor, curNodeKey, ref m2, ref col);
                }
            }
        }
        /// <summary>
        /// Empty defaults. Member types that do not override them leave m2, col and the point
        /// arrays unchanged.
        /// </summary>
        public virtual void CalcInsideJointForConcrete(int curNodeKey, T_Key_List beamElemKeyList, bool isDownward, ref AbsDrawPlanHorizontalMember m2) { }
        protected virtual void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref AbsDrawPlanHorizontalMember m2) { }
        public virtual void CalcInsideJointForConcrete(int curNodeKey, T_Key_List beamElemKeyList, bool isDownward, ref AbsDrawPlanHorizontalMember m2, ref AbsDrawPlanVerticalMember col) { }
        protected virtual void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref AbsDrawPlanHorizontalMember m2, ref AbsDrawPlanVerticalMember col) { }
        protected virtual void CalcInsideJointOperate(ref AbsDrawPlanVerticalMember col, ref Point2D[] m1Pts, ref Point2D[] m2Pts, ref bool isAlreadyM2, ref int m1ColIndex, ref int m2ColIndex) { }

        public virtual void CalcVisibleHiddenLineFromColumn(Point2DList upCol) { }
        /// <summary>
        /// Empty default.
        /// </summary>
        protected virtual void CalcVisibleHiddenLine(Point2DList upCol, ref Point2DList ptList, ref T_Bool_List dispList)
        {

        }

        /// <summary>
        /// Returns false to mean no section data. Overrides fill the widths and section points and
        /// return true.
        /// </summary>
        public virtual bool GetSectionValue(ref double upWidth, ref double dnWidth, ref List<KeyValuePair<double, bool>> sectPoints)
        {
            return false;
        }

        /// <summary>
        /// Walks consecutive point pairs, testing each segment first for the new point lying on it,
        /// then for a match with either end within 1e-05. On a segment hit the point is inserted
        /// after index i, and a true flag goes into dispList at the same index so the two lists
        /// stay aligned; the method returns true. A matching existing point returns false with that
        /// point's index. A list with fewer than two points, or no hit, gives index -1. For
        /// example, [(0,0),(10,0)] with (4,0) becomes [(0,0),(4,0),(10,0)], index 1.
        /// </summary>
        protected bool InsertPoint(Point2D insertPt, ref int insertIndex, ref Point2DList ptList, ref T_Bool_List dispList)
        {
            for (int i = 0; i < ptList.Count - 1; i++)
            {
                Point2D thisP = ptList[i];
                Point2D nextP = ptList[i + 1];

                if (Geo2D.Is_InLine2D(thisP, nextP, insertPt))
                {   //  추가해야할 점이 line 사이에 있으면 insert
                    ptList.Insert(i + 1, insertPt);
                    dispList.Insert(i + 1, true);

                    insertIndex = i + 1;

                    return true;
                }

                if (thisP.Equals(insertPt, 1e-05))
                {   //  추가해야할 점이 그 점과 같다면 해당 점의 index.return
                    insertIndex = i;
                    return false;
                }

                if (nextP.Equals(insertPt, 1e-05))
                {   //  추가해야할 점이 마직막 점이라면 해당 점의 index.return
                    insertIndex = (i + 1);
                    return false;
                }
            }

            //  에러
            insertIndex = -1;
            return false;
        }

        /// <summary>
        /// Counts how many times the member line crosses the column outline and returns, through
        /// intersectPt, the crossing nearest startBeamPt. For a circle, colPts[0] is the centre and
        /// its distance to colPts[1] is the radius. isExtenededBeamLine lets the beam line extend
        /// past its two points instead of stopping at them.
        /// </summary>
        public int CountIntersectPointFromMemberToColumn(bool isCircleShape, Point2DList colPts, Point2D startBeamPt, Point2D targetBeamPt, bool isExtenededBeamLine, ref Point2D intersectPt)
        {
            if (!isCircleShape)
                return CountIntersectPointFromMemberToColumn_Polygon(colPts, startBeamPt, targetBeamPt, isExtenededBeamLine, ref intersectPt);
            return CountIntersectPointFromMemberToColumn_Circle(colPts, startBeamPt, targetBeamPt, isExtenededBeamLine, ref intersectPt);
        }

        #region CountIntersectPointFromMemberToColumn
        /// <summary>
        /// Tests the beam line against every column edge, including the closing edge from the last
        /// point back to the first. A hit is counted unless its distance from startBeamPt equals
        /// the nearest distance found so far, within GMU2D.IsZero tolerance. The nearest hit is
        /// kept. For example, a beam from (0,0) along +x through a square spanning x 10..20 gives
        /// two hits, a count of 2, and the point at x = 10.
        /// </summary>
        private int CountIntersectPointFromMemberToColumn_Polygon(Point2DList colPts, Point2D startBeamPt, Point2D targetBeamPt, bool isExtenededBeamLine, ref Point2D intersectPt)
        {
            intersectPt.NULL = true;
            Point2D tempIntersectPt = new Point2D() { NULL = true };

            // Sentinel larger than any expected distance, so the first hit is always counted and
            // stored.
            double closestLength = 1e+11;
            int intersectPointCount = 0;

            for (int i = 0; i < colPts.Count; i++)
            {
                Point2D thisP = colPts[i];
                Point2D nextP = colPts[colPts.Count <= i + 1 ? 0 : i + 1];

                // 기둥을 구성하는 사각형의 Line 중 Beam과 교차하는 Line을 찾는다.
                bool result = false;
                if (isExtenededBeamLine)
                    result = Geo2D.GetIntersectPointByExtendedFirstLine(startBeamPt, targetBeamPt, thisP, nextP, ref tempIntersectPt);
                else
                    result = Geo2D.GetLineIntersectPoint2D(startBeamPt, targetBeamPt, thisP, nextP, ref tempIntersectPt);

                if (result)
                {
                    double length = Geo2D.GetDistance(startBeamPt, tempIntersectPt);

                    if (!GMU2D.IsZero(closestLength - length))
                        intersectPointCount++;

                    if (closestLength > length)
                    {
                        intersectPt = tempIntersectPt;
                        closestLength = length;
                    }
                }
            }
            return intersectPointCount;
        }

        /// <summary>
        /// Finds crossings of the beam line, or only its segment, with the circle, and keeps the
        /// one nearer startBeamPt. When targetBeamPt itself lies on the circle within tolerance,
        /// the count is forced to 0 and a NULL point is returned. For example, centre (0,0), radius
        /// 5 and an extended line from (-20,0) give (-5,0) at distance 15 and (5,0) at distance 25,
        /// so (-5,0) is kept.
        /// </summary>
        private int CountIntersectPointFromMemberToColumn_Circle(Point2DList colPts, Point2D startBeamPt, Point2D targetBeamPt, bool isExtenededBeamLine, ref Point2D intersectPt)
        {
            intersectPt.NULL = true;
            Point2D tempIntersectPt1, tempIntersectPt2, tempResultIntersectPt = new Point2D() { NULL = true };

            double length = colPts[0].GetDistance(colPts[1]);
            int intersectPointCount = 0;

            if (isExtenededBeamLine)
                intersectPointCount = Geo2D.GetLineCircleCross(startBeamPt, targetBeamPt, colPts[0], length, out tempIntersectPt1, out tempIntersectPt2);
            else
                intersectPointCount = Geo2D.GetSegCircleCross(startBeamPt, targetBeamPt, colPts[0], length, out tempIntersectPt1, out tempIntersectPt2);

            if (intersectPointCount > 0 && !GMU2D.IsZero(length - colPts[0].GetDistance(targetBeamPt)))
            {
                double dist1 = Geo2D.GetDistance(startBeamPt, tempIntersectPt1);
                double dist2 = Geo2D.GetDistance(startBeamPt, tempIntersectPt2);

                if (dist1 < dist2)
                    tempResultIntersectPt = tempIntersectPt1;
                else
                    tempResultIntersectPt = tempIntersectPt2;
            }
            else
                intersectPointCount = 0;

            intersectPt = tempResultIntersectPt;

            return intersectPointCount;
        }
        #endregion CountIntersectPointFromMemberToColumn

        /// <summary>
        /// Finds the column point that reaches farthest along the beam, and where that reach lands
        /// on the beam line. Polygon columns test their vertices; circular columns use centre and
        /// radius as in CountIntersectPointFromMemberToColumn.
        /// </summary>
        public void GetMiddleIntersectPointWithLongDistance(bool isCircleColumn, Point2DList colPts, Point2D startBeamPt, Point2D targetBeamPt, ref Point2D newTarPt, ref Point2D longColPt)
        {
            if (!isCircleColumn)
                GetMiddleIntersectPointWithLongDistance_Polygon(colPts, startBeamPt, targetBeamPt, ref newTarPt, ref longColPt);
            else
                GetMiddleIntersectPointWithLongDistance_Circle(colPts, startBeamPt, targetBeamPt, ref newTarPt, ref longColPt);
        }

        #region GetMiddleIntersectPointWithLongDistance
        /// <summary>
        /// Takes the offset from targetBeamPt to the first point from GetVerticalPoints as a cross
        /// direction. A line through each vertex in that direction is intersected with the beam
        /// line, extended both ways. The landing farthest from startBeamPt wins, and on a tie the
        /// vertex nearer targetBeamPt wins. For example, a beam from (0,0) to (100,0) with a square
        /// at x 90..110 lands at x = 110; of the two tied vertices there, the one nearer (100,0) is
        /// kept.
        /// </summary>
        private void GetMiddleIntersectPointWithLongDistance_Polygon(Point2DList colPts, Point2D startBeamPt, Point2D targetBeamPt, ref Point2D newTarPt, ref Point2D longColPt)
        {
            newTarPt.NULL = true;
            longColPt.NULL = true;

            Point2D[] vertPts = Geo2D.GetVerticalPoints(targetBeamPt, startBeamPt, 10, true);
            Vector2D longVect = new Vector2D(targetBeamPt, vertPts[0]);

            Point2D tempIntersecPoint = new Point2D();

            for (int i = 0; i < colPts.Count; i++)
            {
                Point2D tempPt = colPts[i].Offset(longVect.x, longVect.y);


                if (Geo2D.GetIntersectPointByExtendedBothLine(colPts[i], tempPt, startBeamPt, targetBeamPt, ref tempIntersecPoint))
                {
                    if (!newTarPt.NULL)
                    {
                        double thisDist = Geo2D.GetDistance(startBeamPt, tempIntersecPoint);
                        double exDist = Geo2D.GetDistance(startBeamPt, newTarPt);

                        if (thisDist > exDist)
                        {
                            newTarPt = tempIntersecPoint;
                            longColPt = colPts[i];
                        }
                        else if (GMU2D.IsZero(thisDist - exDist))
                        {
                            if (Geo2D.GetDistance(targetBeamPt, colPts[i]) < Geo2D.GetDistance(targetBeamPt, longColPt))
                            {
                                newTarPt = tempIntersecPoint;
                                longColPt = colPts[i];
                            }
                        }
                    }
                    else
                    {
                        newTarPt = tempIntersecPoint;
                        longColPt = colPts[i];
                    }
                }
            }
        }

        /// <summary>
        /// Goes from the centre along the beam direction scaled by 100, so the segment surely
        /// leaves the circle. The rim crossing becomes longColPt, and its projection onto the beam
        /// line becomes newTarPt. For example, a beam along +x with centre (100,0) and radius 10
        /// gives the rim point (110,0), which projects to (110,0).
        /// </summary>
        private void GetMiddleIntersectPointWithLongDistance_Circle(Point2DList colPts, Point2D startBeamPt, Point2D targetBeamPt, ref Point2D newTarPt, ref Point2D longColPt)
        {
            newTarPt.NULL = true;
            longColPt.NULL = true;

            Vector2D beamVect = new Vector2D(startBeamPt, targetBeamPt);
            Point2D refPt = colPts[0];
            double length = colPts[0].GetDistance(colPts[1]);

            Point2D ex100Pt = (beamVect * 100).ToPoint2D + refPt;

            Point2D intPt1, intPt2;
            int interCount = Geo2D.GetSegCircleCross(refPt, ex100Pt, refPt, length, out intPt1, out intPt2);

            longColPt = intPt1;
            newTarPt = Geo2D.GetProjectedPoint(startBeamPt, targetBeamPt, intPt1);
        }
        #endregion GetMiddleIntersectPointWithLongDistance

        public void GetMiddleIntersectPointWithShortestCrossDistance(bool isCircleColumn, Point2DList colPts, Point2D startBeamPt, Point2D targetBeamPt, ref Point2D newTarPt, ref Point2D longColPt)
        {
            if (!isCircleColumn)
                GetMiddleIntersectPointWithShortestCrossDistance_Polygon(colPts, startBeamPt, targetBeamPt, ref newTarPt, ref longColPt);
            else
                GetMiddleIntersectPointWithShortestCrossDistance_Circle(colPts, startBeamPt, targetBeamPt, ref newTarPt, ref longColPt);
        }

        #region GetMiddleIntersectPointWithShortestCrossDistance
        /// <summary>
        /// Projects each vertex onto the beam line and keeps the vertex with the smallest distance
        /// to its projection. time holds that smallest distance and starts at 1e+11. On a tie
        /// within tolerance, the vertex nearer startBeamPt wins. newTarPt is the foot of the chosen
        /// vertex on the beam line.
        /// </summary>
        private void GetMiddleIntersectPointWithShortestCrossDistance_Polygon(Point2DList colPts, Point2D startBeamPt, Point2D targetBeamPt, ref Point2D newTarPt, ref Point2D longColPt)
        {
            // 가장 최단 투영 길이를 찾는다.
            double time = 1e+11;
            newTarPt.NULL = true;
            longColPt.NULL = true;

            Point2D[] vertPts = Geo2D.GetVerticalPoints(targetBeamPt, startBeamPt, 10.0, true);
            Vector2D longVect = new Vector2D(targetBeamPt, vertPts[0]);

            for (int i = 0; i < colPts.Count; i++)
            {
                Point2D tempProjPt = Geo2D.GetProjectedPoint(targetBeamPt, startBeamPt, colPts[i]);

                double tempTime = Geo2D.GetDistance(colPts[i], tempProjPt);

                if (time > tempTime)
                {
                    time = tempTime;
                    newTarPt = tempProjPt;
                    longColPt = colPts[i];
                }
                // 길이가 같을 때는 Beam의 좌수와 가까운 Col을 선택한다.
                else if (GMU2D.IsZero(time - tempTime))
                {
                    if (Geo2D.GetDistance(startBeamPt, colPts[i]) < Geo2D.GetDistance(startBeamPt, longColPt))
                    {
                        newTarPt = tempProjPt;
                        longColPt = colPts[i];
                    }
                }

            }
        }

        /// <summary>
        /// The line through the centre at right angles to the beam meets the rim at the two points
        /// nearest to and farthest from the beam line. Both share one foot on the beam line, so
        /// newTarPt is the centre's foot. For example, centre (50,10), radius 5 and a beam along x
        /// give rim points (50,15) and (50,5), and newTarPt (50,0). longColPt is then set to one of
        /// the two rim points by the distance comparison below.
        /// </summary>
        private void GetMiddleIntersectPointWithShortestCrossDistance_Circle(Point2DList colPts, Point2D startBeamPt, Point2D targetBeamPt, ref Point2D newTarPt, ref Point2D longColPt)
        {
            newTarPt.NULL = true;
            longColPt.NULL = true;

            Vector2D beamVect = new Vector2D(startBeamPt, targetBeamPt);

            Point2D refPt = colPts[0];
            double length = colPts[0].GetDistance(colPts[1]);

            Point2D ex100Pt = beamVect.RotateL90.ToPoint2D + refPt;

            Point2D intPt1, intPt2;
            int interCount = Geo2D.GetLineCircleCross(refPt, ex100Pt, refPt, length, out intPt1, out intPt2);

            newTarPt = Geo2D.GetProjectedPoint(startBeamPt, targetBeamPt, intPt1);

            if (intPt1.GetDistance(longColPt) < intPt2.GetDistance(longColPt))
                longColPt = intPt1;
            else
                longColPt = intPt2;
        }
        #endregion GetMiddleIntersectPointWithShortestCrossDistance
        /// <summary>
        /// Maps one model coordinate to screen space. For example, val 1500, myP 1000, scale 0.1
        /// and addVal 20 give (1500 − 1000) × 0.1 + 20 = 70.
        /// </summary>
        protected double TransCoord(double val, double myP, double scale, double addVal)
        {
            return (val - myP) * scale + addVal;
        }
        /// <summary>
        /// Maps both line ends through TransCoord, x with index 0 and y with index 1, and draws
        /// with the given line type and its scale.
        /// </summary>
        protected void DrawLineAsTranslatedCoord(VCadDrawTool DA, Point2D s, Point2D e, double[] myP, double[] scale, double[] addVal, short lineType, double lineTypeScale)
        {
            DA.DrawLine(TransCoord(s.x, myP[0], scale[0], addVal[0]), TransCoord(s.y, myP[1], scale[1], addVal[1]),
                TransCoord(e.x, myP[0], scale[0], addVal[0]), TransCoord(e.y, myP[1], scale[1], addVal[1]), lineType, lineTypeScale);
        }
        protected void DrawLineAsTranslatedCoord(VCadDrawTool DA, Point2D s, Point2D e, double[] myP, double[] scale, double[] addVal)
        {
            DA.DrawLine(TransCoord(s.x, myP[0], scale[0], addVal[0]), TransCoord(s.y, myP[1], scale[1], addVal[1]),
                           TransCoord(e.x, myP[0], scale[0], addVal[0]), TransCoord(e.y, myP[1], scale[1], addVal[1]));
        }
        /// <summary>
        /// The radius is scaled by scale[0] only, so the x scale governs circle size. For example,
        /// radius 300 at scale 0.1 draws with radius 30.
        /// </summary>
        protected void DrawCircleAsTranslatedCoord(VCadDrawTool DA, Point2D centerPt, double radius, double[] myP, double[] scale, double[] addVal)
        {
            DA.DrawCircle(TransCoord(centerPt.x, myP[0], scale[0], addVal[0]), TransCoord(centerPt.y, myP[1], scale[1], addVal[1]),
                radius * scale[0]);
        }
        /// <summary>
        /// Same mapping as the plain circle overload, plus the line type and its scale.
        /// </summary>
        protected void DrawCircleAsTranslatedCoord(VCadDrawTool DA, Point2D centerPt, double radius, double[] myP, double[] scale, double[] addVal, bool isDownward, short lineType, double lineTypeScale)
        {
            DA.DrawCircle(TransCoord(centerPt.x, myP[0], scale[0], addVal[0]), TransCoord(centerPt.y, myP[1], scale[1], addVal[1]),
                radius * scale[0], lineType, lineTypeScale);
        }

        /// <summary>
        /// Exposes ToString as a property.
        /// </summary>
        public string XY { get { return this.ToString(); } }

        /// <summary>
        /// Default of no continuous outline. Derived classes return their own points.
        /// </summary>
        public virtual Point2DList GetContiousLinePoints()
        {
            return null;
        }

        protected Vector2D GetMemberDir()
        {
            //우향 수평이 정방향임
            return new Vector2D(1, 0);
        }

        /// <summary>
        /// Orders the two end nodes so the vector runs from the end named by startNodeID to the
        /// other end. Any ID other than NodeIDL is treated as starting at the right node. Both
        /// nodes come from DBM by key, and the direction is returned as an angle from GetRad2PI.
        /// </summary>
        protected static double GetAngle(int startNodeID, HzEntity entity)
        {
            Node nodeI = null, nodeJ = null;

            if (startNodeID == entity.NodeIDL)
            {
                DBM.Instance.GetNode(entity.NodeIDL, ref nodeI);
                DBM.Instance.GetNode(entity.NodeIDR, ref nodeJ);
            }
            else
            {
                DBM.Instance.GetNode(entity.NodeIDR, ref nodeI);
                DBM.Instance.GetNode(entity.NodeIDL, ref nodeJ);
            }

            Vector2D vec = new Vector2D(nodeJ.X - nodeI.X, nodeJ.Y - nodeI.Y);
            return vec.GetRad2PI;
        }

        protected bool isPossibleOperate(int startNodeID, HzEntity ent1, HzEntity ent2)
        {
            double ang1 = GetAngle(startNodeID, ent1);
            double ang2 = GetAngle(startNodeID, ent2);

            return true;
        }

        /// <summary>
        /// Defaults meaning no boundary, no steel draw setting and an empty point-list string.
        /// Callers must handle null or false from members that do not override them.
        /// </summary>
        public virtual double[] GetBoundary()
        {
            return null;
        }
        public virtual bool GetSteelMembDrawSetting(ref SteelMembDrawSetting set)
        {
            return false;
        }

        internal virtual string GetPointListString()
        {
            return String.Empty;
        }

        /// <summary>
        /// Fills the caller's array in the same LU, LD, RD, RU order the DrawText overload indexes
        /// by. The array needs at least four slots.
        /// </summary>
        public virtual void GetLU2RU(ref Point2D[] LU2RU)
        {
            LU2RU[0] = this.LU;
            LU2RU[1] = this.LD;
            LU2RU[2] = this.RD;
            LU2RU[3] = this.RU;
        }

        /// <summary>
        /// Builds an object array of 3D points, adds it as a polyline to the active document's
        /// entities, then hatches that polyline with the "verMember" pattern name.
        /// </summary>
        protected virtual void HighlightHatch(VCadDrawTool DA, Point2DList ptList)
        {
            // Every point becomes an x, y, 0 triple, because the MiviTro polyline takes 3D
            // points.
            ArrayList pts = new ArrayList();

            foreach (Point2D p in ptList)
            {
                double[] dpt = new double[3] { p.x, p.y, 0 };

                pts.Add(dpt);
            }

            object varPoints = pts.ToArray();

            VDrawI5.vdPolyline partition = DA.VirtualVdraw.ActiveDocument.Entities.AddPolyLine(varPoints);
            DA.CreatePolyHatch(partition, "verMember", 0, 1, true);
        }

        /// <summary>
        /// Column status comes from the key through CONST, while the girder, beam and brace checks
        /// below read the entity's Kind and so need AbstractEntity to be set.
        /// </summary>
        public bool IsColumnMember()
        {
            return CONST.IsColumn(this.MemberKey);
        }
        public bool IsGirderMember()
        {
            return EntityKindFinder.IsGirder(_abstractEntity.Kind);
        }
        public bool IsSubBeamMember()
        {
            return EntityKindFinder.IsBeam(_abstractEntity.Kind);
        }
        public bool IsBraceMember()
        {
            return EntityKindFinder.IsBrace(_abstractEntity.Kind);
        }
    }
}
