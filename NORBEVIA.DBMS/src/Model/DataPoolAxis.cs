///[ VER.7.2 ] //////////////////////////////////////////////////////

using NORBEVIA.MathLib;
using System;
using System.Collections.Generic;



using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Parameters;


namespace DBMS.AppDB.DataClass.Model
{	
    /// <summary> 오브젝트 풀 클래스
	class DataPoolAxis : CBaseDataPool
	{
		public DB_CDataList m_pList;

		protected DataAxis m_NewData;
		protected T_Axis_Map m_pcmPool;

		public DataPoolAxis()
		{
		}

		~DataPoolAxis() 
		{ 
		}

		/// <summary> 오브젝트 풀(Map) 생성 및, 내부 Hash 테이블 초기화
		public virtual void	Initialize()
		{
			m_pcmPool = new T_Axis_Map();

            // The key list is sized with the same constant the class info reports as the pool
            // size.
            m_pList = new DB_CDataList(DEF_AXIS.D_HASH_SIZE_AXIS);
		}

		/// <summary> 오브젝트 풀(Map) 항목 개수 반환
		public override int GetCount()
		{
			if(m_pcmPool != null) return m_pcmPool.Count;
		    return 0;
		}

		public override bool	DoCmd(int nCmd,DB_CData pDBData)
		{
			// MFD must come before MFS: it stores the new value that MFS then swaps in for the old
			// record.
			if(nCmd == ClassAxis.UR_AXIS_ADD)	Add(pDBData);
			else if(nCmd == ClassAxis.UR_AXIS_DEL) Del(pDBData);
			else if(nCmd == ClassAxis.UR_AXIS_MFD) m_NewData = (DataAxis)pDBData;
			else if(nCmd == ClassAxis.UR_AXIS_MFS)Modify(pDBData, m_NewData);

			return true;
		}

		/// <summary> 지정된 객체(pDBData)를 Map에 추가
		/// <param name="pDBData"> 추가될 객체
		public override void	Add(DB_CData pDBData)
		{
			if(m_pcmPool == null) { Initialize(); }

			DataAxis pData = (DataAxis)pDBData;

			// for once
			bool bExist = m_pcmPool.Contains(pData.m_key);
			// The key list gets each key once; re-adding a key only replaces the map value.
			if(!bExist) m_pList.AddList(pData.m_key);

			m_pcmPool.Add(pData.m_key, pData.m_data);
		}

		/// <summary> 지정된 객체(pDBData)를 Map에서 삭제, 객체를 반환하지는 않는다.
		/// <param name="pDBData"> 삭제될 객체
		public override void	Del(DB_CData pDBData)
		{
			if(m_pcmPool == null) return ;

			DataAxis pData = (DataAxis)pDBData;
			bool bExist = m_pcmPool.Contains(pData.m_key);
			if(bExist) 
			{ 
				m_pcmPool.Remove(pData.m_key); 
				m_pList.DelList(pData.m_key);
			}
		}

		public override void	Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
		{
			Del(pDBDataOld); 
			Add(pDBDataNew);
		}
		
		/// <summary> 지정된 객체(pDBData)를 Map에서 검색하여 pDBData와 데이터를 같이 함
		public override bool Get(DB_CData pDBData)
		{
			if(m_pcmPool == null) return false;

			DataAxis pData = (DataAxis)pDBData;
			bool bExist = m_pcmPool.Contains(pData.m_key);
			// On a miss pData.m_data is left unchanged; check the return value.
			if(bExist) pData.m_data = m_pcmPool[pData.m_key];

			return bExist;
		}

		/// <summary> 객체 리스트 순회를 위한, 시작 위치 반환
		public override int GetStart()
		{
			if(m_pcmPool != null) return m_pcmPool.GetStartPosition();
		    return 0;
		}
		
		/// <summary> 다음에 순회할 객체의 정보, 객체 리스트 순회를 위한 
		public override void GetNext(ref int rPos, ref DB_CData pDBData)
		{
			int nKey=0;
			Axis pData=null;
			
			// Assumes the pool exists; a 0 start position from an empty pool ends iteration before
			// this is called.
			m_pcmPool.GetNextAssoc(ref rPos, ref nKey, ref pData);
			pDBData = new DataAxis(nKey, pData);
		}

		/// <summary> 지정된 객체의 Key를 Map에서 검색
		public override bool Exist(int Key)
		{
			if(m_pcmPool == null) return false;
			return m_pcmPool.Contains(Key);
		}

        public override void GetNextKey(ref int rPos, ref int Key)
        {
            m_pcmPool.GetNextKey(ref rPos, ref Key);
        }
	};
}
