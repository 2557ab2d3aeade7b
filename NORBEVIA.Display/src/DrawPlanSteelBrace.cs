/*
 * Draws a steel brace in a plan by handing almost every operation to a shape object that
 * CreateShape picks: type 1 gives DrawPlanSteelBraceType1, and any other value gives
 * DrawPlanSteelBraceType2. The corner points, drawing, member-end setup and joint trimming all
 * forward to that shape, so CreateShape must run before any of them. The joint methods first mark
 * the column or girder at the node, then let the shape trim itself against a column, another brace
 * or a DrawPlanSteelBeam2. GetSectionValue turns the section widths into edge offsets shifted by
 * the entity's eccentricity.
 */
using System;
using System.Collections.Generic;

using NORBEVIA.MathLib;
using DrawLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Types;

namespace NORBEVIA.Display
{
    /// <summary>
    /// Steel brace in a plan; the brace counterpart of DrawPlanSteelBeam2. SteelBeam is a
    /// DrawPlanSteelBraceType1 (real-scale outline, drawing type 1) or DrawPlanSteelBraceType2
    /// (single line with symbols).
    /// </summary>
    public class DrawPlanSteelBrace : AbsDrawPlanSteelMember
    {
        /// <summary>
        /// Only CreateShape assigns this field, and it stays null until then; every forwarding
        /// member below dereferences it.
        /// </summary>
        protected AbsDrawPlanSteelBraceType _steelBeam;

        public DrawPlanSteelBrace()
        {
        }

        public DrawPlanSteelBrace(int membKey, HzEntity ent, int subDisplayMethod)
            : base(membKey, ent, subDisplayMethod)
        {
        }

        #region Properties
        public AbsDrawPlanSteelBraceType SteelBeam { get { return _steelBeam; } }

        public override Point2D LU { get { return _steelBeam.LU; } set { _steelBeam.LU = value; } }
        public override Point2D LD { get { return _steelBeam.LD; } set { _steelBeam.LD = value; } }
        public override Point2D RU { get { return _steelBeam.RU; } set { _steelBeam.RU = value; } }
        public override Point2D RD { get { return _steelBeam.RD; } set { _steelBeam.RD = value; } }
        #endregion

        protected override void CreateShape(int type, Point2D ptI, Point2D ptJ)
        {
            // Any type other than 1, such as 0 or 2, gets the single-line Type2 shape.
            if (type == 1)
                _steelBeam = new DrawPlanSteelBraceType1(this, ptI, ptJ);
            else
                _steelBeam = new DrawPlanSteelBraceType2(this, ptI, ptJ);
        }

        protected override void GetSectionWidths(out double[] widths, out bool[] visibles)
        {
            AbsDrawPlanSteelBraceType.GetSectionWidths(this, out widths, out visibles);
        }

        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            _steelBeam.Draw(da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
        }

        public override void InitializeMemberEnd(int position)
        {
            _steelBeam.InitializeMemberEnd(position);
        }

        public override void CalcInsideJointOneMember(Floor floor, int nodeKey, ref AbsDrawPlanVerticalMember col)
        {
            // The column is marked at the node before the shape trims itself against it.
            MarkColumn(nodeKey, col);
            _steelBeam.CalcInsideJointForSteel(floor, nodeKey, ref col);
        }

        /// <summary>
        /// Steel against steel: the brace shape trims itself against a steel brace or beam.
        /// </summary>
        protected override void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref AbsDrawPlanHorizontalMember m2)
        {
            // The girder mark comes before the type checks, so a girder that is neither a brace
            // nor a DrawPlanSteelBeam2 is marked but not trimmed against.
            if (m2.IsGirderMember()) MarkGirder(curNodeKey);

            // The brace test comes before the beam test; any other member type leaves the shape
            // unchanged.
            DrawPlanSteelBrace brace2 = m2 as DrawPlanSteelBrace;
            if (brace2 != null)
            {
                _steelBeam.CalcInsideJointForSteel(floor, curNodeKey, ref brace2);
                return;
            }
            DrawPlanSteelBeam2 beam2 = m2 as DrawPlanSteelBeam2;
            if (beam2 != null)
                _steelBeam.CalcInsideJointForSteel(floor, curNodeKey, ref beam2);
        }

        /// <summary>
        /// Edge offsets of the brace from its section: up is the outermost width on the upper
        /// side, down the one on the lower side, both with the eccentricity; sectPoints holds every
        /// projected width with its visibility.
        /// </summary>
        public override bool GetSectionValue(ref double upWidth, ref double dnWidth, ref List<KeyValuePair<double, bool>> sectPoints)
        {
            double[] widths;
            bool[] visibles;
            GetSectionWidths(out widths, out visibles);
            double ec = _abstractEntity.Ec;
            // The widths are read from the lower side to the upper side. For example, widths
            // {-100, 0, 100} with ec 20 give up 120, down -80, and sectPoints -80, 20, 120. An
            // empty widths array throws an index exception here.
            upWidth = widths[widths.Length - 1] + ec;
            dnWidth = widths[0] + ec;
            // Any list passed in is replaced; visibles is indexed in step with widths, so it needs
            // at least as many entries.
            sectPoints = new List<KeyValuePair<double, bool>>();
            for (int i = 0; i < widths.Length; i++)
                sectPoints.Add(new KeyValuePair<double, bool>(widths[i] + ec, visibles[i]));
            // The method returns true on every path that reaches here.
            return true;
        }

        /// <summary>
        /// This overload ignores m2 and trims the shape only against the column.
        /// </summary>
        protected override void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref AbsDrawPlanHorizontalMember m2, ref AbsDrawPlanVerticalMember col)
        {
            MarkColumn(curNodeKey, col);
            _steelBeam.CalcInsideJointForSteel(floor, curNodeKey, ref col);
        }

        public override void CalcInsideJointForConcrete(int curNodeKey, T_Key_List beamElemKeyList, bool isDownward, ref AbsDrawPlanHorizontalMember m2)
        {
            _steelBeam.CalcInsideJointForConcrete(curNodeKey, beamElemKeyList, isDownward, ref m2);
        }

        public override void GetLU2RU(ref Point2D[] LU2RU)
        {
            _steelBeam.GetLU2RU(ref LU2RU);
        }
    }
}
