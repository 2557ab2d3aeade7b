/*
 * Wraps a beam member identifier as a uint key. Compare unboxes both objects as S_BeamMember_K and
 * orders them by the number, so 3 sorts before 10 and equal values return 0; any other argument
 * type throws InvalidCastException.
 */
using System;
using System.Collections.Generic;

using NORBEVIA.DB.Core.Base;

namespace DataConverter.Struct
{
    public struct S_BeamMember_K : StructKeyBase, System.Collections.IComparer
    {
        uint key;

        #region PROPERTY
        public uint Value
        {
            get { return key; }
            set { key = value; }
        }
        #endregion

        public S_BeamMember_K(uint val)
        {
            key = val;
        }
        public uint GetKey()
        {
            return key;
        }

        public int Compare(object a, object b)
        {
            S_BeamMember_K aKey = (S_BeamMember_K)a;
            uint aVal = aKey.GetKey();
            S_BeamMember_K bKey = (S_BeamMember_K)b;
            uint bVal = bKey.GetKey();
            return aVal.CompareTo(bVal);
        }
    }
}
