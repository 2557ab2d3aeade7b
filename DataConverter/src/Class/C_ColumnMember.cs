/*
 * Gives typed access to column member records in one table of the model database. The constructor
 * binds the instance to that database and table, and every later call depends on that binding.
 * Each method casts its typed key, data or record to object and calls the base-class operation of
 * the same name. Get copies the boxed result back into the caller's struct only when the base
 * lookup succeeds.
 */
using NORBEVIA.DB.Core;
using NORBEVIA.DB.Core.Base;
using DataConverter.Record;
using DataConverter.Struct;

namespace DataConverter.Class
{
    public class C_ColumnMember : ClassBase
    {
        public C_ColumnMember()
        {
            myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(DBPool.ModelDB.Name);
            tableName = TableNameDic.ColumnMemberTableName;
        }

        public bool Add(S_ColumnMember_K key, S_ColumnMember_D data)
        {
            return Add((object)key, (object)data);
        }

        public bool Add(R_ColumnMember rec)
        {
            return Add((object)rec.Key, (object)rec.Data);
        }

        /// <summary>
        /// The base Get fills a boxed object by reference. It is unboxed into data only on success,
        /// so on false the caller's data is left as it was.
        /// </summary>
        public bool Get(S_ColumnMember_K key, ref S_ColumnMember_D data)
        {
            object data_Obj = new object();
            if (!Get((object)key, ref data_Obj)) return false;
            data = (S_ColumnMember_D)data_Obj;

            return true;
        }

        public bool Delete(S_ColumnMember_K key)
        {
            return Delete((object)key);
        }

        public bool Delete(S_ColumnMember_K key, bool force)
        {
            return Delete(key);
        }

        public bool Modify(S_ColumnMember_K key, S_ColumnMember_D data)
        {
            return Modify((object)key, (object)data);
        }

        public bool Contain(S_ColumnMember_K key, S_ColumnMember_D data)
        {
            return Contain((object)key, (object)data);
        }

        public bool Exist(S_ColumnMember_K key)
        {
            return Exist((object)key);
        }

        /// <summary>
        /// Builds a key straight from the id, with no database lookup, so the key may name a record
        /// that does not exist.
        /// </summary>
        public S_ColumnMember_K GetKey(uint id)
        {
            return new S_ColumnMember_K(id);
        }
    }
}
