namespace NORBEVIA.Display {
    using DBMS.AppDB.DataClass.Model;
    using DBMS.AppDB.DataClass.Section;
    using DBMS.AppDB.DataClass.Settings;
    using DBMS.AppDB.DataClass.Types;
    using DBMS.AppDB.DataClass.Model.Enums;
    using DrawLib;
    using MathLib;

    /// <summary>
    /// 단면 입면도의 강재기둥 객체를 추상화한 클래스.
    /// </summary>
    public class DrawSectSteelColumn : AbsDrawSectVerticalMember
    {
        private int _innerListCount;
        private Point2DList[] _ptList_in;
        private T_Int_List[] _dispOptionList_in;

        /// <summary>
        /// DrawSectSteelColumn의 기본 생성자.
        /// </summary>
        public DrawSectSteelColumn() : base()
        {
            _innerListCount = 0;
            _ptList_in = null;
            _dispOptionList_in = null;
        }

        /// <summary>
        /// DrawSectSteelColumn의 생성자.
        /// </summary>
        /// <param name="axisSectDB">DB</param>
        /// <param name="columnKey">지지점 키</param>
        /// <param name="col">도형</param>
        /// <param name="depthScale">깊이 비율</param>
        public DrawSectSteelColumn(AxisSectDB axisSectDB, int columnKey, AxisSectVcEntity col, double depthScale)
            : base(axisSectDB, columnKey, col, depthScale)
        {
            this._materialType = "S";
        }
        /// <summary>
        /// DrawSectSteelColumn의 생성자.
        /// </summary>
        /// <param name="axisSectDB">DB</param>
        /// <param name="columnKey">지지점 키</param>
        /// <param name="col">도형</param>
        public DrawSectSteelColumn(AxisSectDB axisSectDB, int columnKey, AxisSectVcEntity col)
            : base(axisSectDB, columnKey, col)
        {

        }

        #region #### 점 리스트 생성 ####
        /// <summary>
        /// 단면의 점을 만든다.
        /// </summary>
        /// <param name="barSec">강재의 단면</param>
        /// <param name="pt">기초점</param>
        protected override void MakePointLists(BarSection barSec, Node pt)
        {
            int[] pSelect;
            double[] pws, pvs;

            // GetPolySteel returns the number of polygons; pSelect holds each polygon's point
            // count and pws/pvs hold all polygons' points packed one after another, outer polygon
            // first.
            int polyCount = barSec.GetPolySteel(out pSelect, out pws, out pvs);

            // A section with no polygons leaves every list untouched, so an earlier outline stays
            // in place.
            if (polyCount == 0) return;
            else // 내부 경계 라인 개수 (단일 다각형이면 0)
                _innerListCount = polyCount - 1;

            // The outer polygon always occupies the first outerCount entries of pws/pvs; inner
            // polygons follow in pSelect order.
            int outerCount = pSelect[0]; // 외부의 다각형 갯수

            // 내부경계 개수만큼 배열을 잡아서 내부 경계 리스트에 다각형을 차례로 더한다.
            // 다리가 2개면 내부 경계는 다리 간격 선 하나이다.
            // 사각형 기둥인 경우는 2개가 내부 경계선이다.
            int[] pSelect_in = new int[0];
            int sumInCount = 0;
            int polySteelPtCount = 0;

            if (_innerListCount > 0)   // 내부 경계가 1개 이상이면
            {
                // The inner arrays are only allocated when there is an inner boundary, so with a
                // single polygon _ptList_in stays null and any ptListIndex above 0 will throw in
                // GetPtList.
                _ptList_in = new Point2DList[_innerListCount];
                _dispOptionList_in = new T_Int_List[_innerListCount];

                pSelect_in = new int[_innerListCount];
                for (int i = 0; i < _innerListCount; i++)
                {
                    pSelect_in[i] = pSelect[i + 1];
                    sumInCount += pSelect_in[i];
                }
            }

            // Total packed point count, e.g. an outer polygon of 5 points plus two inner ones of 3
            // each gives 11.
            polySteelPtCount = outerCount + sumInCount;

            /// 강재의 1차원 다각형 배열은 2차원 탭다운이 없으므로 탭다운에 맞춰 회전시킨다.
            /// 중심은 항상 (0,0)이다.
            MathTool.PolyRotate(polySteelPtCount, ref pws, ref pvs, _abstractEntity.Angle);

            // 회전되어 반환된 배열에 기초점 node의 좌표값을 더한다.
            for (int i = 0; i < polySteelPtCount; i++)
            {
                // Only the depth (V) direction is multiplied by _depthScale; the W direction is
                // translated without scaling.
                pws[i] += pt.X + _abstractEntity.Ex;
                pvs[i] = pt.Y + ((pvs[i] + _abstractEntity.Ey) * _depthScale);
            }

            // Clearing here keeps the point list and the display option list the same length,
            // which every Insert, RemoveAt and Draw call relies on.
            _ptList.Clear();
            _dispOptionList.Clear();

            // 외부 다각형의 좌표를 담는다.
            for (int i = 0; i < outerCount - 1; i++)
            {
                _ptList.Add(new Point2D(pws[i], pvs[i]));
                // Every edge starts with option 0, so it stays undrawn until a visibility pass
                // raises it above 0.
                _dispOptionList.Add(0);
            }

            /// 각각의 내부경계마다 순회하면서 내부경계 리스트에 좌표를 담는다.
            if (_innerListCount > 0)
            {
                // ptCount walks past each polygon's block, e.g. with outerCount 5 and inner sizes
                // 3,3 the inner ranges start at 5 and at 8.
                int ptCount = outerCount;
                for (int i = 0; i < _innerListCount; i++)
                {
                    // The null check lets a second call add to lists that already exist, while
                    // _ptList is cleared above; a repeated call can therefore grow the inner
                    // lists.
                    if (_ptList_in[i] == null)
                    {
                        _ptList_in[i] = new Point2DList();
                        _dispOptionList_in[i] = new T_Int_List();
                    }

                    int maxBound = ptCount + pSelect_in[i];

                    for (int j = ptCount; j < maxBound - 1; j++)
                    {
                        _ptList_in[i].Add(new Point2D(pws[j], pvs[j]));
                        _dispOptionList_in[i].Add(0);
                    }

                    ptCount = maxBound;
                }
            }
        }
        #endregion

        #region #### 구현된 함수 ####
        /// <summary>
        /// 인덱스에 따른 점 리스트를 반환한다. 0은 외부 경계, 그 외는 내부 경계이다.
        /// </summary>
        public override Point2DList GetPtList(int ptListIndex)
        {
            Point2DList ptList = null;

            if (ptListIndex == 0)
            {
                ptList = this._ptList;
            }
            else
            {
                // Index k above 0 maps to inner list k-1, so valid indices run from 0 to
                // _innerListCount.
                ptList = this._ptList_in[ptListIndex - 1];
            }

            return ptList;
        }
        /// <summary>
        /// 강재의 점 리스트를 반환한다.
        /// </summary>
        public override Point2DList GetSteelPtList(int ptListIndex)
        {
            return this.GetPtList(ptListIndex);
        }

        /// <summary>
        /// 내부 리스트의 인덱스에 따른 DisplayOptionList을 반환한다.
        /// </summary>
        protected T_Int_List GetDispOptionList(int ptListIndex)
        {
            T_Int_List dispOptionList = null;

            if (ptListIndex == 0)
            {
                dispOptionList = this._dispOptionList;
            }
            else
            {
                dispOptionList = this._dispOptionList_in[ptListIndex - 1];
            }

            return dispOptionList;
        }

        /// <summary>
        /// 상부 기둥과의 교점을 찾아서 리스트에 추가한다.
        /// </summary>
        /// <param name="upPt1">상부 기둥의 첫번째 점</param>
        /// <param name="upPt2">상부 기둥의 두번째 점</param>
        /// <param name="p1">하부 기둥의 첫번째 점</param>
        /// <param name="p2">하부 기둥의 두번째 점</param>
        /// <param name="crossPtIndexList">상부포인트에 대한 교점의 인덱스 리스트</param>
        protected override void CalcIntersectPtAndInsert(int ptListIndex, Point2D upPt1, Point2D upPt2, 
            Point2D p1, Point2D p2,
            ref T_Int_List crossPtIndexList)
        {
            int insertedIndex = -1;
            bool insert = false;
            // crossPt를 담을 객체
            Point2D crossPt = new Point2D();

            // 교점을 구하는 부분 : 상부의 기둥점들과 하부의 기둥점들의 교점을 list에 담는다.
            if (Geo2D.GetLineIntersectPoint2D(upPt1, upPt2, p1, p2, ref crossPt))
            {
                // Insert returns false when the crossing point coincides with an existing vertex;
                // insertedIndex still points to that vertex, so the index is recorded without
                // shifting.
                insert = Insert(ptListIndex, crossPt, ref insertedIndex);

                if (insertedIndex > -1)
                {
                    if (insert)
                    {
                        // A new point pushes every later vertex up by one, so stored indices at or
                        // after the insertion point are moved up to keep referring to the same
                        // vertices.
                        for (int j = 0; j < crossPtIndexList.Count; j++)
                        {
                            if (crossPtIndexList[j] >= insertedIndex)
                            {
                                crossPtIndexList[j] = crossPtIndexList[j] + 1;
                            }
                        }
                    }

                    crossPtIndexList.Add(insertedIndex);
                }
            }
        }

        /// <summary>
        /// 지정한 리스트의 인덱스 위치에 점을 삽입한다.
        /// </summary>
        public override void Insert(int ptListIndex, int index, Point2D pt)
        {
            Point2DList ptList = this.GetPtList(ptListIndex);
            ptList.Insert(index, pt);

            T_Int_List dispOptionList = this.GetDispOptionList(ptListIndex);
            // The new point takes the option of the edge it splits (index-1), so both halves keep
            // the original edge's visibility; at index 0 it copies the option of the edge that
            // starts there.
            int dispOption = dispOptionList[(index - 1 < 0) ? index : index - 1];
            dispOptionList.Insert(index, dispOption);
        }

        /// <summary>
        /// 지정한 리스트에서 점이 놓인 선분을 찾아 점을 삽입한다.
        /// </summary>
        public override bool Insert(int ptListIndex, Point2D insertPt, ref int insertedIndex)
        {
            Point2DList ptList = this.GetPtList(ptListIndex);
            T_Int_List dispOptionList = this.GetDispOptionList(ptListIndex);

            for (int i = 0; i < ptList.Count; i++)
            {
                Point2D p = ptList[i];
                // Wraps to 0 so the closing edge from the last point back to the first is tested
                // too.
                int j = (i + 1 < ptList.Count) ? i + 1 : 0;
                Point2D q = ptList[j];

                if (Geo2D.Is_InLine2D(p, q, insertPt))
                {
                    if (j != 0)
                    {
                        // Inserting at j places the point between p and q.
                        this.Insert(ptListIndex, j, insertPt);
                    }
                    else
                    {
                        // On the closing edge the point goes at the end of the list rather than at
                        // index 0, so the first vertex stays first; it reuses the closing edge's
                        // option.
                        j = ptList.Count;
                        this.Add(ptListIndex, insertPt, dispOptionList[dispOptionList.Count - 1]);
                    }

                    insertedIndex = j;
                    return true;
                }
                else
                {
                    // The endpoint checks run only when the point is not strictly inside the
                    // segment, and a match reports the existing index with false, so no duplicate
                    // vertex is added.
                    if (p.Equals(insertPt, 1E-5))
                    {
                        insertedIndex = i;
                        return false;
                    }
                    else if (q.Equals(insertPt, 1E-5))
                    {
                        insertedIndex = j;
                        return false;
                    }
                }
            }

            insertedIndex = -1;
            return false;
        }

        /// <summary>
        /// 모든 리스트에서 점이 놓인 선분을 찾아 점을 삽입한다.
        /// </summary>
        public override bool Insert(Point2D insertPt, ref int insertedtPtListIndex, ref int insertedIndex)
        {
            // The outer list plus each inner list; the first list holding a matching segment or
            // vertex wins.
            int maxIndex = 1 + _innerListCount;
            for (int k = 0; k < maxIndex; k++)
            {
                Point2DList ptList = this.GetPtList(k);
                T_Int_List dispOptionList = this.GetDispOptionList(k);

                for (int i = 0; i < ptList.Count; i++)
                {
                    Point2D p = ptList[i];
                    int j = (i + 1 < ptList.Count) ? i + 1 : 0;
                    Point2D q = ptList[j];

                    if (Geo2D.Is_InLine2D(p, q, insertPt))
                    {
                        if (j != 0)
                        {
                            this.Insert(k, j, insertPt);
                        }
                        else
                        {
                            j = ptList.Count;
                            this.Add(k, insertPt, dispOptionList[dispOptionList.Count - 1]);
                        }

                        insertedtPtListIndex = k;
                        insertedIndex = j;
                        return true;
                    }
                    else
                    {
                        if (p.Equals(insertPt, 1E-5))
                        {
                            insertedtPtListIndex = k;
                            insertedIndex = i;
                            return false;
                        }
                        else if (q.Equals(insertPt, 1E-5))
                        {
                            insertedtPtListIndex = k;
                            insertedIndex = j;
                            return false;
                        }
                    }
                }
            }

            insertedtPtListIndex = -1;
            insertedIndex = -1;
            return false;
        }

        /// <summary>
        /// 지정한 리스트의 점을 제거한다.
        /// </summary>
        public override void RemoveAt(int ptListIndex, int index)
        {
            Point2DList ptList = this.GetPtList(ptListIndex);
            ptList.RemoveAt(index);

            T_Int_List dispOptionList = this.GetDispOptionList(ptListIndex);
            dispOptionList.RemoveAt(index);
        }

        /// <summary>
        /// 아무것도 하지 않는다.
        /// 왜냐하면 강재는 폐합선이 없기 때문에 hidden이 없다.
        /// </summary>
        public override void CalcVisibleHiddenLineFromColumn(Point2DList upCol)
        {
        }

        /// <summary>
        /// 숨은선에 대한 정보를 계산한다.(기둥의 경우 단순 표시만 한다.)
        /// </summary>
        /// <param name="startIndex">시작 점의 인덱스</param>
        /// <param name="endIndex">종료 점의 인덱스</param>
        public override void ModifyDispOptionIntoVisibility(int ptListIndex, int startIndex, int endIndex, bool isBoundary)
        {
            T_Int_List dispOptionList = this.GetDispOptionList(ptListIndex);

            // A negative index means no valid crossing was found, so the options are left as they
            // are.
            if (startIndex < 0 || endIndex < 0)
            {
                return;
            }

            int option = (isBoundary == true) ? DisplayOptionValue.BoundaryObject : DisplayOptionValue.InnerObject;

            // With start below end the edges start..end-1 change; otherwise the range wraps past
            // the end of the list, e.g. start 6, end 2 on 8 points changes 6,7,0,1.
            if (startIndex < endIndex)
            {
                for (int i = startIndex; i < endIndex; i++)
                {
                    dispOptionList[i] = option;
                }
            }
            else
            {
                for (int i = startIndex; i < dispOptionList.Count; i++)
                {
                    dispOptionList[i] = option;
                }

                for (int i = 0; i < endIndex; i++)
                {
                    dispOptionList[i] = option;
                }
            }
        }

        /// <summary>
        /// 표시옵션(DisplayOption)을 조절.
        /// </summary>
        public override void ModifyAllDisplayOption(int option)
        {
            int maxIndex = 1 + _innerListCount;

            T_Int_List dispOptionList = null;

            for (int k = 0; k < maxIndex; k++)
            {
                dispOptionList = this.GetDispOptionList(k);
                for (int i = 0; i < dispOptionList.Count; i++)
                {
                    dispOptionList[i] = option;
                }
            }
        }

        /// <summary>
        /// 리스트에 개체를 추가한다.
        /// </summary>
        public override void Add(int ptListIndex, Point2D pt, int option)
        {
            Point2DList ptList = this.GetPtList(ptListIndex);
            T_Int_List dispOptionList = this.GetDispOptionList(ptListIndex);
            ptList.Add(pt);
            dispOptionList.Add(option);
        }

        /// <summary>
        /// 단면 객체를 도면에 그린다. PointList를 반복문으로 돌면서 DisplayOptionList의 option에 따라 그린다.
        /// </summary>
        /// <param name="da">도면</param>
        /// <param name="myP">최종 배율</param>
        /// <param name="scale">줌 배율</param>
        /// <param name="addVal">점의 보간 값</param>
        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal)
        {
            int maxIndex = 1 + _innerListCount;
            Point2DList ptList;
            T_Int_List dispOptionList;

            for (int k = 0; k < maxIndex; k++)
            {
                // 점리스트를 구한다.
                ptList = this.GetPtList(k);
                dispOptionList = this.GetDispOptionList(k);

                for (int i = 0; i < ptList.Count; i++)
                {
                    // LineBegin 포인트
                    Point2D p = ptList[i];
                    // LineEnd 포인트, 마지막 점이라면 처음 점과 연결한다.
                    Point2D q = ptList[(i + 1 < ptList.Count) ? i + 1 : 0];

                    int option = dispOptionList[i];

                    // Option 0 means hidden or not yet classified, and such edges are not drawn at
                    // all.
                    if (option > 0)
                    {
                        DrawLineAsTranslatedCoord(da, p, q, myP, scale, addVal);
                    }
                }
            }
        }

        /// <summary>
        /// 스타일정보를 기반으로 도면에 그린다.
        /// </summary>
        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal,
            bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            int maxIndex = 1 + _innerListCount;
            Point2DList ptList;
            T_Int_List dispOptionList;

            for (int k = 0; k < maxIndex; k++)
            {
                // 점리스트를 구한다.
                ptList = this.GetPtList(k);
                dispOptionList = this.GetDispOptionList(k);

                for (int i = 0; i < ptList.Count; i++)
                {
                    // LineBegin 포인트
                    Point2D p = ptList[i];
                    // LineEnd 포인트, 마지막 점이라면 처음 점과 연결한다.
                    Point2D q = ptList[(i + 1 < ptList.Count) ? i + 1 : 0];

                    // The length guard treats an edge without an option as hidden instead of
                    // reading past the end of the list.
                    int option = (dispOptionList.Count > i) ? dispOptionList[i] : 0;

                    if (option > 0)
                    {
                        // Option 1 uses the visible line type in slot 0; any other positive option
                        // uses the second line type.
                        if (option == 1)
                        {
                            DrawLineAsTranslatedCoord(da, p, q, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                        }
                        else
                        {
                            DrawLineAsTranslatedCoord(da, p, q, myP, scale, addVal, lineType[1], lineTypeScale[1]);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 문자열로 표현된 점리스트를 반환한다.
        /// </summary>
        public override string ToString()
        {
            string str = string.Empty;

            for (int k = 0; k < 1 + _innerListCount; k++)
            {
                Point2DList ptList = this.GetPtList(k);

                foreach (Point2D p in ptList)
                {
                    str = str + p.ToString() + " ";
                }
            }

            return str;
        }
        #endregion
    }
}
