/*
 * Gives typed access to slab opening records in one table of the slab database. The constructor
 * binds myDB and tableName, and each typed method passes S_SlabOpening_K keys and S_SlabOpening_D
 * data to the matching ClassBase operation.
 */
using System;

using NORBEVIA.DB.Core.Base;
using NORBEVIA.DB.Core;


using DataConverter.DBPool;
using DataConverter.Struct;
using DataConverter.Record;

namespace DataConverter.Class
{
    public class C_SlabOpening : ClassBase
    {
        private static C_SlabOpening _instance;

        public C_SlabOpening()
        {
            myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(SlabDB.Name);
            tableName = TableNameDic.SlabOpeningTableName;
        }

        public static C_SlabOpening INSTANCE
        {
            // Each read builds a new C_SlabOpening and stores it in _instance, so the database
            // lookup in the constructor runs on every access.
            get
            {
                _instance = new C_SlabOpening();
                return _instance;
            }
        }

        public bool Add(S_SlabOpening_K key, S_SlabOpening_D data)
        {
            return base.Add(key, data);
        }
        public bool Add(R_SlabOpening rec)
        {
            return base.Add(rec.Key, rec.Data);
        }
        public virtual int Count()
        {
            // With no database bound, the count is 0 and the base class is not called.
            if (myDB == null)
            {
                return 0;
            }
            return base.Count();
        }
        public bool Get(S_SlabOpening_K key, ref S_SlabOpening_D data)
        {
            // The placeholder is replaced by the base lookup. On failure, data keeps its incoming
            // value; on success, the result is cast to S_SlabOpening_D.
            object getData = new object();
            if (!base.Get(key, ref getData))
            {
                return false;
            }
            data = (S_SlabOpening_D)getData;
            return true;
        }
        public bool Delete(S_SlabOpening_K key)
        {
            return base.Delete(key);
        }
        public bool Delete(S_SlabOpening_K key, bool force)
        {
            return Delete(key);
        }
        public bool Modify(S_SlabOpening_K key, S_SlabOpening_D data)
        {
            return base.Modify(key, data);
        }
        public bool Contain(S_SlabOpening_K key, S_SlabOpening_D data)
        {
            return base.Contain(key, data);
        }

        public bool Exist(S_SlabOpening_K key)
        {
            return base.Exist(key);
        }

        public S_SlabOpening_K GetKey(uint id)
        {
            return new S_SlabOpening_K(id);
        }
    }

}
