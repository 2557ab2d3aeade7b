/*
 * Typed access to RC beam design results held in the design database. Rows are keyed by
 * S_BeamMember_K and store S_RcDesignBeam_D. The constructor binds to the DesignDB registration
 * and the beam design table, and the methods then pass each call through to ClassBase, which
 * returns the bool flag.
 */
using NORBEVIA.DB.Core.Base;
using DBMS.AppDB;
using NORBEVIA.DB.Core;

namespace DataConverter.Class
{
    public class C_RcDesignBeam : ClassBase
    {
        #region ctor
        public C_RcDesignBeam() 
		{
            // DesignDB registers itself with the DBMS instance in its constructor, so one must be
            // created before this class.
            myDB = NORBEVIA.DB.Core.DBMS.Instance.GetDB(DBPool.DesignDB.Name);
            tableName =  TableNameDic.RcDesignBeamTableName;
        }
        #endregion // ctor

        #region public method
        public bool Add(Struct.S_BeamMember_K key, Struct.S_RcDesignBeam_D data)
        {
            return base.Add(key, data);
        }

        public bool Add(Record.R_RcDesignBeam rec)
        {
            return base.Add(rec.Key, rec.Data);
        }

        /// <summary>
        /// The ref placeholder is overwritten only on success; on a miss the caller's data is
        /// returned unchanged with false.
        /// </summary>
        public bool Get(Struct.S_BeamMember_K key, ref Struct.S_RcDesignBeam_D data)
        {
            object bdata = new object();

            if (base.Get(key, ref bdata) == false)
            {
                return false;
            }

            data = (Struct.S_RcDesignBeam_D)bdata;

            return true;
        }

        public bool Delete(Struct.S_BeamMember_K key)
        {
            return base.Delete(key);
        }

        public bool Delete(Struct.S_BeamMember_K key, bool force)
        {
            return Delete(key);
        }

        public bool Modify(Struct.S_BeamMember_K key, Struct.S_RcDesignBeam_D data)
        {
            return base.Modify(key, data);
        }

        public bool Contain(Struct.S_BeamMember_K key, Struct.S_RcDesignBeam_D data)
        {
            return base.Contain(key, data);
        }

        public bool Exist(Struct.S_BeamMember_K key)
        {
            return base.Exist(key);
        }

        /// <summary>
        /// Creates a beam member key from the id without reading the table.
        /// </summary>
        public Struct.S_BeamMember_K GetKey(uint id)
        {
            return new Struct.S_BeamMember_K(id);
        }
        #endregion // public method
    } // C_RcDesignBeam
}
