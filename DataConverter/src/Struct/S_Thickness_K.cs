/*
 * Thickness key holding one uint id. The setter changes only the struct copy it is used on, and
 * the IComparer orders keys by ascending id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NORBEVIA.DB.Core.Base;

namespace DataConverter.Struct
{
    /// <summary>
    /// 구조체 : 두께 규격 
    /// </summary>
    public struct S_Thickness_K : StructKeyBase, IComparer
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
        public S_Thickness_K(uint val)
        {
            key = val;
        }
        #endregion // ctor

        public uint GetKey()
        {
            return key;
        }

        /// <summary>
        /// Casts both objects to S_Thickness_K, which throws for other types. Ids 4 and 4 return 0,
        /// and 1 against 8 returns a negative result.
        /// </summary>
        public int Compare(object a, object b)
        {
            S_Thickness_K l1 = (S_Thickness_K)a;
            uint l1_key = l1.GetKey();
            return l1_key.CompareTo(((S_Thickness_K)b).GetKey());
        }
    } // S_Thickness_K
}
