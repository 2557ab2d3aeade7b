/*
 * Project info key that wraps one uint and doubles as an IComparer, ordering keys by that value.
 * It is a struct, so the Value setter changes only the copy it is called on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NORBEVIA.DB.Core.Base;

namespace DataConverter.Struct
{
    /// <summary>
    /// 구조체 : 프로젝트 정보 
    /// </summary>
    public struct S_ProjectInfo_K : StructKeyBase, IComparer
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
        public S_ProjectInfo_K(uint val)
        {
            key = val;
        }
        #endregion // ctor

        public uint GetKey()
        {
            return key;
        }

        /// <summary>
        /// Both arguments are unboxed, so anything other than S_ProjectInfo_K throws. Keys 3 and 7
        /// give a negative result; CompareTo is used, so no subtraction can overflow.
        /// </summary>
        public int Compare(object a, object b)
        {
            S_ProjectInfo_K l1 = (S_ProjectInfo_K)a;
            uint l1_key = l1.GetKey();
            return l1_key.CompareTo(((S_ProjectInfo_K)b).GetKey());
        }
    } // S_ProjectInfo_K
}
