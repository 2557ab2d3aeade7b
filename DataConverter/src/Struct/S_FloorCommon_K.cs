/*
 * Wraps a signed floor number as a key, and GetKey maps it to a uint used for ordering.
 */
using System;
using System.Collections.Generic;

using NORBEVIA.DB.Core.Base;

namespace DataConverter.Struct
{
    public struct S_FloorCommon_K : StructKeyBase, System.Collections.IComparer
    {
        int key;

        #region PROPERTY
        public int Value
        {
            get { return key; }
            set { key = value; }
        }
        #endregion

        [System.Obsolete("This Constrouctor is created only for Integrity")]
        public S_FloorCommon_K(int val)
        {
            key = val;
        }
        public uint GetKey()
        {
            // Positive keys pass through. Zero and negatives become 100 minus the key, so 0 gives
            // 100 and -2 gives 102, which places them after floors 1 to 99 in Compare.
            if (key > 0)
            {
                return (uint)key; 
            }
            return (uint)(100 - key);
        }

        public int Compare(object a, object b)
        {
            S_FloorCommon_K aKey = (S_FloorCommon_K)a;
            uint aVal = aKey.GetKey();
            S_FloorCommon_K bKey = (S_FloorCommon_K)b;
            uint bVal = bKey.GetKey();
            return aVal.CompareTo(bVal);
        }
    }
    
}
