/*
 * Gives typed access to the RC column design table in the design database. Rows are keyed by
 * S_ColumnMember_K, the column member key, rather than by a key type of their own. Each method
 * boxes its key and data to Object and defers to the ClassBase method of the same name, which
 * works on the myDB and tableName set in the constructor.
 */
using System;
using Base = NORBEVIA.DB.Core.Base;
using DataConverter.Struct;
using NORBEVIA.DB.Core;
using DataConverter.DBPool;
using DataConverter.Table;

namespace DataConverter.Class
{
    public class C_RcDesignColumn : Base.ClassBase
    {
        static C_RcDesignColumn _instance;
        public C_RcDesignColumn()
        {
            this.myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(DesignDB.Name);
            this.tableName = TableNameDic.RcDesignColumnTableName;
        }

        /// <summary>
        /// Each read builds a new C_RcDesignColumn and overwrites _instance with it, so two reads
        /// return two different objects.
        /// </summary>
        public static C_RcDesignColumn INSTANCE
        {
            get
            {
                _instance = new C_RcDesignColumn();
                return _instance;
            }
        }

        public bool Add(S_ColumnMember_K key, S_RcDesignColumn_D data)
        {
            return Add((Object)key, (Object)data);
        }

        public bool Add(Record.R_RcDesignColumn rec)
        {
            return Add((Object)rec.Key, (Object)rec.Data);
        }
        
        /// <summary>
        /// data keeps its incoming value when the lookup fails; otherwise the boxed result is
        /// unboxed to S_RcDesignColumn_D.
        /// </summary>
        public bool Get(S_ColumnMember_K key, ref S_RcDesignColumn_D data)
        {
            Object ob = new Object();
            if (!Get((Object)key, ref ob))
                return false;
            data = (S_RcDesignColumn_D)ob;
            return true;
        }

        public bool Delete(S_ColumnMember_K key)
        {
            return Delete((Object)key);
        }

        public bool Delete(S_ColumnMember_K key, bool force)
        {
            return Delete((Object)key);
        }

        public bool Modify(S_ColumnMember_K key, S_RcDesignColumn_D data)
        {
            return Modify((Object)key, (Object)data);
        }

        public bool Contain(S_ColumnMember_K key, S_RcDesignColumn_D data)
        {
            return Contain((Object)key, (Object)data);
        }

        public bool Exist(S_ColumnMember_K key)
        {
            return Exist((Object)key);
        }

        /// <summary>
        /// Only wraps the id in a column member key; it does not look the row up.
        /// </summary>
        public S_ColumnMember_K GetKey(uint id)
        {
            return new S_ColumnMember_K(id);
        }
    }
}
