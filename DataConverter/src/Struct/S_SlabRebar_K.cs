using System;
using System.Collections.Generic;
using System.Collections;
using NORBEVIA.DB.Core;
using DataConverter.DBPool;

using NORBEVIA.DB.Core.Base;

namespace DataConverter.Struct
{
    /// <summary>
    /// The class stores key for SlabRebar Database
    /// </summary>
    public struct S_SlabRebar_K : StructKeyBase, IComparer
    {
        private UInt32 key;

        /// <summary>
        /// The data of the key
        /// </summary>
        public UInt32 Value
        {
            get { return key; }
            set { key = value; }
        }

        /// <summary>
        /// The constructor
        /// </summary>
        public S_SlabRebar_K(UInt32 val)
        {
            key = val;
        }
        public UInt32 GetKey()
        {
            return key;
        }

        /// <summary>
        /// Orders keys by their unsigned value alone. Both arguments must box this key type, or the
        /// cast throws.
        /// </summary>
        public int Compare(object a, object b)
        {
            S_SlabRebar_K strA = (S_SlabRebar_K)a;
            UInt32 strAKey = strA.GetKey();

            int strCompare = strAKey.CompareTo(((S_SlabRebar_K)b).GetKey());

            return strCompare;
        }
    }
}
