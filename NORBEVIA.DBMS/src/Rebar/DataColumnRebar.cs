/*
 * Wraps one ColumnRebar under an integer key so the generic data-pool and command interfaces can
 * carry it.
 */
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
    internal class DataColumnRebar : CBaseData
    {
        public int m_key;
        public ColumnRebar m_data;

        // 생성자
        public DataColumnRebar() { }
        public DataColumnRebar(int Key) { m_key = Key; }
        public DataColumnRebar(int Key, ColumnRebar rData)
        {
            m_key = Key;
            m_data = rData;
        }

        public override void Initialize()
        {
            m_key = 0;
            m_data.Initialize();
        }

        /// <summary>
        /// The duplicate has the same key and refers to the same ColumnRebar object; Copy shares it
        /// the same way.
        /// </summary>
        public override DB_CData Duplicate()
        {
            return new DataColumnRebar(m_key, m_data);
        }

        public override void Copy(DB_CData pDBData)
        {
            DataColumnRebar pTemp = (DataColumnRebar)pDBData;

            m_key = pTemp.m_key;
            m_data = pTemp.m_data;
        }
    }
}
