using System;
using System.Collections.Generic;
using System.Linq;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass.Types;
using DrawLib;
namespace NORBEVIA.Display
{
    /// <summary>
    /// 지점부 기둥 단면상세도 그리기 위한 부재들과 철근들 생성한다.
    /// </summary>
    public class ColLongSectionDrawingObjectsGenerator_Ex
    {
        #region 생성 정보
        private PartColLongSectGenerationInfo_Ex _partDrawingInfo;       //< 기둥 종단면 상세도 그리기를 위한 정보
        private AxisSectDB _axisSectDB;                             //< 중심선도 DB
        private T_Key_List _listColLineColKeys;                    //< 기둥면선도 그릴 기둥 옆면 line, column keys of column sectional views for drawing
        private T_Key_List _listTrimColKeys;                       //< 지점 부위 줄일 기둥 keys, column keys of column sectional views for drawing to be trimmed
        private T_Key_List _listCrossGirderFrontKeys;              //< 앞으로 나올 횡방향 거더 keys, keys for girders to be located in the front
        private T_Key_List _listCrossBraceFrontKeys;               //< 앞으로 나올 횡방향 브레이스 keys, keys for braces to be located in the front
        #endregion

        #region 그리기 객체 테이블

        private AbsDrawSectHorizontalMemberMap _drColumnTable = new AbsDrawSectHorizontalMemberMap();                 //< 그리기를 위한 기둥 부재, column members for drawing
        private AbsDrawSectVerticalMemberMap _drCrossGirderBackTable = new AbsDrawSectVerticalMemberMap();        //< 그리기를 위한 횡방향 거더 부재, cross girder members for drawing
        private AbsDrawSectVerticalMemberMap _drCrossGirderFrontTable = new AbsDrawSectVerticalMemberMap();       //< 그리기를 위한 앞쪽으로 나올 횡방향 거더 부재, Cross girder members in front
        private AbsDrawSectHorizontalMemberMap _drConnectedBraceTable = new AbsDrawSectHorizontalMemberMap();         //< 그리기를 위한 연결된 브레이스, connected braces
        private AbsDrawSectHorizontalMemberMap _drConnectedGirderTable = new AbsDrawSectHorizontalMemberMap();        //< 그리기를 위한 연결된 거더, connected girders
        private Dictionary<int, Point2DList> _drBreakLineTable = new Dictionary<int, Point2DList>();                              //< 그리기를 위한 파단선, break lines for drawing

        #endregion

        #region 그리기 철근 객체 테이블

        private Dictionary<int, MainRebarDrawUnit> _mapMainRebarDrawUnit = new Dictionary<int, MainRebarDrawUnit>();             //< 주철근 그림 객체들 <부재키, 메인 그림객체>, an association for main reinforcements
        private Dictionary<int, ShearRebarDrawUnit> _mapShearRebarDrawUnit = new Dictionary<int, ShearRebarDrawUnit>();           //< 전단철근 그림 객체들 <부재키, 전단그림객체>, an association for shear reinforcements

        #endregion

        /// <summary>
        /// 생성자
        /// </summary>
        public ColLongSectionDrawingObjectsGenerator_Ex(PartColLongSectGenerationInfo_Ex partDrawingInfo, ref AxisSectDB axisSectDB,
                                                       ref T_Key_List listColLineColKeys, ref T_Key_List listTrimColkeys,
                                                       ref T_Key_List listCrossGirderFrontkeys, ref T_Key_List listCrossBraceFrontKeys)
        {
            _axisSectDB = axisSectDB;
            _listTrimColKeys = listTrimColkeys;
            _listColLineColKeys = listColLineColKeys;
            _listCrossGirderFrontKeys = listCrossGirderFrontkeys;
            _listCrossBraceFrontKeys = listCrossBraceFrontKeys;           
            _partDrawingInfo = partDrawingInfo;
        }

        public bool GenerateDrawingObjects(out AbsDrawSectHorizontalMemberMap drColumnTable, out AbsDrawSectVerticalMemberMap drCrossGirderBackTable,
            out AbsDrawSectVerticalMemberMap drCrossGirderFrontTable, out AbsDrawSectHorizontalMemberMap drConnectedBraceTable,
             out AbsDrawSectHorizontalMemberMap drConnectedGirderTable, out Dictionary<int, Point2DList> drBreakLineTable, out Dictionary<int, MainRebarDrawUnit> mapMainRebarDrawUnit,
            out Dictionary<int, ShearRebarDrawUnit> mapShearRebarDrawUnit )
        {
            bool bSuccess = false;
            // The current SubDisplayMethod is saved so it can be put back after generation.
            // ParaManager is a shared singleton, so any other drawing code that reads it would
            // otherwise see the temporary value set on the next line.
            uint iOriginalSettingSubDisplayMethod = ParaManager.Instance.steelcode.SubDisplayMethod;
            // While the members and rebars are being generated, SubDisplayMethod is forced to 1.
            // The value is restored below whether generation succeeds or throws.
            ParaManager.Instance.steelcode.SubDisplayMethod = 1u;
            try
            {
                // The order of these steps matters. The members must exist before any rebar
                // outlines are built from them. Rebar outlines are built before joints are trimmed
                // and ends are cut, so the outline generator sees whole members. Column ends are
                // cut last because that step removes shear rebar units and cuts the main rebar
                // outlines that were created earlier.
                CreateDrawingObjects();
                CreateRebarDrawingUnits();
                // Joints are trimmed before ends are broken. The end cutting then works on
                // outlines that have already been cleaned up at the nodes.
                TrimJoints();
                BreakAndOmitGirderEndsInDrawing();
                BreakAndOmitColumnEndsInDrawing();
                bSuccess = true;
            }
            catch (Exception except)
            {

                // A failure is reported to the user and swallowed here. The caller only learns of
                // it through the false return value.
                UIProcess.Base.MessageBoxEx2.Show(except.Message);

            }
            // The restore sits after the catch so that it runs on both the success path and the
            // caught-exception path.
            ParaManager.Instance.steelcode.SubDisplayMethod = iOriginalSettingSubDisplayMethod; //매니저 원복
            {
                // The out tables are the generator's own instances, not copies. They are handed
                // back even when generation failed, so they may be partly filled.
                drColumnTable = _drColumnTable;
                drCrossGirderBackTable = _drCrossGirderBackTable;
                drCrossGirderFrontTable = _drCrossGirderFrontTable;
                drConnectedBraceTable = _drConnectedBraceTable;
                drConnectedGirderTable = _drConnectedGirderTable;
                drBreakLineTable = _drBreakLineTable;
                mapMainRebarDrawUnit = _mapMainRebarDrawUnit;
                mapShearRebarDrawUnit = _mapShearRebarDrawUnit;
            }
            // This is true only when every step, from creation through column end cutting,
            // finished without an exception.
            return bSuccess;
        }

        #region 그리기를 위한 부재들 생성

        private void CreateDrawingObjects()
        {
            CreateHorzDrawingObjects();
        }


        /// <summary>
        /// 수평 그리기 객체들을 생성한다. 
        /// Creates horizontal drawing objects
        /// </summary>                
        private void CreateHorzDrawingObjects()
        {
            //기본 자료 처리
            foreach (int iNodeKey in _axisSectDB.NodeHorzMemb.Keys)
            {
                T_Key_List pListElemKeys = _axisSectDB.NodeHorzMemb[iNodeKey];

                foreach (int iElemKey in pListElemKeys)
                {
                    // A member is listed under both of its end nodes in NodeHorzMemb, so the same
                    // key is met twice. Skipping keys that are already stored avoids a
                    // duplicate-key exception from the table's Add.
                    if (ExistsInDrawingObjectTable(iElemKey)) //이미 저장된 요소면 건너뛴다
                        continue;
                    CreateAndAddEntityToDrawingObjectTable(iNodeKey, iElemKey);
                }
            }
        }

        /// <summary>
        /// 엔티티 정보를 읽어서 묘화 객체 리스트에 생성해 넣는다
        /// Reads entity data and generates a drawing object.
        /// </summary>
        /// <param name="nodeKey">절점 키, node key</param>
        /// <param name="elemKey">요소 키, element key</param>
        private void CreateAndAddEntityToDrawingObjectTable(int nodeKey, int elemKey)
        {
            //데이터 읽기
            AxisSectHzEntity drawHorzMemb = null;
            // GetHorzMember fills drawHorzMemb by ref. The branches below test the element kind
            // first and its position on the section axis second. Columns always go to the column
            // table. Braces are kept only when they lie on the section axis. Other members on the
            // axis become connected girders, and those off the axis become cross girders. A brace
            // off the axis matches no branch and is not drawn.
            _axisSectDB.GetHorzMember(elemKey, ref drawHorzMemb);

            //적합한 그리기 객체 선정
            if (AxisSectDrawFrame.IsColumn(elemKey))
            {
                //기둥
                CreateAndAddColumnToColumnDrawingObjectTable(elemKey, drawHorzMemb);
            }
            else if (AxisSectDrawFrame.IsBrace(elemKey) &&
                Utils.IsEntityOnSectionAxis(drawHorzMemb, _partDrawingInfo.DrawSectAlongAxisID))
            {
                //단면 축 위에있는 종단면 브레이스                
                CreateAndAddConnectedBraceToBraceDrawingObjectTable(elemKey, drawHorzMemb);
            }
            else if (!AxisSectDrawFrame.IsBrace(elemKey) &&
                Utils.IsEntityOnSectionAxis(drawHorzMemb, _partDrawingInfo.DrawSectAlongAxisID))
            {
                //단면 축 위에있는 종단면 거더
                CreateAndAddConnectedGirderToGirderDrawingObjectTable(elemKey, drawHorzMemb);
            }
            else if (!AxisSectDrawFrame.IsBrace(elemKey))
            {
                //횡방향 거더
                CreateAndAddCrossGirderToGirderDrawingObjectTable(nodeKey, elemKey, drawHorzMemb);
            }
        }

        /// <summary>
        /// 횡방향 브레이스를 그림 객체 테이블에 저장한다
        /// Adds a drawing object of a brace to horizontal drawing object table.
        /// </summary>
        /// <param name="elemKey">횡방향 거더의 요소 키, element key of a cross girder </param>
        /// <param name="hzEntity">엔티티, entity of a cross girder </param>
        private void CreateAndAddConnectedBraceToBraceDrawingObjectTable(int elemKey, AxisSectHzEntity hzEntity)
        {
            AbsDrawSectHorizontalMember drawObject =
                    AxisSectMemberFactory.MakeDrawAxisSectHorzObject(_axisSectDB, elemKey, hzEntity);
            _drConnectedBraceTable.Add(elemKey, drawObject);
        }

        /// <summary>
        /// 횡방향 거더를 그림 객체 테이블에 저장한다
        /// Adds a drawing object of a cross girder to horizontal drawing object table.
        /// </summary>
        /// <param name="nodeKey">절점 키, node key </param>
        /// <param name="elemKey">횡방향 거더의 요소 키, element key of a cross girder </param>
        /// <param name="hzEntity">엔티티, entity of a cross girder </param>
        private void CreateAndAddCrossGirderToGirderDrawingObjectTable(int nodeKey, int elemKey, AxisSectHzEntity hzEntity)
        {
            //엔티티로부터 수직 중심선을 만든 후 그리기 객체 생성
            AxisSectVcEntity vcEntity = null;
            // The vertical entity is built only once per element and is then cached in the shared
            // VertMemberMap. Later lookups and the rebar outline generator therefore reuse the
            // same object.
            if (_axisSectDB.VertMemberMap.ContainsKey(elemKey))
            {
                vcEntity = _axisSectDB.VertMemberMap[elemKey];
            }
            else
            {
                vcEntity = new AxisSectVcEntity();
                BemSpan bm = null;

                DBManager.Instance.GetBemSpan(elemKey, ref bm);
                // The eccentricity is mirrored when the section is viewed from the up-left side.
                // This keeps the cross girder on the correct side of its axis. The sign flip is
                // made on the BemSpan fetched here, before the conversion on the next line.
                if (Utils.IsSectionViewUpLeft())
                    bm.Ec = bm.Ec * -1;
                vcEntity.ConvertHzEntity(bm, nodeKey, Utils.GetReferenceMembName(bm));
                vcEntity.MemberKey = elemKey;
                // This adds to the AxisSectDB that the caller passed in by ref. The cached entity
                // therefore outlives this generator.
                _axisSectDB.VertMemberMap.Add(elemKey, vcEntity);
            }

            // A cross girder is placed in the front table only if its key is in the caller's front
            // list. Every other cross girder is treated as lying behind the section.
            if (IsFrontCrossGirder(elemKey))
            {
                //종단면도로 나올 횡방향 거더(그림에서 앞쪽에 나타날 횡방향 거더)
                CreateAndAddCrossGirderToFrontCrossGirderTable(elemKey, vcEntity);
            }
            else
            {
                //너머 있는 횡방향 거더
                CreateAndAddCrossGirderToBackCrossGirderTable(elemKey, vcEntity);
            }
        }

        /// <summary>
        /// 횡방향 거더 그리기 객체를 뒤 횡방향 거더 테이블에 추가한다
        /// Adds a drawing object of a cross girder to back cross girder table.
        /// </summary>
        /// <param name="elemKey">횡방향 요소의 키, element key of a cross girder</param>
        /// <param name="vcEntity">횡방향 요소의 중심선도, secitional view entity of a cross girder</param>
        private void CreateAndAddCrossGirderToBackCrossGirderTable(int elemKey, AxisSectVcEntity vcEntity)
        {
            AbsDrawSectVerticalMember drawMemb = AxisSectMemberFactory.MakeDrawAxisSectVertObject(
                    _axisSectDB, vcEntity.MemberKey, vcEntity);
            // The table key is vcEntity.MemberKey, which was set to elemKey for newly built
            // entities. Cached entities carry whatever key was stored with them.
            _drCrossGirderBackTable.Add(vcEntity.MemberKey, drawMemb);
        }

        /// <summary>
        /// 횡방향 거더 그리기 객체를 앞 횡방향 거더 테이블에 추가한다
        /// Adds a drawing object of a cross girder to front cross girder table.
        /// </summary>
        /// <param name="elemKey">횡방향 요소의 키, element key of a cross girder</param>
        /// <param name="vcEntity">횡방향 요소의 중심선도, secitional view entity of a cross girder</param>
        private void CreateAndAddCrossGirderToFrontCrossGirderTable(int elemKey, AxisSectVcEntity vcEntity)
        {
            AbsDrawSectVerticalMember drawMemb = AxisSectMemberFactory.MakeDrawAxisSectVertObject(
                    _axisSectDB, vcEntity.MemberKey, vcEntity);
            _drCrossGirderFrontTable.Add(vcEntity.MemberKey, drawMemb);
        }

        /// <summary>
        /// 그림 객체를 읽어서 종방향 거더 객체로서 저장한다
        /// Reads a drawing object data and adds it to lingitudinal girder table.
        /// </summary>
        /// <param name="elemKey">요소 키, element key</param>
        /// <param name="hzEntity">수평 중심선도 객체, horizontal sectional entity</param>
        private void CreateAndAddConnectedGirderToGirderDrawingObjectTable(int elemKey, AxisSectHzEntity hzEntity)
        {
            AbsDrawSectHorizontalMember drawMemb = AxisSectMemberFactory.MakeDrawAxisSectHorzObject(
                    _axisSectDB, elemKey, hzEntity);
            _drConnectedGirderTable.Add(elemKey, drawMemb);
        }

        /// <summary>
        /// 그림 객체를 읽어서 기둥 면선 객체로서 저장한다
        /// Reads a drawing object data and adds it to column table.
        /// </summary>
        /// <param name="elemKey">요소 키, element key </param>
        /// <param name="hzEntity">수평 중심선도 객체, horizontal sectional entity </param>
        private void CreateAndAddColumnToColumnDrawingObjectTable(int elemKey, AxisSectHzEntity hzEntity)
        {
            AbsDrawSectHorizontalMember drawMemb = AxisSectMemberFactory.MakeDrawAxisSectHorzObject(
                    _axisSectDB, elemKey, hzEntity);
            // Add throws on a duplicate key. The existence check in CreateHorzDrawingObjects is
            // what keeps each column key unique.
            _drColumnTable.Add(elemKey, drawMemb);
        }
        /// <summary>
        /// 부재 키로서 수평 또는 수직 부재정보 맵에 그리기 객체가 존재하는지 여부를 확인한다.
        /// Checks if a drawing object exists in horizontal or vertical drawing object tables using member key as search key.
        /// </summary>
        /// <param name="elemKey">부재 키, member key </param>
        /// <returns>존재한다 true, 존재하지 않는다 false; exists: true, otherwise: false</returns>
        private bool ExistsInDrawingObjectTable(int elemKey)
        {
            bool bExist = false;

            if (ExistsInHorzDrawingObjectTable(elemKey)) //수평 그림객체
                bExist = true;
            else if (ExistsInVertDrawingObjectTable(elemKey)) //수직 그림객체
                bExist = true;

            return bExist;
        }

        /// <summary>
        /// 부재 키로서 수평 부재정보 맵에 그리기 객체가 존재하는지 여부를 확인한다.
        /// Checks if a drawing object exists in horizontal drawing object table using member key as search key.
        /// </summary>
        /// <param name="elemKey">부재 키, member key </param>
        /// <returns>존재한다 true, 존재하지 않는다 false; exists: true, otherwise: false</returns>
        private bool ExistsInHorzDrawingObjectTable(int elemKey)
        {
            bool bExist = false;

            if (_drColumnTable.ContainsKey(elemKey))
                bExist = true;
            else if (_drConnectedGirderTable.ContainsKey(elemKey))
                bExist = true;
            else if (_drConnectedBraceTable.ContainsKey(elemKey))
                bExist = true;

            return bExist;
        }

        /// <summary>
        /// 부재 키로서 수직 부재정보 맵에 그리기 객체가 존재하는지 여부를 확인한다.
        /// Checks if a drawing object exists in vertical drawing object table using member key as search key.
        /// </summary>
        /// <param name="elemKey">부재 키, member key </param>
        /// <returns>존재한다 true, 존재하지 않는다 false; exists: true, otherwise: false</returns>
        private bool ExistsInVertDrawingObjectTable(int elemKey)
        {
            bool bExist = false;

            if (_drCrossGirderBackTable.ContainsKey(elemKey))
                bExist = true;
            else if (_drCrossGirderFrontTable.ContainsKey(elemKey))
                bExist = true;
            return bExist;
        }

        /// <summary>
        /// 부재 키를 사용하여 수평 부재 화면 객체 테이블에서 화면객체를 검색하여 참조를 리턴한다. 검색 실패시 null을 리턴한다.
        /// Get a drawing object in drawing object tables using member key as the search key and return the reference if returned, otherwise null is returned.
        /// </summary>
        /// <param name="elemKey">부재 키 , member key </param>
        /// <param name="drawObject">그림 객체 , drawing object </param>
        /// <returns>존재한다 true, 존재하지 않는다 false; exits: true, otherwise: false</returns>
        private bool GetHorzDrawObjectFromDrawingObjectTable(int elemKey, out AbsDrawSectHorizontalMember drawObject)
        {
            drawObject = null;
            if (_drColumnTable.ContainsKey(elemKey))
                drawObject = _drColumnTable[elemKey];
            else if (_drConnectedGirderTable.ContainsKey(elemKey))
                drawObject = _drConnectedGirderTable[elemKey];
            else if (_drConnectedBraceTable.ContainsKey(elemKey))
                drawObject = _drConnectedBraceTable[elemKey];

            return drawObject != null;
        }

        /// <summary>
        /// 부재 키를 사용하여 수평 부재 화면 객체 테이블에서 화면객체를 검색하여 참조를 리턴한다. 검색 실패시 null을 리턴한다.
        /// Get a drawing object in drawing object tables using member key as the search key and return the reference if returned, otherwise null is returned.
        /// </summary>
        /// <param name="elemKey">부재 키 , member key </param>
        /// <param name="drawObject">그림 객체 , drawing object </param>
        /// <returns>존재한다 true, 존재하지 않는다 false; exits: true, otherwise: false</returns>
        private bool GetVertDrawObjectFromDrawingObjectTable(int elemKey, out AbsDrawSectVerticalMember drawObject)
        {
            drawObject = null;
            if (_drCrossGirderBackTable.ContainsKey(elemKey))
                drawObject = _drCrossGirderBackTable[elemKey];

            return drawObject != null;
        }

        /// <summary>
        /// 부재 키에 해당하는 요소가 횡방향 거더인지 확인한다.
        /// Checks if an element which member key indicates is a cross girder.
        /// </summary>
        /// <param name="elemKey">부재 키, member key </param>
        /// <returns>횡방향 거더; a cross girder, 횡방향 거더 아님; not a cross girder </returns>
        private bool IsFrontCrossGirder(int elemKey)
        {
            return _listCrossGirderFrontKeys.Contains(elemKey);
        }

        /// <summary>
        /// 부재 키에 해당하는 요소가 횡방향 브레이스인지 확인한다.
        /// Checks if an element which member key indicates is a cross brace.
        /// </summary>
        /// <param name="elemKey">부재 키, member key </param>
        /// <returns>횡방향 브레이스; a cross brace, 횡방향 브레이스 아님; not a cross brace </returns>
        private bool IsFrontCrossBrace(int elemKey)
        {
            return _listCrossBraceFrontKeys.Contains(elemKey);
        }
        #endregion

        #region 철근 객체 생성

        /// <summary>
        /// 철근 객체 묘화 리스트 생성
        /// </summary>
        private void CreateRebarDrawingUnits()
        {
            ColLongSectionRebarOutlineGenerator_Ex outlineGenerator = new ColLongSectionRebarOutlineGenerator_Ex(ref _axisSectDB,
                        ref _drColumnTable, ref _drConnectedGirderTable, ref _drConnectedBraceTable, ref _drCrossGirderBackTable, ref _drCrossGirderFrontTable, 
                ref  _listColLineColKeys, ref _listTrimColKeys);

            MainRebarDrawUnit mainRebarDrawInfo;
            ShearRebarDrawUnit shearRebarDrawUnit;
            foreach (int iElemKey in _listColLineColKeys)
            {


                // Rebar outlines are requested only for the keys in the column-line list. Members
                // that are not in that list get no rebar units.
                bool bSuccess = outlineGenerator.GetLongSectionRebarOutline(iElemKey,
                                                                            out mainRebarDrawInfo,
                                                                            out shearRebarDrawUnit);
                // Both maps receive the same key only on success. A column whose outline could not
                // be built has neither a main nor a shear unit. A key repeated in the list would
                // make Add throw.
                if (bSuccess)
                {
                    _mapMainRebarDrawUnit.Add(iElemKey, mainRebarDrawInfo);
                    _mapShearRebarDrawUnit.Add(iElemKey, shearRebarDrawUnit);
                }
            }
        }
        #endregion

        #region Utility Functions
        /// <summary>
        /// 사각형 면선객체들로 둘러싸인 사각형 영역에서 x 그리기 공간의 최대, 최소값을 구한다
        /// Finds the minimum and maximum of x drawing space of rectangular section area enclosed by rectangular section objects.
        /// </summary>
        /// <param name="drHorzMembTable">사각형 면선객체들이 저장되어 있는 테이블, container for rectangular section objects</param>
        /// <param name="surfaceXmax">x 방향 최대값; maximum value for x coordinate </param>
        /// <param name="surfaceXmin">x 방향 최소값; minimum value for x coordinate </param>
        protected void GetMembMaxMin_X(AbsDrawSectHorizontalMemberMap drHorzMembTable, ref double surfaceXmax, ref double surfaceXmin)
        {
            foreach (var keyValue in drHorzMembTable)
            {
                // The incoming values act as running extremes, so callers must seed the max with a
                // very small number and the min with a very large one. For example, with seeds
                // -1000000 and 1000000 and corners at x 1000 and 1600, the result is max 1600 and
                // min 1000.
                surfaceXmax = Utils.Max(surfaceXmax, keyValue.Value.LU.x, keyValue.Value.LD.x, keyValue.Value.RU.x, keyValue.Value.RD.x);
                surfaceXmin = Utils.Min(surfaceXmin, keyValue.Value.LU.x, keyValue.Value.LD.x, keyValue.Value.RU.x, keyValue.Value.RD.x);
            }
        }

        /// <summary>
        /// 각 부재의 포인트리스트의 최대 최소를 조합하여 영역에서 x 그리기 공간의 최대, 최소값을 구한다
        /// </summary>
        protected void GetMembMaxMin_X(AbsDrawSectVerticalMemberMap drVertMembTable, ref double surfaceXmax, ref double surfaceXmin)
        {
            foreach (var keyValue in drVertMembTable)
            {
                // Vertical members contribute the extremes of their point lists rather than four
                // corner points.
                if (keyValue.Value.PointList.Xmax.x > surfaceXmax)
                {
                    surfaceXmax = drVertMembTable[keyValue.Key].PointList.Xmax.x;
                }

                {
                    if (keyValue.Value.PointList.Xmin.x < surfaceXmin)
                    {
                        surfaceXmin = drVertMembTable[keyValue.Key].PointList.Xmin.x;
                    }
                }
            }
        }

        /// <summary>
        /// 사각형 면선객체들로 둘러싸인 사각형 영역에서 y 그리기 공간의 최대, 최소값을 구한다
        /// Finds the minimum and maximum of y drawing space of rectangular section area enclosed by rectangular section objects.
        /// </summary>
        /// <param name="drHorzMembTable">사각형 면선객체들이 저장되어 있는 테이블, container for rectangular section objects</param>
        /// <param name="surfaceYmax"> Y 방향 최대값; maximum value for y coordinate</param>
        /// <param name="surfaceYmin"> Y 방향 최소값; minimum value for y coordinate</param>
        protected void GetMembMaxMin_Y(AbsDrawSectHorizontalMemberMap drHorzMembTable, ref double surfaceYmax, ref double surfaceYmin)
        {
            T_Key_List pListExclude = new T_Key_List();
            GetMembMaxMin_Y(drHorzMembTable, ref surfaceYmax, ref surfaceYmin, pListExclude);
        }

        /// <summary>
        /// 각 부재의 포인트리스트의 최대 최소를 조합하여 영역에서 y 그리기 공간의 최대, 최소값을 구한다
        /// </summary>
        protected void GetMembMaxMin_Y(AbsDrawSectVerticalMemberMap drVertMembTable, ref double surfaceYmax, ref double surfaceYmin)
        {
            T_Key_List pListExclude = new T_Key_List();
            GetMembMaxMin_Y(drVertMembTable, ref surfaceYmax, ref surfaceYmin, pListExclude);
        }

        /// <summary>
        /// 지정한 리스트에 포함되지 않는 기둥 묘화객체들로 둘러싸인 사각형 영역에서 y 그리기 공간의 최대, 최소값을 구한다
        /// </summary>
        protected void GetMembMaxMin_Y(AbsDrawSectHorizontalMemberMap drHorzMembTable, ref double surfaceYmax, ref double surfaceYmin, T_Key_List listExcludeMemberKeys)
        {

            foreach (var keyValue in drHorzMembTable)
            {
                
                
                    // Members whose keys are in the exclude list add nothing to the extremes. The
                    // wrappers without a list pass an empty list, which excludes nothing.
                    if (!listExcludeMemberKeys.Contains(keyValue.Value.MemberKey))
                    {
                        surfaceYmax = Utils.Max(surfaceYmax, keyValue.Value.LU.y, keyValue.Value.LD.y, keyValue.Value.RU.y, keyValue.Value.RD.y);
                        surfaceYmin = Utils.Min(surfaceYmin, keyValue.Value.LU.y, keyValue.Value.LD.y, keyValue.Value.RU.y, keyValue.Value.RD.y);
                    }
            }
        }

        /// <summary>
        /// 지정한 리스트에 포함되지 않는 기둥 묘화객체들로 둘러싸인 사각형 영역에서 y 그리기 공간의 최대, 최소값을 구한다
        /// </summary>
        /// <param name="surfaceYmax"> Y 방향 최대값</param>
        /// <param name="surfaceYmin"> Y 방향 최소값</param>
        protected void GetMembMaxMin_Y(AbsDrawSectVerticalMemberMap drVertMembTable, ref double surfaceYmax, ref double surfaceYmin, T_Key_List listExcludeMemberKeys)
        {
            foreach (var keyValue in drVertMembTable)
            {
                if (!listExcludeMemberKeys.Contains(keyValue.Value.MemberKey))
                {
                    if (keyValue.Value.PointList.Ymax.y > surfaceYmax)
                    {
                        surfaceYmax = drVertMembTable[keyValue.Key].PointList.Ymax.y;
                    }

                    {
                        if (keyValue.Value.PointList.Ymin.y < surfaceYmin)
                        {
                            surfaceYmin = drVertMembTable[keyValue.Key].PointList.Ymin.y;
                        }
                    }
                }
            }
        }
        #endregion

        #region 객체들 파단 및 생략

        /// <summary>
        /// 도면에 표시할 종방향 거더들을 생략한다. 거더가 기둥을 만나면 생략선을 그린 후 겹치는 부분을 없앤다.
        /// </summary>
        protected void BreakAndOmitGirderEndsInDrawing()
        {
            //도면 시작인 경우를 대비 종방향 거더가 하나도 없으면 처리할 필요가 없다
            if (_drConnectedGirderTable.Count == 0)
                return;

            //기둥의 양 끝에서 생략이 시작되도록 자르는 선을 그린다.
            double dCutLength = 250.0;
            // The break symbol is the zig-zag length, and the extension is how far the break line
            // runs past each face of the member. See GenerateBreakLine.
            double dOmitSymbolLength = 100;
            double dOmitExLength = 40;

            // Although named y, these hold the x extremes of the columns, because GetMembMaxMin_X
            // fills them. The start values are sentinels. If the column table is empty they stay
            // at -1000000 and 1000000, and the cut lines end up far outside the drawing.
            double ymax = -1000000;
            double ymin = 1000000;
            // The girders are cut at a vertical line 250 beyond the outermost column face on each
            // side. For example, columns spanning x 1000 to 1600 give cuts at x 750 and x 1850.
            // The two points at y 0 and y 100 only fix the line's direction, because the
            // intersection extends this first line.
            double dMargin = dCutLength;

            //기둥 중 최대 최소값 구하기
            GetMembMaxMin_X(_drColumnTable, ref ymax, ref ymin);

            //절단선 계산
            Point2D ptCutLeft1 = new Point2D(ymin - dMargin, 0.0);
            Point2D ptCutLeft2 = new Point2D(ymin - dMargin, 100.0);

            Point2D ptCutRight1 = new Point2D(ymax + dMargin, 0.0);
            Point2D ptCutRight2 = new Point2D(ymax + dMargin, 100.0);

            //각 부재별 N-G-N 파단 수행
            System.Collections.IDictionaryEnumerator iter = (_drConnectedGirderTable as Dictionary<int, AbsDrawSectHorizontalMember>).GetEnumerator();
            // Each connected girder is cut at both the left and the right line. A girder that does
            // not cross a line is left unchanged on that side.
            while (iter.MoveNext())
            {
                AbsDrawSectHorizontalMember drGirder = (AbsDrawSectHorizontalMember)iter.Value;
                BreakAndOmitGirderLeftInDrawing(ref drGirder, ptCutLeft1, ptCutLeft2, dOmitSymbolLength, dOmitExLength);
                BreakAndOmitGirderRightInDrawing(ref drGirder, ptCutRight1, ptCutRight2, dOmitSymbolLength, dOmitExLength);

            }
        }

        /// <summary>
        /// 종단면도 출력시 기둥을 생략교차하게 만든다
        /// </summary>
        protected void BreakAndOmitColumnEndsInDrawing()
        {
            //종단면도 시작인 경우를 대비 기둥이 하나도 없으면 처리할 필요가 없다
            if (_drColumnTable.Count == 0)
                return;

            //기둥의 양 끝에서 생략이 시작되도록 자르는 선을 그린다.
            double dCutLength = 250.0;
            double dOmitSymbolLength = 100;
            double dOmitExLength = 40;

            double xmax = -1000000;
            double xmin = 1000000;
            // Here the names x hold y extremes, because GetMembMaxMin_Y fills them. The columns at
            // the support, which are in the trim list, are left out of the extremes so that the
            // irregular geometry where they meet does not widen the cut range. Columns, connected
            // girders and back cross girders all extend the range. Horizontal cut lines are then
            // placed 250 below the minimum and 250 above the maximum. For example, y 2000 to 5000
            // gives cuts at y 1750 and y 5250.
            double dMargin = dCutLength;

            //기둥 중 최대 최소값 구하기
            GetMembMaxMin_Y(_drColumnTable, ref xmax, ref xmin, _listTrimColKeys); //단면상세도시 지점부 기둥의 최대, 최소값을 구하는 경우 실제 지점에서 기둥이 모이는 지점이 부자연스러운 경우가 생기므로 실제 지점에 연결 된 기둥을 제외한 최대 최소값으로 보정을 수행후 실제 지점부의 기둥값으로 계산 한다.
            GetMembMaxMin_Y(_drConnectedGirderTable, ref xmax, ref xmin, _listTrimColKeys); //단면상세도시 지점부 기둥의 최대, 최소값을 구하는 경우 실제 지점에서 기둥이 모이는 지점이 부자연스러운 경우가 생기므로 실제 지점에 연결 된 거더를 제외한 최대 최소값으로 보정을 수행후 실제 지점부의 기둥값으로 계산 한다.
            GetMembMaxMin_Y(_drCrossGirderBackTable, ref xmax, ref xmin, _listTrimColKeys);//단면상세도시 지점부 기둥의 최대, 최소값을 구하는 경우 실제 지점에서 기둥이 모이는 지점이 부자연스러운 경우가 생기므로 실제 지점에 연결 된 가로보를 제외한 최대 최소값으로 보정을 수행후 실제 지점부의 기둥값으로 계산 한다.

            //절단선 계산
            Point2D ptCutLeft1 = new Point2D(0.0, xmin - dMargin);
            Point2D ptCutLeft2 = new Point2D(100.0, xmin - dMargin);


            // At the top, the two points are named in the reverse order of the bottom pair. They
            // are passed to the top cut and to the rebar cut in this order.
            Point2D ptCutRight2 = new Point2D(0.0, xmax + dMargin);
            Point2D ptCutRight1 = new Point2D(100.0, xmax + dMargin);


            System.Collections.IDictionaryEnumerator iter = (_drColumnTable as Dictionary<int, AbsDrawSectHorizontalMember>).GetEnumerator();
            while (iter.MoveNext())
            {
                AbsDrawSectHorizontalMember drColumn = (AbsDrawSectHorizontalMember)iter.Value;
                // Only the support columns in the trim list are cut short with break lines. Their
                // shear rebar is dropped entirely so that stirrups are not drawn past the cut.
                if (_listTrimColKeys.Contains(drColumn.MemberKey))
                {
                    BreakAndOmitColumnBotInDrawing(ref drColumn, ptCutLeft1, ptCutLeft2, dOmitSymbolLength, dOmitExLength);
                    BreakAndOmitColumnTopInDrawing(ref drColumn, ptCutRight2, ptCutRight1, dOmitSymbolLength, dOmitExLength);
                    //전단철근은 안그리기로 한다
                    if (_mapShearRebarDrawUnit.ContainsKey(drColumn.MemberKey))
                        _mapShearRebarDrawUnit.Remove(drColumn.MemberKey);
                }

                // Main rebar outlines are cut at both levels for every column that has a unit. The
                // outline itself is cut only for trimmed columns.
                if (_mapMainRebarDrawUnit.ContainsKey(drColumn.MemberKey))
                {
                    MainRebarDrawUnit tmpMainRebarDrawObj = _mapMainRebarDrawUnit[drColumn.MemberKey];
                    bool bCutOutline = _listTrimColKeys.Contains(drColumn.MemberKey);
                    tmpMainRebarDrawObj.BreakAndOmitOutlinesAboveAndBelowLevel(ptCutRight2, ptCutRight1, ptCutLeft1, ptCutLeft2, bCutOutline); //상하부철근 생략
                    // For trimmed columns, the outline marks are cleared after cutting. This stops
                    // the split outline from being drawn as the first row at the support.
                    if (_listTrimColKeys.Contains(drColumn.MemberKey))
                        tmpMainRebarDrawObj.ClearOutlineMarkInfo(); //갈림아웃라인이 지점첫째열로 그려지는 문제 해결
                }
            }
        }

        /// <summary>
        /// N-G-N 상황에서 왼쪽 절단선 뒤에 있는 내용을 지워 주고 겹치는 면선은 선분으로 대체한다
        /// </summary>
        protected bool BreakAndOmitGirderLeftInDrawing(ref AbsDrawSectHorizontalMember drawHorzMemb, Point2D ptCut1, Point2D ptCut2, double omitSymbolLen, double omitExtendLen)
        {
            //절단선과 묘화객체가 만나는 점을 구한 후 묘화객체를 새롭게 한다
            Point2D ptIntersectTop = new Point2D();
            // The cut line is intersected with the top face (LU to RU) and the bottom face (LD to
            // RD). The two points become the new end corners and the ends of the break line.
            Point2D ptIntersectBot = new Point2D();
            bool bSuccessCut = true;
            // The &= operator does not short-circuit, so both intersections are always computed.
            // If either one fails, the member is left untouched and no break line is added.
            bSuccessCut &= Geo2D.GetIntersectPointByExtendedFirstLine(ptCut1, ptCut2, drawHorzMemb.LU, drawHorzMemb.RU, ref ptIntersectTop);
            bSuccessCut &= Geo2D.GetIntersectPointByExtendedFirstLine(ptCut1, ptCut2, drawHorzMemb.LD, drawHorzMemb.RD, ref ptIntersectBot);

            if (!bSuccessCut)
                return false;

            //콘크리트 면선적용
            if (drawHorzMemb.MaterialType.Equals("C") || drawHorzMemb.MaterialType.Equals("SRC"))
            {
                // Which end gets replaced depends on the direction of the outline. If LU lies left
                // of RU the left corners move; otherwise the right corners move. The middle-point
                // flag is set on the side that was replaced.
                DrawSectRCHorizontalMemb drawRcMemb = drawHorzMemb.CastRC(drawHorzMemb.AbstractEntity.NodeIDR, -1.0 * drawHorzMemb.GetVector2D(drawHorzMemb.AbstractEntity.NodeIDR));
                if (drawRcMemb.LU.x < drawRcMemb.RU.x)
                {
                    drawRcMemb.LU = ptIntersectTop;
                    drawRcMemb.LD = ptIntersectBot;
                    drawRcMemb.SetMiddlePointAsNullPoint(true, false);
                }
                else
                {
                    drawRcMemb.RU = ptIntersectTop;
                    drawRcMemb.RD = ptIntersectBot;
                    drawRcMemb.SetMiddlePointAsNullPoint(false, true);
                }
            }

            //파단선 생성
            Point2DList listGirderBreakLine = GenerateBreakLine(ptIntersectTop, ptIntersectBot, omitSymbolLen, omitExtendLen);
            // The break line is built from the concrete or outer outline intersections. The steel
            // step below overwrites ptIntersectTop and ptIntersectBot only after this point.
            // AddToBreakLineTable keeps only the first line for each key, so a second cut on the
            // same member does not replace it.
            AddToBreakLineTable(drawHorzMemb.MemberKey, listGirderBreakLine);

            //SRC 강재면선 적용
            if (drawHorzMemb.MaterialType.Equals("SRC") || drawHorzMemb.MaterialType.Equals("S"))
            {
                //철골의 끝점을 업데이트 한다
                Geo2D.GetIntersectPointByExtendedFirstLine(ptCut1, ptCut2, drawHorzMemb.CastSteel().LU, drawHorzMemb.CastSteel().RU, ref ptIntersectTop);
                Geo2D.GetIntersectPointByExtendedFirstLine(ptCut1, ptCut2, drawHorzMemb.CastSteel().LD, drawHorzMemb.CastSteel().RD, ref ptIntersectBot);
                
                // The steel outline is trimmed on the same side-selection rule as the concrete
                // one, but with its own intersections.
                if (drawHorzMemb.CastSteel().LU.x < drawHorzMemb.CastSteel().RU.x)
                {
                    drawHorzMemb.CastSteel().LU = ptIntersectTop;
                    drawHorzMemb.CastSteel().LD = ptIntersectBot;
                    drawHorzMemb.CastSteel().SetMiddlePointAsNullPoint(true, false);
                }
                else
                {
                    drawHorzMemb.CastSteel().RU = ptIntersectTop;
                    drawHorzMemb.CastSteel().RD = ptIntersectBot;
                    drawHorzMemb.CastSteel().SetMiddlePointAsNullPoint(false, true);
                }
                drawHorzMemb.CastSteel().SetCutMember(true, false, false);
            }

            //전체 SRC인 경우 콘크리트 면선 생략
            if (drawHorzMemb.MaterialType.Equals("SRC"))
            {
                // For SRC members, the concrete surface drawing is removed after the steel has
                // been cut.
                DrawSectSRCBeam drawSRCMemb = drawHorzMemb as DrawSectSRCBeam;
                drawSRCMemb.RemoveConcDraw(0);
            }
            return true;
        }

        /// <summary>
        /// N-G-N 상황에서 오른쪽 절단선 뒤에 있는 내용을 지워 주고 겹치는 면선은 선분으로 대체한다
        /// </summary>
        protected bool BreakAndOmitGirderRightInDrawing(ref AbsDrawSectHorizontalMember drawHorzMemb, Point2D ptCut1, Point2D ptCut2, double omitSymbolLen, double omitExtendLen)
        {
            //절단선과 묘화객체가 만나는 점을 구한 후 묘화객체를 새롭게 한다
            Point2D ptIntersectTop = new Point2D();
            Point2D ptIntersectBot = new Point2D();

            bool bSuccessCut = true;
            // This mirrors the left cut, but the opposite corner pair is replaced: the right
            // corners when LU is left of RU.
            bSuccessCut &= Geo2D.GetIntersectPointByExtendedFirstLine(ptCut1, ptCut2, drawHorzMemb.LU, drawHorzMemb.RU, ref ptIntersectTop);
            bSuccessCut &= Geo2D.GetIntersectPointByExtendedFirstLine(ptCut1, ptCut2, drawHorzMemb.LD, drawHorzMemb.RD, ref ptIntersectBot);

            if (!bSuccessCut)
                return false;

            //콘크리트 면선적용
            if (drawHorzMemb.MaterialType.Equals("C") || drawHorzMemb.MaterialType.Equals("SRC"))
            {
                // The RC view is taken at the left node here, with the vector unnegated. The left
                // cut used the right node with a negated vector.
                DrawSectRCHorizontalMemb drawRcMemb = drawHorzMemb.CastRC(drawHorzMemb.AbstractEntity.NodeIDL, drawHorzMemb.GetVector2D(drawHorzMemb.AbstractEntity.NodeIDL));
                if (drawRcMemb.LU.x < drawRcMemb.RU.x)
                {
                    drawRcMemb.RU = ptIntersectTop;
                    drawRcMemb.RD = ptIntersectBot;
                    drawRcMemb.SetMiddlePointAsNullPoint(false, true);

                }
                else
                {
                    drawRcMemb.LU = ptIntersectTop;
                    drawRcMemb.LD = ptIntersectBot;
                    drawRcMemb.SetMiddlePointAsNullPoint(true, false);
                }
            }

            //파단선 생성
            Point2DList listGirderBreakLine = GenerateBreakLine(ptIntersectTop, ptIntersectBot, omitSymbolLen, omitExtendLen);
            AddToBreakLineTable(drawHorzMemb.MemberKey, listGirderBreakLine);

            //SRC 강재면선 적용
            if (drawHorzMemb.MaterialType.Equals("SRC") || drawHorzMemb.MaterialType.Equals("S"))
            {
                Geo2D.GetIntersectPointByExtendedBothLine(ptCut1, ptCut2, drawHorzMemb.CastSteel().LU, drawHorzMemb.CastSteel().RU, ref ptIntersectTop);
                Geo2D.GetIntersectPointByExtendedBothLine(ptCut1, ptCut2, drawHorzMemb.CastSteel().LD, drawHorzMemb.CastSteel().RD, ref ptIntersectBot);

                if (drawHorzMemb.CastSteel().LU.x < drawHorzMemb.CastSteel().RU.x)
                {
                    drawHorzMemb.CastSteel().RU = ptIntersectTop;
                    drawHorzMemb.CastSteel().RD = ptIntersectBot;
                    drawHorzMemb.CastSteel().SetMiddlePointAsNullPoint(false, true);
                }
                else
                {
                    drawHorzMemb.CastSteel().LU = ptIntersectTop;
                    drawHorzMemb.CastSteel().LD = ptIntersectBot;
                    drawHorzMemb.CastSteel().SetMiddlePointAsNullPoint(true, false);
                }
                drawHorzMemb.CastSteel().SetCutMember(true, false, false);
            }

            //전체 SRC인 경우 콘크리트 면선 생략
            if (drawHorzMemb.MaterialType.Equals("SRC"))
            {
                DrawSectSRCBeam drawSRCMemb = drawHorzMemb as DrawSectSRCBeam;
                drawSRCMemb.RemoveConcDraw(0);
            }
            return true;
        }

        /// <summary>
        /// N-G-N 상황에서 절단된 윗쪽 부분을 지워 주고 겹치는 면선은 선분으로 대체한다
        /// </summary>
        protected bool BreakAndOmitColumnTopInDrawing(ref AbsDrawSectHorizontalMember drawColumn, Point2D ptCut1, Point2D ptCut2, double omitSymbolLen, double omitExtendLen)
        {
            //절단선과 묘화객체가 만나는 점을 구한 후 묘화객체를 새롭게 한다
            Point2D ptIntersectLeft = new Point2D();
            Point2D ptIntersectRight = new Point2D();

            bool bSuccessCut = true;
            // For columns the outline runs vertically. The intersections with the LU–RU and LD–RD
            // faces become the new corners at the top cut.
            bSuccessCut &= Geo2D.GetIntersectPointByExtendedFirstLine(ptCut1, ptCut2, drawColumn.LU, drawColumn.RU, ref ptIntersectLeft);
            bSuccessCut &= Geo2D.GetIntersectPointByExtendedFirstLine(ptCut1, ptCut2, drawColumn.LD, drawColumn.RD, ref ptIntersectRight);

            if (!bSuccessCut)
                return false;

            // The top end is the corner pair with the larger y. R is replaced when RU is at or
            // above LU, and L is replaced otherwise.
            if (drawColumn.LU.y <= drawColumn.RU.y)
            {
                drawColumn.RU = ptIntersectLeft;
                drawColumn.RD = ptIntersectRight;
                drawColumn.SetMiddlePointAsNullPoint(false, true);
            }
            else
            {
                drawColumn.LU = ptIntersectLeft;
                drawColumn.LD = ptIntersectRight;
                drawColumn.SetMiddlePointAsNullPoint(true, false);
            }

            //파단선 생성
            Point2DList listColumnBreakLine = GenerateBreakLine(ptIntersectLeft, ptIntersectRight, omitSymbolLen, omitExtendLen);
            AddToBreakLineTable(drawColumn.MemberKey, listColumnBreakLine);

            //SRC 강재면선 적용
            if (drawColumn.MaterialType.Equals("SRC") || drawColumn.MaterialType.Equals("S"))
            {
                Geo2D.GetIntersectPointByExtendedFirstLine(ptCut1, ptCut2, drawColumn.CastSteel().LU, drawColumn.CastSteel().RU, ref ptIntersectLeft);
                Geo2D.GetIntersectPointByExtendedFirstLine(ptCut1, ptCut2, drawColumn.CastSteel().LD, drawColumn.CastSteel().RD, ref ptIntersectRight);

                if (drawColumn.CastSteel().LU.y <= drawColumn.CastSteel().RU.y)
                {
                    drawColumn.CastSteel().RU = ptIntersectLeft;
                    drawColumn.CastSteel().RD = ptIntersectRight;
                    drawColumn.CastSteel().SetMiddlePointAsNullPoint(false, true);
                }
                else
                {
                    drawColumn.CastSteel().LU = ptIntersectLeft;
                    drawColumn.CastSteel().LD = ptIntersectRight;
                    drawColumn.CastSteel().SetMiddlePointAsNullPoint(true, false);
                }

                // The cut-member flags follow the orientation of the concrete outline, so the
                // steel marks the same end as cut.
                if (drawColumn.LU.y < drawColumn.RU.y)
                {
                    drawColumn.CastSteel().SetCutMember(true, false, true);
                }
                else
                {
                    drawColumn.CastSteel().SetCutMember(true, true, false);
                }
            }
            return true;
        }

        /// <summary>
        /// N-G-N 상황에서 절단된 아래쪽 부분을 지워 주고 겹치는 면선은 선분으로 대체한다
        /// </summary>
        protected bool BreakAndOmitColumnBotInDrawing(ref AbsDrawSectHorizontalMember drawColumn, Point2D ptCut1, Point2D ptCut2, double omitSymbolLen, double omitExtendLen)
        {
            //절단선과 묘화객체가 만나는 점을 구한 후 묘화객체를 새롭게 한다
            Point2D ptIntersectLeft = new Point2D();
            Point2D ptIntersectRight = new Point2D();

            bool bSuccessCut = true;
            bSuccessCut &= Geo2D.GetIntersectPointByExtendedFirstLine(ptCut1, ptCut2, drawColumn.LU, drawColumn.RU, ref ptIntersectLeft);
            bSuccessCut &= Geo2D.GetIntersectPointByExtendedFirstLine(ptCut1, ptCut2, drawColumn.LD, drawColumn.RD, ref ptIntersectRight);

            if (!bSuccessCut)
                return false;

            // The bottom end is the corner pair with the smaller y, which is the mirror of the top
            // cut.
            if (drawColumn.LU.y < drawColumn.RU.y)
            {
                drawColumn.LU = ptIntersectLeft;
                drawColumn.LD = ptIntersectRight;
                drawColumn.SetMiddlePointAsNullPoint(true, false);
            }
            else
            {
                drawColumn.RU = ptIntersectLeft;
                drawColumn.RD = ptIntersectRight;
                drawColumn.SetMiddlePointAsNullPoint(false, true);
            }

            //파단선 생성
            Point2DList listColumnBreakLine = GenerateBreakLine(ptIntersectLeft, ptIntersectRight, omitSymbolLen, omitExtendLen);
            AddToBreakLineTable(drawColumn.MemberKey, listColumnBreakLine);

            //SRC 강재면선 적용
            if (drawColumn.MaterialType.Equals("SRC") || drawColumn.MaterialType.Equals("S"))
            {
                Geo2D.GetIntersectPointByExtendedFirstLine(ptCut1, ptCut2, drawColumn.CastSteel().LU, drawColumn.CastSteel().RU, ref ptIntersectLeft);
                Geo2D.GetIntersectPointByExtendedFirstLine(ptCut1, ptCut2, drawColumn.CastSteel().LD, drawColumn.CastSteel().RD, ref ptIntersectRight);

                if (drawColumn.CastSteel().LU.y < drawColumn.CastSteel().RU.y)
                {
                    drawColumn.CastSteel().LU = ptIntersectLeft;
                    drawColumn.CastSteel().LD = ptIntersectRight;
                    drawColumn.CastSteel().SetMiddlePointAsNullPoint(true, false);
                }
                else
                {
                    drawColumn.CastSteel().RU = ptIntersectLeft;
                    drawColumn.CastSteel().RD = ptIntersectRight;
                    drawColumn.CastSteel().SetMiddlePointAsNullPoint(false, true);
                }

                // The flag pattern is the reverse of the top cut for the same orientation.
                if (drawColumn.LU.y < drawColumn.RU.y)
                {
                    drawColumn.CastSteel().SetCutMember(true, true, false);
                }
                else
                {
                    drawColumn.CastSteel().SetCutMember(true, false, true);
                }
            }
            return true;
        }
        /// <summary>
        /// 2분점씩 오프셋된 파단선 (지그재그) 생성하여 반환
        /// </summary>
        /// <returns>생성된 파단선</returns>
        protected Point2DList GenerateBreakLine(Point2D ptStart, Point2D ptEnd, double symbolLength, double extendLength)
        {
            // The result is a polyline with six points, or two points when symbolLength is
            // negative.
            Point2DList ptListBreakLine = new Point2DList();

            Vector2D v = new Vector2D(ptStart, ptEnd).Normalize;
            // A negative symbol length produces a straight line extended by extendLength at both
            // ends, with no zig-zag.
            if (symbolLength < 0) //오릭도우 전용 파단선 그리기
            {
                ptListBreakLine.Add(ptStart - v * extendLength);
                ptListBreakLine.Add(ptEnd + v * extendLength);

                return ptListBreakLine;
            }

            // Worked example with start (0,0), end (0,600), symbol 100 and extend 40. The middle
            // is (0,300). The left middle is (0,250) and the right middle is (0,350). The
            // left-most point is (0,200) rotated 60° clockwise about (0,250). The right-most point
            // is (0,400) rotated the same way about (0,350). The line then runs from (0,-40) to
            // (0,640).
            Point2D ptMiddle = (ptStart + ptEnd) / 2;
            Point2D ptLeftMiddle = ptMiddle - v * (symbolLength / 2);
            Point2D ptRightMiddle = ptMiddle + v * (symbolLength / 2);

            // Both outer points are rotated by the same -60°. This gives the zig-zag its two
            // slanted strokes, which are parallel to each other.
            Point2D ptLeftMost = (ptLeftMiddle - v * (symbolLength / 2)).Rotate(ptLeftMiddle, -60 * Math.PI / 180); //두분점 회전
            Point2D ptRightMost = (ptRightMiddle + v * (symbolLength / 2)).Rotate(ptRightMiddle, -60 * Math.PI / 180); //두분점 회전

            //모아서 파단선 구성
            ptListBreakLine.Add(ptStart - v * extendLength);
            // The point order forms the symbol: extended start, the zig-zag, then extended end.
            ptListBreakLine.Add(ptLeftMiddle);
            ptListBreakLine.Add(ptLeftMost);
            ptListBreakLine.Add(ptRightMost);
            ptListBreakLine.Add(ptRightMiddle);
            ptListBreakLine.Add(ptEnd + v * extendLength);

            return ptListBreakLine;
        }

        /// <summary>
        /// 키와 파단선을 파단선 테이블에 추가한다
        /// </summary>
        protected bool AddToBreakLineTable(int key, Point2DList ptList)
        {
            bool bOk = false;
            // When a key already has a break line, the existing line is kept and false is
            // returned.
            if (!_drBreakLineTable.ContainsKey(key))
            {
                _drBreakLineTable.Add(key, ptList);
                bOk = true;
            }

            return bOk;
        }
        #endregion

        #region 접합처리
        /// <summary>
        /// 지정한 조건에 맞는 부재들끼리 접합처리를 수행한다
        /// </summary>
        protected void TrimJoints()
        {
            // With the clockwise flag false, OrderElementsByAngle returns members in ascending
            // angle.
            bool bClockwise = false; //반시계방향

            ////모든 절점에 대해서
            System.Collections.IDictionaryEnumerator iter = (_axisSectDB.NodeHorzMemb as Dictionary<int, T_Key_List>).GetEnumerator();
            while (iter.MoveNext())
            {
                int nodeKey = (int)iter.Key;
                // Only members that have a horizontal drawing object are kept. This guarantees
                // that the lookups in the ordering and trimming steps find an object. It also
                // returns a new list, so the ordering step, which empties its input, does not
                // empty NodeHorzMemb itself.
                T_Key_List elemKeyListPerNode = RemoveNonHorzDrawMembers(iter.Value as T_Key_List);
                T_Key_List elemKeys = OrderElementsByAngle(elemKeyListPerNode, nodeKey, bClockwise);

                // All girder and brace joints are trimmed at every node before any column–column
                // joint. Column trimming therefore works on girders whose joints are already
                // final.
                TrimJointMainMembers(nodeKey, elemKeys); //거더끼리 접합처리
            }
            // The same enumerator is reset and reused for the second pass over the nodes.
            iter.Reset();

            while (iter.MoveNext())
            {
                int nodeKey = (int)iter.Key;
                T_Key_List elemKeyListPerNode = RemoveNonHorzDrawMembers(iter.Value as T_Key_List);
                T_Key_List elemKeys = OrderElementsByAngle(elemKeyListPerNode, nodeKey, bClockwise);

                TrimJointColumnColumn(nodeKey, elemKeys); //기둥끼리 접합처리
            }

        }
        /// <summary>
        /// 바깥 뼈대 부재만을 객체 리스트에서 선별한다
        /// </summary>
        /// <param name="keyList"></param>
        private T_Key_List RemoveNonHorzDrawMembers(T_Key_List keyList)
        {
            T_Key_List refinedKeyList = new T_Key_List();
            for (int i = 0; i < keyList.Count; i++)
            {
                // This check keeps columns, connected girders and connected braces. Cross girders
                // are dropped.
                if (ExistsInHorzDrawingObjectTable(keyList[i]))
                    refinedKeyList.Add(keyList[i]);
            }
            return refinedKeyList;
        }

        /// <summary>
        /// 주부재끼리 하나의 절점에 연결된 두개의 요소가 별개임을 이용하여 접합처리를 수행한다
        /// <remarks>주부재: 거더, 브레이스</remarks>
        /// </summary>
        /// <param name="nodeKey">절점 키</param>
        /// <param name="elemKeyList">요소 키 리스트</param>
        protected void TrimJointMainMembers(int nodeKey, T_Key_List elemKeyList)
        {
            for (int iIndex = 0; iIndex < elemKeyList.Count; iIndex++)
            {
                int iElemKey = elemKeyList[iIndex];

                // Only main members start a joint here. Columns in the list can still be reached
                // as neighbours through GetNextPossibleConnectedMember.
                if (AxisSectDrawFrame.IsMainMember(iElemKey))
                {
                    //엔티티키를 가지고 부재객체 얻기
                    AbsDrawSectHorizontalMember drawLeft;
                    // A missing object means a key that passed RemoveNonHorzDrawMembers has no
                    // object, which would break the table invariant. The exception is caught and
                    // reported in GenerateDrawingObjects.
                    if (!GetHorzDrawObjectFromDrawingObjectTable(iElemKey, out drawLeft))
                        throw new Exception("Drawing object not found in drawing object table");


                    //주부재끼리 시계 방향에서 틀어지게 두번째 주부재 얻기
                    AbsDrawSectHorizontalMember drawRight;
                    // The neighbour is the next member in angle order that this member can connect
                    // to, according to its material.
                    if (GetNextPossibleConnectedMember(iIndex, elemKeyList, drawLeft, out drawRight, MemberType.MainMember))
                    {
                        //얻어진 정보를 이용하여 접합처리 수행
                        drawLeft.CalcInsideJoint(nodeKey, ref drawRight);
                    }
                    else  //고려할 부재가 없는 노드
                    {
                        // A node with no suitable partner still gets its end closed as a
                        // single-member joint.
                        drawLeft.CalcInsideJointOneMember(nodeKey);
                    }
                }
            }
        }

        /// <summary>
        /// 주부재끼리 하나의 절점에 연결된 두개의 요소가 별개임을 이용하여 접합처리를 수행한다
        /// <remarks>기둥: 기둥</remarks>
        /// </summary>
        /// <param name="nodeKey">절점 키</param>
        /// <param name="elemKeyList">요소 키 리스트</param>
        protected void TrimJointColumnColumn(int nodeKey, T_Key_List elemKeyList)
        {
            for (int iIndex = 0; iIndex < elemKeyList.Count; iIndex++)
            {
                int iElemKey = elemKeyList[iIndex];

                if (AxisSectDrawFrame.IsColumn(iElemKey))
                {
                    //엔티티키를 가지고 부재객체 얻기
                    AbsDrawSectHorizontalMember drawLeft;
                    if (!GetHorzDrawObjectFromDrawingObjectTable(iElemKey, out drawLeft))
                        throw new Exception("Drawing object not found in drawing object table");

                    //시계 방향에서 틀어지게 두번째 요소 얻기
                    AbsDrawSectHorizontalMember drawRight;
                    if (GetNextPossibleConnectedMember(iIndex, elemKeyList, drawLeft, out drawRight, MemberType.Column))
                    {
                        //얻어진 정보를 이용하여 접합처리 수행
                        drawLeft.CalcInsideJointSteelForColumnColumn(nodeKey, ref drawRight);
                        // The steel joint is computed before the SRC joint for the same pair.
                        drawLeft.CalcInsideJointForSRCForColumnColumn(nodeKey, ref drawRight);
                    }
                }
            }
        }

        /// <summary>
        /// 절점에 연결된 요소들중 elemIndex에 해당하는 요소와 연결 되어진 시계방향으로 삐져나온 요소가 어느것인지 알아낸다
        /// In the list of elements connected to a node, find the element which seems to extend in clockwise to the element which elemIndex indicates.
        /// </summary>
        /// <param name="elemIndex">기준이 되는 요소의 인덱스</param>
        /// <param name="elemKeyList">리스트</param>
        /// <param name="drawObject">절점에 연결된 요소 중 첫째 요소</param>
        /// <param name="nextDrawObject">절점에 연결된 요소 중 둘째 요소(elemIndex 요소가 둘째요소보다 시계방향으로 삐져나온 경우)</param>
        private bool GetNextPossibleConnectedMember(int elemIndex, T_Key_List elemKeyList, AbsDrawSectHorizontalMember drawObject, out AbsDrawSectHorizontalMember nextDrawObject, MemberType memberTypeOnly)
        {
            nextDrawObject = null;
            int index = elemIndex;

            // The search starts at the member after elemIndex and wraps past the end of the list.
            // For example, with 3 members and index 2, it continues at 0.
            bool bLoop = true;
            do
            {
                //리스트의 시계방향 끝까지 도달한 경우 한바퀴 회전한다
                index = index + 1 <= elemKeyList.Count - 1 ? index + 1 : 0;
                // The search ends once it has come all the way around to the starting member.
                if (index == elemIndex) //한바퀴 다 돌았지만 다음 대상을 찾지 못했으면 break
                {
                    nextDrawObject = null;
                    break;
                }

                // For main members the filter tests the starting element, elemKeyList[elemIndex],
                // so a column can be the partner; for columns it tests the candidate.
                switch (memberTypeOnly)
                {
                    case MemberType.MainMember:     //메인부재에서만 고려하는 경우 기둥 건너 뛰기
                        if (false == AxisSectDrawFrame.IsMainMember(elemKeyList[elemIndex])) //지정 부재 건너뛰기
                            continue;
                        break;
                    case MemberType.Column:         //기둥 끼리만 고려하는 경우 기둥이 아니면 건너뛰기
                        if (!AxisSectDrawFrame.IsColumn(elemKeyList[index]))
                            continue;
                        break;
                    default:                        //모든 경우 건너 뛰지 않음
                        break;
                }

                //다음 요소키로부터 도형객체 얻기
                GetHorzDrawObjectFromDrawingObjectTable(elemKeyList[index], out nextDrawObject);

                //뼈대 또는 기둥인지 확인하여 건너뛰기
                bLoop = !drawObject.isPossibleConnect(nextDrawObject.MaterialType);

            } while (bLoop);
            // The result is true only when a connectable candidate was found during the search.
            return nextDrawObject != null;
        }

        /// <summary>
        /// 주어진 노드에 연결된 요소들을 각도에 관련하여 소팅하여 리턴한다
        /// Sorts the given list elements and return it.
        /// </summary>
        /// <param name="listNodeElements">요소 키리스트; element list</param>
        /// <param name="iNodeKey">노드키; node key</param>
        /// <returns>소팅된 요소 키; sorted element keyl list</returns>
        private T_Key_List OrderElementsByAngle(T_Key_List listNodeElements, int iNodeKey, bool bClockwise)
        {
            T_Key_List pListReturn = new T_Key_List();
            // This is a selection sort. Each pass picks the smallest angle from the remaining keys
            // and removes it, so the input list is emptied.
            while (listNodeElements.Count > 0)
            {
                // The sentinel is the largest double when ascending and the smallest when
                // descending.
                double dMin = (bClockwise == true) ? double.MinValue : double.MaxValue;
                int iRet = 0;
                foreach (int iElemKey in listNodeElements)
                {
                    AbsDrawSectHorizontalMember pDrawingHorzVector;
                    bool bGetOk = GetHorzDrawObjectFromDrawingObjectTable(iElemKey, out pDrawingHorzVector);
                    if (bGetOk == false)
                        throw new Exception("Infinite loop in ordering elements by angle.") ;

                    double dAngle = GetAngle(iNodeKey, pDrawingHorzVector);
                    // With <= and >=, a later member whose angle equals the current best replaces
                    // it, so among equal angles the last one in the list wins.
                    if ((bClockwise == true && dAngle >= dMin) || (bClockwise == false && dAngle <= dMin))
                    {
                        dMin = dAngle;
                        iRet = iElemKey;
                    }
                }
                pListReturn.Add(iRet);
                // Only the first occurrence of a key is removed, so a repeated key is picked once
                // per occurrence.
                listNodeElements.Remove(iRet);
            }

            return pListReturn;
        }

        /// <summary>
        /// 시작 절점 키로 시작하는 부재의 각도를 리턴한다
        /// Returns an angle of a member which starts at a given node.
        /// </summary>
        /// <param name="startNodeID">부재 시작 절점 키; start node key of a member </param>
        /// <param name="entity">부재의 그림 객체, drawing object of a member</param>
        /// <returns>부재 각도; member angle</returns>
        private double GetAngle(int startNodeID, AbsDrawSectHorizontalMember entity)
        {
            Node n1 = null;
            Node n2 = null;
            // The vector points from the given node toward the member's other end. The same member
            // therefore has opposite angles at its two nodes.
            if (startNodeID == entity.AbstractEntity.NodeIDL)
            {
                _axisSectDB.NewNodeMap.TryGetValue(entity.AbstractEntity.NodeIDL, out n1);
                _axisSectDB.NewNodeMap.TryGetValue(entity.AbstractEntity.NodeIDR, out n2);
            }
            else
            {
                _axisSectDB.NewNodeMap.TryGetValue(entity.AbstractEntity.NodeIDR, out n1);
                _axisSectDB.NewNodeMap.TryGetValue(entity.AbstractEntity.NodeIDL, out n2);
            }
            // Both nodes must exist in NewNodeMap. TryGetValue leaves n1 or n2 null when a node is
            // missing.
            Vector2D v = new Vector2D(n2.X - n1.X, n2.Y - n1.Y);
            return v.GetAngle();
        }
        #endregion

        /// <summary>
        /// 멤버의 종류
        /// </summary>
        private enum MemberType
        {
            MainMember,     //주부재: 거더 또는 브레이스
            Column,         //기둥
            All             //기타 모든 수평 부재
        }
    }
}
