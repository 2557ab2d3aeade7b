/*
 * Gives typed access to floor load boundary records in one table of the model database. The
 * constructor resolves the database through the DBMS singleton and stores the table name, which
 * every later base call relies on. Add, Get, Delete, Modify, Contain and Exist each cast their
 * typed arguments to object and forward to the matching ClassBase method. Get unboxes the result
 * into the caller's struct only after a successful lookup.
 */
using NORBEVIA.DB.Core;
using NORBEVIA.DB.Core.Base;
using DataConverter.Record;
using DataConverter.Struct;

namespace DataConverter.Class
{
    public class C_FloorLoadBoundary : ClassBase
    {
        public C_FloorLoadBoundary()
        {
            myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(DBPool.ModelDB.Name);
            tableName = TableNameDic.FloorLoadBoundaryTableName;
        }

        public bool Add(S_FloorLoadBoundary_K key, S_FloorLoadBoundary_D data)
        {
            return Add((object)key, (object)data);
        }

        public bool Add(R_FloorLoadBoundary rec)
        {
            return Add((object)rec.Key, (object)rec.Data);
        }

        public bool Get(S_FloorLoadBoundary_K key, ref S_FloorLoadBoundary_D data)
        {
            object data_Obj = new object();
            // If the lookup fails, false is returned before the cast, so data is not overwritten
            // and no invalid cast is attempted.
            if (!Get((object)key, ref data_Obj)) return false;
            data = (S_FloorLoadBoundary_D)data_Obj;

            return true;
        }

        public bool Delete(S_FloorLoadBoundary_K key)
        {
            return Delete((object)key);
        }

        public bool Delete(S_FloorLoadBoundary_K key, bool force)
        {
            return Delete(key);
        }

        public bool Modify(S_FloorLoadBoundary_K key, S_FloorLoadBoundary_D data)
        {
            return Modify((object)key, (object)data);
        }

        public bool Contain(S_FloorLoadBoundary_K key, S_FloorLoadBoundary_D data)
        {
            return Contain((object)key, (object)data);
        }

        public bool Exist(S_FloorLoadBoundary_K key)
        {
            return Exist((object)key);
        }

        /// <summary>
        /// Wraps the id in a key struct without checking that such a record exists.
        /// </summary>
        public S_FloorLoadBoundary_K GetKey(uint id)
        {
            return new S_FloorLoadBoundary_K(id);
        }

    }
}
