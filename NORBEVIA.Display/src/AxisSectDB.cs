/*
 * Keeps the working data for one axis section view: generated nodes keyed by floor-encoded keys,
 * entity maps for horizontal, vertical and face members, node-to-member lookup tables, and the
 * project's floor keys and elevations read from DBManager when the object is built. The static
 * GetNewNodeKey packs a floor ID and a node ID into one key, and GetOriginNodeKey takes the node
 * ID back out. The instance GetNewNodeKey either reuses the key of a node at the same XY or steps
 * by 1,000,000 until it reaches an unused key. Callers fill the maps through the exposed
 * properties and Add methods. ClearAll empties those maps but keeps the floor lists, axis
 * direction and origin node. SortingNodes orders node keys by a primary and then a secondary
 * coordinate for display.
 */
using NORBEVIA.MathLib;
using Model=DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass;
using System;
using System.Collections.Generic;
using System.Collections;
using NORBEVIA.UIProcess.Base;
using DBMS.AppDB.DataClass.Settings;

namespace NORBEVIA.Display
{
   public class AxisSectDB
   {
      /// <summary>
      /// Multiplier that places the floor ID above the node ID in a combined node key.
      /// </summary>
      const int FLOORFACTOR = 10000000;
      MathLib.Vector2D _axisDir;
      DBMS.AppDB.DataClass.Types.T_Node_Map _newNodeMap;
      private Dictionary<int, AxisSectHzEntity> _horzMemberMap;
      private Dictionary<int, AxisSectFaceEntity> _facememberMap;

      Dictionary<int, AxisSectVcEntity> _vertMemberMap;
      private T_KeyList_Map _nodeHorzMemb;
      private T_KeyList_Map _nodeFaceMemb;
      private Hashtable _nodeVertMemb;
      /// <summary>
      /// Parallel to _floorKeyList: index i holds the elevation of the floor whose key is at index
      /// i in that list, in the order DBManager returned the floors. ClearAll does not touch either
      /// list.
      /// </summary>
      T_Double_List _floorElvList;
      T_Key_List _floorKeyList;
      /// <summary>
      /// Set only once, by the first SetOriginNode call. GetNodeDistanceFromOriginNode needs it to
      /// be set before it runs.
      /// </summary>
      Model.Node _originNode;

      public void SetOriginNode(Model.Node node)
      {
         // Later calls are ignored, and ClearAll does not reset this value, so the first node
         // passed in stays the origin.
         if(_originNode == null)
            _originNode = node;
      }
      public AxisSectDB()
      {
         _newNodeMap = new T_Node_Map();
         _horzMemberMap = new Dictionary<int, AxisSectHzEntity>();
         _vertMemberMap = new Dictionary<int, AxisSectVcEntity>();
         _facememberMap = new Dictionary<int, AxisSectFaceEntity>();
         _nodeHorzMemb = new T_KeyList_Map();
         _nodeFaceMemb = new T_KeyList_Map();
         _nodeVertMemb = new Hashtable();
         _floorKeyList = new T_Key_List();
         _floorElvList = new T_Double_List();
         
         int key = 0;
         Model.Floor floor = null;
         int position = DBMS.AppDB.DataClass.DBManager.Instance.GetFloorStartPosition();
         // GetFloorNextData moves position forward, and the loop ends when position is no longer
         // positive. With no floors, both floor lists stay empty.
         while (position > 0)
         {
            DBMS.AppDB.DataClass.DBManager.Instance.GetFloorNextData(ref position, ref key, ref floor);
            _floorKeyList.Add(key);
            _floorElvList.Add(floor.Elevation);
         }
      }

      /// <summary>
      /// Chains to the parameterless constructor, so the floor lists are loaded before the
      /// direction is stored.
      /// </summary>
      public AxisSectDB(Vector2D axisDir) : this()
      {
         _axisDir = axisDir;
      }

      public Vector2D AxisDir
      {
         get { return _axisDir; }
      }

      public void SetAxisDir(Vector2D dir)
      {
         _axisDir = dir;
      }

      public T_Node_Map NewNodeMap
      {
         get { return _newNodeMap; }
      }

      public Dictionary<int, AxisSectHzEntity> HorzMemberMap
      {
         get { return _horzMemberMap; }
      }

      public bool AddHorzMember(int key, AxisSectHzEntity ent)
      {
         // On a duplicate key the first entity is kept and false is returned. Nothing is replaced.
         if (_horzMemberMap.ContainsKey(key) == false)
         {
            _horzMemberMap.Add(key, ent);
            return true;
         }
         return false;
      }

      public bool ExistHorzMember(int key)
      {
         return _horzMemberMap.ContainsKey(key);
      }

      public bool GetHorzMember(int membUniqueKey, ref AxisSectHzEntity entity)
      {
         if (_horzMemberMap.ContainsKey(membUniqueKey) == true)
            entity = _horzMemberMap[membUniqueKey];
         else
            entity = null;

         // Returns false both when the key is missing and when the stored entity is null.
         return !(entity == null);
      }

      public Dictionary<int, AxisSectFaceEntity> FaceMemberMap
      {
         get { return _facememberMap; }
      }

      public Dictionary<int, AxisSectVcEntity> VertMemberMap
      {
         get { return _vertMemberMap; }
      }

      public T_KeyList_Map NodeHorzMemb
      {
         get { return _nodeHorzMemb; }
      }
      public T_KeyList_Map NodeFaceMemb
      {
         get { return _nodeFaceMemb; }
      }
      public Hashtable NodeVertMemb
      {
         get { return _nodeVertMemb; }
      }

      public void ClearAll()
      {
         _newNodeMap.Clear();
         _horzMemberMap.Clear();
         _facememberMap.Clear();
         _vertMemberMap.Clear();
         _nodeHorzMemb.Clear();
         _nodeFaceMemb.Clear();
         _nodeVertMemb.Clear();
      }

      /// <summary>
      /// Floor 상관없이 무조건 Node Id를 지정한다.
      /// 콜 하는쪽에서 floor에 해당하는 Node Id를 처리하고 해당 메소드를 호출할것.
      /// </summary>
      public bool GetNewNode(int newNodeKey, ref Model.Node newNode)
      {
         if (_newNodeMap.Contains(newNodeKey))
         {
            newNode = _newNodeMap[newNodeKey];
            return true;
         }
         else
            newNode = null;
         return false;
      }

      public bool ExistNode(int newNodeKey)
      {
         return _newNodeMap.Contains(newNodeKey);
      }
      
      public bool GetVertMember(int membUniqueKey, ref AxisSectVcEntity entity)
      {
         // Span beam keys are rejected with a message box. In that case entity is left exactly as
         // the caller passed it.
         if (Const.IsSpaBem(membUniqueKey))
         {
            MessageBoxEx2.Show("Error! SpanBemKey can not be a member key");
            return false;
         }
         if (_vertMemberMap.ContainsKey(membUniqueKey) == true)
         {
            entity = _vertMemberMap[membUniqueKey];
         }
         else
            entity = null;

         return !(entity == null);
      }

      public bool GetFaceMember(int uniqueKey, ref AxisSectFaceEntity entity)
      {
         if (_facememberMap.ContainsKey(uniqueKey) == true)
         {
            entity = _facememberMap[uniqueKey];
         }
         else
            entity = null;

         return !(entity == null);
      }

      public static int GetNewNodeKey(int floorID, int nodeID)
      {
         // Makes the node ID carry the same sign as the floor ID. Floor 0 counts as negative.
         int coef = floorID > 0 ? 1 : -1;
         // Example: floor 3, node 25 gives 30000025, and floor -2, node 25 gives -20000025. Floor
         // IDs above 214 in magnitude go past the int range.
         return (FLOORFACTOR * floorID) + (coef * nodeID);
      }

      /// <summary>
      /// 부재 전개도에서도 사용 할 수 있는 함수. 멤버가 가지고 있는 Node Key들에 대해
      /// 추가된 Node와 겹치는 노드가 없는지 확인 하여 Unique한 Node Key를 반환한다.
      /// (AxisSectDB에 추가하진 않는다.)
      /// </summary>
      /// <param name="newNodeKey">추가 할 Node Key</param>
      /// <returns>추가 하려는 Node Key</returns>
      public int GetNewNodeKey(int newNodeKey, Model.Node newNode)
      {
         int retNodeKey = 0;

         // 새로 추가한 Node Map에서 동일한 x,y 좌표를 가진 기존 Node를 찾아 기존의 Node의 key값을 사용함
         int? nodeKey = GetExistedNode(newNode);
         if (!nodeKey.HasValue)
         {
            int floorHandle = newNodeKey > 0 ? 1 : -1;

            // Steps 1,000,000 away from zero, in the direction of the key's sign. Example:
            // 30000025 becomes 31000025, and a key of 0 becomes -1000000.
            retNodeKey = (int)(newNodeKey + floorHandle * 1000000);
            if (NewNodeMap.Contains(retNodeKey))
            {
               Model.Node existNode = NewNodeMap[retNodeKey];
               // The key is already held by a node at a different XY, so the method recurses to
               // step another 1,000,000. For example, 31000025 moves on to 32000025. The map is
               // not changed during this, so the step repeats until a free key is found.
               if (!GMU2D.IsZero(existNode.X - newNode.X)
                   || !GMU2D.IsZero(existNode.Y - newNode.Y))
                  retNodeKey = GetNewNodeKey((int)retNodeKey, newNode); // 키값이 서로 같으면서 x,y 값이 다른 경우
            }
         }
         else
            retNodeKey = (int)nodeKey;

         return (int)retNodeKey;
      }

      /// <summary>
      /// XY 좌표가 동일한 기존의 Node key 값을 반환한다.
      /// </summary>
      public int? GetExistedNode(Model.Node node)
      {
         int? resultNodeKey = null;
         // Linear scan that returns the first match in the map's enumeration order, or null when
         // no stored node matches.
         foreach (KeyValuePair<int, Model.Node> kvp in _newNodeMap)
         {
            if (GMU2D.IsZero(node.X - kvp.Value.X))
               if (GMU2D.IsZero(node.Y - kvp.Value.Y))
               {
                  resultNodeKey = kvp.Key;
                  break;
               }
         }
         return resultNodeKey;
      }

      /// <summary>
      /// floorkey를 찾는다.
      /// return key와 가장 근사한 위치의 floorElv를 찾아 해당하는 floorKey로 
      /// </summary>
      public int GetNearFloorKey(double z)
      {
         // Example: with elevations [0, 3000, 6000], z = 2500 picks index 1 and z = 7000 falls
         // back to index 2.
         int index = GetFloorIndex(z);
         return _floorKeyList[index];
      }

      private int GetFloorIndex(double z)
      {
         for (int i = 0; i < _floorElvList.Count; i++)
         {
            double elv = _floorElvList[i];
            // Takes the first floor in stored order whose elevation is at or above z. It is not
            // the nearest floor by absolute difference.
            if (z <= elv)
               return i;
         }

         // NOTE: 최상층보다 높은 층을 구할경우
         return _floorElvList.Count -1;
      }

      public static int GetOriginNodeKey(int newNodeKey)
      {
         // Removes both the floor part and any 1,000,000 steps added by the instance
         // GetNewNodeKey. For example, 31000025 and -20000025 both give 25. Node IDs of 1,000,000
         // or more are not recovered intact.
         return Math.Abs(newNodeKey % 1000000);
      }
      
      /// <summary>
      /// View에서 참조하는 NewNodeMap에 대한 sorting 룰
      /// 1. NewNodeVector 기준으로 
      /// </summary>
      /// <param name="dir"></param>
      /// <param name="sortedNodeKeys">정렬된 Node keyList가 리턴된다.</param>
      public void SortingNodes(string dir, ref T_Key_List sortedNodeKeys)
      {
         sortedNodeKeys = new T_Key_List();
         // Keys are gathered here and values in the next loop. The code pairs them by position, so
         // the map's Keys and Values must enumerate in the same order.
         foreach (int k in _newNodeMap.Keys)
         {
            sortedNodeKeys.Add(k);
         }

         Model.Node node = null;
         double basedistance = 0.001;
         DoubleList newXYList = new DoubleList();
         
         // value List 구하기
         foreach (Model.Node n in _newNodeMap.Values)
         {
            // dir[0] picks the primary axis: 'x' or 'X' means X, and any other character means Y.
            // dir[1] picks the secondary axis and is read only when a tied group is found.
            if (dir[0] == 'x' || dir[0] == 'X')
               newXYList.Add(n.X);
            else
               newXYList.Add(n.Y);
         }

         // sorting
         SortingDoubleList(newXYList, ref sortedNodeKeys);

         // value 값이 비슷한 것들은 차례로 정리한다.
         DoubleList pntValList = new DoubleList();
         // preSameCountStIdx is the 1-based start of the current group, and 0 means no group has
         // started yet. currentSameCount counts how many sorted entries fall within basedistance
         // of the group's first value.
         int preSameCountStIdx = 0, currentSameCount = 0;
         double preValue = 0;
         for (int i = 0; i < sortedNodeKeys.Count; i++)
         {
            double value = newXYList[i];
            if (preSameCountStIdx == 0)
            {
               preSameCountStIdx = i + 1;
               preValue = value;
               currentSameCount = 0;
            }

            // Tolerance is measured from the group's first value, not from the previous entry.
            // Example: X values [0, 0.0005, 0.0009, 5] put the first three in one group, and at 5
            // that group is re-sorted by the secondary coordinate.
            if ((value - preValue) <= basedistance)
               currentSameCount++;

            // A group is closed when the next value leaves the tolerance or the last entry has
            // been read. A value that leaves the tolerance is not counted in the group being
            // closed.
            if ((value - preValue) > basedistance || (i == sortedNodeKeys.Count - 1))
            {
               if (currentSameCount > 1) // 같은 길이 그룹핑 된 Member List 존재 시
               {
                  pntValList.RemoveAll();
                  for (int j = 0; j < currentSameCount; j++)
                  {
                     node = _newNodeMap[sortedNodeKeys[preSameCountStIdx + j - 1]];
                     double dist = 0;
                     if (dir[1] == 'x' || dir[1] == 'X')
                        dist = node.X;
                     else
                        dist = node.Y;
                     pntValList.Add(dist);
                  }

                  // Converts the 1-based start to a 0-based index, so only that slice of
                  // sortedNodeKeys is reordered.
                  SortingDoubleList(pntValList, ref sortedNodeKeys, preSameCountStIdx - 1, currentSameCount);
               }

               // reset 
               preSameCountStIdx = i + 1;
               preValue = value;
               // The entry that closed the group becomes the first member of the new group, so the
               // count restarts at 1.
               currentSameCount = 1;
            }

         }
      }

      /// <summary>
      /// bubble sorting
      /// basedistance 동일할 시 최초에 정렬 된 value값이 앞에 오도록 처리
      /// </summary>
      void SortingDoubleList(DoubleList dList, ref T_Key_List keyList)
      {
         for (int i = 0; i < dList.Count; i++)
         {
            for (int j = dList.Count - 1; j >= i + 1; j--)
            {
               double highVal = dList[j];
               double lowVal = dList[j - 1];
               int highKey = keyList[j];
               int lowKey = keyList[j - 1];

               // The strict comparison never swaps equal values. Ties therefore keep their
               // incoming order, and the keys move in step with the values.
               if (highVal < lowVal)
               {
                  dList[j] = lowVal;
                  dList[j - 1] = highVal;
                  keyList[j] = lowKey;
                  keyList[j - 1] = highKey;
               }
            }
         }
      }

      void SortingDoubleList(DoubleList dList, ref T_Key_List keyList, int startKeyIndex, int count)
      {
         for (int i = 0; i < dList.Count; i++)
         {
            // keyIndex tracks j shifted by startKeyIndex, so only keys in [startKeyIndex,
            // startKeyIndex + count) are swapped. dList must hold exactly count values.
            int keyIndex = startKeyIndex + count - 1;
            for (int j = dList.Count - 1; j >= i + 1; j--)
            {
               double highVal = dList[j];
               double lowVal = dList[j - 1];
               int highKey = keyList[keyIndex];
               int lowKey = keyList[keyIndex - 1];


               if (highVal < lowVal)
               {
                  dList[j] = lowVal;
                  dList[j - 1] = highVal;
                  keyList[keyIndex] = lowKey;
                  keyList[keyIndex - 1] = highKey;
               }
               keyIndex--;
            }
         }
      }

      public double GetNodeDistanceFromOriginNode(Model.Node node)
      {
         // Uses only X and Y, so this is the plan distance from the origin node with Z ignored.
         return Math.Sqrt((Math.Pow((_originNode.X - node.X), 2.0)) + Math.Pow((_originNode.Y - node.Y), 2.0));
      }
   }
}
