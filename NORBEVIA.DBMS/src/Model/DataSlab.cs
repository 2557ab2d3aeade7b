/*
 * Record for one slab in DataPoolSlab: m_key identifies the entry and m_data holds the Slab.
 */
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
    class DataSlab : CBaseData
    {

        public  DataSlab()
        {
           
        }
        public  DataSlab(int Key)
        {
            m_key = Key;
        }

        public  DataSlab(int Key,Slab rData)
        {
            m_key = Key;
            m_data = rData;
        }

        public int m_key;
      
        public Slab m_data;
        
        public override void Initialize()
        {
            m_key = 0;
            // Clears only the slab's lists.
            if (m_data != null)
                m_data.Initialize();
        }

        /// <summary>
        /// The new record points at the same Slab object, so this is a shallow copy; Copy also
        /// shares m_data instead of cloning it.
        /// </summary>
        public override DB_CData Duplicate()
        {
             return  new DataSlab(m_key,m_data);
        }

        public override void Copy(DB_CData  pDBData)
        {
            DataSlab p = (DataSlab)pDBData;
            m_key = p.m_key;
	        m_data = p.m_data;
        }
    }
}
