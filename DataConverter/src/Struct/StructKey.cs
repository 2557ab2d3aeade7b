using System;
using System.Collections.Generic;
using System.Collections;
using NORBEVIA.DB.Core;
using NORBEVIA.DB.Core.Base;

namespace DataConverter.Struct
{
	///<summary>배근코드 Key</summary>
	public struct S_DesignCode_K : StructKeyBase, IComparer
	{
		/// <summary>
		/// Design code key; it is stored and compared as given, with no offset.
		/// </summary>
		private uint key;
		public uint Value {get { return key;} set { key = value; }}

		public S_DesignCode_K(uint val)
		{
			key = val;
		}
		public uint GetKey() {return key;}
		/// <summary>
		/// Orders keys by raw value; both arguments must be S_DesignCode_K or the cast throws.
		/// </summary>
		public int Compare(Object a, Object b) 
		{
			S_DesignCode_K xval = (S_DesignCode_K)a;
			uint data = xval.GetKey();
			return data.CompareTo(((S_DesignCode_K)b).GetKey());
		} 
	}

	///<summary>층 Key</summary>
	///<remarks>모델의 키는 story number 이므로 instant 내에서는 각 층별로 Unique 함.
	///층 합병(split 등)으로 인하여 지하1층과 1층이 합쳐지면 
	///-1층의 Key는 -1이 되는데 지상 -1층과 story -1이 같으므로 음의 story가 있을 경우는 100을
	///더해서 음수가 없도록 한다.</remarks>
	public struct S_Floor_K : StructKeyBase, IComparer
	{
		/// <summary>
		/// Story number as entered: positive above ground, zero or negative for basements.
		/// </summary>
		private int key;
		public int Value {get { return key;} set { key = value; }}

		public S_Floor_K(int val)
		{
			key = val;
		}
		/// <summary>
		/// Maps stories to unsigned keys that sort by height: story 1 gives 101, story 3 gives 103,
		/// story 0 gives 101, story -1 gives 100, story -2 gives 99. Stories 0 and 1 therefore
		/// share the key 101, and stories below -101 would underflow the uint.
		/// </summary>
		public uint GetKey()
		{
			if (key > 0) return (uint)(key+100);

			return (uint)(101 - System.Math.Abs(key));
		}
		/// <summary>
		/// Signed form of GetKey. It gives the same values for stories down to -101, for example
		/// 101 + (-2) = 99, and it stays signed below that.
		/// </summary>
		public int GetKeyInt()
		{
			if (key > 0) return key+100;

			return 101+key;
		}
		/// <summary>
		/// The story that lies steps storeys from this one toward other, counted by GetKeyInt, so
		/// story 0 is skipped: from story 1 toward -2, one step gives -1.
		/// </summary>
		public int StepToward(S_Floor_K other, int steps)
		{
			int k = GetKeyInt() + (key > other.key ? -steps : steps);
			return k > 100 ? k - 100 : k - 101;
		}
		/// <summary>
		/// Sorts floors by their shifted key, so basements come before story 1.
		/// </summary>
		public int Compare(Object a, Object b) 
		{
			S_Floor_K xval = (S_Floor_K)a;
			uint data = xval.GetKey();
			return data.CompareTo(((S_Floor_K)b).GetKey());
		} 
	}
}
