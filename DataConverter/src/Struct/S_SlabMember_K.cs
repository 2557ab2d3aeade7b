/*
 * Key for slab member rows. It wraps one UInt32 id, readable through Value or GetKey, and orders
 * keys by that id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NORBEVIA.DB.Core.Base;
using Base = NORBEVIA.DB.Core.Base;

namespace DataConverter.Struct
{
    public struct S_SlabMember_K : Base.StructKeyBase, IComparer
    {
        private UInt32 key;

        public UInt32 Value { get { return key; } set { key = value; } }

        public S_SlabMember_K(UInt32 val)
        {
            this.key = val;
        }

        public UInt32 GetKey()
        {
            return this.key;
        }

        /// <summary>
        /// Compares a with b and ignores this instance; both must be boxed S_SlabMember_K values,
        /// or the cast throws. Example: ids 9 and 2 give a positive result.
        /// </summary>
        public int Compare(object a, object b)
        {
            S_SlabMember_K x_var = (S_SlabMember_K)a;
            UInt32 x = x_var.GetKey();
            UInt32 y = ((S_SlabMember_K)b).GetKey();
            return x.CompareTo(y);
        }
    }
}
