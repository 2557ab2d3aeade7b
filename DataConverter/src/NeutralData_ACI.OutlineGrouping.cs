/*
 * Traces the outer boundary of a member network from a start node, and groups structural members
 * by section or wall-member name in the grouping tables held by DBManager.Instance.
 * GetOutLineMemberKeys runs two walks over a node-to-members table, one turning counterclockwise
 * and one clockwise. Each walk turns by the smallest angle at every node, takes its first heading
 * from GetStartAngle and gets each member's direction from MakeVectorFromMember.
 * SetGroupingBySection and SetColumnGroupingBySection resolve a name from the section record and
 * search for an existing group whose representative carries that name. They then add the member to
 * that group, or start a new group with the member as its delegate. Helper methods also build
 * floor prefix strings, list all section records and check the design materials for an SRC type.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using DataConverter.Class;
using DataConverter.Record;

using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Types;

using NORBEVIA.Grouping;

namespace DataConverter
{
    public partial class NeutralData_ACI
    {
        #region for Form1
        /// <summary>
        /// Collects the boundary members and visited nodes reached from startNodeID and appends
        /// them to arrOutLine and outlineNodeList. Both directions are walked. When the two walks
        /// return the same number of members, only the counterclockwise result is kept. When the
        /// counts differ, the clockwise result is merged in as well.
        /// </summary>
        private void GetOutLineMemberKeys(int startNodeID, NeutralData_ACI.NodePosition nodePos, Hashtable hashNodeToMembers, ref T_Key_List arrOutLine, ref T_Key_List outlineNodeList)
        {
            T_Key_List arrOutLine1 = new T_Key_List();
            T_Key_List outlineNodeList1 = new T_Key_List();
            // The walks use separate lists, so the clockwise walk starts from empty lists and does
            // not see the counterclockwise results.
            GetOutLineMemberKeys_CCW(startNodeID, nodePos, hashNodeToMembers, ref arrOutLine1, ref outlineNodeList1);
            T_Key_List arrOutLine2 = new T_Key_List();
            T_Key_List outlineNodeList2 = new T_Key_List();
            GetOutLineMemberKeys_CW(startNodeID, nodePos, hashNodeToMembers, ref arrOutLine2, ref outlineNodeList2);
            if (arrOutLine1.Count != arrOutLine2.Count)
            {
                // Members end up as the counterclockwise ones in walk order, followed by the
                // clockwise ones in reverse order: CCW [a,b] and CW [c,d,e] give [a,b,e,d,c].
                arrOutLine2.Reverse();
                foreach (int element in arrOutLine2)
                    arrOutLine1.Add(element);
                // Nodes are joined the other way round: the counterclockwise nodes are reversed
                // and the clockwise nodes follow in walk order. CCW [n1,n2] and CW [n1,n3,n4] give
                // [n2,n1,n1,n3,n4], so the start node appears twice when both walks took a step.
                outlineNodeList1.Reverse();
                foreach (int element in outlineNodeList2)
                    outlineNodeList1.Add(element);
            }
            // An empty caller list is replaced by the new list object rather than filled, so the
            // caller's variable then refers to arrOutLine1. A non-empty caller list is extended in
            // place.
            if (arrOutLine.Count == 0)
                arrOutLine = arrOutLine1;
            else
                arrOutLine.AddRange(arrOutLine1);
            if (outlineNodeList.Count == 0)
            {
                outlineNodeList = outlineNodeList1;
            }
            else {
                outlineNodeList.AddRange(outlineNodeList1);
            }
        }

        /// <summary>
        /// Walks from startNodeID, turning at each node by the smallest counterclockwise angle from
        /// the current reference heading. Each chosen member key goes to arrOutLine and the node it
        /// leaves from goes to outlineNodeList. The walk stops on returning to startNodeID, on
        /// reaching a node missing from hashNodeToMembers, when no member qualifies, or after 10000
        /// recorded nodes.
        /// </summary>
        private void GetOutLineMemberKeys_CCW(int startNodeID, NeutralData_ACI.NodePosition nodePos, Hashtable hashNodeToMembers, ref T_Key_List arrOutLine, ref T_Key_List outlineNodeList)
        {
            Vector2D dirVector = new Vector2D();
            // The first reference heading depends on the corner where the start node sits; bottom
            // and top corners start from opposite headings.
            double baseAngle = this.GetStartAngle(nodePos, true);
            double dAng = 0.0;
            int memberKey = 0;
            HzEntity member = null;
            int currentNode = startNodeID;
            int prevMemberKey = -1;
            new Vector2D(-1.0, 0.0);
            // The 10000-node cap in the loop condition ends the walk if it cycles without coming
            // back to startNodeID.
            do
            {
                if (hashNodeToMembers.Contains(currentNode))
                {
                    T_Key_List nodeMembers = (T_Key_List)hashNodeToMembers[currentNode];
                    // Sentinel larger than any wrapped angle difference, so the first eligible
                    // member replaces it.
                    double minAngle = 1E+11;
                    int nextMemberKey = 0;
                    HzEntity nextMember = null;
                    for (int index = 0; index < nodeMembers.Count; ++index)
                    {
                        memberKey = nodeMembers[index];
                        // The member just arrived along is skipped so the walk does not turn
                        // straight back. The exception is a dead end where it is the only member,
                        // and the walk must reverse along it.
                        if (memberKey != prevMemberKey || nodeMembers.Count == 1)
                        {
                            this.MakeVectorFromMember(currentNode, memberKey, ref dirVector, ref member);
                            dAng = dirVector.GetRad2PI;
                            // Counterclockwise turn from the reference heading, wrapped to be
                            // non-negative. From a bottom corner the base is 3π/2. A member at
                            // angle 0 gives 0 + 2π − 3π/2 = π/2 and one at π/2 gives π, so the
                            // member at angle 0 is preferred.
                            double deltaAngle = dAng < baseAngle ? dAng + 2 * Math.PI - baseAngle : dAng - baseAngle;
                            // A member lying along the reference heading (a zero turn within GMU2D
                            // tolerance) is ignored, unless it is the only member at the node.
                            if (!GMU2D.IsZero(deltaAngle) || nodeMembers.Count == 1)
                            {
                                // The smallest turn wins. When a later member ties within
                                // tolerance, it replaces the chosen one only if the chosen one is
                                // a wall element and the new one is not, so a non-wall member is
                                // taken over a coincident wall.
                                if (minAngle > deltaAngle)
                                {
                                    minAngle = deltaAngle;
                                    nextMemberKey = memberKey;
                                    nextMember = member;
                                }
                                else if (GMU2D.IsZero(deltaAngle - minAngle) && DBMS.AppDB.DataClass.Const.IsWallEle(nextMemberKey) && !DBMS.AppDB.DataClass.Const.IsWallEle(memberKey))
                                {
                                    minAngle = deltaAngle;
                                    nextMemberKey = memberKey;
                                    nextMember = member;
                                }
                            }
                        }
                    }
                    // No candidate at this node ends the walk with whatever has been collected so
                    // far.
                    if (nextMember != null)
                    {
                        arrOutLine.Add(nextMemberKey);
                        prevMemberKey = nextMemberKey;
                        outlineNodeList.Add(currentNode);
                        // Moves to the far end of the chosen member, whichever of its two node IDs
                        // is not the current node.
                        currentNode = currentNode == nextMember.NodeIDL ? nextMember.NodeIDR : nextMember.NodeIDL;
                        // The new reference heading is the chosen member's direction as seen from
                        // its far end, pointing back toward the node just left, so the next turn
                        // is measured from the member itself.
                        this.MakeVectorFromMember(currentNode, nextMemberKey, ref dirVector, ref member);
                        baseAngle = Math.Abs(dirVector.GetRad2PI);
                    }
                    else
                        break;
                }
                else
                    break;
            }
            while (currentNode != startNodeID && outlineNodeList.Count < 10000);
        }

        /// <summary>
        /// Mirror of GetOutLineMemberKeys_CCW that turns by the smallest clockwise angle. Member
        /// angles are mirrored to 2π minus the angle, so the same smallest-difference search picks
        /// the sharpest clockwise turn. Unlike the counterclockwise walk, it clears arrOutLine
        /// before starting and leaves outlineNodeList as passed in.
        /// </summary>
        private void GetOutLineMemberKeys_CW(int startNodeID, NeutralData_ACI.NodePosition nodePos, Hashtable hashNodeToMembers, ref T_Key_List arrOutLine, ref T_Key_List outlineNodeList)
        {
            arrOutLine.Clear();
            Vector2D dirVector = new Vector2D();
            // GetStartAngle already returns the mirrored heading when isCCW is false, so the base
            // is in the same mirrored space as the candidates.
            double baseAngle = this.GetStartAngle(nodePos, false);
            double dAng = 0.0;
            int memberKey = 0;
            HzEntity member = null;
            int currentNode = startNodeID;
            int prevMemberKey = -1;
            new Vector2D(-1.0, 0.0);
            do
            {
                if (hashNodeToMembers.Contains(currentNode))
                {
                    T_Key_List nodeMembers = (T_Key_List)hashNodeToMembers[currentNode];
                    double minAngle = 1E+11;
                    int nextMemberKey = 0;
                    HzEntity nextMember = null;
                    for (int index = 0; index < nodeMembers.Count; ++index)
                    {
                        memberKey = nodeMembers[index];
                        if (memberKey != prevMemberKey || nodeMembers.Count == 1)
                        {
                            this.MakeVectorFromMember(currentNode, memberKey, ref dirVector, ref member);
                            // Example from a bottom corner, where the mirrored base is π/2. A
                            // member at angle π mirrors to π and turns by π/2, while one at angle
                            // π/2 mirrors to 3π/2 and turns by π. The member at angle π is chosen
                            // first.
                            dAng = 2 * Math.PI - dirVector.GetRad2PI;
                            double deltaAngle = dAng < baseAngle ? dAng + 2 * Math.PI - baseAngle : dAng - baseAngle;
                            if (!GMU2D.IsZero(deltaAngle) || nodeMembers.Count == 1)
                            {
                                if (minAngle > deltaAngle)
                                {
                                    minAngle = deltaAngle;
                                    nextMemberKey = memberKey;
                                    nextMember = member;
                                }
                                else if (GMU2D.IsZero(deltaAngle - minAngle) && DBMS.AppDB.DataClass.Const.IsWallEle(nextMemberKey) && !DBMS.AppDB.DataClass.Const.IsWallEle(memberKey))
                                {
                                    minAngle = deltaAngle;
                                    nextMemberKey = memberKey;
                                    nextMember = member;
                                }
                            }
                        }
                    }
                    if (nextMember != null)
                    {
                        arrOutLine.Add(nextMemberKey);
                        prevMemberKey = nextMemberKey;
                        outlineNodeList.Add(currentNode);
                        currentNode = currentNode == nextMember.NodeIDL ? nextMember.NodeIDR : nextMember.NodeIDL;
                        this.MakeVectorFromMember(currentNode, nextMemberKey, ref dirVector, ref member);
                        // Reference heading for the next node, mirrored like the candidate angles
                        // so the wrap arithmetic above stays consistent.
                        baseAngle = Math.Abs(2 * Math.PI - dirVector.GetRad2PI);
                    }
                    else
                        break;
                }
                else
                    break;
            }
            while (currentNode != startNodeID && outlineNodeList.Count < 10000);
        }

        /// <summary>
        /// Gives the reference heading in radians for the first step of a boundary walk. Bottom
        /// corners start from straight down (3π/2) and top corners from straight up (π/2); left and
        /// right share a value, and any other position gives 0. For the clockwise walk the value
        /// becomes 2π minus it: bottom gives π/2, top gives 3π/2 and any other position gives 2π.
        /// </summary>
        private double GetStartAngle(NeutralData_ACI.NodePosition nodePos, bool isCCW)
        {
            double num = 0.0;
            switch (nodePos)
            {
                case NodePosition.LeftBottom:
                case NodePosition.RightBottom:
                    num = 4.71238898038469;
                    break;
                case NodePosition.LeftTop:
                case NodePosition.RightTop:
                    num = 1.5707963267948966;
                    break;
            }
            if (!isCCW)
                num = 2 * Math.PI - num;
            return num;
        }
#endregion

 
        /// <summary>
        /// Builds a floor label: positive floors get F and a zero-padded number, and all others get
        /// B followed by 1000 plus the floor. For example, 5 gives F005, 12 gives F012, -2 gives
        /// B998 and 0 gives B1000.
        /// </summary>
        private string GetPrefixFloorString(int fl)
        {
            string str;

            if(fl > 0){

                if(fl < 10)
                {
                    str = "F00" + fl.ToString();
                }
                else if(fl < 100)
                {
                    str = "F0" + fl.ToString();
                }
                else
                {
                    // Floors of 100 and above keep the F0 prefix, so 123 gives F0123.
                    str = "F0" + fl.ToString();
                }
            }
            else
            {
                fl = 1000 + fl;
                str = "B" + fl.ToString();
            }

            return str;
        }

   

        /// <summary>
        /// Files memberKey into a group named after its section and returns that name. For a wall,
        /// the name comes from the wall-member record, or is "wall" when that record's name is
        /// empty; for other members it is the section record's SName. If GetGroupingInfo finds a
        /// group of the same kind whose representative carries the name, the member joins it.
        /// Otherwise a new group starts with the member as delegate, and SetGroupingInfo writes the
        /// result back.
        /// </summary>
        private string SetGroupingBySection(EntityKindEnum kind, int floorKey, int memberKey, int sectKey)
        {
            string groupName = string.Empty;

            if (Const.IsWall(memberKey))
            {
                R_WallMember wallMember = new R_WallMember();
                wallMember.Key.Value = (uint)sectKey;
                // sectKey is used as a wall-member key in this branch and as a section key in the
                // other.
                cWallMember.Get(wallMember.Key, ref wallMember.Data);

                groupName = (string.IsNullOrEmpty(wallMember.Data.Name)) ? "wall" : wallMember.Data.Name;
            }
            else
            {
                R_Section sec = new R_Section();

                sec.Key.Value = (uint)sectKey;

                cSection.Get(sec.Key, ref sec.Data);

                groupName = sec.Data.SName;


            }

            GroupingInfo groupInfo = null;

            // Defaults to memberKey; GetGroupingInfo replaces it with the column's node ID when it
            // finds a column group.
            int groupmembKey = memberKey;

            if (!GetGroupingInfo(kind, groupName, floorKey, memberKey, ref groupInfo, ref groupmembKey))
            {
                groupInfo = new GroupingInfo();

                // A new group's delegate is the member key, except for columns, whose groups are
                // keyed and listed by node ID.
                int lMem = Const.GetMemberKindFromUniqueID(memberKey);

                if (lMem == DBMS.AppDB.DataClass.Model.Enums.EntityKind.COLUMN)
                {
                    Column column = null;
                    DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(memberKey, ref column);

                    groupmembKey = column.NodeID;
                }

                groupInfo.DelegateID = groupmembKey;
            }

            // The member, or column node, is added to the delegated list whether the group was
            // found or is new, so a new group's list starts with its own delegate.
            groupInfo.DelegatedIDs.Add(groupmembKey);

            // SetGroupingInfo stores the group in the table for this member kind. Beam groups are
            // written under DelegateID, and column groups under the node ID of memberKey's column.
            this.SetGroupingInfo(kind, floorKey, memberKey, groupInfo);

            return groupName;
        }


        /// <summary>
        /// Column-only counterpart of SetGroupingBySection that works on ColumnGroupingInfo
        /// directly, names the group after the section's SName and keys groups by column node ID.
        /// </summary>
        private string SetColumnGroupingBySection(int floorKey, int memberKey, int sectKey)
        {
            string groupName = string.Empty;

            R_Section sec = new R_Section();

            sec.Key.Value = (uint)sectKey;

            cSection.Get(sec.Key, ref sec.Data);

            groupName = sec.Data.SName;

            ColumnGroupingInfo groupInfo = null;

            int groupKey = memberKey;

            int groupmembKey = 0;

            // Arguments cross over by position: this method's groupmembKey receives the found
            // group's table key, and groupKey receives the node ID of memberKey's column. For a
            // new group, both become that node ID.
            if (!GetColumnGroupingInfo(groupName, floorKey, memberKey, ref groupmembKey, ref groupInfo, ref groupKey))
            {
                groupInfo = new ColumnGroupingInfo();

                Column column = null;
                DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(memberKey, ref column);
                groupmembKey = column.NodeID;
                groupKey = column.NodeID;
            }

            // Duplicates are avoided, so grouping the same column twice leaves one entry for its
            // node.
            if (!groupInfo.DelegatedIDs.Contains(groupKey))
            {
                groupInfo.DelegatedIDs.Add(groupKey);
            }


            // The group is registered under groupmembKey only when no entry exists there yet. For
            // a new group that key is the column's own node ID; a found group already has an entry
            // and is not added again.
            if (!DBMS.AppDB.DataClass.DBManager.Instance.ExistColumnGroupingInfo(groupmembKey))
            {
                DBMS.AppDB.DataClass.DBManager.Instance.AddColumnGroupingInfo(groupmembKey, groupInfo);
            }

            return groupName;
        }




        /// <summary>
        /// Searches the global column grouping table for a group whose representative column on
        /// floorKey has the name groupName. On a match, groupKey gets the table key, groupInfo the
        /// group and groupmembKey the node ID of memberKey's column. With no match, or a missing
        /// floor, it returns false and leaves those outputs unchanged.
        /// </summary>
        private bool GetColumnGroupingInfo(string groupName, int floorKey, int memberKey, ref int groupKey, ref ColumnGroupingInfo groupInfo, ref int groupmembKey)
        {
            int pos = 0;

            int key = -1;

            Floor floor = null;

            if (!DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(floorKey, ref floor))
            {
                return false;
            }

            Column column = null;

            ColumnGroupingInfo tempGroupInfo = null;

            pos = DBMS.AppDB.DataClass.DBManager.Instance.GetColumnGroupingInfoStartPosition();

            // Position-cursor enumeration: GetColumnGroupingInfoNextData returns the current entry
            // and advances pos, and the loop ends once pos is no longer positive.
            while (pos > 0)
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetColumnGroupingInfoNextData(ref pos, ref key, ref tempGroupInfo);

                int mambKey = -1;

                // The first delegated ID is the representative node. Groups with no column at that
                // node on this floor are skipped, which confines matches to floorKey.
                if (!floor.GetNodeColumn(tempGroupInfo.DelegatedIDs[0], out mambKey))
                {
                    continue;
                }



                DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(mambKey, ref column);

                // Exact, case-sensitive name comparison between the representative column and the
                // section name passed in as groupName.
                if (column.Name == groupName)
                {
                    groupKey = key;
                    groupInfo = tempGroupInfo;
                    DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(memberKey, ref column);
                    groupmembKey = column.NodeID;
                    return true;
                }
            }


            return false;



        }


        /// <summary>
        /// Looks up an existing group of the same kind whose representative member has the name
        /// groupName. Beams are split into footing girders, girders, footing beams and plain beams,
        /// and each of these is looked up per floor. Braces, walls and isolated footings use global
        /// tables. For columns, groupmembKey is set to the node ID of the given member's column.
        /// </summary>
        private bool GetGroupingInfo(EntityKindEnum kind, string groupName, int floorKey, int memberKey, ref GroupingInfo groupInfo, ref int groupmembKey)
        {
            int pos = 0;

            int key = -1;

            // The member kind is decoded from memberKey itself; the kind argument only chooses
            // among the beam tables.
            int lMemb = Const.GetMemberKindFromUniqueID(memberKey);

            switch (lMemb)
            {
                case DBMS.AppDB.DataClass.Model.Enums.EntityKind.COLUMN:

                    Floor floor = null;

                    if (!DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(floorKey, ref floor))
                    {
                        return false;
                    }



                    Column column = null;

                    ColumnGroupingInfo tempGroupInfo = null;

                    pos = DBMS.AppDB.DataClass.DBManager.Instance.GetColumnGroupingInfoStartPosition();

                    while (pos > 0)
                    {
                        DBMS.AppDB.DataClass.DBManager.Instance.GetColumnGroupingInfoNextData(ref pos, ref key, ref tempGroupInfo);
                        int mambKey = -1;

                        if (!floor.GetNodeColumn(tempGroupInfo.DelegatedIDs[0], out mambKey))
                        {
                            continue;
                        }

                        DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(mambKey, ref column);

                        if (column.Name == groupName)
                        {
                            // Same search as GetColumnGroupingInfo, with the hit repackaged as a
                            // GroupingInfo built from the table key and the group's delegated IDs.
                            groupInfo = new GroupingInfo(key, tempGroupInfo.DelegatedIDs);

                            DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(memberKey, ref column);
                            groupmembKey = column.NodeID;

                            return true;
                        }
                    }

                    break;
                case DBMS.AppDB.DataClass.Model.Enums.EntityKind.BEM:

                    // Beam-like groups are stored per floor as maps from a delegate beam-span key
                    // to its member list. When the floor has no such table, the case breaks out
                    // and the method returns false.
                    T_Key_List x_Key_List = null;

                    BemSpan elem = null;

                    bool bGirder = DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsGirder(kind);
                    if (bGirder == true)
                    {
                        if (DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsFootingGirder(kind))
                        {
                            FootingGirderGroupingInfo footingGirderGroupInfo = null;

                            if (DBMS.AppDB.DataClass.DBManager.Instance.GetFootingGirderGroupingInfo(floorKey, ref footingGirderGroupInfo))
                            {
                                pos = footingGirderGroupInfo.Groups.GetStartPosition();

                                while (pos > 0)
                                {
                                    footingGirderGroupInfo.Groups.GetNextAssoc(ref pos, ref key, ref x_Key_List);

                                    DBMS.AppDB.DataClass.DBManager.Instance.GetBemSpan(key, ref elem);
                                    // The delegate span's name decides the match, and the first
                                    // span found with an equal name wins.
                                    if (elem.Name.Equals(groupName))
                                    {
                                        groupInfo = new GroupingInfo(key, x_Key_List);
                                        return true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            GirderGroupingInfo girderGroupInfo = null;

                            if (DBMS.AppDB.DataClass.DBManager.Instance.GetGirderGroupingInfo(floorKey, ref girderGroupInfo))
                            {
                                pos = girderGroupInfo.Groups.GetStartPosition();

                                while (pos > 0)
                                {
                                    girderGroupInfo.Groups.GetNextAssoc(ref pos, ref key, ref x_Key_List);

                                    DBMS.AppDB.DataClass.DBManager.Instance.GetBemSpan(key, ref elem);
                                    if (elem.Name.Equals(groupName))
                                    {
                                        groupInfo = new GroupingInfo(key, x_Key_List);
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                    else if (DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsFootingBeam(kind))
                    {
                        FootingBeamGroupingInfo footingBeamGroupInfo = null;

                        if (DBMS.AppDB.DataClass.DBManager.Instance.GetFootingBeamGroupingInfo(floorKey, ref footingBeamGroupInfo))
                        {
                            pos = footingBeamGroupInfo.Groups.GetStartPosition();

                            while (pos > 0)
                            {
                                footingBeamGroupInfo.Groups.GetNextAssoc(ref pos, ref key, ref x_Key_List);

                                DBMS.AppDB.DataClass.DBManager.Instance.GetBemSpan(key, ref elem);
                                if (elem.Name.Equals(groupName))
                                {
                                    groupInfo = new GroupingInfo(key, x_Key_List);
                                    return true;
                                }
                            }
                        }
                    }
                    else
                    {
                        BeamGroupingInfo beamGroupInfo = null;

                        if (DBMS.AppDB.DataClass.DBManager.Instance.GetBeamGroupingInfo(floorKey, ref beamGroupInfo))
                        {
                            pos = beamGroupInfo.Groups.GetStartPosition();

                            while (pos > 0)
                            {
                                beamGroupInfo.Groups.GetNextAssoc(ref pos, ref key, ref x_Key_List);

                                DBMS.AppDB.DataClass.DBManager.Instance.GetBemSpan(key, ref elem);
                                if (elem.Name.Equals(groupName))
                                {
                                    groupInfo = new GroupingInfo(key, x_Key_List);
                                    return true;
                                }
                            }
                        }
                    }


                    break;
                // Braces, walls and isolated footings are searched in tables shared by all floors
                // and keyed by the delegate entity. floorKey plays no part here, so a same-named
                // group from any floor matches.
                case DBMS.AppDB.DataClass.Model.Enums.EntityKind.BRACE:

                    Brace brace = null;

                    BraceGroupingInfo braceGroupInfo = null;

                    pos = DBMS.AppDB.DataClass.DBManager.Instance.GetBraceGroupingInfoStartPosition();

                    while (pos > 0)
                    {
                        DBMS.AppDB.DataClass.DBManager.Instance.GetBraceGroupingInfoNextData(ref pos, ref key, ref braceGroupInfo);
                        DBMS.AppDB.DataClass.DBManager.Instance.GetBrace(key, ref brace);

                        if (brace.Name == groupName)
                        {
                            groupInfo = new GroupingInfo(key, braceGroupInfo.DelegatedIDs);
                            return true;
                        }
                    }

                    break;
                case DBMS.AppDB.DataClass.Model.Enums.EntityKind.WALL:
                    Wall wall = null;

                    WallGroupingInfo wallGroupInfo = null;

                    pos = DBMS.AppDB.DataClass.DBManager.Instance.GetWallGroupingInfoStartPosition();

                    while (pos > 0)
                    {
                        DBMS.AppDB.DataClass.DBManager.Instance.GetWallGroupingInfoNextData(ref pos, ref key, ref wallGroupInfo);
                        DBMS.AppDB.DataClass.DBManager.Instance.GetWall(key, ref wall);

                        if (wall.Name == groupName)
                        {
                            groupInfo = new GroupingInfo(key, wallGroupInfo.DelegatedIDs);
                            return true;
                        }
                    }
                    break;
                case DBMS.AppDB.DataClass.Model.Enums.EntityKind.ISOLATEDFOOTING:

                    IsoFooting footing = null;

                    IsoFootingGroupingInfo footingGroupInfo = null;

                    pos = DBMS.AppDB.DataClass.DBManager.Instance.GetIsoFootingGroupingInfoStartPosition();

                    while (pos > 0)
                    {
                        DBMS.AppDB.DataClass.DBManager.Instance.GetIsoFootingGroupingInfoNextData(ref pos, ref key, ref footingGroupInfo);
                        DBMS.AppDB.DataClass.DBManager.Instance.GetIsoFooting(key, ref footing);

                        if (footing.Name == groupName)
                        {
                            groupInfo = new GroupingInfo(key, footingGroupInfo.DelegatedIDs);
                            return true;
                        }
                    }

                    break;



            }

            // Reached for member kinds with no case above and for searches that found no matching
            // name.
            return false;
        }

        /// <summary>
        /// Writes groupInfo into the grouping table that GetGroupingInfo reads for the same member
        /// kind, so a group stored here can be found by name on the next call.
        /// </summary>
        private void SetGroupingInfo(EntityKindEnum kind, int floorKey, int memberKey, GroupingInfo groupInfo)
        {
            int lMemb = Const.GetMemberKindFromUniqueID(memberKey);

            switch (lMemb)
            {
                case DBMS.AppDB.DataClass.Model.Enums.EntityKind.COLUMN:

                    Column column = null;

                    if (DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(memberKey, ref column))
                    {
                        // Columns are stored under the node ID of memberKey's column rather than
                        // groupInfo.DelegateID, and nothing is written if the column cannot be
                        // read.
                        ColumnGroupingInfo columnGroupInfo = new ColumnGroupingInfo(groupInfo.DelegatedIDs);

                        DBMS.AppDB.DataClass.DBManager.Instance.AddColumnGroupingInfo(column.NodeID, columnGroupInfo);
                    }

                    break;
                case DBMS.AppDB.DataClass.Model.Enums.EntityKind.BEM:

                    bool bGirder = DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsGirder(kind);
                    if (bGirder == true)
                    {
                        if (DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsFootingGirder(kind))
                        {
                            FootingGirderGroupingInfo footingGirderGroupInfo = null;

                            // If the floor already has a table, the delegate's entry is
                            // overwritten with the current list or added. If not, a new table is
                            // created with this single entry and registered for floorKey. The
                            // girder, footing-beam and plain-beam branches below follow the same
                            // steps.
                            if (DBMS.AppDB.DataClass.DBManager.Instance.GetFootingGirderGroupingInfo(floorKey, ref footingGirderGroupInfo))
                            {
                                if (footingGirderGroupInfo.Groups.Contains(groupInfo.DelegateID))
                                {
                                    footingGirderGroupInfo.Groups[groupInfo.DelegateID] = groupInfo.DelegatedIDs;
                                }
                                else
                                {
                                    footingGirderGroupInfo.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);
                                }

                            }
                            else
                            {
                                footingGirderGroupInfo = new FootingGirderGroupingInfo();

                                footingGirderGroupInfo.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);

                                DBMS.AppDB.DataClass.DBManager.Instance.AddFootingGirderGroupingInfo(floorKey, footingGirderGroupInfo);

                            }
                        }
                        else
                        {

                            GirderGroupingInfo girderGroupInfo = null;

                            if (DBMS.AppDB.DataClass.DBManager.Instance.GetGirderGroupingInfo(floorKey, ref girderGroupInfo))
                            {
                                if (girderGroupInfo.Groups.Contains(groupInfo.DelegateID))
                                {
                                    girderGroupInfo.Groups[groupInfo.DelegateID] = groupInfo.DelegatedIDs;
                                }
                                else
                                {
                                    girderGroupInfo.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);
                                }

                            }
                            else
                            {
                                girderGroupInfo = new GirderGroupingInfo();

                                girderGroupInfo.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);

                                DBMS.AppDB.DataClass.DBManager.Instance.AddGirderGroupingInfo(floorKey, girderGroupInfo);

                            }
                        }
                    }
                    else if (DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsFootingBeam(kind))
                    {


                        FootingBeamGroupingInfo footingBeamGroupInfo = null;

                        if (DBMS.AppDB.DataClass.DBManager.Instance.GetFootingBeamGroupingInfo(floorKey, ref footingBeamGroupInfo))
                        {
                            if (footingBeamGroupInfo.Groups.Contains(groupInfo.DelegateID))
                            {
                                footingBeamGroupInfo.Groups[groupInfo.DelegateID] = groupInfo.DelegatedIDs;
                            }
                            else
                            {
                                footingBeamGroupInfo.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);
                            }

                        }
                        else
                        {
                            footingBeamGroupInfo = new FootingBeamGroupingInfo();

                            footingBeamGroupInfo.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);

                            DBMS.AppDB.DataClass.DBManager.Instance.AddFootingBeamGroupingInfo(floorKey, footingBeamGroupInfo);

                        }
                    }
                    else
                    {
                        BeamGroupingInfo beamGroupInfo = null;

                        if (DBMS.AppDB.DataClass.DBManager.Instance.GetBeamGroupingInfo(floorKey, ref beamGroupInfo))
                        {
                            if (beamGroupInfo.Groups.Contains(groupInfo.DelegateID))
                            {
                                beamGroupInfo.Groups[groupInfo.DelegateID] = groupInfo.DelegatedIDs;
                            }
                            else
                            {
                                beamGroupInfo.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);
                            }

                        }
                        else
                        {
                            beamGroupInfo = new BeamGroupingInfo();

                            beamGroupInfo.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);

                            DBMS.AppDB.DataClass.DBManager.Instance.AddBeamGroupingInfo(floorKey, beamGroupInfo);
                        }
                    }


                    break;
                case DBMS.AppDB.DataClass.Model.Enums.EntityKind.BRACE:

                    // Global tables for braces, walls and isolated footings are written under
                    // DelegateID, without the per-floor split used for beams.
                    BraceGroupingInfo braceGroupInfo = new BraceGroupingInfo(groupInfo.DelegatedIDs);

                    DBMS.AppDB.DataClass.DBManager.Instance.AddBraceGroupingInfo(groupInfo.DelegateID, braceGroupInfo);

                    break;
                case DBMS.AppDB.DataClass.Model.Enums.EntityKind.WALL:

                    WallGroupingInfo wallGroupInfo = new WallGroupingInfo(groupInfo.DelegatedIDs);

                    DBMS.AppDB.DataClass.DBManager.Instance.AddWallGroupingInfo(groupInfo.DelegateID, wallGroupInfo);

                    break;
                case DBMS.AppDB.DataClass.Model.Enums.EntityKind.ISOLATEDFOOTING:

                    IsoFootingGroupingInfo footingGroupInfo = new IsoFootingGroupingInfo(groupInfo.DelegatedIDs);

                    DBMS.AppDB.DataClass.DBManager.Instance.AddIsoFootingGroupingInfo(groupInfo.DelegateID, footingGroupInfo);


                    break;

            }
        }


        /// <summary>
        /// Section data를 file에서 가져온 data를 이용하여 초기화 함
        /// </summary>
        public void GetSectionData(ref ArrayList sectionList)
        {
            // Any earlier entries in sectionList are dropped, so the list ends up holding only the
            // sections read here.
            sectionList.Clear();

            C_Section section = new C_Section();

            // A fresh C_Section is enumerated rather than the cSection field. Each item of its
            // enumerator is a section key, whose data is then read with Get.
            IEnumerator section_ienum = section.GetEnumerator();
            while (section_ienum.MoveNext())
            {
                // A new R_Section is made for each key, so list entries do not share one record.
                R_Section recordSection = new R_Section();
                recordSection.Key = (DataConverter.Struct.S_Section_K)section_ienum.Current;

                section.Get(recordSection.Key, ref recordSection.Data);

                sectionList.Add(recordSection);
            }

        }

        /// <summary>
        /// cDesignMaterial 클래스의 데이터에 EntityKind가 SRC를 검사하여 SRC가 한건이라도 
        /// 있을 경우 true를 Return, 없을 경우 false를 Return 하는 메소드
        /// </summary>
        public bool ContainSRCMember()
        {
            R_DesignMaterial designMaterial = new R_DesignMaterial();
            // Assigns a new C_DesignMaterial to the cDesignMaterial field before enumerating it,
            // replacing whatever the field held.
            cDesignMaterial = new C_DesignMaterial();
            System.Collections.IDictionaryEnumerator designMaterial_ienum = cDesignMaterial.GetDicEnumerator();

            while (designMaterial_ienum.MoveNext())
            {
                designMaterial.Key = (DataConverter.Struct.S_DesignMaterial_K)designMaterial_ienum.Key;
                designMaterial.Data = (DataConverter.Struct.S_DesignMaterial_D)designMaterial_ienum.Value;

                // The single designMaterial record is refilled for each entry. The method returns
                // at the first entry whose Type is exactly "SRC" (case-sensitive), and returns
                // false when none matches or the table is empty.
                if (designMaterial.Data.Type == "SRC")
                {
                    return true;
                }

            }
            return false;
        }

        public void WriteTrace(string str)
        {
   
        }

        private void CalcContRebarBeam()
        {
        }


    }

}
