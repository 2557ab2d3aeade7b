/*
 * Gives typed access to the meshed slab table, which is read from the slab database rather than
 * the model database. Its members forward meshed slab keys and data structs to the base-class
 * table operations, and Count guards against a database that was not found.
 */
using DataConverter.Struct;
using DataConverter.Record;
using DataConverter.Table;

namespace DataConverter.Class
{
    public class C_MeshedSlab : NORBEVIA.DB.Core.Base.ClassBase
    {
        private static C_MeshedSlab _instance;
        /// <summary>
        /// schema에 의하여 자동 화
        /// </summary>
        public C_MeshedSlab()
        {
            myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(DBPool.SlabDB.Name);
            tableName = TableNameDic.MeshedSlabTableName;
        }

        ///<summary>
        /// 인스턴스
        ///</summary>
        public static C_MeshedSlab INSTANCE
        {
            // Every read builds a new object and stores it in _instance, so two reads return
            // different objects.
            get
            {
                _instance = new C_MeshedSlab();
                return _instance;
            }
        }

        public bool Add(S_MeshedSlab_K key, S_MeshedSlab_D data)
        {
            return base.Add(key, data);
        }

        public bool Add(R_MeshedSlab rec)
        {
            return base.Add(rec.Key, rec.Data);
        }

        /// <summary>
        /// Returns 0 when the slab database lookup in the constructor gave null, instead of calling
        /// the base count.
        /// </summary>
        public override int Count()
        {
            if (myDB == null) return 0;
            return base.Count();
        }

        /// <summary>
        /// On success, the returned object is cast to S_MeshedSlab_D; on failure, data keeps its
        /// incoming value.
        /// </summary>
        public bool Get(S_MeshedSlab_K key, ref S_MeshedSlab_D data)
        {
            object data1 = new object();

            if (!base.Get(key, ref data1))
            {
                return false;
            }
            else
            {
                data = (S_MeshedSlab_D)data1;
                return true;
            }
        }

        public bool Delete(S_MeshedSlab_K key)
        {
            return base.Delete(key);
        }

        public bool Delete(S_MeshedSlab_K key, bool force)
        {
            return Delete(key);
        }

        public bool Modify(S_MeshedSlab_K key, S_MeshedSlab_D data)
        {
            return base.Modify(key, data);
        }

        public bool Contain(S_MeshedSlab_K key, S_MeshedSlab_D data)
        {
            return base.Contain(key, data);
        }

        public bool Exist(S_MeshedSlab_K key)
        {
            return base.Exist(key);
        }

        public S_MeshedSlab_K GetKey(uint id)
        {
            return new S_MeshedSlab_K(id);
        }
    }
}
