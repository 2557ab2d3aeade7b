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
    /// Steel beam in a plan. It hands the outline to SteelBeam: DrawPlanSteelBeamType1 draws the
    /// real-scale outline (drawing type 1), DrawPlanSteelBeamType2 a single line with connection
    /// symbols (any other type, e.g. the default 2).
    /// </summary>
    public class DrawPlanSteelBeam2 : AbsDrawPlanSteelMember
    {
        /// <summary>
        /// Shape object that holds the corners and does the drawing; it stays null until
        /// CreateShape runs, so each forwarding member throws NullReferenceException before that.
        /// </summary>
        protected AbsDrawPlanSteelBeamType _steelBeam;

        public DrawPlanSteelBeam2()
        {
        }

        public DrawPlanSteelBeam2(int membKey, HzEntity ent, int subDisplayMethod)
            : base(membKey, ent, subDisplayMethod)
        {
        }

        #region Properties
        public AbsDrawPlanSteelBeamType SteelBeam { get { return _steelBeam; } }

        /// <summary>
        /// The corners live in the shape object, so setting one here changes what the shape later
        /// draws and trims against.
        /// </summary>
        public override Point2D LU { get { return _steelBeam.LU; } set { _steelBeam.LU = value; } }
        public override Point2D LD { get { return _steelBeam.LD; } set { _steelBeam.LD = value; } }
        public override Point2D RU { get { return _steelBeam.RU; } set { _steelBeam.RU = value; } }
        public override Point2D RD { get { return _steelBeam.RD; } set { _steelBeam.RD = value; } }
        #endregion

        protected override void CreateShape(int type, Point2D ptI, Point2D ptJ)
        {
            // A second call replaces the shape object, and the corners held by the old one are
            // lost with it.
            if (type == 1)
                _steelBeam = new DrawPlanSteelBeamType1(this, ptI, ptJ);
            else
                _steelBeam = new DrawPlanSteelBeamType2(this, ptI, ptJ);
        }

        protected override void GetSectionWidths(out double[] widths, out bool[] visibles)
        {
            // This is a static helper that takes this member, so it does not read _steelBeam and
            // works before CreateShape.
            AbsDrawPlanSteelBeamType.GetSectionWidths(this, out widths, out visibles);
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
            // The column is marked first, so the mark is already in place when the shape trims
            // this beam against col.
            MarkColumn(nodeKey, col);
            _steelBeam.CalcInsideJointForSteel(floor, nodeKey, ref col);
        }

        /// <summary>
        /// Steel against steel: a steel beam partner is trimmed by the shape objects; a steel
        /// brace partner is trimmed against this beam.
        /// </summary>
        protected override void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref AbsDrawPlanHorizontalMember m2)
        {
            // A girder partner is recorded at the node whatever its type, even when neither cast
            // below matches.
            if (m2.IsGirderMember()) MarkGirder(curNodeKey);

            DrawPlanSteelBeam2 beam2 = m2 as DrawPlanSteelBeam2;
            if (beam2 != null)
            {
                _steelBeam.CalcInsideJointForSteel(floor, curNodeKey, ref beam2);
                return;
            }
            DrawPlanSteelBrace brace2 = m2 as DrawPlanSteelBrace;
            if (brace2 != null)
            {
                // A local copy is needed because this cannot be passed by ref, so a reference the
                // brace shape assigns to me does not reach this member.
                DrawPlanSteelBeam2 me = this;
                brace2.SteelBeam.CalcInsideJointForSteel(floor, curNodeKey, ref me);
            }
        }

        protected override void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref AbsDrawPlanHorizontalMember m2, ref AbsDrawPlanVerticalMember col)
        {
            // This overload never reads m2; it only marks the column and trims this beam against
            // it, as the one-member version does.
            MarkColumn(curNodeKey, col);
            _steelBeam.CalcInsideJointForSteel(floor, curNodeKey, ref col);
        }

        public override void CalcInsideJointForConcrete(int curNodeKey, T_Key_List beamElemKeyList, bool isDownward, ref AbsDrawPlanHorizontalMember m2)
        {
            // Concrete partners are passed straight to the shape, with no column or girder marking
            // first.
            _steelBeam.CalcInsideJointForConcrete(curNodeKey, beamElemKeyList, isDownward, ref m2);
        }

        public override double[] GetBoundary()
        {
            return _steelBeam.GetBoundary();
        }

        public override void GetLU2RU(ref Point2D[] LU2RU)
        {
            _steelBeam.GetLU2RU(ref LU2RU);
        }

        internal override string GetPointListString()
        {
            return _steelBeam.GetPointListString();
        }

        /// <summary>A master shape: the beam runs on through the joint (T, L, I, X master).</summary>
        public static bool IsMasterConnectShape(MembConnectShape shape)
        {
            // T_MasterParrel counts as a master too, so a parallel T master also runs on through
            // the joint.
            switch (shape)
            {
                case MembConnectShape.T_Master:
                case MembConnectShape.T_MasterParrel:
                case MembConnectShape.L_Master:
                case MembConnectShape.I_Master:
                case MembConnectShape.X_Master:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>A slave shape of an I or L joint.</summary>
        public static bool IsSlaveConnect_IL(MembConnectShape shape)
        {
            return shape == MembConnectShape.I_Slave || shape == MembConnectShape.L_Slave;
        }
    }
}
