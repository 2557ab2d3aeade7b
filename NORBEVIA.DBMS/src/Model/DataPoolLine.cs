/*
 * Keeps Line records for ClassLine in two lazily created structures: m_pcmPool maps each key to
 * its Line, and m_pList records the keys. Both stay null until Initialize, which Add calls on
 * first use, so Get, Exist, GetCount and GetStart return false or 0 on an untouched pool. DoCmd
 * turns ClassLine's command IDs into Add, Del or a two-step modify, and GetStart with GetNext lets
 * a caller walk the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.Engine;

namespace DBMS.AppDB.DataClass.Model
{
    class DataPoolLine : CBaseDataPool
    {
        #region 멤버 변수
        /// <summary>
        /// Holds the new record between an MFD command and the MFS command that applies it.
        /// </summary>
        protected DataLine m_NewData;

        public DB_CDataList m_pList;
        protected T_Line_Map m_pcmPool; // 임의의 Key 기준정렬 Map        
        #endregion

        #region 생성자
        public DataPoolLine()
        {
            m_pcmPool = null;
            m_pList = null;
        }//DataPoolLine().....

        ~DataPoolLine()
        {

        }//~DataPoolLine().....
        #endregion 



        public virtual void Initialize()
        {
            m_pcmPool = new T_Line_Map();  // 해쉬테이블 생성
            m_pList = new DB_CDataList(DEF_LINE.D_HASH_SIZE_LINE);
        }//Initialize()...


        public override int GetCount()
        {
            if (m_pcmPool != null)
            {
                return m_pcmPool.Count;
            }
            return 0;
        }//GetCount().....

        /// <summary>
        /// A modify arrives as two commands: MFD stores the new record, then MFS passes its own
        /// record as the old one and the stored one as the new, so MFD must come first. Unmatched
        /// command IDs are ignored, and every call returns true.
        /// </summary>
        public override bool DoCmd(int nCmd, DB_CData pDBData)
        {
            if (nCmd == ClassLine.UR_LINE_ADD)
            {
                Add(pDBData);
            }
            else if (nCmd == ClassLine.UR_LINE_DEL)
            {
                Del(pDBData);
            }
            else if (nCmd == ClassLine.UR_LINE_MFD)
            {
                m_NewData = (DataLine)pDBData;
            }
            else if (nCmd == ClassLine.UR_LINE_MFS)
            {
                Modify(pDBData, m_NewData);
            }

            return true;
        }//DoCmd().....


        #region // m_pcmPool 내부 함수

        /// <summary>
        /// The key goes into m_pList only when the map lacks it, so each key is listed once; the
        /// map then receives the pair under that key.
        /// </summary>
        public override void Add(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                Initialize();
            }

            DataLine pData = (DataLine)pDBData;

            bool bFind = m_pcmPool.Contains(pData.m_key);
            if (!bFind)
            {
                // Key정보만을 Insert();
                m_pList.AddList(pData.m_key);
            }

            m_pcmPool.Add(pData.m_key, pData.m_data);

        }//Add()......

        /// <summary>
        /// A missing key or a pool that was never initialised leaves both structures unchanged.
        /// </summary>
        public override void Del(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return;
            }

            DataLine pData = (DataLine)pDBData;

            bool bFind = m_pcmPool.Contains(pData.m_key);
            if (bFind)
            {
                m_pcmPool.Remove(pData.m_key);
                m_pList.DelList(pData.m_key);
            }
        }//Del()...

        /// <summary>
        /// Works as delete-then-add, so the new record may carry a different key from the old one.
        /// </summary>
        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            Del(pDBDataOld);
            Add(pDBDataNew);
        }//Modify().....


        public override bool Get(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return false;
            }
            DataLine pData = (DataLine)pDBData;

            bool bFind = m_pcmPool.Contains(pData.m_key);

            if (bFind)
            {
                pData.m_data = m_pcmPool[pData.m_key];
            }

            return bFind;
        }//Get()...

        public override int GetStart()
        {
            if (m_pcmPool != null)
            {
                return m_pcmPool.GetStartPosition();
            }
            return 0;
        }//GetStart().....

        /// <summary>
        /// Call this only after a GetStart that returned nonzero, since m_pcmPool is used without a
        /// null check; each step wraps the pair in a new DataLine instead of reusing pDBData.
        /// </summary>
        public override void GetNext(ref int rPos, ref DB_CData pDBData)
        {
            int nKey = 0;
            Line rData = null;
            m_pcmPool.GetNextAssoc(ref rPos, ref nKey, ref rData);          
            pDBData = new DataLine(nKey, rData);
        }//GetNext().....


        public override bool Exist(int Key)
        {
            if (m_pcmPool == null)
            {
                return false;
            }
            return m_pcmPool.Contains(Key);
        }//Exist()..

        public override void GetNextKey(ref int rPos, ref int Key)
        {
            m_pcmPool.GetNextKey(ref rPos, ref Key);
        }//GetNextKey()...
        #endregion
    }//class DataPoolLine....
}//namespace
