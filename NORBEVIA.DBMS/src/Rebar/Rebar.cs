/*
 * Keeps ColumnAs values by integer key in a data pool driven by the ClassColumnAs command IDs.
 * DataColumnAs pairs a key with its ColumnAs. DataPoolColumnAs keeps a T_ColumnAs_Map for the
 * values and a DB_CDataList of keys, and adds or removes a key in both together. DoCmd dispatches
 * add, delete and a two-step modify, in which the new record is stored on the first command and
 * applied on the second.
 */
using System;
using System.Windows.Forms;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
	internal class DEF_COLUMNAS
	{
		/// <summary>
		/// Passed as the size of the key list created in DataPoolColumnAs.Initialize.
		/// </summary>
		public const int D_HASH_SIZE_COLUMNAS = 20000;

		private DEF_COLUMNAS() {}
	}
    internal class DataColumnAs : CBaseData
    {
        public int        m_key;
        public ColumnAs   m_data;

        public DataColumnAs() {}

        public DataColumnAs(int Key)
        {
            m_key  = Key;
        }

        public DataColumnAs(int Key, ColumnAs rData)
        {
            m_key  = Key;
            m_data = rData;
        }

        public override void Initialize()
        {
            m_key=0;
            m_data.Initialize();
            return;
        }
        public override DB_CData Duplicate()
        {
            // The duplicate shares the same ColumnAs object, so a change made through either
            // record is seen by both.
            return new DataColumnAs(this.m_key,this.m_data);
                
        }
        public override void Copy( DB_CData pDBData )
        {
            DataColumnAs temp = (DataColumnAs)pDBData;
            m_key = temp.m_key;
            // Takes the reference, not a copy of the ColumnAs.
            m_data = temp.m_data;

            return;
        }
    }

    internal class DataPoolColumnAs : CBaseDataPool
    {
        public DB_CDataList m_pList;
        // 명령에서 사용
        protected DataColumnAs	m_NewData;
        // 자료 풀
        protected T_ColumnAs_Map	m_pcmPool;

        public DataPoolColumnAs()        {        }
        ~DataPoolColumnAs()    //소멸자
        {
        }

        // 데이타 풀 조작
        public virtual void Initialize()
        {
            m_pcmPool = new T_ColumnAs_Map();
            m_pList = new DB_CDataList(DEF_COLUMNAS.D_HASH_SIZE_COLUMNAS);
            
            return;
        }
        public override int GetCount()
        {
            if(m_pcmPool != null)
                return m_pcmPool.Count;
            return 0;
        }  
        // 데이터 조작 함수들
        public override bool DoCmd(int nCmd, DB_CData pDBData)
        {
            // A modify needs UR_COLUMNAS_MFD before UR_COLUMNAS_MFS: MFD stores the new record,
            // and MFS replaces the old record with it. Unknown commands do nothing, and every call
            // returns true.
            if( nCmd == ClassColumnAs.UR_COLUMNAS_ADD )
            {
                Add( pDBData );
            }
            else if( nCmd == ClassColumnAs.UR_COLUMNAS_DEL )
            {
                Del( pDBData );
            }
            else if( nCmd == ClassColumnAs.UR_COLUMNAS_MFD )
            {
                m_NewData = (DataColumnAs)pDBData;
            }
            else if( nCmd == ClassColumnAs.UR_COLUMNAS_MFS )
            {
                Modify( pDBData, m_NewData );
            }
            return true;
        }
        public override void Add(DB_CData pDBData)
        {
            // The pool is created lazily on the first add, so the other methods treat a null pool
            // as empty.
            if (m_pcmPool == null)
                Initialize();

            var pData = (DataColumnAs)pDBData;
            var bFind = m_pcmPool.Contains(pData.m_key);

            // The key list gets each key only once, even when the same key is added again.
            if (!bFind)
                m_pList.AddList(pData.m_key);

            m_pcmPool.Add(pData.m_key, pData.m_data);
        }

        public override void Del(DB_CData pDBData)
        {
            if(m_pcmPool == null)
                return;
            var pData = (DataColumnAs)pDBData;
	
            var  bFind = m_pcmPool.Contains(pData.m_key);
            if(bFind)
            {
                m_pcmPool.Remove(pData.m_key);
                m_pList.DelList(pData.m_key);	
            }
            return;
        }

        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            // Modify is a delete followed by an add, so the new record may carry a different key
            // from the old one.
            Del(pDBDataOld);
            Add(pDBDataNew);
            return;
        }
      
        public override bool Get(DB_CData pDBData)
        {
            if(m_pcmPool == null)
                return false;

            var pData = (DataColumnAs)pDBData;

            var  bFind = m_pcmPool.Contains(pData.m_key);
            if(bFind)
            {
                // Fills the caller's record in place; on a miss, m_data is left as it was.
                pData.m_data = m_pcmPool[pData.m_key];
            }
            return bFind;
        }
        // 조작 함수들
        public override int GetStart()
        {
            // Returns 0 when there is no pool, which ends the enumeration before GetNext is ever
            // called.
            if(m_pcmPool != null)
                return m_pcmPool.GetStartPosition();
            else
                return 0;
        }

        public override void GetNext(ref int rPos, ref DB_CData pDBData)
        {
            int        aKey = 0;
            ColumnAs   aData=null;

            m_pcmPool.GetNextAssoc( ref rPos, ref aKey, ref aData );

            // Each step hands back a new DataColumnAs, replacing whatever pDBData referred to.
            pDBData = new DataColumnAs(aKey, aData);
        }

        public override bool Exist(int Key)
        {
            if(m_pcmPool == null)
                return false;

            var  bFind = m_pcmPool.Contains(Key);
            return bFind;
        }

        public override void GetNextKey(ref int rPos, ref int Key)
        {
            m_pcmPool.GetNextKey( ref rPos, ref Key );
        }
    }
}
