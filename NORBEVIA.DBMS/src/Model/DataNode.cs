/*
 * Pairs an integer key with a Node reference as a CBaseData record; the overrides reset, clone and
 * copy both fields.
 */
namespace DBMS.AppDB.DataClass.Model
{
    class DataNode : CBaseData
    {
        #region Constructors and Destructors

        public DataNode()
		{
		}
		
        public DataNode(int Key)
		{
			m_key = Key;
		}
		
        public DataNode(int Key, Node rData)
		{
			m_key = Key;
			m_data = rData;
		}

        #endregion

        #region Override Functions

        public override void Initialize()
        {
            m_key = 0;
            if (m_data != null)
                m_data.Initialize();
        }
        /// <summary>
        /// The clone shares the same Node object, so later changes to it show through both records.
        /// </summary>
        public override DB_CData Duplicate()
        {
            return new DataNode(m_key, m_data);
        }
        public override void Copy(DB_CData pDBData)
        {
            // Throws InvalidCastException when the argument is not a DataNode.
            DataNode pData = (DataNode)pDBData;

            m_key = pData.m_key;
            m_data = pData.m_data;
        }

        #endregion

        #region Members

        public int m_key;
        public Node m_data;

        #endregion

    }
}
