/*
 * Pairs an int key with a Line payload as the record that ClassLine and DataPoolLine pass around;
 * the key-only constructor serves as a lookup or delete probe.
 */
using System.Windows.Forms;


using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.Engine;

namespace DBMS.AppDB.DataClass.Model
{
    class DataLine : CBaseData
    {
        #region 멤버 변수
        public int m_key;
        public Line m_data;
        #endregion

        #region 생성자
        public DataLine()
        {
        } //DataLine().....

        public DataLine(int Key)
        {
            m_key = Key;
        } //DataLine().....


        public DataLine(int Key, Line rData)
        {
            m_key = Key;
            m_data = rData;
        } //DataLine().....
        #endregion


        #region Operator
        /// <summary>
        /// After this, key 0 reads as unassigned, which PrivateAdd replaces with a pool-issued key;
        /// a null m_data stays null.
        /// </summary>
        public override void Initialize()
        {
            m_key = 0;
            if (m_data != null)
                m_data.Initialize();
        } //Initialize().....


        /// <summary>
        /// Duplicate and Copy both take the key and m_data as they are. Copy casts its argument, so
        /// any DB_CData other than a DataLine throws InvalidCastException.
        /// </summary>
        public override DB_CData Duplicate()
        {
            DataLine pData = new DataLine(m_key, m_data);
            return pData;
        } //Duplicate()........

        public override void Copy(DB_CData pDBData)
        {
            DataLine pData = (DataLine)pDBData;
            m_data = pData.m_data;
            m_key = pData.m_key;
        }//Copy()......
        #endregion
    }//class DataLine...
}//namespace
