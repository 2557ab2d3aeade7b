/*
 * Unsigned integer key for brace-section design records. It is read through Value or GetKey and
 * sorted in ascending order by that number.
 */
using System;
using System.Collections.Generic;
using NORBEVIA.DB.Core.Base;
using System.Collections;

namespace DataConverter.Struct
{
    public struct S_RcDesignBraceSect_K : StructKeyBase, System.Collections.IComparer
    {
        private uint key;
        public uint Value
        {
            get { return key; }
            set { key = value; }
        }

        public S_RcDesignBraceSect_K(uint val)
        {
            key = val;
        }

        public uint GetKey()
        {
            return key;
        }

        /// <summary>
        /// Both arguments must be boxed keys of this type. Any other object throws on the cast, and
        /// a null throws when it is unboxed.
        /// </summary>
        public int Compare(object a, object b)
        {
            S_RcDesignBraceSect_K x = (S_RcDesignBraceSect_K)a;
            
            uint u = x.GetKey();

            return u.CompareTo(((S_RcDesignBraceSect_K) b).GetKey());
        }
    }
}
