/*
 * Holds the settings of one database command on top of DB_CCommand: a name, a command type, two
 * flags and a command number. The constructor sets type 1, both flags false and number 0. The
 * two-argument SetCmd sets the name and type and puts the other three back to those same defaults,
 * while the five-argument form sets all five values.
 */
using System.Windows.Forms;


using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.Engine
{
    public class CDBCommand : DB_CCommand
    {
        public int m_nCmdType;
        public bool m_bUpdateDefault;
        public bool m_bDirectDrawLabel;
        public int m_nCmd;

        public CDBCommand()
        {
            m_nCmdType = 1;
            m_bUpdateDefault = false;
            m_bDirectDrawLabel = false;
            m_nCmd = 0;
        }

        public void SetCmd(string lpszCmdName, int nCmdType, bool bUpdateDefault, bool bDirectDrawLabel, int nCmd)
        {
            m_csCmdName = lpszCmdName;
            m_nCmdType = nCmdType;
            m_bUpdateDefault = bUpdateDefault;
            m_bDirectDrawLabel = bDirectDrawLabel;
            m_nCmd = nCmd;
        }

        public void SetCmd(string lpszCmdName, int nCmdType)
        {
            m_csCmdName = lpszCmdName;
            m_nCmdType = nCmdType;
            m_bUpdateDefault = false;
            m_bDirectDrawLabel = false;
            m_nCmd = 0;
        }
    }//class CDBCommand.....
}
