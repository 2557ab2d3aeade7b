/*
 * Converts column, brace and wall members of the source model into DBManager records, with one
 * method per member type. Each method walks a member dictionary, gathers element values through
 * helper methods and adds records whose keys come from DBManager's floor-and-member ID functions.
 * A column or brace that spans several storeys is split into one record per storey, and the pieces
 * are tied together by a break-info record whose ID follows the last one stored. When a design
 * record exists, the column and brace paths also convert area and rebar data under the same key,
 * and keys whose stirrups fail the check are collected in _membKeyListWithExtraStirrup. An
 * unsupported column or brace section, or a duplicate key in any method, ends that method with
 * false.
 */
using System;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;
using NORBEVIA;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;
using System.Windows.Forms;
using DataConverter.Class;
using DataConverter.Struct;
using DataConverter.Record;

namespace DataConverter
{
    /// <summary>
    /// <!ENGLISH!> Convert data format of RC Designer from that of PDS  
    /// <para><!KOREAN!> RC Designer 데이터 포맷을 PDS에서의 데이터를 이용해 변환</para>
    /// </summary>
    public partial class NeutralData_IT
    {
        //-------------------------------------------------------!SECTION!
        #region Member functions for Column conversion
        //--------------------------------------------------------
        //   Member functions for Column conversion
        //--------------------------------------------------------
        /// <summary><!ENGLISH!>Convert Column <!KOREAN!>Column 데이터 변환</summary>
        /// <param name="isSelectColumn"><!ENGLISH!>True : Column with selected material type.<para>false : Column with all material types.</para></param>
        /// <param name="byMember"><!ENGLISH!>True : Member Section<para>False : Parametric Section</para></param>
        /// <returns><!ENGLISH!>If failed<para>True : Succesfully finished conversion</para><para>False : Failed</para></returns>
        private bool DataConvert_ColumnDB( bool isSelectColumn, bool byMember, T_Key_List exceptSectionKeys )
        {
            // Key and data holders reused for every member; each loop iteration overwrites them
            // from the enumerator.
            S_ColumnMember_K colMembKey = new S_ColumnMember_K();
            S_ColumnMember_D colMembData = new S_ColumnMember_D();

            // Local aliases of the shared section, design and material collections. Each R_ object
            // is a single key/data holder: code sets its Key and then refills its Data with a Get
            // call.
            C_Section cSect = cSection;
            R_Section pdsSect = new R_Section();

            C_RcDesignColumn cDesignColumn = cRcDesignColumn;
            R_RcDesignColumn rcDesignCol = new R_RcDesignColumn();
            C_RcDesignColumnSect cRcDsnColSec = cRcDesignColumnSect;
            R_RcDesignColumnSect rcDesignColSec = new R_RcDesignColumnSect();

            C_DesignMaterial cMaterial = cDesignMaterial;
            R_DesignMaterial rMaterial = new R_DesignMaterial();

            // Enumerates every column member. The key is the member number, and the value holds
            // the element keys, member type and secondary-seismic flag.
            System.Collections.IDictionaryEnumerator iEnumMColumn = cColumnMember.GetDicEnumerator();
            int jCount = 0;

            while (iEnumMColumn.MoveNext())
            {
                colMembKey = (S_ColumnMember_K)iEnumMColumn.Key;
                colMembData = (S_ColumnMember_D)iEnumMColumn.Value;

                /////////////////////////////////////////////////////////////////
                // Convert Data
                /////////////////////////////////////////////////////////////////
                Column col = new Column();
                col.Name = "";
                // Num is the member number. Every storey record of this member shares it, and it
                // also feeds GetColumnID.
                col.Num = (int)colMembKey.Value; // column name is set by user or section name.

                // Outputs filled by GetColumnDataFromGenElems from the member's elements: floor
                // keys, I-end node, section, material, eccentricities, angle, slope flag, top
                // node, end offsets and end fixity flags.
                S_Floor_K[] colFloorKeys = new S_Floor_K[0];
                int NodeKeyI = 0;
                int Section = 0;
                int Material = 0;
                double Ex = 0.0;
                double Ey = 0.0;
                double Angle = 0.0;
                bool IsSlope = false;
                int TopNodeID = 0;
                double NodeLZ = 0.0;
                double NodeRZ = 0.0;
                bool isConstINode = false;
                bool isConstJNode = false;


                // for SteelColumn Secondary seismic element check
                GetColumnDataFromGenElems( colMembData.ElementKeys, ref colFloorKeys, ref NodeKeyI, ref Section, ref Material, ref Ex,
                    ref Ey, ref Angle, ref IsSlope, ref TopNodeID, ref NodeLZ, ref NodeRZ, ref isConstINode, ref isConstJNode );

                // The material record is read for every member, including excluded ones. A Type
                // equal to "C" sets bSteel, which later decides, together with isSelectColumn,
                // whether rebar detail is converted.
                rMaterial.Key.Value = (uint)Material;
                cMaterial.Get( rMaterial.Key, ref rMaterial.Data );

                bool bSteel = false;
                if( rMaterial.Data.Type.Equals( "C" ) )
                    bSteel = true;

                // Kind starts from the member type and may be replaced below when an end is not
                // fixed.
                col.Kind = EntityKindFinder.GetEntityKindEnum( colMembData.MemberType );

                // A member whose section key is in exceptSectionKeys is skipped with no record and
                // no message. Every other member must pass the section validity check.
                if( !exceptSectionKeys.Contains( Section ) )
                {
                    // An unsupported section shows an error naming the column number and ends the
                    // whole conversion with false, so later members are not converted.
                    if( BarSection.CheckValidity( Section ) == false )
                    {
                        string err = string.Format( TC._K( "NotSupportSection" ), col.Num );
                        MessageBoxEx.ShowError( err );
                        return false;
                    }
                    col.NodeID = NodeKeyI;
                    col.SecID = Section;
                    col.MatID = Material;
                    // Eccentricities are scaled by M_mm. The brace paths apply the same factor,
                    // so all paths must be checked when units change.
                    col.Ex = Ex * M_mm; // unit convert
                    col.Ey = Ey * M_mm;
                    col.Angle = Angle;
                    col.IsSlope = IsSlope;
                    col.TopNodeID = TopNodeID;
                    col.NodeLZ = NodeLZ;
                    col.NodeRZ = NodeRZ;
                    col.IsFixedINode = isConstINode;
                    col.IsFixedJNode = isConstJNode;

                    col.SecondarySeismicElement = colMembData.IsSecondarySeismic;

                    // If either end is not fixed, the kind is mapped through
                    // ConvertColumnKindToButtress. Only a column with both ends fixed keeps its
                    // original kind.
                    if( !col.IsFixedINode || !col.IsFixedJNode )
                        col.Kind = EntityKindFinder.ConvertColumnKindToButtress( col.Kind );

                    // The section record supplies the Shape used by the area and rebar
                    // conversions, and the SName used as the record name in section mode.
                    pdsSect.Key.Value = (uint)Section;
                    cSect.Get( pdsSect.Key, ref pdsSect.Data );

                    // Design data is first looked up by member number. When byMember is false,
                    // isExist is overwritten by the lookup by section key, so it reflects only the
                    // source that is converted below.
                    rcDesignCol.Key.Value = colMembKey.Value;
                    bool isExist = cDesignColumn.Get( rcDesignCol.Key, ref rcDesignCol.Data );

                    if( !byMember )
                    {
                        rcDesignColSec.Key.Value = pdsSect.Key.Value;
                        isExist = cRcDsnColSec.Get( rcDesignColSec.Key, ref rcDesignColSec.Data );
                    }

                    // A column counts as one storey when it has a single floor key, or two keys
                    // that differ by at most one. Example: keys 3 and 4 give 3 + 1 >= 4, so one
                    // record is made; keys 3 and 5 give 4 >= 5, which is false, so the column is
                    // split.
                    bool isSmallHeight = false;
                    if( colFloorKeys.Length == 1 || ( colFloorKeys.Length == 2 && colFloorKeys[0].GetKey() + 1 >= colFloorKeys[colFloorKeys.Length - 1].GetKey() ) )
                        isSmallHeight = true;

                    if( isSmallHeight )
                    {
                        jCount++;

                        // The single record goes on the storey of the first floor key. Its ID
                        // combines that floor value with the member number.
                        int Floor = colFloorKeys[0].Value;
                        int Key = DBManager.Instance.GetColumnID( Floor, (int)colMembKey.Value );

                        Floor floor = new Floor();
                        DBManager.Instance.GetFloor( Floor, ref floor );

                        SetFloorMaterial( Floor, Material );

                        // A key that is already in use stops the conversion with false before this
                        // column is added.
                        if( !CheckUniqueID( Key ) )
                        {
                            return false;
                        }

                        // ReferenceMembKey holds the record's own key; each split piece below
                        // likewise refers to its own key.
                        col.ReferenceMembKey = Key;

                        DBManager.Instance.AddColumn( Key, col );

                        if( !byMember )
                            col.Name = pdsSect.Data.SName;

                        // Without a design record, only the geometry record is stored for this
                        // column.
                        if( isExist )
                        {
                            //////////////////////////////////////////////////////////////
                            // Convert RC coulmn AS data
                            //////////////////////////////////////////////////////////////
                            ColumnAs DsnAs = new ColumnAs();
                            bool ret = false;
                            // byMember selects the member design record; otherwise the section
                            // design record is used. Both are converted with the same section
                            // shape and material.
                            if( byMember )
                            {
                                ret = Convert_ColumnAs( rcDesignCol.Data, pdsSect.Data.Shape, rMaterial.Data, ref DsnAs );
                            }
                            else
                            {
                                ret = Convert_ColumnAs( rcDesignColSec.Data, pdsSect.Data.Shape, rMaterial.Data, ref DsnAs );
                            }

                            // Area data is stored only when the conversion reports success. On
                            // failure nothing is stored for it and the conversion carries on.
                            if( ret )
                                DBManager.Instance.AddColumnAs( Key, DsnAs );

                            // Rebar detail needs either a material other than "C" or
                            // isSelectColumn, plus a named mid major-axis bar. That bar is read
                            // from the member design record in both modes.
                            if( ( !bSteel || isSelectColumn ) && rcDesignCol.Data.MidMajorAxisBar.RebarName.Length > 0 )
                            {
                                //////////////////////////////////////////////////////////////
                                // Convert Column detail
                                //////////////////////////////////////////////////////////////
                                ColumnRebar rebar = new ColumnRebar();

                                if( byMember )
                                {
                                    ret = Convert_ColumnRebar( rcDesignCol.Data, pdsSect.Data.Shape, rMaterial.Data, ref rebar );
                                }
                                else
                                {
                                    ret = Convert_ColumnRebar( rcDesignColSec.Data, pdsSect.Data.Shape, rMaterial.Data, ref rebar );
                                }

                                if( ret )
                                {
                                    // A column whose stirrups fail CheckProperStirrup is still
                                    // stored, and its key is added to
                                    // _membKeyListWithExtraStirrup.
                                    if( !rebar.CheckProperStirrup() )
                                    {
                                        _membKeyListWithExtraStirrup.Add( Key );
                                    }

                                    DBManager.Instance.AddColumnRebar( Key, rebar );
                                }
                            }
                        }
                    }
                    else
                    {
                        // Split path: one record is made per storey, and the keys are collected in
                        // rtList for the break-info record.
                        T_Key_List rtList = new T_Key_List();

                        T_Key_List break_allKeyList = new T_Key_List();
                        DBManager.Instance.GetColumnBreakInfoAllKeys( ref break_allKeyList );

                        // BreakID is one more than the last key returned by
                        // GetColumnBreakInfoAllKeys, or 1 when that list is empty. Example: a list
                        // ending in 5 gives 6. All pieces of this member share the ID.
                        int BreakID = 1;
                        if( break_allKeyList.Count > 0 ) BreakID += break_allKeyList[break_allKeyList.Count - 1];
                        // The piece count is the difference between the last and first floor keys.
                        // Example: keys 2 and 5 give 3 pieces.
                        uint rgNum = colFloorKeys[colFloorKeys.Length - 1].GetKey() - colFloorKeys[0].GetKey();
                        for( int ii = 0; ii < rgNum; ii++ )
                        {
                            jCount++;

                            // Floor values step up from the first floor. When the run starts below
                            // zero, values from zero upward are raised by one, so floor value 0 is
                            // never used. Example: a first value of -2 with 3 pieces gives floors
                            // -2, -1 and 1.
                            int Floor = colFloorKeys[0].Value + ii;
                            if( Floor >= 0 && colFloorKeys[0].Value < 0 )
                            {
                                Floor++;
                            }
                            int Key = DBManager.Instance.GetColumnID( Floor, (int)colMembKey.Value );
                            rtList.Add( Key );

                            Floor floor = new Floor();
                            DBManager.Instance.GetFloor( Floor, ref floor );
                            // The same col object is updated and added for every piece. Only
                            // BreakInfoID, Name and ReferenceMembKey are set per piece; all other
                            // fields keep the member-level values.
                            col.BreakInfoID = BreakID;

                            SetFloorMaterial( Floor, Material );

                            if( !byMember )
                                col.Name = pdsSect.Data.SName;

                            if( !CheckUniqueID( Key ) )
                            {
                                return false;
                            }

                            col.ReferenceMembKey = Key;

                            DBManager.Instance.AddColumn( Key, col );

                            if( isExist )
                            {
                                //////////////////////////////////////////////////////////////
                                // Convert RC coulmn AS data
                                //////////////////////////////////////////////////////////////
                                ColumnAs DsnAs = new ColumnAs();
                                bool ret = false;
                                if( byMember )
                                {
                                    ret = Convert_ColumnAs( rcDesignCol.Data, pdsSect.Data.Shape, rMaterial.Data, ref DsnAs );
                                }
                                else
                                {
                                    ret = Convert_ColumnAs( rcDesignColSec.Data, pdsSect.Data.Shape, rMaterial.Data, ref DsnAs );
                                }

                                if( ret )
                                    DBManager.Instance.AddColumnAs( Key, DsnAs );


                                // Same rebar conditions as the single-storey path, written here as
                                // nested checks.
                                if( !bSteel || isSelectColumn )
                                {
                                    if( rcDesignCol.Data.MidMajorAxisBar.RebarName.Length > 0 )
                                    {
                                        //////////////////////////////////////////////////////////////
                                        // Convert Column detail
                                        //////////////////////////////////////////////////////////////
                                        ColumnRebar rebar = new ColumnRebar();

                                        if( byMember )
                                        {
                                            ret = Convert_ColumnRebar( rcDesignCol.Data, pdsSect.Data.Shape, rMaterial.Data, ref rebar );
                                        }
                                        else
                                        {
                                            ret = Convert_ColumnRebar( rcDesignColSec.Data, pdsSect.Data.Shape, rMaterial.Data, ref rebar );
                                        }

                                        if( ret )
                                        {
                                            if( !rebar.CheckProperStirrup() )
                                            {
                                                _membKeyListWithExtraStirrup.Add( Key );
                                            }

                                            DBManager.Instance.AddColumnRebar( Key, rebar );
                                        }
                                    }
                                }
                            }
                        }

                        // After the loop, one break-info record lists every piece key under the
                        // shared BreakID. It is reached only when every piece passed the duplicate
                        // check.
                        ColumnBreakInfo break_info = new ColumnBreakInfo();
                        break_info.ColumnIDs = rtList;

                        DBManager.Instance.AddColumnBreakInfo( BreakID, break_info );
                    }
                }
            }

            return true;
        }
        #endregion

        //----------------------------------!SECTION!
        #region Member functions for Brace conversion
        //--------------------------------------------------------
        //   Member functions for Brace conversion
        //--------------------------------------------------------
        /// <summary><!ENGLISH!>Convert Brace DB <!KOREAN!>Brace DB 변환</summary>
        /// <param name="isSelectBrace"><!ENGLISH!>True : Brace with selected material type.<para>false : Brace with all material types.</para></param>
        /// <param name="byMember"><!ENGLISH!>True : Member Section<para>False : Parametric Section</para></param>
        /// <param name="exceptSectionKeys"><!ENGLISH!>Except section keys</param>
        /// <returns><!ENGLISH!>If failed<para>True : Succesfully finished conversion</para><para>False : Failed</para></returns>
        private bool DataConvert_BraceDB( bool isSelectBrace, bool byMember, T_Key_List exceptSectionKeys )
        {
            // Holders reused for every brace member. The R_ objects are refilled by their Get
            // calls.
            S_BraceMember_K brmMembKey = new S_BraceMember_K();
            S_BraceMember_D brmMembData = new S_BraceMember_D();

            C_DesignMaterial cMaterial = cDesignMaterial;
            R_DesignMaterial rMaterial = new R_DesignMaterial();

            C_Section cSect = cSection;
            R_Section pdsSect = new R_Section();

            C_RcDesignBrace cDesignBrace = cRcDesignBrace;
            R_RcDesignBrace rcDesignBrace = new R_RcDesignBrace();
            C_RcDesignBraceSect cRcDsnBraceSec = cRcDesignBraceSect;
            R_RcDesignBraceSect rcDesignBraceSec = new R_RcDesignBraceSect();

            // Walks every brace member. bSort records whether any brace took the split path, which
            // decides whether nodes are renumbered after the loop.
            System.Collections.IDictionaryEnumerator iEnumMBrace = cBraceMember.GetDicEnumerator();
            bool bSort = false;
            while( iEnumMBrace.MoveNext() )
            {
                brmMembKey = (S_BraceMember_K)iEnumMBrace.Key;
                brmMembData = (S_BraceMember_D)iEnumMBrace.Value;

                /////////////////////////////////////////////////////////////////
                // Convert Data
                /////////////////////////////////////////////////////////////////
                Brace brm = new Brace();
                brm.Kind = EntityKindFinder.GetEntityKindEnum( brmMembData.MemberType );
                brm.Name = "";
                brm.Num = (int)brmMembKey.Value; // brace name is set by user.

                // BraceData is set to its starting state by Intialize and then filled from the
                // member's elements by GetBraceDataFromGenElems.
                BraceData brmData = new BraceData();
                brmData.Intialize();

                GetBraceDataFromGenElems( brmMembData.ElementKeys, ref brmData );

                // A brace whose section is in exceptSectionKeys is skipped silently. Any other
                // brace needs a supported section, or the conversion stops with false after an
                // error naming the brace number.
                if( !exceptSectionKeys.Contains( brmData.sectID ) )
                {
                    if( BarSection.CheckValidity( brmData.sectID ) == false )
                    {
                        string err = string.Format( TC._K( "NotSupportSection" ), brm.Num );
                        MessageBoxEx.ShowError( err );
                        return false;
                    }
                    brm.IsSlope = true;

                    // A brace with two floor keys that differ by at most one takes this
                    // single-record path. Braces spanning more storeys are split below.
                    if( brmData.floorKeys.Length == 2 && Math.Abs( brmData.floorKeys[0].GetKeyInt() - brmData.floorKeys[1].GetKeyInt() ) <= 1 )
                    {
                        /////////////////////////////////////////////////////////////////
                        // Convert each Floor of Brace
                        /////////////////////////////////////////////////////////////////
                        brm.AxisID = brmData.axisId;
                        // End nodes, section, material and end offsets come straight from the
                        // gathered data, because this brace occupies a single storey.
                        brm.NodeIDL = brmData.nodeIDL;
                        brm.NodeIDR = brmData.nodeIDR;
                        brm.SecID = brmData.sectID;
                        brm.MatID = brmData.matlID;
                        brm.NodeLZ = brmData.nodeLZ;
                        brm.NodeRZ = brmData.nodeRZ;

                        // Eccentricity and end elevations are scaled by M_mm, as in the split
                        // path below.
                        brm.Ec = brmData.ec * M_mm; // unit convert
                        brm.ElvL = brmData.elL * M_mm;
                        brm.ElvR = brmData.elR * M_mm;

                        // Both end fixities are kept as gathered; only split pieces override them.
                        brm.IsFixedINode = brmData.isFixedI;
                        brm.IsFixedJNode = brmData.isFixedJ;
                        brm.Angle = brmData.betaAngle;

                        // The ID and the floor both come from the first floor key of the pair.
                        int Key = DBManager.Instance.GetBraceID( brmData.floorKeys[0].Value, (int)brmMembKey.Value );

                        Floor floor = new Floor();
                        DBManager.Instance.GetFloor( brmData.floorKeys[0].Value, ref floor );
                        floor.BraceKeys.Add( Key );
                        SetFloorMaterial( brmData.floorKeys[0].Value, brmData.matlID );

                        if( !byMember )
                        {
                            // In section mode, the name comes from SetGroupingBySection, which is
                            // given kind, floor, key and section. This happens before the
                            // duplicate check.
                            brm.Name = SetGroupingBySection( brm.Kind, brmData.floorKeys[0].Value, Key, brmData.sectID );
                        }
                        // A duplicate key stops the conversion with false before AddBrace runs.
                        if( CheckUniqueID( Key ) == false )
                        {
                            return false;
                        }

                        brm.ReferenceMembKey = Key;

                        DBManager.Instance.AddBrace( Key, brm );

                        /////////////////////////////////////////////////////////////////
                        // Convert RC brace AS data
                        /////////////////////////////////////////////////////////////////
                        bool isExist = false;
                        // Both lookup keys are set first. The member lookup always runs; in
                        // section mode its result is overwritten by the section lookup.
                        rcDesignBrace.Key.Value = brmMembKey.Value;
                        rcDesignBraceSec.Key.Value = (uint)brmData.sectID;
                        // try first as member.
                        isExist = cDesignBrace.Get( rcDesignBrace.Key, ref rcDesignBrace.Data );

                        if( !byMember )
                        {
                            // try again as section.
                            isExist = cRcDsnBraceSec.Get( rcDesignBraceSec.Key, ref rcDesignBraceSec.Data );
                        }

                        if( isExist )
                        {
                            //////////////////////////////////////////////////////////////
                            // Convert RC brace AS data
                            //////////////////////////////////////////////////////////////
                            rMaterial.Key.Value = (uint)brmData.matlID;
                            cMaterial.Get( rMaterial.Key, ref rMaterial.Data );

                            bool bSteel = false;
                            if( rMaterial.Data.Type.Equals( "C" ) )
                                bSteel = true;

                            pdsSect.Key.Value = (uint)brmData.sectID;
                            cSect.Get( pdsSect.Key, ref pdsSect.Data );

                            BraceAs DsnAs = new BraceAs();
                            bool ret = false;
                            if( byMember )
                            {
                                ret = Convert_BraceAs( rcDesignBrace.Data, pdsSect.Data.Shape, rMaterial.Data, ref DsnAs );
                            }
                            else
                            {
                                ret = Convert_BraceAs( rcDesignBraceSec.Data, pdsSect.Data.Shape, rMaterial.Data, ref DsnAs );
                            }

                            if( ret )
                                DBManager.Instance.AddBraceAs( Key, DsnAs );

                            // Rebar needs either a material other than "C" or isSelectBrace, plus
                            // a named corner bar. That bar is read from the member design record
                            // in both modes.
                            if( ( !bSteel || isSelectBrace ) && rcDesignBrace.Data.CornerBar.RebarName.Length > 0 )
                            {
                                //////////////////////////////////////////////////////////////
                                // Convert bracestation rebar data
                                //////////////////////////////////////////////////////////////
                                BraceRebar bRebar = new BraceRebar();
                                // GetBraceSectRebarFromShape returns no success flag, so once the
                                // checks above pass, a rebar record is always added.
                                ColSecRebar bSecRebar = null;

                                if( byMember )
                                {
                                    bSecRebar = GetBraceSectRebarFromShape( rcDesignBrace.Data, pdsSect.Data.Shape, rMaterial.Data );
                                }
                                else
                                {
                                    bSecRebar = GetBraceSectRebarFromShape( rcDesignBraceSec.Data, pdsSect.Data.Shape, rMaterial.Data );
                                }

                                bRebar.SecBar = bSecRebar;

                                // A brace whose stirrups fail the check is still stored, and its
                                // key is added to _membKeyListWithExtraStirrup.
                                if( !bRebar.CheckProperStirrup() )
                                {
                                    _membKeyListWithExtraStirrup.Add( Key );
                                }

                                DBManager.Instance.AddBraceRebar( Key, bRebar );
                            }
                        }
                    }
                    else
                    {
                        /////////////////////////////////////////////////////////////////
                        // Convert each Floor of Brace
                        /////////////////////////////////////////////////////////////////
                        bSort = true;

                        // Keys of all pieces, saved under one break-info record after the loop.
                        T_Key_List rtList = new T_Key_List();

                        T_Key_List break_allKeyList = new T_Key_List();
                        DBManager.Instance.GetBraceBreakInfoAllKeys( ref break_allKeyList );

                        // BreakID follows the same rule as for columns, using the brace break-info
                        // keys: the last key plus one, or 1 if none exist.
                        int BreakID = 1;
                        if( break_allKeyList.Count > 0 ) BreakID += break_allKeyList[break_allKeyList.Count - 1];

                        // GetMadeNodesForBrace supplies node IDs and end offsets in order along
                        // the brace. Piece ii runs from entry ii to entry ii + 1, so both arrays
                        // need rgNum + 1 entries.
                        int[] NodeIDS = new int[0];
                        double[] NodeLZRZ = new double[0];
                        GetMadeNodesForBrace( brmData.floorKeys, brmData.nodeIDL, brmData.nodeIDR, brmData.nodeLZ, brmData.nodeRZ, ref NodeIDS, ref NodeLZRZ );

                        // The piece count is the absolute floor-key difference. For example,
                        // floor values 1 and 4 give 3 pieces, on floors 1, 2 and 3. As for
                        // columns, the nonexistent floor value 0 is skipped.
                        int rgNum = Math.Abs( brmData.floorKeys[1].GetKeyInt() - brmData.floorKeys[0].GetKeyInt() );
                        for( int ii = 0; ii < rgNum; ii++ )
                        {
                            // Each piece is a new Brace, so nothing set in the single-record path
                            // carries over. The member-level values are copied from brmData for
                            // every piece.
                            brm = new Brace();
                            brm.Kind = EntityKindFinder.GetEntityKindEnum( brmMembData.MemberType );
                            brm.Name = "";
                            brm.Num = (int)brmMembKey.Value; // brace name is set by user.
                            brm.AxisID = brmData.axisId;
                            brm.NodeIDL = NodeIDS[ii];
                            brm.NodeIDR = NodeIDS[ii + 1];
                            brm.SecID = brmData.sectID;
                            brm.MatID = brmData.matlID;
                            brm.Ec = brmData.ec * M_mm; // unit convert
                            brm.ElvL = brmData.elL * M_mm;
                            brm.ElvR = brmData.elR * M_mm;

                            // Offsets are taken per piece from the same positions as its end
                            // nodes.
                            brm.NodeLZ = NodeLZRZ[ii];
                            brm.NodeRZ = NodeLZRZ[ii + 1];

                            brm.Angle = brmData.betaAngle;

                            if( ii == 0 )
                            {
                                brm.IsFixedINode = brmData.isFixedI;
                                brm.IsFixedJNode = true;
                            }
                            else if( ii == rgNum - 1 )
                            {
                                brm.IsFixedINode = true;
                                brm.IsFixedJNode = brmData.isFixedJ;
                            }

                            // All pieces share BreakID, which links them to the break-info record
                            // stored after the loop.
                            brm.BreakInfoID = BreakID;

                            // Steps by storey key from the first floor key toward the second, so
                            // the nonexistent floor value 0 is skipped; each piece goes on its lower storey.
                            int Floor = brmData.floorKeys[0].StepToward( brmData.floorKeys[1], ( brmData.floorKeys[0].Value > brmData.floorKeys[1].Value ) ? ii + 1 : ii );
                            // Each piece's ID combines its own floor value with the brace member
                            // number, so pieces on different storeys get different keys.
                            int Key = DBManager.Instance.GetBraceID( Floor, (int)brmMembKey.Value );
                            rtList.Add( Key );

                            Floor floor = new Floor();
                            DBManager.Instance.GetFloor( Floor, ref floor );
                            floor.BraceKeys.Add( Key );
                            SetFloorMaterial( Floor, brmData.matlID );

                            // In section mode, each piece is grouped by section on its own floor.
                            if( !byMember )
                            {
                                brm.Name = SetGroupingBySection( brm.Kind, Floor, Key, brmData.sectID );
                            }
                            if( CheckUniqueID( Key ) == false )
                            {
                                return false;
                            }

                            brm.ReferenceMembKey = Key;

                            DBManager.Instance.AddBrace( Key, brm );

                            /////////////////////////////////////////////////////////////////
                            // Convert RC brace AS data
                            /////////////////////////////////////////////////////////////////
                            bool isExist = false;
                            // The design lookups run again for every piece, with the same rule
                            // that the section lookup decides isExist in section mode.
                            rcDesignBrace.Key.Value = brmMembKey.Value;
                            rcDesignBraceSec.Key.Value = (uint)brmData.sectID;
                            // try first as member.
                            isExist = cDesignBrace.Get( rcDesignBrace.Key, ref rcDesignBrace.Data );

                            if( !byMember )
                            {
                                // try again as section.
                                isExist = cRcDsnBraceSec.Get( rcDesignBraceSec.Key, ref rcDesignBraceSec.Data );
                            }

                            // Every piece with a design record gets its own area and rebar records
                            // under its own key.
                            if( isExist )
                            {
                                //////////////////////////////////////////////////////////////
                                // Convert RC brace AS data
                                //////////////////////////////////////////////////////////////

                                rMaterial.Key.Value = (uint)brmData.matlID;
                                cMaterial.Get( rMaterial.Key, ref rMaterial.Data );
                                bool bSteel = false;
                                if( rMaterial.Data.Type.Equals( "C" ) )
                                    bSteel = true;

                                pdsSect.Key.Value = (uint)brmData.sectID;
                                cSect.Get( pdsSect.Key, ref pdsSect.Data );

                                BraceAs DsnAs = new BraceAs();
                                bool ret = false;
                                if( byMember )
                                {
                                    ret = Convert_BraceAs( rcDesignBrace.Data, pdsSect.Data.Shape, rMaterial.Data, ref DsnAs );
                                }
                                else
                                {
                                    ret = Convert_BraceAs( rcDesignBraceSec.Data, pdsSect.Data.Shape, rMaterial.Data, ref DsnAs );
                                }

                                if( ret )
                                    DBManager.Instance.AddBraceAs( Key, DsnAs );

                                // Same rebar conditions as the single-record path, written here as
                                // nested checks.
                                if( !bSteel || isSelectBrace )
                                {
                                    if( rcDesignBrace.Data.CornerBar.RebarName.Length > 0 )
                                    {
                                        //////////////////////////////////////////////////////////////
                                        // Convert bracestation rebar data
                                        //////////////////////////////////////////////////////////////
                                        BraceRebar bRebar = new BraceRebar();
                                        ColSecRebar bSecRebar = null;

                                        if( byMember )
                                        {
                                            bSecRebar = GetBraceSectRebarFromShape( rcDesignBrace.Data, pdsSect.Data.Shape, rMaterial.Data );
                                        }
                                        else
                                        {
                                            bSecRebar = GetBraceSectRebarFromShape( rcDesignBraceSec.Data, pdsSect.Data.Shape, rMaterial.Data );
                                        }

                                        bRebar.SecBar = bSecRebar;

                                        if( !bRebar.CheckProperStirrup() )
                                        {
                                            _membKeyListWithExtraStirrup.Add( Key );
                                        }

                                        DBManager.Instance.AddBraceRebar( Key, bRebar );
                                    }
                                }
                            }
                        }

                        // The break-info record is stored only after every piece has passed the
                        // duplicate check.
                        BraceBreakInfo break_info = new BraceBreakInfo();
                        break_info.BraceIDs = rtList;

                        DBManager.Instance.AddBraceBreakInfo( BreakID, break_info );
                    }
                }
            }


            // Renumbering runs once after all braces, and only if at least one brace was split,
            // because only the split path calls GetMadeNodesForBrace.
            if( bSort )
            {
                // To sorting after End-release *.mdb by added braces.
                DBManager.Instance.SortingNodeNumber();
            }

            return true;
        }
        #endregion

        //----------------------------------!SECTION!
        #region Member functions for Wall ele conversion
        //--------------------------------------------------------
        //   Member functions for Wall ele conversion
        //--------------------------------------------------------
        /// <summary><!ENGLISH!>Convert WallEle DB <!KOREAN!>WallEle DB 변환</summary>
        /// <returns><!ENGLISH!>If failed<para>True : Succesfully finished conversion</para><para>False : Failed</para></returns>
        private bool DataConvert_WallEleDB()
        {
		    // Convert each Floor
            S_WallMember_K wallKey = new S_WallMember_K();
            // Holders reused for each wall member.
            S_WallMember_D wallData = new S_WallMember_D();

            // Each wall member is converted element by element, and every element becomes one
            // WallEle record. There is no section filter or validity check here.
            System.Collections.IDictionaryEnumerator iEnumWall = cWallMember.GetDicEnumerator();
            while( iEnumWall.MoveNext() )
            {
                wallKey = (S_WallMember_K)iEnumWall.Key;
                wallData = (S_WallMember_D)iEnumWall.Value;

                /////////////////////////////////////////////////////////////////
                // Convert Data
                /////////////////////////////////////////////////////////////////

                S_Element_K[] elemKeys = wallData.ElementKeys;

                // elemData and the two node holders are refilled for every element.
                S_Element_D elemData = new S_Element_D();
                R_Node nodeI = new R_Node();
                R_Node nodeJ = new R_Node();

                for( int j = 0; j < elemKeys.Length; j++ )
                {
                    cElement.Get( elemKeys[j], ref elemData );

                    int floor = 0;
                    int pdsNodeI = 0;
                    int pdsNodeJ = 0;
                    double betaNgt = 1.0;

                    WallEle brm = new WallEle();
                    brm.Kind = EntityKindFinder.GetEntityKindEnum( wallData.MemberType );
                    brm.Name = "";
                    // Num is the element key, not the wall member number; the member number goes
                    // into WallKey instead.
                    brm.Num = (int)elemKeys[j].Value; // wall element name is set by user.

                    S_Node_K[] NodeKey = new S_Node_K[2];

                    // Nodes 0 and 2 are compared by Z to choose an edge, so each element needs at
                    // least four node keys.
                    nodeI.Key = elemData.NodeKey[0];
                    cNode.Get( nodeI.Key, ref nodeI.Data );
                    nodeJ.Key = elemData.NodeKey[2];
                    cNode.Get( nodeJ.Key, ref nodeJ.Data );

                    // If node 0 lies below node 2, the edge is nodes 0 and 1; otherwise, including
                    // equal Z, it is nodes 2 and 3.
                    if( nodeI.Data.Z < nodeJ.Data.Z )
                    {
                        NodeKey[0] = elemData.NodeKey[0];
                        NodeKey[1] = elemData.NodeKey[1];
                    }
                    else
                    {
                        NodeKey[0] = elemData.NodeKey[2];
                        NodeKey[1] = elemData.NodeKey[3];
                    }

                    // SortingNodeDir orders the two edge nodes into pdsNodeI and pdsNodeJ and
                    // reports their floor, which is used for every ID below.
                    SortingNodeDir( NodeKey, ref floor, ref pdsNodeI, ref pdsNodeJ );

                    brm.NodeIDL = pdsNodeI;
                    brm.NodeIDR = pdsNodeJ;

                    brm.WallKey = DBManager.Instance.GetWallID( floor, (int)wallKey.Value );

                    // When the mapped ID of element node 0 is not pdsNodeI, the record's direction
                    // is reversed against the element, so the beta angle sign is flipped. Example:
                    // a BetaAngle of 30 is stored as -30. An edge taken from nodes 2 and 3 never
                    // has node 0 as pdsNodeI, so it is always flipped.
                    if( (int)_nodeKeyTable[elemData.NodeKey[0].Value] != pdsNodeI )
                    {
                        betaNgt = -1.0;
                    }

                    brm.Angle = elemData.BetaAngle * betaNgt;

                    brm.SecID = (int)elemData.SectionKey.Value;
                    brm.MatID = (int)elemData.MaterialKey.Value;
                    // Wall elements store no eccentricity and no end elevation offsets.
                    brm.Ec = 0;

                    brm.ElvL = 0;
                    brm.ElvR = 0;

                    // The axis is found from the sorted node pair, so it follows the same I-to-J
                    // order as NodeIDL and NodeIDR.
                    int axisId = GetAxisIDFromNodeID( pdsNodeI, pdsNodeJ );
                    brm.AxisID = axisId;

                    // The element ID combines floor and element key. It is added to the floor's
                    // list before the duplicate check, which stops the conversion with false.
                    int Key = DBManager.Instance.GetWallEleID( floor, (int)elemKeys[j].Value );

                    Floor fl = new Floor();
                    DBManager.Instance.GetFloor( floor, ref fl );
                    fl.WallEleKeys.Add( Key );

                    if( CheckUniqueID( Key ) == false )
                    {
                        return false;
                    }

                    DBManager.Instance.AddWallEle( Key, brm );
                }
            }
            // Reached only when every element of every wall member passed the duplicate check.
            return true;
    	}
	    #endregion
    }
}
