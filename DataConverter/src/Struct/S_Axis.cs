/*
 * Defines the key and data structs for an axis. The key wraps a uint and orders keys by that
 * value, and the data holds a name plus start and end node keys.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using NORBEVIA.DB.Core.Base;

namespace DataConverter.Struct
{
    public struct S_Axis_K : StructKeyBase, System.Collections.IComparer
    {
        uint key;

        #region PROPERTY
        public uint Value
        {
            get { return key; }
            set { key = value; }
        }
        #endregion

        public S_Axis_K(uint val)
        {
            key = val;
        }
        public uint GetKey()
        {
            return key;
        }

        public int Compare(object a, object b)
        {
            // Both arguments are unboxed as S_Axis_K, so any other type throws
            // InvalidCastException.
            S_Axis_K aKey = (S_Axis_K)a;
            uint aVal = aKey.GetKey();
            S_Axis_K bKey = (S_Axis_K)b;
            uint bVal = bKey.GetKey();
            return aVal.CompareTo(bVal);
        }
    }

    public struct S_Axis_D
    {
        string name;
        public S_Node_K StartNodeKey;
        public S_Node_K EndNodeKey;

        public string Name
        {
            get
            {
                // A default struct has a null name, which reads back as an empty string.
                if (name != null)
                {
                    return name;
                }
                return "";
            }
            set { name = value; }
        }
    }
}
