/*
 * Wraps a uint column-member key so that keys can be ordered by that value.
 */
using System;
using System.Collections.Generic;
using NORBEVIA.DB.Core.Base;
using System.Collections;

namespace DataConverter.Struct
{
    public struct S_ColumnMember_K : StructKeyBase, IComparer
    {
        uint key;
        public uint Value { get { return this.key; } set { this.key = value; } }

        public S_ColumnMember_K(uint val)
        {
            this.key = val;
        }
        public uint GetKey() { return this.key; }
        /// <summary>
        /// Both arguments must be boxed S_ColumnMember_K values or the cast fails; the instance
        /// itself is not used, and the result follows uint.CompareTo.
        /// </summary>
        public int Compare(object a, object b)
        {
            uint ka = ((S_ColumnMember_K)a).GetKey();
            return ka.CompareTo(((S_ColumnMember_K)b).GetKey());
        }

    }
}
