/*
 * Converts the source model's beam members into the application database. Each member becomes a
 * BemSpan, and each of its elements with two distinct sorted end nodes becomes a BemEle; both are
 * keyed by an ID built from floor and number. The span pass reads back BemEle records by the keys
 * GetBemSpanDataFromGenElems returns and moves them to the span's floor, so the element records
 * are expected to exist already. When design data is found, the span also gets required steel
 * areas (BeamAs) and, in some cases, a rebar layout (BeamRebar), which CheckBeamRatio can raise to
 * minimum ratios. The file also maps an elevation to a floor key and gives every slab one shared
 * default rebar and four full-outline contours.
 */
#region Using Derectives
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Serialization;

using NORBEVIA.Resource;
using NORBEVIA.Grouping;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.DB.Core;
using NORBEVIA.MathLib;



using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Rebar;
#endregion Using Derectives

namespace DataConverter
{
    public partial class NeutralData_IT
    {
        /// <summary>
        /// Returns the key of the first floor, in GetFloorAllKeys order, whose band holds minZ.
        /// That is either minZ at the elevation within 1E-3, or above the elevation and below
        /// elevation plus height but not at the top. Int32.MinValue means no floor matched.
        /// Example: elevation 3.0, height 3.0, minZ 4.5 gives 1.5 &lt; 3.0 and not at the top, so
        /// this floor is returned.
        /// </summary>
        private int GetFloorKey( double minZ)
        {
            int floorKey = Int32.MinValue;
            T_Key_List floorKeyList = new T_Key_List();
            DBManager.Instance.GetFloorAllKeys(ref floorKeyList);
            foreach (int key in floorKeyList)
            {
                Floor floor = null;
                // A floor whose record can't be read is skipped, and the search goes on to the
                // next key.
                if (!DBManager.Instance.GetFloor(key, ref floor))
                {
                    continue;
                }
                // The tolerance lets a value a hair below the elevation still land on this floor.
                // Example: elevation 3.0 and minZ 2.9995 fail the minZ >= Elevation test but pass
                // this one.
                bool isAtElevation = GMU2D.IsZero(minZ - floor.Elevation, 1E-3);
                // isAtTop catches minZ sitting on the top of the floor, within 1E-3, so that point
                // goes to the floor above. Example: elevation 3.0, height 3.0, minZ 5.9995 gives
                // isAtTop true, so this floor is skipped.
                bool isAtTop = GMU2D.IsZero(minZ - floor.Height - floor.Elevation, 1E-3);
                // A floor with height 0 accepts any minZ at or above its elevation. Because the
                // loop breaks on the first match, such a floor wins over any later floor in the
                // key list.
                if (isAtElevation || ( minZ >= floor.Elevation &&
                         ( floor.Height==0 || ((minZ - floor.Elevation < floor.Height) && (!isAtTop)))))
                {
                    floorKey = key;
                    break;
                }
            }
            return floorKey;
        }

        /// <summary>
        /// Stores one default slab rebar under key 1000: cover 0.02, basic spacing 500, basic
        /// diameter looked up through ParaManager, and both additional sets empty with spacing 0.
        /// Every contour made below points at key 1000, so this record has to be added before them.
        /// </summary>
        private void Create_BasicSlabRebar()
        {
            var rebar = new SlabRebar();
            rebar.CoverDepth = (0.02);
            rebar.DiaAdd1 = "";
            rebar.DiaAdd2 = "";
            rebar.DiaBasic = ParaManager.Instance.GetCurrentRebar(ParaManager.Instance.GetRebarP(10));
            rebar.RGB = (1000000);
            rebar.SpaceAdd1 = (0);
            rebar.SpaceAdd2 = (0);
            rebar.SpaceBasic = (500);

            DBManager.Instance.AddSlabRebar(1000, rebar);
        }

        /// <summary>
        /// Adds one contour for the slab that covers the slab's whole outline, because the slab's
        /// boundary list is copied in. Direction 0 marks the main direction, and location is cast
        /// straight to SlabRebarLocation. A slab that can't be read adds nothing. The new key is
        /// one past the current contour count; for example, with 3 contours stored the new key is
        /// 4.
        /// </summary>
        private void Create_BasicSlabContour( int uniqueKey, int direction, int location)
        {
            Slab slab = null;
            if (!DBManager.Instance.GetSlab(uniqueKey, ref slab))
                return;

            var slabContour = new SlabContour();
            slabContour.SlabKey = (uniqueKey);
            slabContour.SlabRebarKey = (1000);
            slabContour.IsMainDirection = (direction == 0);
            slabContour.RebarLocation = ((SlabRebarLocation)location);
            slabContour.BoundaryList.AddRange(slab.BoundaryList);
 
            int ckey = DBManager.Instance.GetSlabContourCount() + 1;
            DBManager.Instance.AddSlabContour(ckey, slabContour);
        }

        /// <summary>
        /// Creates the shared rebar first, then four contours for each slab: main and secondary
        /// direction at location 0, then secondary and main at location 1. N slabs therefore add 4N
        /// contours.
        /// </summary>
        private void Create_BasicSlabContour()
        {
            Create_BasicSlabRebar();

            T_Key_List slabKeyList = new T_Key_List();
            DBManager.Instance.GetSlabAllKeys(ref slabKeyList);

            foreach (int uniqueKey in slabKeyList)
            {
                Create_BasicSlabContour(uniqueKey, 0, 0);
                Create_BasicSlabContour(uniqueKey, 1, 0);
                Create_BasicSlabContour(uniqueKey, 1, 1);
                Create_BasicSlabContour(uniqueKey, 0, 1);
            }
        }

        /// <summary>
        /// For each beam member, walks its elements in order and stores one BemEle per element
        /// whose sorted end nodes differ. The BemEle carries the member's kind, the node order,
        /// angle, section, material, eccentricity and elevations, and the span key of its member.
        /// Returns false as soon as a unique ID is already taken; elements added before that stay
        /// stored. Otherwise returns true.
        /// </summary>
        private bool DataConvert_BemEleDB(bool byMember, bool isAlignTopSection, DBMS.AppDB.DataClass.Types.T_Key_List exceptSectionKeys)
        {
            DataConverter.Struct.S_BeamMember_K bmKey = new DataConverter.Struct.S_BeamMember_K(); //200213. add new
            DataConverter.Struct.S_BeamMember_D bmData = new DataConverter.Struct.S_BeamMember_D(); //201113.

            IDictionaryEnumerator idEnum = cBeamMember.GetDicEnumerator();//200105.
            while (idEnum.MoveNext())
            {
                bmKey = (DataConverter.Struct.S_BeamMember_K)idEnum.Key;
                bmData = (DataConverter.Struct.S_BeamMember_D)idEnum.Value;

                Struct.S_Element_K[] gelemKeys = bmData.ElementKeys;
                Struct.S_Element_D gelemData = new Struct.S_Element_D();
                for (int i = 0; i < gelemKeys.Length; ++i)
                {
                    cElement.Get(gelemKeys[i], ref gelemData);
                    // Break, not continue: an excluded section on one element stops the rest of
                    // that member's elements, even if their sections are allowed.
                    if (exceptSectionKeys.Contains((int)gelemData.SectionKey.Value))
                    {
                        break;
                    }

                    int floor = 0;
                    int nodeIDLeft = 0;
                    int nodeIDRight = 0;
                    bool IsSlope = false;
                    double nodeLZ = 0;
                    double nodeRZ = 0;

                    DBMS.AppDB.DataClass.Model.BemEle bemEle = new DBMS.AppDB.DataClass.Model.BemEle();
                    bemEle.Name = "";//200424.
                    bemEle.Num = (int)gelemKeys[i].Value;

                    bool isFlip = false;
                    // Gets the element's floor, its end nodes ordered left to right, slope flag
                    // and end Z values. isFlip reports that this order is reversed against the
                    // element's own node order.
                    SortingNodeDirNGetFloorForBemEle(gelemData.NodeKey, ref floor, ref nodeIDLeft, ref nodeIDRight, ref IsSlope, ref nodeLZ, ref nodeRZ, ref isFlip);

                    // An element whose left and right node IDs come out equal is not stored.
                    if (nodeIDLeft != nodeIDRight)
                    {
                        bemEle.Kind = DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.GetEntityKindEnum(bmData.MemberType, isDirX(nodeIDLeft, nodeIDRight));
                        bemEle.NodeIDL = nodeIDLeft;
                        bemEle.NodeIDR = nodeIDRight;
                        // The original source node keys are kept and swapped when the element is
                        // flipped, so NodeOriIDL and NodeOriIDR line up with NodeIDL and NodeIDR.
                        bemEle.NodeOriIDL = (int)gelemData.NodeKey[0].GetKey();
                        bemEle.NodeOriIDR = (int)gelemData.NodeKey[1].GetKey();
                        if (isFlip)
                        {
                            bemEle.NodeOriIDL = (int)gelemData.NodeKey[1].GetKey();
                            bemEle.NodeOriIDR = (int)gelemData.NodeKey[0].GetKey();
                        }
                        bemEle.IsSlope = IsSlope;
                        bemEle.NodeLZ = nodeLZ;
                        bemEle.NodeRZ = nodeRZ;
                        bemEle.BemSpanKey = DBManager.Instance.GetBemSpanID(floor, (int)bmKey.Value);

                        #region Angle
                        double multiplier = 1;
                        // If the left node isn't the mapped first source node, the element runs
                        // reversed, so its beta angle is negated. Example: beta 30 becomes -30.
                        if (((int)_nodeKeyTable[gelemData.NodeKey[0].Value]) != nodeIDLeft)
                            multiplier = -1;
                        bemEle.Angle = gelemData.BetaAngle * multiplier;

                        // A flipped zero angle would give 0 again and lose the sign. Storing -360
                        // keeps the same direction as 0 and leaves the negative sign readable.
                        if (multiplier < 0 && bemEle.Angle == 0)
                            bemEle.Angle = -360;
                        #endregion Angle

                        bemEle.SecID = (int)gelemData.SectionKey.Value;
                        bemEle.MatID = (int)gelemData.MaterialKey.Value;

                        #region offset

                        double iOffset = 0;
                        double jOffset = 0;
                        // Offsets come from the section. topCenterDiff is used only when aligning
                        // to the section top and the vertical offset is zero; it is minus the
                        // center-to-top distance for the rotated section.
                        cSection.GetOffset(gelemData.SectionKey, ref iOffset, ref jOffset);

                        Double topCenterDiff = 0;
                        if (isAlignTopSection && (GMU2D.IsZero(jOffset)))
                        {
                            topCenterDiff = -1 * cSection.GetOffsetLengthCenterTop(gelemData.SectionKey, bemEle.Angle);
                        }

                        #endregion offset
                        #region offset & elevation
                        // The offsets and the top correction are all scaled by M_mm, so the
                        // rotation below mixes values in one unit.
                        iOffset *= M_mm;
                        jOffset *= M_mm;

                        topCenterDiff *= M_mm;

                        Double angleToRad = bemEle.Angle * Math.PI / 180.0;
                        // Rotates the section offsets by the beam angle. Ec is the horizontal
                        // eccentricity, with its sign following the reversal multiplier, and ElvL
                        // is the vertical shift. Example: angle 0, iOffset 50, jOffset 20,
                        // multiplier 1 gives Ec 50 and ElvL 20 plus topCenterDiff; at angle 90 it
                        // gives Ec 20 and ElvL 50. Both ends get the same elevation.
                        bemEle.Ec = (iOffset * Math.Cos(angleToRad) + jOffset * Math.Sin(angleToRad)) * multiplier;
                        bemEle.ElvL = iOffset * Math.Sin(angleToRad) + jOffset * Math.Cos(angleToRad) + topCenterDiff;
                        bemEle.ElvR = bemEle.ElvL;
                        #endregion offset & elevation

                        //201111ok.
                        int axisID = GetAxisIDFromNodeID(nodeIDLeft, nodeIDRight);
                        bemEle.AxisID = axisID;

                        // The element key is built from floor and element number. The span pass
                        // looks elements up by this key and may move them to another floor.
                        int ukey = DBManager.Instance.GetBemEleID(floor, (int)gelemKeys[i].Value);//201110

                        //201110ok.
                        Floor floorModel = new Floor(); 
                        DBManager.Instance.GetFloor(floor, ref floorModel);
                       
                        //#check.
                        if (false == CheckUniqueID(ukey))
                        {
                            return false;
                        }
                        floorModel.BemEleKeys.Add(ukey);

                        if (false == byMember)
                        {
                            bemEle.Name = SetGroupingBySection(bemEle.Kind, floor, ukey, bemEle.SecID);
                        }
                        DBManager.Instance.AddBemEle(ukey, bemEle);
                    }
                }
            }
            return true;
        }//201110#.

        /// <summary>
        /// Returns true when the direction from node1 to node2 is within 45 degrees of the X axis
        /// either way: angle ≤ π/4, above 7π/4, or from 3π/4 to 5π/4. Both exact diagonals, π/4 and
        /// 3π/4, count as X. A direction along Y, π/2, returns false.
        /// </summary>
        private bool isDirX(int nodeId1, int nodeId2)
        {
            Node node1 = null, node2 = null;
          
            DBManager.Instance.GetNode(nodeId1, ref node1);
            DBManager.Instance.GetNode(nodeId2, ref node2);

            double angle = Geo2D.GetAngle(node2.X - node1.X, node2.Y - node1.Y);
            if((angle <= Math.PI / 4) ||
               (angle > 7 * Math.PI / 4) ||
               (angle >=3 * Math.PI / 4 && angle <= 5 * Math.PI / 4))
            {
                return true;
            }
            else return false;
        }
         
        /// <summary>
        /// For each beam member, gathers the span data from its elements and builds a BemSpan. It
        /// moves the member's elements to the span's floor, stores the span, then turns design data
        /// into BeamAs and, in some cases, BeamRebar. Returns false only on a unique ID clash;
        /// otherwise true. isSelectBeam lets composite-material spans still get rebar.
        /// </summary>
        private bool DataConvert_BemSpanDB(bool isSelectBeam, bool byMember, bool isAlignTopSection,
            DBMS.AppDB.DataClass.Types.T_Key_List exceptSectionKeys)
        {
            DataConverter.Struct.S_BeamMember_K bmKey = new DataConverter.Struct.S_BeamMember_K();       //200213.
            DataConverter.Struct.S_BeamMember_D bmData = new DataConverter.Struct.S_BeamMember_D();       //200213.

            DataConverter.Class.C_RcDesignBeam cRcDesignBeam = this.cRcDesignBeam;
            DataConverter.Record.R_RcDesignBeam rRcDesignBeam = new DataConverter.Record.R_RcDesignBeam();

            DataConverter.Class.C_RcDesignBeamSect cRcDesignBeamSect = this.cRcDesignBeamSect;
            DataConverter.Record.R_RcDesignBeamSect rRcDesignBeamSect = new DataConverter.Record.R_RcDesignBeamSect();

            DataConverter.Class.C_DesignMaterial cDesignMaterial = this.cDesignMaterial;
            DataConverter.Record.R_DesignMaterial rDesignMaterial = new DataConverter.Record.R_DesignMaterial();

            DataConverter.Record.R_Element rElement = new DataConverter.Record.R_Element();

            IDictionaryEnumerator idEnum = cBeamMember.GetDicEnumerator();//200105.
            while (idEnum.MoveNext())
            {
                //200217.
                bmKey = (DataConverter.Struct.S_BeamMember_K)idEnum.Key;
                bmData = (DataConverter.Struct.S_BeamMember_D)idEnum.Value;

                //200217.
                rElement.Key = bmData.ElementKeys[0];
                cElement.Get(rElement.Key, ref rElement.Data);

                DBMS.AppDB.DataClass.Model.BemSpan bemSpan = new DBMS.AppDB.DataClass.Model.BemSpan();
                //200604.
                bemSpan.Name = "";//200424.
                bemSpan.Num = (int)bmKey.Value;
                #region 200217.
                int floor = 0;
                int nodeIDLeft = 0;
                int nodeIDRight = 0;
                bool IsSlope = false;
                double nodeLZ = 0;
                double nodeRZ = 0;

                int secKey = 0;
                int matKey = 0;
                double ec = 0.0;
                double elvL = 0.0;
                double elvR = 0.0;
                int axisNum = 0;
                double multiplier = 1;
                double angle = 0.0;

                bool[] isFix = new bool[2] { true , true };
                T_Key_List beamEleKeyList = new T_Key_List();
                bool isFlip = false;

                //200729.
                bool result = GetBemSpanDataFromGenElems(bmData.ElementKeys, isAlignTopSection,
                                             ref axisNum, ref floor, ref beamEleKeyList, ref nodeIDLeft, ref nodeIDRight,
                                              ref secKey, ref matKey, ref ec, ref elvL, ref elvR, ref angle,
                                              ref isFix, ref IsSlope, ref nodeLZ, ref nodeRZ,ref isFlip);
                // A member whose span data can't be gathered is skipped and stores nothing.
                if (result == false)
                    continue;

                // Unlike the element pass, an excluded section skips the whole span, and the
                // section checked is the one the span gathered.
                if (exceptSectionKeys.Contains(secKey))
                {
                    continue;
                }

                //200703.
                if (false == DBMS.AppDB.DataClass.Section.BarSection.CheckValidity(secKey))
                {
                    string str = String.Format(TC._K("NotSupportSection"), bemSpan.Num);
                    MessageBoxEx.ShowError(str);
                    continue;
                }


                //200728.
                bemSpan.Kind = DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.GetEntityKindEnum(bmData.MemberType, isDirX(nodeIDLeft, nodeIDRight));
                bemSpan.AxisID = axisNum;
                bemSpan.NodeIDL = nodeIDLeft;
                bemSpan.NodeIDR = nodeIDRight;
                bemSpan.IsSlope = IsSlope;
                bemSpan.NodeLZ = nodeLZ;
                bemSpan.NodeRZ = nodeRZ;
                bemSpan.SecID = secKey;
                bemSpan.MatID = matKey;
                bemSpan.Ec = ec * multiplier;
                bemSpan.ElvL = elvL;
                bemSpan.ElvR = elvR;
                bemSpan.Angle = angle;
                bemSpan.BeamEleIDs = beamEleKeyList;
                bemSpan.IsFixedINode = isFix[0];
                bemSpan.IsFixedJNode = isFix[1];
                bemSpan.SecondarySeismicElement = bmData.IsSecondarySeismic;
                // The span key is built from floor and member number, the same way
                // DataConvert_BemEleDB builds BemSpanKey, so elements and spans match through this
                // value.
                int ukey = DBManager.Instance.GetBemSpanID(floor, (int)bmKey.Value);//200729
                Floor floorModel = new Floor();//200729
                DBManager.Instance.GetFloor(floor, ref floorModel);
                floorModel.BemSpanKeys.Add(ukey);//200729

                #region changing floor of BemEle in BemSpan.
                // Rebuilds the span's element list. An element stored on another floor, or
                // pointing at another span key, is copied under a key built from the span's floor
                // and its own number, with BemSpanKey set to this span. The old record is deleted,
                // and both floors' key lists are updated. Example: span on floor 3 and element
                // number 15 on floor 2 gives GetBemEleID(3, 15). Keys whose floor decodes to 0 are
                // dropped from the list.
                beamEleKeyList = new T_Key_List();
                BemEle bemEle1 = null;
                Floor changedFloor1 = null;
                int bemSpanFloor = Const.GetFloorFromUniqueID(ukey);
                foreach (int beUkey1 in bemSpan.BeamEleIDs)
                {
                    int beFloor1 = Const.GetFloorFromUniqueID(beUkey1);
                    if (beFloor1 == 0)
                        continue;

                    DBManager.Instance.GetBemEle(beUkey1, ref bemEle1);
                    if ((beFloor1 != bemSpanFloor) || (bemEle1.BemSpanKey != ukey))
                    {
                        int beNum1 = Const.GetEntityNumFromUniqueID(beUkey1);
                        int beNewKey1 = DBManager.Instance.GetBemEleID(bemSpanFloor, beNum1);

                        BemEle newBe = new BemEle(bemEle1);
                        newBe.BemSpanKey = ukey;
                        DBManager.Instance.AddBemEle(beNewKey1, newBe);
                        DBManager.Instance.DelBemEle(beUkey1);

                        beamEleKeyList.Add(beNewKey1);

                        DBManager.Instance.GetFloor(beFloor1, ref changedFloor1);
                        changedFloor1.BemEleKeys.Remove(beUkey1);
                        floorModel.BemEleKeys.Add(beNewKey1);
                    }
                    else
                    {
                        beamEleKeyList.Add(beUkey1);
                    }
                }
                bemSpan.BeamEleIDs = beamEleKeyList;
                #endregion

                // The span's material is passed to SetFloorMaterial for the span's floor.
                SetFloorMaterial(floor, matKey);

                if (false == byMember)
                {
                    bemSpan.Name = SetGroupingBySection(bemSpan.Kind, floor, ukey, secKey);
                }
                // Checked after grouping but before the span is stored; a clash ends the
                // conversion with false.
                if (false == CheckUniqueID(ukey))
                {
                    return false;
                }
                bemSpan.ReferenceMembKey = ukey;
                DBManager.Instance.AddBemSpan(ukey, bemSpan);
                // By-member design is looked up by member number; by-section design is looked up
                // by the span's section ID.
                rRcDesignBeam.Key.Value = bmKey.Value;      //200217.
                rRcDesignBeamSect.Key.Value = (UInt32)bemSpan.SecID;
                #endregion

                bool hasDesign = false;
                DataConverter.Struct.S_RCBEAMDESIGN_BASE_D _IofNorbevia, _JofNorbevia, _MofNorbevia;
                if (byMember)
                {
                    hasDesign= cRcDesignBeam.Get(rRcDesignBeam.Key, ref rRcDesignBeam.Data);
                    if(!isFlip)
                    {
                        _IofNorbevia = rRcDesignBeam.Data.ISection;
                        _JofNorbevia = rRcDesignBeam.Data.JSection;
                        _MofNorbevia = rRcDesignBeam.Data.MSection;
                    }
                    else
                    {
                        _IofNorbevia = rRcDesignBeam.Data.JSection;
                        _JofNorbevia = rRcDesignBeam.Data.ISection;
                        _MofNorbevia = rRcDesignBeam.Data.MSection;
                    }
                }
                else
                {
                    hasDesign= cRcDesignBeamSect.Get(rRcDesignBeamSect.Key, ref rRcDesignBeamSect.Data);

                    if (!isFlip)          //190610_12:05
                    {
                        _IofNorbevia = rRcDesignBeamSect.Data.ISection;
                        _JofNorbevia = rRcDesignBeamSect.Data.JSection;
                        _MofNorbevia = rRcDesignBeamSect.Data.MSection;
                    }
                    else
                    {
                        _IofNorbevia = rRcDesignBeamSect.Data.JSection;
                        _JofNorbevia = rRcDesignBeamSect.Data.ISection;
                        _MofNorbevia = rRcDesignBeamSect.Data.MSection;
                    }
                }

                bool isComposite = false;
                // Design data found: the span's material is read, and type "C" sets isComposite.
                // Steel areas for left, center and right come from the I, M and J sections in that
                // order, and Ptb is set to 0.1 before storing under the span key.
                if(hasDesign)
                {
                    rDesignMaterial.Key.Value = (UInt32)matKey;
                    cDesignMaterial.Get(rDesignMaterial.Key, ref rDesignMaterial.Data);
                    if(rDesignMaterial.Data.Type.Equals("C"))       //#10
                    {
                        isComposite = true;
                    }

                    DBMS.AppDB.DataClass.Rebar.BeamAs beamAs = new DBMS.AppDB.DataClass.Rebar.BeamAs();
                    DBMS.AppDB.DataClass.BemSecAs bemSecAs = new DBMS.AppDB.DataClass.BemSecAs();

                    Convert_BeamAs(_IofNorbevia, rDesignMaterial.Data, ref bemSecAs);
                    beamAs.SecAs_Left = bemSecAs;
                    Convert_BeamAs(_MofNorbevia, rDesignMaterial.Data, ref bemSecAs);
                    beamAs.SecAs_Center = bemSecAs;
                    Convert_BeamAs(_JofNorbevia, rDesignMaterial.Data, ref bemSecAs);
                    beamAs.SecAs_Right = bemSecAs;

                    beamAs.Ptb = 0.1;

                    DBManager.Instance.AddBeamAs(ukey, beamAs);
                }

                // Lower beams, girders and transfer beams of the Grd, Ug and NUg kinds pass false
                // for the top-bar default to Convert_BeamRebar; every other kind passes true.
                bool createTopBarAsDefault = true;
                if (bemSpan.Kind == DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.BeamLowerGrd ||
                    bemSpan.Kind == DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.BeamLowerUg ||
                    bemSpan.Kind == DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.BeamLowerNUg ||
    
                    bemSpan.Kind == DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.GirderLowerGrd ||
                    bemSpan.Kind == DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.GirderLowerUg ||
                    bemSpan.Kind == DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.GirderLowerNUg ||

                    bemSpan.Kind == DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.BeamTransferLowerGrd ||
                    bemSpan.Kind == DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.BeamTransferLowerUg ||
                    bemSpan.Kind == DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.BeamTransferLowerNUg)
                {
                    createTopBarAsDefault = false;
                }
                if (hasDesign)          //배근 입력
                {
                    if((!isComposite) || isSelectBeam)         //200227_311 add line
                    {
                        if(_IofNorbevia.TopCornerBar.Length > 0)
                        {
                            DBMS.AppDB.DataClass.Section.BarSection barSect = new DBMS.AppDB.DataClass.Section.BarSection();
                            DBMS.AppDB.DataClass.DBManager.Instance.GetBarSection(bemSpan.SecID, ref barSect);
                            DBMS.AppDB.DataClass.Rebar.BeamRebar beamRebar = new DBMS.AppDB.DataClass.Rebar.BeamRebar();

                            DBMS.AppDB.DataClass.Rebar.BemSecRebar secRebar2 = new DBMS.AppDB.DataClass.Rebar.BemSecRebar();

                            Convert_BeamRebar(_IofNorbevia, rDesignMaterial.Data, bemSpan, barSect, createTopBarAsDefault, ref secRebar2);
                            beamRebar.SecBar_Left = secRebar2;
                            Convert_BeamRebar(_MofNorbevia, rDesignMaterial.Data, bemSpan, barSect, createTopBarAsDefault, ref secRebar2);
                            beamRebar.SecBar_Center = secRebar2;
                            Convert_BeamRebar(_JofNorbevia, rDesignMaterial.Data, bemSpan, barSect, createTopBarAsDefault, ref secRebar2);
                            beamRebar.SecBar_Right = secRebar2;

                            // AdjustSideBar runs once, after all three sections are filled.
                            beamRebar.AdjustSideBar();

                            //210210.
                            int predefinedSeismicType = ParaManager.Instance.SeismicType; //2023012.
                            int predefinedSeismicSubType = ParaManager.Instance.SeismicTypeSub;     //2023012.
                            // A secondary seismic span uses the seismic sub-type unless that
                            // sub-type is Ordinary; in every other case the main type applies. If
                            // the stirrups fail CheckProperStirrup under the Special type, the
                            // span key is recorded in _membKeyListWithExtraStirrup.
                            int currSeismicType = (bemSpan.SecondarySeismicElement && predefinedSeismicSubType != (int)SeismicType.Ordinary) ?
                                                        predefinedSeismicSubType : predefinedSeismicType;
                            if (!beamRebar.CheckProperStirrup() && currSeismicType == (int)SeismicType.Special)
                            {
                                _membKeyListWithExtraStirrup.Add(ukey); //200429. use member id instead of beamKey
                            }

                            // Minimum-ratio changes are made before the rebar is stored, so the
                            // stored layout already includes them.
                            if (ParaManager.Instance.BeamCode.CheckMinimumRatio)
                                CheckBeamRatio(ref beamRebar);
                            DBMS.AppDB.DataClass.DBManager.Instance.AddBeamRebar(ukey, beamRebar);
                        }
                    }
                }
            }
            return true;
        }
        void CheckLimitation(DBMS.AppDB.DataClass.Section.BarSection barSect, ref DBMS.AppDB.DataClass.Rebar.BeamRebar beamRebar)
        {
            double maxWidth = barSect.GetMaxWidth();
            double maxHeight = barSect.GetMaxHeight();
        }

        /// <summary>
        /// Raises bar counts to minimum ratios and expects all three sections to be BemSecRebarRec.
        /// The center top area must reach 20% of the larger end top area, and each end's bottom
        /// area must reach 30% of the center bottom area. Bar counts use the area of the center's
        /// first top corner bar type.
        /// </summary>
        private void CheckBeamRatio(ref DBMS.AppDB.DataClass.Rebar.BeamRebar beamRebar)
        {
            var beamLeft = beamRebar.SecBar_Left as DBMS.AppDB.DataClass.Rebar.BemSecRebarRec;
            var beamRight = beamRebar.SecBar_Right as DBMS.AppDB.DataClass.Rebar.BemSecRebarRec;
            var beamCenter = beamRebar.SecBar_Center as DBMS.AppDB.DataClass.Rebar.BemSecRebarRec;
            double requiredArea = 0;
            DBMS.AppDB.DataClass.Rebar.BemSecRebarRec beamMin = null;

            // beamMin holds the end with the larger top area, with a tie going to the right end.
            // It is the layer pattern copied into the center.
            if(beamLeft.GetTopBarTotalArea() > beamRight.GetTopBarTotalArea())
            {
                requiredArea = beamLeft.GetTopBarTotalArea();
                beamMin = beamLeft;
            }
            else
            {
                requiredArea = beamRight.GetTopBarTotalArea();
                beamMin = beamRight;
            }
            // Example: end top areas 2000 and 1500 give a required area of 0.2 × 2000 = 400. With
            // a center top area of 300 and a bar area of 100, this needs ceil(400 / 100) = 4 bars.
            requiredArea = requiredArea * 0.2;

            // The same bar area is used for the top count and for both bottom counts.
            var barDia = ParaManager.Instance.Rebars[beamCenter.CornerBar_Top[0].Dia].As;
            if (requiredArea > beamCenter.GetTopBarTotalArea())
            {
                int barNum = (int)Math.Ceiling(requiredArea / barDia);
                int checkBarNum = 0;
                int i = 0;
                // This walks the layers of the reference section until their bar count covers
                // barNum, or until its layers run out; the last copied layer takes the remainder.
                while (barNum > checkBarNum && i < beamMin.CornerBar_Top.Count)
                {
                    checkBarNum += beamMin.CornerBar_Top[i].Num + beamMin.MiddleBar_Top[i].Num;
                    i++;
                }
                int assignedBarNum = 0;
                // Each copied layer gets the reference's first-layer corner count. Middle counts
                // are copied, except in the last layer, which gets what is left of barNum and
                // never less than 0. Example: barNum 4 and a reference layer 0 with 2 corner and 3
                // middle bars stops at i = 1, so center layer 0 gets 2 corner and 4 - 2 = 2 middle
                // bars.
                for (int j = 0; j < i; j++)
                {
                    beamCenter.CornerBar_Top[j].Num = beamMin.CornerBar_Top[0].Num;
                    assignedBarNum += beamCenter.CornerBar_Top[j].Num;
                    if (j == i - 1)
                        beamCenter.MiddleBar_Top[j].Num = barNum - assignedBarNum > 0 ? barNum - assignedBarNum : 0;
                    else
                    {
                        beamCenter.MiddleBar_Top[j].Num = beamMin.MiddleBar_Top[j].Num;
                        assignedBarNum += beamCenter.MiddleBar_Top[j].Num;
                    }

                }
            }
            // The center's bottom layers become the template for both ends.
            beamMin = beamCenter;

            // Example: a center bottom area of 1000 requires 300 at each end.
            requiredArea = beamCenter.GetBotBarTotalArea() * 0.3;
            // The requirement comes from the center bottom area and is compared with each end's
            // bottom area, and the bars are written to the end's bottom layers.
            if (requiredArea > beamLeft.GetBotBarTotalArea())
            {
                int barNum = (int)Math.Ceiling(requiredArea / barDia);
                int checkBarNum = 0;
                int i = 0;
                while (barNum > checkBarNum && i < beamMin.CornerBar_Bot.Count)
                {
                    checkBarNum += beamMin.CornerBar_Bot[i].Num + beamMin.MiddleBar_Bot[i].Num;
                    i++;
                }
                int assignedBarNum = 0;
                for (int j = 0; j < i; j++)
                {
                    beamLeft.CornerBar_Bot[j].Num = beamMin.CornerBar_Bot[0].Num;
                    assignedBarNum += beamLeft.CornerBar_Bot[j].Num;
                    if (j == i - 1)
                        beamLeft.MiddleBar_Bot[j].Num = barNum - assignedBarNum > 0 ? barNum - assignedBarNum : 0;
                    else
                    {
                        beamLeft.MiddleBar_Bot[j].Num = beamMin.MiddleBar_Bot[j].Num;
                        assignedBarNum += beamLeft.MiddleBar_Bot[j].Num;
                    }

                }
            }
            // The right end is checked and filled the same way as the left, with the same required
            // area and template, whatever was done to the left end.
            if (requiredArea > beamRight.GetBotBarTotalArea())
            {
                int barNum = (int)Math.Ceiling(requiredArea / barDia);
                int checkBarNum = 0;
                int i = 0;
                while (barNum > checkBarNum && i < beamMin.CornerBar_Bot.Count)
                {
                    checkBarNum += beamMin.CornerBar_Bot[i].Num + beamMin.MiddleBar_Bot[i].Num;
                    i++;
                }
                int assignedBarNum = 0;
                for (int j = 0; j < i; j++)
                {
                    beamRight.CornerBar_Bot[j].Num = beamMin.CornerBar_Bot[0].Num;
                    assignedBarNum += beamRight.CornerBar_Bot[j].Num;
                    if (j == i - 1)
                        beamRight.MiddleBar_Bot[j].Num = barNum - assignedBarNum > 0 ? barNum - assignedBarNum : 0;
                    else
                    {
                        beamRight.MiddleBar_Bot[j].Num = beamMin.MiddleBar_Bot[j].Num;
                        assignedBarNum += beamRight.MiddleBar_Bot[j].Num;
                    }

                }
            }

        }
    }
}//Last Line.
