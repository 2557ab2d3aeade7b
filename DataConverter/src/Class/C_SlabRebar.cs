/*
 * Typed access to slab rebar rows in the slab database. It binds to that database and table on
 * construction and forwards calls to ClassBase. It adds a Count that returns zero when no database
 * was found, and a static INSTANCE accessor.
 */
using System;
using NORBEVIA.DB.Core.Base;
using DBMS.AppDB;
using NORBEVIA.DB.Core;

namespace DataConverter.Class
{
    public class C_SlabRebar : ClassBase
    {
        #region ctor
		
        /// <summary>
        /// Holds the object most recently created by INSTANCE.
        /// </summary>
        private static C_SlabRebar _instance = null;

        public C_SlabRebar() 
		{
            myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(DBPool.SlabDB.Name);
            tableName =  TableNameDic.SlabRebarTableName;
        }

        /// <summary>
        /// Every read constructs a new C_SlabRebar and replaces _instance, so two reads return
        /// different objects, each repeating the database lookup.
        /// </summary>
        public static C_SlabRebar INSTANCE
        {
            get
            {
                _instance = new C_SlabRebar();
                return _instance;
            }
        }
        #endregion // ctor

        #region public method
        public bool Add(Struct.S_SlabRebar_K key, Struct.S_SlabRebar_D data)
        {
            return base.Add(key, data);
        }

        public bool Add(Record.R_SlabRebar rec)
        {
            return base.Add(rec.Key, rec.Data);
        }

        /// <summary>
        /// When the slab database lookup in the constructor gave null, this returns 0 instead of
        /// calling the base Count. It is virtual, so subclasses may replace it.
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
        /// On a miss this returns false with data unchanged. On a hit the stored object is unboxed
        /// to S_SlabRebar_D, which throws if its type differs.
        /// </summary>
        public bool Get(Struct.S_SlabRebar_K key, ref Struct.S_SlabRebar_D data)
        {
            object bdata = new object();

            if (base.Get(key, ref bdata) == false)
            {
                return false;
            }

            data = (Struct.S_SlabRebar_D)bdata;

            return true;
        }

        public bool Delete(Struct.S_SlabRebar_K key)
        {
            return base.Delete(key);
        }

        public bool Delete(Struct.S_SlabRebar_K key, bool force)
        {
            return Delete(key);
        }

        public bool Modify(Struct.S_SlabRebar_K key, Struct.S_SlabRebar_D data)
        {
            return base.Modify(key, data);
        }

        public bool Contain(Struct.S_SlabRebar_K key, Struct.S_SlabRebar_D data)
        {
            return base.Contain(key, data);
        }

        public bool Exist(Struct.S_SlabRebar_K key)
        {
            return base.Exist(key);
        }

        public Struct.S_SlabRebar_K GetKey(uint id)
        {
            return new Struct.S_SlabRebar_K(id);
        }
        #endregion // public method
    } // C_SlabRebar
}
