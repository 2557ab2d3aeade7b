/*
 * Stores lengths in two levels of sorted maps over a third map type. An outer key fy picks a map
 * keyed by fc, which picks a T_RebarLength_Map searched by rebar diameter. SplTensionRebar keeps
 * one such tree for top rebars and one for normal rebars, answers three-key lookups, and compares
 * and serializes both trees in a fixed order, top first. T_SplTensionRebar_Map holds one
 * SplTensionRebar per int key and hands out the entry for ParaManager's current design material
 * key. Each map's stream form is a 4-byte count followed by key and value pairs, and Read must
 * mirror Write.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DBMS.AppDB.DataClass.Parameters
{
    public class T_FyRebarLength_Map : SortedDictionary<uint, T_FcRebarLength_Map>
    {
        public bool Equals(T_FyRebarLength_Map obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj == null)
            {
                return false;
            }

            T_FyRebarLength_Map pCmpObj = obj;

            // Maps of different size are unequal; otherwise every key here must exist in obj with
            // an equal value.
            if (pCmpObj.Count != this.Count)
            {
                return false;
            }

            // Counts are already equal here, so finding each of this map's keys in obj means both
            // key sets are the same; values are compared through T_FcRebarLength_Map.Equals.
            foreach (uint key in this.Keys)
            {
                if (!pCmpObj.ContainsKey(key)
                    || !this[key].Equals(pCmpObj[key]))
                {
                    return false;
                }
            }

            return true;
        }

        #region 输入/输出

        public static T_FyRebarLength_Map Read(BinaryReader myBinaryReader)
        {
            T_FyRebarLength_Map pMap = new T_FyRebarLength_Map();

            // Write stores Count as an int and Read takes the same four bytes as uint; a duplicate
            // key in the stream makes SortedDictionary.Add throw ArgumentException.
            uint cnt = myBinaryReader.ReadUInt32();

            for (int i = 0; i < cnt; i++)
            {
                pMap.Add(myBinaryReader.ReadUInt32(), T_FcRebarLength_Map.Read(myBinaryReader));
            }

            return pMap;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(this.Count);

            // SortedDictionary enumerates keys in ascending order, so the same content always
            // gives the same bytes.
            foreach (uint key in Keys)
            {
                myBinaryWriter.Write(key);
                this[key].Write(myBinaryWriter);
            }
        }
        #endregion
    }

    public class T_FcRebarLength_Map : SortedDictionary<uint, T_RebarLength_Map>
    {
        public bool Equals(T_FcRebarLength_Map obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj == null)
            {
                return false;
            }

            T_FcRebarLength_Map pCmpObj = obj;

            // Same size and key-by-key check as the outer map.
            if (pCmpObj.Count != this.Count)
            {
                return false;
            }

            foreach (uint key in this.Keys)
            {
                if (!pCmpObj.ContainsKey(key)
                    || !this[key].Equals(pCmpObj[key]))
                {
                    return false;
                }
            }

            return true;
        }

        #region 输入/输出

        public static T_FcRebarLength_Map Read(BinaryReader myBinaryReader)
        {
            T_FcRebarLength_Map pMap = new T_FcRebarLength_Map();

            uint cnt = myBinaryReader.ReadUInt32();

            for (int i = 0; i < cnt; i++)
            {
                // Each value is a nested T_RebarLength_Map read from the stream right after its
                // key.
                pMap.Add(myBinaryReader.ReadUInt32(), T_RebarLength_Map.Read(myBinaryReader));
            }

            return pMap;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(this.Count);

            foreach (uint key in this.Keys)
            {
                myBinaryWriter.Write(key);
                this[key].Write(myBinaryWriter);
            }
        }
        #endregion
    }

    public class SplTensionRebar
    {
        #region 数据

        private T_FyRebarLength_Map _topRebars;
        public T_FyRebarLength_Map TopRebars
        {
            get { return _topRebars; }
            set { _topRebars = value; }
        }

        private T_FyRebarLength_Map _normalRebars;
        public T_FyRebarLength_Map NormalRebars
        {
            get { return _normalRebars; }
            set { _normalRebars = value; }
        }
        #endregion

        public SplTensionRebar()
        {
            _topRebars = new T_FyRebarLength_Map();
            _normalRebars = new T_FyRebarLength_Map();
        }

        public bool GetTopRebarLength(uint fy, uint fc, uint rebarDia, out double length)
        {
            // length is 0 whenever the result is false. Example: if _topRebars holds fy 400 but
            // that entry has no fc 30, the call with (400, 30, 20) stops at the second lookup and
            // returns false with length 0.
            length = 0;

            bool bGet = false;
            T_FcRebarLength_Map pFtmap;
            T_RebarLength_Map pLenMap;
            if (_topRebars.TryGetValue(fy, out pFtmap) && pFtmap.TryGetValue(fc, out pLenMap))
            {
                bGet = pLenMap.TryGetValue(rebarDia, out length);
            }

            return bGet;
        }

        public bool GetNormalRebarLength(uint fy, uint fc, uint rebarDia, out double length)
        {
            length = 0;

            bool bGet = false;
            T_FcRebarLength_Map pFtmap;
            T_RebarLength_Map pLenMap;
            // Same three-step lookup as GetTopRebarLength, run over the normal rebar tree.
            if (_normalRebars.TryGetValue(fy, out pFtmap) && pFtmap.TryGetValue(fc, out pLenMap))
            {
                bGet = pLenMap.TryGetValue(rebarDia, out length);
            }

            return bGet;
        }

        public bool Equals(SplTensionRebar obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj == null)
            {
                return false;
            }

            SplTensionRebar pCmpObj = obj;

            // Resolves to the typed Equals overload of T_FyRebarLength_Map, so the trees are
            // compared key by key rather than by reference.
            if (!this.TopRebars.Equals(pCmpObj.TopRebars))
            {
                return false;
            }
            if (!this.NormalRebars.Equals(pCmpObj.NormalRebars))
            {
                return false;
            }

            return true;
        }

        #region 输入/输出

        public static SplTensionRebar Read(BinaryReader myBinaryReader)
        {
            SplTensionRebar pData = new SplTensionRebar();

            // Top tree first, then normal tree, matching Write.
            pData._topRebars = T_FyRebarLength_Map.Read(myBinaryReader);
            pData._normalRebars = T_FyRebarLength_Map.Read(myBinaryReader);
            return pData;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            _topRebars.Write(myBinaryWriter);
            _normalRebars.Write(myBinaryWriter);
        }
        #endregion
    }

    public class T_SplTensionRebar_Map : Dictionary<int, SplTensionRebar>
    {
        #region 输入/输出
        public static T_SplTensionRebar_Map Read(BinaryReader myBinaryReader)
        {
            // Counts and keys here are int, unlike the uint keys of the rebar maps; a repeated key
            // in the stream makes Add throw.
            T_SplTensionRebar_Map rMap = new T_SplTensionRebar_Map();
            int nCount = myBinaryReader.ReadInt32();
            for (int i = 0; i < nCount; ++i)
            {
                int nKey = myBinaryReader.ReadInt32();
                SplTensionRebar pData = SplTensionRebar.Read(myBinaryReader);
                rMap.Add(nKey, pData);
            }
            return rMap;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(this.Count);

            // Dictionary order is not sorted, so equal content may be written in a different entry
            // order; Read does not depend on that order.
            foreach (int key in this.Keys)
            {
                myBinaryWriter.Write(key);
                this[key].Write(myBinaryWriter);
            }
        }
        #endregion


        #region 当前设计材料号的数据
        /// <summary>
        /// 当前设计材料号的数据
        /// </summary>
        public SplTensionRebar CurrentData
        {
            get
            {
                // Reading CurrentData has a side effect: a missing entry for the current material
                // key is created empty and stays in the map, so a later Write saves it.
                int materialKey = ParaManager.Instance.CurrentDesignMaterialKey;
                if (!ContainsKey(materialKey))
                {
                    Add(materialKey, new SplTensionRebar());
                }

                return this[materialKey];
            }
            set
            {
                // Inserts or replaces the entry, so the stored value is exactly the one passed,
                // null included.
                int materialKey = ParaManager.Instance.CurrentDesignMaterialKey;
                if (ContainsKey(materialKey))
                {
                    this[materialKey] = value;
                }
                else
                {
                    Add(materialKey, value);
                }
            }
        }
        #endregion
        
    }
}
