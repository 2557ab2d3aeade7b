/*
 * Section key holding one uint. Value and GetKey read the same field, and Compare orders two boxed
 * keys by it, so sorting follows the numeric id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NORBEVIA.DB.Core.Base;

namespace DataConverter.Struct
{
    /// <summary>
    /// 구조체 : 단면 규격 
    /// </summary>
    public struct S_Section_K : StructKeyBase, IComparer
    {
        #region attribute
        private uint key;        
        #endregion // attribute

        #region properties
        public uint Value
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }
        #endregion // properties

        #region ctor
        public S_Section_K(uint val)
        {
            key = val;
        }
        #endregion // ctor

        public uint GetKey()
        {
            return key;
        }

        /// <summary>
        /// Arguments must be boxed S_Section_K values, otherwise the cast throws. Equal ids give 0,
        /// and 5 against 9 gives a negative result.
        /// </summary>
        public int Compare(object a, object b)
        {
            S_Section_K l1 = (S_Section_K)a;
            uint l1_key = l1.GetKey();
            return l1_key.CompareTo(((S_Section_K)b).GetKey());
        }
    } // S_Section_K
}
