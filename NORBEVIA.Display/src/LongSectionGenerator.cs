/*
 * Builds a two-dimensional longitudinal section along one axis from model beam elements, spans and
 * vertical members. Each member is turned to face the axis direction, its nodes are given
 * floor-specific keys, and each node is placed in NewNodeMap with X as a running or projected
 * distance along the axis and Y as elevation times 1000. The node methods return the advanced
 * coordX and pass back the keys they actually used. Callers hand those keys to the
 * AddMember/AddElem methods, which store the member entity and record it against each node in
 * NodeHorzMemb. All state is shared through _axisSectDB and _pointOrigin, which these methods read
 * but never assign; Sort_NodeHorzMembMap reorders the per-node member lists once members are in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using NORBEVIA.Resource;
using NORBEVIA.MathLib;
using NORBEVIA.Code;

using NORBEVIA.Display.TwnBeamListDraw;
using DBMS.AppDB.DataClass.Types;

namespace NORBEVIA.Display
{
    public class LongSectionGenerator
    {
        #region 클래스 변수 --------------------------------------------------------------------------------------------------------
        #region Protected Variable

        /// <summary>
        /// Section database shared by every method here: it holds the axis direction and the
        /// NewNodeMap, NodeHorzMemb, horizontal member, VertMemberMap and NodeVertMemb collections
        /// that these methods fill.
        /// </summary>
        protected AxisSectDB _axisSectDB;
        /// <summary>
        /// Origin of the section axis; nodes placed by projection get their X as the distance from
        /// this point along AxisDir.
        /// </summary>
        protected Point2D _pointOrigin;

        #endregion
        #endregion 클래스 변수 -----------------------------------------------------------------------------------------------------


        #region Protected Method ---------------------------------------------------------------------------------------------------
        /// <summary>
        /// Places both end nodes of a beam element at running positions: the first end at coordX
        /// and the second at coordX plus the element length. It returns the X of the second node so
        /// the caller can chain the next element. Elevations come from the element's NodeLZ/NodeRZ.
        /// </summary>
        protected double AddBemElemNodesToNewNodeMap(
            double coordX, int flrID, BemEle bemele, Floor floor, int elemKey, int membUniqueKey,
            out int newKey1, out int newKey2)
        {
            int nodekey1 = bemele.NodeIDL;
            int nodekey2 = bemele.NodeIDR;
            double nodeElev1 = bemele.NodeLZ;
            double nodeElev2 = bemele.NodeRZ;
            Node nd1 = null;
            Node nd2 = null;
            DBManager.Instance.GetNode(nodekey1, ref nd1);
            DBManager.Instance.GetNode(nodekey2, ref nd2);
            Vector2D dirElem = new Vector2D(nd2.X - nd1.X, nd2.Y - nd1.Y);
            // When the absolute angle difference between element and axis lies strictly between
            // π/2 and 3π/2, the element points against the axis, so its ends are swapped. Example:
            // axis angle 0 and element angle π give rad = π, which swaps the ends; an exactly
            // perpendicular difference of π/2 does not.
            double rad = Math.Abs(_axisSectDB.AxisDir.GetAngle() - dirElem.GetAngle());
            if (rad < (3 * Math.PI / 2) && rad > (Math.PI / 2))
            {
                nodekey1 = bemele.NodeIDR;
                nodekey2 = bemele.NodeIDL;
                nodeElev1 = bemele.NodeRZ;
                nodeElev2 = bemele.NodeLZ;
            }
            // Both keys are derived from the floor and the model node ID, so the same model node
            // on different floors gets different section keys. The key may still be replaced
            // inside AddNewNodeToNewNodeMap, and the out parameter then carries the replacement.
            newKey1 = AxisSectDB.GetNewNodeKey(flrID, nodekey1);
            newKey2 = AxisSectDB.GetNewNodeKey(flrID, nodekey2);
            // The first call adds 0, so the first end sits at the incoming coordX. The second call
            // starts from that value and adds the element length.
            coordX = AddNewNodeToNewNodeMap(coordX, ref newKey1, nodekey1, nodeElev1, 0);
            coordX = AddNewNodeToNewNodeMap(coordX, ref newKey2, nodekey2, nodeElev2, bemele.GetLength());
            return coordX;
        }
        
        /// <summary>
        /// Same layout as for a beam element, but the Z source depends on slope. A level span takes
        /// its node heights from the floor elevation or an isolated footing top. A sloped span uses
        /// its own end elevations.
        /// </summary>
        protected double AddBemSpanNodesToNewNodeMap(
            double coordX, int flrID, BemSpan bemspan, Floor floor, int membUniqueKey,
            out int newKey1, out int newKey2)
        {
            int nodekey1 = bemspan.NodeIDL;
            int nodekey2 = bemspan.NodeIDR;
            double nodeElev1 = bemspan.NodeLZ;
            double nodeElev2 = bemspan.NodeRZ;
            Node nd1 = null;
            Node nd2 = null;
            DBManager.Instance.GetNode(nodekey1, ref nd1);
            DBManager.Instance.GetNode(nodekey2, ref nd2);
            Vector2D dirSpan = Utils.GetVector(nd1, nd2);
            double rad = Math.Abs(_axisSectDB.AxisDir.GetAngle() - dirSpan.GetAngle());
            if (rad < (3 * Math.PI / 2) && rad > (Math.PI / 2))
            {
                nodekey1 = bemspan.NodeIDR;
                nodekey2 = bemspan.NodeIDL;
                nodeElev1 = bemspan.NodeRZ;
                nodeElev2 = bemspan.NodeLZ;
            }
            newKey1 = AxisSectDB.GetNewNodeKey(flrID, nodekey1);
            newKey2 = AxisSectDB.GetNewNodeKey(flrID, nodekey2);
            // For a level span, the floor-based overload keeps the keys unchanged. If a key is
            // already mapped, that overload returns the stored X instead of adding the length, so
            // an already placed node pulls the running X back to it.
            if (!bemspan.IsSlope)
            {
                coordX = AddNewNodeToNewNodeMap(coordX, newKey1, floor, nodekey1, 0);
                coordX = AddNewNodeToNewNodeMap(coordX, newKey2, floor, nodekey2, bemspan.GetLength());
            }
            else
            {
                coordX = AddNewNodeToNewNodeMap(coordX, ref newKey1, nodekey1, nodeElev1, 0);
                coordX = AddNewNodeToNewNodeMap(coordX, ref newKey2, nodekey2, nodeElev2, bemspan.GetLength());
            }
            return coordX;
        }

        /// <summary>
        /// Variant that decides orientation from a known node instead of from the axis angle. The
        /// end matching iNodeID becomes the first node, placed at coordX.
        /// </summary>
        protected double AddBemSpanNodesToNewNodeMap_Ex(
            double coordX, int iNodeID, int flrID, BemSpan bemspan, Floor floor, int membUniqueKey,
            out int newKey1, out int newKey2)
        {
            int nodekey1 = bemspan.NodeIDL;
            int nodekey2 = bemspan.NodeIDR;
            double nodeElev1 = bemspan.NodeLZ;
            double nodeElev2 = bemspan.NodeRZ;
            double dMemLen = bemspan.GetLength();
            Node nd1 = null;
            Node nd2 = null;
            DBManager.Instance.GetNode(nodekey1, ref nd1);
            DBManager.Instance.GetNode(nodekey2, ref nd2);
            // When iNodeID is the right end, the ends are swapped and the length is negated, so
            // the far node lands before coordX. Example: coordX 5000 and length 3000 put the
            // second node at 2000. Any other iNodeID, including one that is on neither end, keeps
            // the left-to-right order.
            if (iNodeID == nodekey2)
            {
                nodekey1 = bemspan.NodeIDR;
                nodekey2 = bemspan.NodeIDL;
                nodeElev1 = bemspan.NodeRZ;
                nodeElev2 = bemspan.NodeLZ;
                dMemLen *= -1;
            }
            newKey1 = AxisSectDB.GetNewNodeKey(flrID, nodekey1);
            newKey2 = AxisSectDB.GetNewNodeKey(flrID, nodekey2);
            coordX = AddNewNodeToNewNodeMap(coordX, ref newKey1, nodekey1, nodeElev1, 0);
            coordX = AddNewNodeToNewNodeMap(coordX, ref newKey2, nodekey2, nodeElev2, dMemLen);
            return coordX;
        }
        /// <summary>
        /// Multi-node overload: it places every node along the span's beam elements, in order, at
        /// cumulative planar distances. It fills newNodeKeys with the final key of each node, which
        /// AddMemberToNewNodeHorzMembMap expects.
        /// </summary>
        protected double AddBemSpanNodesToNewNodeMap(
            double coordX, int flrID, BemSpan bemspan, Floor floor, int membUniqueKey,
            out T_Key_List newNodeKeys)
        {
            // Each pair holds a model node ID and the elevation used for that node. The list must
            // contain at least one entry, because the first and last entries are read to find the
            // span direction.
            List<KeyValuePair<int, double>> nodeIDs = AxisSectDrawFrame.GetNodeIDsFromBemEleIDs(bemspan.BeamEleIDs);
            Node nd1 = null;
            Node nd2 = null;
            DBManager.Instance.GetNode(nodeIDs[0].Key, ref nd1);
            DBManager.Instance.GetNode(nodeIDs[nodeIDs.Count - 1].Key, ref nd2);
            Vector2D dirSpan = new Vector2D(nd2.X - nd1.X, nd2.Y - nd1.Y);
            double rad = Math.Abs(_axisSectDB.AxisDir.GetAngle() - dirSpan.GetAngle());
            // The same half-turn test as for elements decides whether to reverse the node list, so
            // the list order follows the axis.
            if (rad < (3 * Math.PI / 2) && rad > (Math.PI / 2))
                nodeIDs.Reverse();
            newNodeKeys = new T_Key_List();
            Node this_nd = null;
            Node pre_nd = null;
            double dDist = 0;
            for (int i = 0; i < nodeIDs.Count; i++)
            {
                KeyValuePair<int, double> tmp = new KeyValuePair<int, double>();
                // Each step advances X by the horizontal (X/Y) distance between consecutive model
                // nodes, and the first node adds 0. Example: nodes at (0,0), (3000,0) and
                // (3000,4000) put section X at coordX, coordX+3000 and coordX+7000.
                if (i > 0)
                {
                    tmp = nodeIDs[i - 1];
                    DBManager.Instance.GetNode(tmp.Key, ref pre_nd);
                    tmp = nodeIDs[i];
                    DBManager.Instance.GetNode(tmp.Key, ref this_nd);
                    dDist = MathTool.Dist2P(pre_nd.X, pre_nd.Y, this_nd.X, this_nd.Y);
                }
                else
                {
                    tmp = nodeIDs[i];
                    dDist = 0;
                }
                int newNodeKey = AxisSectDB.GetNewNodeKey(flrID, tmp.Key);
                coordX = AddNewNodeToNewNodeMap(coordX, ref newNodeKey, tmp.Key, tmp.Value, dDist);
                newNodeKeys.Add(newNodeKey);
            }
            return coordX;
        }
        /// <summary>
        /// Stores one horizontal entity for a beam element unless the section already holds that
        /// element key. Only members whose material type is "C" are linked to their two nodes in
        /// NodeHorzMemb.
        /// </summary>
        protected void AddElemToNewNodeHorzElemMap(int elemKey, int membUniqueKey, HzEntity hz, int newNodeKey1, int newNodeKey2, string referenceName)
        {
            int realKey = elemKey;

            if (!_axisSectDB.ExistHorzMember(elemKey))
            {
                AxisSectHzEntity newEntity = new AxisSectHzEntity();
                newEntity.MemberKey = membUniqueKey;
                newEntity.ConvertHzEntity(hz, newNodeKey1, newNodeKey2, referenceName);

                Material newMat = null;
                DBManager.Instance.GetMaterial(newEntity.MatID, ref newMat);
                // For material type "S" the entity is stored under membUniqueKey instead of
                // elemKey. The existence test above still uses elemKey.
                if (newMat.Type.Equals("S"))
                    realKey = membUniqueKey;
                _axisSectDB.AddHorzMember(realKey, newEntity);

                if (newMat.Type.Equals("C"))
                {
                    AddMembrKeyToNodeHorzMembKey(newNodeKey1, realKey);
                    AddMembrKeyToNodeHorzMembKey(newNodeKey2, realKey);
                }
            }


        }
        /// <summary>
        /// Registers a multi-node span once under its member key, then records that key against
        /// every node in newNodeKeys. A list with a single key links no node.
        /// </summary>
        protected void AddMemberToNewNodeHorzMembMap(int membUniqueKey, BemSpan span, T_Key_List newNodeKeys, string referenceName)
        {
            if (!_axisSectDB.ExistHorzMember(membUniqueKey))
            {
                AxisSectHzEntity newEntity = new AxisSectHzEntity();
                newEntity.MemberKey = membUniqueKey;
                newEntity.ConvertHzEntity(span, newNodeKeys);
                _axisSectDB.AddHorzMember(membUniqueKey, newEntity);
            }

            int preNewNodeKey = 0;
            int thisNewNodeKey = 0;
            // Walking consecutive pairs touches every key in the list, and interior keys are
            // touched twice. AddMembrKeyToNodeHorzMembKey skips duplicates, so each node lists the
            // member once.
            if (newNodeKeys.Count > 1)
            {
                preNewNodeKey = newNodeKeys[0];
                for (int j = 1; j < newNodeKeys.Count; j++)
                {
                    thisNewNodeKey = newNodeKeys[j];
                    AddMembrKeyToNodeHorzMembKey(preNewNodeKey, membUniqueKey);
                    AddMembrKeyToNodeHorzMembKey(thisNewNodeKey, membUniqueKey);
                    preNewNodeKey = thisNewNodeKey;
                }
            }
        }
        /// <summary>
        /// The entity is added only once, but both nodes are linked on every call. A member met
        /// again from another element still gains any new node keys.
        /// </summary>
        protected void AddMemberToNewNodeHorzMembMap(
                int membUniqueKey, HzEntity hz, int newNodeKey1,
                int newNodeKey2, string referenceName)
        {
            if (!_axisSectDB.ExistHorzMember(membUniqueKey))
            {
                AxisSectHzEntity newEntity = new AxisSectHzEntity();
                newEntity.MemberKey = membUniqueKey;
                newEntity.ConvertHzEntity(hz, newNodeKey1, newNodeKey2, referenceName);
                _axisSectDB.AddHorzMember(membUniqueKey, newEntity);
            }            
            AddMembrKeyToNodeHorzMembKey(newNodeKey1, membUniqueKey);
            AddMembrKeyToNodeHorzMembKey(newNodeKey2, membUniqueKey);            
        }
        /// <summary>
        /// Vertical-member overload: the entity is built with ConvertVcEntity using the axis ID,
        /// and is stored in the horizontal member map like the other overloads.
        /// </summary>
        protected void AddMemberToNewNodeHorzMembMap(
            int membUniqueKey, VcEntity vc, int iAxisID, int newNodeKey1, 
            int newNodeKey2, string referenceName)
        {
            if (!_axisSectDB.ExistHorzMember(membUniqueKey))
            {
                AxisSectHzEntity newEntity = new AxisSectHzEntity();
                newEntity.MemberKey = membUniqueKey;
                newEntity.ConvertVcEntity(vc, newNodeKey1, newNodeKey2, iAxisID, referenceName);
                _axisSectDB.AddHorzMember(membUniqueKey, newEntity);
            }
            AddMembrKeyToNodeHorzMembKey(newNodeKey1, membUniqueKey);
            AddMembrKeyToNodeHorzMembKey(newNodeKey2, membUniqueKey);
            // Links the intermediate keys between the two end keys when the keys are more than 1
            // apart, key2 divided by 1000000 is not 1, and both keys share the same origin node
            // key.
            if (newNodeKey2 - newNodeKey1 > 1 && newNodeKey2/1000000 != 1 && 
                AxisSectDB.GetOriginNodeKey(newNodeKey1) == AxisSectDB.GetOriginNodeKey(newNodeKey2)) 
            {
                int iTempKey;
                // Steps by 1000000 from key1, excluding key2. Example: key1 17 and key2 3000017
                // also link 1000017 and 2000017.
                for (iTempKey = newNodeKey1 + 1000000; iTempKey < newNodeKey2; iTempKey += 1000000)
                {
                    AddMembrKeyToNodeHorzMembKey(iTempKey, membUniqueKey);
                }
            }
        }

        /// <summary>
        /// Records a vertical member and maps the section node key newNodeVertMembMapKey to it. The
        /// entity is reused across nodes, so every node of one member refers to the same
        /// AxisSectVcEntity.
        /// </summary>
        protected void AddMemberToNewNodeVertMembMap(
            int membUniqueKey, HzEntity hz, int newNodeVertMembMapKey, 
            int newNodeKey1, int newNodeKey2, string referenceName)
        {
            if (!_axisSectDB.ExistHorzMember(membUniqueKey))
            {
                AxisSectHzEntity newEntity = new AxisSectHzEntity();
                newEntity.MemberKey = membUniqueKey;
                newEntity.ConvertHzEntity(hz, newNodeKey1, newNodeKey2, referenceName);
            }
            AxisSectVcEntity cEntity = new AxisSectVcEntity();
            // The first call for a member creates and stores the vertical entity. Later calls
            // fetch the stored one, and the freshly constructed object is discarded.
            if (!_axisSectDB.VertMemberMap.ContainsKey(membUniqueKey))
            {
                cEntity.ConvertHzEntity(hz, newNodeVertMembMapKey, referenceName);
                cEntity.MemberKey = membUniqueKey;
                _axisSectDB.VertMemberMap.Add(membUniqueKey, cEntity);
            }
            else
            {
                cEntity = _axisSectDB.VertMemberMap[membUniqueKey];
            }
            // A node already mapped to a vertical member keeps its first mapping.
            if (!_axisSectDB.NodeVertMemb.ContainsKey(newNodeVertMembMapKey))
                _axisSectDB.NodeVertMemb.Add(newNodeVertMembMapKey, cEntity);
        }

        /// <summary>
        /// Appends a member key to a node's member list, creating the list on first use. A key
        /// already present is not added again.
        /// </summary>
        protected void AddMembrKeyToNodeHorzMembKey(int newNodeKey, int membUniqueKey)
        {
            if (_axisSectDB.NodeHorzMemb.Contains(newNodeKey))
            {
                T_Key_List tmpList = _axisSectDB.NodeHorzMemb[newNodeKey];
                if (!tmpList.Contains(membUniqueKey))
                {
                    tmpList.Add(membUniqueKey);
                }
            }
            else
            {
                T_Key_List tmpList = new T_Key_List();
                tmpList.Add(membUniqueKey);
                _axisSectDB.NodeHorzMemb.Add(newNodeKey, tmpList);
            }
        }

        /// <summary>
        /// Places a node at floor or footing height, advancing the running X by membLength. It
        /// keeps the given key and never re-keys.
        /// </summary>
        protected double AddNewNodeToNewNodeMap(double coordX, int newNodeKey, Floor floor, int iNodeID, double membLength)
        {
            // A node placed earlier wins. Its stored X is returned unchanged, and membLength is
            // not added.
            if (_axisSectDB.NewNodeMap.Contains(newNodeKey))
            {
                coordX = _axisSectDB.NewNodeMap[newNodeKey].X;
                return coordX;
            }
            coordX += membLength;
            double nodeZ = 0;
            // With an isolated footing at the node, Z is the footing top offset plus the floor
            // elevation, times 1000. Example: floor 3.5 and offset −1.2 give 2300. Without a
            // footing, Z is 3500.
            if (floor.NodeIsoFooting.Contains(iNodeID))
            {
                IsoFooting cIsoFooting = null;
                DBManager.Instance.GetIsoFooting(floor.NodeIsoFooting[iNodeID], ref cIsoFooting);
                nodeZ = (cIsoFooting.TopElevationDiff + floor.Elevation)*1000;
            }
            else
                nodeZ = floor.Elevation * 1000;
            if (!_axisSectDB.NewNodeMap.Contains(newNodeKey))
            {
                Node newNode = new Node(coordX, nodeZ, 0);
                _axisSectDB.NewNodeMap.Add(newNodeKey, newNode);
            }
            return coordX;
        }
        /// <summary>
        /// Places a node at an explicit elevation. It always advances coordX by membLength and
        /// returns it, even when the key is already in use.
        /// </summary>
        protected double AddNewNodeToNewNodeMap(
            double coordX, ref int newNodeKey, 
            int iNodeID, double elevation, double membLength)
        {
            coordX += membLength;
            double nodeZ = elevation * 1000;
            Node newNode = new Node(coordX, nodeZ, 0);
            // When the key is taken by a node at the same coordinates within GMU2D.IsZero
            // tolerance, the existing node is kept. When the coordinates differ, _axisSectDB
            // supplies another key, which is written back to the caller through the ref parameter.
            if (_axisSectDB.NewNodeMap.Contains(newNodeKey))
            {
                Node oldNode = _axisSectDB.NewNodeMap[newNodeKey];

                if (!GMU2D.IsZero(oldNode.X - coordX) || !GMU2D.IsZero(oldNode.Y - nodeZ))
                {
                    newNodeKey = _axisSectDB.GetNewNodeKey(newNodeKey, newNode);
                    if (!_axisSectDB.NewNodeMap.Contains(newNodeKey))
                        _axisSectDB.NewNodeMap.Add(newNodeKey, newNode);
                }
            }
            else
                _axisSectDB.NewNodeMap.Add(newNodeKey, newNode);
            return coordX;
        }

        /// <summary>
        /// Places a model node by projection instead of a running X. It reuses any existing section
        /// node at the same coordinates, whatever its key.
        /// </summary>
        protected void AddNewNodeToNewNodeMap(ref int newNodeKey, int iNodeID, double elevation)
        {
            Node realNodeInfo = null;
            DBManager.Instance.GetNode(iNodeID, ref realNodeInfo);
            // X is the distance from _pointOrigin to the node's foot on the axis line. Dist2P is a
            // length, so this X is never negative.
            Point2D ptProj = Geo2D.GetProjectedPoint(new Point2D(_pointOrigin.x, _pointOrigin.y), _axisSectDB.AxisDir,
                new Point2D(realNodeInfo.X, realNodeInfo.Y));
            double nodeX = MathTool.Dist2P(ptProj.x, ptProj.y, _pointOrigin.x, _pointOrigin.y);
            double nodeZ = elevation * 1000;
            Node newNode = new Node(nodeX, nodeZ, 0);
            // A match by coordinates takes priority. The caller's key is replaced with the
            // matching node's key, and no node is added.
            Nullable<int> iSameKey = _axisSectDB.GetExistedNode(newNode);
            if (!iSameKey.HasValue)
            {
                if (_axisSectDB.NewNodeMap.Contains(newNodeKey))
                {
                    newNodeKey = _axisSectDB.GetNewNodeKey(newNodeKey, newNode);
                    if (!_axisSectDB.NewNodeMap.Contains(newNodeKey))
                        _axisSectDB.NewNodeMap.Add(newNodeKey, newNode);
                }
                else
                    _axisSectDB.NewNodeMap.Add(newNodeKey, newNode);
            }
            else
                newNodeKey = iSameKey.Value;
        }

        /// <summary>
        /// Projection-based counterpart of the floor overload. The first node stored under a key is
        /// never replaced, and Z follows the same footing rule.
        /// </summary>
        protected void AddNewNodeToNewNodeMap(int newNodeKey, Floor floor, int iNodeID)
        {
            if (_axisSectDB.NewNodeMap.Contains(newNodeKey))
                return;
            double nodeX, nodeZ;
            Node realNodeInfo = null;
            DBManager.Instance.GetNode(iNodeID, ref realNodeInfo);
            Point2D ptProj = Geo2D.GetProjectedPoint(new Point2D(_pointOrigin.x, _pointOrigin.y), _axisSectDB.AxisDir,
                new Point2D(realNodeInfo.X, realNodeInfo.Y));
            nodeX = MathTool.Dist2P(ptProj.x, ptProj.y, _pointOrigin.x, _pointOrigin.y);
            if (floor.NodeIsoFooting.Contains(iNodeID))
            {
                IsoFooting cIsoFooting = null;
                DBManager.Instance.GetIsoFooting(floor.NodeIsoFooting[iNodeID], ref cIsoFooting);

                nodeZ = (cIsoFooting.TopElevationDiff + floor.Elevation) * 1000;
            }
            else
                nodeZ = floor.Elevation * 1000;
            if (!_axisSectDB.NewNodeMap.Contains(newNodeKey))
            {
                Node newNode = new Node(nodeX, nodeZ, 0);
                _axisSectDB.NewNodeMap.Add(newNodeKey, newNode);
            }
        }

        /// <summary>
        /// Reorders, in place, every node's member list that holds two or more keys, using the
        /// angle order produced by SortMemberByAngle.
        /// </summary>
        protected void Sort_NodeHorzMembMap()
        {
            int tmpNodeKey = 0;
            int tmpKey;
            T_Key_List tmpKeyList = null;
            DoubleObjList totSortList = new DoubleObjList();
            System.Collections.IDictionaryEnumerator de = _axisSectDB.NodeHorzMemb.GetEnumerator();
            while (de.MoveNext())
            {
                tmpKey = (int)de.Key;
                tmpKeyList = (T_Key_List)de.Value;
                // Lists with fewer than two entries need no ordering and are left as they are.
                if (tmpKeyList.Count >= 2)
                {
                    SortMemberByAngle(tmpKey, tmpKeyList, ref totSortList);
                    // The list is refilled from the sorted results. Members that GetHorzMember
                    // cannot find are dropped. A member passing through the node is listed twice,
                    // once per direction.
                    tmpKeyList.Clear();
                    for (int i = 0; i < totSortList.Count; i++)
                    {
                        tmpNodeKey = (int)totSortList.GetObject(i);
                        tmpKeyList.Add(tmpNodeKey);
                    }
                }
            }
        }

        /// <summary>
        /// Builds sortList as pairs of angle and member key for the members at one section node,
        /// then sorts them ascending by angle. Node Y holds elevation, so the angles are taken in
        /// the X/elevation plane.
        /// </summary>
        protected void SortMemberByAngle(int newNodeKey, T_Key_List membKeyList, ref DoubleObjList sortList)
        {
            sortList.RemoveAll();

            int tmpKey;
            double angle;
            AxisSectHzEntity tmpEntity = null;
            Node nd1 = null;
            Node nd2 = null;
            Node basNd = null;

            for (int i = 0; i < membKeyList.Count; i++)
            {
                tmpKey = membKeyList[i];
                if (_axisSectDB.GetHorzMember(tmpKey, ref tmpEntity))
                {
                    // When the node is an end of the member, one direction is taken, from this
                    // node toward the other end.
                    if ((newNodeKey == tmpEntity.NodeIDL) || (newNodeKey == tmpEntity.NodeIDR))
                    {
                        if (newNodeKey == tmpEntity.NodeIDL)
                        {
                            _axisSectDB.GetNewNode(tmpEntity.NodeIDL, ref basNd);
                            _axisSectDB.GetNewNode(tmpEntity.NodeIDR, ref nd2);
                        }
                        else if (newNodeKey == tmpEntity.NodeIDR)
                        {
                            _axisSectDB.GetNewNode(tmpEntity.NodeIDR, ref basNd);
                            _axisSectDB.GetNewNode(tmpEntity.NodeIDL, ref nd2);
                        }
                        Vector2D dir = new Vector2D(nd2.X - basNd.X, nd2.Y - basNd.Y);

                        angle = dir.GetRad2PI;

                        // Shifts the GetRad2PI angle by π/2, wrapping at 2π, so the order starts
                        // at 3π/2. Example: 3π/2 maps to 0, 0 to π/2, π/2 to π, and π to 3π/2.
                        angle = (angle >= (Math.PI * 3 / 2)) ? angle - (Math.PI * 3 / 2) : angle + (Math.PI / 2);
                        sortList.Add(angle, tmpKey);
                    }
                        
                    else
                    {
                        // When the node lies inside the member, both directions toward its ends
                        // are added, but only if all three nodes resolve.
                        _axisSectDB.GetNewNode(tmpEntity.NodeIDL, ref nd1);
                        _axisSectDB.GetNewNode(tmpEntity.NodeIDR, ref nd2);
                        _axisSectDB.GetNewNode(newNodeKey, ref basNd);

                        if ((nd1 != null) && (nd2 != null) && (basNd != null))
                        {
                            Vector2D dir1 = new Vector2D(nd1.X - basNd.X, nd1.Y - basNd.Y);

                            angle = dir1.GetRad2PI;

                            angle = (angle >= (Math.PI * 3 / 2)) ? angle - (Math.PI * 3 / 2) : angle + (Math.PI / 2);
                            
                            sortList.Add(angle, tmpKey);

                            Vector2D dir2 = new Vector2D(nd2.X - basNd.X, nd2.Y - basNd.Y);

                            angle = dir2.GetRad2PI;

                            angle = (angle >= (Math.PI * 3 / 2)) ? angle - (Math.PI * 3 / 2) : angle + (Math.PI / 2);
                            
                            sortList.Add(angle, tmpKey);
                        }
                    }
                }
            }
            sortList.Sort();
        }
        #endregion Protected Method ------------------------------------------------------------------------------------------------
    }
}
