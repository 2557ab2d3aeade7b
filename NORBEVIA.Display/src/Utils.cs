/*
 * Static helpers for the section and list drawing code. They cover 2D geometry between nodes and
 * points, point-list and segment conversion, value swapping, referenced-member name lookup and
 * layer-style selection by entity kind. They also compute column rotation angles for section
 * views, and provide min/max, offsets, sort comparers and length round-off. The class keeps no
 * state of its own. Several results come from the DBManager, ParaManager and DrawConcSection
 * singletons, so the same call can give different answers after the project data or drawing
 * settings change.
 */
using System.Collections.Generic;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Parameters.Enums;
using NORBEVIA.MathLib;
using NORBEVIA.Resource;

namespace NORBEVIA.Display
{
	internal static class Utils
	{
		/// <summary>
		/// Subtracts start from end coordinates, so the vector points from nodeStart toward
		/// nodeEnd.
		/// </summary>
		public static Vector2D GetVector(Node nodeStart, Node nodeEnd)
		{
			return new Vector2D(nodeEnd.X - nodeStart.X, nodeEnd.Y - nodeStart.Y);
		}
		public static Vector2D GetVector(Point2D ptStart, Point2D ptEnd)
		{
			return new Vector2D(ptStart, ptEnd);
		}
		/// <summary>
		/// Direction from ptStart to ptEnd, scaled to unit length by the Normalize property of
		/// Vector2D.
		/// </summary>
		public static Vector2D GetUnitVector(Point2D ptStart, Point2D ptEnd)
		{
			return GetVector(ptStart, ptEnd).Normalize;
		}

		public static double GetDistance(Node node1, Node node2)
		{
			return Geo2D.GetDistance(new Point2D(node1.X, node1.Y), new Point2D(node2.X, node2.Y));
		}

		public static Point2D NodeToPoint(Node node)
		{
			return new Point2D(node.X, node.Y);
		}
		public static Point2D GetCenter(Point2D pt1, Point2D pt2)
		{
			return new Point2D((pt1.x + pt2.x) / 2.0, (pt1.y + pt2.y) / 2.0);
		}
		/// <summary>
		/// Finds the point that splits pt1 to pt2 internally in the ratio m:n, measured from pt1,
		/// so m + n must not be zero. Example: pt1 (0,0), pt2 (10,0), m 1, n 3 gives a unit vector
		/// (1,0), distance 10, and pt1 + (10,0) * 0.25 = (2.5,0).
		/// </summary>
		public static Point2D GetDivisionPoint(Point2D pt1, Point2D pt2, double m, double n)
		{
			Vector2D unitVec = Utils.GetUnitVector(pt1, pt2);
			double dDist = Geo2D.GetDistance(pt1, pt2);
			// Unit vector times distance rebuilds the full pt1-to-pt2 vector before it is scaled
			// by m / (m + n).
			Vector2D vec = unitVec * dDist;
			return pt1 + vec * (m / (m + n));
		}

		/// <summary>
		/// All-or-nothing conversion: it stops at the first point list that is not exactly two
		/// points and returns false. In that case listLineSegment keeps only the segments built
		/// before the failure.
		/// </summary>
		public static bool Convert(List<Point2DList> listPointList, out List<LineSegment> listLineSegment)
		{
			listLineSegment = new List<LineSegment>(listPointList.Count);
			foreach(Point2DList list in listPointList)
			{
				LineSegment seg;
				if(!Convert(list, out seg))
				{
					return false;
				}
				listLineSegment.Add(seg);
			}
			return true;
		}
		/// <summary>
		/// A segment is produced only for exactly two points; any other count leaves segment null
		/// and returns false.
		/// </summary>
		public static bool Convert(Point2DList list, out LineSegment segment)
		{
			segment = null;
			if(list.Count == 2)
			{
				segment = new LineSegment(list[0], list[1]);
			}
			return segment != null;
		}

		/// <summary>
		/// Gathers the point at the same index from every list, in list order. It fails as soon as
		/// a list has Count &lt;= index, leaving listPts with the points gathered so far. Example:
		/// lists of 3 and 2 points with index 2 add one point, then fail on the second list. An
		/// empty outer list returns true with an empty result.
		/// </summary>
		public static bool GetPointsAtIndex(List<Point2DList> listPointList, int index, out Point2DList listPts)
		{
			listPts = new Point2DList();
			foreach(Point2DList list in listPointList)
			{
				if(list.Count <= index)
				{
					return false;
				}
				listPts.Add(list[index]);
			}
			return true;
		}

		public static void Swap(ref int arg1, ref int arg2)
		{
			int tempVal = arg2;
			arg2 = arg1;
			arg1 = tempVal;
		}

		public static void Swap(ref double arg1, ref double arg2)
		{
			double temp_val = arg2;
			arg2 = arg1;
			arg1 = temp_val;
		}

		/// <summary>
		/// Each side is rebuilt with the Node(Node) constructor instead of exchanging references,
		/// so afterwards neither variable refers to an object that was passed in.
		/// </summary>
		public static void Swap(ref Node node1, ref Node node2)
		{
			Node oldNode = new Node(node2);
			node2 = new Node(node1);
			node1 = new Node(oldNode);
		}

		/// <summary>
		/// As with nodes, both variables receive newly constructed Vector2D objects rather than
		/// each other's references.
		/// </summary>
		public static void Swap(ref Vector2D vec1, ref Vector2D vec2)
		{
			Vector2D oldVec = new Vector2D(vec1);
			vec1 = new Vector2D(vec2);
			vec2 = new Vector2D(oldVec);
		}

		/// <summary>
		/// Both variables receive newly constructed Point2D objects built from the other side's
		/// value.
		/// </summary>
		public static void Swap(ref Point2D pt1, ref Point2D pt2)
		{
			Point2D oldPt = new Point2D(pt1);
			pt1 = new Point2D(pt2);
			pt2 = new Point2D(oldPt);
		}

		/// <summary>
		/// Only a Column looks up its ReferenceMembKey through DBManager and returns that column's
		/// name. Any other entity, or a failed lookup, returns the entity's own Name.
		/// </summary>
		public static string GetReferenceMembName(VcEntity entity)
		{
			string strRefMembName = entity.Name;
			if(entity is Column)
			{
				Column refColumn = null;
				if(DBManager.Instance.GetColumn(entity.ReferenceMembKey, ref refColumn))
				{
					strRefMembName = refColumn.Name;
				}
			}
			return strRefMembName;
		}
		/// <summary>
		/// Each branch looks the key up with the getter for the entity's own type, so a key that
		/// only matches another member type fails. In that case, or for any other entity type, the
		/// entity's own Name is returned.
		/// </summary>
		public static string GetReferenceMembName(HzEntity entity)
		{
			string strRefMembName = entity.Name;
			if(entity is BemSpan)
			{
				BemSpan refBemSpan = null;
				if(DBManager.Instance.GetBemSpan(entity.ReferenceMembKey, ref refBemSpan))
				{
					strRefMembName = refBemSpan.Name;
				}
			}
			else if(entity is Wall)
			{
				Wall refWall = null;
				if(DBManager.Instance.GetWall(entity.ReferenceMembKey, ref refWall))
				{
					strRefMembName = refWall.Name;
				}
			}
			else if(entity is Brace)
			{
				Brace refBrace = null;
				if(DBManager.Instance.GetBrace(entity.ReferenceMembKey, ref refBrace))
				{
					strRefMembName = refBrace.Name;
				}
			}
			return strRefMembName;
		}

		public static bool IsEntityOnSectionAxis(HzEntity hzEntity, int axisID)
		{
			return hzEntity.AxisID == axisID;
		}
		public static bool IsEntityOnSectionAxis(AxisSectHzEntity hzEntity, int axisID)
		{
			return hzEntity.AxisID == axisID;
		}

		/// <summary>
		/// Maps the kind encoded in the unique ID to a label. K_SBEAM shares "K_SPABEM" and
		/// K_WALLELE shares "K_WALL". A kind not listed returns an empty string.
		/// </summary>
		public static string GetMemberKind(int memberKey)
		{
			string strMemberKind = string.Empty;
			int kindFromUniqueID = Const.GetMemberKindFromUniqueID(memberKey);
			switch(kindFromUniqueID)
			{
				case Const.K_SPABEM:
				case Const.K_SBEAM:
					strMemberKind = "K_SPABEM";
					break;
				case Const.K_COLN:
					strMemberKind = "K_COLN";
					break;
				case Const.K_BRACE:
					strMemberKind = "K_BRACE";
					break;
				case Const.K_WALL:
				case Const.K_WALLELE:
					strMemberKind = "K_WALL";
					break;
				case Const.K_ISOFOOTING:
					strMemberKind = "K_ISOFOOTING";
					break;
				case Const.K_OPENING:
					strMemberKind = "K_OPENING";
					break;
				default:
					break;
			}
			return strMemberKind;
		}


		/// <summary>
		/// The four shape tests delegate to the DrawConcSection singleton, so their answers follow
		/// its rules for shape strings.
		/// </summary>
		public static bool IsRCBox(string shape)
		{
			DrawConcSection dcs = DrawConcSection.Instance;
			return dcs.IsRCBox(shape);
		}

		public static bool IsRCCircle(string shape)
		{
			DrawConcSection dcs = DrawConcSection.Instance;
			return dcs.IsRCCircle(shape);
		}

		public static bool IsSRCBox(string shape)
		{
			DrawConcSection dcs = DrawConcSection.Instance;
			return dcs.IsSRCBox(shape);
		}

		public static bool IsSRCCircle(string shape)
		{
			DrawConcSection dcs = DrawConcSection.Instance;
			return dcs.IsSRCCircle(shape);
		}

		/// <summary>
		/// Picks the line and text style pair from the ParaManager section-style arrays, indexed by
		/// SectionLayerEnum, for the given entity kind. Both styles are read live from the current
		/// settings. For any kind not listed, both outputs stay null and the method returns false.
		/// </summary>
		public static bool GetAxisSecDrawLayerTextStyleByKind(EntityKindEnum Kind, out LineLayerStyle lineLayerStyle,  out TextLayerStyle textLayerStyle)
		{
			bool Found = false;
			lineLayerStyle = null;
			textLayerStyle = null;
			switch(Kind)
			{
				case EntityKindEnum.GX:
				case EntityKindEnum.GY:
				case EntityKindEnum.SGX:
				case EntityKindEnum.SGY:
					lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.Girder];
					textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.GirderText];
					Found = true;
					break;
				case EntityKindEnum.CGX:
				case EntityKindEnum.CGY:
					lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.CantGirder];
					textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.CantGirderText];
					Found = true;
					break;

				case EntityKindEnum.BX:
				case EntityKindEnum.BY:
				case EntityKindEnum.SBX:
				case EntityKindEnum.SBY:
				case EntityKindEnum.CBX:
				case EntityKindEnum.CBY:
					lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.Beam];
					textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.BeamText];
					Found = true;
					break;
				case EntityKindEnum.RBX:
				case EntityKindEnum.RBY:
					lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.SteelBeam];
					textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.SteelBeamText];
					Found = true;
					break;

				case EntityKindEnum.C:
				case EntityKindEnum.SC:
				case EntityKindEnum.COL:
				case EntityKindEnum.CW:
				case EntityKindEnum.StairCol1:
				case EntityKindEnum.StairCol2:
					lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.Column];
					textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.ColumnText];
					Found = true;
					break;
				case EntityKindEnum.RC:
				case EntityKindEnum.RBC:
					lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.SteelColumn];
					textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.SteelColumnText];
					Found = true;
					break;

				case EntityKindEnum.BR:
				case EntityKindEnum.SBR:
				case EntityKindEnum.BC:
				case EntityKindEnum.SBC:
				case EntityKindEnum.StairBeam1:
				case EntityKindEnum.StairBeam2:
					lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.Brace];
					textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.BraceText];
					Found = true;
					break;
				case EntityKindEnum.RBR:
				case EntityKindEnum.StairFlight1:
					lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.SteelBrace];
					textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.SteelBraceText];
					Found = true;
					break;

				case EntityKindEnum.WX:
				case EntityKindEnum.WY:
				case EntityKindEnum.EWX:
				case EntityKindEnum.EWY:
				case EntityKindEnum.WW:
				case EntityKindEnum.WL:
					lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.Wall];
					textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.WallText];
					Found = true;
					break;
				case EntityKindEnum.TYPE_SHEARWALL_PIER:
				case EntityKindEnum.TYPE_SHEARWALL_SPANDREL:
					lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.RetainingWall];
					textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.RetainingWallText];
					Found = true;
					break;

				case EntityKindEnum.F:
				case EntityKindEnum.FS:
				case EntityKindEnum.P:
				case EntityKindEnum.CFS:
					lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.Footing];
					textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.FootingText];
					Found = true;
					break;

				case EntityKindEnum.S:
				case EntityKindEnum.CS:
					lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.Slab];
					textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.SlabText];
					Found = true;
					break;

				// StairLanding1 gets the same slab layers as S and CS.
				case EntityKindEnum.StairLanding1:
					lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.Slab];
					textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.SlabText];
					Found = true;
					break;
				default:
					break;
			}
			return Found;
		}

		/// <summary>
		/// Returns the list layer's style plus a new two-element array: index 0 holds its visible
		/// line type and index 1 its invisible line type.
		/// </summary>
		public static void GetListDrawLayerLineType(ListLayerEnum listLayerEnum, out LineLayerStyle lineLayerStyle, out short[] arrLineType)
		{
			lineLayerStyle = ParaManager.Instance.LineLayerStyle_List[(int)listLayerEnum];
			short[] arr = new short[2];
			arr[0] = lineLayerStyle.LineType_Visable;
			arr[1] = lineLayerStyle.LineType_Invisable;
			arrLineType = arr;
		}

		/// <summary>
		/// The column angle equals the view axis angle, plus a half turn when the section direction
		/// setting is DOWN_RIGHT. Example: an axis at 30 degrees gives 30 degrees normally and 210
		/// degrees in DOWN_RIGHT; any other direction leaves it at 30.
		/// </summary>
		public static double CalcColRotationAngleForViewInRad(double dViewAxisAngleRad)
		{
			double dColAngleRad = 0.0;
			dColAngleRad = dViewAxisAngleRad;
			if(Utils.IsSectionViewDownRight())
			{
				dColAngleRad = dColAngleRad + System.Math.PI;
			}
			return dColAngleRad;
		}
		public static double CalcColRotationAngleForViewInRad(Axis axis)
		{
			return CalcColRotationAngleForViewInRad(axis.AngleRadian());
		}
		public static double CalcColRotationAngleForViewInDegrees(Axis axis)
		{
			return Utils.RadToDegrees(CalcColRotationAngleForViewInRad(axis));
		}
		public static double CalcColRotationAngleForViewInRad(Vector2D vecAxisDir)
		{
			return CalcColRotationAngleForViewInRad(vecAxisDir.GetRadian);
		}
		public static double CalcColRotationAngleForViewInDegrees(Vector2D vecAxisDir)
		{
			return Utils.RadToDegrees(CalcColRotationAngleForViewInRad(vecAxisDir));
		}
		/// <summary>
		/// A plain sum with no wrapping, so the result can exceed a full turn;
		/// IsColRotated90AlongSection folds such values.
		/// </summary>
		public static double CalcColAbsoluteRotateAngleForViewInRad(double dViewAxisAngleRad, double dColumnBetaAngleRad)
		{
			return dViewAxisAngleRad + dColumnBetaAngleRad;
		}
		/// <summary>
		/// Uses the DOWN_RIGHT-adjusted axis angle, and treats column.Angle as degrees, converting
		/// it before adding.
		/// </summary>
		public static double CalcColAbsoluteRotateAngleForViewInRad(Axis axis, Column column)
		{
			return CalcColAbsoluteRotateAngleForViewInRad(CalcColRotationAngleForViewInRad(axis), Utils.DegreeToRad(column.Angle));
		}
		public static double CalcColAbsoluteRotateAngleForViewInDegrees(Axis axis, Column column)
		{
			return Utils.RadToDegrees(CalcColAbsoluteRotateAngleForViewInRad(axis, column));
		}
		/// <summary>
		/// This overload passes vecAxisDir.GetRadian directly, so it does not add the DOWN_RIGHT
		/// half turn that the Axis overload includes.
		/// </summary>
		public static double CalcColAbsoluteRotateAngleForViewInRad(Vector2D vecAxisDir, Column column)
		{
			return CalcColAbsoluteRotateAngleForViewInRad(vecAxisDir.GetRadian, Utils.DegreeToRad(column.Angle));
		}
		public static double CalcColAbsoluteRotateAngleForViewInDegrees(Vector2D vecAxisDir, Column column)
		{
			return Utils.RadToDegrees(CalcColAbsoluteRotateAngleForViewInRad(vecAxisDir, column));
		}
		/// <summary>
		/// Decides whether a column outline appears turned a quarter turn in the section. It folds
		/// the angle into 0 to 180 and reports true only strictly between 45 and 135. Example: 400
		/// degrees folds to 40 and gives false. Example: -100 degrees becomes -100, then 260, then
		/// 80, and gives true. Exactly 45 or 135 gives false.
		/// </summary>
		public static bool IsColRotated90AlongSection(double dColRotateAngleRad)
		{
			double dAngleInDegree = Utils.RadToDegrees(dColRotateAngleRad);

			// The C# remainder on doubles keeps the sign of the dividend, so negative angles stay
			// negative here until the next step shifts them up.
			dAngleInDegree = dAngleInDegree % 360; //만약 360이 넘어간다면.. 그 나머지 만큼만 고려
			if(dAngleInDegree.LessthanZero())
			{
				dAngleInDegree = 360.0 + dAngleInDegree; //0과 360 사이의 값으로 만들어주기
			}

			// Folding by 180 treats angles a half turn apart as the same outline orientation.
			dAngleInDegree = dAngleInDegree % 180; //0과 180의 사이의값으로 만들어주기
			if((dAngleInDegree.EqualLessthan(45) == true) // 45보다 작거나 같거나
				|| (dAngleInDegree.EqualGreaterthan(135) == true)) // 135보다 크거나 같다면
			{
				return false; //이경우는 Section상태에서도 그대로 정상 모습을 유지하고 있는 경우이다
			}
			else
			{
				return true;//이경우는 Section 상태에서 90 회전이 된 상태이다
			}
		}

		public static double RadToDegrees(double dRad)
		{
			return (dRad * 180.0 / System.Math.PI);
		}

		public static double DegreeToRad(double dDegree)
		{
			return (dDegree * System.Math.PI / 180.0);
		}

		/// <summary>
		/// Both direction checks compare against the current ParaManager section style; a setting
		/// that is neither value makes both return false.
		/// </summary>
		public static bool IsSectionViewUpLeft()
		{
			return (ParaManager.Instance.SectionStyle.DirectionEtc.SectionDirection == HzEntityNameLocation.UP_LEFT);
		}

		public static bool IsSectionViewDownRight()
		{
			return (ParaManager.Instance.SectionStyle.DirectionEtc.SectionDirection == HzEntityNameLocation.DOWN_RIGHT);
		}

		/// <summary>
		/// With no arguments this returns double.MinValue, and NaN values never pass the
		/// comparison, so they are ignored.
		/// </summary>
		public static double Max(params double[] argsVal)
		{
			double dMaxVal = double.MinValue;
			foreach(double dVal in argsVal)
			{
				if(dVal > dMaxVal)
				{
					dMaxVal = dVal;
				}
			}
			return dMaxVal;
		}
		public static int Max(params int[] argsVal)
		{
			int dMaxVal = int.MinValue;
			foreach(int dVal in argsVal)
			{
				if(dVal > dMaxVal)
				{
					dMaxVal = dVal;
				}
			}
			return dMaxVal;
		}
		/// <summary>
		/// With no arguments this returns double.MaxValue; the int overloads likewise return
		/// int.MinValue for Max and int.MaxValue for Min.
		/// </summary>
		public static double Min(params double[] argsVal)
		{
			double dMinVal = double.MaxValue;
			foreach(double dVal in argsVal)
			{
				if(dVal < dMinVal)
				{
					dMinVal = dVal;
				}
			}
			return dMinVal;
		}
		public static int Min(params int[] argsVal)
		{
			int dMinVal = int.MaxValue;
			foreach(int dVal in argsVal)
			{
				if(dVal < dMinVal)
				{
					dMinVal = dVal;
				}
			}
			return dMinVal;
		}
		/// <summary>
		/// Writes each offset result back into the same list object, so the caller sees its points
		/// moved.
		/// </summary>
		public static void Offset(ref Point2DList ptList, double dXdist, double dYDist)
		{
			for(int i = 0; i < ptList.Count; i++)
			{
				ptList[i] = ptList[i].Offset(dXdist, dYDist);
			}
		}
		/// <summary>
		/// Builds a new segment from the two offset endpoints and replaces the caller's reference
		/// with it.
		/// </summary>
		public static void Offset(ref LineSegment segment, double dXDist, double dYDist)
		{
			segment = new LineSegment(segment.Value1.Offset(dXDist, dYDist), segment.Value2.Offset(dXDist, dYDist));
		}
		public static void Offset(ref Point2D pt, double dXDist, double dYDist)
		{
			pt = pt.Offset(dXDist, dYDist);
		}

		/// <summary>
		/// Returns 1, 0 or -1 for use as a sort comparison. Equality is exact double comparison
		/// with no tolerance, and the reverse variants negate the result for descending order.
		/// </summary>
		public static int ComparePointsInX(Point2D pt1, Point2D pt2)
		{
			if(pt1.x > pt2.x)
			{
				return 1;
			}
			else if(pt1.x == pt2.x)
			{
				return 0;
			}
			return -1;
		}

		public static int ComparePointsInY(Point2D pt1, Point2D pt2)
		{
			if(pt1.y > pt2.y)
			{
				return 1;
			}
			else if(pt1.y == pt2.y)
			{
				return 0;
			}
			return -1;
		}

		public static int ComparePointsInReverseX(Point2D pt1, Point2D pt2)
		{
			return -1 * ComparePointsInX(pt1, pt2);
		}

		public static int ComparePointsInReverseY(Point2D pt1, Point2D pt2)
		{
			return -1 * ComparePointsInY(pt1, pt2);
		}

		/// <summary>
		/// These rebar-position comparers order entries by Pos or by PosEcc, reusing the point
		/// comparers.
		/// </summary>
		public static int ComparePosInX(DetailRebarPositionInSection pos1, DetailRebarPositionInSection pos2)
		{
			return ComparePointsInX(pos1.Pos, pos2.Pos);
		}
		public static int ComparePosInY(DetailRebarPositionInSection pos1, DetailRebarPositionInSection pos2)
		{
			return ComparePointsInY(pos1.Pos, pos2.Pos);
		}
		public static int CompareEccPosInX(DetailRebarPositionInSection pos1, DetailRebarPositionInSection pos2)
		{
			return ComparePointsInX(pos1.PosEcc, pos2.PosEcc);
		}
		public static int CompareEccPosInY(DetailRebarPositionInSection pos1, DetailRebarPositionInSection pos2)
		{
			return ComparePointsInY(pos1.PosEcc, pos2.PosEcc);
		}

		/// <summary>
		/// Returns a new list with the list1 points followed by the list2 points, leaving both
		/// inputs as they were.
		/// </summary>
		public static Point2DList Concat(Point2DList list1, Point2DList list2)
		{
			Point2DList combinedList = new Point2DList();
			foreach(Point2D pt in list1)
			{
				combinedList.Add(pt);
			}
			foreach(Point2D pt in list2)
			{
				combinedList.Add(pt);
			}
			return combinedList;
		}

		/// <summary>
		/// Rounds a length up to the next step chosen by the PreferenceDrawing.RoundOff setting: 5,
		/// 10, 50 or 100. Any other setting returns the length unchanged. A remainder that
		/// EqualsZero accepts counts as already on a step.
		/// </summary>
		public static double GetRoundOffLength(double length)
		{
			double dLenRO = length;
			switch(ParaManager.Instance.PreferenceDrawing.RoundOff)
			{
				case 5:
					{
						// dMok is the floored number of whole tens and dNammok what remains.
						// Example: 1234 gives 123 and 4, which is at most 5, so 1235. 1237 gives
						// 1240, and 1230 stays 1230.
						double dMok = System.Math.Floor(length / 10);
						double dNammok = length - dMok * 10;
						if(dNammok.EqualsZero() == true)
						{
							dLenRO = dMok * 10;
						}
						else if(dNammok.EqualLessthan(5) == true)
						{
							dLenRO = dMok * 10 + 5;
						}
						else
						{
							dLenRO = dMok * 10 + 10;
						}
					}
					break;

				case 10:
					{
						// The 10 step always rounds any nonzero remainder up. Example: 1231
						// becomes 1240.
						double dMok = System.Math.Floor(length / 10);
						double dNammok = length - dMok * 10;
						if(dNammok.EqualsZero() == true)
						{
							dLenRO = dMok * 10;
						}
						else
						{
							dLenRO = dMok * 10 + 10;
						}
					}
					break;

				case 50:
					{
						// Works the same way in hundreds. Example: 1234 leaves 34, which is at
						// most 50, so 1250. 1260 leaves 60, so 1300.
						double dMok = System.Math.Floor(length / 100);
						double dNammok = length - dMok * 100;
						if(dNammok.EqualsZero() == true)
						{
							dLenRO = dMok * 100;
						}
						else if(dNammok.EqualLessthan(50) == true)
						{
							dLenRO = dMok * 100 + 50;
						}
						else
						{
							dLenRO = dMok * 100 + 100;
						}
					}
					break;

				case 100:
					{
						// Any nonzero remainder in hundreds goes up to the next hundred. Example:
						// 1201 becomes 1300.
						double dMok = System.Math.Floor(length / 100);
						double dNammok = length - dMok * 100;
						if(dNammok.EqualsZero() == true)
						{
							dLenRO = dMok * 100;
						}
						else
						{
							dLenRO = dMok * 100 + 100;
						}
					}
					break;

				default:
					break;
			}

			return dLenRO;
		}
	} // of class Utils
} // of namespace NORBEVIA.Display
