/*
 * Holds a member's left and right node points and declares the hooks that plan-drawing members
 * override: corner points, connection tests, joint calculation and drawing. In this base, every
 * corner getter returns Point2D.NullPoint(), its setter drops the value, each test answers false
 * and each hook does nothing. GetSectionWidths does real work: it turns a steel brace's section
 * into projected x-coordinates and visibility flags for the plan view.
 */
namespace NORBEVIA.Display
{
	using System;
	using DrawLib;
	using DBMS.AppDB.DataClass;
	using DBMS.AppDB.DataClass.Model;
	using DBMS.AppDB.DataClass.Parameters.Enums;
	using DBMS.AppDB.DataClass.Section;
	using DBMS.AppDB.DataClass.Types;
	using NORBEVIA.MathLib;

	public class AbsDrawPlanSteelBraceType
	{
		#region Properties
		protected Point2D _lpt;
		protected Point2D _rpt;

		public AbsDrawPlanSteelBraceType() { }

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
		/// Each getter returns a new null point and each setter discards its value, so a subclass
		/// must override both to keep corners.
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

		public virtual bool IsExistNodeInBothEnd(int nodeKey) { return false; }

		public virtual bool IsPinConnection(int curNodeKey)
		{
			return false;
		}

		public virtual bool IsMasterConnectShape(int curNodeKey)
		{
			return false;
		}
		#endregion

		#region Drawing methods

		public virtual void Draw(VCadDrawTool da, double[] myP, double[] scale,
			double[] addVal,
				bool isDownward, short[] lineType, double[] lineTypeScale) { }
		#endregion

		#region Calculate interior joint for real scaled shape drawings

		// Column용
		public virtual void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref AbsDrawPlanVerticalMember col) { }
		// Brace Or Beam(SingleBrace, 맞은편 0, 90, 180, 270 도 2nd Beam 이하) 용
		public virtual void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref DrawPlanSteelBrace steelBeamType) { }
		// Beam용 (RH, 링크, 맞은편에도 3Beam 이상/ BeamTurn 90, 270)
		public virtual void CalcInsideJointForSteel(Floor floor, int curNodeKey, ref DrawPlanSteelBeam2 steelBeamType) { }

		public virtual void CalcInsideJointForConcrete(int curNodeKey, T_Key_List beamElemKeyList, bool isDownward, ref AbsDrawPlanHorizontalMember memb2) { }


		public virtual void InitializeMemberEnd(int position) { }


		/// <summary>
		/// Fills the first four slots in outline order LU, LD, RD, RU, so the caller must pass an
		/// array of at least four.
		/// </summary>
		public virtual void GetLU2RU(ref Point2D[] LU2RU)
		{
			LU2RU[0] = LU;
			LU2RU[1] = LD;
			LU2RU[2] = RD;
			LU2RU[3] = RU;
		}

		public static void GetSectionWidths(DrawPlanSteelBrace member, out double[] xCoords, out bool[] isVisibles)
		{
			BarSection bs = null;
			DBManager.Instance.GetBarSection(member.AbstractEntity.SecID, ref bs);

			// Degrees become radians plus a half turn, e.g. 90° gives π/2 + π = 3π/2.
			double angle = (member.AbstractEntity.Angle * Math.PI / 180.0) + Math.PI;

			int floorOrder = Const.GetFloorFromUniqueID(member.MemberKey);
			// When the member's floor side of the plan style points UP, another half turn is
			// added, so 3π/2 becomes 5π/2, the same direction as π/2. Floor order zero takes
			// neither branch.
			if (floorOrder > 0 &&
				ParaManager.Instance.PlanStyle.DirectionEtc.Direction_Floor == PlanViewDirection.UP)
			{
				angle += Math.PI;
			}
			else if (floorOrder < 0 &&
				ParaManager.Instance.PlanStyle.DirectionEtc.Direction_BelowFloor == PlanViewDirection.UP)
			{
				angle += Math.PI;
			}

			double thk = ParaManager.Instance.PreferenceDrawing.ThkScale;
			bs.GetProjectedPoints(true, angle, false, thk,
				out xCoords, out isVisibles);
		} 
		#endregion
	}

}
