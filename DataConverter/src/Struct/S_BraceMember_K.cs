/*
 * Wraps a brace member's uint key and, as an IComparer, orders keys by that value.
 */
using System;
using System.Collections.Generic;

using NORBEVIA.DB.Core.Base;

namespace DataConverter.Struct
{
    public struct S_BraceMember_K : StructKeyBase, System.Collections.IComparer
    {
        private uint key;
        public uint Value
        {
            set
            {
                key = value;
            }
            get
            {
                return key;
            }
        }

        public S_BraceMember_K(uint val)
        {
            key = val;
        }

        public uint GetKey()
        {
            return key;
        }

        /// <summary>
        /// Both arguments must be boxed S_BraceMember_K values, otherwise the unboxing casts throw.
        /// Example: keys 3 and 7 give a negative result.
        /// </summary>
        public int Compare(object a, object b)
        {
            S_BraceMember_K a1 = (S_BraceMember_K)a;
            uint a1Val = a1.GetKey();
            return a1Val.CompareTo(((S_BraceMember_K)b).GetKey());
        }
    }
}
