/*
 * Converts the neutral-format model collections (floors, nodes, bar sections, meshed slabs, slab
 * rebar, slab openings and slab members) into DBManager records, scaling lengths by M_mm along the
 * way. Node conversion first assigns each node a floor key from its Z, then merges nodes that
 * share an XY position into one database node, recording the mapping in _nodeKeyTable. Bar
 * sections are rebuilt field by field through helper converters for the section base, stiffness
 * and design data, and a mirrored copy can be added under a free id recorded in
 * _mirrorSectionTable. DataConvert_MeshedSlab resolves slab keys from slabs already stored in
 * DBManager, so the slabs must be added before it runs.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DataConverter.Class;
using DataConverter.Struct;
using DataConverter.Record;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Model.Enums;
using NORBEVIA.MathLib;
using NORBEVIA.UIProcess.Base;
using DBMS;
using NORBEVIA.Resource;
using Point3D = NORBEVIA.MathLib.Point3D;

namespace DataConverter
{
    public partial class NeutralData_ACI
    {
        /// <summary>
        /// Returns true as soon as one key in keyList names a BemSpan whose Kind EntityKindFinder
        /// classifies as a girder, and false for an empty list or when none does. The same bem
        /// variable is refilled by ref on each iteration.
        /// </summary>
        bool ExistMainMemberFromBemSpans(T_Key_List keyList)
        {
            BemSpan bem=null;
            foreach(int key in keyList)
            {
                DBManager.Instance.GetBemSpan(key,ref bem);
                if(EntityKindFinder.IsGirder(bem.Kind))
                    return true;
            }

            return false;
        }

        public void TestAxisCreation()
        {
            // Generate(2) runs between BeginTransaction and CommitTransaction, so its writes are
            // grouped under the "Test Data" transaction, which is of the not-undoable type.
            DBManager.Instance.BeginTransaction("Test Data", TRTYPE.D_TR_TYPE_NOTUNDOREDO);
            
            Generate(2);


            DBManager.Instance.CommitTransaction();

               
        }


        /// <summary>
        /// Sets FloorKey on every node in cNode that it can place. The first pass matches node Z to
        /// a story level within ELEV_TOLERANCE. Each remaining node gets the highest floor whose
        /// level is at or below its Z. Example: levels 0, 3000 and 6000, node Z 4500, so the floor
        /// at 3000 is chosen. A node below the lowest level matches nothing and keeps its FloorKey.
        /// </summary>
        void DataConvert_FloorKeyIntoNode()
        {
            double ELEV_TOLERANCE = 1.0e-4;
            int count = cFloor.Count();
            double[] arrStoryLevel = new double[count];
            S_Floor_K[] arrFloorKey = new S_Floor_K[count];
            R_Floor rFloor = new R_Floor();

            IDictionaryEnumerator enumFloor = cFloor.GetDicEnumerator();
            while (enumFloor.MoveNext())
            {
                // count is decremented before use, so the arrays fill from the last index down to
                // 0. Index ii always pairs a floor key with its own story level.
                arrFloorKey[--count] = (S_Floor_K)enumFloor.Key;
                rFloor.Data = (S_Floor_D)enumFloor.Value;
                arrStoryLevel[count] = rFloor.Data.StoryLevel;
            }

            ArrayList notDefinedKeyArray = new ArrayList();
            ArrayList notDefinedDataArray = new ArrayList();
            ArrayList definedPairArray = new ArrayList();
            IDictionaryEnumerator enumNode = cNode.GetDicEnumerator();
            while (enumNode.MoveNext())
            {
                R_Node rNode = new R_Node();
                rNode.Key = (S_Node_K)enumNode.Key;
                rNode.Data = (S_Node_D)enumNode.Value;

                bool isDefined = false;
                // The first level within tolerance wins, so of two floors whose levels are closer
                // than 1e-4, only the one reached first is ever assigned by this pass.
                for (int ii = 0; ii < arrStoryLevel.Length; ii++)
                {
                    if (Math.Abs(arrStoryLevel[ii] - rNode.Data.Z) < ELEV_TOLERANCE)
                    {
                        rNode.Data.FloorKey = arrFloorKey[ii];
                        // Matches are collected as key/data pairs and written back only after the
                        // loop, so that cNode is not modified while enumNode is still iterating
                        // over it.
                        System.Web.UI.Pair pair = new System.Web.UI.Pair(rNode.Key, rNode.Data);
                        definedPairArray.Add(pair);
                        isDefined = true;
                        break;
                    }
                }
                if (!isDefined)
                {
                    notDefinedKeyArray.Add(rNode.Key);
                    notDefinedDataArray.Add(rNode.Data);
                }
            }

            for (int ii = 0; ii < definedPairArray.Count; ii++)
            {
                System.Web.UI.Pair pair = (System.Web.UI.Pair)definedPairArray[ii];
                cNode.Modify((S_Node_K)pair.First, (S_Node_D)pair.Second);
            }
            // Sorting is needed only by the fallback below, which relies on levels ascending by
            // index. It happens after the exact-match pass has already used the unsorted arrays.
            if (notDefinedKeyArray.Count > 0)
            {
                //층을 레벨 순으로 정렬
                for (int i = 0; i < arrStoryLevel.Length; i++)
                {
                    // Bubble sort that moves smaller levels toward index 0. It swaps the floor key
                    // together with its level, so each level stays paired with its key. Example:
                    // levels [6000, 0, 3000] become [0, 3000, 6000].
                    for (int j = arrStoryLevel.Length - 1; j >= i + 1; j--)
                    {
                        double storylevel1 = arrStoryLevel[j];
                        S_Floor_K flookey1 = arrFloorKey[j];
                        double storylevel2 = arrStoryLevel[j - 1];
                        S_Floor_K flookey2 = arrFloorKey[j - 1];
                        if (storylevel1 < storylevel2)
                        {
                            //자리바꾸기
                            arrStoryLevel[j] = storylevel2;
                            arrFloorKey[j] = flookey2;
                            arrStoryLevel[j - 1] = storylevel1;
                            arrFloorKey[j - 1] = flookey1;
                        }
                    }
                }
                for (int ii = 0; ii < notDefinedKeyArray.Count; ii++)
                {
                    S_Node_K key = (S_Node_K)notDefinedKeyArray[ii];
                    S_Node_D data = (S_Node_D)notDefinedDataArray[ii];
                    // Scanning from the highest level down, the first level not above Z is the
                    // nearest floor below the node. The break stops lower floors from overwriting
                    // it.
                    for (int j = arrStoryLevel.Length - 1; j >= 0; j--)
                    {
                        if (data.Z >= arrStoryLevel[j])
                        {
                            data.FloorKey = arrFloorKey[j];
                            cNode.Modify(key, data);
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds _nodeKeyTable, a new table on each call, which maps each neutral node key to a
        /// database node id. Nodes with the same X and Y, compared as six-decimal strings, share
        /// the id of the first such node met, so Z is ignored. Only that first node is written with
        /// AddNode. Example: node 5 at (1000, 2000, 0) and node 9 at (1000, 2000, 3000) both map to
        /// GetNodeID(5), and only one Node is added.
        /// </summary>
        void DataConvert_NodeDB()
        {
            S_Node_K keyNode = new S_Node_K();
            S_Node_D dataNode = new S_Node_D();

            IDictionaryEnumerator enumNode = cNode.GetDicEnumerator();

            _nodeKeyTable = new Hashtable();
            Hashtable nodeLocationTable = new Hashtable();
            while (enumNode.MoveNext())
            {
                keyNode = (S_Node_K)enumNode.Key;
                dataNode = (S_Node_D)enumNode.Value;

                // For X = 1000 and Y = 2000 this gives "x 1000.000000 y 2000.000000". Coordinates
                // that round to the same six decimals fall on the same node.
                string location = string.Format("x {0} y {1}",
                    dataNode.X.ToString("F6"), dataNode.Y.ToString("F6"));

                if (nodeLocationTable.Contains(location))
                {
                    int nodeId = (int)nodeLocationTable[location];
                    _nodeKeyTable.Add(keyNode.Value, nodeId);
                }
                else
                {
                    int nodeId = DBManager.Instance.GetNodeID(
                        (int)keyNode.Value);

                    _nodeKeyTable.Add(keyNode.Value, nodeId);
                    nodeLocationTable.Add(location, nodeId);

                    // Only X and Y are scaled and stored. The neutral key value is passed along
                    // with them.
                    Node norbeviaNode = new Node(dataNode.X * M_mm,
                        dataNode.Y * M_mm, (int)keyNode.Value);
                    DBManager.Instance.AddNode(nodeId, norbeviaNode);
                }
            }
        }

        /// <summary>
        /// Adds a copy of bar section sectID in which each pair of I-end and J-end Size entries is
        /// swapped: [a, b, c, d] becomes [b, a, d, c]. All other properties are copied unchanged.
        /// The copy goes under the first unused id above sectID, and _mirrorSectionTable records
        /// sectID mapped to that id. The Size arrays are expected to have even length, since Size[i
        /// + 1] is read for every even i.
        /// </summary>
        void AddMirroredBarSectionDB(int sectID)
        {
            BarSection bs = null;
            DBManager.Instance.GetBarSection(sectID, ref bs);
            BarSection mirSection = new BarSection();
            mirSection.SType = bs.SType;
            mirSection.SName = bs.SName;
            mirSection.Shape = bs.Shape;
            mirSection.OffsetPoint = bs.OffsetPoint;
            mirSection.SectI = bs.SectI.Clone();

            for (int i = 0; i < bs.SectI.Size.Length; i += 2)
            {
                mirSection.SectI.Size[i] = bs.SectI.Size[i + 1];
                mirSection.SectI.Size[i + 1] = bs.SectI.Size[i];
            }

            mirSection.SectJ = bs.SectJ.Clone();

            for (int i = 0; i < bs.SectJ.Size.Length; i += 2)
            {
                mirSection.SectJ.Size[i] = bs.SectJ.Size[i + 1];
                mirSection.SectJ.Size[i + 1] = bs.SectJ.Size[i];
            }

            mirSection.Lytype = bs.Lytype;
            mirSection.Lztype = bs.Lztype;
            mirSection.SRCtype = bs.SRCtype;
            mirSection.Matl_Elast = bs.Matl_Elast;
            mirSection.Matl_Density = bs.Matl_Density;
            mirSection.Matl_Poisson_S = bs.Matl_Poisson_S;
            mirSection.Matl_Poisson_C = bs.Matl_Poisson_C;
            mirSection.Matl_StiffFactor = bs.Matl_StiffFactor;
            mirSection.PeriIn = bs.PeriIn;
            mirSection.PeriOut = bs.PeriOut;
            mirSection.BuiltUpFlag = bs.BuiltUpFlag;
            mirSection.Symmetric = bs.Symmetric;
            mirSection.OffsetCenter = bs.OffsetCenter;
            mirSection.HorzOffsetOpt = bs.HorzOffsetOpt;
            mirSection.VertOffsetOpt = bs.VertOffsetOpt;
            mirSection.UserDefOffsetY = bs.UserDefOffsetY;
            mirSection.UserDefOffsetZ = bs.UserDefOffsetZ;

            mirSection.ConsiderShearDeform = bs.ConsiderShearDeform;
            mirSection.Stiffness = bs.Stiffness;
            mirSection.Design = bs.Design;
            // CalcPeriInOut is called only after every field is set, the same order
            // DataConvert_BarSectionDB uses.
            mirSection.CalcPeriInOut();

            // The search covers the GetBarSectionCount() ids after sectID. If section ids are
            // distinct, sectID itself is one of the stored sections, so at most count − 1 of these
            // ids can be taken and one must be free. Example: 3 sections with ids 1, 2 and 3,
            // sectID 1, so ids 2 to 4 are checked and 4 is used.
            for (int i = sectID + 1; i <= sectID + DBManager.Instance.GetBarSectionCount(); i++)
            {
                BarSection newSection = null;
                if (!DBManager.Instance.GetBarSection(i, ref newSection))
                {
                    DBManager.Instance.AddBarSection(i, mirSection);
                    _mirrorSectionTable.Add(sectID, i);
                    break;
                }
            }
        }

        /// <summary>
        /// Writes each cSection entry not listed in exceptSectionKeys to DBManager as a BarSection
        /// under the same key. Lengths are scaled by M_mm, and the I-end, J-end, stiffness and
        /// design parts go through the helper converters. An SType 3 "GEN" section is replaced by
        /// an SB shape sized from its I-end stiffness. The warning about this is shown at most once
        /// per call.
        /// </summary>
        void DataConvert_BarSectionDB(T_Key_List exceptSectionKeys)
        {
            S_Section_K keySection = new S_Section_K();
            S_Section_D dataSection = new S_Section_D();
            dataSection.Initialize();

            bool isFirst = true;
            IDictionaryEnumerator enumSection = cSection.GetDicEnumerator();
            while (enumSection.MoveNext())
            {
                keySection = (S_Section_K)enumSection.Key;
                dataSection = (S_Section_D)enumSection.Value;

                if (exceptSectionKeys.Contains((int)keySection.Value))
                    continue;

                BarSection section = new BarSection();
                section.SType = dataSection.SType;
                section.SName = dataSection.SName;
                section.Shape = dataSection.Shape;
                section.OffsetPoint = dataSection.OffsetPoint;
                section.SectI = DataConvert_SectionDB_SectBase(dataSection.SectI);
                section.SectJ = DataConvert_SectionDB_SectBase(dataSection.SectJ);
                section.Lytype = dataSection.Lytype;
                section.Lztype = dataSection.Lztype;
                section.SRCtype = dataSection.SRCtype;
                section.Matl_Elast = dataSection.Matl_Elast;
                section.Matl_Density = dataSection.Matl_Density;
                section.Matl_Poisson_S = dataSection.Matl_Poisson_S;
                section.Matl_Poisson_C = dataSection.Matl_Poisson_C;
                section.Matl_StiffFactor = dataSection.Matl_StiffFactor;
                section.PeriIn = dataSection.PeriIn * M_mm;
                section.PeriOut = dataSection.PeriOut * M_mm;
                section.BuiltUpFlag = dataSection.BuiltUpFlag;
                section.Symmetric = dataSection.Symmetric;
                section.OffsetCenter = dataSection.OffsetCenter;
                section.HorzOffsetOpt = dataSection.HorzOffsetOpt;
                section.VertOffsetOpt = dataSection.VertOffsetOpt;
                if (section.SType == 3 && section.Shape.Equals("GEN"))
                { //GEN 단면은 SB로 변환
                    if (isFirst)
                    {
                        isFirst = false;
                        MessageBoxEx.ShowWarning(TC._K("The Beam converted into H section temporarily in the process of designation.\nWe recommended that the Design Sections be registered individually after the convertion is completed."));
                    }
                    section.SType = 1;
                    section.Shape = "SB";
                    // For a solid rectangle, I = b·h³/12 and A = b·h, so 12·I/A = h² and its
                    // square root gives the depth. Rzz gives the width the same way. Example: b
                    // 300, h 600 gives Ryy 5.4e9 and Area 180000, so 12·Ryy/Area = 360000 and ho =
                    // 600. The values are already scaled by M_mm, so the rounding to whole numbers
                    // applies in converted units.
                    double ryy = section.SectI.Stiffness.Ryy * 12 / section.SectI.Stiffness.Area;
                    double rzz = section.SectI.Stiffness.Rzz * 12 / section.SectI.Stiffness.Area;
                    double ho = Math.Round(Math.Pow(ryy, 0.5), 0);
                    double bo = Math.Round(Math.Pow(rzz, 0.5), 0);
                    // Only the I-end sizes are overwritten. SectJ keeps the sizes converted from
                    // the source.
                    section.SectI.Size[0] = ho;
                    section.SectI.Size[1] = bo;
                }

                // An offset array is created only when the source has one. A null source array
                // leaves the BarSection's own default in place.
                if (dataSection.UserDefOffsetY != null)
                {
                    section.UserDefOffsetY = new double[dataSection.UserDefOffsetY.Length];
                    for (int i = 0; i < dataSection.UserDefOffsetY.Length; i++)
                    {
                        section.UserDefOffsetY[i] = dataSection.UserDefOffsetY[i] * M_mm;
                    }
                }
                if (dataSection.UserDefOffsetZ != null)
                {
                    section.UserDefOffsetZ = new double[dataSection.UserDefOffsetZ.Length];
                    for (int i = 0; i < dataSection.UserDefOffsetZ.Length; i++)
                    {
                        section.UserDefOffsetZ[i] = dataSection.UserDefOffsetZ[i] * M_mm;
                    }
                }

                section.ConsiderShearDeform = dataSection.ConsiderShearDeform;
                // The section-level Stiffness and Design are converted separately from the per-end
                // copies inside SectI and SectJ.
                section.Stiffness = DataConvert_SectionDB_Stiffness(dataSection.Stiffness);
                section.Design = DataConvert_SectionDB_Design(dataSection.Design);
                section.CalcPeriInOut();

                DBManager.Instance.AddBarSection((int)keySection.Value, section);
            }
        }
        /// <summary>
        /// Null strings become "", so later string use on the result need not test for null. Size
        /// is rebuilt and scaled only when present, otherwise it stays as a new T_SECT_SECTBASE_D
        /// has it. Perimeters, stiffness and design are scaled the same way as at section level.
        /// </summary>
        T_SECT_SECTBASE_D DataConvert_SectionDB_SectBase(S_SECT_SECTBASE_D sDataBase)
        {
            T_SECT_SECTBASE_D mDataBase = new T_SECT_SECTBASE_D();
            mDataBase.Shape = sDataBase.Shape == null ? "" : sDataBase.Shape;
            mDataBase.DBName = sDataBase.DBName == null ? "" : sDataBase.DBName;
            mDataBase.SName = sDataBase.SName == null ? "" : sDataBase.SName;
            mDataBase.SName2 = sDataBase.SName2 == null ? "" : sDataBase.SName2;
            if (sDataBase.Size != null)
            {
                mDataBase.Size = new double[sDataBase.Size.Length];
                for (int i = 0; i < sDataBase.Size.Length; i++)
                {
                    mDataBase.Size[i] = sDataBase.Size[i] * M_mm;
                }
            }
            mDataBase.PeriIn = sDataBase.PeriIn * M_mm;
            mDataBase.PeriOut = sDataBase.PeriOut * M_mm;
            mDataBase.BuiltUpFlag = sDataBase.BuiltUpFlag;
            mDataBase.Stiffness = DataConvert_SectionDB_Stiffness(sDataBase.Stiffness);
            mDataBase.Design = DataConvert_SectionDB_Design(sDataBase.Design);

            return mDataBase;
        }
        /// <summary>
        /// Each quantity is scaled by the power of M_mm that matches its dimension: areas (Area,
        /// Asy, Asz, WArea) by M_mm², the Rxx/Ryy/Rzz values by M_mm⁴, and the remaining distances
        /// by M_mm. Example: with a factor k, an area of 100 becomes 100·k² and an Ryy of 100
        /// becomes 100·k⁴.
        /// </summary>
        T_SECT_STIFFNESS DataConvert_SectionDB_Stiffness(S_SECT_STIFFNESS sStif)
        {
            T_SECT_STIFFNESS mStif = new T_SECT_STIFFNESS();
            mStif.Area = sStif.Area * Math.Pow(M_mm, 2);
            mStif.Asy = sStif.Asy * Math.Pow(M_mm, 2);
            mStif.Asz = sStif.Asz * Math.Pow(M_mm, 2);
            mStif.Rxx = sStif.Rxx * Math.Pow(M_mm, 4);
            mStif.Ryy = sStif.Ryy * Math.Pow(M_mm, 4);
            mStif.Rzz = sStif.Rzz * Math.Pow(M_mm, 4);
            mStif.Cyp = sStif.Cyp * M_mm;
            mStif.Cym = sStif.Cym * M_mm;
            mStif.Czp = sStif.Czp * M_mm;
            mStif.Czm = sStif.Czm * M_mm;
            mStif.Qyb = sStif.Qyb * M_mm;
            mStif.Qzb = sStif.Qzb * M_mm;
            mStif.WArea = sStif.WArea * Math.Pow(M_mm, 2);
            mStif.dx1 = sStif.dx1 * M_mm;
            mStif.dy1 = sStif.dy1 * M_mm;
            mStif.dx2 = sStif.dx2 * M_mm;
            mStif.dy2 = sStif.dy2 * M_mm;
            mStif.dx3 = sStif.dx3 * M_mm;
            mStif.dy3 = sStif.dy3 * M_mm;
            mStif.dx4 = sStif.dx4 * M_mm;
            mStif.dy4 = sStif.dy4 * M_mm;

            return mStif;
        }
        /// <summary>
        /// Only YBar and ZBar are scaled by M_mm. Every other design value is copied unchanged.
        /// </summary>
        T_SECT_DESIGN DataConvert_SectionDB_Design(S_SECT_DESIGN sDgn)
        {
            T_SECT_DESIGN mDgn = new T_SECT_DESIGN();
            mDgn.YBar = sDgn.YBar * M_mm;
            mDgn.ZBar = sDgn.ZBar * M_mm;
            mDgn.Syy = sDgn.Syy;
            mDgn.Szz = sDgn.Szz;
            mDgn.Zyy = sDgn.Zyy;
            mDgn.Zzz = sDgn.Zzz;
            mDgn.Roy = sDgn.Roy;
            mDgn.Roz = sDgn.Roz;
            mDgn.Cwp = sDgn.Cwp;
            mDgn.TanA = sDgn.TanA;
            mDgn.Rop = sDgn.Rop;
            mDgn.XO = sDgn.XO;
            mDgn.RO = sDgn.RO;
            mDgn.Beta = sDgn.Beta;

            return mDgn;
        }

        #region SlabRelated

        /// <summary>
        /// Merges meshed-slab pieces sharing slab key, rebar key, location and direction into one
        /// SlabContour. Each piece adds its outer polygon to BoundaryList and its holes to
        /// HoleBoundaryList. Holes lying inside no outer polygon are dropped, and the rest are
        /// merged by Topology.MergePolygon. Each contour is then stored in DBManager. Returns true
        /// in every case, including when there are no meshed slabs.
        /// </summary>
        bool DataConvert_MeshedSlab()
        {
            if (cMeshedSlab.Count() < 1)
            {
                return true;
            }

            S_MeshedSlab_K keyMeshedSlab = new S_MeshedSlab_K();
            S_MeshedSlab_D dataMeshedSlab = new S_MeshedSlab_D();

            IDictionaryEnumerator enumMeshedSlab = cMeshedSlab.GetDicEnumerator();

            T_Key_List slabKeys = new T_Key_List();
            DBManager.Instance.GetSlabAllKeys(ref slabKeys);

            //--여러 개의 mesh로 나뉘어져 있는 것을 하나의 contour로 변환
            Dictionary<string, SlabContour> tempDic = new Dictionary<string, SlabContour>();

            while (enumMeshedSlab.MoveNext())
            {
                keyMeshedSlab = (S_MeshedSlab_K)enumMeshedSlab.Key;
                dataMeshedSlab = (S_MeshedSlab_D)enumMeshedSlab.Value;

                // Pieces of the same slab with the same rebar, face and direction give an
                // identical key such as "12/3/0/1", so they accumulate into one contour.
                string masterKey =
                    string.Format("{0}/{1}/{2}/{3}",
                        dataMeshedSlab.SlabKey,
                        dataMeshedSlab.SlabRebarKey,
                        dataMeshedSlab.Location,
                        dataMeshedSlab.Direction);

                if (!tempDic.ContainsKey(masterKey))
                {
                    SlabContour tempContour = new SlabContour();

                    // SlabKey is taken from the first stored slab whose unique id has the neutral
                    // SlabKey as its entity number. If no stored slab matches, SlabKey stays at
                    // the new contour's default.
                    foreach (int contourKey in slabKeys)
                    {
                        if (Const.GetEntityNumFromUniqueID(contourKey) == dataMeshedSlab.SlabKey)
                        {
                            tempContour.SlabKey = contourKey;
                            break;
                        }
                    }

                    tempContour.SlabRebarKey = dataMeshedSlab.SlabRebarKey;
                    // Direction 0 means the main direction, and the raw Location value is cast
                    // straight to SlabRebarLocation.
                    tempContour.IsMainDirection = (dataMeshedSlab.Direction == 0 ? true : false);
                    tempContour.RebarLocation = (SlabRebarLocation)dataMeshedSlab.Location;

                    tempDic.Add(masterKey, tempContour);
                }

                //--update data
                Point3DList tempList = new Point3DList();
                foreach (DataConverter.Struct.Point3D tp in dataMeshedSlab.BoundaryPolygon)
                {
                    Point3D ttt = new Point3D(tp.X * M_mm, tp.Y * M_mm, tp.Z * M_mm);
                    tempList.Add(ttt);
                }


                foreach (DataConverter.Struct.Polygon tpp in dataMeshedSlab.InnerPolygonList)
                {
                    Point3DList holeList = new Point3DList();
                    foreach (DataConverter.Struct.Point3D tp in tpp.Points)
                    {
                        Point3D ttt = new Point3D(tp.X * M_mm, tp.Y * M_mm, tp.Z * M_mm);
                        holeList.Add(ttt);
                    }

                    // A hole is added only when HoleBoundaryList does not already contain it, so
                    // pieces that repeat a hole do not add it twice.
                    if (!tempDic[masterKey].HoleBoundaryList.Contains(holeList))
                        tempDic[masterKey].HoleBoundaryList.Add(holeList);
                }

                // Every piece adds its own outer polygon, so a contour built from several meshes
                // holds several boundaries.
                tempDic[masterKey].BoundaryList.Add(tempList);
            }


            //--경계 밖에 있는 홀은 제외함 --//
            foreach (SlabContour tempContour in tempDic.Values)
            {
                if (tempContour.HoleBoundaryList.Count > 0)
                {
                    List<Point2DList> consideredHoleList = new List<Point2DList>();
                    foreach (Point3DList holeList in tempContour.HoleBoundaryList)
                    {
                        foreach (Point3DList outerList in tempContour.BoundaryList)
                        {
                            // A hole is kept if it lies inside any one outer boundary. The break
                            // adds it once even when several boundaries contain it.
                            if (Topology.CheckInside(outerList.ToPoint2DList, holeList.ToPoint2DList))
                            {
                                consideredHoleList.Add(holeList.ToPoint2DList);
                                break;
                            }
                        }
                    }

                    // The list is cleared before being refilled, so when no hole lies inside a
                    // boundary the contour ends up with no holes.
                    tempContour.HoleBoundaryList.Clear();
                    if (consideredHoleList.Count > 0)
                    {
                        Point2DList[] mergedHoleList = consideredHoleList.ToArray();
                        mergedHoleList = Topology.MergePolygon(mergedHoleList); //중복된-동일위치에 겹쳐 있는  홀들을 제거!!
                        tempContour.HoleBoundaryList.Clear();
                        foreach (Point2DList holeList in mergedHoleList)
                        {
                            Point3DList temp = new Point3DList();
                            foreach (Point2D p in holeList)
                            {
                                // The merged holes come back as 2D point lists and are rebuilt as
                                // Point3D through the Point2D constructor.
                                temp.Add(new Point3D(p));
                            }
                            tempContour.HoleBoundaryList.Add(temp);
                        }
                    }
                }

                //--insert
                int contourKey = DBManager.Instance.GetSlabContourCount() + 1;
                DBManager.Instance.AddSlabContour(contourKey, tempContour);
            }

            return true;
        }

        /// <summary>
        /// Stores each cSlabRebar record as a SlabRebar under the same key, with cover and spacings
        /// scaled by M_mm. For each of the three layers (Add1, Add2, Basic), the spacing and the
        /// bar name, resolved through GetRebarP then GetCurrentRebar, are set only when the
        /// diameter is positive. Otherwise the spacing is set to 0 and the name to an empty string.
        /// </summary>
        bool DataConvert_SlabRebar()
        {
            if (cSlabRebar.Count() < 1)
            {
                return true;
            }
            S_SlabRebar_K keySlabRebar = new S_SlabRebar_K();
            S_SlabRebar_D dataSlabRebar = new S_SlabRebar_D();

            IDictionaryEnumerator enumSlabRebar = cSlabRebar.GetDicEnumerator();

            while (enumSlabRebar.MoveNext())
            {
                keySlabRebar = (S_SlabRebar_K)enumSlabRebar.Key;
                dataSlabRebar = (S_SlabRebar_D)enumSlabRebar.Value;

                SlabRebar tempRebar = new SlabRebar();

                tempRebar.CoverDepth = dataSlabRebar.CoverDepth * M_mm;
                // A zero or negative diameter marks the layer as absent, so its spacing is forced
                // to 0 even if the source holds a spacing.
                if (dataSlabRebar.Diameter_Add1 > 0 && dataSlabRebar.Diameter_Add1 > 0)
                {
                    tempRebar.SpaceAdd1 = dataSlabRebar.Spacing_Add1 * M_mm;
                    tempRebar.DiaAdd1 = ParaManager.Instance.GetCurrentRebar(
                        ParaManager.Instance.GetRebarP(dataSlabRebar.Diameter_Add1));
                }
                else
                {
                    tempRebar.SpaceAdd1 = 0;
                    tempRebar.DiaAdd1 = string.Empty;
                }

                if (dataSlabRebar.Diameter_Add2 > 0 && dataSlabRebar.Diameter_Add2 > 0)
                {
                    tempRebar.SpaceAdd2 = dataSlabRebar.Spacing_Add2 * M_mm;
                    tempRebar.DiaAdd2 = ParaManager.Instance.GetCurrentRebar(
                        ParaManager.Instance.GetRebarP(dataSlabRebar.Diameter_Add2));
                }
                else
                {
                    tempRebar.SpaceAdd2 = 0;
                    tempRebar.DiaAdd2 = string.Empty;
                }

                if (dataSlabRebar.Diameter_Basic > 0 && dataSlabRebar.Diameter_Basic > 0)
                {
                    tempRebar.SpaceBasic = dataSlabRebar.Spacing_Basic * M_mm;
                    tempRebar.DiaBasic = ParaManager.Instance.GetCurrentRebar(
                        ParaManager.Instance.GetRebarP(dataSlabRebar.Diameter_Basic));
                }
                else
                {
                    tempRebar.SpaceBasic = 0;
                    tempRebar.DiaBasic = string.Empty;
                }

                // The color is copied as stored, with no unit conversion.
                tempRebar.RGB = dataSlabRebar.RGBColor;

                DBManager.Instance.AddSlabRebar((int)keySlabRebar.Value, tempRebar);
            }
            return true;

        }

        /// <summary>
        /// Stores each cSlabOpening record as a SlabOpening under the same key, with the boundary
        /// points scaled by M_mm. The floor comes from GetFloorKey applied to the lowest Z of the
        /// boundary, taken from the unscaled source values. An empty boundary leaves elev at
        /// Double.MaxValue.
        /// </summary>
        bool DataConvert_SlabOpening()
        {
            if (cSlabOpening.Count() < 1)
            {
                return true;
            }
            S_SlabOpening_K keySlab = new S_SlabOpening_K();
            S_SlabOpening_D dataSlab = new S_SlabOpening_D();

            IDictionaryEnumerator enumSlab = cSlabOpening.GetDicEnumerator();

            while (enumSlab.MoveNext())
            {
                keySlab = (S_SlabOpening_K)enumSlab.Key;
                dataSlab = (S_SlabOpening_D)enumSlab.Value;

                SlabOpening tempSlab = new SlabOpening();

                double elev = Double.MaxValue;
                foreach (DataConverter.Struct.Point3D tp in dataSlab.Boundary)
                {
                    elev = Math.Min(elev, tp.Z);
                    Point3D ttt = new Point3D(tp.X * M_mm, tp.Y * M_mm, tp.Z * M_mm);
                    tempSlab.Boundary.Add(ttt);
                }

                tempSlab.FloorKey = GetFloorKey(elev);

                DBManager.Instance.AddSlabOpening((int)keySlab.Value, tempSlab);
            }

            return true;
        }

        /// <summary>
        /// Stores each cSlabMember record that has at least one boundary polygon; slabs without one
        /// are skipped entirely. Direction vectors are flattened to the XY plane and normalized.
        /// Top and bottom bar names and spacings are gathered from every meshed slab that names
        /// this slab. The slab id comes from GetSlabID, using the floor found from the lowest
        /// unscaled boundary Z.
        /// </summary>
        bool DataConvert_SlabDB()
        {
            if (cSlabMember.Count() < 1)
            {
                return true;
            }

            S_SlabMember_K keySlab = new S_SlabMember_K();
            S_SlabMember_D dataSlab = new S_SlabMember_D();

            IDictionaryEnumerator enumSlab = cSlabMember.GetDicEnumerator();

            while (enumSlab.MoveNext())
            {
                keySlab = (S_SlabMember_K)enumSlab.Key;
                dataSlab = (S_SlabMember_D)enumSlab.Value;

                Slab slab = new Slab();
                slab.Name = dataSlab.Name;
                slab.OpeningKeyList.AddRange(dataSlab.SlabOpeningKeyList);
                slab.MatID = dataSlab.MaterialKey;
                slab.Thickness = dataSlab.Thickness * M_mm;
                if (dataSlab.BoundaryPolygonList.Length > 0)
                {
                    double elev = Double.MaxValue;
                    foreach (DataConverter.Struct.Polygon poly in dataSlab.BoundaryPolygonList)
                    {
                        Point3DList tempList = new Point3DList();
                        foreach (DataConverter.Struct.Point3D tp in poly.Points)
                        {
                            // elev tracks the minimum Z over all boundary polygons, not only the
                            // first, before any scaling.
                            elev = Math.Min(elev, tp.Z);
                            Point3D ttt = new Point3D(tp.X * M_mm, tp.Y * M_mm, tp.Z * M_mm);
                            tempList.Add(ttt);
                        }

                        slab.BoundaryList.Add(tempList);
                    }

                    // The Z component is fixed to 0, so only the plan direction of each vector is
                    // kept.
                    slab.DirectionMain = (new Vector(dataSlab.MainDirectionVector_X,
                        dataSlab.MainDirectionVector_Y, 0)).Normalize;
                    slab.DirectionSub = (new Vector(dataSlab.SubDirectionVector_X,
                        dataSlab.SubDirectionVector_Y, 0)).Normalize;
                    {
                        int slabKeyValue = (int)keySlab.Value;
                        S_MeshedSlab_D meshedSlabData = new S_MeshedSlab_D();

                        // cMeshedSlab is scanned in full for every slab, so the cost grows with
                        // slabs × meshed pieces.
                        IDictionaryEnumerator enumMeshedSlab = cMeshedSlab.GetDicEnumerator();
                        while (enumMeshedSlab.MoveNext())
                        {
                            meshedSlabData = (S_MeshedSlab_D)enumMeshedSlab.Value;

                            // Several pieces can match the same slab. A later match for the same
                            // face and direction overwrites the spacing and diameter set by an
                            // earlier one.
                            if (meshedSlabData.SlabKey == slabKeyValue)
                            {
                                bool isMainDirection = meshedSlabData.Direction == 0 ? true : false;
                                // Location 0 is the top face and any other value the bottom,
                                // matching the Direction 0 test for the main direction.
                                bool isFaceUp = meshedSlabData.Location == 0 ? true : false;


                                S_SlabRebar_K slabRebarKey = new S_SlabRebar_K();
                                slabRebarKey.Value = (uint)meshedSlabData.SlabRebarKey;
                                S_SlabRebar_D slabRebarData = new S_SlabRebar_D();
                                // If the rebar key is not in cSlabRebar, this piece sets nothing,
                                // and the slab keeps its defaults for that face.
                                if (cSlabRebar.Get(slabRebarKey, ref slabRebarData))
                                {
                                    if (isFaceUp)
                                    {
                                        // The bar name is set only for a positive Basic diameter,
                                        // but the spacing below is written in either case.
                                        if (slabRebarData.Diameter_Basic > 0)
                                        {
                                            slab.DiaTop = ParaManager.Instance.GetCurrentRebar(
                                                ParaManager.Instance.GetRebarP(slabRebarData.Diameter_Basic));
                                        }

                                        if (isMainDirection)
                                            slab.SpaceTopMain = slabRebarData.Spacing_Basic * M_mm;
                                        else
                                            slab.SpaceTopSub = slabRebarData.Spacing_Basic * M_mm;
                                    }
                                    else
                                    {
                                        if (slabRebarData.Diameter_Basic > 0)
                                        {
                                            slab.DiaBot = ParaManager.Instance.GetCurrentRebar(
                                                ParaManager.Instance.GetRebarP(slabRebarData.Diameter_Basic));
                                        }
                                        if (isMainDirection)
                                            slab.SpaceBotMain = slabRebarData.Spacing_Basic * M_mm;
                                        else
                                            slab.SpaceBotSub = slabRebarData.Spacing_Basic * M_mm;
                                    }
                                }
                            }
                        }



                        // The floor key and the neutral slab key together give the database slab
                        // id passed to AddSlab.
                        int floorKey = GetFloorKey(elev);
                        int slabKey = DBManager.Instance.GetSlabID(floorKey, slabKeyValue);


                        DBManager.Instance.AddSlab(slabKey, slab);
                    }
                }
            }

            return true;
        }

        #endregion SlabRelated

    }

}
