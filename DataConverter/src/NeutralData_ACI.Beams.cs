/*
 * Converts beam members and elements from the analysis tables into database records, and gives
 * each slab a default rebar and contours. Element records become BemEle entries keyed by floor and
 * element number. Each member becomes a BemSpan with its design areas and rebar.
 * DataConvert_BemSpanDB reads element records back by key and moves any that sit on another floor,
 * or point at another span, onto the span's floor, so those records must already be stored. Both
 * converters return false at the first id that CheckUniqueID rejects. CheckBeamRatio raises
 * minimum bar counts across a span's left, centre and right sections.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;
using DataConverter.Struct;
using DataConverter.Class;
using DataConverter.Record;

using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;

namespace DataConverter
{
    public partial class NeutralData_ACI
    {
        /// <summary>
        /// Finds the floor whose storey band holds the height minZ, returning the first match in
        /// key order, or int.MinValue when none matches. A floor matches when minZ is within 0.001
        /// of its elevation, or lies above the elevation and below its top. A height of zero leaves
        /// the band open upward. For example, with elevation 3.0 and height 3.0, a minZ of 4.5
        /// matches, but 6.0 is at the top and is left to the floor starting there.
        /// </summary>
        private int GetFloorKey(double minZ)
        {
            int floorKey = int.MinValue;
            T_Key_List keyList = new T_Key_List();
            DBManager.Instance.GetFloorAllKeys(ref keyList);
            foreach (int key in keyList)
            {
                Floor floor = null;
                if (DBManager.Instance.GetFloor(key, ref floor))
                {
                    bool isAtElevation = GMU2D.IsZero(minZ - floor.Elevation, 0.001);
                    bool isAtTop = GMU2D.IsZero(minZ - floor.Height - floor.Elevation, 0.001);

                    // The !isAtTop test keeps a value sitting exactly on a floor's top from
                    // matching that floor, unless the value also lies at the floor's own
                    // elevation.
                    if (isAtElevation || (minZ >= floor.Elevation && (floor.Height == 0 || (minZ - floor.Elevation < floor.Height) && !isAtTop)))
                    {
                        floorKey = key;
                        break;
                    }
                }
            }

            return floorKey;
        }

        /// <summary>
        /// Registers one default slab rebar under key 1000, which every contour made by
        /// Create_BasicSlabContour refers to. It must exist before those contours are added.
        /// </summary>
        private void Create_BasicSlabRebar()
        {
            SlabRebar pSlabRebar1 = new SlabRebar();
            pSlabRebar1.CoverDepth = 0.02;
            pSlabRebar1.DiaAdd1 = string.Empty;
            pSlabRebar1.DiaAdd2 = string.Empty;
            pSlabRebar1.DiaBasic = ParaManager.Instance.GetCurrentRebar(ParaManager.Instance.GetRebarP(10u));

            pSlabRebar1.RGB = 1000000;
            pSlabRebar1.SpaceAdd1 = 0.0;
            pSlabRebar1.SpaceAdd2 = 0.0;
            pSlabRebar1.SpaceBasic = 500.0;
            DBManager.Instance.AddSlabRebar(1000, pSlabRebar1);
        }

        /// <summary>
        /// Adds one contour that covers the slab's whole boundary. It returns without adding
        /// anything when the slab key is not found. A direction of 0 marks the main direction, and
        /// location is cast straight to SlabRebarLocation.
        /// </summary>
        private void Create_BasicSlabContour(int uniqueKey, int direction, int location)
        {
            Slab pSlab = null;
            if (!DBManager.Instance.GetSlab(uniqueKey, ref pSlab))
                return;

            SlabContour pSlabContour1 = new SlabContour();
            pSlabContour1.SlabKey = uniqueKey;
            pSlabContour1.SlabRebarKey = 1000;
            pSlabContour1.IsMainDirection = direction == 0;
            pSlabContour1.RebarLocation = (SlabRebarLocation)location;
            pSlabContour1.BoundaryList.AddRange(pSlab.BoundaryList);

            // The new id is the current contour count plus one, so ids follow the number of
            // contours already stored.
            int uniqueID1 = DBManager.Instance.GetSlabContourCount() + 1;
            DBManager.Instance.AddSlabContour(uniqueID1, pSlabContour1);
        }

        /// <summary>
        /// Creates the shared rebar first, then four contours per slab: one for each pairing of the
        /// two directions with location values 0 and 1.
        /// </summary>
        private void Create_BasicSlabContour()
        {
            this.Create_BasicSlabRebar();
            T_Key_List allKeys = new T_Key_List();
            DBManager.Instance.GetSlabAllKeys(ref allKeys);
            foreach (int key in allKeys)
            {
                this.Create_BasicSlabContour(key, 0, 0);
                this.Create_BasicSlabContour(key, 1, 0);
                this.Create_BasicSlabContour(key, 1, 1);
                this.Create_BasicSlabContour(key, 0, 1);
            }
        }

        /// <summary>
        /// Creates one BemEle per analysis element of each beam member, placed on the floor
        /// reported by the node sorting. Eccentricity and end elevations are derived from the
        /// section offset, rotated by the beta angle. The result is false when a unique id is
        /// rejected; records added before that point stay in the store.
        /// </summary>
        private bool DataConvert_BemEleDB(bool byMember, bool isAlignTopSection, T_Key_List exceptSectionKeys)
        {
            S_BeamMember_K Key = new S_BeamMember_K();
            S_BeamMember_D Data = new S_BeamMember_D();
            IDictionaryEnumerator cEnumerator = cBeamMember.GetDicEnumerator();

            while (cEnumerator.MoveNext())
            {
                Key = (S_BeamMember_K)cEnumerator.Key;
                Data = (S_BeamMember_D)cEnumerator.Value;
                S_Element_K[] sElementKey = Data.ElementKeys;
                S_Element_D sElementData = new S_Element_D();
                for (int i = 0; i < sElementKey.Length; i++)
                {
                    cElement.Get(sElementKey[i], ref sElementData);
                    // An excluded section ends the loop over this member, so its remaining
                    // elements are not converted either.
                    if (exceptSectionKeys.Contains((int)sElementData.SectionKey.Value))
                    {
                        break;
                    }
                    int sortFloorNum = 0;
                    int sortN1 = 0;
                    int sortN2 = 0;
                    bool sortIsSlope = false;
                    double sortNodeLZ = 0;
                    double sortNodeRZ = 0;
                    double multiplyBAngle = 1d;
                    BemEle pBemEle2 = new BemEle();
                    pBemEle2.Name = "";
                    pBemEle2.Num = (int)sElementKey[i].Value;
                    SortingNodeDirNGetFloorForBemEle(sElementData.NodeKey, out sortFloorNum, out sortN1, out sortN2, out sortIsSlope, out sortNodeLZ, out sortNodeRZ);
                    // Equal sorted node ids give a zero-length element, and no record is made for
                    // it.
                    if (sortN1 != sortN2)
                    {
                        pBemEle2.Kind = EntityKindFinder.GetEntityKindEnum(Data.MemberType, isDirX(sortN1, sortN2));
                        pBemEle2.NodeIDL = sortN1;
                        pBemEle2.NodeIDR = sortN2;
                        pBemEle2.IsSlope = sortIsSlope;
                        pBemEle2.NodeLZ = sortNodeLZ;
                        pBemEle2.NodeRZ = sortNodeRZ;
                        pBemEle2.BemSpanKey = DBManager.Instance.GetBemSpanID(sortFloorNum, (int)Key.Value);
                        // When the element's first node does not map to the sorted left node, the
                        // element runs in reverse. The factor -1 then flips the beta angle and the
                        // eccentricity.
                        if ((int)this._nodeKeyTable[sElementData.NodeKey[0].Value] != sortN1)
                            multiplyBAngle = -1.0;
                        pBemEle2.Angle = sElementData.BetaAngle * multiplyBAngle;
                        // Negating a zero angle still gives zero. -360 stands in for it so the
                        // reversal stays visible, while the angle is unchanged in value.
                        if (multiplyBAngle < 0.0 && pBemEle2.Angle == 0.0)
                            pBemEle2.Angle = -360.0;
                        pBemEle2.SecID = (int)sElementData.SectionKey.Value;
                        pBemEle2.MatID = (int)sElementData.MaterialKey.Value;
                        double dAx = 0;
                        double dAy = 0;
                        this.cSection.GetOffset(sElementData.SectionKey, ref dAx, ref dAy);
                        double dAddHeight = 0.0;
                        // Top alignment applies only when the section has no vertical offset. The
                        // element is then lowered by the centre-to-top distance taken at the
                        // element's angle.
                        if (isAlignTopSection && GMU2D.IsZero(dAy))
                            dAddHeight = -1.0 * this.cSection.GetOffsetLengthCenterTop(sElementData.SectionKey, pBemEle2.Angle);
                        double angle;
                        double dAx1 = dAx * this.M_mm;
                        double dAy1 = dAy * this.M_mm;
                        double dAddHeight1 = dAddHeight * this.M_mm;
                        // Ec = (dAx·cosθ + dAy·sinθ)·factor and ElvL = dAx·sinθ + dAy·cosθ + extra
                        // height. At θ = 0, Ec is dAx times the factor and ElvL is dAy plus the
                        // extra height. At θ = 90, the two offsets trade places.
                        pBemEle2.Ec = (dAx1 * Math.Cos(angle = pBemEle2.Angle * Math.PI / 180.0) + dAy1 * Math.Sin(angle)) * multiplyBAngle;
                        pBemEle2.ElvL = dAx1 * Math.Sin(angle) + dAy1 * Math.Cos(angle) + dAddHeight1;
                        pBemEle2.ElvR = pBemEle2.ElvL;
                        int axisIDFromNodeId = this.GetAxisIDFromNodeID(sortN1, sortN2);
                        pBemEle2.AxisID = axisIDFromNodeId;
                        // The id combines the floor number with the element number. The same id is
                        // listed on the floor before the element record itself is added.
                        int uniqueID1 = DBManager.Instance.GetBemEleID(sortFloorNum, (int)sElementKey[i].Value);
                        Floor pFloor = new Floor();
                        DBManager.Instance.GetFloor(sortFloorNum, ref pFloor);
                        if (!this.CheckUniqueID(uniqueID1))
                            return false;
                        pFloor.BemEleKeys.Add(uniqueID1);
                        // Names are grouped by section only when conversion is not by member.
                        // Otherwise the name stays empty.
                        if (!byMember)
                            pBemEle2.Name = SetGroupingBySection(pBemEle2.Kind, sortFloorNum, uniqueID1, pBemEle2.SecID);
                        DBManager.Instance.AddBemEle(uniqueID1, pBemEle2);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Tests whether the line from node 1 to node 2 runs closer to the X axis than to the Y
        /// axis, with the angle in radians. Exact diagonals at π/4, 3π/4 and 5π/4 count as X, but
        /// one at 7π/4 does not. For example, dx = 1 and dy = 1 give π/4, which returns true.
        /// </summary>
        private bool isDirX(int nodeId1, int nodeId2)
        {
            Node pI = null;
            Node pJ = null;
            DBManager.Instance.GetNode(nodeId1, ref pI);
            DBManager.Instance.GetNode(nodeId2, ref pJ);
            double Angle = Geo2D.GetAngle(pJ.X - pI.X, pJ.Y - pI.Y);
            return (Angle <= Math.PI / 4) || (Angle > Math.PI * 7 / 4) || ((Angle >= Math.PI * 3 / 4) && (Angle <= Math.PI * 5 / 4));
        }

        /// <summary>
        /// Builds one BemSpan per beam member from its elements, then pulls its elements onto the
        /// span's floor and stores its design areas and rebar. Design data is read per member when
        /// byMember is set, and per section otherwise. An unsupported section shows an error and
        /// stops the whole conversion with false.
        /// </summary>
        private bool DataConvert_BemSpanDB(bool isSelectBeam, bool byMember, bool isAlignTopSection, T_Key_List exceptSectionKeys)
        {
            S_BeamMember_K Key = new S_BeamMember_K();
            S_BeamMember_D Data2 = new S_BeamMember_D();

            C_RcDesignBeam cBeamDesign = this.cRcDesignBeam;
            R_RcDesignBeam rBeamRecord = new R_RcDesignBeam();
            C_RcDesignBeamSect cSectDesign = this.cRcDesignBeamSect;
            R_RcDesignBeamSect rSectRecord = new R_RcDesignBeamSect();
            C_DesignMaterial cMaterialDesign = this.cDesignMaterial;
            R_DesignMaterial rMaterialRecord = new R_DesignMaterial();

            R_Element rElementRecord = new R_Element();

            IDictionaryEnumerator cEnumerator = this.cBeamMember.GetDicEnumerator();
            while (cEnumerator.MoveNext())
            {
                Key = (S_BeamMember_K)cEnumerator.Key;
                Data2 = (S_BeamMember_D)cEnumerator.Value;

                rElementRecord.Key = Data2.ElementKeys[0];
                cElement.Get(rElementRecord.Key, ref rElementRecord.Data);
                 
                BemSpan bemSpan = new BemSpan();
                bemSpan.Name = "";
                bemSpan.Num = (int)Key.Value;

                int sortObjNum = 0;
                int sortFloorNum = 0;
                int sortN1 = 0;
                int sortN2 = 0;
                bool sortIsSlope = false;
                double sortNodeLZ = 0;
                double sortNodeRZ = 0;
                int sortSecKey = 0;
                int sortMatKey = 0;
                double sortEc = 0;
                double sortElvL = 0;
                double sortElvR = 0;
                double multiplyWValue = 1;
                double sortAngle = 0;
                bool sortI2J = false;
                T_Key_List bemEleKeys = new T_Key_List();
                bool[] fixedNodes = { true, true };
                bool bGetValidData = GetBemSpanDataFromGenElems(Data2.ElementKeys, isAlignTopSection, ref sortObjNum, ref sortFloorNum,
                    ref bemEleKeys, ref sortN1, ref sortN2, ref sortSecKey, ref sortMatKey, ref sortEc, ref sortElvL, ref sortElvR,
                    ref sortAngle, ref fixedNodes, ref sortIsSlope, ref sortNodeLZ, ref sortNodeRZ, ref sortI2J);

                // Members whose element data is not valid, or whose section is excluded, get no
                // span, area or rebar record.
                if (bGetValidData && !exceptSectionKeys.Contains(sortSecKey))
                {
                    if (!BarSection.CheckValidity(sortSecKey))
                    {
                        string msgStr = string.Format(TC._K("NotSupportSection"), bemSpan.Num);
                        MessageBoxEx.ShowError(msgStr);
                        return false;
                    }
                    bemSpan.Kind = EntityKindFinder.GetEntityKindEnum(Data2.MemberType, isDirX(sortN1, sortN2));
                    bemSpan.AxisID = sortObjNum;
                    bemSpan.NodeIDL = sortN1;
                    bemSpan.NodeIDR = sortN2;
                    bemSpan.IsSlope = sortIsSlope;
                    bemSpan.NodeLZ = sortNodeLZ;
                    bemSpan.NodeRZ = sortNodeRZ;
                    bemSpan.SecID = sortSecKey;
                    bemSpan.MatID = sortMatKey;
                    bemSpan.Ec = sortEc * multiplyWValue;
                    bemSpan.ElvL = sortElvL;
                    bemSpan.ElvR = sortElvR;
                    bemSpan.Angle = sortAngle;
                    bemSpan.BeamEleIDs = bemEleKeys;
                    bemSpan.IsFixedINode = fixedNodes[0];
                    bemSpan.IsFixedJNode = fixedNodes[1];
                    bemSpan.SecondarySeismicElement = Data2.IsSecondarySeismic;

                    // The span id comes from the floor number and the member number. Its floor
                    // part is compared below with the floor part of each element id.
                    int uniqueID = DBManager.Instance.GetBemSpanID(sortFloorNum, (int)Key.Value);
                     
                    Floor floor = new Floor();
                    DBManager.Instance.GetFloor(sortFloorNum, ref floor);
                    floor.BemSpanKeys.Add(uniqueID);

                    bemEleKeys = new T_Key_List();
                    BemEle bemEle = null;
                    Floor floorTemp = null;

                    // Element ids whose floor part is 0 are left out of the rebuilt key list.
                    int span_floorkey = Const.GetFloorFromUniqueID(uniqueID);
                    foreach (int key in bemSpan.BeamEleIDs)
                    {
                        int ele_floorkey = Const.GetFloorFromUniqueID(key);
                        if (ele_floorkey != 0)
                        {
                            DBManager.Instance.GetBemEle(key, ref bemEle);

                            //이렇게 전체 floor에 대해 데이터를 바로 수정하는 이유는 Span에 속한 모든 ele를 설계할 수 있게 하기 위해서임
                            if ((ele_floorkey != span_floorkey) || (bemEle.BemSpanKey != uniqueID))
                            {
                                //bemEle가 Span 소속의 ele가 아니므로 span에 속한 floor의 ele 데이터를 형성해줌
                                int num = Const.GetEntityNumFromUniqueID(key);
                                int newUniqueID = DBManager.Instance.GetBemEleID(span_floorkey, num);
                                BemEle newBemEle = new BemEle(bemEle);
                                newBemEle.BemSpanKey = uniqueID;
                                DBManager.Instance.AddBemEle(newUniqueID, newBemEle);

                                //기존 ele 데이터는 삭제
                                DBManager.Instance.DelBemEle(key);
                                bemEleKeys.Add(newUniqueID);

                                //기존 ele 소속의 floor의 ele 리스트에서 삭제
                                DBManager.Instance.GetFloor(ele_floorkey, ref floorTemp);
                                floorTemp.BemEleKeys.Remove(key);

                                //span 소속의 floor의 ele 리스트에 추가
                                floor.BemEleKeys.Add(newUniqueID);
                            }
                            else
                            {
                                //bemSpan에 속한 ele의 key만 수집
                                bemEleKeys.Add(key);
                            }
                        }

                    }
                     
                    // The span now lists only element ids on its own floor, including those just
                    // moved.
                    bemSpan.BeamEleIDs = bemEleKeys;

                    SetFloorMaterial(sortFloorNum, sortMatKey);

                    if (!byMember)
                        bemSpan.Name = SetGroupingBySection(bemSpan.Kind, sortFloorNum, uniqueID, bemSpan.SecID);
                    if (!CheckUniqueID(uniqueID))
                        return false;

                    bemSpan.ReferenceMembKey = uniqueID;
                    DBManager.Instance.AddBemSpan(uniqueID, bemSpan);

                    rBeamRecord.Key.Value = Key.Value;
                    rSectRecord.Key.Value = (uint)bemSpan.SecID;

                    S_RCBEAMDESIGN_BASE_D ISection, JSection, MSection;
                    bool IsSectExit = false;
                    if (byMember)
                    {
                        IsSectExit = cBeamDesign.Get(rBeamRecord.Key, ref rBeamRecord.Data);
                        if (!sortI2J)
                        {
                            ISection = rBeamRecord.Data.ISection;
                            JSection = rBeamRecord.Data.JSection;
                            MSection = rBeamRecord.Data.MSection;
                        }
                        else
                        {
                            ISection = rBeamRecord.Data.JSection;
                            JSection = rBeamRecord.Data.ISection;
                            MSection = rBeamRecord.Data.MSection;
                        }
                    }
                    else
                    {
                        IsSectExit = cSectDesign.Get(rSectRecord.Key, ref rSectRecord.Data);
                        if (!sortI2J)
                        {
                            ISection = rSectRecord.Data.ISection;
                            JSection = rSectRecord.Data.JSection;
                            MSection = rSectRecord.Data.MSection;
                        }
                        else
                        {
                            ISection = rSectRecord.Data.JSection;
                            JSection = rSectRecord.Data.ISection;
                            MSection = rSectRecord.Data.MSection;
                        }
                    }

                    bool IsLSectionForStair = false;
                    // Area and rebar records are stored only when a design record exists for the
                    // member or the section.
                    if (IsSectExit)
                    {
                        rMaterialRecord.Key.Value = (uint)sortMatKey;

                        cMaterialDesign.Get(rMaterialRecord.Key, ref rMaterialRecord.Data);
                        // A design material of type "C" sets IsLSectionForStair. That flag blocks
                        // the rebar conversion below unless isSelectBeam is set.
                        if (rMaterialRecord.Data.Type.Equals("C"))
                            IsLSectionForStair = true;

                        BeamAs cbeamAs = new BeamAs();
                        BemSecAs cbemSec = new BemSecAs();

                        // The same cbemSec variable is passed by ref for all three sections and
                        // assigned to left, centre and right in turn.
                        Convert_BeamAs(ISection, rMaterialRecord.Data, ref cbemSec);
                        cbeamAs.SecAs_Left = cbemSec;

                        Convert_BeamAs(MSection, rMaterialRecord.Data, ref cbemSec);
                        cbeamAs.SecAs_Center = cbemSec;

                        Convert_BeamAs(JSection, rMaterialRecord.Data, ref cbemSec);
                        cbeamAs.SecAs_Right = cbemSec;
                        cbeamAs.Ptb = 0.1;
                        DBManager.Instance.AddBeamAs(uniqueID, cbeamAs);
                    }

                    // 20151210 명세서 출력시 주근 길이 문제로 2011에 본 것을 반영
                    bool IsLWallForStair = true;
                    // Each of the eight stair kinds passes false to Convert_BeamRebar in place of
                    // the default true.
                    if (bemSpan.Kind == EntityKindEnum.StairCol1
                        || bemSpan.Kind == EntityKindEnum.StairBeam1
                        || bemSpan.Kind == EntityKindEnum.StairFlight1
                        || bemSpan.Kind == EntityKindEnum.StairLanding1
                        || bemSpan.Kind == EntityKindEnum.StairCol2
                        || bemSpan.Kind == EntityKindEnum.StairBeam2
                        || bemSpan.Kind == EntityKindEnum.StairFlight2
                        || bemSpan.Kind == EntityKindEnum.StairLanding2
                        )
                    {
                        IsLWallForStair = false;
                    }

                    if (IsSectExit)
                    {
                        if (!IsLSectionForStair || isSelectBeam) // 계단실 RB 설정에서 계단형 모양은 미리 꺾어진 형상으로 입력되기 때문에 변단면 입력 로직을 따를 필요 없음 => RB형은 한쪽 돌출만 되기 때문에 변단면으로 응력을 입력해줘야 한다
                        {
                            // Rebar is converted only when the I-end design section holds top
                            // corner bars.
                            if (ISection.TopCornerBar.Length > 0)
                            {
                                BarSection bs = new BarSection();
                                DBManager.Instance.GetBarSection(bemSpan.SecID, ref bs);
                                BeamRebar pRebarSect2 = new BeamRebar();
                                BemSecRebar pSecDesign = new BemSecRebar();

                                //계단 Lshape 부재인 경우 이런 로직을 따르면 안된다.
                                Convert_BeamRebar(ISection, rMaterialRecord.Data, bemSpan, bs, IsLWallForStair, ref pSecDesign);
                                pRebarSect2.SecBar_Left = pSecDesign;

                                Convert_BeamRebar(MSection, rMaterialRecord.Data, bemSpan, bs, IsLWallForStair, ref pSecDesign);
                                pRebarSect2.SecBar_Center = pSecDesign;

                                Convert_BeamRebar(JSection, rMaterialRecord.Data, bemSpan, bs, IsLWallForStair, ref pSecDesign);
                                pRebarSect2.SecBar_Right = pSecDesign;
                                pRebarSect2.AdjustSideBar();

                                // A secondary seismic element uses the sub seismic type, unless
                                // that sub type is 3. Spans that fail the stirrup check under type
                                // 3 are collected for extra stirrups.
                                int seismicType = ParaManager.Instance.SeismicType;
                                int seismicTypeSub = ParaManager.Instance.SeismicTypeSub;
                                int sType = (bemSpan.SecondarySeismicElement && seismicTypeSub != 3) ? seismicTypeSub : seismicType;
                                if (!pRebarSect2.CheckProperStirrup() && (sType == 3))
                                    _membKeyListWithExtraStirrup.Add(uniqueID);

                                if (ParaManager.Instance.BeamCode.CheckMinimumRatio) // KDS14.20.10 korea 휨철근비 추가지점 적용
                                    CheckBeamRatio(ref pRebarSect2);

                                DBManager.Instance.AddBeamRebar(uniqueID, pRebarSect2);
                            }
                        }
                    }
                }
            }

            return true;
        }
        private void CheckLimitation(BarSection barSect, ref BeamRebar beamRebar)
        {
            double pMaxWidth = barSect.GetMaxWidth();
            double pMaxHeight = barSect.GetMaxHeight();
        }
        /// <summary>
        /// Raises bar counts so the centre top holds at least 20% of the larger end-top area, and
        /// each end bottom holds at least 30% of the centre-bottom area. Counts are copied layer by
        /// layer from the source section. Every bar count uses the area of the centre section's
        /// first top corner bar diameter.
        /// </summary>
        private void CheckBeamRatio(ref BeamRebar beamRebar)
        {
            BemSecRebarRec
                LRebarSection = beamRebar.SecBar_Left as BemSecRebarRec,
                RRebarSection = beamRebar.SecBar_Right as BemSecRebarRec,
                MRebarSection = beamRebar.SecBar_Center as BemSecRebarRec;

            double newtop = 0; BemSecRebarRec bmRbSec = null;
            // Ties go to the right end.
            if (LRebarSection.GetTopBarTotalArea() > RRebarSection.GetTopBarTotalArea())
            {
                newtop = LRebarSection.GetTopBarTotalArea();
                bmRbSec = LRebarSection;
            }
            else
            {
                newtop = RRebarSection.GetTopBarTotalArea();
                bmRbSec = RRebarSection;
            }

            // Example: with an end top area of 2000 and a bar area of 200, Ast is 400, so num =
            // ceil(400 / 200) = 2. Since Ast is above zero whenever the branch runs, num is at
            // least 1.
            double Ast = newtop * 0.2;
            double AstLast = ParaManager.Instance.Rebars[MRebarSection.CornerBar_Top[0].Dia].As;
            if (Ast > MRebarSection.GetTopBarTotalArea())
            {
                int num = (int)Math.Ceiling(Ast / AstLast);
                int sum = 0;
                int i = 0;
                // Walks the end's top layers until their cumulative bar count reaches the target
                // count; i ends as the number of layers to copy. If the end has fewer bars than
                // the target, all its layers are copied and the last takes the remainder.
                while (num > sum && i < bmRbSec.CornerBar_Top.Count && i < bmRbSec.MiddleBar_Top.Count)
                    sum = sum + bmRbSec.CornerBar_Top[i].Num + bmRbSec.MiddleBar_Top[i++].Num;
                // Each copied layer takes the first source layer's corner count. Inner layers copy
                // the source's middle count, and the last layer gets whatever is left of num,
                // floored at 0. For example, a source layer of 2 corner and 3 middle bars with num
                // = 2 gives 2 corner and 0 middle bars. The centre section needs at least i top
                // layers.
                int sum2 = 0;
                for (int ii = 0; ii < i; ii++)
                {
                    MRebarSection.CornerBar_Top[ii].Num = bmRbSec.CornerBar_Top[0].Num;
                    sum2 += MRebarSection.CornerBar_Top[ii].Num;

                    if (ii == (i - 1))
                        MRebarSection.MiddleBar_Top[ii].Num = (num - sum2) > 0 ? (num - sum2) : 0;
                    else
                    {
                        MRebarSection.MiddleBar_Top[ii].Num = bmRbSec.MiddleBar_Top[ii].Num; sum2 += MRebarSection.MiddleBar_Top[ii].Num;
                    }
                }
            }

            // For the bottom checks the centre section is the source, and both ends are brought up
            // to 30% of its bottom area.
            bmRbSec = MRebarSection;
            double newbot = MRebarSection.GetBotBarTotalArea();
            Ast = newbot * 0.3;
            if (Ast > LRebarSection.GetBotBarTotalArea())
            {
                // Left end: the same layer walk as for the top, counting the centre's bottom
                // layers.
                int num = (int)Math.Ceiling(Ast / AstLast); int sum = 0; int i = 0;
                while (num > sum && i < bmRbSec.CornerBar_Bot.Count && i < bmRbSec.MiddleBar_Bot.Count)
                    sum = sum + bmRbSec.CornerBar_Bot[i].Num + bmRbSec.MiddleBar_Bot[i++].Num;
                int sum2 = 0;
                for (int ii = 0; ii < i; ii++)
                {
                    LRebarSection.CornerBar_Bot[ii].Num = bmRbSec.CornerBar_Bot[0].Num;
                    sum2 += LRebarSection.CornerBar_Bot[ii].Num;

                    if (ii == (i - 1))
                        LRebarSection.MiddleBar_Bot[ii].Num = (num - sum2) > 0 ? (num - sum2) : 0;
                    else
                    {
                        LRebarSection.MiddleBar_Bot[ii].Num = bmRbSec.MiddleBar_Bot[ii].Num;
                        sum2 += LRebarSection.MiddleBar_Bot[ii].Num;
                    }
                }
            }

            // Right end: Ast is still 30% of the centre-bottom area and is checked on its own, so
            // either end, both, or neither may change.
            if (Ast > RRebarSection.GetBotBarTotalArea())
            {
                int num = (int)Math.Ceiling(Ast / AstLast); int sum = 0; int i = 0;
                while (num > sum && i < bmRbSec.CornerBar_Bot.Count && i < bmRbSec.MiddleBar_Bot.Count)
                    sum = sum + bmRbSec.CornerBar_Bot[i].Num + bmRbSec.MiddleBar_Bot[i++].Num;
                int sum2 = 0;
                for (int ii = 0; ii < i; ii++)
                {
                    RRebarSection.CornerBar_Bot[ii].Num = bmRbSec.CornerBar_Bot[0].Num;
                    sum2 += RRebarSection.CornerBar_Bot[ii].Num;

                    if (ii == (i - 1))
                        RRebarSection.MiddleBar_Bot[ii].Num = (num - sum2) > 0 ? (num - sum2) : 0;
                    else
                    {
                        RRebarSection.MiddleBar_Bot[ii].Num = bmRbSec.MiddleBar_Bot[ii].Num;
                        sum2 += RRebarSection.MiddleBar_Bot[ii].Num;
                    }
                }
            }
        }
    }
}
