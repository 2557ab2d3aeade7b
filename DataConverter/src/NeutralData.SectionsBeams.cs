/*
 * Converts the neutral model's floors, nodes, sections and beam members into DBManager entities,
 * multiplying lengths by M_mm on the way. DataConvert_FloorKeyIntoNode tags cNode entries with
 * floor keys. DataConvert_NodeDB merges nodes by plan position and fills _nodeKeyTable, which
 * DataConvert_BemEleDB reads, so the node step must run before the element step. Sections become
 * BarSection records through the SectBase, Stiffness and Design helpers. Beam members become
 * BemEle elements and BemSpan spans, and spans also carry reinforcement from the RC design tables.
 * The section, element and span steps all honour exceptSectionKeys, and the element and span steps
 * return false when CheckUniqueID rejects an id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using DataConverter.Class;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Types;
using DataConverter.Record;
using DataConverter.Struct;
using NORBEVIA.MathLib;
using NORBEVIA.UIProcess.Base;
using Resource = NORBEVIA.Resource.TC;

namespace DataConverter
{
    public partial class NeutralData
    {
        /// <summary>
        /// Gives cNode entries a FloorKey. An exact level match within nLimit is tried first;
        /// otherwise the highest floor level at or below the node's Z is used. Nodes below every
        /// level are never modified and keep their existing FloorKey.
        /// </summary>
        private void DataConvert_FloorKeyIntoNode()
        {
            // Z and StoryLevel are compared with this absolute tolerance, so a Z of 3000.00005
            // matches a level of 3000.
            var nLimit = 1e-4;
            var nLevelCnt = cFloor.Count();
            var levels = new double[nLevelCnt];
            S_Floor_K[] keys = new S_Floor_K[nLevelCnt];
            var floorRecord = new R_Floor();

            var ie = cFloor.GetDicEnumerator();
            while (ie.MoveNext())
            {
                // The arrays are filled from the end, so they hold the reverse of enumeration
                // order; levels[i] stays paired with keys[i] throughout.
                keys[--nLevelCnt] = (S_Floor_K)ie.Key;

                floorRecord.Data = (S_Floor_D)ie.Value;
                levels[nLevelCnt] = floorRecord.Data.StoryLevel;
            }
           
            // Nodes with no exact match are held in these parallel lists (same index for key and
            // data) for the fallback pass below.
            var unsaveKeys = new ArrayList();
            var unsaveValues = new ArrayList();
            var saveNodeKeyValues = new ArrayList();

            var ien = cNode.GetDicEnumerator();
            while (ien.MoveNext())
            {
                // unpack
                var nodeRecord = new R_Node();
                nodeRecord.Key = (S_Node_K)ien.Key;

                nodeRecord.Data = (S_Node_D)ien.Value;
                double dValue = nodeRecord.Data.Z;

                var bFind = false;
                for (var i = 0; i < levels.Length; i++)
                {
                    // The first level in array order within tolerance wins; levels are not sorted
                    // yet at this point.
                    if (Math.Abs(levels[i] - dValue) < nLimit)
                    {
                        nodeRecord.Data.FloorKey = keys[i];

                        var saveNodeKeyValue = new Pair(nodeRecord.Key, nodeRecord.Data);
                        saveNodeKeyValues.Add(saveNodeKeyValue);

                        bFind = true;
                        break;
                    }
                }

                if (!bFind)
                {
                    unsaveKeys.Add(nodeRecord.Key);
                    unsaveValues.Add(nodeRecord.Data);
                }
            }

            // Changes are written only after the enumeration ends, so cNode is not modified while
            // ien is walking it.
            for (var i = 0; i < saveNodeKeyValues.Count; i++)
            {
                var pair = (Pair)saveNodeKeyValues[i];
                cNode.Modify(pair.First, pair.Second);
            }

            if (unsaveKeys.Count > 0)
            {
                // Bubble sort of levels into ascending order, swapping keys alongside. Each outer
                // pass moves the smallest remaining level down to index i. Example: [3,1,2]
                // becomes [1,3,2] after i=0 and [1,2,3] after i=1.
                for (var i = 0; i < levels.Length; i++)
                {
                    for (var j = levels.Length - 1; j >= (i + 1); j--)
                    {
                        var dValue = levels[j];
                        var more = keys[j];

                        var dF = levels[j - 1];
                        var lessen = keys[j - 1];

                        if (dValue < dF)
                        {
                            levels[j] = dF;
                            keys[j] = lessen;

                            levels[j - 1] = dValue;
                            keys[j - 1] = more;
                        }
                    }
                }

                for (var i = 0; i < unsaveKeys.Count; i++)
                {
                    var nodeK = (S_Node_K)unsaveKeys[i];
                    var nodeD = (S_Node_D)unsaveValues[i];
                    double dValue = nodeD.Z;

                    // Scanning from the top level down, the first level not above Z is the floor
                    // at or below the node. Example: levels [0,3000,6000] and Z=4500 pick the key
                    // of 3000. Z=-100 matches none, so that node is left unmodified.
                    for (var j = levels.Length - 1; j >= 0; j--)
                    {
                        if (dValue >= levels[j])
                        {
                            nodeD.FloorKey = keys[j];

                            cNode.Modify(nodeK, nodeD);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers one DBManager node per distinct plan position and maps every cNode key to a DB
        /// node id in _nodeKeyTable. Nodes that share X and Y to six decimals but differ in Z share
        /// one id.
        /// </summary>
        private void DataConvert_NodeDB()
        {
            var nodeKey = new S_Node_K();
            var nodeValue = new S_Node_D();

            var ie = cNode.GetDicEnumerator();

            _nodeKeyTable = new Hashtable();
            var xyTable = new Hashtable();
            while (ie.MoveNext())
            {
                nodeKey = (S_Node_K)ie.Key;
                nodeValue = (S_Node_D)ie.Value;

                // Example key: X=1000, Y=2500 gives "x 1000.000000 y 2500.000000". Z is not part
                // of the key, so vertically stacked nodes produce the same key.
                string key = string.Format("x {0} y {1}", nodeValue.X.ToString("F6"), nodeValue.Y.ToString("F6"));

                // A repeated position reuses the first node's id and adds no new Node.
                if (xyTable.Contains(key))
                {
                    var id = (int)xyTable[key];
                    _nodeKeyTable.Add(nodeKey.Value, id);
                    continue;
                }

                // Only the first node at a position gets an id from GetNodeID and a Node record,
                // with coordinates multiplied by M_mm and tagged with its source key.
                var nodeId = DBManager.Instance.GetNodeID((int)nodeKey.Value);
                _nodeKeyTable.Add(nodeKey.Value, nodeId);
                xyTable.Add(key, nodeId);

                var node = new Node(nodeValue.X * M_mm, nodeValue.Y * M_mm, (int)nodeKey.Value);
                DBManager.Instance.AddNode(nodeId, node);
            }
        }

        /// <summary>
        /// Copies each cSection entry whose key is not in exceptSectionKeys into a BarSection under
        /// the same key. Lengths are multiplied by M_mm, and any SType 3 "GEN" section is replaced
        /// by an SB section sized from its stiffness.
        /// </summary>
        private void DataConvert_BarSectionDB(T_Key_List exceptSectionKeys)
        {
            var sectionKey = new S_Section_K();
            var sectionValue = new S_Section_D();
            sectionValue.Initialize();

            // Limits the GEN warning box to one per call, however many sections are replaced.
            var showWarning = true;
            var ie = cSection.GetDicEnumerator();
            while (ie.MoveNext())
            {
                sectionKey = (S_Section_K)ie.Key;
                sectionValue = (S_Section_D)ie.Value;

                if (exceptSectionKeys.Contains((int)sectionKey.Value)) continue;

                var tempSect = new BarSection();
                tempSect.SType = sectionValue.SType;
                tempSect.SName = sectionValue.SName;
                tempSect.Shape = sectionValue.Shape;

                tempSect.OffsetPoint = sectionValue.OffsetPoint;

                tempSect.SectI = DataConvert_SectionDB_SectBase(sectionValue.SectI);
                tempSect.SectJ = DataConvert_SectionDB_SectBase(sectionValue.SectJ);

                tempSect.Lytype = sectionValue.Lytype;
                tempSect.Lztype = sectionValue.Lztype;
                tempSect.SRCtype = sectionValue.SRCtype;

                tempSect.Matl_Elast = sectionValue.Matl_Elast;
                tempSect.Matl_Density = sectionValue.Matl_Density;
                tempSect.Matl_Poisson_S = sectionValue.Matl_Poisson_S;
                tempSect.Matl_Poisson_C = sectionValue.Matl_Poisson_C;
                tempSect.Matl_StiffFactor = sectionValue.Matl_StiffFactor;

                tempSect.PeriIn = sectionValue.PeriIn * M_mm;
                tempSect.PeriOut = sectionValue.PeriOut * M_mm;

                tempSect.BuiltUpFlag = sectionValue.BuiltUpFlag;
                tempSect.Symmetric = sectionValue.Symmetric;
                tempSect.OffsetCenter = sectionValue.OffsetCenter;
                tempSect.HorzOffsetOpt = sectionValue.HorzOffsetOpt;
                tempSect.VertOffsetOpt = sectionValue.VertOffsetOpt;

                // Rebuilds a rectangle from SectI's already converted stiffness. For a b×h
                // rectangle, I = b·h³/12 and A = b·h, so 12·I/A = h². Example: Area 80000 with Ryy
                // 1.0667e9 gives H=160000, so newH=400; Rzz 2.667e8 gives B=40000, so newB=200.
                // Results are rounded to whole units, and SectJ keeps its converted values.
                if (tempSect.SType == 3 && tempSect.Shape.Equals("GEN"))
                {
                    if (showWarning)
                    {
                        showWarning = false;
                        MessageBoxEx.ShowWarning(Resource._K("")); // 경고 : 적용할 수 없음. (Section Changing)
                    }

                    tempSect.SType = 1;
                    tempSect.Shape = "SB";

                    var H = tempSect.SectI.Stiffness.Ryy * 12 / tempSect.SectI.Stiffness.Area;
                    var B = tempSect.SectI.Stiffness.Rzz * 12 / tempSect.SectI.Stiffness.Area;

                    var newH = Math.Round(Math.Pow(H, 0.5), 0);
                    var newB = Math.Round(Math.Pow(B, 0.5), 0);

                    tempSect.SectI.Size[0] = newH;
                    tempSect.SectI.Size[1] = newB;
                }

                // A null offset array leaves the BarSection field unset; otherwise each entry is
                // multiplied by M_mm. The Z array below follows the same rule.
                if (sectionValue.UserDefOffsetY != null)
                {
                    tempSect.UserDefOffsetY = new double[sectionValue.UserDefOffsetY.Length];
                    for (var i = 0; i < sectionValue.UserDefOffsetY.Length; i++)
                    {
                        tempSect.UserDefOffsetY[i] = sectionValue.UserDefOffsetY[i] * M_mm;
                    }
                }

                if (sectionValue.UserDefOffsetZ != null)
                {
                    tempSect.UserDefOffsetZ = new double[sectionValue.UserDefOffsetZ.Length];
                    for (var i = 0; i < sectionValue.UserDefOffsetZ.Length; i++)
                    {
                        tempSect.UserDefOffsetZ[i] = sectionValue.UserDefOffsetZ[i] * M_mm;
                    }
                }

                tempSect.ConsiderShearDeform = sectionValue.ConsiderShearDeform;

                tempSect.Stiffness = DataConvert_SectionDB_Stiffness(sectionValue.Stiffness);
                tempSect.Design = DataConvert_SectionDB_Design(sectionValue.Design);

                // Runs after shape, sizes and perimeters are all assigned, including any GEN
                // replacement.
                tempSect.CalcPeriInOut();

                DBManager.Instance.AddBarSection((int)sectionKey.Value, tempSect);
            }
        }

        /// <summary>
        /// Converts one end's section base. Null strings become empty strings, and Size entries are
        /// multiplied by M_mm; a null Size leaves the new object's default. The stiffness and
        /// design blocks go through the helpers below.
        /// </summary>
        private T_SECT_SECTBASE_D DataConvert_SectionDB_SectBase(S_SECT_SECTBASE_D sDataBase)
        {
            var rtnSectBase = new T_SECT_SECTBASE_D();

            rtnSectBase.Shape = sDataBase.Shape ?? "";
            rtnSectBase.DBName = sDataBase.DBName ?? "";
            rtnSectBase.SName = sDataBase.SName ?? "";
            rtnSectBase.SName2 = sDataBase.SName2 ?? "";

            if (sDataBase.Size != null)
            {
                rtnSectBase.Size = new Double[sDataBase.Size.Length];
                for (int i = 0; i < sDataBase.Size.Length; i++)
                {
                    rtnSectBase.Size[i] = sDataBase.Size[i] * M_mm;
                }
            }

            rtnSectBase.PeriIn = sDataBase.PeriIn * M_mm;
            rtnSectBase.PeriOut = sDataBase.PeriOut * M_mm;
            rtnSectBase.BuiltUpFlag = sDataBase.BuiltUpFlag;

            rtnSectBase.Stiffness = DataConvert_SectionDB_Stiffness(sDataBase.Stiffness);
            rtnSectBase.Design = DataConvert_SectionDB_Design(sDataBase.Design);

            return rtnSectBase;
        }

        /// <summary>
        /// Scales each value by M_mm raised to the power of its dimension. Areas (Area, Asy, Asz,
        /// WArea) use M_mm², Rxx/Ryy/Rzz use M_mm⁴, and the remaining distances and corner offsets
        /// use M_mm. Example: writing M_mm as k, an Area of 500 becomes 500·k² and a Ryy of 2e6
        /// becomes 2e6·k⁴.
        /// </summary>
        private T_SECT_STIFFNESS DataConvert_SectionDB_Stiffness(S_SECT_STIFFNESS sStif)
        {
            var rtnStif = new T_SECT_STIFFNESS();
            rtnStif.Area = sStif.Area * Math.Pow(M_mm, 2.0);
            rtnStif.Asy = sStif.Asy * Math.Pow(M_mm, 2.0);
            rtnStif.Asz = sStif.Asz * Math.Pow(M_mm, 2.0);
            rtnStif.Rxx = sStif.Rxx * Math.Pow(M_mm, 4.0);
            rtnStif.Ryy = sStif.Ryy * Math.Pow(M_mm, 4.0);
            rtnStif.Rzz = sStif.Rzz * Math.Pow(M_mm, 4.0);
            rtnStif.Cyp = sStif.Cyp * M_mm;
            rtnStif.Cym = sStif.Cym * M_mm;
            rtnStif.Czp = sStif.Czp * M_mm;
            rtnStif.Czm = sStif.Czm * M_mm;
            rtnStif.Qyb = sStif.Qyb * M_mm;
            rtnStif.Qzb = sStif.Qzb * M_mm;
            rtnStif.WArea = sStif.WArea * Math.Pow(M_mm, 2.0);
            rtnStif.dx1 = sStif.dx1 * M_mm;
            rtnStif.dy1 = sStif.dy1 * M_mm;
            rtnStif.dx2 = sStif.dx2 * M_mm;
            rtnStif.dy2 = sStif.dy2 * M_mm;
            rtnStif.dx3 = sStif.dx3 * M_mm;
            rtnStif.dy3 = sStif.dy3 * M_mm;
            rtnStif.dx4 = sStif.dx4 * M_mm;
            rtnStif.dy4 = sStif.dy4 * M_mm;
            return rtnStif;
        }

        /// <summary>
        /// Only YBar and ZBar are multiplied by M_mm; every other design value is copied unchanged.
        /// </summary>
        private T_SECT_DESIGN DataConvert_SectionDB_Design(S_SECT_DESIGN sDgn)
        {
            var rtnDgn = new T_SECT_DESIGN();
            rtnDgn.YBar = sDgn.YBar * M_mm;
            rtnDgn.ZBar = sDgn.ZBar * M_mm;
            rtnDgn.Syy = sDgn.Syy;
            rtnDgn.Szz = sDgn.Szz;
            rtnDgn.Zyy = sDgn.Zyy;
            rtnDgn.Zzz = sDgn.Zzz;
            rtnDgn.Roy = sDgn.Roy;
            rtnDgn.Roz = sDgn.Roz;
            rtnDgn.Cwp = sDgn.Cwp;
            rtnDgn.TanA = sDgn.TanA;
            rtnDgn.Rop = sDgn.Rop;
            rtnDgn.XO = sDgn.XO;
            rtnDgn.RO = sDgn.RO;
            rtnDgn.Beta = sDgn.Beta;
            return rtnDgn;
        }

        /// <summary>
        /// Turns each element of every cBeamMember entry into a BemEle on its floor. End nodes are
        /// ordered, eccentricity and elevation are derived from the section offset, and the element
        /// id is added to the floor's BemEleKeys. The method returns false as soon as CheckUniqueID
        /// rejects an id; entities added before that stay in DBManager.
        /// </summary>
        private bool DataConvert_BemEleDB(bool byMember, bool isAlignTopSection, T_Key_List exceptSectionKeys)
        {
            var b_mKey = new S_BeamMember_K();
            var b_mValue = new S_BeamMember_D();

            var ie = cBeamMember.GetDicEnumerator();
            while (ie.MoveNext())
            {
                b_mKey = (S_BeamMember_K)ie.Key;
                b_mValue = (S_BeamMember_D)ie.Value;

                var element = b_mValue.ElementKeys;
                var eleValue = new S_Element_D();

                for (var i = 0; i < element.Length; i++)
                {
                    cElement.Get(element[i], ref eleValue); // element generation Data
                    // An excluded section stops this member's remaining elements, not just the
                    // current one.
                    if (exceptSectionKeys.Contains((int)eleValue.SectionKey.Value)) break;

                    var floorKey = 0;
                    var nodeLKey = 0;
                    var nodeRKey = 0;
                    var bIsSlope = false;
                    double dNodeLZ = 0;
                    double dNodeRZ = 0;
                    double dLength = 0;
                    double dAngle = 0;
                    double dRealLength = 1;

                    var bemEle = new BemEle();
                    bemEle.Name = "";
                    bemEle.Num = (int)element[i].Value;

                    SortingNodeDirNGetFloorForBemEle(eleValue.NodeKey, ref floorKey, ref nodeLKey, ref nodeRKey,
                                                     ref bIsSlope, ref dNodeLZ, ref dNodeRZ);

                    // Equal left and right ids leave no span in plan, so no BemEle is made.
                    if (nodeLKey == nodeRKey) continue;

                    bemEle.Kind =
                        EntityKindFinder.GetEntityKindEnum(b_mValue.MemberType, isDirX(nodeLKey, nodeRKey));
                    bemEle.NodeIDL = nodeLKey;
                    bemEle.NodeIDR = nodeRKey;
                    bemEle.IsSlope = bIsSlope;
                    bemEle.NodeLZ = dNodeLZ;
                    bemEle.NodeRZ = dNodeRZ;

                    bemEle.BemSpanKey = DBManager.Instance.GetBemSpanID(floorKey, (int)b_mKey.Value);

                    // dRealLength is used as a sign, not a length. It becomes -1 when the
                    // element's first node does not map through _nodeKeyTable to the left node,
                    // meaning the ordering reversed the element.
                    if ((int)_nodeKeyTable[eleValue.NodeKey[0].Value] != nodeLKey)
                    {
                        dRealLength = -1;
                    }

                    bemEle.Angle = eleValue.BetaAngle * dRealLength;
                    // A reversed element with BetaAngle 0 would give -0, which equals 0, so -360
                    // marks the reversal while keeping the same sine and cosine below. Example:
                    // beta 30 reversed gives -30; beta 0 reversed gives -360.
                    if (dRealLength < 0 && bemEle.Angle == 0) bemEle.Angle = -360;

                    bemEle.SecID = (int)eleValue.SectionKey.Value;
                    bemEle.MatID = (int)eleValue.MaterialKey.Value;

                    // Both offsets from cSection are negated and then multiplied by M_mm. The
                    // center-top term is added only when top alignment is requested and the second
                    // offset is zero.
                    cSection.GetOffset(eleValue.SectionKey, ref dLength, ref dAngle);
                    dAngle *= -1;
                    dLength *= -1;
                    var dCenterTop = 0.0;
                    if (isAlignTopSection && GMU2D.IsZero(dAngle))
                    {
                        dCenterTop = cSection.GetOffsetLengthCenterTop(eleValue.SectionKey, bemEle.Angle) * -1;
                    }

                    dLength *= M_mm;
                    dAngle *= M_mm;
                    dCenterTop *= M_mm;

                    // Rotates the offset pair by the element angle and signs Ec by dRealLength.
                    // Example: an Angle of 0 gives Ec = dLength and ElvL = dAngle + dCenterTop. An
                    // Angle of -360 gives the same ElvL but Ec = -dLength.
                    var dRealAngle = (bemEle.Angle * Math.PI / 180.0);
                    bemEle.Ec = (dLength * Math.Cos(dRealAngle) +
                                 dAngle * Math.Sin(dRealAngle)) * dRealLength;
                    bemEle.ElvL = dLength * Math.Sin(dRealAngle) + dAngle * Math.Cos(dRealAngle) + dCenterTop;
                    // Both ends get one elevation; slope is carried separately by IsSlope and the
                    // node Z values.
                    bemEle.ElvR = bemEle.ElvL;

                    var nAxisID = GetAxisIDFromNodeID(nodeLKey, nodeRKey);
                    bemEle.AxisID = nAxisID;

                    //  Add BemEle
                    var id = DBManager.Instance.GetBemEleID(floorKey, (int)element[i].Value);
                    var floor = new Floor();
                    DBManager.Instance.GetFloor(floorKey, ref floor);

                    // The check runs after the id is computed but before this element is added to
                    // the floor or to DBManager.
                    if (CheckUniqueID(id) == false) return false;

                    floor.BemEleKeys.Add(id);

                    // When not grouping by member, the name comes from the section-based grouping
                    // instead.
                    if (byMember == false)
                    {
                        bemEle.Name = SetGroupingBySection(bemEle.Kind, floorKey, id, bemEle.SecID);
                    }
                    DBManager.Instance.AddBemEle(id, bemEle);
                }
            }
            return true;
        }

        /// <summary>
        /// Classifies the segment from node1 to node2 as X-direction when its angle lies in [0,
        /// π/4], above 7π/4, or in [3π/4, 5π/4], meaning within 45 degrees of the X axis either
        /// way. Example: 0.5 rad counts as X, and π/2 does not. Exactly π/4 counts as X, but
        /// exactly 7π/4 does not.
        /// </summary>
        private bool isDirX(int nodeId1, int nodeId2)
        {
            Node node1 = null;
            Node node2 = null;
            DBManager.Instance.GetNode(nodeId1, ref node1);
            DBManager.Instance.GetNode(nodeId2, ref node2);

            double angle = Geo2D.GetAngle(node2.X - node1.X, node2.Y - node1.Y);

            return angle <= Math.PI/4.0 || angle > 7 * Math.PI / 4.0 ||
                   (angle >= 3 * Math.PI / 4.0 && angle <= 5 * Math.PI / 4.0);
        }

        /// <summary>
        /// Builds one BemSpan per beam member from its generated elements and files it on its
        /// floor. It then attaches steel area (BeamAs) and bar (BeamRebar) data from the member or
        /// section design tables. The method returns false on an unsupported section or a rejected
        /// unique id; spans saved before that stay saved.
        /// </summary>
        private bool DataConvert_BemSpanDB(bool isSelectBeam, bool byMember, bool isAlignTopSection, T_Key_List exceptSectionKeys)
        {
            var b_mKey = new S_BeamMember_K();
            var b_mValue = new S_BeamMember_D();

            var beamRebar = cRcDesignBeam;
            var R_beamRebar = new R_RcDesignBeam();

            var beamSectRebar = cRcDesignBeamSect;
            var R_beamRebarSect = new R_RcDesignBeamSect();

            var designMaterial = cDesignMaterial;
            var R_DesignMaterial = new R_DesignMaterial();

            var R_ele = new R_Element();

            var ie = cBeamMember.GetDicEnumerator();
            while (ie.MoveNext())
            {
                b_mKey = (S_BeamMember_K)ie.Key;
                b_mValue = (S_BeamMember_D)ie.Value;

                // R_ele is reused across members and holds the member's first element.
                R_ele.Key = b_mValue.ElementKeys[0];
                cElement.Get(R_ele.Key, ref R_ele.Data);

                var bemSpan = new BemSpan();
                bemSpan.Name = "";
                bemSpan.Num = (int)b_mKey.Value;

                int axisId = 0, floorKey = 0;
                int nLNodeID = 0, nRNodeID = 0, nShapeID = 0, nMatID = 0;
                double dEc = 0, dElvL = 0, dElvR = 0, dAngle = 0, dNodeLZ = 0, dNodeRZ = 0;
                bool bIsSlopeBemSpan = false;
                bool bReverse = false;
                int nReverse = 1;

                var isFixedI = new bool[2] {true, true};
                var beamEleIds = new T_Key_List();

                var bGetData = GetBemSpanDataFromGenElems(b_mValue.ElementKeys, isAlignTopSection, ref axisId,
                                                          ref floorKey, ref beamEleIds, ref nLNodeID, ref nRNodeID,
                                                          ref nShapeID, ref nMatID, ref dEc, ref dElvL, ref dElvR,
                                                          ref dAngle,
                                                          ref isFixedI, ref bIsSlopeBemSpan, ref dNodeLZ,
                                                          ref dNodeRZ, ref bReverse);

                if (!bGetData || exceptSectionKeys.Contains(nShapeID)) continue;

                // save BemSpan
                if (!BarSection.CheckValidity(nShapeID))
                {
                    // An invalid section shows an error with the member number and ends the whole
                    // conversion with false.
                    var warningMessage = string.Format(Resource._K("NotSupportSection"), bemSpan.Num);
                    MessageBoxEx.ShowError(warningMessage);
                    return false;
                }

                bemSpan.Kind = EntityKindFinder.GetEntityKindEnum(b_mValue.MemberType, isDirX(nLNodeID, nRNodeID));
                bemSpan.AxisID = axisId;
                bemSpan.NodeIDL = nLNodeID;
                bemSpan.NodeIDR = nRNodeID;
                bemSpan.IsSlope = bIsSlopeBemSpan;
                bemSpan.NodeLZ = dNodeLZ;
                bemSpan.NodeRZ = dNodeRZ;

                bemSpan.SecID = nShapeID;
                bemSpan.MatID = nMatID;

                bemSpan.Ec = dEc * nReverse;
                bemSpan.ElvL = dElvL;
                bemSpan.ElvR = dElvR;
                bemSpan.Angle = dAngle;

                bemSpan.BeamEleIDs = beamEleIds;
                bemSpan.IsFixedINode = isFixedI[0];
                bemSpan.IsFixedJNode = isFixedI[1];

                var bemSpanKey = DBManager.Instance.GetBemSpanID(floorKey, (int)b_mKey.Value);

                var floor = new Floor();
                DBManager.Instance.GetFloor(floorKey, ref floor);
                floor.BemSpanKeys.Add(bemSpanKey);
                
                var tempKeyList = new T_Key_List();
                BemEle bemEle = null;
                Floor beforeFloor = null;
                // Elements whose unique id encodes a floor other than the span's are moved to the
                // span's floor. The record is copied under a new id with the same entity number,
                // the old record and its key on the old floor are removed, and the new key is
                // added to this floor. Example: element 12 on floor 2 inside a span on floor 3 is
                // re-added as floor 3's element 12.
                var bemSpanFloorKey = DBMS.AppDB.DataClass.Const.GetFloorFromUniqueID(bemSpanKey);
                foreach (var tmpBemEleKey in bemSpan.BeamEleIDs)
                {
                    var eleFloorKey = DBMS.AppDB.DataClass.Const.GetFloorFromUniqueID(tmpBemEleKey);
                    if (eleFloorKey != bemSpanFloorKey)
                    {
                        var num = DBMS.AppDB.DataClass.Const.GetEntityNumFromUniqueID(tmpBemEleKey);
                        var key = DBManager.Instance.GetBemEleID(bemSpanFloorKey, num);
                        // If the old element cannot be read, its key is left out of the span's
                        // element list.
                        if (DBManager.Instance.GetBemEle(tmpBemEleKey, ref bemEle))
                        {
                            var bemele = new BemEle(bemEle);
                            DBManager.Instance.AddBemEle(key, bemele);
                            DBManager.Instance.DelBemEle(tmpBemEleKey);
                            tempKeyList.Add(key);

                            DBManager.Instance.GetFloor(eleFloorKey, ref beforeFloor);
                            beforeFloor.BemEleKeys.Remove(tmpBemEleKey);

                            floor.BemEleKeys.Add(key);
                        }         
                    }
                    else
                    {
                        tempKeyList.Add(tmpBemEleKey);
                    }
                }
                bemSpan.BeamEleIDs = tempKeyList;

                SetFloorMaterial(floorKey, nMatID);

                if (byMember == false)
                {
                    bemSpan.Name = SetGroupingBySection(bemSpan.Kind, floorKey, bemSpanKey, bemSpan.SecID);
                }

                // This check runs after elements were moved and the span key was added to the
                // floor, so a false return leaves those changes in place.
                if (CheckUniqueID(bemSpanKey) == false) return false;

                bemSpan.ReferenceMembKey = bemSpanKey;
                DBManager.Instance.AddBemSpan(bemSpanKey, bemSpan);


                // save BeamAs

                R_beamRebar.Key.Value = b_mKey.Value;
                // Member design data is keyed by the member key, and section design data by the
                // span's section id.
                R_beamRebarSect.Key.Value = (uint)bemSpan.SecID;

                var getRebarData = false;
                var J_section = new S_RCBEAMDESIGN_BASE_D();
                var K_section = new S_RCBEAMDESIGN_BASE_D();
                var A_section = new S_RCBEAMDESIGN_BASE_D();

                if (byMember)
                {
                    getRebarData = beamRebar.Get(R_beamRebar.Key, ref R_beamRebar.Data);

                    if (!bReverse)
                    {
                        J_section = R_beamRebar.Data.ISection;
                        K_section = R_beamRebar.Data.JSection;
                        A_section = R_beamRebar.Data.MSection;
                    }
                    else
                    {
                        J_section = R_beamRebar.Data.JSection;
                        K_section = R_beamRebar.Data.ISection;
                        A_section = R_beamRebar.Data.MSection;
                    }
                }
                else
                {
                    getRebarData = beamSectRebar.Get(R_beamRebarSect.Key, ref R_beamRebarSect.Data);

                    if (!bReverse)
                    {
                        J_section = R_beamRebarSect.Data.ISection;
                        K_section = R_beamRebarSect.Data.JSection;
                        A_section = R_beamRebarSect.Data.MSection;
                    }
                    else
                    {
                        J_section = R_beamRebarSect.Data.JSection;
                        K_section = R_beamRebarSect.Data.ISection;
                        A_section = R_beamRebarSect.Data.MSection;
                    }
                }

                bool isCircle = false;

                // BeamAs is written only when design data was found. The material is read by the
                // span's material id, and material type "C" sets isCircle.
                if (getRebarData)
                {
                    R_DesignMaterial.Key.Value = (uint)nMatID;
                    designMaterial.Get(R_DesignMaterial.Key, ref R_DesignMaterial.Data);

                    if (R_DesignMaterial.Data.Type.Equals("C")) isCircle = true;

                    var beamAs = new BeamAs();
                    var secAs = new BemSecAs();
                    Convert_BeamAs(J_section,  R_DesignMaterial.Data,ref secAs);
                    beamAs.SecAs_Left = secAs;

                    Convert_BeamAs(A_section,  R_DesignMaterial.Data, ref secAs);
                    beamAs.SecAs_Center = secAs;

                    Convert_BeamAs(K_section, R_DesignMaterial.Data,ref secAs);
                    beamAs.SecAs_Right = secAs;

                    // Ptb is set to 0.1 here no matter what the design data holds.
                    beamAs.Ptb = 0.1;
                    DBManager.Instance.AddBeamAs(bemSpanKey, beamAs);
                }


                // For the column and wall kinds listed, saveBeamRebar is false. It is passed into
                // Convert_BeamRebar, and the BeamRebar record itself is still stored.
                var saveBeamRebar = true;
                if (bemSpan.Kind == EntityKindEnum.COL || bemSpan.Kind == EntityKindEnum.CWL || bemSpan.Kind == EntityKindEnum.WC || bemSpan.Kind == EntityKindEnum.WL || bemSpan.Kind == EntityKindEnum.WW || bemSpan.Kind == EntityKindEnum.WWL || bemSpan.Kind == EntityKindEnum.DWL || bemSpan.Kind == EntityKindEnum.CW)
                {
                    saveBeamRebar = false;
                }

                // save Beam Rebar
                if (getRebarData == true)
                {
                    // Bar data is saved only when design data exists, the material is not type "C"
                    // unless isSelectBeam is set, and the left-end section has top corner bars.
                    if (isCircle == false || isSelectBeam == true)
                    {
                        if (J_section.TopCornerBar.Length > 0)
                        {
                            var barSect = new BarSection();
                            DBManager.Instance.GetBarSection(bemSpan.SecID, ref barSect);

                            var spanRebar = new BeamRebar();

                            var secBeamRebar = new BemSecRebar();
                            Convert_BeamRebar(J_section,  R_DesignMaterial.Data, bemSpan, barSect, saveBeamRebar, ref secBeamRebar);
                            spanRebar.SecBar_Left = secBeamRebar;

                            Convert_BeamRebar(A_section, R_DesignMaterial.Data, bemSpan, barSect, saveBeamRebar, ref secBeamRebar);
                            spanRebar.SecBar_Center = secBeamRebar;

                            Convert_BeamRebar(K_section,  R_DesignMaterial.Data, bemSpan, barSect, saveBeamRebar, ref secBeamRebar);
                            spanRebar.SecBar_Right = secBeamRebar;

                            // Side bars are adjusted across all three sections before the stirrup
                            // check. A failing check records the span key in
                            // _membKeyListWithExtraStirrup. The optional minimum-ratio check takes
                            // spanRebar by ref before it is stored.
                            spanRebar.AdjustSideBar();

                            if (!spanRebar.CheckProperStirrup())
                            {
                                _membKeyListWithExtraStirrup.Add(bemSpanKey);
                            }

                            if (ParaManager.Instance.BeamCode.CheckMinimumRatio)
                            {
                                CheckBeamRatio(ref spanRebar);
                            }

                            DBManager.Instance.AddBeamRebar(bemSpanKey, spanRebar);
                        }
                    }
                }
            }
            return true;
        }
    }
}
