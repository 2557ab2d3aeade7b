/*
 * Gives typed access to the isolated footing design table of the design DB. The constructor sets
 * the inherited myDB and tableName to that DB and table. The typed Add, Get, Delete, Modify,
 * Contain and Exist methods cast their key and data structs to Object and pass them to the
 * inherited overloads, so callers work with the S_RcDesignIsoFooting key and data structs.
 * INSTANCE hands out an object bound the same way, and GetKey builds the key struct from a numeric
 * id.
 */
using System;
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;
using DataConverter.Record;
using NORBEVIA.DB.Core;

namespace DataConverter.Class
{
    /// <summary>
    /// Access to the isolated footing design table in the design DB.
    /// </summary>
    public class C_RcDesignIsoFooting : ClassBase
    {
        private static C_RcDesignIsoFooting _instance;
        public C_RcDesignIsoFooting()
        {
            this.myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(DBPool.DesignDB.Name);
            this.tableName = TableNameDic.RcDesignIsoFootingTableName;
        }

        public static C_RcDesignIsoFooting INSTANCE
        {
            get
            {
                // The condition is always true, so every read of INSTANCE builds a new object,
                // stores it in _instance and returns it; a value read earlier stays a separate
                // object.
                if (true)
                {
                    _instance = new C_RcDesignIsoFooting();
                }
            
                return _instance;
            }
        }

        public bool Add(S_RcDesignIsoFooting_K key, S_RcDesignIsoFooting_D data)
        {
            return Add((Object)key, (Object)data);
        }
        public bool Add(R_RcDesignIsoFooting rec)
        {
            return Add((Object)rec.Key, (Object)rec.Data);
        }
        /// <summary>
        /// data is written only when the lookup succeeds; on failure the caller's value is kept.
        /// </summary>
        public bool Get(S_RcDesignIsoFooting_K key, ref S_RcDesignIsoFooting_D data)
        {
            Object tmp = new Object();
            if (false == Get((Object)key, ref tmp))
                return false;
            // The unboxing cast expects an S_RcDesignIsoFooting_D; an object of any other type
            // throws InvalidCastException before data is assigned.
            data = (S_RcDesignIsoFooting_D)tmp;
            return true;
        }
        public bool Delete(S_RcDesignIsoFooting_K key)
        {
            return Delete((Object)key);
        }
        public bool Delete(S_RcDesignIsoFooting_K key, bool force)
        {
            return Delete(key);
        }
        public bool Modify(S_RcDesignIsoFooting_K key, S_RcDesignIsoFooting_D data)
        {
            return Modify((Object)key, (Object)data);
        }
        public bool Contain(S_RcDesignIsoFooting_K key, S_RcDesignIsoFooting_D data)
        {
            return Contain((Object)key, (Object)data);
        }
        public bool Exist(S_RcDesignIsoFooting_K key)
        {
            return Exist((Object)key);
        }
        public S_RcDesignIsoFooting_K GetKey(uint id)
        {
            return new S_RcDesignIsoFooting_K(id);
        }
	}
}
