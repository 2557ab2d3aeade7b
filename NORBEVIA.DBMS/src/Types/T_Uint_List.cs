using System.Collections.Generic;
using System.Text;

namespace DBMS.AppDB.DataClass.Types
{
	/// <summary>
	/// unsigned int 에 대한 리스트를 정의한다.
	/// </summary>
	public class T_Uint_List : List<uint> 
	{
#region Constructor
		public T_Uint_List()
		{ 
		}
		/// <summary>
		/// Pre-sizes the list to cap entries to avoid regrowth when the count is known.
		/// </summary>
		public T_Uint_List(int cap) : base (cap)
		{
		
		}
#endregion

#region Methods
		/// <summary>
		/// binary파일로부터 값을 읽어 들인다.
		/// </summary>
		/// <param name="myBinaryReader">binary reader</param>
		public static T_Uint_List Read(System.IO.BinaryReader myBinaryReader)
		{
			// The count is stored as a uint; Write stores it from an int Count, so the two agree
			// for any real list size.
			uint cnt = myBinaryReader.ReadUInt32();
			T_Uint_List data = new T_Uint_List();
			for (int i = 0; i < cnt; i++)
				data.Add(myBinaryReader.ReadUInt32());
			return data;
		}
		/// <summary>
		/// 배열의 차례로 binary파일에 기록한다.
		/// </summary>
		/// <param name="myBinaryWriter">binary writer</param>
		public void Write(System.IO.BinaryWriter myBinaryWriter)
		{
			// Count is an int, so this writes 4 bytes that Read takes back as a uint.
			myBinaryWriter.Write(Count);
			for (int i = 0; i < Count; i++)
				myBinaryWriter.Write(this[i]);
		}

		/// <summary>
		/// 데이터 내용에 대한 문자열로 변형한다.
		/// </summary>
		/// <returns>문자열</returns>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (uint n in this)
			{
				sb.Append(string.Format(" {0},",n));
			}
			// Drops the trailing comma; for [1, 2] the text " 1, 2," becomes " 1, 2". An empty
			// list gives an empty string.
			if (sb.Length > 1) 
				sb = sb.Remove(sb.Length-1,1);
			return sb.ToString(); 
		}
#endregion
	}
}
