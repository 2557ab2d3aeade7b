/*
 * Unsigned integer key for wall-thickness design records. It is read through Value or GetKey and
 * sorted in ascending order.
 */
using System;
using System.Collections.Generic;
using NORBEVIA.DB.Core.Base;
using System.Collections;

namespace DataConverter.Struct
{
    public struct S_RcDesignWallThik_K : StructKeyBase, System.Collections.IComparer
    {
        private uint key;
        public uint Value
        {
            get { return key; }
            set { key = value; }
        }

        public S_RcDesignWallThik_K(uint val)
        {
            key = val;
        }

        public uint GetKey()
        {
            return key;
        }

        /// <summary>
        /// Both objects are unboxed as this key type, so mixing key types throws. The result is the
        /// uint CompareTo value: for example, comparing 3 against 7 gives a negative number.
        /// </summary>
        public int Compare(object a, object b)
        {
            S_RcDesignWallThik_K x = (S_RcDesignWallThik_K)a;
            
            uint u = x.GetKey();

            return u.CompareTo(((S_RcDesignWallThik_K) b).GetKey());
        }
    }
}
