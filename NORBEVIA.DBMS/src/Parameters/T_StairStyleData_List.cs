using System;
using System.Collections;

namespace DBMS.AppDB.DataClass.Parameters
{
	/// <summary>
	/// 계단 스타일 데이터 리스트 클래스.
	/// </summary>
	public class T_StairStyleData_List : DictionaryBase
	{
		/// <summary>
		/// Index 접근을 위한 변수 설정.
		/// </summary>
		public StairStyleData this[string key]
		{
			get { return (StairStyleData)Dictionary[key]; }
			set { Dictionary[key] = value; }
		}

		/// <summary>
		/// 파라미터가 있는 Add 함수.
		/// </summary>
		/// <param name="key">ID</param><param name="value">계단 스타일 데이터</param>
		public void Add(string key, StairStyleData value)
		{
			// Add replaces an existing entry instead of throwing on a duplicate key, so the last
			// value stored for an ID wins.
			if(Dictionary.Contains(key)== true)
				Dictionary.Remove(key);

			Dictionary.Add(key, value);
		}

		/// <summary>
		/// 해당 ID의 데이터를 삭제함.
		/// </summary>
		/// <param name="key">ID</param>
		public void Remove(string key)
		{
			Dictionary.Remove(key);
		}

		/// <summary>
		/// 해당 ID가 있는지 확인하기 위한 함수.
		/// </summary>
		/// <param name="key">계단 스타일 ID</param>
		public bool Contains(string key)
		{
			return Dictionary.Contains(key);
		}
	}
}
