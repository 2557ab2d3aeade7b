/*
 * Gives typed access to the wall member table of the model database, plus a helper that returns a
 * wall's nodes along its length. The table members forward wall key and data structs to the
 * base-class operations. GetFirstEndNodes takes one edge from each wall element, chosen by node
 * height, and merges the nodes without repeats. It then sorts them with C_Node, orients them along
 * X (or along Y when X is equal) and reads each node's data.
 */
using System.Collections;

using DataConverter.Struct;
using DataConverter.Record;
using DataConverter.Table;

namespace DataConverter.Class
{
    public class C_WallMember : NORBEVIA.DB.Core.Base.ClassBase
    {
        private static C_WallMember _instance;
        /// <summary>
        /// schema에 의하여 자동 화
        /// </summary>
        public C_WallMember()
        {
            myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(DBPool.ModelDB.Name);
            tableName = TableNameDic.WallMemberTableName;            
        }

        ///<summary>
        /// 인스턴스
        ///</summary>
        public static C_WallMember INSTANCE
        {
            // Every read constructs a new instance and overwrites _instance, so callers never
            // share one object.
            get
            {
                _instance = new C_WallMember();
                return _instance;
            }
        }

        public bool Add(S_WallMember_K key, S_WallMember_D data)
        {
            return base.Add(key, data);
        }

        public bool Add(R_WallMember rec)
        {
            return base.Add(rec.Key, rec.Data);
        }

        /// <summary>
        /// On success, the object from the base call is cast to S_WallMember_D; on failure, data is
        /// left untouched.
        /// </summary>
        public bool Get(S_WallMember_K key, ref S_WallMember_D data)
        {
            object data1 = new object();

            if (!base.Get(key, ref data1))
            {
                return false;
            }
            else
            {
                data = (S_WallMember_D)data1;
                return true;
            }
        }

        public bool Delete(S_WallMember_K key)
        {
            return base.Delete(key);
        }

        public bool Delete(S_WallMember_K key, bool force)
        {
            return Delete(key);
        }

        public bool Modify(S_WallMember_K key, S_WallMember_D data)
        {
            return base.Modify(key, data);
        }

        public bool Contain(S_WallMember_K key, S_WallMember_D data)
        {
            return base.Contain(key, data);
        }

        public bool Exist(S_WallMember_K key)
        {
            return base.Exist(key);
        }

        public S_WallMember_K GetKey(uint id)
        {
            return new S_WallMember_K(id);
        }



        //(+) 0.1.1
        /// <summary>
        /// Wall의 x좌표 기준으로 DataArray 합침. Wall에 속하는 Node 반환
        /// </summary>
        public bool GetFirstEndNodes(S_WallMember_D wall,
            out S_Node_K[] nodeKeys, out S_Node_D[] nodeData)
        {
            S_Node_K nodeKey;

            S_Node_D node = new S_Node_D();

            S_Node_D firstNode = new S_Node_D();
            S_Node_D lastNode = new S_Node_D();

            C_Node nodeClass = new C_Node();

            C_Element eleClass = new C_Element();
            S_Element_D eleData = new S_Element_D();

            ArrayList nodeKeyArray = new ArrayList();

            // Each element with a positive key is read as having at least four node keys, and
            // nodes 0 and 2 decide which pair is taken.
            for (int i = 0; i < wall.ElementKeys.Length; i++)
            {
                if (wall.ElementKeys[i].Value > 0)
                {
                    eleClass.Get(wall.ElementKeys[i], ref eleData);
                    int nStart = 0;

                    nodeClass.Get(eleData.NodeKey[nStart + 0], ref firstNode);
                    nodeClass.Get(eleData.NodeKey[nStart + 2], ref lastNode);

                    int nStartLoop;
                    int nEndLoop;
                    // Nodes 0 and 1 are taken when node 0 is lower than node 2; otherwise,
                    // including equal heights, nodes 2 and 3 are taken. Example: Z of 0.0 at node
                    // 0 and 3.0 at node 2 picks nodes 0 and 1, while 3.0 and 0.0 picks nodes 2 and
                    // 3.
                    if (firstNode.Z < lastNode.Z) { nStartLoop = nStart; nEndLoop = nStart + 2; }
                    else { nStartLoop = nStart + 2; nEndLoop = nStart + 4; }

                    for (int j = nStartLoop; j < nEndLoop; j++)
                    {
                        nodeKey = eleData.NodeKey[j];
                        nodeClass.Get(nodeKey, ref node);
                        // A node shared by neighbouring elements is added only once.
                        if (!nodeKeyArray.Contains(nodeKey))
                        {
                            nodeKeyArray.Add(nodeKey);
                        }
                    }
                }
            }

            nodeClass.SortingNodes(ref nodeKeyArray); //x y 정렬.

            // At least one node key must have been collected; with none, the index 0 read throws.
            nodeClass.Get(((S_Node_K)nodeKeyArray[0]), ref firstNode);
            nodeClass.Get(((S_Node_K)nodeKeyArray[nodeKeyArray.Count - 1]), ref lastNode);

            // Unlike the beam version, equal X is tested with the GMU2D zero tolerance. A list
            // running toward smaller X, or toward smaller Y at equal X, is reversed.
            if (((lastNode.X - firstNode.X) > 0) || (NORBEVIA.MathLib.GMU2D.IsZero(lastNode.X - firstNode.X) && (lastNode.Y - firstNode.Y) > 0)) //Vertical Wall Order of Nodes 수정
            {
                nodeKeys = (S_Node_K[])nodeKeyArray.ToArray(typeof (S_Node_K));
            }
            else
            {
                nodeKeyArray.Reverse();
                nodeKeys = (S_Node_K[])nodeKeyArray.ToArray(typeof (S_Node_K));
            }
            // Node data are read after the final ordering, so nodeData[i] matches nodeKeys[i].
            nodeData = new S_Node_D[nodeKeys.Length];
            for (int i = 0; i < nodeKeys.Length; i++)
            {
                nodeClass.Get(nodeKeys[i], ref node);
                nodeData[i] = node;
            }     
            // Always returns true.
            return true;
        }
    }
}
