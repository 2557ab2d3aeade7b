/*
 * Finds the outer outline of a floor's beams and walls, marks each outline member with the side
 * the outline runs along, and records members into groups by section name. Generate builds a
 * shared node-to-members table and tracks extreme nodes from both beams and walls. It then walks
 * the outline from those nodes, turning counterclockwise and clockwise, and joins the two walks
 * into one ordered member list. SetBoundary2Member then follows that list to set the boundary
 * flags. The grouping helpers resolve a section or wall name and add the member's delegate ID to
 * group info kept through DBManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using NORBEVIA.MathLib;
using NORBEVIA.Grouping;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Types;

namespace DataConverter
{
    public partial class NeutralData_IT
    {
        /// <summary>
        /// Builds and stores the outline for one floor and returns early if the floor does not
        /// exist. Beams are extracted before walls, so at a node shared by both, the node's list
        /// holds beam keys ahead of wall keys.
        /// </summary>
        private void Generate(int iCurFlrID)
        {
            // 유효성 체크
            if ((DBManager.Instance.ExistFloor(iCurFlrID)).Equals(false)) return;

            Floor floor = null;
            DBManager.Instance.GetFloor(iCurFlrID, ref floor);

            // Both trackers are initialised before any Compare call, because the extract methods
            // feed every end node's coordinates into them and later read the NodeIDs they keep.
            MinNodeData stNodeData_L_B = new MinNodeData();
               stNodeData_L_B.Initialize();

            MaxNodeData stNodeData_R_T = new MaxNodeData();
                stNodeData_R_T.Initialize();


            
            // Keys are node IDs and values are T_Key_List objects of the member keys attached at
            // that node. The outline walkers use this table as their graph.
            Hashtable hNodeToMembers    = new Hashtable();
            T_Key_List beamWallNodeList = new T_Key_List();
               ExtractNodeBeamData(floor, ref stNodeData_L_B, ref stNodeData_R_T, hNodeToMembers, beamWallNodeList);
               ExtractNodeWallData(floor, ref stNodeData_L_B, ref stNodeData_R_T, hNodeToMembers, beamWallNodeList);

            T_Key_List outLineMemb_list = new T_Key_List(); // 부재 리스트
            T_Key_List outLineNode_list = new T_Key_List();
               // The first walk starts from the node kept by the min tracker. LeftBottom sets the
               // reference direction that its first turn is measured from.
               GetOutLineMemberKeys(stNodeData_L_B.NodeID, NodePosition.LeftBottom , hNodeToMembers, ref outLineMemb_list, ref outLineNode_list);
            
                // A second walk from the max tracker's node runs only when the first walk never
                // visited that node. Its members are appended after the first walk's members.
                if (!outLineNode_list.Contains(stNodeData_R_T.NodeID)) GetOutLineMemberKeys(stNodeData_R_T.NodeID, NodePosition.RightTop  , hNodeToMembers, ref outLineMemb_list, ref outLineNode_list);





           // The list is stored even when it is empty, so the floor always holds the result of
           // this run.
           floor.OutlineElems = outLineMemb_list;
           // SetBoundary2Member reads element 0, so an empty list must stop here.
           if (outLineMemb_list.Count == 0) return;
           SetBoundary2Member(floor, outLineMemb_list);
        }
        /// <summary>
        /// For each beam on the floor, loads its two end nodes, passes their coordinates to both
        /// extreme trackers, and appends the beam key to each end node's member list. A beam whose
        /// two ends are the same node is appended to that node's list twice.
        /// </summary>
        private static void ExtractNodeBeamData(Floor floor, ref MinNodeData minNodeData, ref MaxNodeData maxNodeData, Hashtable hashNodeToMembers, T_Key_List beamWallNodeList)
        {
            BemEle beam = null;
            for (int i = 0; i < floor.BemEleKeys.Count; i++)
            {
                int iBeamKey = floor.BemEleKeys[i];
                DBManager.Instance.GetBemEle(iBeamKey, ref beam);

                int iNodeL = beam.NodeIDL;
                int iNodeR = beam.NodeIDR;
                beamWallNodeList.Add(iNodeL, true);
                beamWallNodeList.Add(iNodeR, true);

                Node NodeL = null, NodeR = null;
                DBManager.Instance.GetNode(iNodeL, ref NodeL);
                DBManager.Instance.GetNode(iNodeR, ref NodeR);

                minNodeData.Compare(iNodeL, NodeL.X, NodeL.Y);
                minNodeData.Compare(iNodeR, NodeR.X, NodeR.Y);

                maxNodeData.Compare(iNodeL, NodeL.X, NodeL.Y);
                maxNodeData.Compare(iNodeR, NodeR.X, NodeR.Y);




                // The first member at a node creates the list and later members extend it, so
                // every node maps to all beams that touch it.
                if (hashNodeToMembers.Contains(iNodeL))
                {
                    T_Key_List list = (T_Key_List)hashNodeToMembers[iNodeL];
                    list.Add(iBeamKey);
                    hashNodeToMembers[iNodeL] = list;
                }
                else
                {
                    T_Key_List list = new T_Key_List();
                    list.Add(iBeamKey);
                    hashNodeToMembers.Add(iNodeL, list);
                }

                if (hashNodeToMembers.Contains(iNodeR))
                {
                    T_Key_List list = (T_Key_List)hashNodeToMembers[iNodeR];
                    list.Add(iBeamKey);
                    hashNodeToMembers[iNodeR] = list;
                }
                else
                {
                    T_Key_List list = new T_Key_List();
                    list.Add(iBeamKey);
                    hashNodeToMembers.Add(iNodeR, list);
                }
            }
        }
        /// <summary>
        /// Mirrors ExtractNodeBeamData for walls and writes into the same trackers and table. The
        /// extremes and the adjacency therefore cover beams and walls together.
        /// </summary>
        private static void ExtractNodeWallData(Floor floor, ref MinNodeData minNodeData, ref MaxNodeData maxNodeData, Hashtable hashNodeToMembers, T_Key_List beamWallNodeList)
        {
            Node nodeL = null, nodeR = null;
            WallEle wall = null;
            for (int i = 0; i < floor.WallEleKeys.Count; i++)
            {
                int iWallKey = floor.WallEleKeys[i];
                DBManager.Instance.GetWallEle(iWallKey, ref wall);
                int iNodeL = wall.NodeIDL; int iNodeR = wall.NodeIDR;
                beamWallNodeList.Add(iNodeL, true); beamWallNodeList.Add(iNodeR, true);
                DBManager.Instance.GetNode(iNodeL, ref nodeL);
                DBManager.Instance.GetNode(iNodeR, ref nodeR);
                minNodeData.Compare(iNodeL, nodeL.X, nodeL.Y);
                minNodeData.Compare(iNodeR, nodeR.X, nodeR.Y);
                maxNodeData.Compare(iNodeL, nodeL.X, nodeL.Y);
                maxNodeData.Compare(iNodeR, nodeR.X, nodeR.Y);
                // Wall keys are appended after any beam keys already stored for this node, because
                // beams were extracted first.
                if (hashNodeToMembers.Contains(iNodeL))
                {
                    T_Key_List membList = (T_Key_List)hashNodeToMembers[iNodeL];
                    membList.Add(iWallKey);
                    hashNodeToMembers[iNodeL] = membList;
                }
                else
                {
                    T_Key_List membList = new T_Key_List();
                    membList.Add(iWallKey);
                    hashNodeToMembers.Add(iNodeL, membList);
                }
                if (hashNodeToMembers.Contains(iNodeR))
                {
                    T_Key_List membList = (T_Key_List)hashNodeToMembers[iNodeR];
                    membList.Add(iWallKey);
                    hashNodeToMembers[iNodeR] = membList;
                }
                else
                {
                    T_Key_List membList = new T_Key_List();
                    membList.Add(iWallKey);
                    hashNodeToMembers.Add(iNodeR, membList);
                }
            }
        }
        /// <summary>
        /// Walks the ordered outline while tracking the current node, which starts at the first
        /// member's left node. A member entered at its left node gets BoundaryRD, and any other
        /// member gets BoundaryLU. Either way the current node moves to the member's other end. For
        /// example, with B1 (L=10, R=11) and W2 (L=12, R=11), B1 gets RD and moves to 11, then W2's
        /// left end 12 does not match, so W2 gets LU and the walk moves to 12.
        /// </summary>
        private static void SetBoundary2Member(Floor floor, T_Key_List arrMaxClosedPoly)
        {
            BemEle beam     = null;
            BemSpan beamSpan = null;
            WallEle wall    = null;

            int iCurNode = 0;

            int iFirstBeams = arrMaxClosedPoly[0];
            if (DBManager.Instance.IsEleBem(iFirstBeams))
            {
                DBManager.Instance.GetBemEle(iFirstBeams, ref beam);
                iCurNode = beam.NodeIDL;            
            }
            else if (DBManager.Instance.IsWallEle(iFirstBeams))
            {
                DBManager.Instance.GetWallEle(iFirstBeams, ref wall);
                iCurNode = wall.NodeIDL;            
            }            

            // 유효성 체크
            if (iCurNode == 0) return;


            foreach (int iBeam in arrMaxClosedPoly)
            {                                
                if (DBManager.Instance.IsEleBem(iBeam))
                {
                    if (DBManager.Instance.ExistBemEle(iBeam))
                    {
                        DBManager.Instance.GetBemEle(iBeam, ref beam);
                        // The match against NodeIDL decides the direction the member is traversed,
                        // and that direction decides which side flag is set.
                        if (iCurNode == beam.NodeIDL)
                        {
                            beam.BoundaryRD = true;
                            iCurNode         = beam.NodeIDR;
                        }
                        else
                        {
                            beam.BoundaryLU = true;
                            iCurNode         = beam.NodeIDL;
                        }
                    }

                    #region Submarine
                    // When the beam belongs to a span whose material type is not "C", the beam's
                    // flags are copied into the span. A span flag that is already true is never
                    // cleared, so the assignments below act as a logical OR.
                    Material mat = null;

                    // 장선해중층의 절곡된 보에 대해서는 별도로 외곽선을 체크해야 한다.
                    if (floor.BemEleBemSpanMap.Contains(iBeam))
                    {
                        int iBeamSpanKey = floor.BemEleBemSpanMap[iBeam];
                        DBManager.Instance.GetBemSpan(iBeamSpanKey, ref beamSpan);

                        DBManager.Instance.GetMaterial(beamSpan.MatID, ref mat);

                        if ( !mat.Type.Equals("C") )
                        {
                            beamSpan.BoundaryLU = (beamSpan.BoundaryLU) ? beamSpan.BoundaryLU : beam.BoundaryLU;
                            beamSpan.BoundaryRD = (beamSpan.BoundaryRD) ? beamSpan.BoundaryRD : beam.BoundaryRD;
                        }
                    }
                    #endregion
                }
                else if (DBManager.Instance.IsWallEle(iBeam))
                {
                    if (DBManager.Instance.ExistWallEle(iBeam))
                    {
                        DBManager.Instance.GetWallEle(iBeam, ref wall);
                        // Walls follow the same rule as beams: a wall entered at its left node
                        // gets BoundaryRD, and otherwise it gets BoundaryLU.
                        if (iCurNode == wall.NodeIDL)
                        {
                            wall.BoundaryRD = true;
                            iCurNode         = wall.NodeIDR;
                        }
                        else
                        {
                            wall.BoundaryLU = true;
                            iCurNode         = wall.NodeIDL;
                        }
                        
                    }
                }
            }
        }
        
        /// <summary>
        /// 시작 노드에서 부재 방향의 2D 벡터를 구한다.
        /// </summary>
        /// <param name="startNodeID"></param>
        /// <param name="membKey"></param>
        /// <param name="vec"></param>
        /// <param name="hzEntity"></param>
        private void MakeVectorFromMember(int startNodeID, int membKey, ref Vector2D vec, ref HzEntity hzEntity)
        {
            // The vector points from the given node to the member's other end. If startNodeID
            // matches neither end, the member is treated as starting at its right node. If the key
            // is neither a beam nor a wall, vec and hzEntity are left unchanged.
            BemEle beam      = null;
            WallEle wall     = null;

            Node nodeA = null;
            Node nodeB = null;
            
            // 시작 부재가 Beam
            if (DBManager.Instance.IsEleBem(membKey))
            {
                DBManager.Instance.GetBemEle(membKey, ref beam);

                if (startNodeID == beam.NodeIDL)
                {
                    DBManager.Instance.GetNode(beam.NodeIDL, ref nodeA);
                    DBManager.Instance.GetNode(beam.NodeIDR, ref nodeB);

                }
                else
                {
                    DBManager.Instance.GetNode(beam.NodeIDR, ref nodeA);
                    DBManager.Instance.GetNode(beam.NodeIDL, ref nodeB);
                }

                vec = new Vector2D(nodeB.X - nodeA.X, nodeB.Y - nodeA.Y);
                hzEntity = beam;
            }
            else if (DBManager.Instance.IsWallEle(membKey))
            {
                DBManager.Instance.GetWallEle(membKey, ref wall);

                if (startNodeID == wall.NodeIDL)
                {
                    DBManager.Instance.GetNode(wall.NodeIDL, ref nodeA);
                    DBManager.Instance.GetNode(wall.NodeIDR, ref nodeB);

                }
                else
                {
                    DBManager.Instance.GetNode(wall.NodeIDR, ref nodeA);
                    DBManager.Instance.GetNode(wall.NodeIDL, ref nodeB);
                }

                vec = new Vector2D(nodeB.X - nodeA.X, nodeB.Y - nodeA.Y);
                hzEntity = wall;                
            }            
        }

        /// <summary>
        /// Runs both a counterclockwise and a clockwise walk from the same node. Equal member
        /// counts mean the counterclockwise walk is used alone. When the counts differ, the
        /// reversed clockwise members are appended to the counterclockwise members. For nodes, the
        /// counterclockwise list is reversed and the clockwise nodes are appended in their original
        /// order. For example, CCW members [a,b] and CW members [c,d,e] give [a,b,e,d,c].
        /// </summary>
        private void GetOutLineMemberKeys(int startNodeID, NodePosition nodePos, Hashtable hashNodeToMembers, ref T_Key_List arrOutLine, ref T_Key_List outlineNodeList)
        {
            T_Key_List arrOutLine_CCW       = new T_Key_List();
            T_Key_List outlineNodeList_CCW  = new T_Key_List();
                this.GetOutLineMemberKeys_CCW(startNodeID, nodePos, hashNodeToMembers, ref arrOutLine_CCW, ref outlineNodeList_CCW);

            T_Key_List arrOutLine_CW        = new T_Key_List();
            T_Key_List outlineNodeList_CW   = new T_Key_List();
                this.GetOutLineMemberKeys_CW(startNodeID, nodePos, hashNodeToMembers, ref arrOutLine_CW, ref outlineNodeList_CW);

            if (arrOutLine_CCW.Count != arrOutLine_CW.Count)
            {                
                arrOutLine_CW.Reverse();
                    foreach ( int iKey in arrOutLine_CW )
                    {
                        arrOutLine_CCW.Add( iKey );
                    }
                
                outlineNodeList_CCW.Reverse();
                    foreach ( int iKey in outlineNodeList_CW )
                    {
                        outlineNodeList_CCW.Add( iKey );
                    }
            }

            // Because the parameters are ref, an empty caller list is replaced by the new list
            // object, and a non-empty one is extended. Repeated calls from Generate therefore
            // accumulate.
            if (arrOutLine.Count == 0)
            {
                arrOutLine          = arrOutLine_CCW;
            }
            else
            {
                arrOutLine.AddRange(arrOutLine_CCW);
            }

            if (outlineNodeList.Count == 0)
            {
                outlineNodeList = outlineNodeList_CCW;
            }
            else
            {
                outlineNodeList.AddRange(outlineNodeList_CCW);
            }
        }

        /// <summary>
        /// At each node, this picks the attached member reached by the smallest counterclockwise
        /// sweep from startAngle. The member just arrived by is skipped unless it is the only one,
        /// so a dead end turns back. Ties within GMU2D.IsZero favour a non-wall over a wall. The
        /// walk stops on returning to the start node, at 10000 visited nodes, or when no member
        /// qualifies. For example, with startAngle 1.5π, a member at angle 0 sweeps 0.5π and one at
        /// π/2 sweeps π, so the member at 0 is taken.
        /// </summary>
        private void GetOutLineMemberKeys_CCW(int startNodeID, NodePosition nodePos, Hashtable hashNodeToMembers, ref T_Key_List arrOutLine, ref T_Key_List outlineNodeList)
        {
            Vector2D baseVec = new Vector2D();

            double startAngle   = this.GetStartAngle(nodePos, true);
            double angle        = 0.0;
            int iMemb           = 0;
            HzEntity entity     = null;

            int nCurNode        = startNodeID;
            int nBeforeMemb     = -1;

            do
            {   
                if (!hashNodeToMembers.Contains(nCurNode))
                    return;
                
                T_Key_List membKeys = (T_Key_List)hashNodeToMembers[nCurNode];

                // The sentinel exceeds any possible sweep, which is below 2π, so the first
                // qualifying member always replaces it.
                double minAngle = 100000000000.0; 
                int curbeamKey = 0;

                HzEntity curEntity = null;

                // 노드에 붙어있는 부재 만큼 iteration
                for ( int i = 0; i < membKeys.Count; i++ )
                {
                    iMemb = membKeys[i];
                    if (iMemb != nBeforeMemb || membKeys.Count == 1)
                    {
                        this.MakeVectorFromMember(nCurNode, iMemb, ref baseVec, ref entity);
                        angle = baseVec.GetRad2PI;
                        
                        // Angles below startAngle wrap by 2π, so the sweep is always measured
                        // counterclockwise from the reference direction.
                        double baseAngle = angle >= startAngle ? angle - startAngle : angle + Math.PI * 2 - startAngle;
                        // A zero sweep lies exactly along the reference direction, which after the
                        // first step is the member just travelled. Such a member is skipped unless
                        // it is the node's only member.
                        if ((!GMU2D.IsZero(baseAngle)) || membKeys.Count == 1)
                        {
                            if (minAngle > baseAngle)
                            {
                                minAngle = baseAngle;
                                curbeamKey = iMemb;
                                curEntity = entity;
                            }
                            else if (GMU2D.IsZero(baseAngle - minAngle))
                            {
                                // 각도가 같으면 벽보다 벽이 아닌 부재를 우선하여 외곽선을 산출
                                if ( Const.IsWallEle(curbeamKey) && !Const.IsWallEle(iMemb))
                                {
                                    minAngle = baseAngle;
                                    curbeamKey = iMemb;
                                    curEntity = entity;
                                }
                            }
                        }
                    }
                }
                
                // No qualifying member leaves the lists as built so far.
                if (curEntity == null)
                {
                    return;
                }                

                // 현재 arrOutLine에 추가..
                arrOutLine.Add( curbeamKey );
                nBeforeMemb = curbeamKey;
                outlineNodeList.Add(nCurNode);

                // The walk moves to whichever end of the chosen member is not the current node.
                nCurNode = nCurNode == curEntity.NodeIDL ? curEntity.NodeIDR : curEntity.NodeIDL;
                // The next reference direction points from the new node back along the member just
                // used. The next turn is therefore measured from the reverse of the incoming edge.
                this.MakeVectorFromMember(nCurNode, curbeamKey, ref baseVec, ref entity);

                startAngle = Math.Abs(baseVec.GetRad2PI);
           
            }
            while (nCurNode != startNodeID && outlineNodeList.Count < 10000);
        }

        /// <summary>
        /// Same walk as the counterclockwise version, with each angle mirrored as 2π minus the
        /// angle, so the smallest sweep is a clockwise turn. Unlike that version, this one clears
        /// arrOutLine first. For example, at a LeftBottom start the reference is 0.5π; a member at
        /// angle 0 mirrors to 2π and sweeps 1.5π, while one at π/2 mirrors to 1.5π and sweeps π, so
        /// the member at π/2 is taken.
        /// </summary>
        private void GetOutLineMemberKeys_CW(int startNodeID, NodePosition nodePos, Hashtable hashNodeToMembers, ref T_Key_List arrOutLine, ref T_Key_List outlineNodeList)
        {
            arrOutLine.Clear();
            Vector2D baseVec = new Vector2D();

            double startAngle       = this.GetStartAngle(nodePos, false);
            double angle            = 0.0;
            int iMemb       = 0;
            HzEntity entity = null;

            int nCurNode    = startNodeID;
            int nBeforeMemb = -1;
            do
            {                
                if (!hashNodeToMembers.Contains(nCurNode))
                    return;
                
                T_Key_List arMembList = (T_Key_List)hashNodeToMembers[nCurNode];
                double minAngle = 100000000000.0;
                int curbeamKey = 0;

                HzEntity curEntity = null;

                for ( int i = 0; i < arMembList.Count; i++ )
                {
                    iMemb = arMembList[i];
                    if (iMemb != nBeforeMemb || arMembList.Count == 1)
                    {
                        // 부재 별 각도 반환
                       this.MakeVectorFromMember(nCurNode, iMemb, ref baseVec, ref entity);
                        // Mirroring turns clockwise order into increasing angle, so the same
                        // minimum search as the counterclockwise walk can be reused.
                        angle = Math.PI * 2 - baseVec.GetRad2PI;

                        double baseAngle = angle >= startAngle ? angle - startAngle : angle + Math.PI * 2 - startAngle;
                        if ((!GMU2D.IsZero(baseAngle)) || arMembList.Count == 1)
                        {
                            if (minAngle > baseAngle)
                            {
                                minAngle = baseAngle;
                                curbeamKey = iMemb;
                                curEntity = entity;
                            }
                            else if (GMU2D.IsZero(baseAngle - minAngle))
                            {
                                // 각도가 같으면 벽보다 벽이 아닌 부재를 우선하여 외곽선을 산출
                                if ( Const.IsWallEle(curbeamKey) && !Const.IsWallEle(iMemb))
                                {
                                    minAngle        = baseAngle;
                                    curbeamKey      = iMemb;
                                    curEntity       = entity;
                                }
                            }
                        }
                    }
                }

                if (curEntity == null)
                {
                    return;
                }                

                // 현재 arrOutLine에 추가..
                arrOutLine.Add(curbeamKey);
                nBeforeMemb = curbeamKey;
                outlineNodeList.Add(nCurNode);

                nCurNode = nCurNode == curEntity.NodeIDL ? curEntity.NodeIDR : curEntity.NodeIDL;
                this.MakeVectorFromMember(nCurNode, curbeamKey, ref baseVec, ref entity);
                // The back direction along the used member is mirrored the same way, so the next
                // sweep is measured in the same mirrored frame.
                startAngle = Math.Abs(Math.PI * 2 - baseVec.GetRad2PI);
                
            }
            while (nCurNode != startNodeID && outlineNodeList.Count < 10000);
        }

        /// <summary>
        /// Bottom positions start from 1.5π and top positions from π/2. For the clockwise walk the
        /// value is mirrored, so LeftBottom gives 0.5π. Positions not listed in the switch start
        /// from 0.
        /// </summary>
        private double GetStartAngle(NodePosition nodePos, bool isCCW)
        {
            double startAngle = 0.0;            
            switch ( nodePos )
            {
                case NodePosition.LeftBottom:
                case NodePosition.RightBottom:
                    startAngle = Math.PI * 1.5;
                    break;

                case NodePosition.RightTop:
                case NodePosition.LeftTop:
                    startAngle = Math.PI / 2.0;
                    break;
            }

            if (!isCCW)
                startAngle = Math.PI * 2 - startAngle;

            return startAngle;
        }

        /// <summary>
        /// Builds a floor prefix. Positive floors are padded, so 5 gives "F005", 42 gives "F042"
        /// and 150 gives "F0150". Zero and negative floors are offset from 1000, so -2 gives "B998"
        /// and 0 gives "B1000".
        /// </summary>
        private string GetPrefixFloorString(int fl)
        {
            if (fl > 0)
            {
                if (fl < 10)
                    return "F00" + fl; //F00
                else if (fl < 100)
                    return "F0" + fl; //F0
                else
                    return "F0" + fl;
            }
            else
            {
                fl = 1000 + fl;
                return "B" + fl;
            }
        }

        /// <summary>
        /// Resolves a section name and records the member in its group, then returns the name.
        /// Non-walls read SName from the section record for sectKey. Walls read the wall member
        /// record's Name, or "wall" when that is null or empty. If no group is found, a new one is
        /// created whose delegate is the member key, or the column's node ID for columns. The
        /// delegate ID is added without a duplicate check, and the group is saved through
        /// SetGroupingInfo.
        /// </summary>
        private string SetGroupingBySection(EntityKindEnum kind, int floorKey, int memberKey, int sectKey)
        {
            string sectionName = string.Empty;
            

            // wall은 section 키정보를 갖고 있지 않아서 따로 처리해야 한다.
            if ( !Const.IsWall(memberKey) )
            {
                Record.R_Section rSect = new DataConverter.Record.R_Section();
                rSect.Key.Value        = (uint)sectKey;

                this.cSection.Get(rSect.Key, ref rSect.Data);
                sectionName = rSect.Data.SName;
            }
            else
            {
                // wall의 섹션 이름을 구하는 방식이 다르다.
                Record.R_WallMember rWall   = new DataConverter.Record.R_WallMember();
                rWall.Key.Value             = (uint)sectKey;
                this.cWallMember.Get(rWall.Key, ref rWall.Data);
                sectionName                 = string.IsNullOrEmpty(rWall.Data.Name)?"wall":rWall.Data.Name;
            }

            GroupingInfo gInfo = null;
            // The delegate defaults to the member key, and GetGroupingInfo may overwrite it
            // through its ref parameter.
            int iDelegateID = memberKey;
            if (!this.GetGroupingInfo(kind, sectionName, floorKey, memberKey, ref gInfo, ref iDelegateID))
            {
                gInfo = new GroupingInfo();
                int iKindKey = Const.GetMemberKindFromUniqueID(memberKey);
                if ( iKindKey == Const.K_COLN )
                {                    
                    Column cMemb    = null;
                    DBManager.Instance.GetColumn( memberKey, ref cMemb );
                    iDelegateID     = cMemb.NodeID;
                }                

                gInfo.DelegateID = iDelegateID;
            }


            gInfo.DelegatedIDs.Add(iDelegateID);            
            this.SetGroupingInfo(kind, floorKey, memberKey, gInfo);
            return sectionName;

        }

        /// <summary>
        /// Groups columns by section name, keyed by a node ID. A new group uses the column's node
        /// ID as both group key and delegate. A delegate already in the list is not added again.
        /// </summary>
        private string SetColumnGroupingBySection(int floorKey, int memberKey, int sectKey)
        {
            string sectionName = string.Empty;
            Record.R_Section rSect      = new DataConverter.Record.R_Section();
            rSect.Key.Value             = (uint)sectKey;
            this.cSection.Get(rSect.Key, ref rSect.Data);            
            sectionName                 = rSect.Data.SName;        



            int iDelegateID = memberKey;

            ColumnGroupingInfo gInfo = null;
            int iGroupKey = 0;
            if ( !this.GetColumnGroupingInfo(sectionName, floorKey, memberKey, ref iGroupKey, ref gInfo, ref iDelegateID))
            {
                gInfo = new ColumnGroupingInfo();
                Column cMemb = null;
                DBManager.Instance.GetColumn(memberKey, ref cMemb);
                iGroupKey = cMemb.NodeID;
                iDelegateID = cMemb.NodeID;                
            }

            if (gInfo.DelegatedIDs.Contains(iDelegateID) == false) // 중복 아닌 경우만 추가
            {
                gInfo.DelegatedIDs.Add( iDelegateID );
            }

            // Grouping DB에 접속
            if (!DBManager.Instance.ExistColumnGroupingInfo(iGroupKey))
            {
                DBManager.Instance.AddColumnGroupingInfo(iGroupKey, gInfo);
            }
            return sectionName;
        }

        /// <summary>
        /// Returns false when the floor is missing. Otherwise it scans every column group through
        /// DBManager's position cursor until the position drops to 0. The column at each group's
        /// first delegated node is looked up, and the first group whose column Name equals
        /// groupName is returned with its key and info. groupmembKey is also set to the node ID of
        /// memberKey's column.
        /// </summary>
        private bool GetColumnGroupingInfo(string groupName, int floorKey, int memberKey, ref int groupKey, ref ColumnGroupingInfo groupInfo, ref int groupmembKey)
        {
            int nPos        = 0;
            int curKey      = -1;

            Floor cFloor    = null;
            if (!DBManager.Instance.GetFloor(floorKey, ref cFloor))
                return false;                

            Column col                          = null;
            ColumnGroupingInfo colGroupinfo     = null;                        
            nPos = DBManager.Instance.GetColumnGroupingInfoStartPosition();
            while (nPos > 0)
            {
                DBManager.Instance.GetColumnGroupingInfoNextData( ref nPos, ref curKey, ref colGroupinfo );
                int groupmemKey;
                // DelegatedIDs[0] requires every stored group to hold at least one ID.
                // SetColumnGroupingBySection meets this by adding a delegate before registering a
                // group.
                if (cFloor.GetNodeColumn(colGroupinfo.DelegatedIDs[0], out groupmemKey))
                {
                    DBManager.Instance.GetColumn(groupmemKey, ref col);
                    if (col.Name == groupName)
                    {
                        groupKey     = curKey;
                        groupInfo    = colGroupinfo;
                        DBManager.Instance.GetColumn(memberKey, ref col);
                        groupmembKey = col.NodeID;
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
