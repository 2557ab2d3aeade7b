namespace NORBEVIA.Display {
    using DBMS.AppDB.DataClass.Model;
    using DBMS.AppDB.DataClass.Section;
    using DBMS.AppDB.DataClass.Settings;
    using DBMS.AppDB.DataClass.Types;
    using DBMS.AppDB.DataClass.Model.Enums;
    using DrawLib;
    using MathLib;

    /// <summary>
    /// 단면 입면도의 SRC 기둥 객체를 추상화한 클래스.
    /// </summary>
    public class DrawSectSRCColumn : AbsDrawSectVerticalMember
    {
        private DrawSectSteelColumn _steel;
        private DrawSectRCColumn _conc;

        /// <summary>
        /// 콘크리트의 점 리스트를 반환한다.
        /// </summary>
        public override Point2DList PointList
        {
            get
            {
                // The SRC column's main outline is the concrete one; the steel stays in _steel and
                // is reached through list indices of 1 and above.
                return this._conc.PointList;
            }
            set
            {
                this._conc.PointList = value;
            }
        }

        /// <summary>
        /// DrawSectSRCColumn의 기본 생성자.
        /// </summary>
        public DrawSectSRCColumn()
        {
            // This constructor runs base() without arguments and does not set _materialType.
            this._steel = new DrawSectSteelColumn(); // SRC지만 강재 기둥만을 위해 타입 구분
            this._conc = new DrawSectRCColumn(); // SRC지만 콘크리트 기둥만을 위해 타입 구분
        }

        /// <summary>
        /// DrawSectSRCColumn의 생성자.
        /// </summary>
        /// <param name="axisSectDB">DB</param>
        /// <param name="columnKey">지지점 키</param>
        /// <param name="col">도형</param>
        /// <param name="depthScale">깊이 비율</param>
        public DrawSectSRCColumn(AxisSectDB axisSectDB, int columnKey, AxisSectVcEntity col, double depthScale)
            : base(axisSectDB, columnKey, col, depthScale)
        {
            this._steel = new DrawSectSteelColumn(axisSectDB, columnKey, col, depthScale); // SRC지만 강재 기둥만을 위해 타입 구분
            this._conc = new DrawSectRCColumn(axisSectDB, columnKey, col, depthScale); // SRC지만 콘크리트 기둥만을 위해 타입 구분
            this._materialType = "SRC";
        }
        /// <summary>
        /// DrawSectSRCColumn의 생성자.
        /// </summary>
        /// <param name="axisSectDB">DB</param>
        /// <param name="columnKey">지지점 키</param>
        /// <param name="col">도형</param>
        public DrawSectSRCColumn(AxisSectDB axisSectDB, int columnKey, AxisSectVcEntity col)
            : base(axisSectDB, columnKey, col)
        {
            this._steel = new DrawSectSteelColumn(axisSectDB, columnKey, col); // SRC지만 강재 기둥만을 위해 타입 구분
            this._conc = new DrawSectRCColumn(axisSectDB, columnKey, col); // SRC지만 콘크리트 기둥만을 위해 타입 구분
            this._materialType = "SRC";
        }

        /// <summary>
        /// 콘크리트 점 리스트의 인덱스 위치에 점을 삽입한다.
        /// </summary>
        public override void Insert(int index, Point2D pt)
        {
            if (index < 0)
            {
                return;
            }

            _conc.PointList.Insert(index, pt);

            // The inserted point copies the option of the edge it splits, as in the steel version,
            // so the lists stay the same length.
            int dispOption = _conc.DisplayOptionList[(index - 1 < 0) ? index : index - 1];
            _conc.DisplayOptionList.Insert(index, dispOption);
        }

        /// <summary>
        /// 기둥을 클릭했을 때, 그 기둥을 구성하는 점을 기둥의 점 리스트에 추가한다.
        /// </summary>
        public override int Insert(Point2D insertPt)
        {
            for (int i = 0; i < _conc.PointList.Count; i++)
            {
                Point2D p = _conc.PointList[i];
                int j = (i + 1 < _conc.PointList.Count) ? i + 1 : 0;
                Point2D q = _conc.PointList[j];

                if (Geo2D.Is_InLine2D(p, q, insertPt))
                {
                    if (j != 0)
                    {
                        this.Insert(j, insertPt);
                    }
                    else
                    {
                        j = _conc.PointList.Count;
                        this.Add(insertPt, _conc.DisplayOptionList[_conc.DisplayOptionList.Count - 1]);
                    }

                    return j;
                }
                else
                {
                    // Is_OnLine2D is tried after Is_InLine2D, so here the point lies on the
                    // segment's line but not strictly inside it; p is returned only when it
                    // matches within 1E-5, and otherwise q is returned.
                    if (Geo2D.Is_OnLine2D(p, q, insertPt))
                    {
                        if (p.Equals(insertPt, 1E-5))
                        {
                            return i;
                        }
                        else
                        {
                            return j;
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// 콘크리트 점 리스트에서 점이 놓인 선분을 찾아 점을 삽입한다.
        /// </summary>
        public override bool Insert(Point2D insertPt, ref int insertedIndex)
        {
            for (int i = 0; i < _conc.PointList.Count; i++)
            {
                Point2D p = _conc.PointList[i];
                int j = (i + 1 < _conc.PointList.Count) ? i + 1 : 0;
                Point2D q = _conc.PointList[j];

                if (Geo2D.Is_InLine2D(p, q, insertPt))
                {
                    if (j != 0)
                    {
                        this.Insert(j, insertPt);
                    }
                    else
                    {
                        j = _conc.PointList.Count;
                        this.Add(insertPt, _conc.DisplayOptionList[_conc.DisplayOptionList.Count - 1]);
                    }

                    insertedIndex = j;
                    return true;
                }
                else
                {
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
        /// 콘크리트 기둥의 지정한 리스트에 점을 삽입한다.
        /// </summary>
        public override void Insert(int ptListIndex, int index, Point2D pt)
        {
            _conc.Insert(ptListIndex, index, pt);
        }

        /// <summary>
        /// 대표 기둥에 점을 추가한다.
        /// </summary>
        /// <param name="ptListIndex">리스트 인덱스</param>
        /// <param name="pt">추가할 점</param>
        /// <param name="insertedIndex">추가된 위치 인덱스</param>
        public override bool Insert(int ptListIndex, Point2D pt, ref int insertedIndex)
        {
            return _conc.Insert(ptListIndex, pt, ref insertedIndex);
        }

        /// <summary>
        /// 기둥을 클릭했을 때, 그 기둥을 구성하는 점을 기둥의 점 리스트에 추가한다.
        /// </summary>
        public override bool Insert(Point2D insertPt, ref int insertedtPtListIndex, ref int insertedIndex)
        {
            return _conc.Insert(insertPt, ref insertedtPtListIndex, ref insertedIndex);
        }

        /// <summary>
        /// 콘크리트 기둥의 지정한 리스트에서 점을 제거한다.
        /// </summary>
        public override void RemoveAt(int ptListIndex, int index)
        {
            _conc.RemoveAt(ptListIndex, index);
        }
        /// <summary>
        /// 상부 기둥의 점리스트를 이용하여 선 표시 방식(visible/hidden)을 조절한다.
        /// </summary>
        /// <remarks>
        /// 기둥 A의 X, Y축 범위를 구한다.
        /// A의 점리스트를 따라 돌면서 B[i].X와 A의 X 범위 사이에 있으면
        /// DisplayOption 조절하고 B.length별로 A를 순회하면서 조회한다.
        /// B의 DisplayOption이 modfied 되어 있으면 stop
        /// B의 DisplayOption이
        ///     - Deletion이면 다음번 순회한다.(자기 자신이 삭제되므로)
        ///     - Boundary or Inner Object면 처음부터 visible
        ///     - 이것을 hidden으로 변경한다.
        /// </remarks>
        /// <param name="upCol">상부 기둥의 점리스트</param>
        public override void CalcVisibleHiddenLineFromColumn(Point2DList upCol)
        {
            // Only the concrete outline gets hidden line handling; the steel class does nothing in
            // this method.
            this._conc.CalcVisibleHiddenLineFromColumn(upCol);
        }

        /// <summary>
        /// 숨은선에 대한 정보를 계산한다.(기둥의 경우 단순 표시만 한다.)
        /// </summary>
        /// <param name="startIndex">시작 점의 인덱스</param>
        /// <param name="endIndex">종료 점의 인덱스</param>
        public override void ModifyDispOptionIntoVisibility(int startIndex, int endIndex, bool isBoundary)
        {
            if (startIndex < 0 || endIndex < 0)
            {
                return;
            }

            int option = (isBoundary == true) ? DisplayOptionValue.BoundaryObject : DisplayOptionValue.InnerObject;

            if (startIndex < endIndex)
            {
                for (int i = startIndex; i < endIndex; i++)
                {
                    _conc.DisplayOptionList[i] = option;
                }
            }
            else
            {
                for (int i = startIndex; i < _conc.DisplayOptionList.Count; i++)
                {
                    _conc.DisplayOptionList[i] = option;
                }

                for (int i = 0; i < endIndex; i++)
                {
                    _conc.DisplayOptionList[i] = option;
                }
            }

            // Whenever the concrete visibility changes, every steel edge is set back to boundary,
            // so the embedded steel is always drawn in full.
            _steel.ModifyAllDisplayOption(DisplayOptionValue.BoundaryObject);
        }

        /// <summary>
        /// 숨은선에 대한 정보를 계산한다.(기둥의 경우 단순 표시만 한다.)
        /// </summary>
        /// <param name="startIndex">시작 점의 인덱스</param>
        /// <param name="endIndex">종료 점의 인덱스</param>
        public override void ModifyDispOptionIntoVisibility(int ptListIndex, int startIndex, int endIndex, bool isBoundary)
        {
            _conc.ModifyDispOptionIntoVisibility(ptListIndex, startIndex, endIndex, isBoundary);
        }

        /// <summary>
        /// 표시옵션(DisplayOption)을 조절.
        /// </summary>
        public override void ModifyAllDisplayOption(int option)
        {
            _conc.ModifyAllDisplayOption(option);
            _steel.ModifyAllDisplayOption(option);
        }

        /// <summary>
        /// 콘크리트 기둥의 지정한 리스트에 개체를 추가한다.
        /// </summary>
        public override void Add(int ptListIndex, Point2D pt, int option)
        {
            _conc.Add(ptListIndex, pt, option);
        }

        /// <summary>
        /// 콘크리트 점 리스트에 개체를 추가한다.
        /// </summary>
        public override void Add(Point2D pt, int option)
        {
            _conc.PointList.Add(pt);
            _conc.DisplayOptionList.Add(option);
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
            _steel.Draw(da, myP, scale, addVal);
            _conc.Draw(da, myP, scale, addVal);
        }

        /// <summary>
        /// 스타일정보를 기반으로 도면에 그린다.
        /// </summary>
        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal,
            bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            // The concrete is drawn first, with the caller's line types, because lineType is
            // overwritten below before the steel is drawn.
            _conc.Draw(da, myP, scale, addVal, isDownward, lineType, lineTypeScale);

            LineLayerStyle drawLayerStyle;
            TextLayerStyle drawTextStyle;

            EntityKindEnum kindEnum;

            // A MAT entity is styled as a steel column; any other kind that is not SRC_COL falls
            // back to the steel column style too.
            if (this.AbstractEntity.Kind == EntityKindEnum.RC)
            {
                kindEnum = EntityKindEnum.SC;
            }
            else if (this.AbstractEntity.Kind == EntityKindEnum.RBC)
            {
                kindEnum = EntityKindEnum.RBC;
            }
            else //예외처리 - 현재는 기둥, 보로만 사용
            {
                kindEnum = EntityKindEnum.SC;
            }

            // If no layer style is found, the steel part is not drawn at all, while the concrete
            // has already been drawn.
            if (!AxisSectDrawFrame.GetLayerStyleByKind(kindEnum, out drawLayerStyle, out drawTextStyle))
            {
                return;
            }

            bool isSRCGirder = EntityKindFinder.IsGirder(kindEnum);
            bool isSRCBeam = EntityKindFinder.IsBeam(kindEnum);

            // kindEnum is only ever a column kind here, so the girder/beam branch with its hidden
            // line type for downward drawing is not reached; columns always get the visible line
            // type.
            if (isSRCGirder || isSRCBeam)
            {
                if (isDownward)
                {
                    da.AddLayer(drawLayerStyle.Name, drawLayerStyle.LineType_Invisable,
                    drawLayerStyle.LineColor, drawLayerStyle.LineWeight);
                }
                else
                {
                    da.AddLayer(drawLayerStyle.Name, drawLayerStyle.LineType_Visable,
                    drawLayerStyle.LineColor, drawLayerStyle.LineWeight);
                }
            }
            else
            {
                da.AddLayer(drawLayerStyle.Name, drawLayerStyle.LineType_Visable,
                drawLayerStyle.LineColor, drawLayerStyle.LineWeight);
            }

            // These writes change the caller's array, so the caller sees the steel column's line
            // types after this call.
            lineType[0] = drawLayerStyle.LineType_Visable;
            lineType[1] = drawLayerStyle.LineType_Invisable;

            _steel.Draw(da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
        }

        /// <summary>
        /// Index 0 is the concrete outline; index k above 0 maps to steel index k-1, so 1 is the
        /// steel outer boundary and 2 or more are its inner lists.
        /// </summary>
        public override Point2DList GetPtList(int ptListIndex)
        {
            Point2DList ptList;

            if (ptListIndex == 0)
            {
                ptList = this._conc.PointList;
            }
            else
            {
                ptList = this._steel.GetPtList(ptListIndex - 1);
            }

            return ptList;
        }

        /// <summary>
        /// Unlike GetPtList, no offset is applied here: index 0 is already the steel outer
        /// boundary.
        /// </summary>
        public override Point2DList GetSteelPtList(int ptListIndex)
        {
            return this._steel.GetPtList(ptListIndex);
        }
    }
}
