/*
 * Wraps one IsoFootingRebar record and its integer key as a CBaseData entry, so that generic pool
 * code can initialize, duplicate and copy it without knowing the record type. DEF_ISOFOOTINGREBAR
 * only holds the hash-size constant, and its private constructor means it is never instantiated.
 */
using System.Windows.Forms;

using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
    #region DEF_ISOFOOTINGREBAR
    class DEF_ISOFOOTINGREBAR
    {
        public const int D_HASH_SIZE_ISOFOOTINGREBAR = 20000;

        private DEF_ISOFOOTINGREBAR()
        {
        }
    }
    #endregion
    #region DataIsoFootingRebar
    class DataIsoFootingRebar : CBaseData
    {
        public int m_key;
        public IsoFootingRebar m_data;

        public DataIsoFootingRebar()
        {
        }
        public DataIsoFootingRebar(int Key)
        {
            m_key = Key;
        }
        public DataIsoFootingRebar(int Key, IsoFootingRebar rData)
        {
            m_key = Key;
            m_data = rData;
        }
        /// <summary>
        /// Calls Initialize on m_data, so a record must already be set; the parameterless and
        /// key-only constructors leave m_data null.
        /// </summary>
        public override void Initialize()
        {
            m_key = 0;
            m_data.Initialize();
        }

        #region CBaseData Override
        /// <summary>
        /// The duplicate gets the same key and the same m_data value that this entry holds.
        /// </summary>
        public override DB_CData Duplicate()
        {
            return new DataIsoFootingRebar(m_key, m_data);
        }
        public override void Copy(DB_CData pDBData)
        {
            DataIsoFootingRebar rData = (DataIsoFootingRebar)pDBData;

            m_key = rData.m_key;
            m_data = rData.m_data;
        }
        #endregion
    };
    #endregion
}
