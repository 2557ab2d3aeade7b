/*
 * Typed access to RC wall thickness design rows in the design database. The constructor binds to
 * the DesignDB registration and the wall thickness table. Each method then forwards its
 * S_RcDesignWallThik_K key, and data where given, to ClassBase and returns the base result.
 */
using NORBEVIA.DB.Core.Base;
using DBMS.AppDB;
using NORBEVIA.DB.Core;

namespace DataConverter.Class
{
    public class C_RcDesignWallThik : ClassBase
    {
        #region ctor
        public C_RcDesignWallThik() 
		{
            // The lookup depends on DesignDB having registered itself under its Name before this
            // constructor runs.
            myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(DBPool.DesignDB.Name);
            tableName =  TableNameDic.RcDesignWallThikTableName;
        }
        #endregion // ctor

        #region public method
        public bool Add(Struct.S_RcDesignWallThik_K key, Struct.S_RcDesignWallThik_D data)
        {
            return base.Add(key, data);
        }

        public bool Add(Record.R_RcDesignWallThik rec)
        {
            return base.Add(rec.Key, rec.Data);
        }

        /// <summary>
        /// Fetches the row into an object, then unboxes it into data only when the base lookup
        /// reports success.
        /// </summary>
        public bool Get(Struct.S_RcDesignWallThik_K key, ref Struct.S_RcDesignWallThik_D data)
        {
            object bdata = new object();

            if (base.Get(key, ref bdata) == false)
            {
                return false;
            }

            // Unboxing throws if the table holds something other than S_RcDesignWallThik_D under
            // this key.
            data = (Struct.S_RcDesignWallThik_D)bdata;

            return true;
        }

        public bool Delete(Struct.S_RcDesignWallThik_K key)
        {
            return base.Delete(key);
        }

        public bool Delete(Struct.S_RcDesignWallThik_K key, bool force)
        {
            return Delete(key);
        }

        public bool Modify(Struct.S_RcDesignWallThik_K key, Struct.S_RcDesignWallThik_D data)
        {
            return base.Modify(key, data);
        }

        public bool Contain(Struct.S_RcDesignWallThik_K key, Struct.S_RcDesignWallThik_D data)
        {
            return base.Contain(key, data);
        }

        public bool Exist(Struct.S_RcDesignWallThik_K key)
        {
            return base.Exist(key);
        }

        /// <summary>
        /// Builds a key only; whether a row with this id exists has to be checked separately.
        /// </summary>
        public Struct.S_RcDesignWallThik_K GetKey(uint id)
        {
            return new Struct.S_RcDesignWallThik_K(id);
        }
        #endregion // public method
    } // C_RcDesignWallThik
}
