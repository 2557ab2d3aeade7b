/*
 * Records the most recent error as a code and a formatted message; SetLastError overwrites both,
 * and the getters read them back, starting from code 0 and an empty message.
 */
namespace DBMS.Utility
{
    /// <summary>
    /// 错误类
    /// </summary>
    public class CError
    {
        protected int m_nErrorCode;     //错误码
        protected string m_csErrorMsg;  //错误信息

        public CError()
        {
            m_nErrorCode = 0;
            m_csErrorMsg = string.Empty;
        }
        ~CError()
        {
        }

        public void SetLastError(int nErrorCode, string lpszFmt, params object[] args)
        {
            m_nErrorCode = nErrorCode;
            // The code is stored first, so if string.Format throws on a bad format, the new code
            // stays with the previous message.
            m_csErrorMsg = string.Format(lpszFmt, args);
        }

        public int GetLastError()
        {
            return m_nErrorCode;
        }

        public string GetLastErrorMsg()
        {
            return m_csErrorMsg;
        }
    }
}
