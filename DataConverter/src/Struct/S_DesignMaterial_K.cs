/*
 * Wraps a uint as the design-material key and orders keys by that value through IComparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NORBEVIA.DB.Core;
using NORBEVIA.DB.Core.Base;

namespace DataConverter.Struct
{
   public struct S_DesignMaterial_K : StructKeyBase, System.Collections.IComparer
    {
        private uint key;

        public uint Value
        {
            get { return key; }
            set { key = value; }
        }

        public S_DesignMaterial_K( uint val )
        {
            key = val;
        }

        public uint GetKey()
        {
            return key;
        }

        /// <summary>
        /// Both arguments are unboxed as S_DesignMaterial_K, so any other type throws
        /// InvalidCastException and null throws NullReferenceException. For example, key 1 against
        /// key 4000000000 compares as negative.
        /// </summary>
        public int Compare( Object a, Object b )
        {
            S_DesignMaterial_K ta = (S_DesignMaterial_K)a;
            uint va = ta.GetKey();
            S_DesignMaterial_K tb = (S_DesignMaterial_K)b;
            return va.CompareTo( tb.GetKey() );
        }
    }
}
