/*
 * Gives typed access to the floor-common table in the model database. Each method casts its
 * S_FloorCommon key and data to object and forwards to the ClassBase method of the same name.
 */
using NORBEVIA.DB.Core.Base;

using DataConverter.Struct;

namespace DataConverter.Class
{
	/// <summary>
	/// FloorCommon에 대한 Class입니다.
	/// </summary>
	public class C_FloorCommon : ClassBase
	{
		#region 생성자
		public C_FloorCommon()
		{
			this.myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(DBPool.ModelDB.Name);
			this.tableName = TableNameDic.FloorCommonTableName;
		}
		#endregion

		#region 메소드
		public bool Add(S_FloorCommon_K key, S_FloorCommon_D data)
		{
			return Add((object)key, (object)data);
		}

		public bool Add(DataConverter.Record.R_FloorCommon rec)
		{
			return Add((object)rec.Key, (object)rec.Data);
		}
		/// <summary>
		/// If the base Get fails, false is returned and data is left as the caller passed it.
		/// Otherwise the stored object is cast to S_FloorCommon_D.
		/// </summary>
		public bool Get(S_FloorCommon_K key, ref S_FloorCommon_D data)
		{
			object _data = new object();
			if (Get((object)key, ref _data) == false) return false;

			data = (S_FloorCommon_D)_data;

			return true;
		}
		public bool Delete(S_FloorCommon_K key)
		{
			return Delete((object)key);
		}
		public bool Delete(S_FloorCommon_K key, bool force)
		{
			// The force flag is not used; this behaves exactly like Delete(key).
			return Delete(key);
		}
		public bool Modify(S_FloorCommon_K key, S_FloorCommon_D data)
		{
			return Modify((object)key, (object)data);
		}
		public bool Contain(S_FloorCommon_K key, S_FloorCommon_D data)
		{
			return Contain((object)key, (object)data);
		}
		public bool Exist(S_FloorCommon_K key)
		{
			return Exist((object)key);
		}
		public S_FloorCommon_K GetKey()
		{
			// Always returns a key constructed with 0, so every call yields the same key value.
			S_FloorCommon_K key = new S_FloorCommon_K(0);

			return key;
		}
		#endregion

	}
}
