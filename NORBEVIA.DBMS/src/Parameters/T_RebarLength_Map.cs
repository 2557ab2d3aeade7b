/*
 * A sorted map from unsigned keys to double lengths, with tolerant equality and binary
 * persistence. Write emits the count and then key/value pairs in ascending key order. Read
 * rebuilds a map from that layout.
 */
using System;
using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Parameters
{
    public class T_RebarLength_Map : System.Collections.Generic.SortedDictionary<uint, double>
    {
        /// <summary>
        /// Maps of different size are unequal; otherwise each key here must exist in obj with an
        /// equal value. Values are compared with NotEquals, not ==.
        /// </summary>
        public bool Equals(T_RebarLength_Map obj)
        {
            if (obj == null)
            {
                return false;
            }
            T_RebarLength_Map pMapinst = (T_RebarLength_Map)obj;
            if (pMapinst == null || pMapinst.Count != this.Count)
            {
                return false;
            }
            foreach (uint it in this.Keys)
            {
                if (!pMapinst.ContainsKey(it) 
                    || NORBEVIA.MathLib.Constants.NotEquals(this[it], pMapinst[it]))
                {
                    return false;
                }
            }
            return true;
        }

        public static T_RebarLength_Map Read(System.IO.BinaryReader myBinaryReader)
        {
            T_RebarLength_Map pMap = new T_RebarLength_Map();
            // Write stores Count as an Int32 and Read takes it back as a UInt32; both are four
            // bytes, so a non-negative count round-trips unchanged.
            uint nNum = myBinaryReader.ReadUInt32();
            for (uint i = 0; i < nNum; i++)
            {
                uint nKey = myBinaryReader.ReadUInt32();
                double dValue = (double)myBinaryReader.ReadDouble();
                // If a key repeats in the stream, its first value is kept and later ones are
                // dropped, so the map can end up smaller than the stored count. For example, the
                // pairs (3, 1.5) and (3, 2.0) give a map with one entry, 3 → 1.5.
                if (!pMap.ContainsKey(nKey))
                {
                    pMap.Add(nKey, dValue);
                }
            }
            return pMap;
        }

        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(this.Count);
            // The base is a SortedDictionary, so keys come out in ascending order and the written
            // order does not depend on insertion order.
            foreach (uint it in this.Keys)
            {
                myBinaryWriter.Write(it);
                myBinaryWriter.Write(this[it]);
            }
        }
    }

}
