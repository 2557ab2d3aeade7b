/*
 * Describes the pont record type to the database layer. DataPont pairs an integer key with a Pont
 * payload, and ClassPontInfo is the factory that hands out the DataPoolPont pool and the ClassPont
 * instance for that record type.
 */
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
    class DEF_PONT
    {
        public const int D_HASH_SIZE_PONT = 10007;

        public const int D_PONT_K_MIN = 1;
        public const int D_PONT_K_MAX = 99999;

        /// <summary>
        /// The private constructor keeps DEF_PONT a holder of constants that can't be instantiated.
        /// </summary>
        private DEF_PONT()
        {
        }
    }

    class DataPont : CBaseData
    {
        public int m_key = 0;
        public Pont m_data;

        public DataPont()
        {
        }

        public DataPont(int Key)
        {
            m_key = Key;
        }
        public DataPont(int Key, Pont rData)
        {
            m_key = Key;
            m_data = rData;
        }

        /// <summary>
        /// Resets the key to 0, and resets the payload in place only when one is attached.
        /// </summary>
        public override void Initialize()
        {
            m_key = 0;
            if (m_data != null)
                m_data.Initialize();
        }

        public override DB_CData Duplicate()
        {
            return new DataPont(m_key, m_data);
        }

        public override void Copy(DB_CData pDBData)
        {
            // The cast throws if pDBData is any other record type.
            DataPont pData = (DataPont)pDBData;
            this.m_key = pData.m_key;
            this.m_data = pData.m_data;
        }
    }

    class ClassPontInfo : CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool()
        {			
		    return new DataPoolPont();
        }

        public override int GetDataPoolSize()
        {
            return 10007;
        }					
					
        public override CBaseClass CreateClassInst()					
        {					
		    return new ClassPont();
        }
    }
}
