/*
 * Wraps a wall member identifier as a uint key. Compare unboxes both objects as S_WallMember_K and
 * orders them numerically, returning 0 for equal values, and throws InvalidCastException when
 * either argument is another type.
 */
using System;
using System.Collections.Generic;

using NORBEVIA.DB.Core.Base;

namespace DataConverter.Struct
{
    public struct S_WallMember_K : StructKeyBase, System.Collections.IComparer
    {
        uint key;

        #region PROPERTY
        public uint Value
        {
            get { return key; }
            set { key = value; }
        }
        #endregion

        public S_WallMember_K(uint val)
        {
            key = val;
        }
        public uint GetKey()
        {
            return key;
        }

        public int Compare(object a, object b)
        {
            S_WallMember_K aKey = (S_WallMember_K)a;
            uint aVal = aKey.GetKey();
            S_WallMember_K bKey = (S_WallMember_K)b;
            uint bVal = bKey.GetKey();
            return aVal.CompareTo(bVal);
        }
    }
}
