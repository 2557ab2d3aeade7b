/*
 * Builds outline and grouping data for a floor model. ExtractNodeBeamData and ExtractNodeWallData
 * load each beam and wall through the DBManager singleton. They record the end nodes, update the
 * minimum and maximum node trackers and fill a node-to-members table. GetOutLineMemberKeys then
 * walks that table from a start node, counterclockwise and then clockwise, turning at each node by
 * the smallest sweep angle, to list the members and nodes of an outline. SetBoundary2Member marks
 * which side of each member in a closed chain is a boundary and passes the flags up to beam spans.
 * The remaining helpers build floor prefix strings and place members into section-named groups
 * held in DBManager's grouping tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;



using NORBEVIA.MathLib;

using NORBEVIA.Grouping;
using DBMS.AppDB.DataClass;

namespace DataConverter
{
    public partial class NeutralData
    {
        #region private
        #region Util Function

        /// <summary>
        /// For every beam key on the floor, loads the beam and both end nodes and records each end
        /// node key in beamWallNodeList with Add(key, true). It passes each node's key and X/Y to
        /// the min and max trackers and appends the beam key to that node's member list in
        /// hashNodeToMembers, creating the list the first time the node is seen. A node shared by
        /// two beams ends up listing both keys, which is the adjacency the outline walk reads. None
        /// of the outputs is cleared first, so results build on what the caller passed in.
        /// </summary>
        private static void ExtractNodeBeamData(DBMS.AppDB.DataClass.Model.Floor floor,
                                                ref MinNodeData minNodeData, ref MaxNodeData maxNodeData,
                                                Hashtable hashNodeToMembers,
                                                DBMS.AppDB.DataClass.Types.T_Key_List beamWallNodeList)
        {
            DBMS.AppDB.DataClass.Model.BemEle beam = null;
            DBMS.AppDB.DataClass.Model.Node lNode = null;
            DBMS.AppDB.DataClass.Model.Node rNode = null;
            int lNodeKey;
            int rNodeKey;

            DBMS.AppDB.DataClass.Types.T_Key_List memberIDs, newmemberIDs, newmemberIDsL, newmemberIDsR;
            
            foreach (int beamKey in floor.BemEleKeys)
            {
                // 양단 노드번호에 해당하는 x, y좌표를 구한다.
                DBMS.AppDB.DataClass.DBManager.Instance.GetBemEle(beamKey, ref beam);
                lNodeKey = beam.NodeIDL;
                rNodeKey = beam.NodeIDR;

                beamWallNodeList.Add(lNodeKey, true);
                beamWallNodeList.Add(rNodeKey, true);

                // 보의 양단 노드 번호에 해당하는 좌표를 구함...
                DBMS.AppDB.DataClass.DBManager.Instance.GetNode(lNodeKey, ref lNode);
                DBMS.AppDB.DataClass.DBManager.Instance.GetNode(rNodeKey, ref rNode);
                
                // x, y중 최기값에 해당하는 key와 좌표값 구함 
                minNodeData.Compare(lNodeKey, lNode.X, lNode.Y);
                minNodeData.Compare(rNodeKey, rNode.X, rNode.Y);

                // x,y중 최대값 key와 좌표값 구함
                maxNodeData.Compare(lNodeKey, lNode.X, lNode.Y);
                maxNodeData.Compare(rNodeKey, rNode.X, rNode.Y);

                // 현재 cNodeKey에 알고 있는 부재를 memberIDs에 Insert한다.
                if (hashNodeToMembers.Contains(lNodeKey))
                {
                    // The as cast shows T_Key_List is a reference type, so the list is changed in
                    // place and writing it back stores the same object again.
                    memberIDs = hashNodeToMembers[lNodeKey] as DBMS.AppDB.DataClass.Types.T_Key_List;
                    memberIDs.Add(beamKey);
                    hashNodeToMembers[lNodeKey] = memberIDs;
                }
                else
                {
                    newmemberIDs = new DBMS.AppDB.DataClass.Types.T_Key_List();
                    newmemberIDs.Add(beamKey);
                    hashNodeToMembers.Add(lNodeKey, newmemberIDs);
                }

                // Each end is handled on its own, so a beam whose two end keys are equal would be
                // listed twice under that node.
                if (hashNodeToMembers.Contains(rNodeKey))
                {
                    newmemberIDsR = hashNodeToMembers[rNodeKey] as DBMS.AppDB.DataClass.Types.T_Key_List;
                    newmemberIDsR.Add(beamKey);
                    hashNodeToMembers[rNodeKey] = newmemberIDsR;
                }
                else
                {
                    newmemberIDsL = new DBMS.AppDB.DataClass.Types.T_Key_List();
                    newmemberIDsL.Add(beamKey);
                    hashNodeToMembers.Add(rNodeKey, newmemberIDsL);
                }
            }
        }

        /// <summary>
        /// Wall counterpart of ExtractNodeBeamData: it updates the same four outputs with wall keys
        /// instead of beam keys. Calling both methods on one floor with the same table gives nodes
        /// whose member lists mix beams and walls, which the outline walk treats alike apart from
        /// its beam-over-wall tie rule.
        /// </summary>
        private static void ExtractNodeWallData(DBMS.AppDB.DataClass.Model.Floor floor,
                                                ref MinNodeData minNodeData, ref MaxNodeData maxNodeData, 
                                                Hashtable hashNodeToMembers,
                                                DBMS.AppDB.DataClass.Types.T_Key_List beamWallNodeList)
        {                                
            DBMS.AppDB.DataClass.Model.Node nodeL = null;
            DBMS.AppDB.DataClass.Model.Node nodeR = null;
            int nodeKeyL;
            int nodeKeyR;

            DBMS.AppDB.DataClass.Model.WallEle wall = null;

            DBMS.AppDB.DataClass.Types.T_Key_List memberIDs, memberIDsR, memberIDsL, newmemberIDs;
            
            foreach (int wallKey in floor.WallEleKeys)
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetWallEle(wallKey, ref wall);
                nodeKeyL = wall.NodeIDL;
                nodeKeyR = wall.NodeIDR;

                beamWallNodeList.Add(nodeKeyL, true);
                beamWallNodeList.Add(nodeKeyR, true);

                // 벽체의 양단에 해당하는 노드를 Get
                DBMS.AppDB.DataClass.DBManager.Instance.GetNode(nodeKeyL, ref nodeL);
                DBMS.AppDB.DataClass.DBManager.Instance.GetNode(nodeKeyR, ref nodeR);
                
                // x, y 좌표 중 최소값을 찾아낸다.
                minNodeData.Compare(nodeKeyL, nodeL.X, nodeL.Y);
                minNodeData.Compare(nodeKeyR, nodeR.X, nodeR.Y);

                // x, y 좌표 중 최대값을 찾아낸다.
                maxNodeData.Compare(nodeKeyL, nodeL.X, nodeL.Y);
                maxNodeData.Compare(nodeKeyR, nodeR.X, nodeR.Y);

                // 벽체의 양단 노드에 속한 멤버 넣음(벽체의 Key번호를 넣는다.)
                if (hashNodeToMembers.Contains(nodeKeyL))
                {
                    // Unlike the as cast in the beam version, this direct cast throws
                    // InvalidCastException if the stored value is not a T_Key_List.
                    memberIDs = (DBMS.AppDB.DataClass.Types.T_Key_List)hashNodeToMembers[nodeKeyL];
                    memberIDs.Add(wallKey);
                    hashNodeToMembers[nodeKeyL] = memberIDs;
                }
                else
                {
                    newmemberIDs = new DBMS.AppDB.DataClass.Types.T_Key_List();
                    newmemberIDs.Add(wallKey);
                    hashNodeToMembers.Add(nodeKeyL, newmemberIDs);
                }

                if (hashNodeToMembers.Contains(nodeKeyR))
                {
                    memberIDsR = (DBMS.AppDB.DataClass.Types.T_Key_List)hashNodeToMembers[nodeKeyR];
                    memberIDsR.Add(wallKey);
                    hashNodeToMembers[nodeKeyR] = memberIDsR;
                }
                else
                {
                    memberIDsL = new DBMS.AppDB.DataClass.Types.T_Key_List();
                    memberIDsL.Add(wallKey);
                    hashNodeToMembers.Add(nodeKeyR, memberIDsL);
                }
            }
        }

        /// <summary>
        /// Walks a chain of member keys in list order and marks on each beam or wall which side is
        /// the boundary. fstNodeKey is the node the walk stands on. It starts at the first member's
        /// left node, so the first member always gets BoundaryRD and the walk moves to its right
        /// node. Each later member gets BoundaryRD if it is entered at its left node and BoundaryLU
        /// otherwise, and the walk moves to the other end. Consecutive members must share nodes for
        /// the sides to come out consistent, and an empty list throws on element 0.
        /// </summary>
        private static void SetBoundary2Member(DBMS.AppDB.DataClass.Model.Floor floor, DBMS.AppDB.DataClass.Types.T_Key_List arrMaxClosedPoly)
        {
            int fstNodeKey = 0;
            int firstMemb = arrMaxClosedPoly[0];

            DBMS.AppDB.DataClass.Model.BemEle beamEle      = null;
            DBMS.AppDB.DataClass.Model.BemSpan beamSpan    = null;
            DBMS.AppDB.DataClass.Model.WallEle wallEle     = null; 

            if (DBMS.AppDB.DataClass.DBManager.Instance.IsEleBem(firstMemb))
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetBemEle(firstMemb, ref beamEle);                
                fstNodeKey = beamEle.NodeIDL;
            }
            else if (DBMS.AppDB.DataClass.DBManager.Instance.IsWallEle(firstMemb))
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetWallEle(firstMemb, ref wallEle);                
                fstNodeKey = wallEle.NodeIDL;
            }

            // If the first key is neither a beam nor a wall, or its left node key is 0, no member
            // is marked.
            if (fstNodeKey == 0) return;

            DBMS.AppDB.DataClass.Model.Material arrMaterial;
            int spanKey;

            foreach (int memb in arrMaxClosedPoly)
            {
                // Beam
                if (DBMS.AppDB.DataClass.DBManager.Instance.IsEleBem(memb))
                {
                    if (DBMS.AppDB.DataClass.DBManager.Instance.ExistBemEle(memb))
                    {
                        DBMS.AppDB.DataClass.DBManager.Instance.GetBemEle(memb, ref beamEle);                        
                        if (fstNodeKey == beamEle.NodeIDL)
                        {
                            beamEle.BoundaryRD = true;
                            fstNodeKey = beamEle.NodeIDR;
                        }
                        else
                        {
                            beamEle.BoundaryLU = true;
                            fstNodeKey = beamEle.NodeIDL;
                        }
                    }

                    arrMaterial = null;                     
                    // Only beams mapped to a span on this floor pass their flags up, and only when
                    // the span's material type is not "C". The span keeps a flag already set by
                    // another beam of the same span, so a span is a boundary on a side if any of
                    // its beams is.
                    if (floor.BemEleBemSpanMap.Contains(memb))
                    {
                        spanKey = floor.BemEleBemSpanMap[memb];
                        DBMS.AppDB.DataClass.DBManager.Instance.GetBemSpan(spanKey, ref beamSpan);
                        DBMS.AppDB.DataClass.DBManager.Instance.GetMaterial(beamSpan.MatID, ref arrMaterial);

                        if (arrMaterial.Type.Equals("C") == false)
                        {
                            beamSpan.BoundaryLU = beamSpan.BoundaryLU == true ? true : beamEle.BoundaryLU;
                            beamSpan.BoundaryRD = beamSpan.BoundaryRD == true ? true : beamEle.BoundaryRD;
                        }
                    }                    
                }
                // Wall
                else if (DBMS.AppDB.DataClass.DBManager.Instance.IsWallEle(memb))
                {
                    // Walls follow the same side rule as beams but have no span to update.
                    if (DBMS.AppDB.DataClass.DBManager.Instance.ExistWallEle(memb))
                    {
                        DBMS.AppDB.DataClass.DBManager.Instance.GetWallEle(memb, ref wallEle);                        
                        if (fstNodeKey == wallEle.NodeIDL)
                        {
                            wallEle.BoundaryRD = true;
                            fstNodeKey = wallEle.NodeIDR;
                        }
                        else
                        {
                            wallEle.BoundaryLU = true;
                            fstNodeKey = wallEle.NodeIDL;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns in vec the direction of a beam or wall as seen from startNodeID, pointing from
        /// that node to the member's other end, and returns the member itself as hzEntity. Any
        /// startNodeID other than the left node is treated as the right node. For a key that is
        /// neither a beam nor a wall, vec and hzEntity keep the values the caller passed in.
        /// Example: left node at (0,0), right node at (3,4), startNodeID equal to the right node
        /// gives vec (-3,-4).
        /// </summary>
        private void MakeVectorFromMember(int startNodeID, int membKey, ref Vector2D vec, ref DBMS.AppDB.DataClass.Model.HzEntity hzEntity)
        {
            DBMS.AppDB.DataClass.Model.BemEle beam = null;
            DBMS.AppDB.DataClass.Model.WallEle wall = null;

            DBMS.AppDB.DataClass.Model.Node     srtNode = null;
            DBMS.AppDB.DataClass.Model.Node     endNode = null;

            if (DBMS.AppDB.DataClass.DBManager.Instance.IsEleBem(membKey))
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetBemEle(membKey, ref beam);

                if (startNodeID == beam.NodeIDL)
                {
                    DBMS.AppDB.DataClass.DBManager.Instance.GetNode(beam.NodeIDL, ref srtNode);
                    DBMS.AppDB.DataClass.DBManager.Instance.GetNode(beam.NodeIDR, ref endNode);
                }
                else
                {
                    DBMS.AppDB.DataClass.DBManager.Instance.GetNode(beam.NodeIDR, ref srtNode);
                    DBMS.AppDB.DataClass.DBManager.Instance.GetNode(beam.NodeIDL, ref endNode);
                }
                
                vec = new Vector2D(endNode.X - srtNode.X, endNode.Y - srtNode.Y);
                hzEntity = beam;
            }
            else if (DBMS.AppDB.DataClass.DBManager.Instance.IsWallEle(membKey))
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetWallEle(membKey, ref wall);

                if (startNodeID == wall.NodeIDL)
                {
                    DBMS.AppDB.DataClass.DBManager.Instance.GetNode(wall.NodeIDL, ref srtNode);
                    DBMS.AppDB.DataClass.DBManager.Instance.GetNode(wall.NodeIDR, ref endNode);
                }
                else
                {
                    DBMS.AppDB.DataClass.DBManager.Instance.GetNode(wall.NodeIDR, ref srtNode);
                    DBMS.AppDB.DataClass.DBManager.Instance.GetNode(wall.NodeIDL, ref endNode);
                }
                
                vec = new Vector2D(endNode.X - srtNode.X, endNode.Y - srtNode.Y);
                hzEntity = wall;
            }            
        }

        /// <summary>
        /// Traces the outline through startNodeID twice, once turning counterclockwise and once
        /// clockwise, and appends the members and visited nodes to arrOutLine and outlineNodeList.
        /// When both walks return the same member count, only the counterclockwise result is kept.
        /// When the counts differ, for example because one walk returned before getting back to
        /// startNodeID, the clockwise members are reversed and placed after the counterclockwise
        /// ones. In that case the node list is the reversed counterclockwise nodes followed by the
        /// clockwise nodes.
        /// </summary>
        private void GetOutLineMemberKeys(int startNodeID, NodePosition nodePos, Hashtable hashNodeToMembers,
                                            ref DBMS.AppDB.DataClass.Types.T_Key_List arrOutLine,
                                            ref DBMS.AppDB.DataClass.Types.T_Key_List outlineNodeList)
        {
            DBMS.AppDB.DataClass.Types.T_Key_List arrTmpOutLine = new DBMS.AppDB.DataClass.Types.T_Key_List();
            DBMS.AppDB.DataClass.Types.T_Key_List arrTmpOutNodeLine = new DBMS.AppDB.DataClass.Types.T_Key_List();

            GetOutLineMemberKeys_CCW(startNodeID, nodePos, hashNodeToMembers, ref arrTmpOutLine, ref arrTmpOutNodeLine);

            DBMS.AppDB.DataClass.Types.T_Key_List arrTmpOutLine2 = new DBMS.AppDB.DataClass.Types.T_Key_List();
            DBMS.AppDB.DataClass.Types.T_Key_List arrTmpOutNodeLine2 = new DBMS.AppDB.DataClass.Types.T_Key_List();
            GetOutLineMemberKeys_CW(startNodeID, nodePos, hashNodeToMembers, ref arrTmpOutLine2, ref arrTmpOutNodeLine2);

            if (arrTmpOutLine.Count != arrTmpOutLine2.Count)
            {
                arrTmpOutLine2.Reverse();
                foreach (int memb in arrTmpOutLine2)
                    arrTmpOutLine.Add(memb);

                arrTmpOutNodeLine.Reverse();
                foreach (int node in arrTmpOutNodeLine2)
                    arrTmpOutNodeLine.Add(node);
            }

            // An empty output list is replaced by the temporary list rather than filled, so the
            // caller's ref receives a new object; a non-empty one is appended to.
            if(arrOutLine.Count == 0)
            {
                arrOutLine = arrTmpOutLine;
            }
            else
            {
                arrOutLine.AddRange(arrTmpOutLine);
            }

            if (outlineNodeList.Count == 0)
            {
                outlineNodeList = arrTmpOutNodeLine;
            }
            else
            {
                outlineNodeList.AddRange(arrTmpOutNodeLine);
            }
        }

        /// <summary>
        /// Walks from startNodeID through hashNodeToMembers until it returns to startNodeID. At
        /// each node it takes the member reached by the smallest counterclockwise sweep from a
        /// reference angle. The first reference comes from GetStartAngle. After each step the
        /// reference becomes the angle of the member just walked, seen from the new node, so every
        /// sweep starts from the way back. Each chosen member key goes to arrOutLine and the node
        /// it leaves from goes to outlineNodeList, so both lists grow in step and
        /// outlineNodeList[i] is the start node of arrOutLine[i].
        /// </summary>
        private void GetOutLineMemberKeys_CCW(int startNodeID, NodePosition nodePos, Hashtable hashNodeToMembers,
                                                ref DBMS.AppDB.DataClass.Types.T_Key_List arrOutLine,
                                                ref DBMS.AppDB.DataClass.Types.T_Key_List outlineNodeList)
        {
            Vector2D    curVec = new Vector2D();

            #region 최초의 선택될 벡터를 -y, -x, x, y방향에서 찾는다 >> 이로 인해 외곽선을 구할 수 있어짐
            // Example at a bottom node with reference 3π/2: a member along +x at angle 0 sweeps 0
            // + 2π − 3π/2 = π/2 and one along +y at π/2 sweeps π, so the +x member is taken first.
            double curAngle = GetStartAngle(nodePos, true);
            #endregion
                    
            double tmpAngle             = 0.0;
            int    selMember            = 0;
            DBMS.AppDB.DataClass.Model.HzEntity selHzEntity = null;
            int    curNodeID            = startNodeID;    //최초의 시작노드 ID
            int    backupMember = -1;

            Vector2D    baseVec             = new Vector2D(-1.0, 0.0);
            DBMS.AppDB.DataClass.Types.T_Key_List arrCurNodeMembers     = null;


            do
            {
                
                // A node with no entry ends the walk with whatever has been collected so far,
                // without reaching startNodeID.
                if (!hashNodeToMembers.Contains(curNodeID)) return;
                
                arrCurNodeMembers = (DBMS.AppDB.DataClass.Types.T_Key_List)hashNodeToMembers[curNodeID];

                // Starting value far above any sweep, so the first candidate considered always
                // replaces it.
                double minAngle = 100000000000.0;
                int    tmpSelMember = 0;
                DBMS.AppDB.DataClass.Model.HzEntity tmpHzEntity = null;


                for (int i = 0; i < arrCurNodeMembers.Count; ++i)
                {
                    selMember = arrCurNodeMembers[i];
                    // The member just walked is skipped so the walk does not turn straight back,
                    // unless it is the node's only member; then the walk reverses along it out of
                    // a dead end.
                    if (selMember == backupMember && arrCurNodeMembers.Count != 1) continue;

                    MakeVectorFromMember(curNodeID, selMember, ref curVec, ref selHzEntity);  //curVec는 시작점기준으로 멤버도는 방향으로 만들어 냄.
                    tmpAngle = curVec.GetRad2PI;


                    // Wraps the difference into a nonnegative counterclockwise sweep from
                    // curAngle; for example 0.5 against a reference of 1.0 becomes 0.5 + 2π − 1.0
                    // ≈ 5.78.
                    double angle = tmpAngle >= curAngle ? tmpAngle - curAngle : tmpAngle + 2 * Math.PI - curAngle;
   
         
                    // A member lying along the reference direction, within the IsZero tolerance,
                    // is passed over unless the node has only one member.
                    if (NORBEVIA.MathLib.GMU2D.IsZero(angle) && arrCurNodeMembers.Count != 1)
                    {
                        continue;
                    }
                    if (minAngle > angle)
                    {
                        minAngle = angle;
                        tmpSelMember = selMember;
                        tmpHzEntity = selHzEntity;
                    }
                    else if (NORBEVIA.MathLib.GMU2D.IsZero(angle - minAngle) &&
                             DBMS.AppDB.DataClass.Const.IsWallEle(tmpSelMember) && !DBMS.AppDB.DataClass.Const.IsWallEle(selMember))
                    {
                        // On a tie within the IsZero tolerance a non-wall member displaces a wall,
                        // so where a beam and a wall leave in the same direction the beam is
                        // followed.
                        minAngle = angle;
                        tmpSelMember = selMember;
                        tmpHzEntity = selHzEntity;
                    }
                    
                }

                // Every member was skipped, so the walk stops here.
                if (tmpHzEntity == null)
                {
                    return;
                }

                arrOutLine.Add(tmpSelMember);
                backupMember = tmpSelMember;

                outlineNodeList.Add(curNodeID);

                // Steps to the member's far end; tmpHzEntity is the member returned by
                // MakeVectorFromMember for the selected key.
                if (curNodeID == tmpHzEntity.NodeIDL)
                    curNodeID = tmpHzEntity.NodeIDR;
                else
                    curNodeID = tmpHzEntity.NodeIDL;

                // Built from the new node, the vector points back along the member just walked,
                // and its angle is the next sweep's reference.
                MakeVectorFromMember(curNodeID, tmpSelMember, ref curVec, ref selHzEntity);

                curAngle = Math.Abs(curVec.GetRad2PI);

           
            } while (curNodeID != startNodeID);
        }

        /// <summary>
        /// Mirror of GetOutLineMemberKeys_CCW that sweeps clockwise. Each member angle is replaced
        /// by 2π minus itself, which reflects the plane across the x axis. The same smallest-sweep,
        /// skip and beam-over-wall rules therefore pick the next member in clockwise order. Unlike
        /// the counterclockwise walk, it clears arrOutLine before starting but leaves
        /// outlineNodeList as passed in.
        /// </summary>
        private void GetOutLineMemberKeys_CW(int startNodeID, NodePosition nodePos, Hashtable hashNodeToMembers,
                                                ref DBMS.AppDB.DataClass.Types.T_Key_List arrOutLine,
                                                ref DBMS.AppDB.DataClass.Types.T_Key_List outlineNodeList)
        {
            arrOutLine.Clear();

            Vector2D curVec = new Vector2D();

            #region 최초의 선택될 벡터를 -y, -x, x, y방향에서 찾는다 >> 이로 인해 외곽선을 구할 수 있어짐 
            // The start reference is mirrored the same way, so at a bottom node it still stands
            // for straight down: 2π − 3π/2 = π/2.
            double curAngle = GetStartAngle(nodePos,false);
            #endregion

            double tmpAngle = 0.0;
            int selMember = 0;
            DBMS.AppDB.DataClass.Model.HzEntity selHzEntity = null;
            int curNodeID = startNodeID;
            int backupMember = -1;

            Vector2D baseVec = new Vector2D(-1.0, 0.0);
            DBMS.AppDB.DataClass.Types.T_Key_List arrCurNodeMembers = null;

            do
            {
                // 현재 HashTable에 Node가 없다면 Return;                
                if (!hashNodeToMembers.Contains(curNodeID)) return;

                arrCurNodeMembers = (DBMS.AppDB.DataClass.Types.T_Key_List)hashNodeToMembers[curNodeID];

                double minAngle = 100000000000.0;
                int tmpSelMember = 0;
                DBMS.AppDB.DataClass.Model.HzEntity tmpHzEntity = null;

                for (int i = 0; i < arrCurNodeMembers.Count; ++i)
                {
                    selMember = arrCurNodeMembers[i];
                    if (selMember == backupMember && arrCurNodeMembers.Count != 1) continue;

                    MakeVectorFromMember(curNodeID, selMember, ref curVec, ref selHzEntity);
                    // Example at a bottom node with reference π/2: −x at π maps to π and sweeps
                    // π/2, +y at π/2 maps to 3π/2 and sweeps π, and +x at 0 maps to 2π and sweeps
                    // 3π/2, so −x is taken first, then +y, then +x.
                    tmpAngle = 2 * Math.PI - curVec.GetRad2PI;
                    double angle = tmpAngle >= curAngle ? tmpAngle - curAngle : tmpAngle + 2 * Math.PI - curAngle;

                    if (NORBEVIA.MathLib.GMU2D.IsZero(angle) && arrCurNodeMembers.Count != 1)
                    {
                        continue;
                    }

                    if (minAngle > angle)
                    {
                        minAngle = angle;
                        tmpSelMember = selMember;
                        tmpHzEntity = selHzEntity;
                    }
                    else if (NORBEVIA.MathLib.GMU2D.IsZero(angle - minAngle) &&
                             DBMS.AppDB.DataClass.Const.IsWallEle(tmpSelMember) && !DBMS.AppDB.DataClass.Const.IsWallEle(selMember))
                    {
                        minAngle = angle;
                        tmpSelMember = selMember;
                        tmpHzEntity = selHzEntity;
                    }
                }

                if (tmpHzEntity == null)
                {
                    return;
                }

                arrOutLine.Add(tmpSelMember);
                backupMember = tmpSelMember;

                outlineNodeList.Add(curNodeID);

                if (curNodeID == tmpHzEntity.NodeIDL)
                    curNodeID = tmpHzEntity.NodeIDR;
                else
                    curNodeID = tmpHzEntity.NodeIDL;

                MakeVectorFromMember(curNodeID, tmpSelMember, ref curVec, ref selHzEntity);

                // Reference for the next node: the mirrored angle of the way back along the member
                // just walked.
                curAngle = Math.Abs(2 * Math.PI - curVec.GetRad2PI);
            } while (curNodeID != startNodeID);
        }

        //시계방향 반시계 방향에 따라 최초 선택될 벡터를 구한다.
        private double GetStartAngle(NodePosition nodePos, bool isCCW)
        {
            double angle = 0.0;

            // Bottom positions start facing straight down (270°) and top positions straight up
            // (90°); any other position leaves 0.
            switch (nodePos)
            {
                case NodePosition.LeftBottom:
                case NodePosition.RightBottom:
                    angle = 270.0 * System.Math.PI / 180.0;
                    break;
                case NodePosition.RightTop:
                case NodePosition.LeftTop:
                    angle = 90.0 * System.Math.PI / 180.0;
                    break;
            }

            // A clockwise walk measures 2π − θ angles, so its reference is mirrored the same way:
            // 270° becomes 90° and 90° becomes 270°.
            if (!isCCW) angle = 2 * Math.PI - angle;

            return angle;
        }
        #endregion
        #region TitleOption
        /// <summary>
        /// 층정보 Prefix String.
        /// </summary>
        private string GetPrefixFloorString(int fl)
        {
            // Positive floors are zero-padded to three digits: 5 gives "F005", 42 gives "F042" and
            // 123 gives "F123".
            if (fl > 0)
            {
                if (fl < 10) return "F00" + fl.ToString();
                else if (fl < 100) return "F0" + fl.ToString();
                else return "F" + fl.ToString();
            }
            else
            {
                // Zero and negative floors are counted down from 1000: −1 gives "B999", −2 gives
                // "B998" and 0 gives "B1000".
                fl = 1000 + fl;
                return "B" + fl.ToString();
            }
        }
        #endregion
        #region Grouping
        /// <summary>
        /// Section별Grouping.
        /// </summary>
        private string SetGroupingBySection(DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum kind, int floorKey, int memberKey, int sectKey)
        {
            // Puts a member into the group named after its section and returns that name. Non-wall
            // members take the SName of the section record read through cSection. Walls all share
            // the name "Wall", though their thickness record is still read through cThickness.
            // GetGroupingInfo looks for an existing group of that name. If none is found, a new
            // group is made whose delegate is the member key, or the column's node ID for a
            // column. The resolved key is then added to DelegatedIDs and the group is stored with
            // SetGroupingInfo.
            string groupName = string.Empty;

            DataConverter.Record.R_Section section = null;
            DataConverter.Record.R_Thickness thickness = null;

            if (!DBMS.AppDB.DataClass.Const.IsWall(memberKey))
            {
                section = new DataConverter.Record.R_Section();
                // The uint cast wraps in unchecked context, so a negative sectKey becomes a large
                // unsigned key.
                section.Key.Value = (uint)sectKey;
                cSection.Get(section.Key, ref section.Data);
                groupName = section.Data.SName;
            }
            else
            {
                thickness = new DataConverter.Record.R_Thickness();
                thickness.Key.Value = (uint)sectKey;
                cThickness.Get(thickness.Key, ref thickness.Data);
                groupName = "Wall";
            }
            
            GroupingInfo groupInfo = null;

            int groupmembKey = memberKey;
            
            if (!GetGroupingInfo(kind, groupName, floorKey, memberKey, ref groupInfo, ref groupmembKey))
            {
                groupInfo = new GroupingInfo();
                // Columns are identified in groups by their node ID rather than the member key,
                // matching how column groups are searched.
                int memberKind = DBMS.AppDB.DataClass.Const.GetMemberKindFromUniqueID(memberKey);
                if (memberKind == DBMS.AppDB.DataClass.Const.K_COLN)
                {
                    DBMS.AppDB.DataClass.Model.Column column = null;
                    DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(memberKey, ref column);
                    groupmembKey = column.NodeID;
                }
                groupInfo.DelegateID = groupmembKey;
            }
            // This runs for found and new groups alike, so a new group lists its own delegate as
            // its first member.
            groupInfo.DelegatedIDs.Add(groupmembKey);
            SetGroupingInfo(kind, floorKey, memberKey, groupInfo);
            return groupName;
        }

        /// <summary>
        /// Section별Grouping.
        /// </summary>
        private string SetColumnGroupingBySection(int floorKey, int memberKey, int sectKey)
        {
            // Column-only variant that stores groups directly in DBManager's column grouping
            // table, keyed by the node ID of the column that first formed the group. Columns are
            // identified by node ID throughout. A new group takes the column's NodeID as both its
            // key and its first delegated ID, and a found group gets the joining column's NodeID
            // added.
            string groupName = string.Empty;

            DataConverter.Record.R_Section section = new DataConverter.Record.R_Section();
            section.Key.Value = (uint)sectKey;
            cSection.Get(section.Key, ref section.Data);

            groupName = section.Data.SName;

            DBMS.AppDB.DataClass.Model.ColumnGroupingInfo columnGroupInfo = null;
            int groupmembKey = memberKey;
            int groupKey = 0;
            if (!GetColumnGroupingInfo(groupName, floorKey, memberKey, ref groupKey, ref columnGroupInfo, ref groupmembKey))
            {
                columnGroupInfo = new DBMS.AppDB.DataClass.Model.ColumnGroupingInfo();
                DBMS.AppDB.DataClass.Model.Column column = null;
                DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(memberKey, ref column);
                groupKey = column.NodeID;
                groupmembKey = column.NodeID;
            }
            // The contains check keeps a node from being listed twice when the same column is
            // grouped again.
            if (!columnGroupInfo.DelegatedIDs.Contains(groupmembKey))
            {
                columnGroupInfo.DelegatedIDs.Add(groupmembKey);
            }
            // Only a new key is registered; a found group's key came from iterating this same
            // table, so it already exists and is not added twice.
            if (!DBMS.AppDB.DataClass.DBManager.Instance.ExistColumnGroupingInfo(groupKey))
            {
                DBMS.AppDB.DataClass.DBManager.Instance.AddColumnGroupingInfo(groupKey, columnGroupInfo);
            }
            return groupName;
        }

        private bool GetColumnGroupingInfo(string groupName, int floorKey, int memberKey, ref int groupKey,
                                    ref DBMS.AppDB.DataClass.Model.ColumnGroupingInfo groupInfo, ref int groupmembKey)
        {
            // Searches every column group for one whose representative column on this floor is
            // named groupName. The first delegated ID of each group is taken as a node, and
            // floor.GetNodeColumn finds the column standing on it; groups with no column at that
            // node on this floor are passed over. On a match it returns the group's key, the group
            // itself and the node ID of memberKey's column. It returns false if the floor cannot
            // be loaded or no group matches.
            int pos = 0;
            int tmpKey = -1;
            DBMS.AppDB.DataClass.Model.Floor floor = null;
            if (!DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(floorKey, ref floor))
            {
                return false;
            }

            DBMS.AppDB.DataClass.Model.Column column = null;
            DBMS.AppDB.DataClass.Model.ColumnGroupingInfo tmpGroupInfo = null;
            pos = DBMS.AppDB.DataClass.DBManager.Instance.GetColumnGroupingInfoStartPosition();
            int selCNodeID;
            // Position-style iteration: the start call gives the first position, each NextData
            // call fills the next entry and advances pos, and the loop ends once pos is no longer
            // positive.
            while (pos > 0)
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetColumnGroupingInfoNextData(ref pos, ref tmpKey, ref tmpGroupInfo);
                // Element 0 is read without a check, so every stored group needs at least one
                // delegated ID.
                if (floor.GetNodeColumn(tmpGroupInfo.DelegatedIDs[0], out selCNodeID))
                {
                    DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(selCNodeID, ref column);
                    if (column.Name == groupName)
                    {
                        groupKey = tmpKey;
                        groupInfo = tmpGroupInfo;
                        DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(memberKey, ref column);
                        groupmembKey = column.NodeID;
                        return true;
                    }
                }
            }
            return false;
        }

        private bool GetGroupingInfo(DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum kind, string groupName, int floorKey, int memberKey,
                                    ref GroupingInfo groupInfo, ref int groupmembKey)
        {
            // Finds an existing group named groupName for the kind of member decoded from
            // memberKey's unique ID and returns it as a GroupingInfo built from the group's key
            // and member list. Columns are matched through the column at their first node, beam
            // spans through per-floor span tables, and braces and isolated footings through
            // DBManager's global tables by element name. Any other kind returns false. Only the
            // column branch changes groupmembKey; other branches leave the caller's value as it
            // was.
            int kindMemb = DBMS.AppDB.DataClass.Const.GetMemberKindFromUniqueID(memberKey);

            int pos = 0;
            int tmpKey = -1;

            // 기등
            switch (kindMemb)
            {
                // Same search as GetColumnGroupingInfo, with the found group wrapped in a
                // GroupingInfo.
                case DBMS.AppDB.DataClass.Const.K_COLN:
                    {
                        DBMS.AppDB.DataClass.Model.Floor floor = null;
                        if (!DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(floorKey, ref floor))
                        {
                            return false;
                        }

                        DBMS.AppDB.DataClass.Model.Column column = null;
                        DBMS.AppDB.DataClass.Model.ColumnGroupingInfo tmpGroupInfo = null;
                        pos = DBMS.AppDB.DataClass.DBManager.Instance.GetColumnGroupingInfoStartPosition();
                        int selCNodeID;
                        while (pos > 0)
                        {
                            DBMS.AppDB.DataClass.DBManager.Instance.GetColumnGroupingInfoNextData(ref pos, ref tmpKey, ref tmpGroupInfo);

                            if (floor.GetNodeColumn(tmpGroupInfo.DelegatedIDs[0], out selCNodeID))
                            {
                                DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(selCNodeID, ref column);
                                if (column.Name == groupName)
                                {
                                    // For columns the member's node ID is returned as
                                    // groupmembKey, as in GetColumnGroupingInfo.
                                    groupInfo = new GroupingInfo(tmpKey, tmpGroupInfo.DelegatedIDs);
                                    DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(memberKey, ref column);
                                    groupmembKey = column.NodeID;
                                    return true;
                                }
                            }
                        }
                    }
                    break;
                case DBMS.AppDB.DataClass.Const.K_SPABEM:
                    DBMS.AppDB.DataClass.Types.T_Key_List groupBeamMembKeys = null;
                    DBMS.AppDB.DataClass.Model.BemSpan bemspan = null;

                    // For beam spans the entity kind picks one of four per-floor tables: footing
                    // girders, girders, footing beams or plain beams. Each table maps a span key
                    // to its member keys, and the name of the span loaded by that key is compared
                    // with groupName.
                    bool isGirder = DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsGirder(kind);

                    // 기초 보
                    if (isGirder)
                    {
                        if (DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsFootingGirder(kind))
                        {
                            DBMS.AppDB.DataClass.Model.FootingGirderGroupingInfo footGirderGroupingInfo = null;
                            // A floor without this table falls through to break and returns false.
                            if (DBMS.AppDB.DataClass.DBManager.Instance.GetFootingGirderGroupingInfo(floorKey, ref footGirderGroupingInfo))
                            {
                                pos = footGirderGroupingInfo.Groups.GetStartPosition();
                                while (pos > 0)
                                {
                                    footGirderGroupingInfo.Groups.GetNextAssoc(ref pos, ref tmpKey, ref groupBeamMembKeys);

                                    DBMS.AppDB.DataClass.DBManager.Instance.GetBemSpan(tmpKey, ref bemspan);
                                    if (bemspan.Name.Equals(groupName))
                                    {
                                        groupInfo = new GroupingInfo(tmpKey, groupBeamMembKeys);
                                        return true;
                                    }
                                }
                            }
                        }
                        // 보
                        else
                        {
                            DBMS.AppDB.DataClass.Model.GirderGroupingInfo girderGroupingInfo = null;

                            if (DBMS.AppDB.DataClass.DBManager.Instance.GetGirderGroupingInfo(floorKey, ref girderGroupingInfo))
                            {
                                pos = girderGroupingInfo.Groups.GetStartPosition();
                                while (pos > 0)
                                {
                                    girderGroupingInfo.Groups.GetNextAssoc(ref pos, ref tmpKey, ref groupBeamMembKeys);

                                    DBMS.AppDB.DataClass.DBManager.Instance.GetBemSpan(tmpKey, ref bemspan);
                                    if (bemspan.Name.Equals(groupName))
                                    {
                                        groupInfo = new GroupingInfo(tmpKey, groupBeamMembKeys);
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                    // 기초 슬라브
                    else if (DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsFootingBeam(kind))
                    {
                        DBMS.AppDB.DataClass.Model.FootingBeamGroupingInfo footBeamGroupInfo = null;
                        if (DBMS.AppDB.DataClass.DBManager.Instance.GetFootingBeamGroupingInfo(floorKey, ref footBeamGroupInfo))
                        {
                            pos = footBeamGroupInfo.Groups.GetStartPosition();
                            while (pos > 0)
                            {
                                footBeamGroupInfo.Groups.GetNextAssoc(ref pos, ref tmpKey, ref groupBeamMembKeys);
                                DBMS.AppDB.DataClass.DBManager.Instance.GetBemSpan(tmpKey, ref bemspan);
                                if (bemspan.Name.Equals(groupName))
                                {
                                    groupInfo = new GroupingInfo(tmpKey, groupBeamMembKeys);
                                    return true;
                                }
                            }
                        }
                    }
                    // 슬라브
                    else
                    {
                        DBMS.AppDB.DataClass.Model.BeamGroupingInfo beamGroupInfo = null;
                        if (DBMS.AppDB.DataClass.DBManager.Instance.GetBeamGroupingInfo(floorKey, ref beamGroupInfo))
                        {
                            pos = beamGroupInfo.Groups.GetStartPosition();
                            while (pos > 0)
                            {
                                beamGroupInfo.Groups.GetNextAssoc(ref pos, ref tmpKey, ref groupBeamMembKeys);
                                DBMS.AppDB.DataClass.DBManager.Instance.GetBemSpan(tmpKey, ref bemspan);
                                if (bemspan.Name.Equals(groupName))
                                {
                                    groupInfo = new GroupingInfo(tmpKey, groupBeamMembKeys);
                                    return true;
                                }
                            }
                        }
                    }
                    break;
                // Brace groups are keyed by a brace element key and matched on that brace's Name.
                case DBMS.AppDB.DataClass.Const.K_BRACE: // 브레이스
                    {
                        DBMS.AppDB.DataClass.Model.Brace braceEle = null;
                        DBMS.AppDB.DataClass.Model.BraceGroupingInfo braceGroupingInfo = null;
                        pos = DBMS.AppDB.DataClass.DBManager.Instance.GetBraceGroupingInfoStartPosition();
                        while (pos > 0)
                        {
                            DBMS.AppDB.DataClass.DBManager.Instance.GetBraceGroupingInfoNextData(ref pos, ref tmpKey, ref braceGroupingInfo);
                            DBMS.AppDB.DataClass.DBManager.Instance.GetBrace(tmpKey, ref braceEle);
                            if (braceEle.Name == groupName)
                            {
                                groupInfo = new GroupingInfo(tmpKey, braceGroupingInfo.DelegatedIDs);
                                return true;
                            }
                        }
                    }
                    break;
                // Isolated footing groups are keyed by a footing key and matched on that footing's
                // Name.
                case DBMS.AppDB.DataClass.Const.K_ISOFOOTING:
                    {
                        DBMS.AppDB.DataClass.Model.IsoFooting isoFooting = null;
                        DBMS.AppDB.DataClass.Model.IsoFootingGroupingInfo isoFootingGroupingInfo = null;
                        pos = DBMS.AppDB.DataClass.DBManager.Instance.GetIsoFootingGroupingInfoStartPosition();
                        while (pos > 0)
                        {
                            DBMS.AppDB.DataClass.DBManager.Instance.GetIsoFootingGroupingInfoNextData(ref pos, ref tmpKey, ref isoFootingGroupingInfo);
                            DBMS.AppDB.DataClass.DBManager.Instance.GetIsoFooting(tmpKey, ref isoFooting);
                            if (isoFooting.Name == groupName)
                            {
                                groupInfo = new GroupingInfo(tmpKey, isoFootingGroupingInfo.DelegatedIDs);
                                return true;
                            }
                        }
                    }
                    break;
            }
            // Reached when no group matched or when the member kind has no branch above.
            return false;
        }       
        #endregion
        #endregion
    }
}
