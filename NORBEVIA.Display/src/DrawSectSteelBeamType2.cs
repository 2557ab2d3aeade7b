/*
 * Draws the section view of one steel member (column, girder, beam or brace) as a centre line with
 * connection symbols at both ends and at the inner joints, plus an outline built from the section
 * widths. The constructor fixes the two drawn end points, and the joint routines
 * (CalcInsideJointForSteel*) then trim those ends against neighbouring members and record which
 * faces meet each end. Draw must run after that trimming: it builds the outline into
 * _memberSegList, then draws in a fixed chain: left end symbol, DrawInnerLeft, DrawInnerRight,
 * DrawEndRight, right end symbol. Each step passes the point where the centre line has to resume.
 * At the end, Draw clears the outline list and the trim flags, so the next pass starts fresh.
 */
using System;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Parameters.Enums;
using DBMS.AppDB.DataClass.Section;
using NORBEVIA.MathLib;
using NORBEVIA.UIProcess.Base.Control;

namespace NORBEVIA.Display
{
	/// <summary>
	/// Holds two sets of end points. _lpt/_rpt keep the ends fixed by the constructor, and
	/// _pointList (exposed as LPt/RPt) holds the ends after joint trimming, which
	/// InitializeMemberEnd can reset to _lpt/_rpt.
	/// </summary>
	public class DrawSectSteelBeamType2 : AbsDrawSectSteelBeamType
	{
		#region member data

		/// <summary>
		/// Set to 70 in the constructor and used as the half-length of the cross lines drawn at
		/// inner joints, so each such line is 140 long.
		/// </summary>
		protected double _symbolSize;			// 지점, 브레이싱 접합의 표현사이즈
		protected uint _fixSymbolNum;			// 강구조 설정 - 강접합의 표현모양 - 변수참조	        
		protected uint _pinSymbolNum;			// 강구조 설정 - 전단접합의 표현모양 - 변수참조		
		protected double _fixSymbolSize;			// 강구조 설정 - 강접합의 표현모양.사이즈 - 변수참조		
		protected double _pinSymbolSize;			// 강구조 설정 - 전단접합의 표현모양.사이즈 - 변수참조	

		/// <summary>
		/// Outline segments built by MakeMemberSegment and drawn by DrawMemberSegment. Indices 0
		/// and 1 are the two long edges, 2 to 5 are the end caps, and the rest are inner lines; the
		/// Omit routines rely on this order when clipping.
		/// </summary>
		protected DrawSegmentList _memberSegList;

		Point2D _nodeLpt;						// 부재의 화면상 왼쪽 끝 (릴렉스되지 않은)
		Point2D _nodeRpt;						// 부재의 화면상 오른쪽 끝 (릴렉스되지 않은)
		/// <summary>
		/// Direction vectors of the column and girder faces met at each end, copied from partner
		/// members in CalcInsideJointForSteel_Slave. The brace symbols build their triangles along
		/// these.
		/// </summary>
		Vector2D _dirColLeft;
		Vector2D _dirColRight;
		Vector2D _dirGirLeft;
		Vector2D _dirGirRight;

		bool _isLeftColPin;						// left 위치에 기둥 pin 여부
		bool _isRightColPin;					// right 위치에 기둥 pin 여부
		bool _isLeftGirPin;						// left 위치에 보 pin 여부
		bool _isRightGirPin;					// right 위치에 보 pin 여부
		bool _isLeftBracePin;					// left 위치에 브레이싱 pin 여부
		bool _isRightBracePin;					// right 위치에 브레이싱 pin 여부

		Point2D _ptColBraceLeft;				// left 위치에 기둥 수직면과 브레이싱 수직면이 만나는점
		Point2D _ptGirBraceLeft;				// left 위치에 보 수직면과 브레이싱 수직면이 만나는점

		Point2D _ptColBraceRight;				// right 위치에 기둥 수직면과 브레이싱 수직면이 만나는점
		Point2D _ptGirBraceRight;				// right 위치에 보 수직면과 브레이싱 수직면이 만나는점
		Point2D _ptBrace2BraceLeft;				// left 위치에 브레이싱(asterisk 기호에서 d) - 합성부재에는 사용하지 않음.
		Point2D _ptBrace2BraceRight;			// right 위치에 브레이싱(asterisk 기호에서 d) - 합성부재에는 사용하지 않음.

		/// <summary>
		/// Bottom end of the base-plate column met at each end, taken as the lower of that column's
		/// two points. DrawSymbol*_Brace lifts it by MortarThick to place the lying triangle.
		/// </summary>
		Point2D _lPt_BasePlate;					// 기둥 하부 마지막 양쪽 끝점
		Point2D _rPt_BasePlate;					// 기둥 하부 마지막 양쪽 끝점
		bool _isBasePlateColumnLeft;			// LPt가 기둥 하부 끝점인지 확인
		bool _isBasePlateColumnRight;			// RPt가 기둥 하부 끝점인지 확인

		// 중심의 한 점에서 모든 부재의 외곽선을 만나기 위하여 수정 2018/04/17
		// asterisk 기호에서 열주와 보 또는 열주와 브레이싱 만나는 점 a 와 c를 사용하는 조건
		bool IsSamePointColGirBraceLeft	// LPt & RPt
		{
			// True when both crossing points are set and the column crossing equals the girder
			// crossing, or when the brace-to-brace crossing equals the girder crossing. A NULL
			// point never counts as equal.
			get
			{
				bool isSame = false;
				if(!_ptColBraceLeft.NULL && !_ptGirBraceLeft.NULL &&
					_ptColBraceLeft.Equals(_ptGirBraceLeft))
				{
					isSame = true;
				}
				else if(!_ptBrace2BraceLeft.NULL && !_ptGirBraceLeft.NULL &&
						_ptBrace2BraceLeft.Equals(_ptGirBraceLeft))
				{
					isSame = true;
				}

				return isSame;
			}
		}
		/// <summary>
		/// Mirror of the left check, using the right-end crossing points.
		/// </summary>
		bool IsSamePointColGirBraceRight
		{
			get
			{
				bool isSame = false;
				if(!_ptColBraceRight.NULL && !_ptGirBraceRight.NULL &&
					_ptColBraceRight.Equals(_ptGirBraceRight))
				{
					isSame = true;
				}
				else if(!_ptBrace2BraceRight.NULL && !_ptGirBraceRight.NULL &&
						_ptBrace2BraceRight.Equals(_ptGirBraceRight))
				{
					isSame = true;
				}

				return isSame;
			}
		}
		/// <summary>
		/// Records whether the left or right end has already been trimmed in this pass. The first
		/// trim always applies, and later trims must pass a distance test. Draw resets both flags
		/// to false.
		/// </summary>
		bool _modifyL;
		bool _modifyR;

		// asterisk 기호에서 열주 방향면이 보 방향면보다 멀리 있을 때, 기둥행 보행 보 단면선을 늘려야 하는지 확인
		bool IsLeftColCross
		{
			// False with no column crossing, and true when only the column crossing exists.
			// Otherwise the result is true when the column crossing lies nearer to RPt than the
			// girder crossing; for example, 2800 against 2900 from RPt gives true.
			get
			{
				if(_ptColBraceLeft.NULL) return false;
				else if(_ptGirBraceLeft.NULL) return true;
				else return (Geo2D.GetDistance(_ptColBraceLeft, RPt) < Geo2D.GetDistance(_ptGirBraceLeft, RPt));
			}
		}
		/// <summary>
		/// Same test for the right end, measured from LPt, so the crossing nearer the opposite end
		/// wins.
		/// </summary>
		bool IsRightColCross
		{
			get
			{
				if(_ptColBraceRight.NULL) return false;
				else if(_ptGirBraceRight.NULL) return true;
				else return (Geo2D.GetDistance(LPt, _ptColBraceRight) < Geo2D.GetDistance(LPt, _ptGirBraceRight));
			}
		}

		// asterisk 기호에서 보 방향면이 열주 방향면보다 멀리 있을 때, 기둥행 열 단면선을 늘려야 하는지 확인
		bool IsLeftGirCross
		{
			// Counterpart of IsLeftColCross with the roles of the girder and column crossings
			// swapped, so both can be false but they are never both true for the same pair of
			// points.
			get
			{
				if(_ptGirBraceLeft.NULL) return false;
				else if(_ptColBraceLeft.NULL) return true;
				else return (Geo2D.GetDistance(_ptGirBraceLeft, RPt) < Geo2D.GetDistance(_ptColBraceLeft, RPt));
			}
		}
		bool IsRightGirCross
		{
			get
			{
				if(_ptGirBraceRight.NULL) return false;
				else if(_ptColBraceRight.NULL) return true;
				else return (Geo2D.GetDistance(LPt, _ptGirBraceRight) < Geo2D.GetDistance(LPt, _ptColBraceRight));
			}
		}

		#endregion
		#region public method

		/// <summary>
		/// DrawSectSteelBeamType2 클래스 생성자
		/// </summary>
		/// <param name="axisSectDB"></param>
		public DrawSectSteelBeamType2(AxisSectDB axisSectDB) : base(axisSectDB)
		{
			// Fresh point list and default member; the second constructor replaces both right
			// after this one runs.
			_pointList = new Point2DList();

			_memb = new DrawSectSteelBeam();

			// The two connection symbol sizes are the settings times 10, so a setting of 7 gives a
			// size of 70.
			_symbolSize = 70;
			_fixSymbolNum = ParaManager.Instance.steelcode.MomentConnSymbolNum;
			_pinSymbolNum = ParaManager.Instance.steelcode.ShearConnSymbolNum;
			_fixSymbolSize = ParaManager.Instance.steelcode.MomentConnSymbolSize * 10.0;
			_pinSymbolSize = ParaManager.Instance.steelcode.ShearConnSymbolSize * 10.0;

			_memberSegList = new DrawSegmentList();
		}
		/// <summary>
		/// DrawSectSteelBeamType2 클래스 생성자
		/// </summary>
		/// <param name="axisSectDB"></param>
		/// <param name="memb"></param>
		/// <param name="ptI"></param>
		/// <param name="ptJ"></param>
		public DrawSectSteelBeamType2(AxisSectDB axisSectDB, DrawSectSteelBeam memb, Point2D ptI, Point2D ptJ) : this(axisSectDB)
		{
			// l and r start from the entity's EL and ER values and serve as the offsets given to
			// GetVerticalPoint for the two ends.
			_memb = memb;
			double l = _memb.AbstractEntity.EL, r = _memb.AbstractEntity.ER;	// 릴렉스 양
			int leftID = Const.GetEntityNumFromUniqueID(_memb.AbstractEntity.NodeIDL);
			int rightID = Const.GetEntityNumFromUniqueID(_memb.AbstractEntity.NodeIDR);
			// For a column whose two node IDs map to the same entity number, when the section
			// direction is DOWN_RIGHT, both offsets become -r, so the two ends shift by the same
			// amount.
			if(EntityKindFinder.IsColumn(_memb.AbstractEntity.Kind) &&			// 텍스트를 기둥중심선 오른쪽에 표현하는지 확인
				leftID == rightID &&
				ParaManager.Instance.SectionStyle.DirectionEtc.SectionDirection == HzEntityNameLocation.DOWN_RIGHT)
			{
				l = -r;
				r = -r;
			}
			#region 중심의 한 점에서 모든 부재의 외곽선을 만나기 위하여 수정 2018/04/17

			Point2D lPt, rPt;
			// Spatial members also add the widest section coordinate, the last entry returned by
			// GetSectionWidths, to the end offsets, while plane members use l and r alone.
			if(Const.IsSpaBem(_memb.MemberKey))		// 입체모델만 지오메트리 데이터의 내민 길이가 존재함.
			{
				BarSection barSec = null;
				DBManager.Instance.GetBarSection(memb.AbstractEntity.SecID, ref barSec);
				double[] xCoords;
				bool[] isVisibles;
				GetSectionWidths(_memb, out xCoords, out isVisibles);
				double coordMaxX = xCoords[xCoords.Length - 1];

				// The ends are first offset by the offset plus the section width; then
				// _nodeLpt/_nodeRpt are taken back by coordMaxX from those points. Example: l = 0
				// and coordMaxX = 150 offsets the drawn line by 150, and the node points sit 150
				// back from it.
				lPt = Geo2DOperations.GetVerticalPoint(ptI, ptJ, l + coordMaxX, true);
				rPt = Geo2DOperations.GetVerticalPoint(ptJ, ptI, -r - coordMaxX, true);
				ptI = lPt;
				ptJ = rPt;

				_nodeLpt = Geo2DOperations.GetVerticalPoint(ptI, ptJ, -coordMaxX, true);
				_nodeRpt = Geo2DOperations.GetVerticalPoint(ptJ, ptI, coordMaxX, true);
			}
			else		// 평면 모델은 노드에 위치한 출력 좌표사용하여 릴렉스만큼 내밈.
			{
				lPt = Geo2DOperations.GetVerticalPoint(ptI, ptJ, l, true);
				rPt = Geo2DOperations.GetVerticalPoint(ptJ, ptI, -r, true);
				ptI = lPt;
				ptJ = rPt;

				_nodeLpt = ptI;
				_nodeRpt = ptJ;
			}
			// Only the direction that does not come from a partner gets a default: a non-column
			// gets a vertical column direction, and a column gets a horizontal girder direction.
			// The other pair waits for CalcInsideJointForSteel_Slave.
			if(!_memb.IsColumnMember())
			{
				_dirColLeft = new Vector2D(new Point2D(0, 0), new Point2D(0, 100));
				_dirColRight = new Vector2D(new Point2D(0, 0), new Point2D(0, 100));
			}
			else
			{
				_dirGirLeft = new Vector2D(new Point2D(0, 0), new Point2D(100, 0));
				_dirGirRight = new Vector2D(new Point2D(0, 0), new Point2D(100, 0));
			}

			#endregion
			// _pointList[0] and [1] back LPt and RPt, so both entries must exist before any joint
			// routine runs.
			_pointList.Add(ptI);
			_pointList.Add(ptJ);

			// _lpt/_rpt keep these untrimmed ends; the GetPoint_* overrides and the inner-joint
			// cross lines measure from them.
			_lpt = ptI;
			_rpt = ptJ;

			// All crossing points start as NULL, which the IsSamePoint and Is*Cross properties
			// read as "no partner met here".
			_ptColBraceLeft = Point2D.NullPoint();
			_ptGirBraceLeft = Point2D.NullPoint();
			_ptColBraceRight = Point2D.NullPoint();
			_ptGirBraceRight = Point2D.NullPoint();
			_ptBrace2BraceLeft = Point2D.NullPoint();
			_ptBrace2BraceRight = Point2D.NullPoint();
		}
		/// <summary>
		/// Index 0 of _pointList, the left end after trimming; setting it moves the end that
		/// drawing uses.
		/// </summary>
		public Point2D LPt
		{
			get { return _pointList[0]; }
			set { _pointList[0] = value; }
		}
		public Point2D RPt
		{
			get { return _pointList[1]; }
			set { _pointList[1] = value; }
		}

		/// <summary>
		/// VCadDrawTool draw method에 MyP, Scale, AddVal 값 적용하여 Draw 
		///  중심좌표(myP)로부터 화면 좌표계로 환산
		///  SX = (LX - myP[0]) * scale[0] + addVal[0];
		///  SY = (LY - myP[1]) * scale[1] + addVal[1];
		/// </summary>
		/// <param name="DA"></param>
		/// <param name="s"></param>
		/// <param name="e"></param>
		/// <param name="myP"></param>
		/// <param name="scale"></param>
		/// <param name="addVal"></param>
		/// <param name="lineType"></param>
		/// <param name="lineTypeScale"></param>
		protected void DrawLineAsTranslatedCoord(DrawLib.VCadDrawTool DA, Point2D s, Point2D e, double[] myP,
												 double[] scale, double[] addVal, short lineType, double lineTypeScale)
		{
			// Maps both end points with TransCoord, x through index 0 and y through index 1 of
			// myP, scale and addVal.
			DA.DrawLine(TransCoord(s.x, myP[0], scale[0], addVal[0]),
						TransCoord(s.y, myP[1], scale[1], addVal[1]),
						TransCoord(e.x, myP[0], scale[0], addVal[0]),
						TransCoord(e.y, myP[1], scale[1], addVal[1]),
						lineType, lineTypeScale);
		}
		/// <summary>
		/// Maps the arc's centre, start and end points the same way; the radius is left to DrawArc
		/// to work out from them.
		/// </summary>
		protected void DrawOmit2AsTranslatedCoord(DrawLib.VCadDrawTool DA, Arc2D arc, double[] myP,
												  double[] scale, double[] addVal, short lineType, double lineTypeScale)
		{
			DA.DrawArc(TransCoord(arc.Center.x, myP[0], scale[0], addVal[0]),
					   TransCoord(arc.Center.y, myP[1], scale[1], addVal[1]),
					   TransCoord(arc.SttPoint.x, myP[0], scale[0], addVal[0]),
					   TransCoord(arc.SttPoint.y, myP[1], scale[1], addVal[1]),
					   TransCoord(arc.EndPoint.x, myP[0], scale[0], addVal[0]),
					   TransCoord(arc.EndPoint.y, myP[1], scale[1], addVal[1]),
					   lineType, lineTypeScale);
		}
		/// <summary>
		/// Example: val 1500, myP 1000, scale 0.1, addVal 20 gives (1500 - 1000) * 0.1 + 20 = 70.
		/// </summary>
		protected double TransCoord(double val, double myP, double scale, double addVal)
		{
			return ((val - myP) * scale + addVal);
		}
		/// <summary>
		/// pt1에서 가장 가까운 교차점을 찾아서 리턴함.
		/// </summary>
		/// <param name="ptList"></param>
		/// <param name="pt1"></param>
		/// <param name="pt2"></param>
		void GetNeareatPoint(Point2DList ptList, Point2D pt1, ref Point2D pt2)
		{
			// 안쪽에서 교차점을 구할 경우 안쪽 교차점을 준다.
			double nearestDist = 100000000000;
			// pt3 starts NULL so that "no crossing found" can be told apart from a real point; the
			// 100000000000 limit means a crossing farther than that is ignored.
			Point2D pt3 = new Point2D();
			pt3.NULL = true;
			Point2D ptCross = new Point2D();
			bool isCross = false;
			// Walks the outline as a closed polygon; the last edge runs from the final point back
			// to ptList[0].
			for(int i = 0; i < ptList.Count; i++)
			{
				Point2D ptStart = ptList[i];
				Point2D ptEnd = i + 1 < ptList.Count ? ptList[i + 1] : ptList[0];
				isCross = Geo2D.GetLineIntersectPoint2D(pt1, pt2, ptStart, ptEnd, ref ptCross);
				if(isCross)
				{
					double dist = Geo2D.GetDistance(pt1, ptCross);
					if(dist < nearestDist)
					{
						nearestDist = dist;
						pt3 = ptCross;
					}
				}
			}
			// A crossing on the pt1–pt2 segment itself wins; the second pass is reached only when
			// no edge crosses that segment.
			if(!pt3.NULL)
			{
				pt2 = pt3;
				return;
			}

			// 바깥으로 최소거리의 교차점을 구하도록 한다.
			nearestDist = 100000000000;
			// The second pass extends each polygon edge as a line and keeps the crossing nearest
			// pt1. If neither pass finds a crossing, or the list is empty, pt2 keeps its value.
			pt3.NULL = true;
			for(int i = 0; i < ptList.Count; i++)
			{
				Point2D ptStart = ptList[i];
				Point2D ptEnd = i + 1 < ptList.Count ? ptList[i + 1] : ptList[0];
				isCross = Geo2D.GetIntersectPointByExtendedFirstLine(ptStart, ptEnd, pt1, pt2, ref ptCross);
				if(isCross)
				{
					double dist = Geo2D.GetDistance(pt1, ptCross);
					if(dist < nearestDist)
					{
						nearestDist = dist;
						pt3 = ptCross;
					}
				}
			}
			if(!pt3.NULL)
				pt2 = pt3;
		}
		/// <summary>
		/// True when the key matches either end node of the member.
		/// </summary>
		public override bool IsExistNodeInBothEnd(int nodeKey)
		{
			return (_memb.AbstractEntity.NodeIDL == nodeKey || _memb.AbstractEntity.NodeIDR == nodeKey);
		}
		/// <summary>
		/// All four corners return the untrimmed ends, since this member is drawn as a single line
		/// with no width.
		/// </summary>
		public override Point2D GetPoint_LeftUp() { return _lpt; }
		public override Point2D GetPoint_LeftDn() { return _lpt; }
		public override Point2D GetPoint_RightUp() { return _rpt; }
		public override Point2D GetPoint_RightDn() { return _rpt; }
		#region implement Draw

		/// <summary>
		/// Draw expects the joint routines to have trimmed LPt/RPt already; it builds the outline
		/// from those ends before drawing anything.
		/// </summary>
		public override void Draw(DrawLib.VCadDrawTool da,
								  double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale)
		{
			MakeMemberSegment(LPt, RPt, lineType);

			// A member that is not at the top but extends a column tier at its left end draws only
			// the tier symbol and the outline, then returns early. Return happens before the flag
			// reset below, so _modifyL/_modifyR stay set in that case.
			if(!_memb.IsTopPosition(true) && _memb.IsExstendedColumnTier(true))
			{
				DrawTierColumnMember(da, myP, scale, addVal, lineType, lineTypeScale);
				DrawMemberSegment(da, myP, scale, addVal, lineType[0], lineTypeScale[0]);
				_memberSegList.Clear();
				return;
			}

			double leftSegDist = _memb.LeftSegDistance;
			double pinDistL = _memb.PinDistanceL;

			Point2D leftPt = new Point2D();

			// Sums the symbol lengths of the ends that show a symbol. Example: length 3000 with
			// left 200 and right 300 gives 500, so the inner joints are drawn; a member of 400
			// would skip their cross lines.
			double memberLenth = Geo2D.GetDistance(_rpt, _lpt);				// 부재길이
			double sumOfSegLenth = 0.0;
			if((_memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1) ||		// 기호의 길이 계산
				(_memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix2) ||
				(_memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1) ||
				(_memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2))
			{
				sumOfSegLenth += _memb.LeftSegDistance;
			}
			if((_memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix1) ||		// 기호의 길이 계산
				(_memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix2) ||
				(_memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1) ||
				(_memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2))
			{
				sumOfSegLenth += _memb.RightSegDistance;
			}
			bool bDrawInner = (memberLenth > sumOfSegLenth);

			bool bSameOuterLine = _memb.IsSameOutLine(true);				// 같은 외곽선 여부 - 일반형(abstracttype1)에서 설정해주었다

			bool bDirectConnect = _memb.IsDirectConnect(true);				// 직결여부 - 일반형(abstracttype1)에서 설정해주었다

			// Each branch yields leftPt, the point where the centre line starts; DrawInnerLeft
			// then carries the line on toward the right end.
			switch(_memb.ConnectTypeEndL)
			{
				case SteelConnectTypeEnum.Fix1:
				case SteelConnectTypeEnum.Fix2:
				case SteelConnectTypeEnum.Pin1:
				case SteelConnectTypeEnum.Pin2:
				{
					leftPt = DrawSymbolLeftEnd(da, myP, scale, addVal, lineType[0], lineTypeScale[0]);
					DrawInnerLeft(leftPt, bDrawInner, da, myP, scale, addVal, lineType, lineTypeScale);
				}
				break;
				case SteelConnectTypeEnum.Pin_Hide:
				case SteelConnectTypeEnum.None:
				default:
				{
					// A base-plate column without an end symbol starts its line MortarThick up
					// from LPt, matching the shortened outline built in MakeMemberSegment.
					if(IsBasePlateColumn())
						leftPt = Geo2D.GetMovePointInLine(LPt, RPt, ParaManager.Instance.SteelCode.MortarThick);
					else
						leftPt = LPt;
					{
						DrawInnerLeft(leftPt, bDrawInner, da, myP, scale, addVal, lineType, lineTypeScale);
					}
				}
				break;
			}

			// The outline is drawn after the centre line and symbols, from the list
			// MakeMemberSegment filled at the start of Draw.
			DrawMemberSegment(da, myP, scale, addVal, lineType[0], lineTypeScale[0]);

			// Clearing the trim flags and the outline lets the next joint pass and the next Draw
			// start from an empty state.
			_modifyL = _modifyR = false;
			_memberSegList.Clear();
		}

		/// <summary>
		/// 왼쪽 끝단에 기호를 그리며 기호 끝점을 리턴한다.
		/// </summary>
		/// <param name="da"></param>
		/// <param name="myP"></param>
		/// <param name="scale"></param>
		/// <param name="addVal"></param>
		/// <param name="lineType"></param>
		/// <param name="lineTypeScale"></param>
		/// <returns></returns>
		private Point2D DrawSymbolLeftEnd(DrawLib.VCadDrawTool da,
										  double[] myP, double[] scale, double[] addVal, short lineType, double lineTypeScale)
		{
			// Returns the point where the centre line should resume after the symbol. For symbol
			// numbers not handled below it keeps this initial value.
			Point2D connPt = new Point2D();
			Point2D[] pts;

			// A fix-type end uses the moment symbol number and size, and a pin type uses the shear
			// ones.
			uint symbolNum = (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1 ||
				_memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix2 ||
				_memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix_Hide) ? _fixSymbolNum : _pinSymbolNum;

			double symbolSize = (_memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1 ||
				_memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix2 ||
				_memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix_Hide) ? _fixSymbolSize : _pinSymbolSize;

			switch(symbolNum)
			{
				#region symbol1 - 반원, 해치, 하부길이
				case 1:
				{
					if(!ParaManager.Instance.steelcode.IsDefaultSteelConnectSymbol)
					{
						// Half-width sqrt(3)/4·size and length 0.75·size give an equilateral
						// triangle. With size 100 the base is about 86.6 wide and the tip 75 past
						// the base, which itself sits PinDistanceL from LPt.
						double halfTriWidth = Math.Pow(3, 1 / (double)2) * 0.25 * symbolSize;
						double triLen = symbolSize * 0.75;
						pts = Geo2D.GetBothPointsOfCrossDirection(LPt, RPt, halfTriWidth, _memb.PinDistanceL);
						connPt = Geo2D.GetMovePointInLine(LPt, RPt, triLen + _memb.PinDistanceL);

						DrawFillTriangleAsTranslatedCoord(da, pts[0], pts[1], connPt, myP, scale, addVal, lineType, lineTypeScale);
					}
					else
					{
						// With the default symbol, connPt lies 1.5·size along the member; for size
						// 100 that is 150 from LPt.
						double symbolLen = symbolSize * 1.5;
						double triangleLen = symbolSize * 1.5;
						connPt = Geo2D.GetMovePointInLine(LPt, RPt, triangleLen);
						// Girder or beam: triangle LPt, a point on the column face, connPt. If the
						// left column is pinned and directly connected, that point is where the
						// vertical through LPt meets a 45° line through connPt. Otherwise it is
						// symbolLen along the column direction, because tempPt already lies on the
						// column line.
						if(_memb.IsGirderMember() || EntityKindFinder.IsBeam(Member.AbstractEntity.Kind))
						{
							Point2D ptCrsLeft = Point2D.NullPoint();
							Point2D tempPt = Point2D.NullPoint();
							if(_isLeftColPin && _memb.IsDirectConnect(true))
							{
								Geo2D.GetIntersectPointByExtendedBothLine(LPt, LPt.OffsetY(-100), connPt, connPt.Offset(-100, -100), ref ptCrsLeft);
							}
							else
							{
								tempPt = Geo2D.GetMovePointInLine(LPt, LPt + _dirColLeft, -symbolLen);
								Geo2D.GetIntersectPointByExtendedBothLine(LPt, LPt + _dirColLeft, connPt, tempPt, ref ptCrsLeft);
							}
							DrawFillTriangleAsTranslatedCoord(da, LPt, ptCrsLeft, connPt, myP, scale, addVal, lineType, lineTypeScale);
						}
						else if(_memb.IsColumnMember())
						{
							// A base column draws nothing and starts its line at LPt.
							if(IsColumnNotExistLowerColumn())
							{
								connPt = LPt;
							}
							else if((!_memb.IsExistConnectedColumn(true) && _isLeftGirPin) || _memb.IsExistPenetratingGirder(true))
							{
								// Two triangles sharing LPt and connPt, reaching symbolLen to each
								// side along the girder direction, form a bow-tie across the
								// girder face.
								Point2D opt = _dirGirLeft + LPt;
								pts = new[] { Geo2D.GetMovePointInLine(LPt, opt, symbolLen), Geo2D.GetMovePointInLine(LPt, opt, -symbolLen) };
								DrawFillTriangleAsTranslatedCoord(da, LPt, pts[0], connPt, myP, scale, addVal, lineType, lineTypeScale);
								DrawFillTriangleAsTranslatedCoord(da, LPt, pts[1], connPt, myP, scale, addVal, lineType, lineTypeScale);
							}
							else
							{
								connPt = LPt;
							}
						}
						else // Brace
						{
							// Braces choose their triangles from the faces recorded at this end;
							// connPt may be moved to where the brace line meets the symbol.
							DrawSymbolLeftEnd_Brace(ref connPt, da, myP, scale, addVal, lineType, lineTypeScale, symbolLen);
						}
					}
				}
				break;
				#endregion

				#region symbol2 - 원,채움, 하부길이
				case 2:
				{
					// Filled circle of diameter size, centred PinDistanceL + size/2 from LPt; the
					// line resumes just past it. With size 100 and pin 30, the centre is at 80 and
					// connPt at 130.
					connPt = Geo2D.GetMovePointInLine(LPt, RPt, symbolSize * 0.5 + _memb.PinDistanceL);
					DrawFillCircleAsTranslatedCoord(da, connPt, symbolSize * 0.5, myP, scale, addVal, lineType, lineTypeScale);
					connPt = Geo2D.GetMovePointInLine(LPt, RPt, symbolSize + _memb.PinDistanceL);
				}
				break;
				#endregion

				#region symbol3 - 사선
				case 3:
				{
					// Single cross line: Fix1/Pin1 draw it at LPt itself; other types draw it at
					// PinDistanceL, halved for columns. In both cases the line starts at LPt and
					// runs through the cross line.
					if(_memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1 || _memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1)
					{
						pts = Geo2D.GetBothPointsOfCrossDirection(LPt, RPt, symbolSize * 0.5, 0);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType, lineTypeScale);
					}
					else
					{
						if(_memb.IsColumnMember())
						{
							pts = Geo2D.GetBothPointsOfCrossDirection(LPt, RPt, symbolSize * 0.5, _memb.PinDistanceL * 0.5);
							DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType, lineTypeScale);
						}
						else
						{
							pts = Geo2D.GetBothPointsOfCrossDirection(LPt, RPt, symbolSize * 0.5, _memb.PinDistanceL);
							DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType, lineTypeScale);
						}
					}
					connPt = LPt;
				}
				break;
				#endregion

				#region symbol4 - 원형식(오목, 오목-차이점은 다른 부재가 연결되지 않은 것)
				case 4:
				{
					// Symbol 4 draws nothing at this end and the line starts at LPt.
					connPt = LPt;
				}
				break;
				#endregion

				#region symbol5 - 삼각형
				case 5:
				{
					// Same triangle geometry as symbol 1's non-default form, drawn as an outline
					// instead of filled.
					double halfTriWidth = Math.Pow(3, 1 / (double)2) * 0.25 * symbolSize;
					double triLen = symbolSize * 0.75;
					pts = Geo2D.GetBothPointsOfCrossDirection(LPt, RPt, halfTriWidth, _memb.PinDistanceL);
					connPt = Geo2D.GetMovePointInLine(LPt, RPt, triLen + _memb.PinDistanceL);
					DrawTriangleAsTranslatedCoord(da, pts[0], pts[1], connPt, myP, scale, addVal, lineType, lineTypeScale);
				}
				break;
				#endregion

				#region symbol6 - 원
				case 6:
				{
					connPt = Geo2D.GetMovePointInLine(LPt, RPt, symbolSize * 0.5 + _memb.PinDistanceL);
					DrawCircleAsTranslatedCoord(da, connPt, symbolSize * 0.5, myP, scale, addVal, lineType, lineTypeScale);
					connPt = Geo2D.GetMovePointInLine(LPt, RPt, symbolSize + _memb.PinDistanceL);
				}
				break;
				#endregion

				#region symbol7 - 동경사선
				case 7:
				{
					if(_memb.ConnectTypeEndL == SteelConnectTypeEnum.Fix1 || _memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1)
					{
						pts = Geo2D.GetBothPointsOfCrossDirection(LPt, RPt, symbolSize * 0.5, _memb.PinDistanceL);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType, lineTypeScale);
						// The line resumes at the midpoint of the cross line, so it starts on the
						// member axis PinDistanceL in.
						connPt = (pts[0] + pts[1]) / 2;
					}
					else
					{
						pts = Geo2D.GetBothPointsOfCrossDirection(LPt, RPt, symbolSize * 0.5, _memb.PinDistanceL);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType, lineTypeScale);
						connPt = (pts[0] + pts[1]) / 2;
						// The second cross line lies at 2·PinDistanceL, beyond the resume point,
						// so the centre line passes through it.
						pts = Geo2D.GetBothPointsOfCrossDirection(LPt, RPt, symbolSize * 0.5, _memb.PinDistanceL * 2.0);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType, lineTypeScale);
					}
				}
				break;
				#endregion
				#region symbol8 - Brace이고 일반식이면 CR로 그림
				case 8:
				{
					// Symbol 8 draws nothing; it only holds the line back by PinDistanceL, or by
					// 1.5·size with the default symbol.
					if(!ParaManager.Instance.steelcode.IsDefaultSteelConnectSymbol)
						connPt = Geo2D.GetMovePointInLine(LPt, RPt, _memb.PinDistanceL);
					else
						connPt = Geo2D.GetMovePointInLine(LPt, RPt, symbolSize * 1.5);
				}
				break;
				#endregion
			}
			return connPt;
		}
		/// <summary>
		/// 브레이싱 방향면 기호는 절점의 반대쪽 끝에 그림(철근 특성 적용 안됨) - PreDraw에서 미리 수행
		/// </summary>
		/// <param name="pt"></param>
		/// <param name="da"></param>
		/// <param name="myP"></param>
		/// <param name="scale"></param>
		/// <param name="addVal"></param>
		/// <param name="lineType"></param>
		/// <param name="lineTypeScale"></param>
		/// <param name="vDist"></param>
		private void DrawSymbolLeftEnd_Brace(ref Point2D pt,
											 DrawLib.VCadDrawTool da,
											 double[] myP, double[] scale, double[] addVal,
											 short lineType, double lineTypeScale,
											 double vDist)
		{
			// Checks run in priority order and the first match returns: the base-plate corner,
			// then the shared crossing point, then the column face being crossed first, then a
			// brace crossing below the girder one, and finally the girder-face bow-tie.
			if(_isBasePlateColumnLeft)
			{
				// LPt(테두리 구도 왼쪽 끝)에 기둥 방향면이 연결된 심볼(눕혀진 삼각형)을 그리고, 브레이스 방향면선 끝점과 연결함
				// 기둥 하부에 위치하고, LPt 아래쪽에 브레이스 기둥 방향면 기호가 그려짐
				if(LPt.y < RPt.y && !IsSamePointColGirBraceLeft)
				{
					// dir makes the horizontal leg of the lying triangle point toward the member's
					// far end. basePt is the column bottom raised by MortarThick, and the two legs
					// are vDist long, up the column direction and across.
					double dir = LPt.x < RPt.x ? 1 : -1;
					Point2D basePt = _lPt_BasePlate.OffsetY(ParaManager.Instance.steelcode.MortarThick);
					Point2D[] basePts = { Geo2D.GetMovePointInLine(basePt, _dirColLeft + basePt, vDist), Geo2D.GetMovePointInLine(basePt, basePt.OffsetX(100.0), dir * vDist) };

					Point2D crsPt = Point2D.NullPoint();
					// When the brace line, extended, meets the triangle's slanted side, the brace
					// stops on it. Otherwise a bow-tie along the column face at LPt is drawn and
					// pt is kept.
					if(Geo2D.GetIntersectPointByExtendedFirstLine(LPt, RPt, basePts[0], basePts[1], ref crsPt))
					{
						DrawFillTriangleAsTranslatedCoord(da, basePt, basePts[0], basePts[1], myP, scale, addVal, lineType, lineTypeScale);
						pt = crsPt;
					}
					else
					{
						Point2D[] colPts = { Geo2D.GetMovePointInLine(LPt, _dirColLeft + LPt, vDist), Geo2D.GetMovePointInLine(LPt, _dirColLeft + LPt, -vDist) };
						DrawFillTriangleAsTranslatedCoord(da, LPt, colPts[0], pt, myP, scale, addVal, lineType, lineTypeScale);
						DrawFillTriangleAsTranslatedCoord(da, LPt, colPts[1], pt, myP, scale, addVal, lineType, lineTypeScale);
					}
					return;
				}
			}

			// LPt(테두리 구도 왼쪽 끝)에 '기둥' 방향면이 연결된 심볼(삼각형들)을 그림. 그리고 보 방향면선의 끝점을 삼각형 중간에 위치시킴.
			// 삼각형 중간까지 보 방향면선을 늘려 그림
			if(IsSamePointColGirBraceLeft)
			{
				Point2D crsPt = Point2D.NullPoint();
				// When both faces are rigidly joined at the same point and LPt is the higher end,
				// no symbol is drawn and the line runs to LPt.
				if(!_isLeftColPin && !_isLeftGirPin && !_ptGirBraceLeft.NULL && !_ptColBraceLeft.NULL)
				{
					if(LPt.y > RPt.y)
					{
						pt = LPt;
						return;
					}
				}
				// One triangle from LPt to the column face at the height of pt, used when the
				// column is rigid or a brace meets exactly at LPt.
				if((!_ptColBraceLeft.NULL && !_isLeftColPin) || (Member.IsExistBrace(true) && !_ptBrace2BraceLeft.NULL && _ptBrace2BraceLeft.Equals(LPt)))
				{
					Geo2D.GetIntersectPointByExtendedBothLine(LPt, LPt + _dirColLeft, pt, pt.OffsetX(100), ref crsPt);
					DrawFillTriangleAsTranslatedCoord(da, LPt, crsPt, pt, myP, scale, addVal, lineType, lineTypeScale);
				}
				else if(_ptColBraceLeft.NULL)
				{
					// Without a column crossing the triangle uses the vertical through LPt instead
					// of a column direction.
					Geo2D.GetIntersectPointByExtendedBothLine(LPt, LPt.OffsetY(100), pt, pt.OffsetX(100), ref crsPt);
					DrawFillTriangleAsTranslatedCoord(da, LPt, crsPt, pt, myP, scale, addVal, lineType, lineTypeScale);
				}
				else
				{
					// When a pinned column crossing exists, the symbol becomes a bow-tie along the
					// girder direction.
					Point2D[] girPts = { Geo2D.GetMovePointInLine(LPt, _dirGirLeft + LPt, vDist), Geo2D.GetMovePointInLine(LPt, _dirGirLeft + LPt, -vDist) };
					DrawFillTriangleAsTranslatedCoord(da, LPt, girPts[0], pt, myP, scale, addVal, lineType, lineTypeScale);
					DrawFillTriangleAsTranslatedCoord(da, LPt, girPts[1], pt, myP, scale, addVal, lineType, lineTypeScale);
				}
				return;
			}

			// Used when the column face is met before the girder face and the column is not
			// pinned.
			if(IsLeftColCross && !_isLeftColPin)
			{
				Point2D[] colPts = { Geo2D.GetMovePointInLine(LPt, _dirColLeft + LPt, vDist), Geo2D.GetMovePointInLine(LPt, _dirColLeft + LPt, -vDist) };
				DrawFillTriangleAsTranslatedCoord(da, LPt, colPts[0], pt, myP, scale, addVal, lineType, lineTypeScale);
				DrawFillTriangleAsTranslatedCoord(da, LPt, colPts[1], pt, myP, scale, addVal, lineType, lineTypeScale);
				return;
			}

			// Used when another brace crosses this one lower than the girder crossing, and draws
			// one triangle against the vertical through LPt.
			if(!_ptBrace2BraceLeft.NULL && _ptBrace2BraceLeft.y < _ptGirBraceLeft.y)
			{
				Point2D crsPt = Point2D.NullPoint();
				Geo2D.GetIntersectPointByExtendedBothLine(LPt, LPt.OffsetY(100), pt, pt.OffsetX(100), ref crsPt);
				DrawFillTriangleAsTranslatedCoord(da, LPt, crsPt, pt, myP, scale, addVal, lineType, lineTypeScale);
				return;
			}

			// 테두리 구도 왼쪽 끝에 '보' 방향면이 연결된 심볼(삼각형들)을 그림
			{
				// Used when no earlier case returned.
				Point2D[] girPts = { Geo2D.GetMovePointInLine(LPt, _dirGirLeft + LPt, vDist), Geo2D.GetMovePointInLine(LPt, _dirGirLeft + LPt, -vDist) };
				DrawFillTriangleAsTranslatedCoord(da, LPt, girPts[0], pt, myP, scale, addVal, lineType, lineTypeScale);
				DrawFillTriangleAsTranslatedCoord(da, LPt, girPts[1], pt, myP, scale, addVal, lineType, lineTypeScale);
			}
		}

		/// <summary>
		/// Mirror of DrawSymbolLeftEnd_Brace at RPt: the same order of checks, with right-end
		/// points, flags and directions, and the opposite height test where a higher end drops the
		/// symbol.
		/// </summary>
		private void DrawSymbolRightEnd_Brace(ref Point2D pt,
											  DrawLib.VCadDrawTool da,
											  double[] myP, double[] scale, double[] addVal,
											  short lineType, double lineTypeScale,
											  double vDist)
		{
			if(_isBasePlateColumnRight)
			{
				// RPt(테두리 구도 오른쪽 끝)에 기둥 방향면이 연결된 심볼(눕혀진 삼각형)을 그리고, 브레이스 방향면선 끝점과 연결함
				// 기둥 하부에 위치하고, RPt 아래쪽에 브레이스 기둥 방향면 기호가 그려짐
				if(RPt.y < LPt.y && !IsSamePointColGirBraceRight)
				{
					// dir uses the same LPt.x < RPt.x test as the left side, and the horizontal
					// leg is built from an OffsetX(-100) reference point.
					double dir = LPt.x < RPt.x ? 1 : -1;
					Point2D basePt = _rPt_BasePlate.OffsetY(ParaManager.Instance.steelcode.MortarThick);
					Point2D[] basePts = { Geo2D.GetMovePointInLine(basePt, _dirColRight + basePt, vDist), Geo2D.GetMovePointInLine(basePt, basePt.OffsetX(-100.0), dir * vDist) };

					Point2D crsPt = Point2D.NullPoint();
					if(Geo2D.GetIntersectPointByExtendedFirstLine(LPt, RPt, basePts[0], basePts[1], ref crsPt))
					{
						DrawFillTriangleAsTranslatedCoord(da, basePt, basePts[0], basePts[1], myP, scale, addVal, lineType, lineTypeScale);
						pt = crsPt;
					}
					else
					{
						Point2D[] colPts = { Geo2D.GetMovePointInLine(RPt, _dirColRight + RPt, vDist), Geo2D.GetMovePointInLine(RPt, _dirColRight + RPt, -vDist) };
						DrawFillTriangleAsTranslatedCoord(da, RPt, colPts[0], pt, myP, scale, addVal, lineType, lineTypeScale);
						DrawFillTriangleAsTranslatedCoord(da, RPt, colPts[1], pt, myP, scale, addVal, lineType, lineTypeScale);
					}
					return;
				}
			}

			// RPt(테두리 구도 오른쪽 끝)에 '기둥' 방향면이 연결된 심볼(삼각형들)을 그림. 그리고 보 방향면선의 끝점을 삼각형 중간에 위치시킴.
			// 삼각형 중간까지 보 방향면선을 늘려 그림
			if(IsSamePointColGirBraceRight)
			{
				Point2D crsPt = Point2D.NullPoint();
				if(!_isRightGirPin && !_isRightColPin && !_ptColBraceRight.NULL && !_ptGirBraceRight.NULL)
				{
					if(LPt.y < RPt.y)
					{
						pt = RPt;
						return;
					}
				}
				if((!_ptColBraceRight.NULL && !_isRightColPin) || (Member.IsExistBrace(false) && !_ptBrace2BraceRight.NULL && _ptBrace2BraceRight.Equals(RPt)))
				{
					Geo2D.GetIntersectPointByExtendedBothLine(RPt, RPt + _dirColRight, pt, pt.OffsetX(100), ref crsPt);
					DrawFillTriangleAsTranslatedCoord(da, RPt, crsPt, pt, myP, scale, addVal, lineType, lineTypeScale);
				}
				else if(_ptColBraceRight.NULL)
				{
					Geo2D.GetIntersectPointByExtendedBothLine(RPt, RPt.OffsetY(100), pt, pt.OffsetX(100), ref crsPt);
					DrawFillTriangleAsTranslatedCoord(da, RPt, crsPt, pt, myP, scale, addVal, lineType, lineTypeScale);
				}
				else
				{
					Point2D[] girPts = { Geo2D.GetMovePointInLine(RPt, _dirGirRight + RPt, vDist), Geo2D.GetMovePointInLine(RPt, _dirGirRight + RPt, -vDist) };
					DrawFillTriangleAsTranslatedCoord(da, RPt, girPts[0], pt, myP, scale, addVal, lineType, lineTypeScale);
					DrawFillTriangleAsTranslatedCoord(da, RPt, girPts[1], pt, myP, scale, addVal, lineType, lineTypeScale);
				}
				return;
			}

			if(IsRightColCross && !_isRightColPin)
			{
				Point2D[] colPts = { Geo2D.GetMovePointInLine(RPt, _dirColRight + RPt, vDist), Geo2D.GetMovePointInLine(RPt, _dirColRight + RPt, -vDist) };
				DrawFillTriangleAsTranslatedCoord(da, RPt, colPts[0], pt, myP, scale, addVal, lineType, lineTypeScale);
				DrawFillTriangleAsTranslatedCoord(da, RPt, colPts[1], pt, myP, scale, addVal, lineType, lineTypeScale);
				return;
			}

			if(!_ptBrace2BraceRight.NULL && _ptBrace2BraceRight.y < _ptGirBraceRight.y)
			{
				Point2D crsPt = Point2D.NullPoint();
				Geo2D.GetIntersectPointByExtendedBothLine(RPt, RPt.OffsetY(100), pt, pt.OffsetX(100), ref crsPt);
				DrawFillTriangleAsTranslatedCoord(da, RPt, crsPt, pt, myP, scale, addVal, lineType, lineTypeScale);
				return;
			}

			// 테두리 구도 오른쪽 끝에 '보' 방향면이 연결된 심볼(삼각형들)을 그림
			{
				Point2D[] girPts = { Geo2D.GetMovePointInLine(RPt, _dirGirRight + RPt, vDist), Geo2D.GetMovePointInLine(RPt, _dirGirRight + RPt, -vDist) };
				DrawFillTriangleAsTranslatedCoord(da, RPt, girPts[0], pt, myP, scale, addVal, lineType, lineTypeScale);
				DrawFillTriangleAsTranslatedCoord(da, RPt, girPts[1], pt, myP, scale, addVal, lineType, lineTypeScale);
			}
		}

		/// <summary>
		/// The lower-ID node picks which end is tested. A column with no lower column, girder or
		/// brace at that end counts as standing on a base plate.
		/// </summary>
		public bool IsBasePlateColumn()
		{
			// NodeIDL < NodeIDR passes true to the lower-member checks, and otherwise false.
			if(_memb.AbstractEntity.NodeIDL < _memb.AbstractEntity.NodeIDR)
			{
				return (_memb.IsColumnMember() && !ExistConnectedLowerColumn(true) &&
						!ExistConnectedLowerGirder(true) && !ExistConnectedLowerBrace(true));
			}
			else return (_memb.IsColumnMember() && !ExistConnectedLowerColumn(false) &&
						 !ExistConnectedLowerGirder(false) && !ExistConnectedLowerBrace(false));
		}

		/// <summary>
		/// Returns exactly the same result as IsBasePlateColumn.
		/// </summary>
		private bool IsColumnNotExistLowerColumn()
		{
			return IsBasePlateColumn();
		}

		/// <summary>
		/// For SRC members, the outline is built only when the SRC setting shows steel symbols;
		/// DrawMemberSegment applies the same gate.
		/// </summary>
		private void MakeMemberSegment(Point2D ptI, Point2D ptJ, short[] lineType)
		{
			bool ifColor = true;
			if(_memb.MaterialType.Equals("SRC"))
			{
				ifColor = ParaManager.Instance.SRCCode.IsDisplaySteelSymbol;
			}
			if(!ifColor)
				return;

			double[] xCoords;
			bool[] isVisibles;
			// xCoords holds the section line offsets in order, so the first and last entries give
			// the two outer edges.
			GetSectionWidths(_memb, out xCoords, out isVisibles);
			double firstX = xCoords[0];
			double lastX = xCoords[xCoords.Length - 1];

			// ptI, ptJ 부재 중심선(모델에서 배치된 선)의 중간점 좌표 계산(출력선 중간과 다를 수 있음에 유의)
			Point2D ptMid = new Point2D();
			ptMid.NULL = true;

			// The outline covers only a stretch of the member: 550 each side of the text point, or
			// 1100 up from the bottom for a base column.
			double textTailLen = 550.0;
			// A base column's outline starts at ptI and runs 1100 toward ptJ; a base plate also
			// raises ptI by MortarThick.
			if(IsColumnNotExistLowerColumn())		// 벽체에서 가장 아래에 있는 기둥인 경우
			{
				ptJ = Geo2D.GetMovePointInLine(ptI, ptJ, textTailLen * 2.0);
				if(IsBasePlateColumn())
					ptI = Geo2D.GetMovePointInLine(ptI, ptJ, ParaManager.Instance.SteelCode.MortarThick);
			}
			else
			{
				Point2D ptT = _memb.GetTextPosition(ptI, ptJ);				// 텍스트 정렬 방식을 기준으로 출력 좌표계에 배치된 중심선 중간점 좌표를 구함
				double len = Geo2D.GetDistance(LPt, RPt);
				// Short members shrink the stretch. Example: length 1800, PinDistanceL 0 and
				// _fixSymbolSize 100 is below 1850, so the stretch becomes 600 - 200 = 400; any
				// result under 100 is raised to 100.
				if(len < textTailLen * 3.0 + (_memb.PinDistanceL + _fixSymbolSize) * 2.0)
				{
					textTailLen = len / 3 - (_memb.PinDistanceL + _fixSymbolSize) * 2.0;
					if(textTailLen < 100.0)
						textTailLen = 100.0;
				}
				// Both ends are measured out from the text point, so the outline stays centred on
				// the label.
				ptI = Geo2D.GetMovePointInLine(ptT, ptI, textTailLen);
				ptJ = Geo2D.GetMovePointInLine(ptT, ptJ, textTailLen);
			}

			// Index 0 is the edge at the last offset and index 1 the edge at the first; the cap
			// routines look these up by index.
			_memberSegList.Add(Geo2DOperations.GetVerticalPoint(ptI, ptJ, lastX, true),
								Geo2DOperations.GetVerticalPoint(ptJ, ptI, lastX, false), lineType[0]);

			_memberSegList.Add(Geo2DOperations.GetVerticalPoint(ptI, ptJ, firstX, true),
								Geo2DOperations.GetVerticalPoint(ptJ, ptI, firstX, false), lineType[0]);

			// Omit2 adds square end caps and the inner section lines, clipped between the caps.
			MakeMemberSegment_Omit2(ptI, ptJ, lineType, xCoords, isVisibles);
		}

		/// <summary>
		/// 가로 치수선에 해치선 긋기
		/// </summary>
		/// <param name="ptI"></param>
		/// <param name="ptJ"></param>
		/// <param name="lineType"></param>
		private void MakeMemberSegment_Omit1(Point2D ptI, Point2D ptJ, short[] lineType, double[] xCoords, bool[] isVisibles)
		{
			// ptAlong lies 50 beyond ptI and ptOut 50 beyond ptJ, both outside the stretch.
			Point2D ptAlong = Geo2D.GetMovePointInLine(ptI, ptJ, -50.0);
			Point2D ptOut = Geo2D.GetMovePointInLine(ptJ, ptI, -50.0);

			Point2D pt;
			// A base column gets square caps at ptI itself. Other members get caps slanted at 70°
			// about ptAlong; each cap ends on an edge, and that edge's start moves to the
			// crossing.
			if(IsColumnNotExistLowerColumn())
			{
				ptAlong = ptI;

				pt = Geo2D.GetRotatePoint(ptAlong, ptOut, Math.PI / 2.0);
				Geo2D.GetIntersectPointByExtendedBothLine(ptAlong, pt, _memberSegList[0].Spt, _memberSegList[0].Ept, ref pt);
				_memberSegList.Add(ptAlong, pt, lineType[0]);
				_memberSegList[0].Spt = pt;

				pt = Geo2D.GetRotatePoint(ptAlong, ptOut, -Math.PI / 2.0);
				Geo2D.GetIntersectPointByExtendedBothLine(ptAlong, pt, _memberSegList[1].Spt, _memberSegList[1].Ept, ref pt);
				_memberSegList.Add(ptAlong, pt, lineType[0]);
				_memberSegList[1].Spt = pt;
			}
			else
			{
				pt = Geo2D.GetRotatePoint(ptAlong, ptOut, 70.0 * Math.PI / 180.0);
				Geo2D.GetIntersectPointByExtendedBothLine(ptAlong, pt, _memberSegList[0].Spt, _memberSegList[0].Ept, ref pt);
				_memberSegList.Add(ptAlong, pt, lineType[0]);
				_memberSegList[0].Spt = pt;

				pt = Geo2D.GetRotatePoint(ptAlong, ptOut, -70.0 * Math.PI / 180.0);
				Geo2D.GetIntersectPointByExtendedBothLine(ptAlong, pt, _memberSegList[1].Spt, _memberSegList[1].Ept, ref pt);
				_memberSegList.Add(ptAlong, pt, lineType[0]);
				_memberSegList[1].Spt = pt;
			}

			// The far caps slant the other way about ptOut, and the edge ends move to their
			// crossings.
			pt = Geo2D.GetRotatePoint(ptOut, ptAlong, -70.0 * Math.PI / 180.0);
			Geo2D.GetIntersectPointByExtendedBothLine(ptOut, pt, _memberSegList[0].Spt, _memberSegList[0].Ept, ref pt);
			_memberSegList.Add(ptOut, pt, lineType[0]);
			_memberSegList[0].Ept = pt;

			pt = Geo2D.GetRotatePoint(ptOut, ptAlong, 70.0 * Math.PI / 180.0);
			Geo2D.GetIntersectPointByExtendedBothLine(ptOut, pt, _memberSegList[1].Spt, _memberSegList[1].Ept, ref pt);
			_memberSegList.Add(ptOut, pt, lineType[0]);
			_memberSegList[1].Ept = pt;

			// Each cap is then pushed 50 past the edge it meets.
			_memberSegList[2].Ept = Geo2D.GetMovePointInLine(_memberSegList[2].Ept, _memberSegList[2].Spt, -50.0);
			_memberSegList[3].Ept = Geo2D.GetMovePointInLine(_memberSegList[3].Ept, _memberSegList[3].Spt, -50.0);
			_memberSegList[4].Ept = Geo2D.GetMovePointInLine(_memberSegList[4].Ept, _memberSegList[4].Spt, -50.0);
			_memberSegList[5].Ept = Geo2D.GetMovePointInLine(_memberSegList[5].Ept, _memberSegList[5].Spt, -50.0);

			// 중간 해치선 교차점 내에만 그림
			for(int i = 1; i < xCoords.Length - 1; i++)
			{
				// Inner offsets above zero are clipped between caps 2 and 4, which meet edge 0;
				// the others are clipped between caps 3 and 5, which meet edge 1. Hidden lines
				// take the "Hidden" line type.
				double x = xCoords[i];
				short ltNo = (isVisibles[i] ? lineType[0] : (short)LTypeCellTag.GetLineType("Hidden"));
				int count = 0;
				if(x > 0.0)
				{
					_memberSegList.Add(Geo2DOperations.GetVerticalPoint(ptI, ptJ, x, true),
										Geo2DOperations.GetVerticalPoint(ptJ, ptI, x, false), ltNo);
					count = _memberSegList.Count - 1;

					Geo2D.GetIntersectPointByExtendedBothLine(_memberSegList[count].Spt, _memberSegList[count].Ept, _memberSegList[2].Spt, _memberSegList[2].Ept, ref pt);
					_memberSegList[count].Spt = pt;
					Geo2D.GetIntersectPointByExtendedBothLine(_memberSegList[count].Spt, _memberSegList[count].Ept, _memberSegList[4].Spt, _memberSegList[4].Ept, ref pt);
					_memberSegList[count].Ept = pt;
				}
				else
				{
					_memberSegList.Add(Geo2DOperations.GetVerticalPoint(ptI, ptJ, x, true),
										Geo2DOperations.GetVerticalPoint(ptJ, ptI, x, false), ltNo);
					count = _memberSegList.Count - 1;

					Geo2D.GetIntersectPointByExtendedBothLine(_memberSegList[count].Spt, _memberSegList[count].Ept, _memberSegList[3].Spt, _memberSegList[3].Ept, ref pt);
					_memberSegList[count].Spt = pt;
					Geo2D.GetIntersectPointByExtendedBothLine(_memberSegList[count].Spt, _memberSegList[count].Ept, _memberSegList[5].Spt, _memberSegList[5].Ept, ref pt);
					_memberSegList[count].Ept = pt;
				}
			}
		}

		private void MakeMemberSegment_Omit2(Point2D ptI, Point2D ptJ, short[] lineType, double[] xCoords, bool[] isVisibles)
		{
			Point2D ptAlong = ptI;
			Point2D ptOut = ptJ;
			Point2D pt;

			// At a base column, the two caps at ptI are added hidden, so the outline looks open at
			// the bottom.
			bool bVisible = true;
			if(IsColumnNotExistLowerColumn())
				bVisible = false;

			// Each cap is a perpendicular from the end point, cut where it meets edge 0 or edge 1.
			// The list then holds caps 2 and 3 at ptI and caps 4 and 5 at ptJ.
			pt = Geo2D.GetRotatePoint(ptAlong, ptOut, Math.PI / 2.0);
			Geo2D.GetIntersectPointByExtendedBothLine(ptAlong, pt, _memberSegList[0].Spt, _memberSegList[0].Ept, ref pt);
			_memberSegList.Add(ptAlong, pt, bVisible, lineType[0]);

			// At a base-plate column, each bottom cap is pushed 150 past the edge it meets.
			if(IsBasePlateColumn())
				_memberSegList[2].Ept = Geo2D.GetMovePointInLine(_memberSegList[2].Ept, _memberSegList[2].Spt, -150.0);

			pt = Geo2D.GetRotatePoint(ptAlong, ptOut, -Math.PI / 2.0);
			Geo2D.GetIntersectPointByExtendedBothLine(ptAlong, pt, _memberSegList[1].Spt, _memberSegList[1].Ept, ref pt);
			_memberSegList.Add(ptAlong, pt, bVisible, lineType[0]);

			if(IsBasePlateColumn())
				_memberSegList[3].Ept = Geo2D.GetMovePointInLine(_memberSegList[3].Ept, _memberSegList[3].Spt, -150.0);

			pt = Geo2D.GetRotatePoint(ptOut, ptAlong, -Math.PI / 2.0);
			Geo2D.GetIntersectPointByExtendedBothLine(ptOut, pt, _memberSegList[0].Spt, _memberSegList[0].Ept, ref pt);
			_memberSegList.Add(ptOut, pt, true, lineType[0]);

			pt = Geo2D.GetRotatePoint(ptOut, ptAlong, Math.PI / 2.0);
			Geo2D.GetIntersectPointByExtendedBothLine(ptOut, pt, _memberSegList[1].Spt, _memberSegList[1].Ept, ref pt);
			_memberSegList.Add(ptOut, pt, true, lineType[0]);
			
			// 중간 해치선 교차점 내에만 그림
			for(int i = 1; i < xCoords.Length - 1; i++)
			{
				// Inner lines run the full stretch first and are then cut at the caps on their
				// side: offsets above zero at caps 2 and 4, and the rest at caps 3 and 5.
				double x = xCoords[i];
				short ltNo = (isVisibles[i] ? lineType[0] : (short)LTypeCellTag.GetLineType("Hidden"));
				if(x > 0.0)
				{
					Point2D spt = Geo2DOperations.GetVerticalPoint(ptI, ptJ, x, true);
					Point2D ept = Geo2DOperations.GetVerticalPoint(ptJ, ptI, x, false);
					Line2D line = new Line2D(spt, ept);
					// An arc cap is cut with a line–arc crossing, and a straight cap with a
					// crossing of the two extended lines.
					if(_memberSegList[2].IsArc)
					{
						Point2D crsPt, tmpPt;
						Geo2D.GetLineArcCross(line, _memberSegList[2].Arc, out crsPt, out tmpPt);
						ept = crsPt;
					}
					else
					{
						Geo2D.GetIntersectPointByExtendedBothLine(spt, ept, _memberSegList[2].Spt, _memberSegList[2].Ept, ref ept);
					}
					
					if(_memberSegList[4].IsArc)
					{
						Point2D crsPt, tmpPt;
						Geo2D.GetLineArcCross(line, _memberSegList[4].Arc, out crsPt, out tmpPt);
						spt = crsPt;
					}
					else
					{
						Geo2D.GetIntersectPointByExtendedBothLine(spt, ept, _memberSegList[4].Spt, _memberSegList[4].Ept, ref spt);
					}

					_memberSegList.Add(spt, ept, ltNo);
				}
				else
				{
					Point2D spt = Geo2DOperations.GetVerticalPoint(ptI, ptJ, x, true);
					Point2D ept = Geo2DOperations.GetVerticalPoint(ptJ, ptI, x, false);
					Line2D line = new Line2D(spt, ept);
					if(_memberSegList[3].IsArc)
					{
						Point2D crsPt, tmpPt;
						Geo2D.GetLineArcCross(line, _memberSegList[3].Arc, out crsPt, out tmpPt);
						spt = crsPt;
					}
					else
					{
						Geo2D.GetIntersectPointByExtendedBothLine(spt, ept, _memberSegList[3].Spt, _memberSegList[3].Ept, ref spt);
					}
					if(_memberSegList[5].IsArc)
					{
						Point2D crsPt, tmpPt;
						Geo2D.GetLineArcCross(line, _memberSegList[5].Arc, out crsPt, out tmpPt);
						ept = crsPt;
					}
					else
					{
						Geo2D.GetIntersectPointByExtendedBothLine(spt, ept, _memberSegList[5].Spt, _memberSegList[5].Ept, ref ept);
					}

					_memberSegList.Add(spt, ept, ltNo);
				}
			}
		}

		/// <summary>
		/// Uses the same SRC gate as MakeMemberSegment. Each segment carries its own line type,
		/// while lineTypeScale applies to all of them.
		/// </summary>
		public void DrawMemberSegment(DrawLib.VCadDrawTool da,
									  double[] myP, double[] scale, double[] addVal, short lineType, double lineTypeScale)
		{
			bool ifColor = true;
			if(_memb.MaterialType.Equals("SRC"))
			{
				ifColor = ParaManager.Instance.SRCCode.IsDisplaySteelSymbol;
			}
			if(!ifColor)
				return;

			// Straight segments are drawn as lines and arc segments through
			// DrawOmit2AsTranslatedCoord.
			foreach(var seg in _memberSegList)
			{
				if(!seg.IsArc)
				{
					DrawLineAsTranslatedCoord(da, seg.Spt, seg.Ept, myP, scale, addVal, seg.LineType, lineTypeScale);
				}
				else
				{
					DrawOmit2AsTranslatedCoord(da, seg.Arc, myP, scale, addVal, seg.LineType, lineTypeScale);
				}
			}
		}

		/// <summary>
		/// OMT1 타입(중앙 라인에 길이 2배로 묶인 기둥(건물 완전 최상층에 있는..) - 인터페이스 (C) 버젼과 동일
		/// </summary>
		/// <param name="da"></param>
		/// <param name="myP"></param>
		/// <param name="scale"></param>
		/// <param name="addVal"></param>
		/// <param name="lineType"></param>
		/// <param name="lineTypeScale"></param>
		private void DrawTierColumnMember(DrawLib.VCadDrawTool da,
										  double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale)
		{
			// Draws the left tier symbol at LeftSegDistance from the untrimmed end. It then hands
			// over to DrawInnerRight, so DrawInnerLeft's joint does not run for this member.
			double pinDist = _memb.PinDistanceL;
			double leftSegDist = _memb.LeftSegDistance;

			Point2D[] pts = null;
			Point2D pt;
			bool isDrawConnect = true;

			// The type comes from ConnectTypeInnL. Hidden or None draws one cross line and
			// continues from its midpoint; any type not listed returns with nothing drawn.
			SteelConnectTypeEnum eType = _memb.ConnectTypeInnL;

			switch(eType)
			{
				case SteelConnectTypeEnum.Pin_Hide:
				case SteelConnectTypeEnum.Fix_Hide:
				case SteelConnectTypeEnum.None:
				{
					// A cross line of half-length _symbolSize (70) at leftSegDist, measured from
					// _lpt.
					pts = Geo2D.GetBothPointsOfCrossDirection(_lpt, _rpt, _symbolSize, leftSegDist);
					DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
					pt = (pts[0] + pts[1]) / 2;
					DrawInnerRight(pt, isDrawConnect, da, myP, scale, addVal, lineType, lineTypeScale);
					return;
				}
				case SteelConnectTypeEnum.Fix1:
				case SteelConnectTypeEnum.Fix2:
				case SteelConnectTypeEnum.Pin1:
				case SteelConnectTypeEnum.Pin2:
					break;
				default:
					return;
			}

			pt = new Point2D();

			// Fix types use the moment symbol settings and pin types the shear ones, as at the
			// member ends.
			uint symbolNum = (eType == SteelConnectTypeEnum.Fix1 ||
				eType == SteelConnectTypeEnum.Fix2 ||
				eType == SteelConnectTypeEnum.Fix_Hide) ? _fixSymbolNum : _pinSymbolNum;

			double symbolSize = (eType == SteelConnectTypeEnum.Fix1 ||
				eType == SteelConnectTypeEnum.Fix2 ||
				eType == SteelConnectTypeEnum.Fix_Hide) ? _fixSymbolSize : _pinSymbolSize;

			switch(symbolNum)
			{
				#region symbol1 - 반원, 해치, 하부길이
				case 1:
				{
					if(!ParaManager.Instance.steelcode.IsDefaultSteelConnectSymbol)
					{
						double halfTriWidth = Math.Pow(3, 1 / (double)2) * 0.25 * symbolSize;
						double triLen = symbolSize * 0.75;
						// Same equilateral triangle as at the end symbols, but placed from
						// leftSegDist.
						pts = Geo2D.GetBothPointsOfCrossDirection(LPt, RPt, halfTriWidth, leftSegDist);
						pt = Geo2D.GetMovePointInLine(LPt, RPt, triLen + leftSegDist);

						DrawFillTriangleAsTranslatedCoord(da, pts[0], pts[1], pt, myP, scale, addVal, lineType[0], lineTypeScale[0]);
					}
					else if(eType == SteelConnectTypeEnum.Fix1 || eType == SteelConnectTypeEnum.Fix2)
					{
						// Fix types draw a single cross line at leftSegDist + pinDist/2, and the
						// line resumes on the axis at leftSegDist. Pin types resume at the cross
						// line's midpoint.
						pts = Geo2D.GetBothPointsOfCrossDirection(_lpt, _rpt, _symbolSize, leftSegDist + pinDist * 0.5);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
						pt = Geo2D.GetMovePointInLine(LPt, RPt, leftSegDist);
					}
					else
					{
						pts = Geo2D.GetBothPointsOfCrossDirection(_lpt, _rpt, _symbolSize, leftSegDist + pinDist * 0.5);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
						pt = (pts[0] + pts[1]) / 2;
					}
				}
				break;
				#endregion

				#region symbol2 - 원,채움, 하부길이
				case 2:
				{
					pt = Geo2D.GetMovePointInLine(LPt, RPt, symbolSize * 0.5 + leftSegDist);
					DrawFillCircleAsTranslatedCoord(da, pt, symbolSize * 0.5, myP, scale, addVal, lineType[0], lineTypeScale[0]);
					pt = Geo2D.GetMovePointInLine(LPt, RPt, symbolSize + leftSegDist);
				}
				break;
				#endregion

				#region symbol3 - 사선
				case 3:
				{
					if(eType == SteelConnectTypeEnum.Fix1 || eType == SteelConnectTypeEnum.Pin1)
					{
						pts = Geo2D.GetBothPointsOfCrossDirection(LPt, RPt, symbolSize * 0.5, leftSegDist);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
					}
					else
					{
						pts = Geo2D.GetBothPointsOfCrossDirection(LPt, RPt, symbolSize * 0.5, leftSegDist + pinDist * 0.5);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
					}
					pt = LPt;
				}
				break;
				#endregion

				#region symbol4 - 원형식(오목, 오목-차이점은 다른 부재가 연결되지 않은 것)
				case 4:
				{
					pt = LPt;
				}
				break;
				#endregion

				#region symbol5 - 삼각형
				case 5:
				{
					double halfTriWidth = Math.Pow(3, 1 / (double)2) * 0.25 * symbolSize;
					double triLen = symbolSize * 0.75;
					pts = Geo2D.GetBothPointsOfCrossDirection(LPt, RPt, halfTriWidth, leftSegDist);
					pt = Geo2D.GetMovePointInLine(LPt, RPt, triLen + leftSegDist);

					DrawTriangleAsTranslatedCoord(da, pts[0], pts[1], pt, myP, scale, addVal, lineType[0], lineTypeScale[0]);
				}
				break;
				#endregion

				#region symbol6 - 원
				case 6:
				{
					pt = Geo2D.GetMovePointInLine(LPt, RPt, symbolSize * 0.5 + leftSegDist);
					DrawCircleAsTranslatedCoord(da, pt, symbolSize * 0.5, myP, scale, addVal, lineType[0], lineTypeScale[0]);
					pt = Geo2D.GetMovePointInLine(LPt, RPt, symbolSize + leftSegDist);
				}
				break;
				#endregion

				#region symbol7 - 동경사선
				case 7:
				{
					if(eType == SteelConnectTypeEnum.Fix1 || eType == SteelConnectTypeEnum.Pin1)
					{
						pts = Geo2D.GetBothPointsOfCrossDirection(LPt, RPt, symbolSize * 0.5, leftSegDist);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
						pt = (pts[0] + pts[1]) / 2;
					}
					else
					{
						pts = Geo2D.GetBothPointsOfCrossDirection(LPt, RPt, symbolSize * 0.5, leftSegDist);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
						pt = (pts[0] + pts[1]) / 2;
						pts = Geo2D.GetBothPointsOfCrossDirection(LPt, RPt, symbolSize * 0.5, leftSegDist + pinDist);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
					}
				}
				break;
				#endregion
				#region symbol8 - 일반식이면 CR로 그림
				case 8:
				{
					pts = Geo2D.GetBothPointsOfCrossDirection(_lpt, _rpt, _symbolSize, leftSegDist + pinDist * 0.5);
					DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
					pt = (pts[0] + pts[1]) / 2;
				}
				break;
				#endregion
			}

			// Every symbol branch ends here, so the centre line continues from pt toward the right
			// end.
			DrawInnerRight(pt, isDrawConnect, da, myP, scale, addVal, lineType, lineTypeScale);
		}

		/// <summary>
		/// 양쪽끝단 기호도 그린다.
		/// </summary>
		/// <param name="da"></param>
		/// <param name="myP"></param>
		/// <param name="scale"></param>
		/// <param name="addVal"></param>
		/// <param name="lineType"></param>
		/// <param name="lineTypeScale"></param>
		private void DrawInnerLeft(Point2D leftPt, bool isDrawConnect, DrawLib.VCadDrawTool da,
								   double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale)
		{
			// The inner cross lines measure from _lpt/_rpt, the untrimmed ends, so they stay put
			// when joint trimming moves LPt/RPt.
			double leftSegDist = _memb.LeftSegDistance;
			double pinDist = _memb.PinDistanceL;
			Point2D[] pts = null;
			Point2D innerPt = new Point2D();

			// Fix types draw two cross lines at leftSegDist ± pinDist/2 and carry leftPt on, so
			// the centre line passes straight through the joint. With leftSegDist 300 and pinDist
			// 40 the lines sit at 280 and 320.
			switch(_memb.ConnectTypeInnL)
			{
				case SteelConnectTypeEnum.Fix1:
				case SteelConnectTypeEnum.Fix2:
				{
					// When isDrawConnect is false the cross lines are skipped and only the
					// hand-off to DrawInnerRight happens.
					if(isDrawConnect)
					{
						//강접합 - 힌지
						pts = Geo2D.GetBothPointsOfCrossDirection(_lpt, _rpt, _symbolSize, leftSegDist - pinDist * 0.5);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
						pts = Geo2D.GetBothPointsOfCrossDirection(_lpt, _rpt, _symbolSize, leftSegDist + pinDist * 0.5);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
					}
					DrawInnerRight(leftPt, isDrawConnect, da, myP, scale, addVal, lineType, lineTypeScale);
					return;
				}
				case SteelConnectTypeEnum.Pin1:
				case SteelConnectTypeEnum.Pin2:
				{
					if(isDrawConnect)
					{
						// Pin types draw the line only up to the first cross line and resume at
						// the second, leaving a gap between the two lines.
						pts = Geo2D.GetBothPointsOfCrossDirection(_lpt, _rpt, _symbolSize, leftSegDist - pinDist * 0.5);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
						innerPt = (pts[0] + pts[1]) / 2;
						DrawLineAsTranslatedCoord(da, leftPt, innerPt, myP, scale, addVal, lineType[0], lineTypeScale[0]);

						pts = Geo2D.GetBothPointsOfCrossDirection(_lpt, _rpt, _symbolSize, leftSegDist + pinDist * 0.5);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
						innerPt = (pts[0] + pts[1]) / 2;
					}
					else
					{
						innerPt = leftPt;
					}
					DrawInnerRight(innerPt, isDrawConnect, da, myP, scale, addVal, lineType, lineTypeScale);
					return;
				}
				case SteelConnectTypeEnum.Pin_Hide:
				case SteelConnectTypeEnum.Fix_Hide:
				case SteelConnectTypeEnum.None:
				{
					DrawInnerRight(leftPt, isDrawConnect, da, myP, scale, addVal, lineType, lineTypeScale);
					return;
				}
				// For any other connection type the chain stops here, and nothing from the right
				// side is drawn.
				default:
					break;
			}
		}
		/// <summary>
		/// 오른쪽부터 그림
		/// </summary>
		/// <param name="da"></param>
		/// <param name="myP"></param>
		/// <param name="scale"></param>
		/// <param name="addVal"></param>
		/// <param name="lineType"></param>
		/// <param name="lineTypeScale"></param>
		private void DrawInnerRight(Point2D leftPt, bool isDrawConnect, DrawLib.VCadDrawTool da,
									double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale)
		{
			// Mirrors DrawInnerLeft from the right end, with offsets from _rpt by
			// RightSegDistance, while the gap width still comes from PinDistanceL.
			double rightSegDist = _memb.RightSegDistance;
			double pinDist = _memb.PinDistanceL;
			Point2D[] pts = null;
			Point2D innerPt = new Point2D();

			// Fix passes leftPt on unchanged. Pin draws up to the cross line farther from the
			// right end and resumes at the nearer one. Other values end the chain.
			switch(_memb.ConnectTypeInnR)
			{
				case SteelConnectTypeEnum.Fix1:
				case SteelConnectTypeEnum.Fix2:
				{
					if(isDrawConnect)
					{
						//강접합 - 힌지
						pts = Geo2D.GetBothPointsOfCrossDirection(_rpt, _lpt, _symbolSize, rightSegDist - pinDist * 0.5);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
						pts = Geo2D.GetBothPointsOfCrossDirection(_rpt, _lpt, _symbolSize, rightSegDist + pinDist * 0.5);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
					}
					DrawEndRight(leftPt, isDrawConnect, da, myP, scale, addVal, lineType, lineTypeScale);
					return;
				}
				case SteelConnectTypeEnum.Pin1:
				case SteelConnectTypeEnum.Pin2:
				{
					if(isDrawConnect)
					{
						pts = Geo2D.GetBothPointsOfCrossDirection(_rpt, _lpt, _symbolSize, rightSegDist + pinDist * 0.5);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
						innerPt = (pts[0] + pts[1]) / 2;

						DrawLineAsTranslatedCoord(da, leftPt, innerPt, myP, scale, addVal, lineType[0], lineTypeScale[0]);

						pts = Geo2D.GetBothPointsOfCrossDirection(_rpt, _lpt, _symbolSize, rightSegDist - pinDist * 0.5);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
						innerPt = (pts[0] + pts[1]) / 2;
					}
					else
					{
						innerPt = leftPt;
					}
					DrawEndRight(innerPt, isDrawConnect, da, myP, scale, addVal, lineType, lineTypeScale);
					return;
				}
				case SteelConnectTypeEnum.Pin_Hide:
				case SteelConnectTypeEnum.Fix_Hide:
				case SteelConnectTypeEnum.None:
				{
					DrawEndRight(leftPt, isDrawConnect, da, myP, scale, addVal, lineType, lineTypeScale);
					return;
				}
				default:
					break;
			}
		}
		/// <summary>
		/// 오른쪽 끝단을 그림
		/// </summary>
		/// <param name="da"></param>
		/// <param name="myP"></param>
		/// <param name="scale"></param>
		/// <param name="addVal"></param>
		/// <param name="lineType"></param>
		/// <param name="lineTypeScale"></param>
		private void DrawEndRight(Point2D leftPt, bool isDrawConnect, DrawLib.VCadDrawTool da,
								  double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale)
		{
			// At the top of an extended column tier, the right end draws the tier symbol instead
			// of its own end symbol.
			if(_memb.IsTopPosition(false) && _memb.IsExstendedColumnTier(false))
			{
				DrawTierColumnMemberRight(leftPt, da, myP, scale, addVal, lineType, lineTypeScale);
				return;
			}

			// Symbol types draw the right symbol together with the last line piece; all other
			// types draw a plain line from leftPt to RPt.
			double pinDistR = _memb.PinDistanceR;
			switch(_memb.ConnectTypeEndR)
			{
				case SteelConnectTypeEnum.Fix1:
				case SteelConnectTypeEnum.Fix2:
				case SteelConnectTypeEnum.Pin1:
				case SteelConnectTypeEnum.Pin2:
				{
					DrawSymbolRightEnd(leftPt, da, myP, scale, addVal, lineType[0], lineTypeScale[0]);
					break;
				}
				case SteelConnectTypeEnum.Pin_Hide:
				case SteelConnectTypeEnum.None:
				default:
				{
					DrawLineAsTranslatedCoord(da, leftPt, RPt, myP, scale, addVal, lineType[0], lineTypeScale[0]);
					break;
				}
			}
		}
		/// <summary>
		/// 부재의 오른쪽 끝단을 그림
		/// </summary>
		/// <param name="leftPt"></param>
		/// <param name="da"></param>
		/// <param name="myP"></param>
		/// <param name="scale"></param>
		/// <param name="addVal"></param>
		/// <param name="lineType"></param>
		/// <param name="lineTypeScale"></param>
		private void DrawSymbolRightEnd(Point2D leftPt, DrawLib.VCadDrawTool da,
										double[] myP, double[] scale, double[] addVal, short lineType, double lineTypeScale)
		{
			// Mirrors DrawSymbolLeftEnd from RPt, but also draws the line from leftPt to the
			// symbol's connection point.
			Point2D connPt = new Point2D();
			Point2D[] pts;
			uint symbolNum = (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix1 ||
				_memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix2 ||
				_memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix_Hide) ? _fixSymbolNum : _pinSymbolNum;

			double symbolSize = (_memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix1 ||
				_memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix2 ||
				_memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix_Hide) ? _fixSymbolSize : _pinSymbolSize;

			switch(symbolNum)
			{
				// With the default symbol, a girder or beam gets a triangle between RPt, a point
				// on the column face and connPt. The face point comes from a 45° line when the
				// right column is pinned and directly connected.
				case 1:	//강접
				{
					if(!ParaManager.Instance.SteelCode.IsDefaultSteelConnectSymbol)
					{
						double halfTriWidth = Math.Pow(3, 1 / (double)2) * 0.25 * symbolSize;
						double triLen = symbolSize * 0.75;
						pts = Geo2D.GetBothPointsOfCrossDirection(RPt, LPt, halfTriWidth, _memb.PinDistanceR);
						connPt = Geo2D.GetMovePointInLine(RPt, LPt, triLen + _memb.PinDistanceR);

						DrawFillTriangleAsTranslatedCoord(da, pts[0], pts[1], connPt, myP, scale, addVal, lineType, lineTypeScale);
					}
					else
					{
						double symbolLen = symbolSize * 1.5;
						double triangleLen = symbolSize * 1.5;
						connPt = Geo2D.GetMovePointInLine(RPt, LPt, triangleLen);
						if(_memb.IsGirderMember() || EntityKindFinder.IsBeam(Member.AbstractEntity.Kind))
						{
							Point2D ptCrsRight = Point2D.NullPoint();
							Point2D tempPt = Point2D.NullPoint();
							if(_isRightColPin && _memb.IsDirectConnect(false))
							{
								Geo2D.GetIntersectPointByExtendedBothLine(RPt, RPt.OffsetY(-100), connPt, connPt.Offset(100, -100), ref ptCrsRight);
							}
							else
							{
								// The leg length takes the sign opposite to _dirColRight.y, so for
								// a vertical direction the triangle's leg on the column face
								// points downward.
								double len = _dirColRight.y < 0.0 ? symbolLen : -symbolLen;
								tempPt = Geo2D.GetMovePointInLine(RPt, _dirColRight + RPt, len);
								Geo2D.GetIntersectPointByExtendedBothLine(RPt, RPt + _dirColRight, connPt, tempPt, ref ptCrsRight);
							}
							DrawFillTriangleAsTranslatedCoord(da, ptCrsRight, RPt, connPt, myP, scale, addVal, lineType, lineTypeScale);
						}
						else if(_memb.IsColumnMember())
						{
							if((!_memb.IsExistConnectedColumn(false) && _isRightGirPin) || _memb.IsExistPenetratingGirder(false))
							{
								Point2D opt = _dirGirRight + RPt;
								pts = new[] { Geo2D.GetMovePointInLine(RPt, opt, symbolLen), Geo2D.GetMovePointInLine(RPt, opt, -symbolLen) };
								DrawFillTriangleAsTranslatedCoord(da, RPt, pts[0], connPt, myP, scale, addVal, lineType, lineTypeScale);
								DrawFillTriangleAsTranslatedCoord(da, RPt, pts[1], connPt, myP, scale, addVal, lineType, lineTypeScale);
							}
							else
							{
								connPt = RPt;
							}
						}
						else
						{
							DrawSymbolRightEnd_Brace(ref connPt, da, myP, scale, addVal, lineType, lineTypeScale, symbolLen);
						}
					}
					// This line is drawn for every variant of symbol 1, including the column
					// branch where connPt falls back to RPt.
					DrawLineAsTranslatedCoord(da, leftPt, connPt, myP, scale, addVal, lineType, lineTypeScale);
					break;
				}
				case 2:	//전압						
				{
					connPt = Geo2D.GetMovePointInLine(RPt, LPt, symbolSize * 0.5 + _memb.PinDistanceR);
					DrawFillCircleAsTranslatedCoord(da, connPt, symbolSize * 0.5, myP, scale, addVal, lineType, lineTypeScale);
					connPt = Geo2D.GetMovePointInLine(RPt, LPt, symbolSize + _memb.PinDistanceR);
					DrawLineAsTranslatedCoord(da, leftPt, connPt, myP, scale, addVal, lineType, lineTypeScale);
					break;
				}
				case 3:	// 사선															
				{
					if(_memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix1 || _memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1)
					{
						// The diagonal symbols on this side take their size from _fixSymbolSize
						// for both fix and pin types, and their offsets from PinDistanceR.
						pts = Geo2D.GetBothPointsOfCrossDirection(RPt, LPt, _fixSymbolSize * 0.5, _memb.PinDistanceR * 0.5);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType, lineTypeScale);
					}
					else
					{
						if(_memb.IsColumnMember())
						{
							pts = Geo2D.GetBothPointsOfCrossDirection(RPt, LPt, _fixSymbolSize * 0.5, _memb.PinDistanceR * 0.5);
							DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType, lineTypeScale);
						}
						else
						{
							pts = Geo2D.GetBothPointsOfCrossDirection(RPt, LPt, _fixSymbolSize * 0.5, _memb.PinDistanceR);
							DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType, lineTypeScale);
						}
					}
					// Symbol 3 runs the line all the way to RPt through the cross line.
					DrawLineAsTranslatedCoord(da, leftPt, RPt, myP, scale, addVal, lineType, lineTypeScale);
					break;
				}
				case 4:	// 원형식(오목, 오목-차이점은 다른 부재가 연결되지 않은 것)					
				{
					DrawLineAsTranslatedCoord(da, leftPt, RPt, myP, scale, addVal, lineType, lineTypeScale);
					break;
				}
				case 5:	// 삼각형		
				{
					double halfTriWidth = Math.Pow(3, 1 / (double)2) * 0.25 * symbolSize;
					double triLen = symbolSize * 0.75;
					pts = Geo2D.GetBothPointsOfCrossDirection(RPt, LPt, halfTriWidth, _memb.PinDistanceR);
					connPt = Geo2D.GetMovePointInLine(RPt, LPt, triLen + _memb.PinDistanceR);

					DrawTriangleAsTranslatedCoord(da, pts[0], pts[1], connPt, myP, scale, addVal, lineType, lineTypeScale);
					DrawLineAsTranslatedCoord(da, leftPt, connPt, myP, scale, addVal, lineType, lineTypeScale);
					break;
				}
				case 6:	// 원							
				{
					connPt = Geo2D.GetMovePointInLine(RPt, LPt, symbolSize * 0.5 + _memb.PinDistanceR);
					DrawCircleAsTranslatedCoord(da, connPt, symbolSize * 0.5, myP, scale, addVal, lineType, lineTypeScale);
					connPt = Geo2D.GetMovePointInLine(RPt, LPt, symbolSize + _memb.PinDistanceR);
					DrawLineAsTranslatedCoord(da, leftPt, connPt, myP, scale, addVal, lineType, lineTypeScale);
					break;
				}
				case 7:	// 동양사선		
				{
					if(_memb.ConnectTypeEndR == SteelConnectTypeEnum.Fix1 || _memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1)
					{
						pts = Geo2D.GetBothPointsOfCrossDirection(RPt, LPt, _fixSymbolSize * 0.5, _memb.PinDistanceR);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType, lineTypeScale);
						connPt = (pts[0] + pts[1]) / 2;
						DrawLineAsTranslatedCoord(da, leftPt, connPt, myP, scale, addVal, lineType, lineTypeScale);
					}
					else
					{
						pts = Geo2D.GetBothPointsOfCrossDirection(RPt, LPt, _fixSymbolSize * 0.5, _memb.PinDistanceR);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType, lineTypeScale);
						connPt = (pts[0] + pts[1]) / 2;
						DrawLineAsTranslatedCoord(da, leftPt, connPt, myP, scale, addVal, lineType, lineTypeScale);
						pts = Geo2D.GetBothPointsOfCrossDirection(RPt, LPt, _fixSymbolSize * 0.5, _memb.PinDistanceR * 2.0);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType, lineTypeScale);
					}
					break;
				}
				case 8:
				{
					if(!ParaManager.Instance.SteelCode.IsDefaultSteelConnectSymbol)
						connPt = Geo2D.GetMovePointInLine(RPt, LPt, _memb.PinDistanceR);
					else
						connPt = Geo2D.GetMovePointInLine(RPt, LPt, symbolSize * 1.5);

					DrawLineAsTranslatedCoord(da, leftPt, connPt, myP, scale, addVal, lineType, lineTypeScale);
					break;
				}
			}
		}

		/// <summary>
		/// OMT1 타입(중앙 라인에 길이 2배로 묶인 기둥(건물 완전 최상층에 있는..) - 인터페이스 (C) 버젼과 동일
		/// </summary>
		/// <param name="da"></param>
		/// <param name="myP"></param>
		/// <param name="scale"></param>
		/// <param name="addVal"></param>
		/// <param name="lineType"></param>
		/// <param name="lineTypeScale"></param>
		private void DrawTierColumnMemberRight(Point2D leftPt, DrawLib.VCadDrawTool da,
											   double[] myP, double[] scale, double[] addVal, short[] lineType, double[] lineTypeScale)
		{
			// Offsets here are measured from RPt with -tierDist, so the symbol sits beyond RPt.
			// With tierDist 400, pin 30 and triLen 75, the triangle tip is 295 past RPt.
			double tierDist = _memb.TierDistance;
			double pinDist = _memb.PinDistanceR;
			double rightSegDist = _memb.RightSegDistance;

			Point2D[] pts = null;
			Point2D connPt;

			SteelConnectTypeEnum eType = _memb.ConnectTypeTier;

			// ConnectTypeTier is copied from the column above in CalcInsideJointForSteel_Equal.
			// Pin_Hide reaches the symbol switch, but Fix_Hide, None and other values return
			// without drawing.
			switch(eType)
			{
				case SteelConnectTypeEnum.Pin_Hide:
				case SteelConnectTypeEnum.Fix1:
				case SteelConnectTypeEnum.Fix2:
				case SteelConnectTypeEnum.Pin1:
				case SteelConnectTypeEnum.Pin2:
					break;
				default:
					return;
			}

			uint symbolNum = (eType == SteelConnectTypeEnum.Fix1 ||
				eType == SteelConnectTypeEnum.Fix2 ||
				eType == SteelConnectTypeEnum.Fix_Hide) ? _fixSymbolNum : _pinSymbolNum;

			double symbolSize = (eType == SteelConnectTypeEnum.Fix1 ||
				eType == SteelConnectTypeEnum.Fix2 ||
				eType == SteelConnectTypeEnum.Fix_Hide) ? _fixSymbolSize : _pinSymbolSize;

			switch(symbolNum)
			{
				#region symbol1 - 반원, 해치, 하부길이
				case 1:
				{
					if(!ParaManager.Instance.steelcode.IsDefaultSteelConnectSymbol)
					{
						double halfTriWidth = Math.Pow(3, 1 / (double)2) * 0.25 * symbolSize;
						double triLen = symbolSize * 0.75;
						// Every branch ends by drawing the line from leftPt to its connection
						// point.
						pts = Geo2D.GetBothPointsOfCrossDirection(RPt, LPt, halfTriWidth, -tierDist + _memb.PinDistanceR);
						connPt = Geo2D.GetMovePointInLine(RPt, LPt, -tierDist + triLen + _memb.PinDistanceR);

						DrawFillTriangleAsTranslatedCoord(da, pts[0], pts[1], connPt, myP, scale, addVal, lineType[0], lineTypeScale[0]);

						DrawLineAsTranslatedCoord(da, leftPt, connPt, myP, scale, addVal, lineType[0], lineTypeScale[0]);

						return;
					}
					else if(eType == SteelConnectTypeEnum.Fix1 || eType == SteelConnectTypeEnum.Fix2)
					{
						// The fix and pin forms of the default symbol 1 draw the same cross line;
						// they differ only in where the line stops, on the axis at -rightSegDist
						// or at the cross line's midpoint.
						pts = Geo2D.GetBothPointsOfCrossDirection(_rpt, _lpt, _symbolSize, -rightSegDist + pinDist * 0.5);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
						connPt = Geo2D.GetMovePointInLine(RPt, LPt, -rightSegDist);
					}
					else
					{
						pts = Geo2D.GetBothPointsOfCrossDirection(_rpt, _lpt, _symbolSize, -rightSegDist + pinDist * 0.5);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
						connPt = (pts[0] + pts[1]) / 2;
					}

					DrawLineAsTranslatedCoord(da, leftPt, connPt, myP, scale, addVal, lineType[0], lineTypeScale[0]);
					return;
				}
				#endregion

				#region symbol2 - 원,채움, 하부길이
				case 2:
				{
					// A filled circle of diameter size centred tierDist - PinDistanceR - size/2
					// beyond RPt; the line stops on the circle's near side.
					connPt = Geo2D.GetMovePointInLine(RPt, LPt, -tierDist + symbolSize * 0.5 + _memb.PinDistanceR);
					DrawFillCircleAsTranslatedCoord(da, connPt, symbolSize * 0.5, myP, scale, addVal, lineType[0], lineTypeScale[0]);
					connPt = Geo2D.GetMovePointInLine(RPt, LPt, -tierDist + symbolSize + _memb.PinDistanceR);
					DrawLineAsTranslatedCoord(da, leftPt, connPt, myP, scale, addVal, lineType[0], lineTypeScale[0]);
					return;
				}
				#endregion

				#region symbol3 - 사선
				case 3:
				{
					if(eType == SteelConnectTypeEnum.Fix1 || eType == SteelConnectTypeEnum.Pin1)
					{
						// Fix1/Pin1 also draw a line from leftPt to RPt before the shared line
						// below, so that stretch is drawn twice.
						pts = Geo2D.GetBothPointsOfCrossDirection(RPt, LPt, _fixSymbolSize * 0.5, -tierDist);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
						DrawLineAsTranslatedCoord(da, leftPt, RPt, myP, scale, addVal, lineType[0], lineTypeScale[0]);
					}
					else
					{
						pts = Geo2D.GetBothPointsOfCrossDirection(RPt, LPt, _fixSymbolSize * 0.5, -tierDist + _memb.PinDistanceR * 0.5);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
					}

					connPt = RPt;
					DrawLineAsTranslatedCoord(da, leftPt, connPt, myP, scale, addVal, lineType[0], lineTypeScale[0]);

					return;
				}
				#endregion

				#region symbol4 - 원형식(오목, 오목-차이점은 다른 부재가 연결되지 않은 것)
				case 4:
				{
					// Symbol 4 only extends the line tierDist beyond RPt.
					connPt = Geo2D.GetMovePointInLine(RPt, LPt, -tierDist);
					DrawLineAsTranslatedCoord(da, leftPt, connPt, myP, scale, addVal, lineType[0], lineTypeScale[0]);
					return;
				}
				#endregion

				#region symbol5 - 삼각형
				case 5:
				{
					double halfTriWidth = Math.Pow(3, 1 / (double)2) * 0.25 * symbolSize;
					double triLen = symbolSize * 0.75;
					pts = Geo2D.GetBothPointsOfCrossDirection(RPt, LPt, halfTriWidth, -tierDist + _memb.PinDistanceR);
					connPt = Geo2D.GetMovePointInLine(RPt, LPt, -tierDist + triLen + _memb.PinDistanceR);

					DrawTriangleAsTranslatedCoord(da, pts[0], pts[1], connPt, myP, scale, addVal, lineType[0], lineTypeScale[0]);
					DrawLineAsTranslatedCoord(da, leftPt, connPt, myP, scale, addVal, lineType[0], lineTypeScale[0]);

					return;
				}
				#endregion

				#region symbol6 - 원
				case 6:
				{
					connPt = Geo2D.GetMovePointInLine(RPt, LPt, -tierDist + symbolSize * 0.5 + _memb.PinDistanceR);
					DrawCircleAsTranslatedCoord(da, connPt, symbolSize * 0.5, myP, scale, addVal, lineType[0], lineTypeScale[0]);
					connPt = Geo2D.GetMovePointInLine(RPt, LPt, -tierDist + symbolSize + _memb.PinDistanceR);
					DrawLineAsTranslatedCoord(da, leftPt, connPt, myP, scale, addVal, lineType[0], lineTypeScale[0]);
					return;
				}
				#endregion

				#region symbol7 - 동경사선
				case 7:
				{
					if(eType == SteelConnectTypeEnum.Fix1 || eType == SteelConnectTypeEnum.Pin1)
					{
						pts = Geo2D.GetBothPointsOfCrossDirection(RPt, LPt, _fixSymbolSize * 0.5, -tierDist + _memb.PinDistanceR);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
						connPt = (pts[0] + pts[1]) / 2;
						DrawLineAsTranslatedCoord(da, leftPt, connPt, myP, scale, addVal, lineType[0], lineTypeScale[0]);
					}
					else
					{
						pts = Geo2D.GetBothPointsOfCrossDirection(RPt, LPt, _fixSymbolSize * 0.5, -tierDist + _memb.PinDistanceR);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
						connPt = (pts[0] + pts[1]) / 2;
						DrawLineAsTranslatedCoord(da, leftPt, connPt, myP, scale, addVal, lineType[0], lineTypeScale[0]);
						pts = Geo2D.GetBothPointsOfCrossDirection(RPt, LPt, _fixSymbolSize * 0.5, -tierDist + _memb.PinDistanceR * 2.0);
						DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
					}
					return;
				}
				#endregion
				#region symbol8 - 일반식이면 CR로 그림
				// Unknown symbol numbers draw the same form as symbol 8: a cross line at
				// -rightSegDist + pinDist/2 from _rpt, with the line ending at its midpoint.
				default:
				case 8:
				{
					pts = Geo2D.GetBothPointsOfCrossDirection(_rpt, _lpt, _symbolSize, -rightSegDist + pinDist * 0.5);
					DrawLineAsTranslatedCoord(da, pts[0], pts[1], myP, scale, addVal, lineType[0], lineTypeScale[0]);
					connPt = (pts[0] + pts[1]) / 2;

					DrawLineAsTranslatedCoord(da, leftPt, connPt, myP, scale, addVal, lineType[0], lineTypeScale[0]);
					break;
				}
				#endregion
			}
		}

		#endregion
		#region within same line steel member

		/// <summary>
		/// Handles two members that meet at curNodeKey while drawn on the same line. A type-1
		/// partner gets the call in reverse as well.
		/// </summary>
		public override void CalcInsideJointForSteel_Equal(int curNodeKey, DrawSectSteelBeam m2)
		{
			if(m2.DrawingType == 1)
			{
				m2.SteelBeam.CalcInsideJointForSteel_Equal(curNodeKey, _memb);
			}
			if(_memb.IsColumnMember() && m2.IsColumnMember())
			{
				DrawSectSteelBeamType2 memb = m2.SteelBeam as DrawSectSteelBeamType2;
				// Compares the summed y of both ends, which is the same as comparing mid-heights,
				// to tell whether the other column lies above this one.
				bool isTopLeftColAbove = (m2.SteelBeam.LeftNodePoint.y + m2.SteelBeam.RightNodePoint.y > _lpt.y + _rpt.y);
				bool isTopLevel = _memb.IsTopPosition(true);
				// The tier counts as extended at the left node when this member is on top, and at
				// the right node otherwise.
				bool isExtendedTier = (isTopLevel && _memb.IsExstendedColumnTier(true));
				isExtendedTier = isExtendedTier || (!isTopLevel && _memb.IsExstendedColumnTier(false));
				if(isTopLeftColAbove)		// 왼쪽 상부에 기둥이 그려진 경우
				{
					// With a column above and an extended tier, the upper column's inner segment
					// distance and connection type at the shared node become this member's tier
					// values, which DrawTierColumnMemberRight reads.
					if(isExtendedTier)
					{
						if(m2.AbstractEntity.NodeIDL == curNodeKey)
						{
							_memb.TierDistance = m2.SteelBeam.Member.LeftSegDistance;
							_memb.ConnectTypeTier = m2.SteelBeam.Member.ConnectTypeInnL;
						}
						else
						{
							_memb.TierDistance = m2.SteelBeam.Member.RightSegDistance;
							_memb.ConnectTypeTier = m2.SteelBeam.Member.ConnectTypeInnR;
						}
					}
				}
				// With a type-2 column below, this member's end at the shared node takes the y of
				// that column's end while keeping its own x.
				if(!isTopLeftColAbove && memb != null)	// 하부에 기둥이 그려진 경우
				{
					Point2D ptDatum = (curNodeKey == m2.AbstractEntity.NodeIDR) ? memb.RPt : memb.LPt;
					if(curNodeKey == Member.AbstractEntity.NodeIDL)
					{
						ptDatum.x = LPt.x;
						LPt = ptDatum;
					}
					else if(curNodeKey == Member.AbstractEntity.NodeIDR)
					{
						ptDatum.x = RPt.x;
						RPt = ptDatum;
					}
				}
			}
			// 기둥과 단일 부재 brace.DrawingType == 2이면 brace 출력을 갱신해야 한다.
			else if(m2.DrawingType == 2 && (m2.SteelBeam.GetType() == typeof(DrawSectSteelBeamType2)))
			{
				// A type-2 single member such as a brace is trimmed both ways only when the two
				// lines, extended, cross.
				Point2D cp = new Point2D();
				if(Geo2D.GetIntersectPointByExtendedBothLine(_lpt, _rpt, m2.SteelBeam.LeftNodePoint, m2.SteelBeam.RightNodePoint, ref cp))
				{
					CalcInsideJointForSteel_Slave(curNodeKey, m2);
					m2.SteelBeam.CalcInsideJointForSteel_Slave(curNodeKey, this._memb);
				}
			}
		}

		/// <summary>
		/// Works only with a type-2 partner. A column is trimmed against a girder; a girder only
		/// records whether the column is pinned at the node.
		/// </summary>
		public override void CalcInsideJointForSteel_Master(int curNodeKey, DrawSectSteelBeam m2)
		{
			DrawSectSteelBeamType2 memb = m2.SteelBeam as DrawSectSteelBeamType2;
			if(memb == null) return;

			if(_memb.IsColumnMember())
			{
				if(memb._memb.IsGirderMember())
				{
					// 두 부재가 교차하는 점을 계산
					Point2D crsPt = new Point2D();
					// The crossing of the two lines, extended, becomes this column's new end at
					// curNodeKey.
					Geo2D.GetIntersectPointByExtendedBothLine(memb.LPt, memb.RPt, LPt, RPt, ref crsPt);
					if(curNodeKey == _memb.AbstractEntity.NodeIDL)
					{
						// The first trim at an end always applies. Later ones apply only when they
						// lengthen the member: with LPt 3000 from RPt, a crossing 3100 away is
						// taken and one 2900 away is ignored.
						if(!_modifyL)
						{
							LPt = crsPt;
							_modifyL = true;
						}
						else
						{
							if(Geo2D.GetDistance(LPt, RPt) < Geo2D.GetDistance(crsPt, RPt))
							{
								LPt = crsPt;
							}
						}
					}
					else if(curNodeKey == _memb.AbstractEntity.NodeIDR)
					{
						if(!_modifyR)
						{
							RPt = crsPt;
							_modifyR = true;
						}
						else
						{
							if(Geo2D.GetDistance(LPt, RPt) < Geo2D.GetDistance(crsPt, LPt))
							{
								RPt = crsPt;
							}
						}
					}
				}
			}
			else if(_memb.IsGirderMember() && memb._memb.IsColumnMember())		// 기둥-보 조건
			{
				// IsPinConnection is asked of the column at the shared node, so it reflects the
				// column's own end type.
				if(curNodeKey == _memb.AbstractEntity.NodeIDL)
				{
					_isLeftColPin = memb.IsPinConnection(curNodeKey);
				}
				else if(curNodeKey == _memb.AbstractEntity.NodeIDR)
				{
					_isRightColPin = memb.IsPinConnection(curNodeKey);
				}
			}
		}

		/// <summary>
		/// Pin1 and Pin2 count as pinned; a key that matches neither end returns false.
		/// </summary>
		public override bool IsPinConnection(int curNodeKey)
		{
			if(_memb.AbstractEntity.NodeIDL == curNodeKey)
			{
				return
					(_memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1 ||
					_memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2);
			}
			else if(_memb.AbstractEntity.NodeIDR == curNodeKey)
			{
				return
					(_memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1 ||
					_memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2);
			}
			return false;
		}

		#endregion
		#region steel member meet with interact steel member

		/// <summary>
		/// 분화된 부재의 화면좌표를 기둥의 외곽선에 맞게 계산해 치환한다.
		/// </summary>
		public override void CalcInsideJointForSteel_Slave(int curNodeKey, DrawSectSteelBeam m2)
		{
			// A type-1 partner goes to the outline-based overload; any other partner is cast to
			// type 2, and the cast throws if it is neither.
			DrawSectSteelBeamType1 col;
			if(m2.DrawingType == 1)
			{
				col = (DrawSectSteelBeamType1)m2.SteelBeam;
				CalcInsideJointForSteel_Slave(curNodeKey, col);
				return;
			}

			// brace 수직면이 만나는 점 계산
			DrawSectSteelBeamType2 brace = (DrawSectSteelBeamType2)m2.SteelBeam;
			// The crossing of both lines, extended, drives both the trim and the face records
			// below.
			Point2D pt = new Point2D();
			bool isCross = Geo2D.GetIntersectPointByExtendedBothLine(brace.LPt, brace.RPt, LPt, RPt, ref pt);
			if(curNodeKey == _memb.AbstractEntity.NodeIDL)
			{
				if(isCross)
				{
					// Unlike the master routine, later trims here apply only when they shorten the
					// member, keeping the nearest face. A pinned partner never trims the end.
					if(!_modifyL || Geo2D.GetDistance(LPt, RPt) > Geo2D.GetDistance(pt, RPt))
					{
						if(!IsPinConnect(brace, curNodeKey))
						{
							LPt = pt;
							_modifyL = true;
						}
					}
					// The partner's kind decides which face record is filled: direction, pin flag
					// and crossing point for a column or girder, plus base-plate data for a
					// column.
					if(m2.IsColumnMember())
					{
						_dirColLeft = new Vector2D(brace.LPt, brace.RPt);
						_isLeftColPin = IsPinConnect(brace, curNodeKey);
						_ptColBraceLeft = pt;
						_isBasePlateColumnLeft = brace.IsBasePlateColumn();
						if(_isBasePlateColumnLeft)
							_lPt_BasePlate = (brace.LPt.y < brace.RPt.y) ? brace.LPt : brace.RPt;
					}
					else if(m2.IsGirderMember())
					{
						_dirGirLeft = new Vector2D(brace.LPt, brace.RPt);
						_isLeftGirPin = IsPinConnect(brace, curNodeKey);
						_ptGirBraceLeft = pt;
					}
					else if(_memb.IsBraceMember() && m2.IsBraceMember() && !m2.IsPinConnection(curNodeKey))
					{
						// 연결된 브레이스 방향면선 두 개의 교차점이 찍히도록 함.
						_ptBrace2BraceLeft = pt;
					}
				}
			}
			else if(isCross)
			{
				// As at the left end: a pin-connected partner never trims the right end.
				if((!_modifyR || Geo2D.GetDistance(LPt, RPt) > Geo2D.GetDistance(LPt, pt)) && !IsPinConnect(brace, curNodeKey))
				{
					RPt = pt;
					_modifyR = true;
				}
				// The right end keeps the same records as the left, from the same partner kinds.
				if(m2.IsColumnMember())
				{
					_dirColRight = new Vector2D(brace.LPt, brace.RPt);
					_isRightColPin = IsPinConnect(brace, curNodeKey);
					_isBasePlateColumnRight = brace.IsBasePlateColumn();
					_ptColBraceRight = pt;
					if(_isBasePlateColumnRight)
						_rPt_BasePlate = (brace.LPt.y < brace.RPt.y) ? brace.LPt : brace.RPt;
				}
				else if(m2.IsGirderMember())
				{
					_dirGirRight = new Vector2D(brace.LPt, brace.RPt);
					_isRightGirPin = IsPinConnect(brace, curNodeKey);
					_ptGirBraceRight = pt;
				}
				else if(_memb.IsBraceMember() && m2.IsBraceMember() && !m2.IsPinConnection(curNodeKey))
				{
					_ptBrace2BraceRight = pt;
				}
			}
		}
		/// <summary>
		/// Counts Pin1, Pin2 and None at the partner's node as pinned; a node that matches neither
		/// end returns false.
		/// </summary>
		bool IsPinConnect(DrawSectSteelBeamType2 memb, int curNodeKey)
		{
			bool bResult = false;
			if(curNodeKey == memb._memb.AbstractEntity.NodeIDL)
			{
				if(memb._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1 ||
					memb._memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2 ||
					memb._memb.ConnectTypeEndL == SteelConnectTypeEnum.None)	// 브레이스 등받이 현상 추가
					bResult = true;
			}
			else if(curNodeKey == memb._memb.AbstractEntity.NodeIDR)
			{
				if(memb._memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1 ||
					memb._memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2 ||
					memb._memb.ConnectTypeEndR == SteelConnectTypeEnum.None)	// 브레이스 등받이 현상 추가
					bResult = true;
			}
			return bResult;
		}
		/// <summary>
		/// 기둥과 이어진 분화 부재의 수직면.
		/// AbstractType1에 구현되어 있는데, 같은 형식으로 맞춰줌
		/// </summary>
		public void CalcInsideJointForSteel_Slave(int curNodeKey, DrawSectSteelBeamType1 m2)
		{
			// Chooses the partner's top edge (LU–RU) or bottom edge (LD–RD), whichever midpoint is
			// nearer this member's far end, so the end lands on the face it reaches first.
			Point2D ptC, ptEnd, pt;
			pt = new Point2D();
			bool ok = false;
			if(curNodeKey == _memb.AbstractEntity.NodeIDL)
			{
				ptC = (m2.LU + m2.RU) / 2;
				ptEnd = (m2.LD + m2.RD) / 2;
				// Example: the top-edge midpoint 2500 from RPt and the bottom 2800 gives the top
				// edge for the left end. If the extended edge does not cross, the end stays where
				// it is.
				if(Geo2D.GetDistance(ptC, RPt) < Geo2D.GetDistance(ptEnd, RPt))
				{
					ok = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LU, m2.RU, LPt, RPt, ref pt);
					if(ok)
					{
						LPt = pt;
						return;
					}
				}
				else
				{
					ok = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LD, m2.RD, LPt, RPt, ref pt);
					if(ok)
					{
						LPt = pt;
						return;
					}
				}
			}
			else
			{
				ptC = (m2.LU + m2.RU) / 2;
				ptEnd = (m2.LD + m2.RD) / 2;
				if(Geo2D.GetDistance(ptC, LPt) < Geo2D.GetDistance(ptEnd, LPt))
				{
					ok = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LU, m2.RU, LPt, RPt, ref pt);
					if(ok)
					{
						RPt = pt;
						return;
					}
				}
				else
				{
					ok = Geo2D.GetIntersectPointByExtendedFirstLine(m2.LD, m2.RD, LPt, RPt, ref pt);
					if(ok)
					{
						RPt = pt;
					}
				}
			}
		}

		#endregion
		#region common for steel joints

		/// <summary>
		/// 부재를 노드에서 분리할 때의 파라미터를 초기화
		/// </summary>
		public override void InitializeMemberEnd(int position)
		{
			// Resets one end (0 = left, 1 = right) or both (3) to the untrimmed point and clears
			// that end's face records. The directions and _modify flags are left as they are, and
			// other values do nothing.
			switch(position)
			{
				case 0: //ij 분리 중 i 쪽만
				{
					_pointList[0] = _lpt;
					_isLeftColPin = false;
					_isLeftGirPin = false;
					_ptColBraceLeft = Point2D.NullPoint();
					_ptGirBraceLeft = Point2D.NullPoint();
					_ptBrace2BraceLeft = Point2D.NullPoint();
					_lPt_BasePlate = Point2D.NullPoint();
					_isBasePlateColumnLeft = false;
					return;
				}
				case 1: // ji 분리 중 j 쪽만
				{
					_pointList[1] = _rpt;
					_isRightColPin = false;
					_isRightGirPin = false;
					_ptColBraceRight = Point2D.NullPoint();
					_ptGirBraceRight = Point2D.NullPoint();
					_ptBrace2BraceRight = Point2D.NullPoint();
					_rPt_BasePlate = Point2D.NullPoint();
					_isBasePlateColumnRight = false;
					return;
				}
				case 3: // ij-ji 분리
				{
					_pointList[0] = _lpt;
					_pointList[1] = _rpt;

					_isLeftColPin = false;
					_isLeftGirPin = false;
					_ptColBraceLeft = Point2D.NullPoint();
					_ptGirBraceLeft = Point2D.NullPoint();
					_ptBrace2BraceLeft = Point2D.NullPoint();
					_lPt_BasePlate = Point2D.NullPoint();
					_isBasePlateColumnLeft = false;

					_isRightColPin = false;
					_isRightGirPin = false;
					_ptColBraceRight = Point2D.NullPoint();
					_ptGirBraceRight = Point2D.NullPoint();
					_ptBrace2BraceRight = Point2D.NullPoint();
					_rPt_BasePlate = Point2D.NullPoint();
					_isBasePlateColumnRight = false;

					return;
				}
			}
		}

		/// <summary>
		/// Uses the vertical member's outline; a pinned end asks for it with false and any other
		/// end type with true. The end at curNodeKey moves to the outline crossing nearest the far
		/// end.
		/// </summary>
		public override void CalcInsideJointForSteel(int curNodeKey, ref AbsDrawSectVerticalMember col)
		{
			Point2D pt, pt2;
			Point2DList ps = new Point2DList();
			if(curNodeKey == _memb.AbstractEntity.NodeIDL)
			{
				if(_memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin1 ||
					_memb.ConnectTypeEndL == SteelConnectTypeEnum.Pin2)
					col.GetOutLinePoints(false, ref ps);
				else
					col.GetOutLinePoints(true, ref ps);
				pt = _pointList[1];
				pt2 = _pointList[0];
				// Searching from the far end toward this end makes the first face met from inside
				// the member win.
				GetNeareatPoint(ps, pt, ref pt2);
				_pointList[0] = pt2;
			}
			else
			{
				if(_memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin1 ||
					_memb.ConnectTypeEndR == SteelConnectTypeEnum.Pin2)
					col.GetOutLinePoints(false, ref ps);
				else
					col.GetOutLinePoints(true, ref ps);
				pt = _pointList[0];
				pt2 = _pointList[1];
				GetNeareatPoint(ps, pt, ref pt2);
				_pointList[1] = pt2;
			}
		}
		/// <summary>
		/// 다른 부재의 위, 아래 외곽선과 만나는 점으로 끝점을 옮김
		/// </summary>
		/// <param name="curNodeKey"></param>
		/// <param name="steelBeamType"></param>
		public override void CalcInsideJointForSteel(int curNodeKey, ref DrawSectSteelBeam steelBeamType)
		{
			// Checks the top edge first and then the bottom edge, so when both cross the bottom
			// edge sets the end. The second check uses the already-moved end, so it only succeeds
			// if the bottom edge still crosses the shortened segment.
			Point2D pt;
			pt = new Point2D();
			if(Geo2D.GetLineIntersectPoint2D(LPt, RPt, steelBeamType.LU, steelBeamType.RU, ref pt))
			{
				if(curNodeKey == _memb.AbstractEntity.NodeIDL)
				{
					LPt = pt;
				}
				else
				{
					RPt = pt;
				}
			}
			if(Geo2D.GetLineIntersectPoint2D(LPt, RPt, steelBeamType.LD, steelBeamType.RD, ref pt))
			{
				if(curNodeKey == _memb.AbstractEntity.NodeIDL)
				{
					LPt = pt;
				}
				else
				{
					RPt = pt;
				}
			}
		}
		#endregion
		#region customized functions - handling ViewCaster

		/// <summary>
		/// Builds a 3×2 array of mapped x/y pairs and passes true to DrawPolyLine, which the
		/// outline-only version does not pass.
		/// </summary>
		protected void DrawFillTriangleAsTranslatedCoord(DrawLib.VCadDrawTool DA, Point2D p1, Point2D p2, Point2D p3, double[] myP, double[] scale, double[] addVal,
														 short lineType, double lineTypeScale)
		{
			double[,] pts = new double[3, 2];
			pts[0, 0] = TransCoord(p1.x, myP[0], scale[0], addVal[0]);
			pts[0, 1] = TransCoord(p1.y, myP[1], scale[1], addVal[1]);
			pts[1, 0] = TransCoord(p2.x, myP[0], scale[0], addVal[0]);
			pts[1, 1] = TransCoord(p2.y, myP[1], scale[1], addVal[1]);
			pts[2, 0] = TransCoord(p3.x, myP[0], scale[0], addVal[0]);
			pts[2, 1] = TransCoord(p3.y, myP[1], scale[1], addVal[1]);

			DA.DrawPolyLine(pts, lineType, lineTypeScale, true);
		}
		/// <summary>
		/// 삼각형 외곽선을 그림
		/// </summary>
		protected void DrawTriangleAsTranslatedCoord(DrawLib.VCadDrawTool DA, Point2D p1, Point2D p2, Point2D p3, double[] myP, double[] scale, double[] addVal,
													 short lineType, double lineTypeScale)
		{
			// The first point is repeated as a fourth entry, so the polyline closes the triangle.
			double[,] pts = new double[4, 2];
			pts[0, 0] = TransCoord(p1.x, myP[0], scale[0], addVal[0]);
			pts[0, 1] = TransCoord(p1.y, myP[1], scale[1], addVal[1]);
			pts[1, 0] = TransCoord(p2.x, myP[0], scale[0], addVal[0]);
			pts[1, 1] = TransCoord(p2.y, myP[1], scale[1], addVal[1]);
			pts[2, 0] = TransCoord(p3.x, myP[0], scale[0], addVal[0]);
			pts[2, 1] = TransCoord(p3.y, myP[1], scale[1], addVal[1]);
			pts[3, 0] = TransCoord(p1.x, myP[0], scale[0], addVal[0]);
			pts[3, 1] = TransCoord(p1.y, myP[1], scale[1], addVal[1]);
			DA.DrawPolyLine(pts, lineType, lineTypeScale);
		}



		/// <summary>
		/// The radius is scaled by scale[0] alone, so only the x scale sizes the circle; true is
		/// passed for the filled form.
		/// </summary>
		protected void DrawFillCircleAsTranslatedCoord(DrawLib.VCadDrawTool DA, Point2D cent, double rad,
													   double[] myP, double[] scale, double[] addVal,
													   short lineType, double lineTypeScale)
		{
			DA.DrawCircle(TransCoord(cent.x, myP[0], scale[0], addVal[0]),
						  TransCoord(cent.y, myP[1], scale[1], addVal[1]),
						  rad * scale[0], lineType, lineTypeScale, true);
		}
		/// <summary>
		/// The outline circle uses the same mapping and radius scaling, without the filled flag.
		/// </summary>
		protected void DrawCircleAsTranslatedCoord(DrawLib.VCadDrawTool DA, Point2D cent, double rad,
												   double[] myP, double[] scale, double[] addVal,
												   short lineType, double lineTypeScale)
		{
			DA.DrawCircle(TransCoord(cent.x, myP[0], scale[0], addVal[0]),
						  TransCoord(cent.y, myP[1], scale[1], addVal[1]),
						  rad * scale[0], lineType, lineTypeScale);
		}
		#endregion

		#endregion
	}
}
