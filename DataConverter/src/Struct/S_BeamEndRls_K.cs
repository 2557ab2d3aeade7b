/*
 * Key for beam end release rows. It wraps one UInt32 id, readable through Value or GetKey, and
 * orders keys by that id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DataConverter.Struct;
using NORBEVIA.DB.Core.Base;
using Base = NORBEVIA.DB.Core.Base;

namespace DataConverter.Struct
{
    public struct S_BeamEndRls_K : Base.StructKeyBase, IComparer
    {
        private UInt32 key;

        public UInt32 Value { get { return key; } set { key = value; } }

        public S_BeamEndRls_K(UInt32 val)
        {
            this.key = val;
        }

        public UInt32 GetKey()
        {
            return this.key;
        }

        /// <summary>
        /// Compares a with b and ignores this instance; both must be boxed S_BeamEndRls_K values,
        /// or the cast throws. Example: ids 3 and 7 give a negative result.
        /// </summary>
        public int Compare(object a, object b)
        {
            S_BeamEndRls_K x_var = (S_BeamEndRls_K)a;
            UInt32 x = x_var.GetKey();
            UInt32 y = ((S_BeamEndRls_K)b).GetKey();
            return x.CompareTo(y);
        }
    }
}
