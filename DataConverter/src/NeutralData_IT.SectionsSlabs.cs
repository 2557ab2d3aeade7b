/*
 * Converts the neutral-data collections (floors, nodes, bar sections, slab meshes, slab rebars,
 * openings and slabs) into records of the Information DB reached through DBManager.Instance,
 * scaling lengths by M_mm and areas and inertias by its powers. Floor keys are first written into
 * the neutral nodes, and nodes are then added to the DB with duplicates in plan merged;
 * _nodeKeyTable records which DB node each neutral node became. Bar-section conversion uses the
 * section-base, stiffness and design helpers. Slab contours group meshed-slab records and clean
 * their holes. Slab conversion reads cMeshedSlab and cSlabRebar again to pick rebar for each slab,
 * and places slabs and openings on a storey from their lowest Z.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Section;
using DataConverter.Class;
using DataConverter.Record;
using DataConverter.Struct;

namespace DataConverter
{
    // NeutralData(중립데이터)와 Information DB 사이의 인터페이스 클래스
    public partial class NeutralData_IT
    {
        /// <summary>
        /// Returns true at the first key whose BemSpan kind EntityKindFinder classes as a girder,
        /// and false when none does or the list is empty; GetBemSpan fills the same barSpan
        /// variable on each pass.
        /// </summary>
        private bool ExistMainMemberFromBemSpans(DBMS.AppDB.DataClass.Types.T_Key_List keyList)
        {
            DBMS.AppDB.DataClass.Model.BemSpan barSpan = null;

            foreach (int key in keyList)
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetBemSpan(key, ref barSpan);
                if (DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsGirder(barSpan.Kind))
                {
                    return true;
                }
            }

            return false;
        }

        public void TestAxisCreation()
        {
            // Generate(2) runs inside a transaction opened with the not-undo/redo type and is
            // committed right after, so all its DB changes belong to that one transaction.
            DBMS.AppDB.DataClass.DBManager.Instance.BeginTransaction("Test Data", DBMS.TRTYPE.D_TR_TYPE_NOTUNDOREDO);
            Generate(2);
            DBMS.AppDB.DataClass.DBManager.Instance.CommitTransaction();
        }

        //=====================================================================================//
        // <층키>를 <노드>에 넣는다
        //=====================================================================================//
        private void DataConvert_FloorKeyIntoNode()
        {
            // Tolerance for matching a node's Z to a floor's StoryLevel, in the same units as both
            // values.
            double EPS = 0.0001;
            int floorCount = cFloor.Count();

            // Setting floor elevation & key for easiness
            double[] C_FLOOR = new double[floorCount];
            // C_FLOOR and C_FLOOR_Key are parallel arrays: index i holds one floor's elevation and
            // its key, and any reordering below must swap both.
            S_Floor_K[] C_FLOOR_Key = new S_Floor_K[floorCount];
            R_Floor rFloor = new R_Floor();
            IDictionaryEnumerator dic = cFloor.GetDicEnumerator();
            while (dic.MoveNext())
            {
                // we've already reversed the order of keys, so it's very convenient.
                C_FLOOR_Key[--floorCount] = (S_Floor_K)dic.Key;
                rFloor.Data = (S_Floor_D)dic.Value;
                C_FLOOR[floorCount] = rFloor.Data.StoryLevel;
            }

            // <노드>들의 <층키>를 설정한다.
            // 1. a set of nodes which are not required to add a story key.
            // 2. if 1 does not contain a node, an appropriate key should be picked up.
            ArrayList whichAreNotRequired = new ArrayList();
            // whichAreNotRequired and requiresKeys are parallel lists: the key and the data of
            // each node whose Z matched no floor level.
            ArrayList requiresKeys = new ArrayList();
            // Matched nodes are held here and written only after the loop, so cNode is not changed
            // while it is being enumerated.
            ArrayList pairs = new ArrayList();
            IDictionaryEnumerator iter = cNode.GetDicEnumerator();
            while (iter.MoveNext())
            {
                R_Node nodeR = new R_Node();
                nodeR.Key = (S_Node_K)iter.Key;
                nodeR.Data = (S_Node_D)iter.Value;
                bool founded = false;
                for (int i = 0; i < C_FLOOR.Length; ++i)
                {
                    // Exact-level match: for floors at 0 and 3000 a node at Z = 3000.00005 matches
                    // the 3000 floor because the difference is below 0.0001; the first matching
                    // floor in array order wins.
                    if (System.Math.Abs(C_FLOOR[i] - nodeR.Data.Z) < EPS)
                    {
                        nodeR.Data.FloorKey = C_FLOOR_Key[i];
                        System.Web.UI.Pair pair = new System.Web.UI.Pair(nodeR.Key, nodeR.Data);
                        pairs.Add(pair);
                        founded = true;
                        break;
                    }
                }
                if (founded == false)
                {
                    whichAreNotRequired.Add(nodeR.Key);
                    requiresKeys.Add(nodeR.Data);
                }
            }
            //있었던 놈들 실제 넣는곳
            for (int i = 0; i < pairs.Count; ++i)
            {
                System.Web.UI.Pair pair = (System.Web.UI.Pair)pairs[i];
                cNode.Modify(pair.First, pair.Second);
            }
            //층 키를 넣어보자 . 
            if (whichAreNotRequired.Count > 0)
            {
                // Bubble sort into ascending elevation, moving the smallest remaining level down
                // to index i on each outer pass and swapping keys with levels; only needed for the
                // floor-below search that follows.
                for (int i = 0; i < C_FLOOR.Length; ++i)
                {
                    for (int j = C_FLOOR.Length - 1; j >= i + 1; --j)
                    {
                        if (C_FLOOR[j] < C_FLOOR[j - 1])
                        {
                            double tmpD = C_FLOOR[j];
                            C_FLOOR[j] = C_FLOOR[j - 1];
                            C_FLOOR[j - 1] = tmpD;
                            S_Floor_K tmpS = C_FLOOR_Key[j];
                            C_FLOOR_Key[j] = C_FLOOR_Key[j - 1];
                            C_FLOOR_Key[j - 1] = tmpS;
                        }
                    }
                }

                for (int i = 0; i < whichAreNotRequired.Count; ++i)
                {
                    S_Node_K key = (S_Node_K)whichAreNotRequired[i];
                    S_Node_D data = (S_Node_D)requiresKeys[i];

                    // Scanning from the highest level down picks the highest floor at or below the
                    // node, e.g. levels 0, 3000, 6000 and Z = 4500 give the 3000 floor's key; a
                    // node below every level gets no key and is not modified.
                    for (int j = C_FLOOR.Length - 1; j >= 0; --j)
                    {
                        if (data.Z >= C_FLOOR[j])
                        {
                            data.FloorKey = C_FLOOR_Key[j];
                            cNode.Modify(key, data);
                            break;
                        }
                    }
                }
            }
        }

        //=====================================================================================//
        // 중립데이터의 <노드> 데이터를 Information DB에 넣는다
        //=====================================================================================//
        private void DataConvert_NodeDB()
        {
            // 중립데이터의 순서대로 Node 데이터를 Information DB에 입력한다.
            S_Node_K node_K = new S_Node_K();
            S_Node_D node_D = new S_Node_D();
            IDictionaryEnumerator iter = cNode.GetDicEnumerator();
            // Rebuilt on each call: maps every neutral node key to the DB node ID it became,
            // including nodes merged as duplicates.
            _nodeKeyTable = new System.Collections.Hashtable();
            System.Collections.Hashtable duplicatedNodes = new System.Collections.Hashtable();
            while (iter.MoveNext())
            {
                node_K = (S_Node_K)iter.Key;
                node_D = (S_Node_D)iter.Value;
                // 중복 노드 체크 (평면 위치 기준)
                string key = string.Format("x {0} y {1}", node_D.X.ToString("F6"), node_D.Y.ToString("F6"));
                if (duplicatedNodes.Contains(key))
                {
                    // A duplicate adds no new DB node; its neutral key is pointed at the ID of the
                    // first node seen at that position.
                    int duplicatedNodeId = (int)duplicatedNodes[key];
                    _nodeKeyTable.Add(node_K.Value, duplicatedNodeId);
                }
                else
                {
                    int nodeID = DBMS.AppDB.DataClass.DBManager.Instance.GetNodeID((int)node_K.Value);
                    _nodeKeyTable.Add(node_K.Value, nodeID);
                    duplicatedNodes.Add(key, nodeID);

                    // 객체생성
                    DBMS.AppDB.DataClass.Model.Node node_DB = new DBMS.AppDB.DataClass.Model.Node(node_D.X * M_mm, node_D.Y * M_mm, (int)node_K.Value);
                    // Only the first node at each plan position is stored, with X and Y scaled by
                    // M_mm and the neutral key value passed to the Node constructor.
                    DBMS.AppDB.DataClass.DBManager.Instance.AddNode(nodeID, node_DB);
                }
            }
        }

        /// <summary>
        /// Makes a copy of an existing bar section with its size values swapped in pairs, stores it
        /// under the first free section ID above sectID, and records the pair in
        /// _mirrorSectionTable.
        /// </summary>
        private void AddMirroredBarSectionDB(int sectID)
        {
            DBMS.AppDB.DataClass.Section.BarSection orgSect = null;
            DBMS.AppDB.DataClass.DBManager.Instance.GetBarSection(sectID, ref orgSect);
            DBMS.AppDB.DataClass.Section.BarSection mirroredSect = new BarSection();
            mirroredSect.SType = orgSect.SType;
            mirroredSect.SName = orgSect.SName;
            mirroredSect.Shape = orgSect.Shape;
            mirroredSect.OffsetPoint = orgSect.OffsetPoint;
            // SectI is cloned and then each pair of sizes is exchanged, e.g. sizes {a, b, c, d}
            // become {b, a, d, c}; values are read from orgSect so the swap does not read
            // already-swapped entries.
            mirroredSect.SectI = orgSect.SectI.Clone();
            for (int i = 0; i < orgSect.SectI.Size.Length; i += 2)
            {
                mirroredSect.SectI.Size[i + 0] = orgSect.SectI.Size[i + 1];
                mirroredSect.SectI.Size[i + 1] = orgSect.SectI.Size[i + 0];
            }
            mirroredSect.SectJ = orgSect.SectJ.Clone();
            for (int i = 0; i < orgSect.SectJ.Size.Length; i += 2)
            {
                mirroredSect.SectJ.Size[i + 0] = orgSect.SectJ.Size[i + 1];
                mirroredSect.SectJ.Size[i + 1] = orgSect.SectJ.Size[i + 0];
            }
            mirroredSect.Lytype = orgSect.Lytype;
            mirroredSect.Lztype = orgSect.Lztype;
            mirroredSect.SRCtype = orgSect.SRCtype;
            mirroredSect.Matl_Elast = orgSect.Matl_Elast;
            mirroredSect.Matl_Density = orgSect.Matl_Density;
            mirroredSect.Matl_Poisson_S = orgSect.Matl_Poisson_S;
            mirroredSect.Matl_Poisson_C = orgSect.Matl_Poisson_C;
            mirroredSect.Matl_StiffFactor = orgSect.Matl_StiffFactor;
            mirroredSect.PeriIn = orgSect.PeriIn;
            mirroredSect.PeriOut = orgSect.PeriOut;
            mirroredSect.BuiltUpFlag = orgSect.BuiltUpFlag;
            mirroredSect.Symmetric = orgSect.Symmetric;
            mirroredSect.OffsetCenter = orgSect.OffsetCenter;
            mirroredSect.HorzOffsetOpt = orgSect.HorzOffsetOpt;
            mirroredSect.VertOffsetOpt = orgSect.VertOffsetOpt;
            mirroredSect.UserDefOffsetY = orgSect.UserDefOffsetY;
            mirroredSect.UserDefOffsetZ = orgSect.UserDefOffsetZ;
            mirroredSect.ConsiderShearDeform = orgSect.ConsiderShearDeform;
            mirroredSect.Stiffness = orgSect.Stiffness;
            mirroredSect.Design = orgSect.Design;

            // Recomputed after all sizes are set, so the perimeters follow the swapped dimensions
            // instead of the copied PeriIn/PeriOut values.
            mirroredSect.CalcPeriInOut();

            // Probes IDs from sectID + 1 up to sectID + the current section count and takes the
            // first one GetBarSection reports as missing; once a free ID is found the loop stops,
            // so only one mirror is added per call.
            for (int id = sectID + 1; id <= sectID + DBMS.AppDB.DataClass.DBManager.Instance.GetBarSectionCount(); id++)
            {
                DBMS.AppDB.DataClass.Section.BarSection sect = null;
                bool exists = DBMS.AppDB.DataClass.DBManager.Instance.GetBarSection(id, ref sect);
                if (!exists)
                {
                    DBMS.AppDB.DataClass.DBManager.Instance.AddBarSection(id, mirroredSect);
                    _mirrorSectionTable.Add(sectID, id);
                    break;
                }
            }

        }
        //=====================================================================================//
        // 중립데이터의 <단면제원> 데이터를 Information DB에 넣는다
        //=====================================================================================//
        private void DataConvert_BarSectionDB(DBMS.AppDB.DataClass.Types.T_Key_List exceptSectionKeys)
        {
            // 중립데이터의 순서대로 Section 데이터를 Information DB에 입력한다.
            S_Section_K sect_K = new S_Section_K();
            S_Section_D sect_D = new S_Section_D();
            sect_D.Initialize();
            // Makes the GEN-to-SB warning appear only once per call, however many GEN sections are
            // converted.
            bool hasPlateType = true;

            IDictionaryEnumerator dic = cSection.GetDicEnumerator();
            while (dic.MoveNext())
            {
                sect_K = (S_Section_K)dic.Key;
                sect_D = (S_Section_D)dic.Value;
                // Sections whose key is in exceptSectionKeys are not added to the DB at all.
                if (exceptSectionKeys.Contains((int)sect_K.Value))
                    continue;

                //하나의 단면제원에 대한 DBMS를 생성한다 .
                DBMS.AppDB.DataClass.Section.BarSection converted_barSect = new DBMS.AppDB.DataClass.Section.BarSection();

                //단면 항목
                converted_barSect.SType = sect_D.SType;
                converted_barSect.SName = sect_D.SName;
                converted_barSect.Shape = sect_D.Shape;
                converted_barSect.OffsetPoint = sect_D.OffsetPoint;

                // 단면형상 관련 항목
                converted_barSect.SectI = DataConvert_SectionDB_SectBase(sect_D.SectI);
                converted_barSect.SectJ = DataConvert_SectionDB_SectBase(sect_D.SectJ);
                converted_barSect.Lytype = sect_D.Lytype;
                converted_barSect.Lztype = sect_D.Lztype;
                converted_barSect.SRCtype = sect_D.SRCtype;

                converted_barSect.Matl_Elast = sect_D.Matl_Elast;
                converted_barSect.Matl_Density = sect_D.Matl_Density;
                converted_barSect.Matl_Poisson_S = sect_D.Matl_Poisson_S;
                converted_barSect.Matl_Poisson_C = sect_D.Matl_Poisson_C;
                converted_barSect.Matl_StiffFactor = sect_D.Matl_StiffFactor;
                // Perimeters are lengths, so they are scaled linearly by M_mm, like the other
                // length fields in these converters.
                converted_barSect.PeriIn = sect_D.PeriIn * M_mm;
                converted_barSect.PeriOut = sect_D.PeriOut * M_mm;
                converted_barSect.BuiltUpFlag = sect_D.BuiltUpFlag;

                // 일반 단면제원
                converted_barSect.Symmetric = sect_D.Symmetric;
                converted_barSect.OffsetCenter = sect_D.OffsetCenter;
                converted_barSect.HorzOffsetOpt = sect_D.HorzOffsetOpt;
                converted_barSect.VertOffsetOpt = sect_D.VertOffsetOpt;
                // A type-3 "GEN" section is turned into a type-1 "SB" section whose two sizes come
                // from the SectI stiffness; this needs SectI already converted, which is done
                // above.
                if (converted_barSect.SType == 3 && converted_barSect.Shape.Equals("GEN"))
                {
                    if (hasPlateType)
                    {
                        hasPlateType = false;
                        NORBEVIA.UIProcess.Base.MessageBoxEx.ShowWarning(NORBEVIA.Resource.TC._K("'GEN' section is converted to plate-sb"));
                    }
                    converted_barSect.SType = 1;
                    converted_barSect.Shape = "SB";
                    // For a b × h rectangle I = b·h³/12 and A = b·h, so I·12/A = h²; e.g. b = 200,
                    // h = 400 gives 200·400³/12·12/80000 = 160000, whose square root 400 is the
                    // depth. Values are already scaled, so the result is in DB units.
                    double thickYy = converted_barSect.SectI.Stiffness.Ryy * 12 / converted_barSect.SectI.Stiffness.Area;
                    double thickZz = converted_barSect.SectI.Stiffness.Rzz * 12 / converted_barSect.SectI.Stiffness.Area;
                    // Each thickness is rounded to a whole number before being stored in Size[0]
                    // and Size[1].
                    double thickY = System.Math.Round(System.Math.Pow(thickYy, 0.5), 0);
                    double thickZ = System.Math.Round(System.Math.Pow(thickZz, 0.5), 0);
                    converted_barSect.SectI.Size[0] = thickY;
                    converted_barSect.SectI.Size[1] = thickZ;
                }

                // Offset arrays are copied element by element with M_mm scaling only when present;
                // when null the converted section keeps its default value.
                if (sect_D.UserDefOffsetY != null)
                {
                    converted_barSect.UserDefOffsetY = new double[sect_D.UserDefOffsetY.Length];
                    for (int i = 0; i < sect_D.UserDefOffsetY.Length; ++i)
                        converted_barSect.UserDefOffsetY[i] = sect_D.UserDefOffsetY[i] * M_mm;
                }
                if (sect_D.UserDefOffsetZ != null)
                {
                    converted_barSect.UserDefOffsetZ = new double[sect_D.UserDefOffsetZ.Length];
                    for (int i = 0; i < sect_D.UserDefOffsetZ.Length; ++i)
                        converted_barSect.UserDefOffsetZ[i] = sect_D.UserDefOffsetZ[i] * M_mm;
                }
                converted_barSect.ConsiderShearDeform = sect_D.ConsiderShearDeform;

                // 단면 특성들
                converted_barSect.Stiffness = DataConvert_SectionDB_Stiffness(sect_D.Stiffness);
                converted_barSect.Design = DataConvert_SectionDB_Design(sect_D.Design);

                // Called last so the perimeters are derived from the final shape and sizes,
                // including the GEN-to-SB change.
                converted_barSect.CalcPeriInOut();

                // 데이터를 Information DB에 저장한다.
                DBMS.AppDB.DataClass.DBManager.Instance.AddBarSection((int)sect_K.Value, converted_barSect);

            }

        }

        //=====================================================================================//
        // 횡방형상 DB객체 생성
        //=====================================================================================//
        private T_SECT_SECTBASE_D DataConvert_SectionDB_SectBase(S_SECT_SECTBASE_D sDataBase)
        {
            DBMS.AppDB.DataClass.Section.T_SECT_SECTBASE_D db = new T_SECT_SECTBASE_D();

            // Null strings become empty strings, so the DB object never receives a null name or
            // shape.
            db.Shape = sDataBase.Shape == null ? "" : sDataBase.Shape;
            db.DBName = sDataBase.DBName == null ? "" : sDataBase.DBName;
            db.SName = sDataBase.SName == null ? "" : sDataBase.SName;
            db.SName2 = sDataBase.SName2 == null ? "" : sDataBase.SName2;
            // Sizes are lengths and are scaled by M_mm; when Size is null the DB object keeps
            // whatever its constructor set.
            if (sDataBase.Size != null)
            {
                db.Size = new double[sDataBase.Size.Length];
                for (int i = 0; i < sDataBase.Size.Length; ++i)
                    db.Size[i] = sDataBase.Size[i] * M_mm;
            }
            db.PeriIn = sDataBase.PeriIn * M_mm;
            db.PeriOut = sDataBase.PeriOut * M_mm;
            db.BuiltUpFlag = sDataBase.BuiltUpFlag;

            db.Stiffness = DataConvert_SectionDB_Stiffness(sDataBase.Stiffness);
            db.Design = DataConvert_SectionDB_Design(sDataBase.Design);

            return db;
        }

        //=====================================================================================//
        // 강성정보 DB객체 생성
        //=====================================================================================//
        private T_SECT_STIFFNESS DataConvert_SectionDB_Stiffness(S_SECT_STIFFNESS sStif)
        {
            DBMS.AppDB.DataClass.Section.T_SECT_STIFFNESS db = new T_SECT_STIFFNESS();
            // Areas (Area, Asy, Asz, WArea) scale with M_mm², second moments (Rxx, Ryy, Rzz) with
            // M_mm⁴, and distances (C.., Q.., dx/dy) linearly with M_mm; e.g. with M_mm = 0.001 an
            // area of 80000 becomes 0.08.
            db.Area = sStif.Area * System.Math.Pow(M_mm, 2);
            db.Asy = sStif.Asy * System.Math.Pow(M_mm, 2);
            db.Asz = sStif.Asz * System.Math.Pow(M_mm, 2);
            db.Rxx = sStif.Rxx * System.Math.Pow(M_mm, 4);
            db.Ryy = sStif.Ryy * System.Math.Pow(M_mm, 4);
            db.Rzz = sStif.Rzz * System.Math.Pow(M_mm, 4);
            db.Cyp = sStif.Cyp * M_mm;
            db.Cym = sStif.Cym * M_mm;
            db.Czp = sStif.Czp * M_mm;
            db.Czm = sStif.Czm * M_mm;
            db.Qyb = sStif.Qyb * M_mm;
            db.Qzb = sStif.Qzb * M_mm;
            db.WArea = sStif.WArea * System.Math.Pow(M_mm, 2);
            db.dx1 = sStif.dx1 * M_mm;
            db.dy1 = sStif.dy1 * M_mm;
            db.dx2 = sStif.dx2 * M_mm;
            db.dy2 = sStif.dy2 * M_mm;
            db.dx3 = sStif.dx3 * M_mm;
            db.dy3 = sStif.dy3 * M_mm;
            db.dx4 = sStif.dx4 * M_mm;
            db.dy4 = sStif.dy4 * M_mm;

            return db;
        }

        //=====================================================================================//
        // 설계추가정보 DB객체 생성
        //=====================================================================================//
        private T_SECT_DESIGN DataConvert_SectionDB_Design(S_SECT_DESIGN sDgn)
        {
            DBMS.AppDB.DataClass.Section.T_SECT_DESIGN db = new T_SECT_DESIGN();
            // Only the centroid distances YBar and ZBar are scaled; all other design values are
            // copied unchanged.
            db.YBar = sDgn.YBar * M_mm;
            db.ZBar = sDgn.ZBar * M_mm;
            db.Syy = sDgn.Syy;
            db.Szz = sDgn.Szz;
            db.Zyy = sDgn.Zyy;
            db.Zzz = sDgn.Zzz;
            db.Roy = sDgn.Roy;
            db.Roz = sDgn.Roz;
            db.Cwp = sDgn.Cwp;
            db.TanA = sDgn.TanA;
            db.Rop = sDgn.Rop;
            db.XO = sDgn.XO;
            db.RO = sDgn.RO;
            db.Beta = sDgn.Beta;
            return db;
        }

        //=====================================================================================//
        // 슬래브@격자 상세 DB에 넣기
        //=====================================================================================//
        private bool DataConvert_MeshedSlab()
        {
            //0개일 경우는 return
            if (cMeshedSlab.Count() < 1)
                return true;

            S_MeshedSlab_K key;
            key = default(S_MeshedSlab_K);
            S_MeshedSlab_D data;
            data = default(S_MeshedSlab_D);
            IDictionaryEnumerator dic = cMeshedSlab.GetDicEnumerator();

            // All slab keys already in the DB; each contour's neutral SlabKey is matched against
            // the entity number inside these unique IDs, so slabs are expected to be stored before
            // this runs.
            DBMS.AppDB.DataClass.Types.T_Key_List slabKeys = new DBMS.AppDB.DataClass.Types.T_Key_List();
            DBMS.AppDB.DataClass.DBManager.Instance.GetSlabAllKeys(ref slabKeys);

            // Groups meshed-slab records into one contour per slab, rebar, location and direction,
            // keyed by text such as "12/3/0/1".
            Dictionary<string, DBMS.AppDB.DataClass.Model.SlabContour> dic_contours = new Dictionary<string, DBMS.AppDB.DataClass.Model.SlabContour>();
            while (dic.MoveNext())
            {
                key = (S_MeshedSlab_K)dic.Key;
                data = (S_MeshedSlab_D)dic.Value;
                string contourkey = string.Format("{0}/{1}/{2}/{3}", data.SlabKey, data.SlabRebarKey, data.Location, data.Direction);
                if (!dic_contours.ContainsKey(contourkey))
                {
                    DBMS.AppDB.DataClass.Model.SlabContour contour2 = new DBMS.AppDB.DataClass.Model.SlabContour();

                    //슬래브 키 연결
                    foreach (int entityKey in slabKeys)
                    {
                        // The first DB slab whose entity number equals data.SlabKey is linked; if
                        // none matches, SlabKey keeps its default value.
                        if (DBMS.AppDB.DataClass.Const.GetEntityNumFromUniqueID(entityKey) == data.SlabKey)
                        {
                            contour2.SlabKey = entityKey;
                            break;
                        }
                    }
                    //철근 키 연결
                    contour2.SlabRebarKey = data.SlabRebarKey;
                    //주근인지 부근인지 판단한다
                    contour2.IsMainDirection = data.Direction == 0;
                    //상부근인지 하부근인지 판단한다
                    contour2.RebarLocation = (DBMS.AppDB.DataClass.Model.SlabRebarLocation)data.Location;
                    dic_contours.Add(contourkey, contour2);
                }
                // Every record in a group adds its own outer boundary, scaled by M_mm, so one
                // contour can hold several boundaries.
                NORBEVIA.MathLib.Point3DList boundary2 = new NORBEVIA.MathLib.Point3DList();
                //경계영역을 계산한다
                foreach (DataConverter.Struct.Point3D pt in data.BoundaryPolygon)
                {
                    NORBEVIA.MathLib.Point3D bt = new NORBEVIA.MathLib.Point3D(pt.X * M_mm, pt.Y * M_mm, pt.Z * M_mm);
                    boundary2.Add(bt);
                }
                //내부영역을 계산한다
                foreach (DataConverter.Struct.Polygon polygon in data.InnerPolygonList)
                {
                    NORBEVIA.MathLib.Point3DList holeBoundary2 = new NORBEVIA.MathLib.Point3DList();
                    foreach (DataConverter.Struct.Point3D pt in polygon.Points)
                    {
                        NORBEVIA.MathLib.Point3D bt = new NORBEVIA.MathLib.Point3D(pt.X * M_mm, pt.Y * M_mm, pt.Z * M_mm);
                        holeBoundary2.Add(bt);
                    }
                    //어떤 경우는 내부홀도 동일해서 체크한다
                    if (!dic_contours[contourkey].HoleBoundaryList.Contains(holeBoundary2))
                        dic_contours[contourkey].HoleBoundaryList.Add(holeBoundary2);
                }
                dic_contours[contourkey].BoundaryList.Add(boundary2);
            }
            //겹치는 Boundary를 찾아 하나의 폴리곤으로 다시 만든다
            foreach (DBMS.AppDB.DataClass.Model.SlabContour contour in dic_contours.Values)
            {
                //Hole영역이 있는경우만 처리 한다
                if (contour.HoleBoundaryList.Count > 0)
                {
                    List<NORBEVIA.MathLib.Point2DList> holes2 = new List<Point2DList>();
                    //제대로 뚫는 영역인지 체크한다.( 자주들어온다...)
                    foreach (NORBEVIA.MathLib.Point3DList hole in contour.HoleBoundaryList)
                    {
                        foreach (NORBEVIA.MathLib.Point3DList bnd in contour.BoundaryList)
                        {
                            // A hole is kept only if CheckInside reports it inside at least one of
                            // the contour's boundaries; the inner break keeps a hole from being
                            // added once per enclosing boundary.
                            if (NORBEVIA.MathLib.Topology.CheckInside(bnd.ToPoint2DList, hole.ToPoint2DList))
                            {
                                holes2.Add(hole.ToPoint2DList);
                                break;
                            }
                        }
                    }
                    //일시적으로 홀을 제거한다
                    contour.HoleBoundaryList.Clear();
                    //홀이 있는 경우만 처리 한다
                    if (holes2.Count > 0)
                    {
                        //홀로부터 Concave Polygon을 만든다
                        Point2DList[] holes3 = holes2.ToArray();
                        // MergePolygon combines the kept holes into the resulting polygons; the
                        // output replaces the input list and may hold a different number of
                        // polygons.
                        holes3 = NORBEVIA.MathLib.Topology.MergePolygon(holes3);
                        contour.HoleBoundaryList.Clear();
                        foreach (var pointList in holes3)
                        {
                            NORBEVIA.MathLib.Point3DList adding = new NORBEVIA.MathLib.Point3DList();
                            foreach (NORBEVIA.MathLib.Point2D pt in pointList)
                            {
                                // The merged holes are rebuilt from 2D points, so they hold only
                                // what the Point3D constructor builds from a Point2D, not the
                                // original Z values.
                                adding.Add(new NORBEVIA.MathLib.Point3D(pt));
                            }
                            contour.HoleBoundaryList.Add(adding);
                        }
                    }
                }
                //DB에 넣는다
                int key_contour = DBMS.AppDB.DataClass.DBManager.Instance.GetSlabContourCount() + 1;
                DBMS.AppDB.DataClass.DBManager.Instance.AddSlabContour(key_contour, contour);
            }
            // Returns true in every path, including when there are no meshed-slab records.
            return true;
        }
        //=====================================================================================//
        // 슬래브@철근 상세 DB에 넣기
        //=====================================================================================//
        private bool DataConvert_SlabRebar()
        {
            //0개일 경우는 return
            if (cSlabRebar.Count() < 1)
                return true;

            S_SlabRebar_K key;
            key = default(S_SlabRebar_K);
            S_SlabRebar_D data;
            data = default(S_SlabRebar_D);
            IDictionaryEnumerator dic = cSlabRebar.GetDicEnumerator();
            while (dic.MoveNext())
            {
                key = (S_SlabRebar_K)dic.Key;
                data = (S_SlabRebar_D)dic.Value;
                //하나의 슬래브철근에 대한 DBMS를 생성한다 .
                DBMS.AppDB.DataClass.Rebar.SlabRebar slabreber = new DBMS.AppDB.DataClass.Rebar.SlabRebar();

                //슬래브철근은 경간추가근을 없앴다. .
                slabreber.CoverDepth = data.CoverDepth * M_mm;

                // A positive diameter is mapped through GetRebarP and GetCurrentRebar to the
                // current rebar value; otherwise spacing is set to 0 and the diameter to an empty
                // string, so that layer is stored as absent.
                if (data.Diameter_Add1 > 0 && data.Diameter_Add1 > 0)
                {
                    slabreber.SpaceAdd1 = data.Spacing_Add1 * M_mm;
                    slabreber.DiaAdd1 = DBMS.AppDB.DataClass.ParaManager.Instance.GetCurrentRebar(DBMS.AppDB.DataClass.ParaManager.Instance.GetRebarP(data.Diameter_Add1));
                }
                else
                {
                    slabreber.SpaceAdd1 = 0;
                    slabreber.DiaAdd1 = string.Empty;
                }
                if (data.Diameter_Add2 > 0 && data.Diameter_Add2 > 0)
                {
                    slabreber.SpaceAdd2 = data.Spacing_Add2 * M_mm;
                    slabreber.DiaAdd2 = DBMS.AppDB.DataClass.ParaManager.Instance.GetCurrentRebar(DBMS.AppDB.DataClass.ParaManager.Instance.GetRebarP(data.Diameter_Add2));
                }
                else
                {
                    slabreber.SpaceAdd2 = 0;
                    slabreber.DiaAdd2 = string.Empty;
                }
                if (data.Diameter_Basic > 0 && data.Diameter_Basic > 0)
                {
                    slabreber.SpaceBasic = data.Spacing_Basic * M_mm;
                    slabreber.DiaBasic = DBMS.AppDB.DataClass.ParaManager.Instance.GetCurrentRebar(DBMS.AppDB.DataClass.ParaManager.Instance.GetRebarP(data.Diameter_Basic));
                }
                else
                {
                    slabreber.SpaceBasic = 0;
                    slabreber.DiaBasic = string.Empty;
                }
                // The colour is copied as given, and the record is stored under the neutral
                // slab-rebar key.
                slabreber.RGB = data.RGBColor;

                DBMS.AppDB.DataClass.DBManager.Instance.AddSlabRebar((int)key.Value, slabreber);
            }
            return true;
        }
        //=====================================================================================//
        // 슬래브@개구부 상세 DB에 넣기
        //=====================================================================================//
        private bool DataConvert_SlabOpening()
        {
            //0개일 경우는 return
            if (cSlabOpening.Count() < 1)
                return true;

            S_SlabOpening_K key;
            key = default(S_SlabOpening_K);
            S_SlabOpening_D data;
            data = default(S_SlabOpening_D);
            IDictionaryEnumerator dic = cSlabOpening.GetDicEnumerator();
            while (dic.MoveNext())
            {
                key = (S_SlabOpening_K)dic.Key;
                data = (S_SlabOpening_D)dic.Value;
                //하나의 슬래브개구부에 대한 DBMS를 생성한다 .
                DBMS.AppDB.DataClass.Model.SlabOpening element = new DBMS.AppDB.DataClass.Model.SlabOpening();

                // The lowest boundary Z, still in neutral units, picks the storey through
                // GetFloorKey; with an empty boundary it stays double.MaxValue.
                double minZ = double.MaxValue;
                foreach (var pt in data.Boundary)
                {
                    minZ = System.Math.Min(minZ, pt.Z);
                    // Boundary points are scaled by M_mm, while minZ above is taken from the
                    // unscaled Z.
                    NORBEVIA.MathLib.Point3D point = new NORBEVIA.MathLib.Point3D(pt.X * M_mm, pt.Y * M_mm, pt.Z * M_mm);
                    element.Boundary.Add(point);
                }
                element.FloorKey = GetFloorKey(minZ);

                DBMS.AppDB.DataClass.DBManager.Instance.AddSlabOpening((int)key.Value, element);
            }
            return true;
        }
        //=====================================================================================//
        // 슬래브 상세 DB에 넣기
        //=====================================================================================//
        private bool DataConvert_SlabDB()
        {
            //0개일 경우는 return
            if (cSlabMember.Count() < 1)
                return true;

            S_SlabMember_K key;
            key = default(S_SlabMember_K);
            S_SlabMember_D data;
            data = default(S_SlabMember_D);
            IDictionaryEnumerator dic = cSlabMember.GetDicEnumerator();
            while (dic.MoveNext())
            {
                key = (S_SlabMember_K)dic.Key;
                data = (S_SlabMember_D)dic.Value;
                //하나의 슬래브에 대한 DBMS를 생성한다 .
                DBMS.AppDB.DataClass.Model.Slab component = new DBMS.AppDB.DataClass.Model.Slab();
                component.Name = data.Name;

                // The opening keys are copied as given from the neutral slab, so they must match
                // keys used for the openings in the DB.
                component.OpeningKeyList.AddRange(data.SlabOpeningKeyList);

                component.MatID = data.MaterialKey;
                component.Thickness = data.Thickness * M_mm;
                // A slab with no boundary polygons is skipped and never stored; the name,
                // openings, material and thickness set above are discarded with it.
                if (data.BoundaryPolygonList.Length == 0) continue;

                double minZ = double.MaxValue;
                foreach (var polygon in data.BoundaryPolygonList)
                {
                    NORBEVIA.MathLib.Point3DList pointlist = new NORBEVIA.MathLib.Point3DList();
                    foreach (var pt in polygon.Points)
                    {
                        // minZ tracks the lowest unscaled Z over every polygon and is later used
                        // to choose the slab's storey.
                        minZ = System.Math.Min(minZ, pt.Z);
                        NORBEVIA.MathLib.Point3D point = new NORBEVIA.MathLib.Point3D(pt.X * M_mm, pt.Y * M_mm, pt.Z * M_mm);
                        pointlist.Add(point);
                    }
                    component.BoundaryList.Add(pointlist);
                }
                // Main and sub directions are built in the XY plane (Z = 0) and normalised, so
                // only their in-plane angle is kept.
                component.DirectionMain = new NORBEVIA.MathLib.Vector(data.MainDirectionVector_X, data.MainDirectionVector_Y, 0).Normalize;
                component.DirectionSub = new NORBEVIA.MathLib.Vector(data.SubDirectionVector_X, data.SubDirectionVector_Y, 0).Normalize;

                //원래는 여러개지만지금은 하나로 본다(2010.06.08)
                int slabkey = (int)key.Value;
                // Scans every meshed-slab record for ones whose SlabKey equals this slab's neutral
                // key, and uses their linked rebar records to fill the slab's top and bottom
                // rebar.
                IDictionaryEnumerator rebarIter = cMeshedSlab.GetDicEnumerator();
                while (rebarIter.MoveNext())
                {
                    S_MeshedSlab_D extData = (S_MeshedSlab_D)rebarIter.Value;
                    if (extData.SlabKey == slabkey)
                    {
                        // Direction 0 is main and Location 0 is top; every other value counts as
                        // sub or bottom.
                        bool isMain = extData.Direction == 0;
                        bool isTop = extData.Location == 0;
                        DataConverter.Struct.S_SlabRebar_K keyTemp = new DataConverter.Struct.S_SlabRebar_K();
                        keyTemp.Value = (uint)extData.SlabRebarKey;
                        DataConverter.Struct.S_SlabRebar_D dataTemp = new DataConverter.Struct.S_SlabRebar_D();
                        // Records whose rebar key is not found in cSlabRebar are skipped; when
                        // several records match the same location and direction, the last one
                        // enumerated wins.
                        if (cSlabRebar.Get(keyTemp, ref dataTemp))
                        {
                            if (isTop)
                            {
                                // A zero basic diameter leaves the slab's existing top diameter as
                                // it is, while the spacing is still set.
                                if (dataTemp.Diameter_Basic != 0)
                                {
                                    component.DiaTop = DBMS.AppDB.DataClass.ParaManager.Instance.GetCurrentRebar(DBMS.AppDB.DataClass.ParaManager.Instance.GetRebarP(dataTemp.Diameter_Basic));
                                }
                                if (isMain)
                                {
                                    component.SpaceTopMain = dataTemp.Spacing_Basic * M_mm;
                                }
                                else
                                {
                                    component.SpaceTopSub = dataTemp.Spacing_Basic * M_mm;
                                }
                            }
                            else
                            {
                                // Bottom layer: same rules as the top, writing DiaBot and the
                                // bottom main or sub spacing.
                                if (dataTemp.Diameter_Basic != 0)
                                {
                                    component.DiaBot = DBMS.AppDB.DataClass.ParaManager.Instance.GetCurrentRebar(DBMS.AppDB.DataClass.ParaManager.Instance.GetRebarP(dataTemp.Diameter_Basic));
                                }
                                if (isMain)
                                {
                                    component.SpaceBotMain = dataTemp.Spacing_Basic * M_mm;
                                }
                                else
                                {
                                    component.SpaceBotSub = dataTemp.Spacing_Basic * M_mm;
                                }
                            }
                        }
                    }
                }

                // The storey comes from the slab's lowest unscaled Z, and GetSlabID combines it
                // with the neutral slab key to form the DB ID used by AddSlab.
                int storyKey = GetFloorKey(minZ);
                int iDB = DBMS.AppDB.DataClass.DBManager.Instance.GetSlabID(storyKey, (int)key.Value);
                DBMS.AppDB.DataClass.DBManager.Instance.AddSlab(iDB, component);

            }
            // Returns true in every path; slabs skipped for having no boundary do not change the
            // result.
            return true;
        }

    }

}
