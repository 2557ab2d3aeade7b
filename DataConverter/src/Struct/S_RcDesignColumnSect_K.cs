/*
 * Wraps a uint as the key for column design-section records. It orders keys by that value through
 * IComparer, comparing with uint.CompareTo rather than subtraction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NORBEVIA.DB.Core;
using NORBEVIA.DB.Core.Base;

namespace DataConverter.Struct
{
    public struct S_RcDesignColumnSect_K : StructKeyBase, System.Collections.IComparer
    {
        private uint key;

        public uint Value
        {
            get { return key; }
            set { key = value; }
        }

        public S_RcDesignColumnSect_K( uint val )
        {
            key = val;
        }

        public uint GetKey()
        {
            return key;
        }

        /// <summary>
        /// Unboxes both arguments as S_RcDesignColumnSect_K, so a null or mistyped argument throws.
        /// </summary>
        public int Compare( Object a, Object b )
        {
            S_RcDesignColumnSect_K ta = (S_RcDesignColumnSect_K)a;
            uint va = ta.GetKey();
            S_RcDesignColumnSect_K tb = (S_RcDesignColumnSect_K)b;
            return va.CompareTo( tb.GetKey() );
        }
    }
}
