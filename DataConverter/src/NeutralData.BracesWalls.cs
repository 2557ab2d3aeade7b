/*
 * Converts brace members, wall elements, walls and thickness entries from the neutral source
 * tables into DBManager.Instance model objects, with optional design results. Each converter walks
 * a source dictionary and builds a model object. It derives a key from floor and member number,
 * appends that key to the floor's key list, registers it through CheckUniqueID, and then adds the
 * object. CheckUniqueID records keys in the shared _dbKeyList, so a key already used by an earlier
 * call makes a later conversion return false. A brace spanning several storeys is split at each
 * intermediate floor elevation; GetMadeNodesForBrace reuses or creates the nodes there, and the
 * pieces are tied together by one break-info record.
 */
using System;

namespace DataConverter
{
    /// <summary>
    ///     변환할  RcDesign데이터를 관리하는 클래스 
    /// </summary>
    public partial class NeutralData
    {
        /// <summary>
        ///     Brace로 모델링된 부재 데이터 변환
        /// </summary>
        /// <remarks>
        ///     cBraceMember , cDesignMaterial , cSection , cRcDesignBrace , cRcDesignBraceSect -> DBBrace , DBBraceAs , DBBraceRebar로 변환함
        ///     회귀하는 kind : BRACE(압축부재) , TENSION(인장부재) , TEN_ONLY(인장전용부재)
        /// </remarks>
        /// <param name="isSelectBrace">철근도 변환할 것인지 선택하는 항목</param>
        /// <param name="byMember">부재별 철근배근 설계인지 여부, 구조물 설계를 할 때는 인자를 1개만 넣을 것.</param>
        /// <returns>변환에 성공하였는지 여부</returns>
        /// <seealso cref="DataConvert_WallDB"/>
        private bool DataConvert_BraceDB(bool isSelectBrace, bool byMember, DBMS.AppDB.DataClass.Types.T_Key_List exceptSectionKeys)
        {
            #region initialize
            // k and d are reassigned from the enumerator on every pass; these initial instances
            // only give them a definite value before the loop.
            DataConverter.Struct.S_BraceMember_K k;
            k = new DataConverter.Struct.S_BraceMember_K();

            DataConverter.Struct.S_BraceMember_D d;
            d = new DataConverter.Struct.S_BraceMember_D();

            // These class and record pairs are scratch space shared by every iteration: each
            // lookup first sets the record's Key.Value and then fills its Data by ref through Get.
            DataConverter.Class.C_DesignMaterial cM = this.cDesignMaterial;
            DataConverter.Record.R_DesignMaterial rM = new DataConverter.Record.R_DesignMaterial();
            DataConverter.Class.C_Section cS = this.cSection;
            DataConverter.Record.R_Section rS = new DataConverter.Record.R_Section();

            DataConverter.Class.C_RcDesignBrace cBrace = this.cRcDesignBrace;
            DataConverter.Record.R_RcDesignBrace rBrace = new DataConverter.Record.R_RcDesignBrace();
            DataConverter.Class.C_RcDesignBraceSect cBraceSect = this.cRcDesignBraceSect;
            DataConverter.Record.R_RcDesignBraceSect rBraceSect = new DataConverter.Record.R_RcDesignBraceSect();

            #endregion

            //모든 멤버를 돌려서 DB의 멤버형식을 채워주기
            System.Collections.IDictionaryEnumerator enumMb = this.cBraceMember.GetDicEnumerator();

            // Set when any brace is split, so that SortingNodeNumber runs once after the loop
            // instead of once per split member.
            bool isNodeBreak = false;
            while (enumMb.MoveNext())
            {
                #region MemberData
                k = (DataConverter.Struct.S_BraceMember_K)enumMb.Key;
                d = (DataConverter.Struct.S_BraceMember_D)enumMb.Value;

                // One Brace object is built here for the single-storey case; the splitting branch
                // builds a fresh Brace for each piece instead.
                DBMS.AppDB.DataClass.Model.Brace brace = new DBMS.AppDB.DataClass.Model.Brace();
                brace.Kind = DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.GetEntityKindEnum(d.MemberType);
                brace.Name = "";
                // Num keeps the source member key; the DB key is derived later from this number
                // together with a floor key.
                brace.Num = (int)k.Value;

                // gen 데이터에서 멤버 구성요소 별로 맞는 데이터 찾기
                NeutralData.BraceData neutralData;
                // The BraceData is reset with Intialize and then filled by ref from the member's
                // elements: section, material, axis, end nodes, floor keys, end elevations,
                // eccentricity, beta angle and end fixity.
                neutralData = new NeutralData.BraceData();
                neutralData.Intialize();
                GetBraceDataFromGenElems(d.ElementKeys, ref neutralData);

                // A member whose section is listed in exceptSectionKeys is skipped before anything
                // is written, so it gets no floor entry, key, brace or result.
                if (exceptSectionKeys.Contains(neutralData.sectID))
                {
                    continue;
                }
                // An unsupported bar section stops the whole conversion: an error message naming
                // the member number is shown and false is returned, and the braces already added
                // by earlier iterations are not removed here.
                if (DBMS.AppDB.DataClass.Section.BarSection.CheckValidity(neutralData.sectID) == false)
                {
                    string error = string.Format(NORBEVIA.Resource.TC._K("NotSupportSection"), brace.Num);
                    NORBEVIA.UIProcess.Base.MessageBoxEx.ShowError(error);
                    return false;
                }
                
                brace.IsSlope = true;
                // The second test passes when the two floor keys are at most one floor apart; a
                // brace spanning more floors, or whose floor key count is not two, reaches the
                // splitting branch below.
                if (neutralData.floorKeys.Length == 2 && Math.Abs(neutralData.floorKeys[1].GetKeyInt() - neutralData.floorKeys[0].GetKeyInt()) <= 1)
                { //부재의 층데이터가 모두 1층 차이가 나지 않는다 => 부재 단일 정보 등록
                    // Node IDs, section and material are copied as they are. Eccentricity and end
                    // elevations are multiplied by M_mm, while nodeLZ and nodeRZ are stored
                    // without scaling.
                    brace.AxisID = neutralData.axisId;
                    brace.NodeIDL = neutralData.nodeIDL;
                    brace.NodeIDR = neutralData.nodeIDR;
                    brace.SecID = neutralData.sectID;
                    brace.MatID = neutralData.matlID;
                    brace.NodeLZ = neutralData.nodeLZ;
                    brace.NodeRZ = neutralData.nodeRZ;
                    brace.Ec = neutralData.ec * this.M_mm;
                    brace.ElvL = neutralData.elL * this.M_mm;
                    brace.ElvR = neutralData.elR * this.M_mm;
                    brace.IsFixedINode = neutralData.isFixedI;
                    brace.IsFixedJNode = neutralData.isFixedJ;

                    // The beta angle is passed through without sign change or unit conversion.
                    var angle = neutralData.betaAngle;
                    brace.Angle = angle;

                    #region DBMS입력
                    // GetBraceID combines the first floor key with the member number, so the brace
                    // is filed under the floor in floorKeys[0].
                    int uniqueKey = DBMS.AppDB.DataClass.DBManager.Instance.GetBraceID(neutralData.floorKeys[0].Value, (int)k.Value);
                    DBMS.AppDB.DataClass.Model.Floor floor = new DBMS.AppDB.DataClass.Model.Floor();
                    // The floor is fetched by its key and the brace key is appended to its
                    // BraceKeys list before the uniqueness check runs.
                    DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(neutralData.floorKeys[0].Value, ref floor);
                    floor.BraceKeys.Add(uniqueKey);
                    this.SetFloorMaterial(neutralData.floorKeys[0].Value, neutralData.matlID);

                    // Only in structure design mode (byMember false) does the brace get a group
                    // name from SetGroupingBySection; in per-member mode Name stays the empty
                    // string set above.
                    if (byMember == false)
                    {
                        brace.Name = SetGroupingBySection(brace.Kind, neutralData.floorKeys[0].Value, uniqueKey, neutralData.sectID);
                    }

                    // CheckUniqueID both tests and records the key, so a second member mapping to
                    // the same key ends the conversion with false.
                    if (!CheckUniqueID(uniqueKey)) return false;
                    // The brace refers to its own key as its reference member.
                    brace.ReferenceMembKey = uniqueKey;
                    DBMS.AppDB.DataClass.DBManager.Instance.AddBrace(uniqueKey, brace);
                    #endregion

                    #region byMember == true => 부재별 설계시 이용됨 
                    // rBrace is keyed by member number (per-member result) and rBraceSect by
                    // section ID (per-section result); byMember decides which of the two is
                    // converted.
                    rBrace.Key.Value = k.Value;
                    rBraceSect.Key.Value = (uint)neutralData.sectID;

                    bool bRet;
                    // When byMember is false, bRet is overwritten by the section lookup, so the
                    // result block depends on the section result only, and the rebar test reads
                    // the record that the branch converts.
                    bRet = cBrace.Get(rBrace.Key, ref rBrace.Data);
                    if (byMember == false)
                        bRet = cBraceSect.Get(rBraceSect.Key, ref rBraceSect.Data);

                    // Results are registered only when the lookup selected by byMember found a
                    // design record.
                    if (bRet)
                    {  // 개별설계 결과가 있으면

                        // The material record decides whether the brace is concrete, which is type
                        // code "C"; that flag gates the rebar export below.
                        rM.Key.Value = (uint)neutralData.matlID;
                        cM.Get(rM.Key, ref rM.Data);
                        bool isMatlTypeConcrete = rM.Data.Type.Equals("C");

                        // As 결과 등록
                        rS.Key.Value = (uint)neutralData.sectID;
                        // The section shape is needed by both the As conversion and the rebar
                        // builder.
                        cS.Get(rS.Key, ref rS.Data);

                        DBMS.AppDB.DataClass.Rebar.BraceAs as_ = new DBMS.AppDB.DataClass.Rebar.BraceAs();
                        bool bRetAs = false;
                        //// by Member == 1 : 부재별철근배근설계
                        if (byMember)
                        {
                            // Convert_BraceAs reports whether an As result could be built, and
                            // only a successful conversion is added under the brace's key.
                            bRetAs = Convert_BraceAs(rBrace.Data, rS.Data.Shape, rM.Data, ref as_);
                        }
                        else
                        {
                            bRetAs = Convert_BraceAs(rBraceSect.Data, rS.Data.Shape, rM.Data, ref as_);
                        }
                        if (bRetAs)
                        {
                            DBMS.AppDB.DataClass.DBManager.Instance.AddBraceAs(uniqueKey, as_);
                        }

                        // 철근배근 결과등록 : 철근배근을 체크한 경우이면서 철근 배근 결과(주철근)이 있는 경우 배근 결과 저장
                        if ((isMatlTypeConcrete == false || isSelectBrace) && (byMember ? rBrace.Data.CornerBar : rBraceSect.Data.CornerBar).RebarName.Length > 0)
                        {
                            // This block is reached only when the chosen record has a non-empty
                            // corner bar name and either the material is not concrete or
                            // isSelectBrace asks for concrete rebar; for example, a concrete brace
                            // with isSelectBrace false gets As but no rebar.
                            DBMS.AppDB.DataClass.Rebar.BraceRebar rebar = new DBMS.AppDB.DataClass.Rebar.BraceRebar();
                            DBMS.AppDB.DataClass.Rebar.ColSecRebar secBar = null;
                            if (byMember)
                            {
                                secBar = GetBraceSectRebarFromShape(rBrace.Data, rS.Data.Shape, rM.Data);
                            }
                            else
                            {
                                secBar = GetBraceSectRebarFromShape(rBraceSect.Data, rS.Data.Shape, rM.Data);
                            }
                            // The section rebar comes from the same record, member or section,
                            // that the As conversion used.
                            rebar.SecBar = secBar;
                            
                            // A rebar set that fails CheckProperStirrup is still stored, and its
                            // key is collected in _membKeyListWithExtraStirrup for later handling.
                            if (!rebar.CheckProperStirrup())
                            {
                                _membKeyListWithExtraStirrup.Add(uniqueKey);
                            }

                            DBMS.AppDB.DataClass.DBManager.Instance.AddBraceRebar(uniqueKey, rebar);
                        }
                    }
                    #endregion
                }
                else
                {
                    #region 부재의 층사이 거리가 1층이상 => 절점 생성 및 부재 분할
                    // This branch splits the brace into one piece per storey crossed.
                    isNodeBreak= true;
                    DBMS.AppDB.DataClass.Types.T_Key_List keyList = new DBMS.AppDB.DataClass.Types.T_Key_List();
                    DBMS.AppDB.DataClass.Types.T_Key_List nodeBreakKeys = new DBMS.AppDB.DataClass.Types.T_Key_List();
                    // The new break-info ID is one more than the last existing break-info key,
                    // which is taken as the highest: keys 1, 2, 3 give 4, and an empty list gives
                    // 1.
                    DBMS.AppDB.DataClass.DBManager.Instance.GetBraceBreakInfoAllKeys(ref nodeBreakKeys);
                    int nodeBreakInfoID = 1;
                    if (nodeBreakKeys.Count > 0)
                    {
                        nodeBreakInfoID += nodeBreakKeys[nodeBreakKeys.Count - 1];
                    }
                    #region 가상의 노드 ID, 좌표 구하기
                    // Both arrays are replaced by GetMadeNodesForBrace with floorDistance + 1
                    // entries: the left node first, the right node last and the floor crossings in
                    // between.
                    int[] virtualNodeIDs = new int[0];

                    double[] virtualElvs = new double[0];
                    GetMadeNodesForBrace(neutralData.floorKeys, neutralData.nodeIDL, neutralData.nodeIDR, neutralData.nodeLZ, neutralData.nodeRZ, ref virtualNodeIDs, ref virtualElvs);
                    #endregion
                    // With floor keys whose GetKeyInt values are 1 and 4, floorDistance is 3, so
                    // pieces 0 to 2 use node pairs (0,1), (1,2) and (2,3) from the arrays.
                    int floorDistance = Math.Abs(neutralData.floorKeys[1].GetKeyInt() - neutralData.floorKeys[0].GetKeyInt());
                    for (int i = 0; i < floorDistance; i++)
                    {
                        #region NorbeviaDB 등록

                        brace = new DBMS.AppDB.DataClass.Model.Brace();
                        brace.Kind = DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.GetEntityKindEnum(d.MemberType);
                        brace.Name = "";
                        brace.Num = (int)k.Value;
                        brace.AxisID = neutralData.axisId;
                        // Consecutive entries of the node array become the two ends of piece i, so
                        // neighbouring pieces share their joining node.
                        brace.NodeIDL = virtualNodeIDs[i];
                        brace.NodeIDR = virtualNodeIDs[i + 1];
                        brace.SecID = neutralData.sectID;
                        brace.MatID = neutralData.matlID;
                        // As in the single-floor branch, eccentricity and end elevations are
                        // scaled by M_mm.
                        brace.Ec = neutralData.ec * this.M_mm;
                        brace.ElvL = neutralData.elL * this.M_mm;
                        brace.ElvR = neutralData.elR * this.M_mm;
                        // Piece end heights come from the computed elevations, stored unscaled
                        // like nodeLZ and nodeRZ in the single-storey branch.
                        brace.NodeLZ = virtualElvs[i];
                        brace.NodeRZ = virtualElvs[i + 1];
                        var anggle = neutralData.betaAngle;
                        brace.Angle = anggle;
                        // Only the first and last pieces take fixity from the design data. Any
                        // piece in between matches neither test and keeps the Brace defaults for
                        // IsFixedINode and IsFixedJNode.
                        if (i == 0)
                        { // 시작층에서는 시작단은 디지인층의 isFixedI, 끝단은 무조건 true(깨짐당하므로)
                            brace.IsFixedINode = neutralData.isFixedI;
                            brace.IsFixedJNode = true;
                        }
                        else if (i == floorDistance - 1)
                        { // 끝층에서 시작단은 무조건 true, 끝단은 디자인층의 값을 할당
                            brace.IsFixedINode = true;
                            brace.IsFixedJNode = neutralData.isFixedJ;
                        }
                        // Every piece of the same member carries the same break-info ID, which
                        // links them back to one source brace.
                        brace.BreakInfoID = nodeBreakInfoID;

                        // DBMS에 입력
                        // Steps by storey key from the first floor key toward the second, so the
                        // nonexistent floor value 0 is skipped; each piece goes on its lower storey.
                        int floorPrev = neutralData.floorKeys[0].StepToward(neutralData.floorKeys[1], (neutralData.floorKeys[0].Value > neutralData.floorKeys[1].Value) ? i + 1 : i);
                        // Going down from floor 4 toward floor 1, piece 0 steps i + 1 = 1 and
                        // lands on floor 3. Going up from 1 toward 4, piece 0 steps 0 and stays on
                        // floor 1.
                        int uniqueKey = DBMS.AppDB.DataClass.DBManager.Instance.GetBraceID(floorPrev, (int)k.Value);
                        // keyList keeps the piece keys in piece order; it becomes the break-info
                        // record after the loop.
                        keyList.Add(uniqueKey);
                        DBMS.AppDB.DataClass.Model.Floor floor = new DBMS.AppDB.DataClass.Model.Floor();
                        DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(floorPrev, ref floor);
                        floor.BraceKeys.Add(uniqueKey);
                        this.SetFloorMaterial(floorPrev, neutralData.matlID);
                        // In structure design mode each piece is grouped under its own storey's
                        // key, using the shared section ID.
                        if (byMember == false)
                        {
                            brace.Name = SetGroupingBySection(brace.Kind, floorPrev, uniqueKey, neutralData.sectID);
                        }
                        // As in the single-storey branch, a duplicate piece key aborts the whole
                        // conversion.
                        if (!CheckUniqueID(uniqueKey)) return false;
                        brace.ReferenceMembKey = uniqueKey;
                        DBMS.AppDB.DataClass.DBManager.Instance.AddBrace(uniqueKey, brace);
                        #endregion

                        #region byMember == true => 부재별 설계시 이용됨
                        rBrace.Key.Value = k.Value;
                        rBraceSect.Key.Value = (uint)neutralData.sectID;

                        // Here the results are gated on the per-member record in both modes. The
                        // section record is fetched only in structure mode, and the rebar test
                        // below reads rBrace's corner bar while the bars themselves come from the
                        // record chosen by byMember.
                        if (cBrace.Get(rBrace.Key, ref rBrace.Data))
                        {  // 개별설계 결과가 있으면
                            if (byMember == false)
                                cBraceSect.Get(rBraceSect.Key, ref rBraceSect.Data);

                            // 재료 정보 읽기
                            rM.Key.Value = (uint)neutralData.matlID;
                            cM.Get(rM.Key, ref rM.Data);
                            bool isMatlTypeConcrete = rM.Data.Type.Equals("C");

                            // As 결과 등록
                            rS.Key.Value = (uint)neutralData.sectID;
                            cS.Get(rS.Key, ref rS.Data);

                            // Each piece receives its own copy of the As and rebar results under
                            // its own key, so a member split into three pieces gets three
                            // identical result entries.
                            DBMS.AppDB.DataClass.Rebar.BraceAs as_ = new DBMS.AppDB.DataClass.Rebar.BraceAs();
                            bool bRetAs = false;
                            if (byMember == true)
                            { // by Member == 1 : 부재별철근배근설계
                                bRetAs = Convert_BraceAs(rBrace.Data, rS.Data.Shape, rM.Data, ref as_);
                            }
                            else
                            {
                                bRetAs = Convert_BraceAs(rBraceSect.Data, rS.Data.Shape, rM.Data, ref as_);
                            }
                            if (bRetAs)
                            {
                                DBMS.AppDB.DataClass.DBManager.Instance.AddBraceAs(uniqueKey, as_);
                            }

                            // 철근배근 결과등록 : 철근배근을 체크한 경우이면서 철근 배근 결과(주철근)이 있는 경우 배근 결과 저장
                            if ((isMatlTypeConcrete == false || isSelectBrace) && rBrace.Data.CornerBar.RebarName.Length > 0)
                            {
                                DBMS.AppDB.DataClass.Rebar.BraceRebar rebar = new DBMS.AppDB.DataClass.Rebar.BraceRebar();
                                DBMS.AppDB.DataClass.Rebar.ColSecRebar secBar = null;
                                if (byMember == true)
                                {
                                    secBar = GetBraceSectRebarFromShape(rBrace.Data, rS.Data.Shape, rM.Data);
                                }
                                else
                                {
                                    secBar = GetBraceSectRebarFromShape(rBraceSect.Data, rS.Data.Shape, rM.Data);
                                }
                                rebar.SecBar = secBar;

                                if (!rebar.CheckProperStirrup())
                                {
                                    _membKeyListWithExtraStirrup.Add(uniqueKey);
                                }
                                DBMS.AppDB.DataClass.DBManager.Instance.AddBraceRebar(uniqueKey, rebar);
                            }
                        }
                        #endregion
                    }
                    // One BraceBreakInfo per split member, stored under the ID computed before the
                    // loop, lists all of its piece keys.
                    DBMS.AppDB.DataClass.Model.BraceBreakInfo breakInfo = new DBMS.AppDB.DataClass.Model.BraceBreakInfo();
                    breakInfo.BraceIDs = keyList;
                    DBMS.AppDB.DataClass.DBManager.Instance.AddBraceBreakInfo(nodeBreakInfoID, breakInfo);
                    #endregion
                }
                #endregion
            }

            if (isNodeBreak)
            {
                // Nodes created during splitting were numbered from MaxNodeNum + 1, so node
                // numbers are re-sorted once after all members have been converted.
                DBMS.AppDB.DataClass.DBManager.Instance.SortingNodeNumber();
            }
            return true;
        }

        /// <summary>
        ///     Wall요소로 모델링된 요소 데이터 변환
        /// </summary>
        /// <remarks>
        ///     cElement , cNode -> DBWallElement로 변환함
        ///     이때 dir를 넣어 좌,하 으로 노드순이 정렬된 데이터를 넣어줌.
        /// </remarks>
        /// <seealso cref="DataConvert_WallDB"/>
        private bool DataConvert_WallEleDB()
        {
            // Each element of each wall member becomes one WallEle. Its bottom edge nodes are
            // chosen by height, ordered into left and right by SortingNodeDir, and linked to the
            // parent wall's key.
            DataConverter.Struct.S_WallMember_K k;
            k = new DataConverter.Struct.S_WallMember_K();
            DataConverter.Struct.S_WallMember_D d;
            d = new DataConverter.Struct.S_WallMember_D();

            System.Collections.IDictionaryEnumerator enumWm = this.cWallMember.GetDicEnumerator();
            while (enumWm.MoveNext())
            {
                k = (DataConverter.Struct.S_WallMember_K)enumWm.Key;
                d = (DataConverter.Struct.S_WallMember_D)enumWm.Value;

                // 하나의 Wall 멤버 안에 있는 요소를 모두 돌려서 dbWallEle를 입력
                DataConverter.Struct.S_Element_K[] elementKeys = d.ElementKeys;
                DataConverter.Struct.S_Element_D data;
                data = new DataConverter.Struct.S_Element_D();

                DataConverter.Record.R_Node iNode = new DataConverter.Record.R_Node();
                DataConverter.Record.R_Node jNode = new DataConverter.Record.R_Node();
                // The element and node records are reused for every element; each Get overwrites
                // them with the current element's data.
                for (int j = 0; j < elementKeys.Length; j++)
                {
                    this.cElement.Get(elementKeys[j], ref data);

                    int floor = 0;
                    int nodeIDL = 0, nodeIDR = 0;
                    // Sign multiplier for the beta angle: it stays 1 unless the element's first
                    // node ends up on the right after sorting.
                    double angle= 1;

                    DBMS.AppDB.DataClass.Model.WallEle wallEle = new DBMS.AppDB.DataClass.Model.WallEle();
                    wallEle.Kind = DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.GetEntityKindEnum(d.MemberType);
                    wallEle.Name = "";
                    wallEle.Num = (int)elementKeys[j].Value;
                    
                    DataConverter.Struct.S_Node_K[] sortedNodeKeys = new DataConverter.Struct.S_Node_K[2];

                    #region 같은 층에 속해있는 두 절점 반환
                    // Nodes 0 and 2 are compared by Z. If node 0 is lower, nodes 0 and 1 form the
                    // bottom edge; otherwise, including equal heights, nodes 2 and 3 are taken.
                    iNode.Key = data.NodeKey[0];
                    this.cNode.Get(iNode.Key, ref iNode.Data);
                    jNode.Key = data.NodeKey[2];
                    this.cNode.Get(jNode.Key, ref jNode.Data);
                    if (iNode.Data.Z < jNode.Data.Z)
                    {
                        sortedNodeKeys[0] = data.NodeKey[0];
                        sortedNodeKeys[1] = data.NodeKey[1];
                    }
                    else
                    {
                        sortedNodeKeys[0] = data.NodeKey[2];
                        sortedNodeKeys[1] = data.NodeKey[3];
                    }
                    #endregion

                    // SortingNodeDir orders the two bottom nodes into left and right node IDs and
                    // reports the floor they belong to.
                    SortingNodeDir(sortedNodeKeys, ref floor, ref nodeIDL, ref nodeIDR);

                    wallEle.NodeIDL = nodeIDL;
                    wallEle.NodeIDR = nodeIDR;
                    // WallKey is built with the same GetWallID call and member key that
                    // DataConvert_WallDB uses, so the element points at its wall when the floors
                    // match.
                    wallEle.WallKey = DBMS.AppDB.DataClass.DBManager.Instance.GetWallID(floor, (int)k.Value);
                    // _nodeKeyTable maps the element's source node 0 to its DB node ID. If that is
                    // not the left node, the angle is mirrored, so a BetaAngle of 30 is stored as
                    // -30.
                    if(((int)_nodeKeyTable[data.NodeKey[0].Value] != nodeIDL))
                    {
                        angle = -1;
                    }
                    wallEle.Angle = data.BetaAngle * angle;
                    wallEle.SecID = (int)data.SectionKey.Value;
                    wallEle.MatID = (int)data.MaterialKey.Value;
                    // Wall elements carry no eccentricity or end elevation offsets.
                    wallEle.Ec = 0;
                    wallEle.ElvL = 0;
                    wallEle.ElvR = 0;

                    // The axis is looked up from the pair of sorted node IDs.
                    int axis = GetAxisIDFromNodeID(nodeIDL, nodeIDR);   // 축번호 지정
                    wallEle.AxisID = axis;

                    #region DBMS입력
                    // Key 지정
                    int uniqueKey = DBMS.AppDB.DataClass.DBManager.Instance.GetWallEleID(floor, (int)elementKeys[j].Value);
                    // The key from GetWallEleID on the element's floor is appended to that floor's
                    // WallEleKeys before the uniqueness check.
                    DBMS.AppDB.DataClass.Model.Floor floorInfo = new DBMS.AppDB.DataClass.Model.Floor();
                    DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(floor, ref floorInfo);
                    floorInfo.WallEleKeys.Add(uniqueKey);
                    // A duplicate wall element key ends the conversion with false; otherwise the
                    // element is added under its key.
                    if (!CheckUniqueID(uniqueKey)) return false;
                    DBMS.AppDB.DataClass.DBManager.Instance.AddWallEle(uniqueKey, wallEle);
                    #endregion
                }

            }

            return true;
        }

        /// <summary>
        ///     Wall로 모델링된 요소를 제외한 벽체 데이터 변환
        /// </summary>
        /// <remarks>
        ///     cWallMember , cDesignMaterial , cRcDesignWall , cRcDesignWallThik -> DBWall, DBWallAs, DBWallRebar로 변환됨
        ///     벽체설계 단일 부재 설계 시 관련함수 : DataConvert_Process
        /// </remarks>
        /// <param name="isSelectWall">철근도 변환할 것인지 선택하는 항목</param>
        /// <param name="byMember">부재별 철근배근 설계인지 여부, 구조물 설계를 할 때는 인자를 1개만 넣을 것.</param>
        /// <returns>변환에 성공하였는지 여부</returns>
        /// <seealso cref="DataConvert_BraceDB"/>
        private bool DataConvert_WallDB(bool isSelectWall, bool byMember)
        {
            byMember = true;
            #region 초기화
            // Member Info
            DataConverter.Struct.S_WallMember_K k;
            k = new DataConverter.Struct.S_WallMember_K();

            DataConverter.Struct.S_WallMember_D d;
            d = new DataConverter.Struct.S_WallMember_D();

            // The material lookup reads from this.cDesignMaterial.
            DataConverter.Class.C_DesignMaterial cM = this.cDesignMaterial;
            DataConverter.Record.R_DesignMaterial rM = new DataConverter.Record.R_DesignMaterial();
            DataConverter.Class.C_RcDesignWall cW = this.cRcDesignWall;
            DataConverter.Record.R_RcDesignWall rW = new DataConverter.Record.R_RcDesignWall();
            DataConverter.Class.C_RcDesignWallThik cWT = this.cRcDesignWallThik;
            DataConverter.Record.R_RcDesignWallThik rWT = new DataConverter.Record.R_RcDesignWallThik();

            // Only the first element of each wall member is read through this record.
            DataConverter.Record.R_Element rEle = new DataConverter.Record.R_Element();
            #endregion

            //모든 멤버를 돌려서 DB의 멤버형식을 채워주기
            System.Collections.IDictionaryEnumerator enumWm = this.cWallMember.GetDicEnumerator();
            while (enumWm.MoveNext())
            {

                #region MemberData
                k = (DataConverter.Struct.S_WallMember_K)enumWm.Key;
                d = (DataConverter.Struct.S_WallMember_D)enumWm.Value;
                // gen 데이터에서 멤버 구성요소 별로 맞는 데이터 찾기
                rEle.Key = d.ElementKeys[0];
                // ElementKeys must hold at least one element, because only index 0 is read here to
                // supply the wall's number.
                this.cElement.Get(rEle.Key, ref rEle.Data);

                DBMS.AppDB.DataClass.Model.Wall wall = new DBMS.AppDB.DataClass.Model.Wall();
                wall.Kind = DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.GetEntityKindEnum(d.MemberType);
                wall.Name = "";
                // Num is the element's WallId, while the DB key below is built from the member key
                // k.
                wall.Num = rEle.Data.WallId;

                int nodeAxisId = 0;
                int nodeFloorKey = 0;
                int nodeIDR = 0;
                int nodeIDL = 0;
                int sectID = 0;
                int matlID = 0;
                double ec = 0;
                double elL = 0;
                double elR = 0;
                DBMS.AppDB.DataClass.Types.T_Key_List wallEleIDs = new DBMS.AppDB.DataClass.Types.T_Key_List();

                // All geometry, the section, the material, the element ID list and the end offsets
                // are filled by ref from the member's elements. Unlike braces, ec, elL and elR are
                // stored here without M_mm scaling.
                GetWallDataFromGenElems(d, ref nodeAxisId, ref nodeFloorKey, ref wallEleIDs, ref nodeIDL, ref nodeIDR, ref sectID, ref matlID, ref ec, ref elL, ref elR);

                wall.AxisID = nodeAxisId;
                wall.NodeIDL = nodeIDL;
                wall.NodeIDR = nodeIDR;
                wall.SecID = sectID;
                wall.MatID = matlID;
                wall.Ec = ec;
                wall.ElvL =elL;
                wall.ElvR = elR;
                wall.WallEleIDs = wallEleIDs;

                #region DBMS입력
                // The wall is filed under the floor reported by GetWallDataFromGenElems, and its
                // key is added to that floor's WallKeys and material list before the uniqueness
                // check.
                int uniqueKey = DBMS.AppDB.DataClass.DBManager.Instance.GetWallID(nodeFloorKey, (int)k.Value);
                DBMS.AppDB.DataClass.Model.Floor floor = new DBMS.AppDB.DataClass.Model.Floor();
                DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(nodeFloorKey, ref floor);
                floor.WallKeys.Add(uniqueKey);
                this.SetFloorMaterial(nodeFloorKey, matlID);
                if (byMember == false)
                {
                    wall.Name = SetGroupingBySection(wall.Kind, nodeFloorKey, uniqueKey, sectID);
                }
                // A duplicate wall key ends the conversion with false, so walls converted earlier
                // in this call stay in the DB.
                if (!CheckUniqueID(uniqueKey)) return false;
                wall.ReferenceMembKey = uniqueKey;
                DBMS.AppDB.DataClass.DBManager.Instance.AddWall(uniqueKey, wall);
                #endregion

                #endregion

                #region 설계Result 변환
                rW.Key.Value = k.Value;
                // rW is keyed by member number; rWT is keyed by section ID, the thickness-based
                // result.
                rWT.Key.Value = (uint)sectID;

                rM.Key.Value = (uint)matlID;
                // The material record is read before the result check, because both the As and
                // rebar conversions take their grade from it.
                cM.Get(rM.Key, ref rM.Data);

                DBMS.AppDB.DataClass.Rebar.WallAs as_ = new DBMS.AppDB.DataClass.Rebar.WallAs();

                // A wall whose design result is missing gets no result records.
                bool bRetW = cW.Get(rW.Key, ref rW.Data);
                // Both result lookups run for every wall, and only the one selected by byMember
                // decides whether results are written.
                bool bRetWT = cWT.Get(rWT.Key, ref rWT.Data);
                if (!(byMember ? bRetW : bRetWT))
                    continue;

                if (byMember == true)
                    Convert_WallAs(rW.Data, rM.Data, ref as_);
                else
                    Convert_WallAs(rWT.Data, rM.Data, ref as_);

                // Once a result exists, an As record is always added, with or without rebar.
                DBMS.AppDB.DataClass.DBManager.Instance.AddWallAs(uniqueKey, as_);

                // 철근배근 결과등록 :
                // 철근배근을 체크한 경우이면서 철근 배근 결과(vertRebar)이 있는 경우 배근 결과 저장
                if (isSelectWall && rW.Data.VerticalRebar.RebarName.Length > 0)
                {
                    // Rebar is stored only when isSelectWall is set and the member record has a
                    // vertical bar name; unlike braces, no material type test is made.
                    DBMS.AppDB.DataClass.Rebar.WallRebar rebar = new DBMS.AppDB.DataClass.Rebar.WallRebar();
                    if (byMember == true)
                        Convert_WallRebar(rW.Data, rM.Data, ref rebar);
                    else
                        Convert_WallRebar(rWT.Data, rM.Data, ref rebar);

                    DBMS.AppDB.DataClass.DBManager.Instance.AddWallRebar(uniqueKey, rebar);
                }
                #endregion
            }

            return true;
        }

        /// <summary>
        ///     Wall배근결과 데이터 변환
        /// </summary>
        /// <remarks>
        ///     rW.Data , cM.Data -> wallAs로 변환
        /// </remarks>
        /// <param name="data">RC설계벽체 데이터</param>
        /// <param name="matl">RC설계 재료</param>
        /// <param name="wallAs">변환된 Wall배근 결과</param>
        /// <seealso cref="DataConvert_WallDB(bool,bool)"/>
        private void Convert_WallAs(DataConverter.Struct.S_RcDesignWall_D data, DataConverter.Struct.S_DesignMaterial_D matl, ref DBMS.AppDB.DataClass.Rebar.WallAs wallAs)
        {
            // Required horizontal, vertical and end areas are multiplied by sqm_mm. The horizontal
            // and vertical grades both take the main rebar material name, and the end area gets no
            // grade here.
            wallAs.As_H = data.ReqAsHorizontal * this.sqm_mm;
            wallAs.As_V = data.ReqAsVertical * this.sqm_mm;
            wallAs.As_End = data.ReqAsEnd * this.sqm_mm;

            // 철근의 재료 세팅
            wallAs.Grade_H = matl.MainRebarMatlName;
            wallAs.Grade_V = matl.MainRebarMatlName;
        }

        /// <summary>
        ///     Wall배근결과 데이터 변환
        /// </summary>
        /// <remarks>
        ///     rWT.Data , cM.Data -> wallAs로 변환
        /// </remarks>
        /// <param name="data">RC설계벽체 데이터</param>
        /// <param name="matl">RC설계 재료</param>
        /// <param name="wallAs">변환된 Wall배근 결과</param>
        /// <seealso cref="DataConvert_WallDB(bool,bool)"/>
        private void Convert_WallAs(DataConverter.Struct.S_RcDesignWallThik_D data, DataConverter.Struct.S_DesignMaterial_D matl, ref DBMS.AppDB.DataClass.Rebar.WallAs wallAs)
        {
            // Same mapping as the member-record overload, applied to the thickness-based result
            // record.
            wallAs.As_H = data.ReqAsHorizontal * this.sqm_mm;
            wallAs.As_V = data.ReqAsVertical * this.sqm_mm;
            wallAs.As_End = data.ReqAsEnd * this.sqm_mm;

            // 철근의 재료 세팅
            wallAs.Grade_H = matl.MainRebarMatlName;
            wallAs.Grade_V = matl.MainRebarMatlName;
        }

        /// <summary>
        ///     Wall철근배근 데이터 변환
        /// </summary>
        /// <remarks>
        ///     rW.Data , cM.Data -> wallRebar로 변환
        /// </remarks>
        /// <param name="data">RC설계벽체 데이터</param>
        /// <param name="matl">RC설계 재료</param>
        /// <param name="wallRebar">변환된 Wall철근배근 결과</param>
        /// <seealso cref="DataConvert_WallDB(bool,bool)"/>
        private void Convert_WallRebar(DataConverter.Struct.S_RcDesignWall_D data, DataConverter.Struct.S_DesignMaterial_D matl, ref DBMS.AppDB.DataClass.Rebar.WallRebar wallRebar)
        {
            wallRebar.Dia_H = data.HorizontalRebar.RebarName;
            // The spacing is cleaned by ValidOrZero, multiplied by M_mm and truncated toward zero
            // by the int cast, so a product of 199.9 is stored as 199.
            int space = (int)(ValidOrZero(data.HorizontalRebar.Space) * M_mm);
            // When _isChangeRebarSpace is set, the converted horizontal spacing is replaced by
            // GetChangedRebarSpace_WallHorizontal's result.
            if(_isChangeRebarSpace)
            {
                space = GetChangedRebarSpace_WallHorizontal(space);
            }
            wallRebar.Space_H = space;

            wallRebar.Dia_V = data.VerticalRebar.RebarName;
            // The vertical spacing follows the same steps: ValidOrZero, then M_mm, truncation, and
            // an optional change through GetChangedRebarSpace_WallVertical.
            space = (int)(ValidOrZero(data.VerticalRebar.Space) * M_mm);
            if (_isChangeRebarSpace)
            {
                space = GetChangedRebarSpace_WallVertical(space);
            }
            wallRebar.Space_V = space;
            wallRebar.Grade = matl.MainRebarMatlName;
            // Zigzag is always off. Layers is 2 when the vertical bars are doubled and 1
            // otherwise.
            wallRebar.Zigzag = false;
            wallRebar.Layers = (data.IsVerticalRebarDouble == true) ? 2 : 1;

            // End reinforcement copies the bar name and count, and its grade is again the main
            // rebar material name.
            wallRebar.ReinforceBarOfEndPart.Dia = data.EndRebar.RebarName;
            wallRebar.ReinforceBarOfEndPart.Num = data.EndRebar.Number;
            wallRebar.ReinforceBarOfEndPart.Grade = matl.MainRebarMatlName;
        }

        /// <summary>
        ///     Wall철근배근 데이터 변환
        /// </summary>
        /// <remarks>
        ///     rWT.Data , cM.Data -> wallRebar로 변환
        /// </remarks>
        /// <param name="data">RC설계벽체 데이터</param>
        /// <param name="matl">RC설계 재료</param>
        /// <param name="wallRebar">변환된 Wall철근배근 결과</param>
        /// <seealso cref="DataConvert_WallDB(bool,bool)"/>
        private void Convert_WallRebar(DataConverter.Struct.S_RcDesignWallThik_D data, DataConverter.Struct.S_DesignMaterial_D matl, ref DBMS.AppDB.DataClass.Rebar.WallRebar wallRebar)
        {
            wallRebar.Dia_H = data.HorizontalRebar.RebarName;
            // Identical steps to the member-record overload: ValidOrZero, M_mm scaling, int
            // truncation and the optional horizontal spacing change.
            int space = (int)(ValidOrZero(data.HorizontalRebar.Space) * M_mm);
            if (_isChangeRebarSpace)
            {
                space = GetChangedRebarSpace_WallHorizontal(space);
            }
            wallRebar.Space_H = space;

            wallRebar.Dia_V = data.VerticalRebar.RebarName;
            // Vertical spacing is converted the same way, and after this the layers and end bars
            // are filled exactly as in the other overload.
            space = (int)(ValidOrZero(data.VerticalRebar.Space) * M_mm);
            if (_isChangeRebarSpace)
            {
                space = GetChangedRebarSpace_WallVertical(space);
            }
            wallRebar.Space_V = space;
            wallRebar.Grade = matl.MainRebarMatlName;
            wallRebar.Zigzag = false;
            wallRebar.Layers = (data.IsVerticalRebarDouble == true) ? 2 : 1;

            wallRebar.ReinforceBarOfEndPart.Dia = data.EndRebar.RebarName;
            wallRebar.ReinforceBarOfEndPart.Num = data.EndRebar.Number;
            wallRebar.ReinforceBarOfEndPart.Grade = matl.MainRebarMatlName;
        }

        /// <summary>
        ///     unqiueKey값이 기존 UniqueKey행렬에 없으면 값을 추가하는 함수.(true반환)
        ///     있다면 false를 반환
        /// </summary>
        /// <param name="uniqueKey"></param>
        /// <returns></returns>
        private bool CheckUniqueID(int uniqueKey)
        {
            // _dbKeyList is shared by every converter in this class, so any key used once is
            // refused afterwards: adding 101 returns true, and asking for 101 again returns false.
            if (this._dbKeyList.Contains(uniqueKey) == true)
            {
                return false;
            }
            else
            {
                this._dbKeyList.Add(uniqueKey);
                return true;
            }
        }

        /// <summary>
        ///     중간층을 관통하는 부재에 가상의 노드를 설정하고 리턴하는 함수
        /// </summary>
        /// <param name="floorKeys">부재 Floor List</param>
        /// <param name="nodeIDL">왼쪽 노드의 ID</param>
        /// <param name="nodeIDR">오른쪽 노드의 ID</param>
        /// <param name="nodeLZ">왼쪽 노드 층 고도</param>
        /// <param name="nodeRZ">오른쪽 노드 층 고도</param>
        /// <param name="nodeIDs">가상의 노드 ID</param>
        /// <param name="elevations">가상의 노드 층 고도</param>
        /// <remarks>
        ///     같은 평면 위치에 이미 노드가 있으면 그 노드의 ID를 재활용하고, 없으면 새 노드를 추가함.
        /// </remarks>
        private void GetMadeNodesForBrace(DataConverter.Struct.S_Floor_K[] floorKeys, int nodeIDL, int nodeIDR, double nodeLZ, double nodeRZ, ref int[] nodeIDs, ref double[] elevations)
        {
            // Tolerance for matching plan coordinates of existing nodes; only X and Y are
            // compared.
            double eps = 0.0001;
            // The number of storeys crossed sets the array sizes: the left node goes at index 0,
            // the right node at the last index, and each crossed floor at an index in between.
            int floorIntervalCount = Math.Abs(floorKeys[0].GetKeyInt() - floorKeys[1].GetKeyInt());

            NORBEVIA.MathLib.Point3D p1;
            p1 = new NORBEVIA.MathLib.Point3D();
            NORBEVIA.MathLib.Point3D p2;
            p2 = new NORBEVIA.MathLib.Point3D();
            NORBEVIA.MathLib.Point3D destP;
            destP = new NORBEVIA.MathLib.Point3D();

            int node = 0;
            DBMS.AppDB.DataClass.Model.Node dbNode = new DBMS.AppDB.DataClass.Model.Node();
            DBMS.AppDB.DataClass.Model.Floor f = new DBMS.AppDB.DataClass.Model.Floor();

            
            nodeIDs = new int[floorIntervalCount + 1];
            elevations = new double[floorIntervalCount + 1];

            // 왼쪽 노드
            nodeIDs[0] = nodeIDL;
            DBMS.AppDB.DataClass.DBManager.Instance.GetNode(nodeIDL, ref dbNode);
            // The brace line runs from the left node's plan position at height nodeLZ to the right
            // node's plan position at height nodeRZ, not at the nodes' stored heights.
            p1 = new NORBEVIA.MathLib.Point3D(dbNode.X, dbNode.Y, nodeLZ);
            elevations[0] = nodeLZ;

            // 오른쪽 노드
            nodeIDs[floorIntervalCount] = nodeIDR;
            DBMS.AppDB.DataClass.DBManager.Instance.GetNode(nodeIDR, ref dbNode);
            p2 = new NORBEVIA.MathLib.Point3D(dbNode.X, dbNode.Y, nodeRZ);
            elevations[floorIntervalCount] = nodeRZ;

            // 중간 노드
            for (int j = 1; j < floorIntervalCount; j++)
            {
                // Steps from floorKeys[0] toward floorKeys[1]; storey keys skip floor value 0.
                DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(floorKeys[0].StepToward(floorKeys[1], j), ref f);
                // A horizontal plane at the floor's elevation is cut with the line p1 to p2. For
                // p1 at z 0, p2 at z 6 and a floor at 3, the crossing point is the midpoint of the
                // brace.
                NORBEVIA.MathLib.Point3D pZero = new NORBEVIA.MathLib.Point3D(0, 0, f.Elevation);
                NORBEVIA.MathLib.Plane3D plane = new NORBEVIA.MathLib.Plane3D(pZero, pZero.OffsetX(1), pZero.OffsetY(1));
                destP = plane.GetIntersectPoint(p1, p2);
                

                #region 가상의 노드 있는지 확인
                // The candidate number for a new node is one above the current maximum, and it is
                // used only if no existing node matches.
                int newNodeUniqueKey = DBMS.AppDB.DataClass.DBManager.Instance.MaxNodeNum + 1;
                DBMS.AppDB.DataClass.Model.Node virtualNode = new DBMS.AppDB.DataClass.Model.Node(destP.x, destP.y, newNodeUniqueKey);
                
                bool isAlreadyHaveVirtualNode = false;
                int posNode = DBMS.AppDB.DataClass.DBManager.Instance.GetNodeStartPosition();

                // Scans every node and stops at the first one within eps of the crossing point in
                // X and Y, whatever its height; the scan ends when posNode drops to zero or below.
                while (posNode > 0)
                {
                    DBMS.AppDB.DataClass.DBManager.Instance.GetNodeNextData(ref posNode, ref node, ref dbNode);
                    if (NORBEVIA.MathLib.GMU2D.IsZero(dbNode.X - virtualNode.X, eps) && NORBEVIA.MathLib.GMU2D.IsZero(dbNode.Y - virtualNode.Y, eps))
                    {
                        isAlreadyHaveVirtualNode = true;
                        break;
                    }
                }
                #endregion

                if(isAlreadyHaveVirtualNode)
                {
                    // node holds the ID that GetNodeNextData returned for the matching node.
                    nodeIDs[j] = node;
                }
                else
                {
                    // Without a match, the new node is added, so a later brace crossing the same
                    // plan point reuses it through the scan above.
                    int uniqueKey = DBMS.AppDB.DataClass.DBManager.Instance.GetNodeID(newNodeUniqueKey);
                    nodeIDs[j] = uniqueKey;
                    DBMS.AppDB.DataClass.DBManager.Instance.AddNode(uniqueKey, virtualNode);
                }
                // The stored elevation is the intersection height, which matches the floor
                // elevation used to build the plane.
                elevations[j] = destP.z;
            }
        }

        /// <summary>
        ///     cThickness의 데이터를 DBThickness로 변환하는 함수
        /// </summary>
        /// <seealso cref="DataConvert_WallDB(bool,bool)"/>
        private void DataConvert_Thickness()
        {
            DataConverter.Struct.S_Thickness_K k;
            k = new DataConverter.Struct.S_Thickness_K();

            DataConverter.Struct.S_Thickness_D d;
            d = new DataConverter.Struct.S_Thickness_D();


            // Each thickness entry becomes one Thickness section stored under the source key, with
            // a name made of key and type, so key 3 with type 1 gives "3:1".
            System.Collections.IDictionaryEnumerator enumTn = this.cThickness.GetDicEnumerator();
            while (enumTn.MoveNext())
            {
                k = (DataConverter.Struct.S_Thickness_K)enumTn.Key;
                d = (DataConverter.Struct.S_Thickness_D)enumTn.Value;

                DBMS.AppDB.DataClass.Section.Thickness ts = new DBMS.AppDB.DataClass.Section.Thickness();
                ts.Name = $"{k.Value}:{d.nType}";
                // Thickness type 0 has the same value in plane and out of plane and stores it; other
                // types store their average, so 100 and 200 give 150, times M_mm.
                if (d.Value.ThickType == 0)
                {
                    ts.Data = d.Value.ThickIn * this.M_mm;
                }
                else
                {
                    ts.Data = ((d.Value.ThickIn + d.Value.ThickOut) / 2) * this.M_mm;
                }

                // The source key is cast to int and used directly as the DB thickness key.
                DBMS.AppDB.DataClass.DBManager.Instance.AddThickness((int)k.Value, ts);
            }
            return ;
        }

        /// <summary>
        ///     v3.2 버전에서는 해당 값이 없기 때문에 동작하지 않음
        /// </summary>
        /// <seealso cref="DataConvert_WallDB(bool,bool)"/>
        private void DataConvert_Footing()
        {
        }
    }
}
