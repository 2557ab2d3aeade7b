/*
 * Wraps the node table of the model database with typed add, get, delete, modify, contain and
 * exist calls. It also sorts node keys by their coordinates. SortingNodes reads each node's X and
 * bubble-sorts the keys by it. It then finds runs of keys whose X lies within 0.0001 of the run's
 * first value and bubble-sorts each run by Y. The two private SortingDoubleList overloads move
 * keys and values together, so each value list stays aligned with the keys.
 */
using System.Collections;

using NORBEVIA.DB.Core;
using NORBEVIA.MathLib;

using NORBEVIA.DB.Core.Base;

using DataConverter.DBPool;
using DataConverter.Struct;
using DataConverter.Table;

namespace DataConverter.Class
{
    public class C_Node : ClassBase
    {
        public C_Node()
        {
            myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(ModelDB.Name);
            tableName = TableNameDic.NodeTableName;
        }

        #region public Function
        public bool Add(S_Node_K key, S_Node_D data)
        {
            return Add((object)key, data);
        }

        public bool Add(Record.R_Node rec)
        {
            return Add(rec.Key, rec.Data);
        }

        /// <summary>
        /// Data is overwritten only when the lookup succeeds. Otherwise it keeps the caller's
        /// value.
        /// </summary>
        public bool Get(S_Node_K key, ref S_Node_D data)
        {
            object _data = new object();

            if (Get(key, ref _data))
            {
                data = (S_Node_D)_data;
                return true;
            }

            return false;
        }

        public bool Delete(S_Node_K key)
        {
            return Delete((object)key);
        }

        public bool Delete(S_Node_K key, bool force)
        {
            return Delete(key);
        }

        public bool Modify(S_Node_K key, S_Node_D data)
        {
            return Modify((object)key, (object)data);
        }

        public bool Contain(S_Node_K key, S_Node_D data)
        {
            return Contain((object)key, (object)data);
        }

        public bool Exist(S_Node_K key)
        {
            return Exist((object)key);
        }

        public S_Node_K GetKey(uint id)
        {
            return new S_Node_K(id);
        }
        #endregion

        /// <summary>
        /// Every element of nodeKeys must be an S_Node_K, or the cast throws. The list is cleared
        /// and refilled in sorted order.
        /// </summary>
        public void SortingNodes(ref ArrayList nodeKeys)
        {
            S_Node_K[] nodeKeyArr = new S_Node_K[nodeKeys.Count];
            for (int i = 0; i < nodeKeys.Count; i++) nodeKeyArr[i] = (S_Node_K)nodeKeys[i];

            SortingNodes(ref nodeKeyArr);

            nodeKeys.Clear();
            foreach (S_Node_K key in nodeKeyArr) nodeKeys.Add(key);
        }



        public void SortingNodes(ref S_Node_K[] nodeKeys)
        {
            double eps = .0001;

            // An empty array is returned unchanged.
            if (nodeKeys.Length <= 0) return;

            DoubleList dList1 = new DoubleList();
            DoubleList dList2 = new DoubleList();

            S_Node_D data = new S_Node_D();
            for (int i = 0; i < nodeKeys.Length; i++)
            {
                Get(nodeKeys[i], ref data);
                dList1.Add(data.X);
            }

            // This sort reorders dList1 in place along with the keys, so dList1[i] below is the X
            // of nodeKeys[i].
            SortingDoubleList(dList1, ref nodeKeys);

            // startKey is the one-based index of the current run's first key, with 0 meaning no
            // run has started. nCount is the number of keys in the run so far.
            int startKey = 0;
            int nCount = 0;
            double refValue = 0;
            for (int i = 0; i < nodeKeys.Length; i++)
            {
                double val = dList1[i];
                if (startKey == 0)
                {
                    startKey = i + 1;
                    refValue = val;
                    nCount = 0;
                }

                // Each X is compared with the run's first X, not the previous one. So X values 0,
                // 0.00006 and 0.00012 split into two runs.
                if (val - refValue <= eps) nCount += 1;
                // A run is closed either by the first X past the tolerance, which is not counted
                // in the run, or by the last key. Example: X values 0, 0, 0.00005 and 3 close a
                // run of three at index 3, and those three keys are then ordered by Y.
                if (val - refValue > eps || i == nodeKeys.Length - 1)
                {
                    // Runs of a single key need no Y ordering.
                    if (nCount > 1)
                    {
                        dList2.RemoveAll();
                        for (int j = 0; j < nCount; j++)
                        {
                            Get(nodeKeys[startKey + j - 1], ref data);
                            dList2.Add(data.Y);
                        }

                        SortingDoubleList(dList2, ref nodeKeys, startKey - 1, nCount);
                    }

                    // The key that closed the run starts the next run with a count of one.
                    startKey = i + 1;
                    refValue = val;
                    nCount = 1;
                }
            }
        }

        /// <summary>
        /// Performs an ascending bubble sort. Each pass carries the smallest remaining value to the
        /// front. Ties are never swapped, so equal values keep their order.
        /// </summary>
        private void SortingDoubleList(DoubleList dList, ref S_Node_K[] keyList)
        {
            for (int i = 0; i < dList.Count; i++)
            {
                for (int j = dList.Count - 1; j >= i + 1; j--)
                {
                    double d1 = (double)dList[j];
                    double d2 = (double)dList[j - 1];

                    S_Node_K k1 = keyList[j];
                    S_Node_K k2 = keyList[j - 1];

                    if (d1 < d2)
                    {
                        dList[j] = d2;
                        dList[j - 1] = d1;

                        keyList[j] = k2;
                        keyList[j - 1] = k1;
                    }
                }
            }
        }

        /// <summary>
        /// dList holds the count values for keyList[startKeyIndex] through keyList[startKeyIndex +
        /// count - 1]. Only that slice of keys is reordered.
        /// </summary>
        private void SortingDoubleList(DoubleList dList, ref S_Node_K[] keyList, int startKeyIndex, int count)
        {
            for (int i = 0; i < dList.Count; i++)
            {
                // k is always startKeyIndex + j, which ties each list position to its key.
                // Example: for startKeyIndex 4 and count 3, j = 2 maps to k = 6.
                int k = startKeyIndex + count - 1;
                for (int j = dList.Count - 1; j >= i + 1; j--)
                {
                    double d1 = (double)dList[j];
                    double d2 = (double)dList[j - 1];

                    S_Node_K k1 = keyList[k];
                    S_Node_K k2 = keyList[k - 1];

                    if (d1 < d2)
                    {
                        dList[j] = d2;
                        dList[j - 1] = d1;

                        keyList[k] = k2;
                        keyList[k - 1] = k1;
                    }

                    k--;
                }
            }
        }

    }
}
