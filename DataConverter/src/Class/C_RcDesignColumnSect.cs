/*
 * Gives typed access to the RC column section table of the design DB. The constructor sets the
 * inherited myDB and tableName to that DB and table. Each typed method casts its key and data
 * structs to Object and passes them to the inherited overload of the same name, so callers deal
 * only in the S_RcDesignColumnSect key and data structs. GetKey turns a numeric id into the key
 * struct that the other calls take.
 */
using System;
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;
using DataConverter.Record;
using NORBEVIA.DB.Core;

namespace DataConverter.Class
{
    /// <summary>
    /// Access to the RC column section table in the design DB.
    /// </summary>
    public class C_RcDesignColumnSect : ClassBase
    {
        public C_RcDesignColumnSect()
        {
            // The DB is looked up by the design pool's name, so this class works on the design DB
            // and not the model DB.
            this.myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(DBPool.DesignDB.Name);
            this.tableName = TableNameDic.RcDesignColumnSectTableName;
        }

        public bool Add(S_RcDesignColumnSect_K key, S_RcDesignColumnSect_D data)
        {
            return Add((Object)key, (Object)data);
        }
        public bool Add(R_RcDesignColumnSect rec)
        {
            return Add((Object)rec.Key, (Object)rec.Data);
        }
        /// <summary>
        /// data is written only when the lookup succeeds; otherwise the caller's value is left as
        /// it was.
        /// </summary>
        public bool Get(S_RcDesignColumnSect_K key, ref S_RcDesignColumnSect_D data)
        {
            Object tmp = new Object();
            if (false == Get((Object)key, ref tmp))
                return false;
            // The unboxing cast expects the stored object to be an S_RcDesignColumnSect_D; an
            // object of any other type throws InvalidCastException here, before data is assigned.
            data = (S_RcDesignColumnSect_D)tmp;
            return true;
        }
        public bool Delete(S_RcDesignColumnSect_K key)
        {
            return Delete((Object)key);
        }
        public bool Delete(S_RcDesignColumnSect_K key, bool force)
        {
            return Delete(key);
        }
        public bool Modify(S_RcDesignColumnSect_K key, S_RcDesignColumnSect_D data)
        {
            return Modify((Object)key, (Object)data);
        }
        public bool Contain(S_RcDesignColumnSect_K key, S_RcDesignColumnSect_D data)
        {
            return Contain((Object)key, (Object)data);
        }
        public bool Exist(S_RcDesignColumnSect_K key)
        {
            return Exist((Object)key);
        }

        public S_RcDesignColumnSect_K GetKey(uint id)
        {
            return new S_RcDesignColumnSect_K(id);
        }
    }
}
