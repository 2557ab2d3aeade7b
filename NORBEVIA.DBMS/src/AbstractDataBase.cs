/*
 * Base database class that holds undo-control and view-buffer references. Both start null and
 * nothing here assigns them. GetUndoCtrl returns whatever is stored, and WriteData and ReadData
 * return true without touching the stream.
 */
using DBMS.AppDB.Component;
using DBMS.AppDB.Message;

namespace DBMS.AppDB.DataClass
{
    public class AbstractDataBase : DBMS.DB_CDataBase
    {
        protected CUndoCtrl m_pUndoCtrl;
        protected CViewBuff m_pViewBuff;

        public AbstractDataBase()
        {
            this.m_pUndoCtrl = null;
            this.m_pViewBuff = null;
        }
        ~AbstractDataBase()
        {
            this.m_pUndoCtrl = null;
            this.m_pViewBuff = null;
        }
        public CUndoCtrl GetUndoCtrl()
        {
            return this.m_pUndoCtrl;
        }
        public bool WriteData(System.IO.BinaryWriter myBinaryWriter)
        {
            bool bRet = true;


            return bRet;

        }

        public bool ReadData(System.IO.BinaryReader myBinaryReader)
        {
            bool bRet = true;

            return bRet;
        }
    }
}
