/*
 * Stores and fetches beam-section design records in the design database's beam-section table, with
 * each method handing its key and data straight to ClassBase.
 */
using NORBEVIA.DB.Core.Base;
using NORBEVIA.DB.Core;


using DataConverter.DBPool;
using DataConverter.Struct;
using DataConverter.Record;

namespace DataConverter.Class
{
    /// <summary>
    /// Beam section design data on the design database.
    /// </summary>
    public class C_RcDesignBeamSect : ClassBase
    {

        #region INTERFACE
        /// <summary>
        /// Selects the design database and the beam-section table; ClassBase works on these two
        /// fields for every call.
        /// </summary>
        public C_RcDesignBeamSect()
        {
            myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(DesignDB.Name);
            tableName = TableNameDic.RcDesignBeamSectTableName;
        }

        public bool Add(S_RcDesignBeamSect_K key, S_RcDesignBeamSect_D data)
        {
            return base.Add(key, data);

        }
        /// <summary>
        /// Splits the record into its Key and Data parts for the keyed overload.
        /// </summary>
        public bool Add(R_RcDesignBeamSect rec)
        {
            return base.Add(rec.Key, rec.Data);
        }
        public bool Get(S_RcDesignBeamSect_K key, ref S_RcDesignBeamSect_D data)
        {
            // base.Get swaps in the stored object on success; on failure data is left untouched,
            // and a stored object of another type makes the cast throw InvalidCastException.
            object getData = new object();
            if (!base.Get(key, ref getData))
            {
                return false;
            }
            data = (S_RcDesignBeamSect_D)getData;
            return true;
        }
        public bool Delete(S_RcDesignBeamSect_K key)
        {
            return base.Delete(key);
        }
        /// <summary>
        /// The force flag is ignored; this is the same as Delete(key).
        /// </summary>
        public bool Delete(S_RcDesignBeamSect_K key, bool force)
        {
            return Delete(key);
        }
        public bool Modify(S_RcDesignBeamSect_K key, S_RcDesignBeamSect_D data)
        {
            return base.Modify(key, data);
        }
        public bool Contain(S_RcDesignBeamSect_K key, S_RcDesignBeamSect_D data)
        {
            return base.Contain(key, data);
        }

        public bool Exist(S_RcDesignBeamSect_K key)
        {
            return base.Exist(key);
        }

        /// <summary>
        /// Builds a key from the id without looking it up.
        /// </summary>
        public S_RcDesignBeamSect_K GetKey(uint id)
        {
            return new S_RcDesignBeamSect_K(id);
        }
        #endregion


    }

}
