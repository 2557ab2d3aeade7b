/*
 * Is the base for steel-beam plan drawing types. It keeps a member's two node points and gives
 * do-nothing defaults for corners, joint checks, joint calculations, drawing and boundary, which
 * derived types override. The static GetSectionWidths stands alone: it fetches the member's bar
 * section and turns the member's angle into a projection angle that follows its floor's plan view
 * direction. It then returns the projected x coordinates with their visibility flags.
 */
using System;

using NORBEVIA.MathLib;
using DrawLib;
using MiviTro.Geometry;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Parameters.Enums;

namespace NORBEVIA.Display
{
    public class AbsDrawPlanSteelBeamType
    {
        protected Point2D _lpt;
        protected Point2D _rpt;
        protected DrawPlanSteelBeam2 _memb;

        public AbsDrawPlanSteelBeamType()
        {
        }

        public Point2D LeftNodePoint
        {
            get { return _lpt; }
            set { _lpt = value; }
        }

        public Point2D RightNodePoint
        {
            get { return _rpt; }
            set { _rpt = value; }
        }

        /// <summary>
        /// Corner getters return Point2D.NullPoint() and setters drop the value, so GetLU2RU yields
        /// null points unless the corners are overridden.
        /// </summary>
        public virtual Point2D LU
        {
            get { return Point2D.NullPoint(); }
            set { }
        }

        public virtual Point2D LD
        {
            get { return Point2D.NullPoint(); }
            set { }
        }

        public virtual Point2D RU
        {
            get { return Point2D.NullPoint(); }
            set { }
        }

        public virtual Point2D RD
        {
            get { return Point2D.NullPoint(); }
            set { }
        }

        public virtual bool IsExistNodeInBothEnd(int nodeKey)
        {
            return false;
        }

        public virtual bool IsPinConnection(int curNodeKey)
        {
            return false;
        }

        public virtual bool IsMasterConnectShape(int curNodeKey)
        {
            return false;
        }

        public virtual void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, short[] lineType, double[] lineTypeScale)
        {
        }

        public virtual void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref AbsDrawPlanVerticalMember col)
        {
        }

        public virtual void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref DrawPlanSteelBeam2 steelBeamType)
        {
        }

        public virtual void CalcInsideJointForConcrete(int curNodeKey, T_Key_List beamElemKeyList, bool isDownward, ref AbsDrawPlanHorizontalMember memb2)
        {
        }

        public virtual double[] GetBoundary()
        {
            return null;
        }

        public virtual void InitializeMemberEnd(int position)
        {
        }

        internal virtual string GetPointListString()
        {
            return String.Empty;
        }

        /// <summary>
        /// Fills slots 0 to 3 as LU, LD, RD, RU, which walks round the outline rather than pairing
        /// the ends; the array needs at least four elements.
        /// </summary>
        public virtual void GetLU2RU(ref Point2D[] LU2RU)
        {
            LU2RU[0] = LU;
            LU2RU[1] = LD;
            LU2RU[2] = RD;
            LU2RU[3] = RU;
        }

        public static void GetSectionWidths(DrawPlanSteelBeam2 member, out double[] xCoords, out bool[] isVisibles)
        {
            BarSection pBarSect = null;
            DBManager.Instance.GetBarSection(member.AbstractEntity.SecID, ref pBarSect);
            var angType = member.AbstractEntity.Kind;
            // The angle in degrees is negated and converted to radians, so 30 becomes -π/6.
            double radian = -member.AbstractEntity.Angle * Math.PI / 180.0;

            // A half turn is added when the floor taken from the member key has its direction set
            // to UP. Positive floors read the floor setting, negative floors read the below-floor
            // setting, and floor 0 reads neither; 30 degrees on floor 2 set to UP gives 5π/6.
            int floor = DBMS.AppDB.DataClass.Const.GetFloorFromUniqueID(member.MemberKey);
            if (floor > 0 && ParaManager.Instance.PlanStyle.DirectionEtc.Direction_Floor == PlanViewDirection.UP)
            {
                radian += Math.PI;
            }
            else if (floor < 0 && ParaManager.Instance.PlanStyle.DirectionEtc.Direction_BelowFloor == PlanViewDirection.UP)
            {
                radian += Math.PI;
            }

            double thkScale = ParaManager.Instance.PreferenceDrawing.ThkScale;
            bool isXVectorPositive = true;

            // For a negative angle the whole radian, half turn included, is negated, and the
            // projected x coordinates are negated back afterwards; -30 degrees on floor 2 set to
            // UP gives -7π/6.
            if (member.AbstractEntity.Angle < 0.0)
            {
                radian = -1 * radian;
            }
            pBarSect.GetProjectedPoints(true, radian, isXVectorPositive, thkScale, out xCoords, out isVisibles);

            if (member.AbstractEntity.Angle < 0.0)
            {
                for (int i = 0; i < xCoords.Length; i++ )
                    xCoords[i] = -1 * xCoords[i];
            }
        }

    }//end of class
}
