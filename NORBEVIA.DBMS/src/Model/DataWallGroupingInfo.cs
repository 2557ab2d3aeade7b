/*
 * Record for one wall grouping in DataPoolWallGroupingInfo: m_key selects the entry and m_data
 * carries the payload.
 */
namespace DBMS.AppDB.DataClass.Model
{
    class DataWallGroupingInfo : CBaseData
    {

        public  DataWallGroupingInfo()
        {
           
        }
        public  DataWallGroupingInfo(int Key)
        {
            m_key = Key;
        }

        public  DataWallGroupingInfo(int Key,WallGroupingInfo rData)
        {
            m_key = Key;
            m_data = rData;
        }

        public int m_key;
      
        public WallGroupingInfo m_data;
        
        /// <summary>
        /// Resets the key to 0 and asks the payload to reinitialize itself; a null payload is
        /// skipped.
        /// </summary>
        public override void Initialize()
        {
            m_key = 0;
            if (m_data != null)
                m_data.Initialize();
        }

        /// <summary>
        /// The duplicate shares the same WallGroupingInfo object, and Copy likewise assigns the
        /// reference, so edits through either record reach both.
        /// </summary>
        public override DB_CData Duplicate()
        {
             return  new DataWallGroupingInfo(m_key,m_data);
        }

        public override void Copy(DB_CData  pDBData)
        {
            DataWallGroupingInfo p = (DataWallGroupingInfo)pDBData;
            m_key = p.m_key;
	        m_data = p.m_data;
        }
    }
}
