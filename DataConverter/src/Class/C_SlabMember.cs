using System;
using NORBEVIA.DB.Core;
using NORBEVIA.DB.Core.Base;

namespace DataConverter.Class
{
	///<summary>스래브 Mesh 부재 Class</summary>
	public class  C_SlabMember : ClassBase
	{
		/// <summary>
		/// Holds the last instance created through INSTANCE; nothing else reads it.
		/// </summary>
		static private C_SlabMember _instance = null;

		/// <summary>
		/// A slab table may be absent when SlabDB is not open; in that case this reports zero
		/// records instead of calling the base class without a database.
		/// </summary>
		public virtual int Count()
		{
			if (myDB == null)
			{
				return 0;
			}
			return base.Count();
		}

		/// <summary>
		/// Slab members live in the SlabDB pool, not ModelDB like the other classes shown.
		/// </summary>
		public C_SlabMember()
		{
			myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(DBPool.SlabDB.Name);
			tableName = TableNameDic.SlabMemberTableName;
		}

		static public C_SlabMember INSTANCE
		{
			// A fresh accessor is built on each call, so the database lookup happens every time.
			get
				{
					_instance = new C_SlabMember();
					return _instance;
				}
		}

		#region "=== 추가 ==="
		///<summary>데이터 추가</summary>
		///<param name ="key">Add 키</param>
		///<param name ="data">Add 데이터</param>
		///<pre>key는 항상 유일해야 한다</pre>
		///<post></post>
		public bool Add(DataConverter.Struct.S_SlabMember_K key,
							DataConverter.Struct.S_SlabMember_D data)
		{
			// Forwards to the untyped ClassBase Add; the boxing of key and data is what the base
			// class expects.
			return Add((object)key, (object)data);
		}
		///<summary>데이터 추가</summary>
		///<param name ="rec">Add Record</param>
		///<pre>key는 항상 유일해야 한다</pre>
		///<post>Record의 오류는 FindRecrod함수로 조회해서 알 수 있다.</post>
		public bool Add(DataConverter.Record.R_SlabMember rec)
		{
			return Add(rec.Key,rec.Data);
		}
		#endregion

		#region "=== 조회 ==="
		///<summary>데이터 얻기</summary>
		///<param name ="key">Get 키</param>
		///<param name ="data">ref Get 데이터</param>
		public bool Get(DataConverter.Struct.S_SlabMember_K key,ref DataConverter.Struct.S_SlabMember_D data)
		{
			// Placeholder for the ref output; the base Get replaces it on success.
			Object d = new Object();	
			if (!Get(key, ref d)) return false;			
			// The cast assumes the stored object is an S_SlabMember_D; a different type throws.
			data = (DataConverter.Struct.S_SlabMember_D)d;
			return true;
		}
		#endregion

		#region "=== 삭제 ==="
		///<summary>데이터 삭제</summary>
		///<param name ="key">Delete 키</param>
		///<pre>key는 항상 유일해야 한다</pre>
		///<post>Record의 오류는 FindRecrod함수로 조회해서 알 수 있다.</post>
		public bool Delete(DataConverter.Struct.S_SlabMember_K key)
		{
			return Delete((object)key);
		}

		/// <summary>
		/// The force flag is ignored; this behaves exactly like Delete(key).
		/// </summary>
		public bool Delete(DataConverter.Struct.S_SlabMember_K key,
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
		public bool Modify(DataConverter.Struct.S_SlabMember_K key,
							DataConverter.Struct.S_SlabMember_D data)
		{
			return Modify((object)key, (object)data);
		}
		#endregion

		#region "=== Contain / Exist ===\n	Contain(key, data) 함수는 key와 데이터가 같은 경우만 true\n	Exist(key) 함수는 key가 존재하기만 하면 true"
		///<summary>데이터 비교</summary>
		///<param name ="key">키</param>
		///<param name ="data">키와 비교할 데이터</param>
		///<returns>key의 데이터와 같은경우 true, 다른경우 false</returns>
		public bool Contain(DataConverter.Struct.S_SlabMember_K key,
							DataConverter.Struct.S_SlabMember_D data)
		{
			return Contain((object)key, (object)data);
		}

		///<summary>키 존재 여부 확인</summary>
		///<param name ="key">키</param>
		///<returns>key가 존재하는 경우 true, 다른경우 false</returns>
		public bool Exist(DataConverter.Struct.S_SlabMember_K key)
		{
			return Exist((object)key);
		}
		#endregion

		///<summary>키 만들기</summary>
		public DataConverter.Struct.S_SlabMember_K GetKey(uint id)
		{
			// Wraps a raw id with no range check.
			return new DataConverter.Struct.S_SlabMember_K(id);
		}
	}
}
