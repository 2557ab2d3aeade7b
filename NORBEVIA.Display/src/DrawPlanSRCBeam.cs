/*
 * Draws a composite plan beam built from one steel beam drawer and an array of concrete segment
 * drawers, and routes geometry, joint trimming and drawing calls to them. The corner and edge-list
 * properties read and write the first concrete segment, so the concrete outline stands in for the
 * member's own geometry. Draw outlines the concrete segments first. Then, when the SRC settings
 * ask for it, it switches to a steel layer and line type and draws the steel. Joint methods
 * forward to the steel drawer and choose which concrete segments take part, either by node key at
 * the span ends or by the smallest angle between connected segments.
 */
using System;

using NORBEVIA.MathLib;
using DrawLib;
using MiviTro.Geometry;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.UIProcess.Base.Control;
using DBMS.AppDB.DataClass.Section;

namespace NORBEVIA.Display
{
    public class DrawPlanSRCBeam : AbsDrawPlanHorizontalMember
    {

        /// <summary>
        /// Created by both constructors. Other DrawPlanSRCBeam instances also reach it directly in
        /// CalcInsideJointForSteel, so a neighbouring SRC member's steel can be trimmed against
        /// this one.
        /// </summary>
        DrawPlanSteelBeam2 _steel;
        /// <summary>
        /// Segments are kept in the order of the span's beam element IDs, and index 0 and the last
        /// index are treated as the two span ends. Most members read _concs[0], so the array must
        /// be set and non-empty before they are used.
        /// </summary>
        DrawPlanRCBeam2[] _concs;
        /// <summary>
        /// The parameterless constructor does not fill _concs, so this setter is the way to supply
        /// segments for an instance built that way.
        /// </summary>
        public DrawPlanRCBeam2[] Concretes
        {
            get
            {
                return this._concs;
            }
            set
            {
                this._concs = value;
            }
        }
        

        /// <summary>
        /// Reads and writes go straight to the first segment. GetLU2RU takes its right-hand corners
        /// from later segments instead.
        /// </summary>
        public override Point2D LU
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
        /// <summary>
        /// Like LU, this delegates to the first segment. After CalcParallelBeamElement it may
        /// already hold a point copied from a later segment.
        /// </summary>
        public override Point2D RU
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
        public override Point2D LD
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
        public override Point2D RD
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
        /// <summary>
        /// Returns the first segment's list object itself. Clearing or editing it changes that
        /// segment.
        /// </summary>
        public override Point2DList List_U
        {
            get
            {
                return _concs[0].List_U;
            }
            set
            {
                _concs[0].List_U = value;
            }
        }
        public override Point2DList List_D
        {
            get
            {
                return _concs[0].List_D;
            }
            set
            {
                _concs[0].List_D = value;
            }
        }

        /// <summary>
        /// Leaves _concs unset; Concretes must be assigned before drawing or joint calls.
        /// </summary>
        public DrawPlanSRCBeam()
        {
            _materialType = "SRC";
            _steel = new DrawPlanSteelBeam2();
            _steel.MaterialType = "SRC";
        }
        /// <summary>
        /// Builds the steel drawer with the display method taken from the steel code settings. It
        /// then loads the span for membKey and creates one concrete drawer per beam element ID, in
        /// the span's order.
        /// </summary>
        public DrawPlanSRCBeam(int membKey, HzEntity ent)
            : base(membKey, ent)
        {

            _materialType = "SRC";
            // SubDisplayMethod is cast to int because the steel drawer's constructor takes it as
            // an integer.
            _steel = new DrawPlanSteelBeam2(membKey, ent, (int)DBMS.AppDB.DataClass.ParaManager.Instance.SteelCode.SubDisplayMethod);
            BemSpan bSpan = null;
            DBMS.AppDB.DataClass.DBManager.Instance.GetBemSpan(membKey, ref bSpan);

            _concs = new DrawPlanRCBeam2[bSpan.BeamEleIDs.Count];
            int i = 0;

            // The index i follows the foreach order, so _concs[k] matches the k-th element ID of
            // the span.
            foreach (int key in bSpan.BeamEleIDs)
            {
                BemEle bEle = null;
                DBMS.AppDB.DataClass.DBManager.Instance.GetBemEle(key, ref bEle);
                _concs[i] = new DrawPlanRCBeam2(key, bEle);
                i++;
            }
            _steel.MaterialType = "SRC";
        }

        /// <summary>
        /// Steel draw settings come only from the steel part, whatever the concrete segments hold.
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
        /// The order is: base drawing, then every concrete segment, then the optional steel
        /// outline. Because of this, the concrete is always drawn even when the steel is skipped by
        /// settings or by a missing layer style.
        /// </summary>
        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward,
                                  short[] lineType, double[] lineTypeScale)
        {
            base.Draw(da, myP, scale, addVal, isDownward, lineType, lineTypeScale);

            foreach (DrawPlanRCBeam2 conc in _concs)
            {
                conc.Draw(da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
            }

            //SRC 는 설정에 따라 내부철골선 Drawing 함수 호출
            if (DBMS.AppDB.DataClass.ParaManager.Instance.SRCCode.IsDisplaySteelSection == false) return;
            //내부 보-철골 Line Layer 선정
            EntityKindEnum entKindSteel = this.AbstractEntity.Kind;
            // Each of the eight listed kinds is replaced by its paired kind, so the steel lines
            // look up a different layer style from the concrete. Any other kind is kept as is.
            switch (entKindSteel)
            {
                case EntityKindEnum.RBX:
                    entKindSteel = EntityKindEnum.SBX;
                    break;
                case EntityKindEnum.RBY:
                    entKindSteel = EntityKindEnum.SBY;
                    break;
                case EntityKindEnum.RCBX:
                    entKindSteel = EntityKindEnum.SCBX;
                    break;
                case EntityKindEnum.RCBY:
                    entKindSteel = EntityKindEnum.SCBY;
                    break;
                case EntityKindEnum.RCGY:
                    entKindSteel = EntityKindEnum.SCGY;
                    break;
                case EntityKindEnum.RGX:
                    entKindSteel = EntityKindEnum.SGX;
                    break;
                case EntityKindEnum.RGY:
                    entKindSteel = EntityKindEnum.SGY;
                    break;
                case EntityKindEnum.RCGX:
                    entKindSteel = EntityKindEnum.SCGX;
                    break;
                default:
                    break;
            }
            LineLayerStyle lineLayer;
            TextLayerStyle textLayer;
            // With no layer style for the chosen kind, the method returns with only the concrete
            // drawn.
            if (!PlanDrawFrame.GetLayerStyleByKind(entKindSteel, out lineLayer, out textLayer))
            {
                return;
            }

            bool isGirder = EntityKindFinder.IsGirder(entKindSteel);
            bool isBeam = EntityKindFinder.IsBeam(entKindSteel);
            // Girders and beams drawn downward get the invisible line type. Every other
            // combination uses the visible one.
            if (isGirder || isBeam)
            {
                if (isDownward)
                {
                    da.AddLayer(lineLayer.Name, lineLayer.LineType_Invisable, lineLayer.LineColor, lineLayer.LineWeight);
                }
                else
                {
                    da.AddLayer(lineLayer.Name, lineLayer.LineType_Visable, lineLayer.LineColor, lineLayer.LineWeight);
                }
            }
            else
            {
                da.AddLayer(lineLayer.Name, lineLayer.LineType_Visable, lineLayer.LineColor, lineLayer.LineWeight);
            }


            // The caller's lineType array is overwritten in place, so its first two entries keep
            // the steel line type after Draw returns.
            if (DBMS.AppDB.DataClass.ParaManager.Instance.SRCCode.IsDisplaySteelAsHiddenLine && IsIncludeSteelShape())
            {
                lineType[0] = (short)LTypeCellTag.GetLineType("HIDDEN");//Hidden Line Index Setting...
                lineType[1] = (short)LTypeCellTag.GetLineType("HIDDEN");//Hidden Line Index Setting...
            }
            else
            {
                lineType[0] = (short)LTypeCellTag.GetLineType("CONTINUOUS");
                lineType[1] = (short)LTypeCellTag.GetLineType("CONTINUOUS");
            }

            _steel.Draw(da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
        }
        /// <summary>
        /// Returns false only for the four listed section shape codes. It also returns true when
        /// the section lookup fails, so a missing section still allows the hidden-line style.
        /// </summary>
        private bool IsIncludeSteelShape()
        {
            BarSection barSec = null;
            if (!DBMS.AppDB.DataClass.DBManager.
                    Instance.GetBarSection(this.AbstractEntity.SecID, ref barSec))
            {
                return true;
            }

            if (barSec.Shape.Equals("EBC") || barSec.Shape.Equals("EPC") ||
                barSec.Shape.Equals("SBSF") || barSec.Shape.Equals("SPSF"))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Walks the segment pairs from the last pair back to the first. When the next segment's LU
        /// lies on the line through this segment's LU and RU, the right corner is carried back and
        /// the later upper list is cleared. The lower edge is handled the same way, on its own.
        /// Because the walk goes backwards, a collinear chain folds into its first segment. For
        /// example, with segments 0, 1 and 2 all collinear, i=2 gives segment 1 the RU of segment
        /// 2, then i=1 passes that same point on to segment 0.
        /// </summary>
        public void CalcParallelBeamElement()
        {
            // A single segment has nothing to merge with.
            if (_concs.Length < 2) return;

            DrawPlanRCHorizontalMemb M1 = null;
            DrawPlanRCHorizontalMemb M2 = null;

            for (int i = _concs.Length - 1; i > 0; i--)
            {
                M2 = _concs[i];
                M1 = _concs[i - 1];
                // RU is copied before the later list is cleared. GetLU2RU relies on that emptied
                // list to skip the merged segment.
                if (Geo2D.Is_OnLine2D(M1.LU, M1.RU, M2.LU))
                {
                    M1.RU = M2.RU;
                    M2.List_U.Clear();
                }
                if (Geo2D.Is_OnLine2D(M1.LD, M1.RD, M2.LD))
                {
                    M1.RD = M2.RD;
                    M2.List_D.Clear();
                }
            }
        }
        /// <summary>
        /// Both distances come from the first segment only.
        /// </summary>
        public override double GetDistance_Up()
        {
            return _concs[0].GetDistance_Up();
        }
        public override double GetDistance_Dn()
        {
            return _concs[0].GetDistance_Dn();
        }


        /// <summary>
        /// The steel is always processed. With several segments, only an end segment whose outer
        /// node matches nodeKey is processed. For example, a key equal to segment 0's NodeIDL
        /// touches only segment 0, while a node between two segments reaches the steel alone. A
        /// single segment is always processed.
        /// </summary>
        public override void CalcInsideJointOneMember(Floor floor, int nodeKey)
        {
            _steel.CalcInsideJointOneMember(floor, nodeKey);
            if (_concs.Length > 1)
            {
                if (_concs[0].AbstractEntity.NodeIDL == nodeKey)
                {
                    _concs[0].CalcInsideJointOneMember(floor, nodeKey);
                }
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
        /// <summary>
        /// Same selection as the overload above, with the base member's column handling done first.
        /// </summary>
        public override void CalcInsideJointOneMember(Floor floor, int curNodeKey, ref AbsDrawPlanVerticalMember col)
        {
            base.CalcInsideJointOneMember(floor, curNodeKey, ref col);
            _steel.CalcInsideJointOneMember(floor, curNodeKey, ref col);
            if (_concs.Length > 1)
            {
                if (_concs[0].AbstractEntity.NodeIDL == curNodeKey)
                {
                    _concs[0].CalcInsideJointOneMember(floor, curNodeKey, ref col);
                }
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

        /// <summary>
        /// Every call shares the same ref variables, in order: steel first, then each segment. So
        /// each call sees the values left by the calls before it.
        /// </summary>
        public override void CalcInsideJointOperateOneMember(ref AbsDrawPlanVerticalMember col,
            ref Point2D[] m1Pts, ref Point2D[] m2Pts, ref bool isAlreadyM2, ref int m1ColIndex, ref int m2ColIndex)
        {
            _steel.CalcInsideJointOperateOneMember(ref col, ref m1Pts, ref m2Pts, ref isAlreadyM2, ref m1ColIndex, ref m2ColIndex);

            foreach (DrawPlanRCBeam2 conc in _concs)
            {
                conc.CalcInsideJointOperateOneMember(ref col, ref m1Pts, ref m2Pts, ref isAlreadyM2, ref m1ColIndex, ref m2ColIndex);
            }
        }

        /// <summary>
        /// Base, steel and every segment are each clipped against the same upper column outline.
        /// </summary>
        public override void CalcVisibleHiddenLineFromColumn(Point2DList upCol)
        {
            base.CalcVisibleHiddenLineFromColumn(upCol);
            _steel.CalcVisibleHiddenLineFromColumn(upCol);

            foreach (DrawPlanRCBeam2 conc in _concs)
            {
                conc.CalcVisibleHiddenLineFromColumn(upCol);
            }
        }

        /// <summary>
        /// Offset Ec plus half of the first segment's section width projected along the member
        /// direction. For example, Ec 0 and a projected width of 400 give 200.
        /// </summary>
        private double GetDistanceRC_Up()
        {
            HzEntity ent = _concs[0].AbstractEntity;
            BarSection barSec = new BarSection();
            DBMS.AppDB.DataClass.DBManager.Instance.GetBarSection(ent.SecID, ref barSec);
            return ent.Ec + barSec.GetProjectedWidth(ent.Angle, this.GetMemberDir()) * 0.5;
        }
        /// <summary>
        /// The same as GetDistanceRC_Up with the half width subtracted. For example, Ec 0 and a
        /// width of 400 give -200.
        /// </summary>
        private double GetDistanceRC_Dn()
        {
            HzEntity ent = _concs[0].AbstractEntity;
            BarSection barSec = new BarSection();
            DBMS.AppDB.DataClass.DBManager.Instance.GetBarSection(ent.SecID, ref barSec);
            return ent.Ec - barSec.GetProjectedWidth(ent.Angle, this.GetMemberDir()) * 0.5;
        }

        /// <summary>
        /// Gets the other member's steel part whether it is a plain steel beam or another SRC beam.
        /// Any other material leaves mem2 null and nothing is trimmed.
        /// </summary>
        protected override void CalcInsideJointForSteel
            (Floor floor, int curNodeKey, ref AbsDrawPlanHorizontalMember m2)
        {
            DrawPlanSteelBeam2 mem2 = null;
            if (m2.MaterialType == "S") mem2 = m2 as DrawPlanSteelBeam2;
            else if (m2.MaterialType == "SRC")
            {
                DrawPlanSRCBeam src = m2 as DrawPlanSRCBeam;
                mem2 = src._steel;
            }
            if (mem2 != null)
                this._steel.SteelBeam.CalcInsideJointForSteel(floor, curNodeKey, ref mem2);
        }
        /// <summary>
        /// Trims this member's steel against the column only.
        /// </summary>
        protected override void CalcInsideJointForSteel
            (Floor floor, int curNodeKey, ref AbsDrawPlanHorizontalMember m2, ref AbsDrawPlanVerticalMember col)
        {
            this._steel.SteelBeam.CalcInsideJointForSteel(floor, curNodeKey, ref col);

        }
        /// <summary>
        /// For a concrete partner, the code picks the segment touching the node with the smallest
        /// counterclockwise gap from its angle a to the partner's angle b. The gap lies in (0, 2π].
        /// For example, a=0.1 and b=0.2 give 0.1, while a=0.5 and b=0.2 give 2π-0.3, about 5.98.
        /// For an SRC partner, every pair of touching segments from both members is compared and
        /// the closest pair is used. For any other partner, only a concrete or SRC column triggers
        /// work, on the first or last segment depending on which end the node is.
        /// </summary>
        public override void CalcInsideJointForConcrete(int curNodeKey, T_Key_List beamElemKeyList,
            bool isDownward, ref AbsDrawPlanHorizontalMember memb2, ref AbsDrawPlanVerticalMember col)
        {
            DrawPlanRCBeam2 memb1 = null;
            double a, b;
            double angleBetween = Double.MaxValue;
            double angleBetween_R;
            if (memb2.MaterialType.Equals("C"))
            {
                b = GetAngle(curNodeKey, memb2.AbstractEntity);
                //a,b angle 은 현재 node와 연결 되어 있으므로 a = b 일경우도 고려하여야 한다. 단 계산시 = 일경우 값이 제대로 나오지 않으므로 에러 발생에 유의..
                foreach (DrawPlanRCBeam2 con1 in this._concs)
                {
                    if (curNodeKey == con1.AbstractEntity.NodeIDL || curNodeKey == con1.AbstractEntity.NodeIDR)
                    {
                        a = GetAngle(curNodeKey, con1.AbstractEntity);
                        // When b equals a, the difference is not positive, so the gap becomes a
                        // full 2π.
                        angleBetween_R = (b - a > 0) ? b - a : Math.PI * 2.0 + b - a;
                        if (angleBetween_R < angleBetween)
                        {
                            memb1 = con1;
                            angleBetween = angleBetween_R;
                        }
                    }
                }
                memb1.CalcInsideJointForConcrete
                    (curNodeKey, beamElemKeyList, isDownward, ref memb2, ref col);
            }
            else if (memb2.MaterialType.Equals("SRC"))
            {
                DrawPlanRCBeam2 memb1_1 = null;
                AbsDrawPlanHorizontalMember memb2_1 = null;
                foreach (DrawPlanRCBeam2 con1 in this._concs)
                {
                    if (curNodeKey == con1.AbstractEntity.NodeIDL || curNodeKey == con1.AbstractEntity.NodeIDR)
                    {
                        a = GetAngle(curNodeKey, con1.AbstractEntity);

                        DrawPlanSRCBeam mem2_1 = memb2 as DrawPlanSRCBeam;
                        // The partner's own segments are scanned so the joint is computed between
                        // two concrete segments rather than whole members.
                        foreach (DrawPlanRCBeam2 con2 in mem2_1.Concretes)
                        {
                            if (curNodeKey == con2.AbstractEntity.NodeIDL || curNodeKey == con2.AbstractEntity.NodeIDR)
                            {
                                b = GetAngle(curNodeKey, con2.AbstractEntity);
                                angleBetween_R = (b - a > 0) ? b - a : Math.PI * 2.0 + b - a;
                                if (angleBetween_R < angleBetween)
                                {
                                    memb1_1 = con1;
                                    angleBetween = angleBetween_R;
                                    memb2_1 = con2;
                                }
                            }
                        }
                    }
                }
                memb1_1.CalcInsideJointForConcrete
                    (curNodeKey, beamElemKeyList, isDownward, ref memb2_1, ref col);
            }
            else
            {
                if (col.MaterialType.Equals("C") || col.MaterialType.Equals("SRC"))
                {
                    // Only this member's left node is tested; any other node key selects the last
                    // segment.
                    if (this.AbstractEntity.NodeIDL == curNodeKey)
                    {
                        memb1 = this._concs[0];
                    }
                    else
                    {
                        memb1 = this._concs[this._concs.Length - 1];
                    }
                    memb1.CalcInsideJointForConcrete
                        (curNodeKey, beamElemKeyList, isDownward, ref memb2, ref col);
                }
            }

        }
        /// <summary>
        /// Same segment selection as the overload with a column. Here any partner that is neither
        /// concrete nor SRC does nothing.
        /// </summary>
        public override void CalcInsideJointForConcrete(int curNodeKey, T_Key_List beamElemKeyList,
                bool isDownward, ref AbsDrawPlanHorizontalMember memb2)
        {
            DrawPlanRCBeam2 memb1 = null;
            double a, b;
            double angleBetween = Double.MaxValue;
            double angleBetween_R;
            if (memb2.MaterialType == "C")
            {
                b = GetAngle(curNodeKey, memb2.AbstractEntity);
                //a,b angle 은 현재 node와 연결 되어 있으므로 a = b 일경우도 고려하여야 한다. 단 계산시 = 일경우 값이 제대로 나오지 않으므로 에러 발생에 유의..
                foreach (DrawPlanRCBeam2 con1 in this._concs)
                {
                    if (curNodeKey == con1.AbstractEntity.NodeIDL || curNodeKey == con1.AbstractEntity.NodeIDR)
                    {
                        a = GetAngle(curNodeKey, con1.AbstractEntity);
                        angleBetween_R = (b - a > 0) ? b - a : Math.PI * 2.0 + b - a;
                        if (angleBetween_R < angleBetween)
                        {
                            memb1 = con1;
                            angleBetween = angleBetween_R;
                        }
                    }
                }
                memb1.CalcInsideJointForConcrete
                    (curNodeKey, beamElemKeyList, isDownward, ref memb2);
            }
            else if (memb2.MaterialType == "SRC")
            {
                DrawPlanRCBeam2 memb1_1 = null;
                AbsDrawPlanHorizontalMember memb2_1 = null;
                foreach (DrawPlanRCBeam2 con1 in this._concs)
                {
                    if (curNodeKey == con1.AbstractEntity.NodeIDL || curNodeKey == con1.AbstractEntity.NodeIDR)
                    {
                        a = GetAngle(curNodeKey, con1.AbstractEntity);

                        DrawPlanSRCBeam mem2_1 = memb2 as DrawPlanSRCBeam;
                        foreach (DrawPlanRCBeam2 con2 in mem2_1.Concretes)
                        {
                            if (curNodeKey == con2.AbstractEntity.NodeIDL || curNodeKey == con2.AbstractEntity.NodeIDR)
                            {
                                b = GetAngle(curNodeKey, con2.AbstractEntity);
                                angleBetween_R = (b - a > 0) ? b - a : Math.PI * 2.0 + b - a;
                                if (angleBetween_R < angleBetween)
                                {
                                    memb1_1 = con1;
                                    angleBetween = angleBetween_R;
                                    memb2_1 = con2;
                                }
                            }
                        }
                    }
                }
                memb1_1.CalcInsideJointForConcrete
                    (curNodeKey, beamElemKeyList, isDownward, ref memb2_1);
            }
        }

        
        /// <summary>
        /// The steel always gets the call. Position 0 reaches the first segment, 1 the last
        /// segment, and 3 every segment. Position 2 and any other value reach only the steel.
        /// </summary>
        public override void InitializeMemberEnd(int position)
        {
            this._steel.InitializeMemberEnd(position);
            switch (position)
            {
                case 0:
                    _concs[0].InitializeMemberEnd(position);
                    break;
                case 1:
                    _concs[_concs.Length - 1].InitializeMemberEnd(position);
                    break;
                case 3:
                    foreach (DrawPlanRCBeam2 conc in _concs)
                    {
                        conc.InitializeMemberEnd(position);
                    }
                    break;
                case 2:
                default:
                    break;
            }
        }

        /// <summary>
        /// The right corners come from the last segment when its edge list is not empty. An empty
        /// list means it was merged forward by CalcParallelBeamElement, so the nearest earlier
        /// segment with a non-empty list holds the end point.
        /// </summary>
        public override void GetLU2RU(ref Point2D[] LU2RU)
        {
            // Left corners always come from the first segment. The caller's array needs at least
            // four entries, filled as LU, LD, RD and RU.
            LU2RU[0] = _concs[0].LU;
            LU2RU[1] = _concs[0].LD;
            int d = _concs.Length - 1;
            while (d > 0 && _concs[d].List_D.Count == 0) d--;
            // For example, with three segments whose last two lower lists were emptied by merging,
            // d drops to 0 and the first segment's RD is used. The scan stops at index 0 even if
            // that list is empty too.
            LU2RU[2] = _concs[d].RD;
            int u = _concs.Length - 1;
            while (u > 0 && _concs[u].List_U.Count == 0) u--;
            LU2RU[3] = _concs[u].RU;

        }


    }


}
