using System;
using NORBEVIA.DB.Core;
using NORBEVIA.DB.Core.Base;

namespace DataConverter.Class
{
	///<summary>엑셀파일 불러오기 정보 Class</summary>
	public class  C_ProjectInfo : ClassBase
	{
		/// <summary>
		/// Project info is stored in ModelDB under ProjectInfoTable.
		/// </summary>
		public C_ProjectInfo()
		{
			myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(DBPool.ModelDB.Name);
			tableName = TableNameDic.ProjectInfoTableName;
		}

		#region "=== 추가 ==="
		///<summary>데이터 추가</summary>
		///<param name ="key">Add 키</param>
		///<param name ="data">Add 데이터</param>
		///<pre>key는 항상 유일해야 한다</pre>
		///<post></post>
		public bool Add(DataConverter.Struct.S_ProjectInfo_K key,
							DataConverter.Struct.S_ProjectInfo_D data)
		{
			// Adds through the untyped base method; the key must not already exist.
			return Add((object)key, (object)data);
		}
		///<summary>데이터 추가</summary>
		///<param name ="rec">Add Record</param>
		///<pre>key는 항상 유일해야 한다</pre>
		///<post>Record의 오류는 FindRecrod함수로 조회해서 알 수 있다.</post>
		public bool Add(DataConverter.Record.R_ProjectInfo rec)
		{
			// Splits the record into its key and data.
			return Add(rec.Key,rec.Data);
		}
		#endregion

		#region "=== 조회 ==="
		///<summary>데이터 얻기</summary>
		///<param name ="key">Get 키</param>
		///<param name ="data">ref Get 데이터</param>
		public bool Get(DataConverter.Struct.S_ProjectInfo_K key,ref DataConverter.Struct.S_ProjectInfo_D data)
		{
			// Placeholder for the ref output; it is overwritten only when Get succeeds.
			Object d = new Object();	
			if (!Get(key, ref d)) return false;			
			// The cast requires the stored value to be an S_ProjectInfo_D.
			data = (DataConverter.Struct.S_ProjectInfo_D)d;
			return true;
		}
		#endregion

		#region "=== 삭제 ==="
		///<summary>데이터 삭제</summary>
		///<param name ="key">Delete 키</param>
		///<pre>key는 항상 유일해야 한다</pre>
		///<post>Record의 오류는 FindRecrod함수로 조회해서 알 수 있다.</post>
		public bool Delete(DataConverter.Struct.S_ProjectInfo_K key)
		{
			return Delete((object)key);
		}

		/// <summary>
		/// force is not used; this is the same as Delete(key).
		/// </summary>
		public bool Delete(DataConverter.Struct.S_ProjectInfo_K key,
						bool force)
		{
			return Delete(key);
		}
		#endregion

		#region "=== 변경 ==="
		///<summary>데이터 변경</summary>
		///<param name ="key">Modify 키</param>
		///<param name ="data">Modify 데이터</param>
		///<pre>key는 항상 유일해야 한다</pre>
		///<post>Record의 오류는 FindRecrod함수로 조회해서 알 수 있다.</post>
		public bool Modify(DataConverter.Struct.S_ProjectInfo_K key,
							DataConverter.Struct.S_ProjectInfo_D data)
		{
			return Modify((object)key, (object)data);
		}
		#endregion

		#region "=== Contain / Exist ===\n	Contain(key, data) 함수는 key와 데이터가 같은 경우만 true\n	Exist(key) 함수는 key가 존재하기만 하면 true"
		///<summary>데이터 비교</summary>
		///<param name ="key">키</param>
		///<param name ="data">키와 비교할 데이터</param>
		///<returns>key의 데이터와 같은경우 true, 다른경우 false</returns>
		public bool Contain(DataConverter.Struct.S_ProjectInfo_K key,
							DataConverter.Struct.S_ProjectInfo_D data)
		{
			return Contain((object)key, (object)data);
		}

		///<summary>키 존재 여부 확인</summary>
		///<param name ="key">키</param>
		///<returns>key가 존재하는 경우 true, 다른경우 false</returns>
		public bool Exist(DataConverter.Struct.S_ProjectInfo_K key)
		{
			return Exist((object)key);
		}
		#endregion

		///<summary>키 만들기</summary>
		public DataConverter.Struct.S_ProjectInfo_K GetKey(uint id)
		{
			// Builds a key directly from the id, without validation.
			return new DataConverter.Struct.S_ProjectInfo_K(id);
		}
	}
}
