/*
 * Draws a steel-reinforced concrete brace in plan by combining one steel brace drawer with one RC
 * brace drawer for each beam element of the member's span. Corner points and up/down distances all
 * come from the first RC element. Drawing goes through the base member, then every RC element,
 * then the steel section if the SRC settings allow it, and last the end circles. Joint
 * calculations go to the steel part and to the RC elements whose end node matches. Anything that
 * reads `_concs[0]` needs `_concs` filled first: the keyed constructor does this, while the
 * parameterless one leaves it null until `Concretes` is set.
 */
using System;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Model;
using MiviTro.Geometry;
using DrawLib;
using NORBEVIA.UIProcess.Base.Control;
using Types = DBMS.AppDB.DataClass.Types;

namespace NORBEVIA.Display
{
    public class DrawPlanSRCBrace : AbsDrawPlanHorizontalMember
    {      
        #region Field

        /// <summary>
        /// Steel part of the member; both constructors create it, so it is never null after
        /// construction.
        /// </summary>
        private DrawPlanSteelBrace _steel;
        /// <summary>
        /// RC drawers in the order the span lists its beam element IDs: index 0 is the start
        /// element and the last index is the end element.
        /// </summary>
        private DrawPlanRCBrace[] _concs;

        #endregion

        #region Property
        /// <summary>
        /// Replacing this array also changes what the corner properties and distances report, since
        /// they read element 0; other SRC braces read it while matching concrete joints.
        /// </summary>
        public DrawPlanRCBrace[] Concretes
        {
            get
            {
                return _concs;
            }
            set
            {
                _concs = value;
            }
        }

        /// <summary>
        /// All four corners read and write element 0 only, so a set moves neither the other
        /// elements nor the steel part; a null or empty array makes access throw.
        /// </summary>
        public override MathLib.Point2D LU
        {
            get
            {
                return _concs[0].LU;
            }
            set
            {
                _concs[0].LU = value;
            }
        }

        public override MathLib.Point2D RU
        {
            get
            {
                return _concs[0].RU;
            }
            set
            {
                _concs[0].RU = value;
            }
        }

        public override MathLib.Point2D LD
        {
            get
            {
                return _concs[0].LD;
            }
            set
            {
                _concs[0].LD = value;
            }
        }

        public override MathLib.Point2D RD
        {
            get
            {
                return _concs[0].RD;
            }
            set
            {
                _concs[0].RD = value;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// `_concs` stays null here, so corners, distances, Draw and joint methods need `Concretes`
        /// assigned before use.
        /// </summary>
        public DrawPlanSRCBrace()
        {
            _materialType = "SRC";
            _steel = new DrawPlanSteelBrace();
        }

        public DrawPlanSRCBrace(int membKey, HzEntity ent)
            : base(membKey, ent)
        {
            _materialType = "SRC";

            // The steel drawer takes its display method from the steel code settings, cast to int.
            _steel = new DrawPlanSteelBrace(membKey, ent, (int)ParaManager.Instance.SteelCode.SubDisplayMethod);
            
            BemSpan span = null;
            DBManager.Instance.GetBemSpan(membKey, ref span);

            // One slot per element ID, and `index` fills them in enumeration order, so the array
            // follows the span order.
            _concs = new DrawPlanRCBrace[span.BeamEleIDs.Count];

            int index = 0;
            foreach (int key in span.BeamEleIDs)
            {
                BemEle elem = null;
                DBManager.Instance.GetBemEle(key, ref elem);
                _concs[index] = new DrawPlanRCBrace(key, (HzEntity)elem);
                index++;

            }
        }
        #endregion

        #region Override Method

        /// <summary>
        /// Steel draw settings and drawing type apply to the steel part alone; the RC elements are
        /// not touched.
        /// </summary>
        public override bool GetSteelMembDrawSetting(ref SteelMembDrawSetting set)
        {
            return _steel.GetSteelMembDrawSetting(ref set);
        }

        public override void SetDrawingType(int type)
        {
            _steel.SetDrawingType(type);
        }

        /// <summary>
        /// The concrete outline is drawn before the steel section, and the end circles come after
        /// both.
        /// </summary>
        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            // Base Draw적용(MaterialType에 따른 회색표현적용)
            base.Draw(da, myP, scale, addVal, isDownward, lineType, lineTypeScale);

            foreach (DrawPlanRCBrace element in _concs)
            {
                element.Draw(da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
            }
            // This overwrites entries 0 and 1 of the caller's `lineType` array, and the end
            // circles below use `lineType[0]`. So when the steel section is shown, the circles
            // take the same hidden or continuous type.
            if (ParaManager.Instance.SRCCode.IsDisplaySteelSection)
            {
                if (ParaManager.Instance.SRCCode.IsDisplaySteelAsHiddenLine)
                {
                    lineType[0] = (short)LTypeCellTag.GetLineType("HIDDEN");
                    lineType[1] = (short)LTypeCellTag.GetLineType("HIDDEN");
                }
                else
                {
                    lineType[0] = (short)LTypeCellTag.GetLineType("CONTINUOUS");
                    lineType[1] = (short)LTypeCellTag.GetLineType("CONTINUOUS");
                }
                this._steel.Draw(da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
            }

            // Steel 브레이싱 기호(H매), 브레이스 단부 기호(E매) 표현
            DrawPlanRCBrace element0 = _concs[0];
            
         
            {
                // The offset is the full section depth plus 50. For example, Dn = -150 and Up =
                // 150 give 150 + 150 + 50 = 350. The same value is passed to
                // `DrawCircleAsTranslatedCoord` along with the point.
                double len = Math.Abs(element0.GetDistance_Dn()) + Math.Abs(element0.GetDistance_Up()) + 50.0;
              
                {
                    MathLib.Point2D newPoint = new MathLib.Point2D();
                   
                    // These are the midpoints of the left and right edges of element 0, the two
                    // ends of its axis.
                    MathLib.Point2D dotLU = (element0.LU + element0.LD) / 2;
                    MathLib.Point2D dotRU = (element0.RU + element0.RD) / 2;
                    //left side
                    if (!IsDrawBraceLeftSymbol)
                    {
                        // Moves `len` from the left end toward the right end; a circle is drawn
                        // only when `IsDrawBraceLeftSymbol` is false, and the right side mirrors
                        // this.
                        newPoint = MathLib.Geo2D.GetMovePointInLine(dotLU, dotRU, len);
                        this.DrawCircleAsTranslatedCoord(da, newPoint, len, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    }
                    // right side
                    if (!IsDrawBraceRightSymbol)
                    {
                        newPoint = MathLib.Geo2D.GetMovePointInLine(dotRU, dotLU, len);
                        this.DrawCircleAsTranslatedCoord(da, newPoint, len, myP, scale, addVal, isDownward, lineType[0], lineTypeScale[0]);
                    }
                }
            }

        }

        /// <summary>
        /// Both distances come from element 0 alone, even for a span of several elements.
        /// </summary>
        public override double GetDistance_Up()
        {
            return _concs[0].GetDistance_Up();
        }

        public override double GetDistance_Dn()
        {
            return _concs[0].GetDistance_Dn();
        }
        #endregion

        #region Public Method
        /// <summary>
        /// 부재-부재 교차부 계산(단일 부재,해당 NodeKey에 대해서)
        /// </summary>
        public override void CalcInsideJointOneMember(Floor floor, int nodeKey)
        {
            // The steel part is always computed. With several elements, only the first element
            // (when its left node is `nodeKey`) and the last (when its right node is) are
            // computed, and middle elements are skipped. A single element is always computed,
            // whatever the node.
            this._steel.CalcInsideJointOneMember(floor, nodeKey);

            // 보요소가 2개 이상인 경우
            if (_concs.Length > 1)
            {
                // 시작 보요소에 대한 처리
                if (_concs[0].AbstractEntity.NodeIDL == nodeKey)
                {
                    _concs[0].CalcInsideJointOneMember(floor, nodeKey);
                }
                // 마지막 보요소에 대한 처리
                if (_concs[_concs.Length - 1].AbstractEntity.NodeIDR == nodeKey)
                {
                    _concs[_concs.Length - 1].CalcInsideJointOneMember(floor, nodeKey);
                }
            }
            else
            {
                _concs[0].CalcInsideJointOneMember(floor, nodeKey);
            }
        }

        public override void CalcInsideJointOneMember(Floor floor, int curNodeKey, ref AbsDrawPlanVerticalMember col)
        {
            // Same rule as the overload without a column, with the base member's calculation
            // first.
            base.CalcInsideJointOneMember(floor, curNodeKey, ref col);

            this._steel.CalcInsideJointOneMember(floor, curNodeKey, ref col);
            
            // 보요소가 2개 이상인 경우
            if (_concs.Length > 1)
            {
                // 시작 보요소에 대한 처리
                if (_concs[0].AbstractEntity.NodeIDL == curNodeKey)
                {
                    _concs[0].CalcInsideJointOneMember(floor, curNodeKey, ref col);
                }
                // 마지막 보요소에 대한 처리
                if (_concs[_concs.Length - 1].AbstractEntity.NodeIDR == curNodeKey)
                {
                    _concs[_concs.Length - 1].CalcInsideJointOneMember(floor, curNodeKey, ref col);
                }
            }
            else
            {
                _concs[0].CalcInsideJointOneMember(floor, curNodeKey, ref col);
            }
        }

        // for force
        public override void CalcInsideJointOneMember(Floor floor, int curNodeKey, ref AbsDrawPlanVerticalMember col, bool exceptColumnCalculation)
        {
            // `exceptColumnCalculation` is ignored; the call goes to the overload that takes a
            // column.
            CalcInsideJointOneMember(floor, curNodeKey, ref col);            
        }

        public override void CalcInsideJointOperateOneMember(ref AbsDrawPlanVerticalMember col, ref MathLib.Point2D[] m1Pts, ref MathLib.Point2D[] m2Pts, ref bool isAlreadyM2, ref int m1ColIndex, ref int m2ColIndex)
        {
            // The steel part and then each RC element get the same ref arguments, so any values
            // one call writes through them carry on to the next.
            this._steel.CalcInsideJointOperateOneMember(ref col, ref m1Pts, ref m2Pts, ref isAlreadyM2, ref m1ColIndex, ref m2ColIndex);
            foreach (DrawPlanRCBrace element in _concs)
            {
                element.CalcInsideJointOperateOneMember(ref col, ref m1Pts, ref m2Pts, ref isAlreadyM2, ref m1ColIndex, ref m2ColIndex);
            }
        }

        /// <summary>
        /// 보 기둥 겹치는 영역 Hidden Line 처리
        /// </summary>
        public override void CalcVisibleHiddenLineFromColumn(MathLib.Point2DList upCol)
        {
            // Base, steel and every RC element each clip their own lines against the same column
            // outline.
            base.CalcVisibleHiddenLineFromColumn(upCol);
            this._steel.CalcVisibleHiddenLineFromColumn(upCol);            

            foreach (DrawPlanRCBrace element in _concs)
            {
                element.CalcVisibleHiddenLineFromColumn(upCol);
            }
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Offset from the member line: eccentricity plus half the section width projected for the
        /// member direction. For example, Ec = 0 and width 400 give 200 here and -200 in
        /// `GetDistanceRC_Dn`.
        /// </summary>
        private double GetDistanceRC_Up()
        {
            HzEntity HzEnt = _concs[0].AbstractEntity;

            BarSection BarSec = new BarSection();
            DBManager.Instance.GetBarSection(HzEnt.SecID, ref BarSec);

            return HzEnt.Ec + 0.5 * BarSec.GetProjectedWidth(HzEnt.Angle, this.GetMemberDir());
        }

        private double GetDistanceRC_Dn()
        {
            HzEntity HzEnt = _concs[0].AbstractEntity;

            BarSection BarSec = new BarSection();
            DBManager.Instance.GetBarSection(HzEnt.SecID, ref BarSec);

            return HzEnt.Ec - 0.5 * BarSec.GetProjectedWidth(HzEnt.Angle, this.GetMemberDir());
        }
        #endregion

        /// <summary>
        /// Resolves the other member to a steel brace drawer, directly for "S" or through its steel
        /// part for "SRC". Any other material type does nothing.
        /// </summary>
        protected override void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref AbsDrawPlanHorizontalMember m2)
        {
            DrawPlanSteelBrace memb2 = null;

            if (m2.MaterialType == "S")
            {
                memb2 = m2 as DrawPlanSteelBrace;
            }
            else if (m2.MaterialType == "SRC")
            {
                DrawPlanSRCBrace temp = (m2 as DrawPlanSRCBrace);
                memb2 = temp._steel;
            }

            if (memb2 != null)
            {
                this._steel.SteelBeam.CalcInsideJointForSteel(floor, curNodeKey, ref memb2);
            }
        }

        protected override void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref AbsDrawPlanHorizontalMember m2, ref AbsDrawPlanVerticalMember col)
        {            
            // Only the column is used; `m2` plays no part here.
            this._steel.SteelBeam.CalcInsideJointForSteel(floor, curNodeKey, ref col);
        }

        /// <summary>
        /// 부재에 대한 절점 처리 기법
        /// </summary>
        /// <param name="curNodeKey">부재를 광역적으로 수정 시 참조 비교할 절점</param>
        /// <param name="beamElemKeyList">절점에 포함되어 있는 보 요소키 리스트</param>
        /// <param name="memb2">부재 2</param>
        public override void CalcInsideJointForConcrete(int curNodeKey, Types.T_Key_List beamElemKeyList, bool isDownward,
            ref AbsDrawPlanHorizontalMember memb2, ref AbsDrawPlanVerticalMember col)
        {

            // Q.개별부재 해석
            DrawPlanRCBrace memb1 = null;
            {
                // Picks which RC element of this span meets the other member at `curNodeKey`; only
                // elements with an end node equal to `curNodeKey` are candidates.
                double rad_1 = 0;
                double rad_2 = 0;

                // 플랜상 가장 오른쪽으로 이동한 부재를 광역화
                double temp = 100.0;
                // `temp` starts at 100, above any possible gap (at most 2π ≈ 6.28), so the first
                // candidate is always taken.
                double temprad;

                // Concrete partner: its angle at the node is fixed, and each candidate element of
                // this span is measured against it.
                if (memb2.MaterialType == "C")
                {
                    rad_2 = AbsDrawPlanHorizontalMember.GetAngle(curNodeKey, memb2.AbstractEntity);

                    foreach (DrawPlanRCBrace element in _concs)
                    {
                        if (curNodeKey == element.AbstractEntity.NodeIDL || curNodeKey == element.AbstractEntity.NodeIDR)
                        {
                            rad_1 = AbsDrawPlanHorizontalMember.GetAngle(curNodeKey, element.AbstractEntity);

                            // Counterclockwise gap from `rad_1` to `rad_2`, folded into (0, 2π].
                            // For example, rad_1 = 1.0 and rad_2 = 0.5 give 2π - 0.5 ≈ 5.78, and
                            // equal angles give 2π. The smallest gap wins, and the strict < keeps
                            // the earlier element on ties.
                            if ((temprad = (rad_2 - rad_1) > 0.0 ? (rad_2 - rad_1) : (2 * Math.PI + rad_2 - rad_1)) < temp)
                            {
                                memb1 = element;
                                temp = temprad;
                            }
                        }
                    }
                    // `memb1` is dereferenced, so at least one element must touch `curNodeKey`.
                    memb1.CalcInsideJointForConcrete(curNodeKey, beamElemKeyList, isDownward, ref memb2, ref col);
                }
                else if (memb2.MaterialType == "SRC")
                {
                    // SRC partner: every touching element here is paired with every touching RC
                    // element of the other brace, and the pair with the smallest gap is kept. For
                    // any other material type, nothing is calculated.
                    AbsDrawPlanHorizontalMember temp2 = null;

                    foreach (DrawPlanRCBrace element in _concs)
                    {
                        if (curNodeKey == element.AbstractEntity.NodeIDL || curNodeKey == element.AbstractEntity.NodeIDR)
                        {
                            rad_1 = AbsDrawPlanHorizontalMember.GetAngle(curNodeKey, element.AbstractEntity);

                            foreach (DrawPlanRCBrace t_element in (memb2 as DrawPlanSRCBrace).Concretes) // conc
                            {
                                if (curNodeKey == t_element.AbstractEntity.NodeIDL || curNodeKey == t_element.AbstractEntity.NodeIDR)
                                {
                                    rad_2 = AbsDrawPlanHorizontalMember.GetAngle(curNodeKey, t_element.AbstractEntity);

                                    if ((temprad = (rad_2 - rad_1) > 0.0 ? (rad_2 - rad_1) : (2 * Math.PI + rad_2 - rad_1)) < temp)
                                    {
                                        memb1 = element;
                                        temp = temprad;
                                        temp2 = t_element;
                                    }
                                }
                            }
                        }
                    }
                    // The other brace's chosen RC element is passed in place of `memb2`, so the
                    // concrete joint is worked out element to element.
                    memb1.CalcInsideJointForConcrete(curNodeKey, beamElemKeyList, isDownward, ref temp2, ref col);
                }
            }    
        }

        public override void CalcInsideJointForConcrete(int curNodeKey, Types.T_Key_List beamElemKeyList, bool isDownward,
            ref AbsDrawPlanHorizontalMember memb2)
        {
            #region RC
            // Q.개별부재 해석
            DrawPlanRCBrace memb1 = null;     
            {
                // Same selection as the overload with a column, with no column passed on.
                double rad_1 = 0;
                double rad_2 = 0;

                // 플랜상 가장 오른쪽으로 이동한 부재를 광역화
                double temp = 100.0;
                double temprad;
                
                // A concrete partner is compared directly by its own angle at the node.
                if (memb2.MaterialType == "C")
                {
                    rad_2 = AbsDrawPlanHorizontalMember.GetAngle(curNodeKey, memb2.AbstractEntity);

                    foreach (DrawPlanRCBrace element in _concs)
                    {
                        if (curNodeKey == element.AbstractEntity.NodeIDL || curNodeKey == element.AbstractEntity.NodeIDR)
                        {
                            rad_1 = AbsDrawPlanHorizontalMember.GetAngle(curNodeKey, element.AbstractEntity);

                            if ((temprad = (rad_2 - rad_1) > 0.0 ? (rad_2 - rad_1) : (2 * Math.PI + rad_2 - rad_1)) < temp)
                            {
                                memb1 = element;
                                temp = temprad;
                            }
                        }
                    }
                    memb1.CalcInsideJointForConcrete(curNodeKey, beamElemKeyList, isDownward, ref memb2);
                }
                else if (memb2.MaterialType == "SRC")
                {
                    // `temp2` holds the other brace's matching RC element, chosen together with
                    // `memb1`.
                    AbsDrawPlanHorizontalMember temp2 = null;

                    foreach (DrawPlanRCBrace element in _concs)
                    {
                        if (curNodeKey == element.AbstractEntity.NodeIDL || curNodeKey == element.AbstractEntity.NodeIDR)
                        {
                            rad_1 = AbsDrawPlanHorizontalMember.GetAngle(curNodeKey, element.AbstractEntity);

                            foreach (DrawPlanRCBrace t_element in (memb2 as DrawPlanSRCBrace).Concretes) // conc
                            {
                                if (curNodeKey == t_element.AbstractEntity.NodeIDL || curNodeKey == t_element.AbstractEntity.NodeIDR)
                                {
                                    rad_2 = AbsDrawPlanHorizontalMember.GetAngle(curNodeKey, t_element.AbstractEntity);

                                    if ((temprad = (rad_2 - rad_1) > 0.0 ? (rad_2 - rad_1) : (2 * Math.PI + rad_2 - rad_1)) < temp)
                                    {
                                        memb1 = element;
                                        temp = temprad;
                                        temp2 = t_element;
                                    }
                                }
                            }
                        }
                    }
                    // The selected pair is joined, with the partner's RC element passed in place
                    // of the SRC member.
                    memb1.CalcInsideJointForConcrete(curNodeKey, beamElemKeyList, isDownward, ref temp2);
                }
            }
            #endregion
        }
    }
    
}
