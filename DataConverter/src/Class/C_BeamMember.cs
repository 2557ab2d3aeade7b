/*
 * Gives typed access to the beam member table of the model database, plus a helper that lists a
 * beam's nodes from end to end. The constructor binds the object to the model DB and the beam
 * member table. The Add, Get, Delete, Modify, Contain and Exist members pass beam key and data
 * structs to the shared base-class operations. GetFirstEndNodes reads the beam's elements through
 * C_Element and their nodes through C_Node, and returns node keys and data in a fixed direction.
 */
using System.Collections;

using DataConverter.Struct;
using DataConverter.Record;
using DataConverter.Table;

namespace DataConverter.Class
{
    public class C_BeamMember : NORBEVIA.DB.Core.Base.ClassBase
    {
        /// <summary>
        /// schema에 의하여 자동 화
        /// </summary>
        public C_BeamMember()
        {
            myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(DBPool.ModelDB.Name);
            tableName = TableNameDic.BeamMemberTableName;
        }

        public bool Add(S_BeamMember_K key, S_BeamMember_D data)
        {
            return base.Add(key, data);
        }

        public bool Add(R_BeamMember rec)
        {
            return base.Add(rec.Key, rec.Data);
        }

        /// <summary>
        /// On success, the object filled by the base call is cast back to S_BeamMember_D; on
        /// failure, data keeps the value passed in.
        /// </summary>
        public bool Get(S_BeamMember_K key, ref S_BeamMember_D data)
        {
            object data1 = new object();

            if (!base.Get(key, ref data1))
            {
                return false;
            }
            else
            {
                data = (S_BeamMember_D)data1;
                return true;
            }
        }

        public bool Delete(S_BeamMember_K key)
        {
            return base.Delete(key);
        }

        public bool Delete(S_BeamMember_K key, bool force)
        {
            return Delete(key);
        }

        public bool Modify(S_BeamMember_K key, S_BeamMember_D data)
        {
            return base.Modify(key, data);
        }

        public bool Contain(S_BeamMember_K key, S_BeamMember_D data)
        {
            return base.Contain(key, data);
        }

        public bool Exist(S_BeamMember_K key)
        {
            return base.Exist(key);
        }

        public S_BeamMember_K GetKey(uint id)
        {
            return new S_BeamMember_K(id);
        }

        /// <summary>
        /// Beam DataArray 합침. Beam에 속하는 Node 반환
        /// </summary>
        public bool GetFirstEndNodes(S_BeamMember_D beam,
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

            ArrayList nodeDataArray = new ArrayList();

            // Element slots holding a key of 0 or less are skipped. From the second slot on, node
            // 0 of each element is dropped as the joint shared with the previous element. For
            // example, elements A(n1, n2) and B(n2, n3) give n1, n2, n3.
            for (int i = 0; i < beam.ElementKeys.Length; i++)
            {
                if (beam.ElementKeys[i].Value > 0)
                {
                    eleClass.Get(beam.ElementKeys[i], ref eleData);

                    int nStart;
                    if (i == 0)
                        nStart = 0;
                    else
                        nStart = 1;

                    for (int j = nStart; j < eleData.NodeKey.Length; j++)
                    {
                        // Node slots with a key of 0 or less are left out of both lists.
                        if (eleData.NodeKey[j].Value > 0)
                        {
                            nodeKey = eleData.NodeKey[j];
                            nodeClass.Get(nodeKey, ref node);

                            nodeKeyArray.Add(nodeKey);
                            nodeDataArray.Add(node);
                        }
                    }
                }
            }

            // At least one node must have been collected; with none, reading index 0 throws.
            firstNode = (S_Node_D)nodeDataArray[0];
            lastNode = (S_Node_D)nodeDataArray[nodeDataArray.Count - 1];

            // The order is kept when the nodes run toward larger X, or toward larger Y when X is
            // equal; otherwise both lists are reversed. Example: first (5, 0) and last (0, 0) is
            // reversed, while first (2, 1) and last (2, 3) is kept. X equality here is exact, with
            // no tolerance.
            if (((lastNode.X - firstNode.X) > 0) || ((lastNode.X - firstNode.X) == 0 && (lastNode.Y - firstNode.Y) > 0))  //Vertical Beam Order of Nodes 수정
            {
                nodeKeys = (S_Node_K[])nodeKeyArray.ToArray(typeof (S_Node_K));
                nodeData = (S_Node_D[])nodeDataArray.ToArray(typeof (S_Node_D));
            }
            else
            {
                nodeKeyArray.Reverse();

                nodeDataArray.Reverse();

                nodeKeys = (S_Node_K[])nodeKeyArray.ToArray(typeof(S_Node_K));
                nodeData = (S_Node_D[])nodeDataArray.ToArray(typeof(S_Node_D));
            }

            // Always returns true.
            return true;
        }
    }
}
