/*
 * Keeps the cross-section outline of a vertical member in a section view as a closed list of 2D
 * points, with a parallel list holding one display option per point, and draws lines and name text
 * after shifting and scaling coordinates. The constructor looks up the member's node and bar
 * section and passes them to the virtual MakePointLists, which derived classes override to fill
 * the lists. The Insert overloads and CalcIntersectPtAndInsert split outline edges where another
 * line crosses them and record the affected indices. ModifyDispOptionIntoVisibility then rewrites
 * the options over an index range. GetOutLinePoints reduces the outline by section shape code, and
 * DrawText places the member name beside a diagonal of a four-point box using the section-style
 * settings for the member's kind.
 */
using System;
using DBMS.AppDB.DataClass;

using NORBEVIA.MathLib;
using VDrawI5;
using MiviTro.Geometry;

using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Parameters.Enums;

using DrawLib;

namespace NORBEVIA.Display
{
    /// <summary>
    /// Base class whose own code works on a single point list; overloads taking a ptListIndex are
    /// empty or return false, null or the single list here, leaving multi-list handling to derived
    /// classes.
    /// </summary>
    public class AbsDrawSectVerticalMember
	{		
		#region Properties

		/// <summary>
		/// Source of NodeID and SecID for the constructor lookup, and of Name and Kind for the text
		/// drawing below.
		/// </summary>
		protected AxisSectVcEntity _abstractEntity;
		public AxisSectVcEntity AbstractEntity {	
			get { return _abstractEntity; }
			set { _abstractEntity = value; }
		}

		/// <summary>
		/// Unique ID that Const decodes into member kind, entity number and floor when the name
		/// text is drawn.
		/// </summary>
		protected int _memberKey;
		
		/// <summary>
		/// Treated as a closed polygon: the Insert loops pair the last point with the first as one
		/// more edge.
		/// </summary>
		protected Point2DList _ptList;
		public virtual Point2DList PointList {
			get { return _ptList; }
			set { _ptList = value; }
		}
		
		/// <summary>
		/// Holds one option per entry of _ptList at the same index; Add, RemoveAt and both Insert
		/// paths change the two lists together so their counts stay equal.
		/// </summary>
		protected T_Int_List _dispOptionList;
		public T_Int_List DisplayOptionList {
			get { return _dispOptionList; }
			set { _dispOptionList = value; }
		}

		public int MemberKey {
			get { return _memberKey; }
			set { _memberKey = value; }
		}

		protected string _materialType;
		public string MaterialType {
			get { return _materialType; }
			set { _materialType = value; }
		}

		/// <summary>
		/// Set from BarSection.Shape only when the constructor finds both the node and the section;
		/// otherwise it stays null and GetOutLinePoints falls to its default case.
		/// </summary>
		protected string _sectionShape;
        protected double _depthScale;

        /// <summary>
        /// Kept after construction because DrawCadText reads the column node from it again for
        /// top-floor placement.
        /// </summary>
        protected AxisSectDB _axisSectDB;
		#endregion

		#region Constructor

		/// <summary>
		/// Starts with two empty lists so Add and Insert work even when the other constructors find
		/// no node or section.
		/// </summary>
		public AbsDrawSectVerticalMember()
		{
            _ptList = new Point2DList();
            _dispOptionList = new T_Int_List();
		}

        public AbsDrawSectVerticalMember(AxisSectDB axisSectDB, int columnKey, 
                                        AxisSectVcEntity col, double depthScale) : this()
        {
            _depthScale = depthScale;

            _axisSectDB = axisSectDB;

            _memberKey = columnKey;
            _abstractEntity = col;

            BarSection barSec = null;
            // Both the node and the bar section must exist; if either is missing the lists stay
            // empty and no shape is recorded.
            if (_axisSectDB.ExistNode(col.NodeID) && DBManager.Instance.ExistBarSection(col.SecID))
            {
                Node rightNode = new Node();
                _axisSectDB.GetNewNode(col.NodeID, ref rightNode);
                DBManager.Instance.GetBarSection(col.SecID, ref barSec);

                _sectionShape = barSec.Shape;
                // Virtual call from a constructor: a derived override runs before the derived
                // constructor's own body, so it can rely only on the base fields assigned above.
                MakePointLists(barSec, rightNode);
            }
        }
		/// <summary>
		/// Same as the main constructor with a depth scale of 1.
		/// </summary>
		public AbsDrawSectVerticalMember(AxisSectDB axisSectDB, int columnKey, 
                                        AxisSectVcEntity col) : this (axisSectDB, columnKey, col, 1)
		{
		}
		#endregion

		#region Methods

        /// <summary>
        /// Add
        /// </summary>
        public virtual void Add(Point2D pt, int option)
        {
            // Point and option are appended together to keep the two lists aligned by index.
            _ptList.Add(pt);
            _dispOptionList.Add(option);
        }
        public void Add(Point2D pt)
        {
            // A point added without an option gets EN_VC_ENTITY_DISPLAY_OPTION.NONE.
            Add(pt, (int)EN_VC_ENTITY_DISPLAY_OPTION.NONE);
        }
		/// <summary>
        /// RemoveAt
		/// </summary>
		/// <param name="index"></param>
		public void RemoveAt(int index)
		{
			// Removes the same index from both lists so later indices still pair each point with
			// its option.
			_ptList.RemoveAt(index);
			_dispOptionList.RemoveAt(index);
		}

        /// <summary>
        /// Insert
        /// </summary>
        public virtual void Insert(int index, Point2D pt)
        {
            // Negative indices are ignored and leave both lists unchanged.
            if (index < 0)
                return;

            _ptList.Insert(index, pt);
            // The new entry copies the option of the point before it, read before the insert; for
            // index 0 it copies the current first option. Example: options [A,B,C], Insert(2, p)
            // reads B and gives [A,B,B,C].
            _dispOptionList.Insert(index, _dispOptionList[(index - 1 < 0) ? index : index - 1]);
        }
        /// <summary>
        /// Walks every edge i to i+1, plus the closing edge from the last point to the first, and
        /// acts on the first edge the point matches. Returns the index where the point now lies,
        /// the index of the matching vertex when nothing is added, or -1 when no edge matches,
        /// which includes an empty list.
        /// </summary>
        public virtual int Insert(Point2D insertPt)
        {
            for (int i = 0; i < _ptList.Count; i++)
            {
                Point2D currentPt = _ptList[i];
                // For the last point the edge wraps back to index 0, closing the polygon.
                int nextIndex = (i + 1 < _ptList.Count) ? i + 1 : 0;
                Point2D nextPt = _ptList[nextIndex];

                // The Is_InLine2D test is checked before the Is_OnLine2D test on the same edge, so
                // only a point that fails it reaches the index-only branch.
                if (Geo2D.Is_InLine2D(currentPt, nextPt, insertPt))
                {
                    if (nextIndex != 0)
                    {
                        Insert(nextIndex, insertPt);
                    }
                    else
                    {
                        // On the closing edge the point goes at the end of the list instead of
                        // index 0, so the first point keeps its index; its new index is the old
                        // count and it takes the last point's option.
                        nextIndex = _ptList.Count;

                        this.Add(insertPt, _dispOptionList[_dispOptionList.Count - 1]);
                    }
                    return nextIndex;
                }
                else if (Geo2D.Is_OnLine2D(currentPt, nextPt, insertPt))
                {
                    // No point is added here: the index of the vertex it coincides with (within
                    // 1e-05) is returned, else the edge's end index.
                    if (currentPt.Equals(insertPt, 1e-05))
                        return i;
                    else
                        return nextIndex;
                }
            }

            // -1 tells the caller that no edge of the outline carries the point.
            return -1;
        }

        /// <summary>
        /// Same edge walk, but the result says whether a point was really added: true with its new
        /// index, false with the index of a vertex it already equals within 1e-05, or false with -1
        /// when nothing matches.
        /// </summary>
        public virtual bool Insert(Point2D insertPt, ref int insertedIndex)
        {
            for (int i = 0; i < _ptList.Count; i++)
            {
                Point2D currentPt = _ptList[i];
                int nextIndex = (i + 1 < _ptList.Count) ? i + 1 : 0;
                Point2D nextPt = _ptList[nextIndex];

                if (Geo2D.Is_InLine2D(currentPt, nextPt, insertPt))
                {
                    if (nextIndex != 0)
                    {
                        Insert(nextIndex, insertPt);                        
                    }
                    else
                    {
                        nextIndex = _ptList.Count;

                        this.Add(insertPt, _dispOptionList[_dispOptionList.Count - 1]);                        
                    }

                    insertedIndex = nextIndex;
                    return true;
                }
                else if (currentPt.Equals(insertPt, 1e-05))
                {
                    // The start vertex test comes before the end vertex test, so a point equal to
                    // both reports the lower index i.
                    insertedIndex = i;
                    return false;
                }
                else if (nextPt.Equals(insertPt, 1e-05))
                {
                    insertedIndex = nextIndex;
                    return false;
                }                
            }	

            // Also reached with an empty list, since the loop does not run.
            insertedIndex = -1;
            return false;	
        }

        /// <summary>
        /// Intersects the line through upPt1 and upPt2 with the line through p1 and p2, puts the
        /// crossing point into the outline, and appends its index to crossPtIndexList, which keeps
        /// the earlier recorded indices valid.
        /// </summary>
        protected void CalcIntersectPtAndInsert(Point2D upPt1, Point2D upPt2, 
            Point2D p1, Point2D p2, ref T_Int_List crossPtIndexList)
        {
            int insertedIndex = -1;
            bool isInserted = false;

            Point2D crossPt = new Point2D();

            // Nothing is recorded when GetLineIntersectPoint2D reports no intersection.
            if (Geo2D.GetLineIntersectPoint2D(upPt1, upPt2, p1, p2, ref crossPt))
            {
                isInserted = Insert(crossPt, ref insertedIndex);

                // An index of -1 means the crossing point lies on no outline edge, so it is not
                // recorded.
                if (insertedIndex > -1)
                {
                    // Only a real insert moves later points; when the crossing point equals an
                    // existing vertex the list is unchanged and no index is shifted. Example:
                    // recorded [2,5], point inserted at 3 gives [2,6] and then [2,6,3].
                    if (isInserted)
                    {
                        // 현재 삽입한 부분이 ptList에 index보다 큰 값을 검색해서 +1 증가시킴
                        // ( ptList에 Insert시 crossPtIndexList에 넣어준 index보다 큰 index가 +1이 되기 때문에 )
                        for (int i = 0; i < crossPtIndexList.Count; i++)
                            if (crossPtIndexList[i] >= insertedIndex) crossPtIndexList[i]++;
                    }
                    
                    // The same vertex index can be appended more than once if several lines cross
                    // at that vertex.
                    crossPtIndexList.Add(insertedIndex);
                }
            }            
        }

        /// <summary>
        /// Sets the option of entries from startIndex up to but not including endIndex, wrapping
        /// past the end of the list when startIndex is not below endIndex; negative indices do
        /// nothing.
        /// </summary>
        public virtual void ModifyDispOptionIntoVisibility(int startIndex, int endIndex, bool isBoundary)
        {
            if (startIndex < 0 || endIndex < 0)
                return;
            
            // Boundary ranges become VISIBILITY, all others LINE_ONLY.
            int option = (isBoundary) ?
                (int)EN_VC_ENTITY_DISPLAY_OPTION.VISIBILITY
                : (int)EN_VC_ENTITY_DISPLAY_OPTION.LINE_ONLY;            

            if (startIndex < endIndex)
            {
                for (int i = startIndex; i < endIndex; i++)
                {
                    DisplayOptionList[i] = option;
                }
            }
            else
            {
                // Wrap case example: with 6 options, start 4 and end 1 set indices 4, 5 and 0.
                // Equal start and end set every entry.
                for (int i = startIndex; i < DisplayOptionList.Count; i++)
                {
                    DisplayOptionList[i] = option;
                }
                for (int i = 0; i < endIndex; i++)
                {
                    DisplayOptionList[i] = option;
                }
            }
        }

        /// <summary>
        /// Moves a value to the origin at myP, scales it, then shifts it by addVal. Example: val
        /// 10, myP 4, scale 0.5, addVal 100 gives (10-4)*0.5+100 = 103.
        /// </summary>
        protected double TransCoord(double val, double myP, double scale, double addVal)
        {
            return (val - myP) * scale + addVal;
        }
        /// <summary>
        /// Each of myP, scale and addVal uses element 0 for x and element 1 for y, so each array
        /// needs at least two entries.
        /// </summary>
        protected void DrawLineAsTranslatedCoord(VCadDrawTool DA, Point2D s, Point2D e,
                                                double[] myP, double[] scale, double[] addVal, 
                                                short lineType, double lineTypeScale)
        {
            DA.DrawLine(TransCoord(s.x, myP[0], scale[0], addVal[0]), TransCoord(s.y, myP[1], scale[1], addVal[1]),
                       TransCoord(e.x, myP[0], scale[0], addVal[0]), TransCoord(e.y, myP[1], scale[1], addVal[1]),
                       lineType, lineTypeScale);
        }
        /// <summary>
        /// Same transform as above, drawn without a line type or line type scale.
        /// </summary>
        protected void DrawLineAsTranslatedCoord(VCadDrawTool DA, Point2D s, Point2D e,
                                                double[] myP, double[] scale, double[] addVal)
        {
            DA.DrawLine(TransCoord(s.x, myP[0], scale[0], addVal[0]), TransCoord(s.y, myP[1], scale[1], addVal[1]),
                       TransCoord(e.x, myP[0], scale[0], addVal[0]), TransCoord(e.y, myP[1], scale[1], addVal[1]));
        }

        #endregion

        #region Function

        public string XY
        {
            get { return this.ToString(); }
        }
        /// <summary>
        /// True only when every point of this outline passes Geo2D.Is_OnLine2D against compareList;
        /// an empty outline gives true.
        /// </summary>
        public bool IsEqualSize(Point2DList compareList)
        {
            bool isOk = true;
            for (int i = 0; i < _ptList.Count; i++)
                isOk = isOk && Geo2D.Is_OnLine2D(compareList, _ptList[i], true);

            return isOk;
        }

        #endregion

        #region Section Display Concept.

        /// <summary>
        /// Base version does nothing, so a plain instance built by the constructor keeps empty
        /// lists.
        /// </summary>
        protected virtual void MakePointLists(BarSection barSec, Node pt)
        {
        }
        protected virtual void CalcIntersectPtAndInsert(int ptListIndex, Point2D upPt1, Point2D upPt2,
            Point2D p1, Point2D p2, ref T_Int_List crossPtIndexList)
        {
        }

        /// <summary>
        /// The ptListIndex overloads from here on are empty in the base class or return false, null
        /// or the single list.
        /// </summary>
        public virtual void Insert(int ptListIndex, int index, Point2D pt)
        {
        }
        public virtual bool Insert(int ptListIndex, Point2D pt, ref int insertedIndex)
        {
            return false;
        }
        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="insertPt"></param>
        /// <param name="insertedtPtListIndex"></param>
        /// <param name="insertedIndex"></param>
        /// <returns>삽입이 되었으면 true가 return됨</returns>
        public virtual bool Insert(Point2D insertPt, ref int insertedtPtListIndex, ref int insertedIndex)
        {
            return false;
        }
        public virtual void RemoveAt(int ptListIndex, int index)
        {
        }

        /// <summary>
        /// CalcVisibleHiddenLineFromColumn
        /// 단일 Web,Flange 형강만 대응할 수 있음.
        /// 그 이상의 복잡한 조합은 Override해서 처리해야 할 것임. 현재는 복잡하게 판단하기 힘들며,
        /// 그럴만한 실익도 별로 없음.
        /// </summary>
        /// <param name="upCol"></param>
        public virtual void CalcVisibleHiddenLineFromColumn(Point2DList upCol)
        {
        }
        public virtual void CalcVisibleHiddenLineFromColumn(Point2DList upCol, int fromOption, int toOption)
        {
        }
        public virtual void ModifyDispOptionIntoVisibility(int ptListIndex, int startIndex, int endIndex, bool isBoundary)
        {
        }
        public virtual void ModifyAllDisplayOption(int option)
        {
        }
       
        public virtual void Add(int ptListIndex, Point2D pt, int option)
        {
        }
        /// <summary>
        /// Draw
        /// </summary>
        /// <param name="da"></param>
        /// <param name="myP">translate values</param>
        /// <param name="scale"></param>
        /// <param name="addVal"></param>
        public virtual void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal)
        {
        }
        public virtual void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal,
            bool isDownward, short[] lineType, double[] lineTypeScale)
        {
        }

        /// <summary>
        /// With isDetail the full outline is copied; otherwise the caller's list is cleared, so it
        /// must not be null, then refilled or replaced according to _sectionShape.
        /// </summary>
        public void GetOutLinePoints(bool isDetail, ref Point2DList ptList)
        {
            if(isDetail)
            {
                ptList = _ptList.Clone();
                return;
            }
            // 간략화된 일반화 ... 보강이 요구된다.
            ptList.Clear();
            // L, C and H pick fixed vertex indices from _ptList, so they need at least 6, 8 and 12
            // points respectively; B, P, SB and SR return a full copy.
            switch(_sectionShape)
            {
                case "B" :
                    GetOutLinePoints_RoughB(ref ptList);
                    break;
                case "L" :
                    GetOutLinePoints_RoughL(ref ptList);
                    break;
                case "C" :
                    GetOutLinePoints_RoughC(ref ptList);
                    break;
                case "H" :
                    GetOutLinePoints_RoughH(ref ptList);
                    break;
                case "P" :
                    GetOutLinePoints_RoughP(ref ptList);
                    break;

                case "SB":
                case "SR":
                    ptList = _ptList.Clone();
                    break;
                // T and UDT leave the cleared list empty.
                case "T" :
                case "UDT" :
                    break;
                // Any other shape, including null, gets the outline that Geo2D.GetOutlinePoints
                // builds from the full point list.
                default :
                    ptList = Geo2D.GetOutlinePoints(_ptList);
                    break;                               
            }
        }
        /// <summary>
        /// Works like GetOutLinePoints but on the steel point list from GetSteelPtList(0); shape
        /// codes not listed leave the cleared list empty.
        /// </summary>
        public void GetOutLinePointsOnlySteel(bool isDetail, ref Point2DList ptList)
        {
            if(isDetail)
            {
                ptList = GetSteelPtList(0);
                return;
            }
            // 간략화된 일반화 ... 보강이 요구된다.
            ptList.Clear();
            switch (_sectionShape)
            {
                case "RBO":
                case "RBC":
                case "CBO":
                case "CBC":
                case "EBC":
                case "SBSF":
                    GetOutLinePoints_RoughB_Steel(ref ptList);
                    break;
                case "RPO":
                case "RPC":
                case "CPO":
                case "CPC":
                case "EPC":
                case "SPSF":
                    GetOutLinePoints_RoughP_Steel(ref ptList);
                    break;
                case "RHB":
                case "CHB":
                case "RH2T" :
                case "RHT" :
                    GetOutLinePoints_RoughH_Steel(ref ptList);
                    break;
            }
        }
        /// <summary>
        /// The index is ignored here and a copy of the single list is returned, so callers cannot
        /// change _ptList through the result.
        /// </summary>
        public virtual Point2DList GetPtList(int ptListIndex)
        {
            return _ptList.Clone();
        }
        public virtual Point2DList GetSteelPtList(int ptListIndex)
        {
            return _ptList.Clone();
        }

        private void GetOutLinePoints_RoughB(ref Point2DList ptList)
        {
            ptList = _ptList.Clone();
        }
        private void GetOutLinePoints_RoughB_Steel(ref Point2DList ptList)
        {
            ptList = GetSteelPtList(0);
        }
        /// <summary>
        /// Four points: the first takes x from point 0 and y from point 2, followed by points 3, 4
        /// and 5.
        /// </summary>
        private void GetOutLinePoints_RoughL(ref Point2DList ptList)
        {
            ptList.Add(new Point2D(_ptList[0].x, _ptList[2].y));
            ptList.Add(_ptList[3]);
            ptList.Add(_ptList[4]);
            ptList.Add(_ptList[5]);
        }
        /// <summary>
        /// Four corner points taken from vertices 0, 5, 6 and 7 of the outline.
        /// </summary>
        private void GetOutLinePoints_RoughC(ref Point2DList ptList)
        {
            ptList.Add(_ptList[0]);
            ptList.Add(_ptList[5]);
            ptList.Add(_ptList[6]);
            ptList.Add(_ptList[7]);
        }
        /// <summary>
        /// Four points from vertices 0, 5, 6 and 11 of a twelve-point outline.
        /// </summary>
        private void GetOutLinePoints_RoughH(ref Point2DList ptList)
        {
            ptList.Add(_ptList[0]);
            ptList.Add(_ptList[5]);
            ptList.Add(_ptList[6]);
            ptList.Add(_ptList[11]);
        }
        /// <summary>
        /// Same four vertex indices as the rough H shape, read from the steel list, which must hold
        /// at least 12 points.
        /// </summary>
        private void GetOutLinePoints_RoughH_Steel(ref Point2DList ptList)
        {
            Point2DList steelPtList = GetSteelPtList(0);

            ptList.Add(steelPtList[0]);
            ptList.Add(steelPtList[5]);
            ptList.Add(steelPtList[6]);
            ptList.Add(steelPtList[11]);
        }
        private void GetOutLinePoints_RoughP(ref Point2DList ptList)
        {
            ptList = PointList.Clone();
        }
        private void GetOutLinePoints_RoughP_Steel(ref Point2DList ptList)
        {
            ptList = GetSteelPtList(0);
        }

        /// <summary>
        /// Base version returns null, so callers must handle a missing list.
        /// </summary>
        public virtual Point2DList GetContiousLinePoints()
        {
            return null;
        }
        #endregion

        #region Drawing Text

        /// <summary>
        /// LU2RU must hold four points in the order LU, RU, LD, RD. Reads the name placement
        /// settings for the entity's kind, returns without drawing when the kind matches none or
        /// its location type is NONE, and otherwise computes a text point beside a diagonal and
        /// draws it as preview or CAD text.
        /// </summary>
        public void DrawText(Point2D[] LU2RU, bool isCadDrawing,
                                VCadDrawTool da, double[] myP, double[] scale, double[] addVal, 
                                double locPerpDistFactor, string textStyle,
                                TextLayerStyle layerStyle)
        {
            vdTextstyle style = da.GetTextStyle(textStyle);

            //Text 위치 계산하는 방법을 달리 해야 하므로, 오프셋을 공통으로 놓고 사용하는 것으로 변경함.
            int offsetUsingMode = 0;

            double locPercent = 0, locDist = 0, locOffset = 0;
            NameLocInSectionViw locType = NameLocInSectionViw.NONE;

            // Kinds are tested in the order column, girder, beam, brace; only the first match sets
            // the placement values.
            if (DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsColumn(_abstractEntity.Kind))
            {
                if (ParaManager.Instance.SectionStyle.ColumnNameLocation.NameLocation != VtEntityNameLocation.RIGHT_BOTTOM)
                {
                    offsetUsingMode = 1;
                    locOffset = style.Height * style.WidthFactor;
                }
                else
                {
                    // With the RIGHT_BOTTOM column setting, the offset of text height times width
                    // factor is used only for CAD drawing and the offset mode stays 0.
                    locOffset = (isCadDrawing) ? style.Height * style.WidthFactor : 0;
                }
                
                locType = ParaManager.Instance.SectionStyle.DirectionEtc.ColumnNameLoc;
                locPercent = ParaManager.Instance.SectionStyle.ColumnNameLocation.LocPercent / 100;
                locDist = ParaManager.Instance.SectionStyle.ColumnNameLocation.Distance;
            }
            else if (DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsGirder(_abstractEntity.Kind))
            {
                if (ParaManager.Instance.SectionStyle.GirderNameLocation.NameLocation == HzEntityNameLocation.DOWN_RIGHT)
                {
                    offsetUsingMode = 1;
                    locOffset = style.Height * style.WidthFactor;
                }
                locType = ParaManager.Instance.SectionStyle.DirectionEtc.GirderNameLoc;
                locPercent = ParaManager.Instance.SectionStyle.GirderNameLocation.LocPercent / 100;
                locDist = ParaManager.Instance.SectionStyle.GirderNameLocation.Distance;
            }
            else if (DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsBeam(_abstractEntity.Kind))
            {
                if (ParaManager.Instance.SectionStyle.BeamNameLocation.NameLocation == HzEntityNameLocation.DOWN_RIGHT)
                {
                    offsetUsingMode = 1;
                    locOffset = style.Height * style.WidthFactor;
                }
                locType = ParaManager.Instance.SectionStyle.DirectionEtc.GirderNameLoc;
                locPercent = ParaManager.Instance.SectionStyle.BeamNameLocation.LocPercent / 100;
                locDist = ParaManager.Instance.SectionStyle.BeamNameLocation.Distance;
            }
            else if (DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsBrace(_abstractEntity.Kind))
            {
                if (ParaManager.Instance.SectionStyle.BraceNameLocation.NameLocation != VtEntityNameLocation.RIGHT_BOTTOM)
                {
                    offsetUsingMode = 1;
                    locOffset = style.Height * style.WidthFactor;
                }
                // Brace text gets the ALL_FLR type only when brace names are visible; otherwise
                // locType stays NONE and the method returns below.
                if (ParaManager.Instance.SectionStyle.DirectionEtc.BraceNameVisable)
                {
                    locType = NameLocInSectionViw.ALL_FLR;
                }

                locPercent = ParaManager.Instance.SectionStyle.BraceNameLocation.LocPercent / 100;
                locDist = ParaManager.Instance.SectionStyle.BraceNameLocation.Distance;
            }

            if (locType == NameLocInSectionViw.NONE)
                return;

            // Text위치 계산
            Point2D pLU = LU2RU[0];
            Point2D pRU = LU2RU[1];
            Point2D pLD = LU2RU[2];
            Point2D pRD = LU2RU[3];
            double xT, yT;                    // Text Insert 좌표
            int justify = (int)EN_JUSTIFYPOINT.CENTER_TOP;
            Point2D[] ptLoc = new Point2D[0];
            // Angle in degrees of the diagonal from LU to RD; it decides which end of each
            // diagonal is passed first below.
            double cx = Geo2D.GetAngle(pRD.x - pLU.x, pRD.y - pLU.y) * 180 / Math.PI;

            // For angles in (90, 270] the diagonal is reversed to RD to LU, so the text angle that
            // DrawPreText and DrawCadText compute from the second point minus the first comes out
            // 180 degrees from cx.
            if (cx > 90 && cx <= 270)
            {
                switch (offsetUsingMode)
                {
                    case (int)EN_TEXT_LAYER_LOC_TYPE.LEFT:
                    default:
                        // The offset is added before the factor is applied. Example: distance 2,
                        // offset 2.4 and factor 1 give 4.4.
                        locDist = (locDist + locOffset) * locPerpDistFactor;
                        ptLoc = Geo2D.GetBothPointsOfCrossDirection(pRD, pLU, locDist, (Geo2D.GetDistance(pRD, pLU) * locPercent));
                        xT = TransCoord(ptLoc[0].x, myP[0], scale[0], addVal[0]);
                        yT = TransCoord(ptLoc[0].y, myP[1], scale[1], addVal[1]);
                        justify = (int)EN_JUSTIFYPOINT.CENTER_TOP;
                        break;
                    // The RIGHT mode uses the other diagonal, LD to RU, takes the second returned
                    // point and justifies at CENTER_BOTTOM.
                    case (int)EN_TEXT_LAYER_LOC_TYPE.RIGHT:
                        locDist = (locDist + locOffset) * locPerpDistFactor;
                        ptLoc = Geo2D.GetBothPointsOfCrossDirection(pLD, pRU, locDist, (Geo2D.GetDistance(pLD, pRU) * locPercent));
                        xT = TransCoord(ptLoc[1].x, myP[0], scale[0], addVal[0]);
                        yT = TransCoord(ptLoc[1].y, myP[1], scale[1], addVal[1]);
                        justify = (int)EN_JUSTIFYPOINT.CENTER_BOTTOM;
                        break;
                }

                // Preview text and CAD text take the same point and justification; the CAD path
                // may still move y or skip drawing according to the floor.
                if (!isCadDrawing)
                {
                    DrawPreText(da, xT, yT, textStyle, layerStyle, pRD, pLU, justify);
                }
                else
                {
                    DrawCadText(da, locType, xT, yT, pRD, pLU, textStyle, myP, scale, addVal, justify);
                }
            }
            else
            {
                switch (offsetUsingMode)
                {
                    case (int)EN_TEXT_LAYER_LOC_TYPE.LEFT:
                    default:
                        locDist = (locDist + locOffset) * locPerpDistFactor;
                        ptLoc = Geo2D.GetBothPointsOfCrossDirection(pLU, pRD, locDist, (Geo2D.GetDistance(pLU, pRD) * locPercent));
                        xT = TransCoord(ptLoc[0].x, myP[0], scale[0], addVal[0]);
                        yT = TransCoord(ptLoc[0].y, myP[1], scale[1], addVal[1]);
                        justify = (int)EN_JUSTIFYPOINT.CENTER_TOP;
                        break;
                    case (int)EN_TEXT_LAYER_LOC_TYPE.RIGHT:
                        locDist = (locDist + locOffset) * locPerpDistFactor;
                        ptLoc = Geo2D.GetBothPointsOfCrossDirection(pRU, pLD, locDist, (Geo2D.GetDistance(pRU, pLD) * locPercent));
                        xT = TransCoord(ptLoc[1].x, myP[0], scale[0], addVal[0]);
                        yT = TransCoord(ptLoc[1].y, myP[1], scale[1], addVal[1]);
                        justify = (int)EN_JUSTIFYPOINT.CENTER_BOTTOM;
                        break;
                }

                if (!isCadDrawing)
                {
                    DrawPreText(da, xT, yT, textStyle, layerStyle, pLU, pRD, justify);
                }
                else
                {
                    DrawCadText(da, locType, xT, yT, pLU, pRD, textStyle, myP, scale, addVal, justify);
                }
            }
        }

        private void DrawPreText(VCadDrawTool da, double x, double y, string textStyle,
                                            TextLayerStyle layerStyle, Point2D pLU, Point2D pRU, int justify)
        {
            // Kind and number come from the packed MemberKey, not from the entity object.
            int memberKind = DBMS.AppDB.DataClass.Const.GetMemberKindFromUniqueID(this.MemberKey);
            int entityNumber = DBMS.AppDB.DataClass.Const.GetEntityNumFromUniqueID(this.MemberKey);
            string entityName = this._abstractEntity.Name;
            string entityNumText = string.Format("{0}", entityNumber);
            string entityNameNumText = "";
             
            // 현재 Entity가 고급 기능으로 Naming이 Wall(23)과 같이 Naming Rule이 Entity별로
            // 특수하게 바뀐 경우에는 Naming에 Entity번호를 자동으로 넣어주지 않는다. 이 경우 Naming 조회시에 문제점이
            // 발견됨. --> Naming으로 조회를 할 경우 벽체명에 번호를 표시하지 않아서 원하는 벽체가 조회되지 않음.
            // 그래서 아래의 소스는, 고급기능에서 Naming에 Entity번호도 포함해서 정의되지만 그렇지 않을 경우에도 동작할 수 있도록
            // Entity명에다가 Entity번호를 강제로 포함시켜주는 것임.
            // (단, 경계보조선(2015)과 큐비클(ISO Footing)의 경우 데이터베이스에서 가져온 Entity명이 "B2015(2015)"로 LongName과 같이 구성되어 있기 때문에 아래로직을 타지 않도록 조건을 추가함.)
            if (!_abstractEntity.Name.Contains(string.Format("({0})", entityNumText)))
            {
                // Example: name "C1" with number 12 becomes "C1(12)"; a name that already contains
                // "(12)" is used unchanged.
                entityNameNumText = string.Format("{0}({1})", _abstractEntity.Name, entityNumber);
            }
            else
            {
                entityNameNumText = _abstractEntity.Name;
            }

            string itemName = string.Empty;
            // Kinds not listed leave itemName empty, so the layer names are just the suffixes.
            switch (memberKind)
            {
                case 4:
                case 5:
                    itemName = "BEMSPAN";
                    break;
                case 2:
                    itemName = "COLUMN";
                    break;
                case 9:
                    itemName = "BRACE";
                    break;
                case 3:
                case 10:
                    itemName = "WALL";
                    break;
                case 8:
                    itemName = "ISOFOOTING";
                    break;
            }

            // Text angle is the direction from the first passed point to the second, in degrees.
            double angleT = Geo2D.GetAngle(pRU.x - pLU.x, pRU.y - pLU.y) * 180 / Math.PI;

            // Three texts are drawn at the same point after adding three layers: name with number
            // on _pGN, name only on _pG and number only on _pN.
            vdLayer layerName = da.AddLayer(string.Format("{0}" + "{1}", itemName, "_pGN"), layerStyle.Color);
            da.DrawText2(entityNameNumText, x, y, textStyle, angleT, justify, 1, layerStyle.Color);

            vdLayer layerGirder = da.AddLayer(string.Format("{0}" + "{1}", itemName, "_pG"), layerStyle.Color);
            // The name-only and number-only layers get Frozen set; the name-with-number layer does
            // not.
            layerGirder.Frozen = true;
            da.DrawText2(_abstractEntity.Name, x, y, textStyle, angleT, justify, 1, layerStyle.Color);

            vdLayer layerNumber = da.AddLayer(string.Format("{0}" + "{1}", itemName, "_pN"), layerStyle.Color);
            layerNumber.Frozen = true;
            da.DrawText2(entityNumText, x, y, textStyle, angleT, justify, 1, layerStyle.Color);
        }
        private void DrawCadText(VCadDrawTool da, NameLocInSectionViw symbolLoc, double x, double y,
                                                        Point2D pLU, Point2D pRU,
                                                        string textStyle, double[] myP, double[] scale, double[] addVal, int justify)
        {
            string entityName = _abstractEntity.Name;
            int nFloor, nFloorId;

            double angleT = 0;
            // Braces (kind 9), or any member when ColumnTextLaterally is off, follow the
            // diagonal's angle; otherwise CAD text is drawn at angle 0.
            if (Const.GetMemberKindFromUniqueID(this.MemberKey) == 9 || !ParaManager.Instance.SectionStyle.ColumnNameLocation.ColumnTextLaterally)
            {
                angleT = Geo2D.GetAngle(pRU.x - pLU.x, pRU.y - pLU.y) * 180 / Math.PI;
            }


            switch (symbolLoc)
            {
                case NameLocInSectionViw.NONE:
                default:
                    return;
                case NameLocInSectionViw.ALL_FLR:
                    // ALL_FLR always draws and always uses CENTER_TOP, ignoring the passed
                    // justify.
                    da.DrawText(entityName, x, y, textStyle, angleT, (int)EN_JUSTIFYPOINT.CENTER_TOP, 1);
                    break;
                case NameLocInSectionViw.LOWEST_FLR:
                    nFloor = Const.GetFloorFromUniqueID(this.MemberKey);
                    // Text is drawn only if the floor below does not exist; the floor below 1 is
                    // taken as -1. Example: floor 3 checks floor 2, floor 1 checks floor -1.
                    nFloorId = (nFloor == 1) ? -1 : nFloor - 1;
                    if (!DBManager.Instance.ExistFloor(nFloorId))
                    {
                        da.DrawText(entityName, x, y, textStyle, angleT, justify, 1);
                    }
                    break;
                case NameLocInSectionViw.TOPEST_FLR:
                    if (DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsColumn(_abstractEntity.Kind))
                    {
                        nFloor = Const.GetFloorFromUniqueID(this.MemberKey);
                        // Columns test the floor two above (floor -2 maps to 1). Example: floor 3
                        // checks floor 5, and when it is absent the text moves to the y of the
                        // column node.
                        nFloorId = (nFloor == -2) ? 1 : nFloor + 2;
                        if (!DBManager.Instance.ExistFloor(nFloorId))
                        {
                            Node upNode = null;
                            _axisSectDB.GetNewNode(_abstractEntity.NodeID, ref upNode);

                            y = TransCoord(upNode.Y, myP[1], scale[1], addVal[1]);
                            da.DrawText(entityName, x, y, textStyle, angleT, justify, 1);
                        }
                    }
                    else
                    {
                        nFloor = Const.GetFloorFromUniqueID(this.MemberKey);
                        // Other members test the next floor up, with -1 mapping to 1. Example:
                        // floor 3 checks floor 4 and draws only if it is absent.
                        nFloorId = (nFloor == -1) ? 1 : nFloor + 1;
                        if (!DBManager.Instance.ExistFloor(nFloorId))
                        {
                            da.DrawText(entityName, x, y, textStyle, angleT, justify, 1);
                        }
                    }
                    break;
            }
        }
        #endregion
    }
}
