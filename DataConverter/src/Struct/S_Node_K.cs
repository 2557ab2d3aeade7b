/*
 * Wraps a uint as the node key and orders keys by that value through IComparer.
 */
using System;
using System.Collections;
using NORBEVIA.DB.Core;
using NORBEVIA.DB.Core.Base;

namespace DataConverter.Struct
{
	public struct S_Node_K : StructKeyBase, IComparer
	{
		private uint key;

		public uint Value
		{
			get { return key; }
			set { key = value; }
		}

		public S_Node_K(uint val)
		{
			key = val;
		}

		public uint GetKey()
		{
			return key;
		}

		/// <summary>
		/// Throws if either argument is not a boxed S_Node_K.
		/// </summary>
		public int Compare(Object a, Object b)
		{
			S_Node_K ta = (S_Node_K)a;
			uint va = ta.GetKey();
			S_Node_K tb = (S_Node_K)b;
			return va.CompareTo(tb.GetKey());
		}
	}
}
