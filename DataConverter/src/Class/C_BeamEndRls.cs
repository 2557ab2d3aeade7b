/*
 * Gives typed access to the beam end release table of the model database. Each method casts its
 * S_BeamEndRls_K key and S_BeamEndRls_D data to Object and passes them to the ClassBase method of
 * the same name. That method does the storage work against the myDB and tableName set in the
 * constructor.
 */
using System;
using Base = NORBEVIA.DB.Core.Base;
using DataConverter.Struct;
using NORBEVIA.DB.Core;
using DataConverter.DBPool;
using DataConverter.Table;

namespace DataConverter.Class
{
    public class C_BeamEndRls : Base.ClassBase
    {
        public C_BeamEndRls()
        {
            this.myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(ModelDB.Name);
            this.tableName = TableNameDic.BeamEndRlsTableName;
        }

        public bool Add(S_BeamEndRls_K key, S_BeamEndRls_D data)
        {
            return Add((Object)key, (Object)data);
        }

        public bool Add(Record.R_BeamEndRls rec)
        {
            return Add((Object)rec.Key, (Object)rec.Data);
        }

        /// <summary>
        /// On a failed lookup, data keeps the value the caller passed in. On success the boxed
        /// result is unboxed, so a stored value of another type would throw InvalidCastException.
        /// </summary>
        public bool Get(S_BeamEndRls_K key, ref S_BeamEndRls_D data)
        {
            Object ob = new Object();
            if (!Get((Object)key, ref ob))
                return false;
            data = (S_BeamEndRls_D)ob;
            return true;
        }

        public bool Delete(S_BeamEndRls_K key)
        {
            return Delete((Object)key);
        }

        public bool Delete(S_BeamEndRls_K key, bool force)
        {
            return Delete((Object)key);
        }

        public bool Modify(S_BeamEndRls_K key, S_BeamEndRls_D data)
        {
            return Modify((Object)key, (Object)data);
        }

        public bool Contain(S_BeamEndRls_K key, S_BeamEndRls_D data)
        {
            return Contain((Object)key, (Object)data);
        }

        public bool Exist(S_BeamEndRls_K key)
        {
            return Exist((Object)key);
        }

        /// <summary>
        /// Only wraps the id in a key and does not check that a row exists; use Exist for that.
        /// </summary>
        public S_BeamEndRls_K GetKey(uint id)
        {
            return new S_BeamEndRls_K(id);
        }
    }
}
