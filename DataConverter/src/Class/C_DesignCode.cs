/*
 * Typed wrapper for design-code records: each method casts its key and data to Object and hands
 * them to the ClassBase member of the same name, which uses the database handle and table name set
 * in the constructor. Callers normally get an instance through INSTANCE and build the key with
 * GetKey.
 */
using System;
using Base = NORBEVIA.DB.Core.Base;
using DataConverter.Struct;
using NORBEVIA.DB.Core;
using DataConverter.DBPool;
using DataConverter.Table;

namespace DataConverter.Class
{
    /// <summary>
    /// Accessor for the design-code table in the design database.
    /// </summary>
    public class C_DesignCode : Base.ClassBase
    {
        /// <summary>
        /// Holds only the instance made by the most recent INSTANCE read.
        /// </summary>
        static C_DesignCode _instance;
        public C_DesignCode()
        {
            // The database is looked up once here, so an instance keeps whatever GetDB returned at
            // construction.
            this.myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(DesignDB.Name);
            this.tableName = TableNameDic.DesignCodeTableName;
        }

        /// <summary>
        /// Each access creates a new instance bound to the current design database.
        /// </summary>
        public static C_DesignCode INSTANCE
        {
            get
            {
                _instance = new C_DesignCode();
                return _instance;
            }
        }

        public bool Add(S_DesignCode_K key, S_DesignCode_D data)
        {
            return Add((Object)key, (Object)data);
        }

        public bool Add(Record.R_DesignCode rec)
        {
            return Add((Object)rec.Key, (Object)rec.Data);
        }

        public bool Get(S_DesignCode_K key, ref S_DesignCode_D data)
        {
            // ob is only a placeholder for the base Get to fill; data is written after a
            // successful lookup, so on false the caller's value is unchanged.
            Object ob = new Object();
            if (!Get((Object)key, ref ob))
                return false;
            // The cast throws InvalidCastException if the stored value is not an S_DesignCode_D.
            data = (S_DesignCode_D)ob;
            return true;
        }

        public bool Delete(S_DesignCode_K key)
        {
            return Delete((Object)key);
        }

        /// <summary>
        /// force is not passed on, so this behaves exactly like Delete(key).
        /// </summary>
        public bool Delete(S_DesignCode_K key, bool force)
        {
            return Delete((Object)key);
        }

        public bool Modify(S_DesignCode_K key, S_DesignCode_D data)
        {
            return Modify((Object)key, (Object)data);
        }

        public bool Contain(S_DesignCode_K key, S_DesignCode_D data)
        {
            return Contain((Object)key, (Object)data);
        }

        public bool Exist(S_DesignCode_K key)
        {
            return Exist((Object)key);
        }

        /// <summary>
        /// The design code is a single record, always stored under key 1.
        /// </summary>
        public S_DesignCode_K GetKey()
        {
            return new S_DesignCode_K(1);
        }
    }
}
