/*
 * Stores and fetches wall design records in the design database's wall design table, keyed by
 * S_WallMember_K so each record lines up with a wall member's key; every method forwards to
 * ClassBase.
 */
using NORBEVIA.DB.Core.Base;
using NORBEVIA.DB.Core;


using DataConverter.DBPool;
using DataConverter.Struct;
using DataConverter.Record;

namespace DataConverter.Class
{
    /// <summary>
    /// Wall design data on the design database, keyed by wall member key.
    /// </summary>
    public class C_RcDesignWall : ClassBase
    {
        /// <summary>
        /// Only INSTANCE writes this field, so it holds the accessor most recently handed out.
        /// </summary>
        private static C_RcDesignWall _instance;

        public C_RcDesignWall()
        {
            // ClassBase reads this database and table name on each call.
            myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(DesignDB.Name);
            tableName = TableNameDic.RcDesignWallTableName;
        }

        /// <summary>
        /// Returns a fresh accessor on every access and never reuses the cached field.
        /// </summary>
        public static C_RcDesignWall INSTANCE
        {
            get
            {
                _instance = new C_RcDesignWall();
                return _instance;
            }
        }

        public bool Add(S_WallMember_K key, S_RcDesignWall_D data)
        {
            return base.Add(key, data);
        }
        public bool Add(R_RcDesignWall rec)
        {
            return base.Add(rec.Key, rec.Data);
        }

        /// <summary>
        /// Returns false and leaves data unchanged when base.Get fails; otherwise the stored object
        /// is cast to S_RcDesignWall_D.
        /// </summary>
        public bool Get(S_WallMember_K key, ref S_RcDesignWall_D data)
        {
            object getData = new object();
            if (!base.Get(key, ref getData))
            {
                return false;
            }
            data = (S_RcDesignWall_D)getData;
            return true;
        }
        public bool Delete(S_WallMember_K key)
        {
            return base.Delete(key);
        }
        /// <summary>
        /// The force flag is ignored.
        /// </summary>
        public bool Delete(S_WallMember_K key, bool force)
        {
            return Delete(key);
        }
        public bool Modify(S_WallMember_K key, S_RcDesignWall_D data)
        {
            return base.Modify(key, data);
        }
        public bool Contain(S_WallMember_K key, S_RcDesignWall_D data)
        {
            return base.Contain(key, data);
        }

        public bool Exist(S_WallMember_K key)
        {
            return base.Exist(key);
        }

        /// <summary>
        /// Wraps the id as a wall member key without checking that a design record exists for it.
        /// </summary>
        public S_WallMember_K GetKey(uint id)
        {
            return new S_WallMember_K(id);
        }
    }
}
