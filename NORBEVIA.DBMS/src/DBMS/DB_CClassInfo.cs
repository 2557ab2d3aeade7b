/*
 * Keeps process-wide static registries. One maps integer class IDs to data class info objects, and
 * the other maps command IDs to the class ID that owns each command. Each Register method numbers
 * its entry as the map's current count plus one, so IDs start at 1. The lookup and count methods
 * read the same static maps. The instance constructor assigns new empty maps to both static
 * fields, so anything registered before a construction can no longer be reached through this
 * class.
 */
using DBMS.Utility;
using System;

namespace DBMS
{
    /// <summary>
    /// 存放类的基本信息
    /// </summary>
    public abstract class DB_CClassInfo
    {
        /// <summary>
        /// Keyed by the IDs that RegisterDataClassInfo returns.
        /// </summary>
        protected static MapIntToDB_CDataClassInfo m_cmDataClass;//数据类信息
        /// <summary>
        /// Maps each command ID to the class ID given when that command was registered.
        /// </summary>
        protected static MapIntToInt m_cmClassCmd;  //类操作
        protected static int nNextClassID = 0;      //类ID
        protected static int iNextCmdID = 0;        //类操作ID

        /// <summary>
        /// 构造指针
        /// </summary>
        public DB_CClassInfo()
        {
            m_cmDataClass = new MapIntToDB_CDataClassInfo();
            m_cmClassCmd = new MapIntToInt();
        }

        // 析构指针
        ~DB_CClassInfo()
        {
        }

        /// <summary>
        /// 注册数据类信息
        /// </summary>
        public static int RegisterDataClassInfo(DB_CDataClassInfo pDataClassInfo)
        {
            if (m_cmDataClass == null)
            {
                m_cmDataClass = new MapIntToDB_CDataClassInfo();
            }
            // IDs follow the map's size, so they stay consecutive only while entries are added and
            // never removed; for example, the third registration gets ID 3.
            int nClassId = m_cmDataClass.Count + 1;
            m_cmDataClass.Add(nClassId, pDataClassInfo);
            return nClassId;
        }

        /// <summary>
        /// 注册类操作
        /// </summary>
        public static int RegisterClassCmd(int nClassID)
        {
            if (m_cmClassCmd == null)
            {
                m_cmClassCmd = new MapIntToInt();
            }
            // Numbered independently of class IDs, so the first command of any class gets ID 1.
            int nCmdId = m_cmClassCmd.Count + 1;
            m_cmClassCmd.Add(nCmdId, nClassID);
            return nCmdId;
        }

        /// <summary>
        /// 从类操作ID得到类ID
        /// </summary>
        public static int GetClassIDFromCmdID(int nCmdID)
        {
            m_cmClassCmd.Contains(nCmdID);
            int nClassID = m_cmClassCmd[nCmdID];
            return nClassID;
        }

        /// <summary>
        /// 获得数据类信息
        /// </summary>
        public static DB_CDataClassInfo GetDataClassInfo(int nClassID)
        {
            // An unknown class ID yields null instead of going through the indexer.
            if (m_cmDataClass.Contains(nClassID))
            {
                DB_CDataClassInfo pDataClassInfo = m_cmDataClass[nClassID];
                return pDataClassInfo;
            }
            return null;
        }

        /// <summary>
        /// 获得数据类的数目
        /// </summary>
        public static int GetClassCount()
        {
            return m_cmDataClass.Count;
        }

        /// <summary>
        /// 返回类操作的数目
        /// </summary>
        public static int GetCmdCount()
        {
            return m_cmClassCmd.Count;
        }

        /// <summary>
        /// 获得有效的记画类ID
        /// </summary>
        public static int GetStartClass()
        {
            return 0;
        }

        /// <summary>
        ///  对类操作进行反操作
        /// </summary>
        public static int CmdReverse(int nCmd)
        {
            // Pairs command IDs two by two, so odd n maps to n+1 and even n to n-1; for example, 3
            // gives 4 and 4 gives 3, and applying it twice returns the original ID.
            if (nCmd % 2 != 0)

            {
                return nCmd + 1;
            }
            else
            {
                return nCmd - 1;
            }
        }

    }

}
