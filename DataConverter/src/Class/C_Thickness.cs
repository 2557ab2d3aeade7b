/*
 * Gives typed access to the thickness table of the model DB. The constructor sets the inherited
 * myDB and tableName to that DB and table. Each typed method casts its key and data structs to
 * Object and passes them to the inherited overload of the same name. INSTANCE returns an object
 * bound the same way, and GetKey wraps a numeric id in the key struct that the other calls take.
 */
using System;
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;
using DataConverter.Record;
using NORBEVIA.DB.Core;

namespace DataConverter.Class
{
    /// <summary>
    /// Access to the thickness table in the model DB.
    /// </summary>
    public class C_Thickness : ClassBase
    {
        private static C_Thickness _instance;
        public C_Thickness()
        {
            // Unlike the design tables, this one is looked up by the model pool's name.
            this.myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(DBPool.ModelDB.Name);
            this.tableName = TableNameDic.ThicknessTableName;
        }

        public static C_Thickness INSTANCE
        {
            get
            {
                if (true)
                {
                    // The condition is always true, so every read of INSTANCE constructs a fresh
                    // object and overwrites _instance with it.
                    _instance = new C_Thickness();
                }
            
                return _instance;
            }
        }

        public bool Add(S_Thickness_K key, S_Thickness_D data)
        {
            return Add((Object)key, (Object)data);
        }
        public bool Add(R_Thickness rec)
        {
            return Add((Object)rec.Key, (Object)rec.Data);
        }
        /// <summary>
        /// data is written only when the lookup succeeds.
        /// </summary>
        public bool Get(S_Thickness_K key, ref S_Thickness_D data)
        {
            Object tmp = new Object();
            if (false == Get((Object)key, ref tmp))
                return false;
            // The unboxing cast expects an S_Thickness_D; an object of any other type throws
            // InvalidCastException before data is assigned.
            data = (S_Thickness_D)tmp;
            return true;
        }
        public bool Delete(S_Thickness_K key)
        {
            return Delete((Object)key);
        }
        public bool Delete(S_Thickness_K key, bool force)
        {
            return Delete(key);
        }
        public bool Modify(S_Thickness_K key, S_Thickness_D data)
        {
            return Modify((Object)key, (Object)data);
        }
        public bool Contain(S_Thickness_K key, S_Thickness_D data)
        {
            return Contain((Object)key, (Object)data);
        }
        public bool Exist(S_Thickness_K key)
        {
            return Exist((Object)key);
        }
        public S_Thickness_K GetKey(uint id)
        {
            return new S_Thickness_K(id);
        }
	}
}
