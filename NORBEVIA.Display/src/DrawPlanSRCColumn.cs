/*
 * Draws a steel-reinforced-concrete column in plan by pairing a steel-column drawer and an
 * RC-column drawer, both built from the same key, entity and direction. Point edits, outlines and
 * visibility ranges go to the concrete part. The steel part takes display-option resets, drawing
 * and point-list and boundary queries. The quick Draw renders steel and then concrete, while the
 * styled Draw renders concrete and adds steel only when the SRC settings ask for it. Bounds merge
 * both parts.
 */
using System;
using System.Linq;
using NORBEVIA.MathLib;
using DrawLib;
using NORBEVIA.UIProcess.Base.Control;
using DBMS.AppDB;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Settings;

namespace NORBEVIA.Display
{
    public class DrawPlanSRCColumn : AbsDrawPlanVerticalMember
    {
        /// <summary>
        /// Steel section part; no point edits ever reach it from this class.
        /// </summary>
        private DrawPlanSteelColumn2 _steel;
        private DrawPlanRCColumn2 _conc;

        /// <summary>
        /// Unlike the keyed constructor, this one leaves _materialType unset.
        /// </summary>
        public DrawPlanSRCColumn()
        {
            _steel = new DrawPlanSteelColumn2();
            _conc = new DrawPlanRCColumn2();
           
        }
        public DrawPlanSRCColumn(int columnKey, VcEntity col, bool isDownward)
            : base(columnKey, col, isDownward)
        {
            _materialType = "SRC";
            _steel = new DrawPlanSteelColumn2(columnKey, col, isDownward);
            _conc = new DrawPlanRCColumn2(columnKey, col, isDownward);
           
        }

        public override void Insert(int index, Point2D pt)
        {
            // A negative index is ignored and both lists stay unchanged.
            if (index < 0)
                return;

            _conc.PointList.Insert(index, pt);
            // The new point takes the display option of the segment before it. At index 0 it
            // copies the current first option, e.g. options [1,2] with an insert at 1 become
            // [1,1,2].
            _conc.DisplayOptionList.Insert(index, _conc.DisplayOptionList[(index - 1) < 0 ? index : (index - 1)]);
        }

        /// <summary>
        /// Every Insert overload edits only the concrete outline.
        /// </summary>
        public override int Insert(Point2D insertPt)
        {
            return _conc.Insert(insertPt);
        }

        public override bool Insert(Point2D insertPt, ref int insertedIndex)
        {
            return _conc.Insert(insertPt, ref insertedIndex);
        }

        public override void Insert(int ptListIndex, int index, Point2D pt)
        {
            _conc.Insert(ptListIndex, index, pt);
        }

        public override bool Insert(int ptListIndex, Point2D pt, ref int insertedIndex)
        {
            return _conc.Insert(ptListIndex, pt, ref insertedIndex);
        }

        public override bool Insert(Point2D insertPt, ref int insertedtPtListIndex, ref int insertedIndex)
        {
            return _conc.Insert(insertPt, ref insertedtPtListIndex, ref insertedIndex);
        }
        //------------------------------------------------------
        public override void RemoveAt(int ptListIndex, int index)
        {
            _conc.RemoveAt(ptListIndex, index);
        }

        public override void CalcVisibleHiddenLineFromColumn(bool isCircleShape, Point2DList upCol)
        {
            _conc.CalcVisibleHiddenLineFromColumn(isCircleShape, upCol);
        }

        public void ModifySteelDisplayOptionAll(int option)
        {
            _steel.ModifyAllDisplayOption(option);
        }

        /// <summary>
        /// Sets options in [startIndex, endIndex) to 1 for a boundary or 2 otherwise. When start is
        /// past end the range wraps, e.g. 6 options with start 4 and end 1 set indices 4, 5 and 0.
        /// </summary>
        public override void ModifyDispOptionIntoVisibility(int startIndex, int endIndex, bool isBoundary)
        {
            if (startIndex < 0 || endIndex < 0)
                return;

            int _visibleVal = isBoundary ? 1 : 2;

            if (startIndex < endIndex)
            {
                for (int i = startIndex; i < endIndex; i++)
                    _conc.DisplayOptionList[i] = _visibleVal;
            }
            else if (endIndex != startIndex)
            {
                for (int i = startIndex; i < _conc.DisplayOptionList.Count; i++)
                    _conc.DisplayOptionList[i] = _visibleVal;
                for (int i = 0; i < endIndex; i++)
                    _conc.DisplayOptionList[i] = _visibleVal;
            }

            // Steel options are reset to 1 whatever range or boundary flag was given, even when no
            // concrete option changed.
            _steel.ModifyAllDisplayOption(1);
        }

        public override void ModifyDispOptionIntoVisibility(int ptListIndex, int startIndex, int endIndex, bool isBoundary)
        {
            _conc.ModifyDispOptionIntoVisibility(ptListIndex, startIndex, endIndex, isBoundary);
        }

        public override void ModifyAllDisplayOption(int option)
        {
            _conc.ModifyAllDisplayOption(option);
            _steel.ModifyAllDisplayOption(option);
        }

        /// <summary>
        /// Only concrete options are checked, so steel options never affect the result.
        /// </summary>
        internal override bool IsAllDisplayOptionNone()
        {
            foreach (var item in _conc.DisplayOptionList)
            {
                if (item != (int)PlanDispOption.PlanDisp_None )
                   return false;
            }

            return true;
        }

        public override void Add(int ptListIndex, Point2D pt, int option)
        {
            _conc.Add(ptListIndex, pt, option);
        }

        public override void Add(Point2D pt, int option)
        {
            // Appends straight to the concrete lists rather than through the concrete Add, keeping
            // both lists the same length.
            _conc.PointList.Add(pt);
            _conc.DisplayOptionList.Add(option);
        }

        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal)
        {
            // Steel is drawn first, so the concrete outline is drawn over it.
            _steel.Draw(da, myP, scale, addVal);
            _conc.Draw(da, myP, scale, addVal);
            
        }

        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, short[] lineType, double[] lineTypeScale )
        {
            // Concrete is always drawn, and steel follows only when the SRC setting shows steel
            // sections.
            _conc.Draw(da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
            
            if (ParaManager.Instance.SRCCode.IsDisplaySteelSection)
            {
                LineLayerStyle lstyle;
                TextLayerStyle tstyle;
                // The steel layer comes from kind SBC when the entity is SBC and from SC
                // otherwise.
                EntityKindEnum elKind = AbstractEntity.Kind == EntityKindEnum.SBC ? EntityKindEnum.SBC : EntityKindEnum.SC;
                

                // Without a layer style the steel is skipped, but the concrete is already drawn.
                if (!PlanDrawFrame.GetLayerStyleByKind(elKind, out lstyle, out tstyle))
                    return;


                bool isGirder = EntityKindFinder.IsGirder(elKind);
                bool isBeam = EntityKindFinder.IsBeam(elKind);

                // check visibility
                if ((isGirder || isBeam) && isDownward)
                   da.AddLayer(lstyle.Name, lstyle.LineType_Invisable, lstyle.LineColor, lstyle.LineWeight);
                else
                    da.AddLayer(lstyle.Name, lstyle.LineType_Visable, lstyle.LineColor, lstyle.LineWeight);

                // check line type
                if (ParaManager.Instance.SRCCode.IsDisplaySteelAsHiddenLine && IsIncludeSteelShape())
                {
                    // Both entries of the caller's lineType array are overwritten, so the caller
                    // keeps the steel line type after this returns.
                    lineType[0] = (short)LTypeCellTag.GetLineType("HIDDEN");
                    lineType[1] = (short)LTypeCellTag.GetLineType("HIDDEN");
                }
                else
                {
                    lineType[0] = (short)LTypeCellTag.GetLineType("CONTINUOUS");
                    lineType[1] = (short)LTypeCellTag.GetLineType("CONTINUOUS");
                }
                 
                _steel.Draw(da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
            }
        }

        private bool IsIncludeSteelShape()
        {
            // These four section codes report no steel shape, so their steel is drawn continuous
            // even when hidden steel lines are enabled.
            if (SectionShape.Equals("EBC") || SectionShape.Equals("EPC") || SectionShape.Equals("SBSF") || SectionShape.Equals("SPSF"))
                return false;

            return true;
        }

        public override void GetOutLinePoints(bool isDetail, ref Point2DList ptList)
        {
            
            _conc.GetOutLinePoints(isDetail, ref ptList);
        }

        public override Point2DList GetPtList(int ptListIndex)
        {
            Point2DList rtnVal = null;
            // Index 0 is the concrete outline. Higher indices map to steel lists shifted down by
            // one, e.g. 2 returns steel list 1.
            if (ptListIndex == 0)
            {
                rtnVal = _conc.PointList;
            }
            else
            {
                rtnVal = _steel.GetPtList( ptListIndex-1 );
            }
            return rtnVal;
        }

        public override Point2DList GetSteelPtList(int ptListIndex)
        {
            // Unlike GetPtList, the index goes to the steel part unshifted.
            return _steel.GetPtList(ptListIndex);
        }

        public override double[] GetBoundary()
        {
            // Entries 0 and 1 take the smaller value of the two parts and entries 2 and 3 the
            // larger, so the box encloses both.
            double[] rtnVal = _steel.GetBoundary();
            double[] b2 = _conc.GetBoundary();
            double[] b = new double[4];
            b[0] = Math.Min(rtnVal[0], b2[0]);
            b[1] = Math.Min(rtnVal[1], b2[1]);
            b[2] = Math.Max(rtnVal[2], b2[2]);
            b[3] = Math.Max(rtnVal[3], b2[3]);

            return b;
        }

        public override void InitialzieMember()
        {
            // Only the concrete part is reinitialized.
            _conc.InitialzieMember();
        }

    }
}
