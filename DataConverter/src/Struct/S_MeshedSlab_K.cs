/*
 * Wraps a meshed slab identifier as a uint key with Value, GetKey and a constructor. Compare
 * unboxes both arguments as S_MeshedSlab_K and returns the uint comparison, so 7 against 2 gives a
 * positive result.
 */
using System;
using System.Collections.Generic;

using NORBEVIA.DB.Core.Base;

namespace DataConverter.Struct
{
    public struct S_MeshedSlab_K : StructKeyBase, System.Collections.IComparer
    {
        uint key;

        #region PROPERTY
        public uint Value
        {
            get { return key; }
            set { key = value; }
        }
        #endregion

        public S_MeshedSlab_K(uint val)
        {
            key = val;
        }
        public uint GetKey()
        {
            return key;
        }

        public int Compare(object a, object b)
        {
            S_MeshedSlab_K aKey = (S_MeshedSlab_K)a;
            uint aVal = aKey.GetKey();
            S_MeshedSlab_K bKey = (S_MeshedSlab_K)b;
            uint bVal = bKey.GetKey();
            return aVal.CompareTo(bVal);
        }
    }
}
