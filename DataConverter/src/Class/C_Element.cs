/*
 * Looks up element records in the model database's element table and, using node records read
 * through C_Node, finds the extreme nodes and elements across a set of elements. The add, get,
 * modify and delete methods pass straight to ClassBase, which works on the myDB and tableName set
 * in the constructor. Each search reads an element's NodeKey array, fetches each node, and keeps
 * the key whose Z (or X) is strictly below or above the running best, so ties keep the first key
 * met. The floor-output overloads also collect the floor keys of the visited nodes and return them
 * sorted.
 */
using System;
using System.Collections.Generic;

using NORBEVIA.DB.Core.Base;
using NORBEVIA.DB.Core;

using DataConverter.DBPool;
using DataConverter.Struct;
using DataConverter.Record;


namespace DataConverter.Class
{
    /// <summary>
    /// Element table access on the model database.
    /// </summary>
    public class C_Element : ClassBase
    {
        /// <summary>
        /// Binds the accessor to the model database through the DBMS singleton and to the element
        /// table; the base methods read both fields on every call.
        /// </summary>
        public C_Element()
        {
            myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(ModelDB.Name);
            tableName = TableNameDic.ElementTableName;
        }

        public bool Add(S_Element_K key, S_Element_D data)
        {
            return base.Add(key, data);
        }

        public bool Add(R_Element rec)
        {
            return base.Add(rec.Key, rec.Data);
        }

        public bool Get(S_Element_K key, ref S_Element_D data)
        {
            // base.Get replaces this placeholder on success; the cast below throws
            // InvalidCastException if the stored object is not an S_Element_D.
            object getData = new object();
            if (!base.Get(key, ref getData))
            {
                // On a failed read the caller's data is left as it was passed in.
                return false;
            }
            data = (S_Element_D)getData;
            return true;
        }

        //element의 key로 node 키로 node의  min z 값을 찾는다.
        public S_Node_K GetMinZNodeKey(S_Element_K key)
        {
            // Any node with Z below 9e+10 replaces the starting value; if none does, or the
            // element has no node keys, the default S_Node_K is returned.
            double minz = 9e+10;
            S_Element_D eData = new S_Element_D();
            C_Element eCls = new C_Element();
            C_Node nCls = new C_Node();
            eCls.Get(key, ref eData);
            S_Node_K minZNodeKey = new S_Node_K();
            S_Node_D nData = new S_Node_D();
            // Assumes the element read set NodeKey; if it stays null, this throws.
            for (int i = 0; i < eData.NodeKey.Length; i++)
            {
                nCls.Get(eData.NodeKey[i], ref nData);
                // The strict comparison keeps the first of equal minima: for nodes with Z 3.0,
                // 1.5, 1.5 the second node key is returned.
                if (nData.Z < minz)
                {
                    minZNodeKey = eData.NodeKey[i];
                    minz = nData.Z;
                }
            }
            return minZNodeKey;
        }

        /// <summary>
        /// elemkeys의 배열로 각각의 minz node  찾은 후 모든 node 중 z값이 가장 작은 node key return
        /// </summary>
        /// <param name="keys"></param>
        /// <param name="minZNodeKey"></param>
        /// <param name="floorKeys"></param>
        public void GetMinZNodeKey(S_Element_K[] keys, ref S_Node_K minZNodeKey, ref S_Floor_K[] floorKeys)
        {
            double minz = 9e+10;
            S_Element_D eData = new S_Element_D();
            C_Element eCls = new C_Element();
            C_Node nCls = new C_Node();
            S_Node_K result = new S_Node_K();
            S_Node_D nData = new S_Node_D();
            System.Collections.ArrayList floorArr = new System.Collections.ArrayList();
            foreach (S_Element_K key in keys)
            {
                eCls.Get(key, ref eData);
                for (int i = 0; i < eData.NodeKey.Length; i++)
                {
                    // Node keys with Value 0 or below are skipped, so they neither add a floor key
                    // nor compete for the minimum.
                    if (eData.NodeKey[i].Value > 0)
                    {
                        nCls.Get(eData.NodeKey[i], ref nData);
                        // Every visited node adds its floor key, so a floor shared by several
                        // nodes appears several times in the result.
                        floorArr.Add(nData.FloorKey);


                        if (nData.Z < minz)
                        {
                            result = eData.NodeKey[i];
                            minz = nData.Z;
                        }
                    }
                }
            }
            // If no node was visited, the default S_Node_K is written out.
            minZNodeKey = result;
            if (floorArr.Count > 0)
            {
                // The first floor key serves as the comparer, so S_Floor_K must implement
                // IComparer or the sort falls back to default comparison.
                floorArr.Sort(floorArr[0] as System.Collections.IComparer);
            }
            // With no nodes visited the list is empty, and floorKeys becomes an empty array.
            floorKeys = floorArr.ToArray(typeof(S_Floor_K)) as S_Floor_K[];
        }

        /// <summary>
        /// Like the overload above, but also returns the highest-Z node, and adds each floor key
        /// only once.
        /// </summary>
        public void GetMinZNodeKey(S_Element_K[] keys, ref S_Node_K minZNodeKey, ref S_Node_K maxZNodeKey, ref S_Floor_K[] floorKeys)
        {
            double minz = 9e+10;
            double maxz = -9e+10;
            S_Element_D eData = new S_Element_D();
            C_Element eCls = new C_Element();
            C_Node nCls = new C_Node();
            S_Node_K resultMin = new S_Node_K();
            S_Node_K resultMax = new S_Node_K();
            S_Node_D nData = new S_Node_D();
            System.Collections.ArrayList floorArr = new System.Collections.ArrayList();
            foreach (S_Element_K key in keys)
            {
                eCls.Get(key, ref eData);
                for (int i = 0; i < eData.NodeKey.Length; i++)
                {
                    if (eData.NodeKey[i].Value > 0)
                    {
                        nCls.Get(eData.NodeKey[i], ref nData);
                        // Contains compares with Equals, so removing duplicates depends on how
                        // S_Floor_K defines equality.
                        if (!floorArr.Contains(nData.FloorKey))
                        {
                            floorArr.Add(nData.FloorKey);
                        }

                        // Min and max are tested separately, so the first node visited sets both;
                        // with Z values 2.0, 5.0, 1.0 the minimum ends at the third node and the
                        // maximum at the second.
                        if (nData.Z < minz)
                        {
                            resultMin = eData.NodeKey[i];
                            minz = nData.Z;
                        }

                        if (nData.Z > maxz)
                        {
                            resultMax = eData.NodeKey[i];
                            maxz = nData.Z;
                        }
                    }
                }
            }
            minZNodeKey = resultMin;
            maxZNodeKey = resultMax;
            if (floorArr.Count > 0)
            {
                floorArr.Sort(floorArr[0] as System.Collections.IComparer);
            }
            floorKeys = floorArr.ToArray(typeof(S_Floor_K)) as S_Floor_K[];
        }

        //elemkeys의 배열로 z값이 가장 낮은 node key 리턴.
        public S_Node_K GetMinZNodeKey(S_Element_K[] keys)
        {
            double minz = 9e+10;
            S_Element_D eData = new S_Element_D();
            S_Node_K result = new S_Node_K();
            S_Node_D nData = new S_Node_D();

            // This overload has no Value > 0 filter, so every node key in each element is looked
            // up, and it builds new accessors on each pass.
            for (int i = 0; i < keys.Length; i++)
            {
                C_Element eCls = new C_Element();
                eCls.Get(keys[i], ref eData);
                for (int n = 0; n < eData.NodeKey.Length; n++)
                {
                    C_Node nCls = new C_Node();
                    nCls.Get(eData.NodeKey[n], ref nData);
                    if (nData.Z < minz)
                    {
                        result = eData.NodeKey[n];
                        minz = nData.Z;
                    }
                }
            }
            // Returns the default S_Node_K when keys is empty or no node has Z below 9e+10.
            return result;
        }

        //elemkeys의 배열로 z값이 가장 낮은 element key 리턴.
        public S_Element_K GetMinZElemKey(S_Element_K[] keys)
        {
            double minz = 9e+10;
            S_Element_K result = new S_Element_K();
            S_Element_D eData = new S_Element_D();
            C_Element eCls = new C_Element();
            C_Node nCls = new C_Node();
            S_Node_D nData = new S_Node_D();
            for (int i = 0; i < keys.Length; i++)
            {
                eCls.Get(keys[i], ref eData);
                for (int n = 0; n < eData.NodeKey.Length; n++)
                {
                    nCls.Get(eData.NodeKey[n], ref nData);
                    if (nData.Z < minz)
                    {
                        // The owning element key is kept rather than the node key, so an element
                        // wins if any one of its nodes is the lowest seen.
                        result = keys[i];
                        minz = nData.Z;
                    }
                }
            }
            return result;
        }

        //elemkeys로 z값이 가장 낮은 elemkey와 가장 높은 elemkey 리턴.
        public bool GetMinMaxZElemKey(S_Element_K[] keys, ref S_Element_K minElemK, ref S_Element_K maxElemK)
        {
            // minElemK and maxElemK are written only when a node beats the running bound, so with
            // an empty keys array they keep the values the caller passed in.
            double minz = 9e+10;
            double maxz = -9e+10;
            S_Element_D eData = new S_Element_D();
            C_Element eCls = new C_Element();
            C_Node nCls = new C_Node();
            S_Node_D nData = new S_Node_D();

            for (int i = 0; i < keys.Length; i++)
            {
                eCls.Get(keys[i], ref eData);
                for (int n = 0; n < eData.NodeKey.Length; n++)
                {
                    nCls.Get(eData.NodeKey[n], ref nData);
                    if (nData.Z < minz)
                    {
                        minElemK = keys[i];
                        minz = nData.Z;
                    }
                    // This is a separate test rather than else-if, so the first node can set both
                    // bounds, and one element can end up as both min and max.
                    if (nData.Z > maxz)
                    {
                        maxElemK = keys[i];
                        maxz = nData.Z;
                    }
                }
            }
            // The result is true whether or not any element or node was read.
            return true;
        }

        //elemkeys 배열로 x값이 가장 낮은 element key 리턴.
        public S_Element_K GetLeftElemKey(S_Element_K[] keys)
        {
            double minx = 9e+10;
            S_Element_K result = new S_Element_K();
            S_Element_D eData = new S_Element_D();
            S_Node_D nData = new S_Node_D();
            C_Element eCls = new C_Element();
            C_Node nCls = new C_Node();
            for (int i = 0; i < keys.Length; i++)
            {
                eCls.Get(keys[i], ref eData);
                for (int n = 0; n < eData.NodeKey.Length; n++)
                {
                    nCls.Get(eData.NodeKey[n], ref nData);
                    // This search compares X instead of Z; the element that owns the node with the
                    // smallest X wins, and ties go to the earlier element.
                    if (nData.X < minx)
                    {
                        result = keys[i];
                        minx = nData.X;
                    }
                }
            }
            return result;
        }

        public bool Delete(S_Element_K key)
        {
            // Removal is handled entirely by ClassBase on the element table.
            return base.Delete(key);
        }

        /// <summary>
        /// The force flag is ignored; the call behaves exactly like Delete(key).
        /// </summary>
        public bool Delete(S_Element_K key, bool force)
        {
            return Delete(key);
        }

        public bool Modify(S_Element_K key, S_Element_D data)
        {
            return base.Modify(key, data);
        }
        public bool Contain(S_Element_K key, S_Element_D data)
        {
            return base.Contain(key, data);
        }
        public bool Exist(S_Element_K key)
        {
            return base.Exist(key);
        }
        /// <summary>
        /// Wraps the id in a key without consulting the table; use Exist to check that the key is
        /// present.
        /// </summary>
        public S_Element_K GetKey(uint id)
        {
            return new S_Element_K(id);
        }
    }
}
