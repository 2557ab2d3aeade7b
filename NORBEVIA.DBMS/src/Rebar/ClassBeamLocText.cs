/*
 * Keeps BeamLocText records keyed by integer inside the registered data-class framework.
 * DataBeamLocText pairs a key with its record. DataPoolBeamLocText stores the pairs in a map plus
 * a keyed list and applies add, delete and two-step modify commands. ClassBeamLocTextInfo tells
 * the framework how to create the pool and the class. ClassBeamLocText is the public face: its
 * Add, Del, Get and walk methods wrap records in DataBeamLocText and go through the inherited DB_
 * methods, and its Read and Write leave the stream untouched.
 */
using System;
using System.IO;
using System.Windows.Forms;

using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Parameters;

namespace DBMS.AppDB.DataClass.Rebar
{
	// ![기능 상수 정의부]
	internal class DEF_BEAMLOCTEXT
	{
		/// <summary>
		/// Capacity passed to the pool's keyed list and reported by GetDataPoolSize.
		/// </summary>
		public const int D_HASH_SIZE_BEAMLOCTEXT = 20000;    
	
		//! 생성자--> 밖에서 생성 못하도록
		private DEF_BEAMLOCTEXT(){	}        
	}

	
	// ![데이터 클래스 정의부]
	internal class DataBeamLocText : CBaseData 
	{
		public int m_key;
		/// <summary>
		/// Held by reference: Duplicate and Copy hand the same BeamLocText object to the other
		/// wrapper, so changes made through one are seen through the other.
		/// </summary>
		public BeamLocText m_data;

		//! 초기화 
		public DataBeamLocText(){}
		public DataBeamLocText(int Key){ m_key = Key; }
		public DataBeamLocText(int Key, BeamLocText rData ){ m_key = Key; m_data = rData;}
		public override void Initialize()
		{
			m_key = 0;
			m_data.Initialize();			
		}	
	
		//! 복사
		public override DB_CData Duplicate()
		{			
			return (new DataBeamLocText(m_key, m_data));
		}
	
		//! 1:1로 대입
		public override void Copy(DB_CData pDBData)
		{
			DataBeamLocText clsDBData = (DataBeamLocText)pDBData;
			m_key = clsDBData.m_key;
			m_data = clsDBData.m_data;
		}
	}


	//! [Pool 클래스]
	internal class DataPoolBeamLocText : CBaseDataPool
	{
		#region 멤버 변수
		/// <summary>
		/// Keyed list created with the hash-size constant. Add and Del keep it in step with the
		/// map, and ClassBeamLocText.GetAttrList reads it.
		/// </summary>
		public DB_CDataList m_pList;
		/// <summary>
		/// Replacement record saved by the MFD command and used by the next MFS command. An MFS
		/// without a preceding MFD passes whatever was saved last, or null.
		/// </summary>
		protected DataBeamLocText m_NewData;
		protected T_BeamLocText_Map   m_pcmPool;
		#endregion
		
		//! 생성자 및 파괴자
		public DataPoolBeamLocText(){}
		~DataPoolBeamLocText(){}
		
		//! [2. 초기화 및 종료]
		public virtual void		Initialize(){ m_pcmPool = new T_BeamLocText_Map(); m_pList = new DB_CDataList(DEF_BEAMLOCTEXT.D_HASH_SIZE_BEAMLOCTEXT);}

		//! [3. 데이터 리턴] 
		public override int GetCount()
		{
			if( m_pcmPool != null ) return m_pcmPool.Count;
			return 0;
		}

		//! [4. 데이터 명령 실행]	
		public override bool DoCmd(int nCmd, DB_CData pDBData)
		{
			// Unknown command ids match no branch, and the method still returns true.
			if(nCmd == ClassBeamLocText.UR_BEAMLOCTEXT_ADD){
				Add(pDBData);			
			}
			else if(nCmd == ClassBeamLocText.UR_BEAMLOCTEXT_DEL){
				Del(pDBData);			
			}
			else if(nCmd == ClassBeamLocText.UR_BEAMLOCTEXT_MFD){
				m_NewData = (DataBeamLocText)pDBData;							
			}
			else if(nCmd == ClassBeamLocText.UR_BEAMLOCTEXT_MFS){
				Modify( pDBData, m_NewData );
			}
			
			return true;
		}

		//! [5. 데이터 엑션]
		public override void	Add(DB_CData pDBData)
		{		
			// 데이터 풀이 설정 되지 않은 경우 다시 초기화 한다.
			if(m_pcmPool == null) Initialize();

			DataBeamLocText clsData = (DataBeamLocText)pDBData;
			// A list entry is added only for a new key, so re-adding an existing key does not
			// repeat it in m_pList.
			bool bExist = m_pcmPool.Contains(clsData.m_key);

			if(!bExist) m_pList.AddList(clsData.m_key);
			m_pcmPool.Add(clsData.m_key,clsData.m_data);
		}

		//! 데이터Pool 안의 자료 지우기
		public override void	Del(DB_CData pDBData)
		{
			if(m_pcmPool==null) return;

			DataBeamLocText clsData = (DataBeamLocText)pDBData;
			bool bExist = m_pcmPool.Contains(clsData.m_key);

			// 풀안에 목록이 있는 경우
			if(bExist)
			{	
				m_pcmPool.Remove(clsData.m_key);
				m_pList.DelList(clsData.m_key);
			}
		}

		//! 데이터Pool 안의 자료 수정하기
		public override void	Modify(DB_CData pDBDataOld,DB_CData pDBDataNew)
		{			
			// Modify is a delete followed by an add, so a record whose key changes moves to the
			// new key, and both the map and the list follow.
			Del(pDBDataOld);
			Add(pDBDataNew);		
		}
				
		//! 데이터 Pool 안의 Key 에 해당하는 자료 가져오기
		public override bool Get(DB_CData pDBData)
		{		
			if(m_pcmPool==null) return false;

			DataBeamLocText clsData = (DataBeamLocText)pDBData;
			bool bExist = m_pcmPool.Contains(clsData.m_key);
			
			if(bExist){
				// Fills the caller's wrapper in place. On a miss, m_data is left as it was and
				// false is returned.
				clsData.m_data = m_pcmPool[clsData.m_key];
			}
			
			return bExist;			
		}

		//! 데이터 포지션 찾기
		public override int GetStart()	
		{
			if(m_pcmPool != null) return m_pcmPool.GetStartPosition();
			return 0;
		}
		
		//! 데이터 Walk
		public override void GetNext(ref int rPos, ref DB_CData pDBData)
		{
			// Each step builds a fresh wrapper, so the caller's reference is replaced rather than
			// filled; callers keep looping while rPos stays above zero.
			int nKey = 0;
			BeamLocText d = null;
			
			m_pcmPool.GetNextAssoc( ref rPos, ref nKey, ref d );
			pDBData = new DataBeamLocText(nKey, d);		
		}
	
		//! 데이터 존재여부
		public override bool Exist(int Key)
		{
			if(m_pcmPool==null) return false;
		
			return m_pcmPool.Contains(Key);
		}

		//! 리스트 Walk... Key만 리턴한다.
		public override void GetNextKey(ref int rPos, ref int Key)
		{
			m_pcmPool.GetNextKey(ref rPos, ref Key);
		}	
	}


	// ![CClass 정의부]
	internal class ClassBeamLocTextInfo : CBaseClassInfo 
	{
		/// <summary> 데이터풀 객체 생성 </summary>
		/// <returns>데이터풀 객체</returns>
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolBeamLocText();
		}

		/// <summary>
		/// Reports the same capacity constant the pool uses for its list.
		/// </summary>
		public override int GetDataPoolSize()
		{
			return DEF_BEAMLOCTEXT.D_HASH_SIZE_BEAMLOCTEXT;
		}

		public override CBaseClass CreateClassInst()
		{
			return new ClassBeamLocText();
		}
	}

    
	//===============================================================================
	// [3] Class 클래스 정의
	//===============================================================================
	//! 클래스 클래스 정의부
	internal class ClassBeamLocText : CBaseClass 
	{	
		/// <summary>
		/// Static initializers run in text order, so the info object exists before it is
		/// registered, and the class id exists before the command ids below are registered against
		/// it.
		/// </summary>
		public static ClassBeamLocTextInfo m_ClassInfo = new ClassBeamLocTextInfo();
		public static int  m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
		 
		/// <summary>
		/// Each field gets its own id from a separate RegisterClassCmd call, and the pool's DoCmd
		/// compares incoming commands against these fields.
		/// </summary>
		public static int UR_BEAMLOCTEXT_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_BEAMLOCTEXT_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_BEAMLOCTEXT_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_BEAMLOCTEXT_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_BEAMLOCTEXT_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_BEAMLOCTEXT_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
	
		#region  생성 및 파괴자
		public ClassBeamLocText(){}
		~ClassBeamLocText(){}
		#endregion
		
		//[Public Function Zone]
		#region 1. 부모 클래스 오버라이딩 함수
		public override int GetClassID(){ return m_nClassID;}		
		#endregion

		#region 2. 명령 식별자
        public override int GetCmdID(){ return UR_BEAMLOCTEXT_CMD;}
		#endregion

		#region 3. 읽고 쓰고
		/// <summary>
		/// Consumes no bytes and reports success; Write likewise emits nothing for this class.
		/// </summary>
		public override bool Read(System.IO.BinaryReader myBinaryReader)
		{
			return true;
		}	

		public override bool Write(System.IO.BinaryWriter myBinaryWriter)
		{
			return true;
		}	
		#endregion

		#region 4. Insert, Delete, Modify
		/// <summary>
		/// Acts as insert-or-replace. An existing key goes through PrivateModify with a key-only
		/// old wrapper, and a new key goes through PrivateAdd; either failure returns
		/// RollbackTransaction's result.
		/// </summary>
		public bool Add(int Key, BeamLocText rData)
		{
            DataBeamLocText clsNewData = new DataBeamLocText(Key, rData);
            if (PrivateExist(Key))
            {
                DataBeamLocText clsOldData = new DataBeamLocText(Key);
                if (!PrivateModify(clsOldData, clsNewData)) return RollbackTransaction();
            }
            else
            {
                if (!PrivateAdd(clsNewData)) return RollbackTransaction();
            }

			return true;		
		}
        public bool Del(int Key)
        {
            T_Key_List raKey = new T_Key_List();

            raKey.Add(Key);

            return Del(raKey);
        }
		/// <summary>
		/// Returns false for a null or empty list. Otherwise it deletes the keys in order and stops
		/// at the first failure, returning RollbackTransaction's result. One wrapper is reused,
		/// with only its key changing on each pass.
		/// </summary>
		public bool Del(T_Key_List raKey)
		{
			if( raKey==null ) return false;
			int nDelCount = raKey.Count;
			if( nDelCount <= 0 ) return false;			

			DataBeamLocText clsDelData = new DataBeamLocText();

			// Key에 대응하는 자료 지우기
			for(int i=0; i< nDelCount; i++)
			{
				clsDelData.m_key = raKey[i];
				if(!PrivateDel(clsDelData)) return RollbackTransaction();
			}
						
			return true;
		}		
		#endregion

		#region 5. 넘버 리턴
		public int GetCount()
		{
			return DB_GetCount();
		}
		#endregion

		#region 6. Get one
		public bool Get(int Key, ref BeamLocText rData)
		{
			DataBeamLocText clsData = new DataBeamLocText(Key);
			if(!PrivateGet(clsData)) return false;

			rData = clsData.m_data;
			return true;
		}
		#endregion

		#region 7. Get List
		/// <summary>
		/// Only keys that are found are written into paData. The result is paData's total count,
		/// which includes any entries it held before the call.
		/// </summary>
		public int GetList(T_Key_List paKey, ref T_BeamLocText_List paData)
		{					
			// 파라메터 체크
			if( paKey==null || paData== null ) return 0;
			// 작업을 한다
			BeamLocText pData = null;
			for(int i=0; i<paKey.Count; i++)
			{		
				bool bResult=Get(paKey[i],ref pData);
				if(bResult==true) paData[paKey[i]] = pData;
			}
		
			return paData.Count;
		}
		#endregion
		
		#region 8. Get List(no data)
		/// <summary>
		/// Appends every pooled key to raKey and then sorts the whole list, but returns only the
		/// number appended. For example, a list holding 2 keys plus a pool of 3 returns 3 and
		/// leaves 5 sorted keys.
		/// </summary>
		public int GetKeyList(ref T_Key_List raKey)
		{
			// 파라메터 체크
			if( raKey==null ) return 0;
			int nCount=0;
			DB_CData pData = new DataBeamLocText();
			int nPos=GetStartData();
			while(nPos>0)
			{
				GetNextData( ref nPos, ref pData );
				
				if(pData!=null) 
				{
					DataBeamLocText clsData=(DataBeamLocText)pData;			
					raKey.Add(clsData.m_key);
					nCount++;
				}
			}

			raKey.Sort();

			return nCount;
		}
		#endregion

		#region 9. Get all list
		/// <summary>
		/// Adds every pooled pair to mapData and returns the map's total count, not just the number
		/// added by this call.
		/// </summary>
		public int GetAllDatas(ref T_BeamLocText_Map mapData)
		{
			// 파라메터 체크
			if( mapData == null ) return 0;// < 0: 실패, >0: 갯수			

			DB_CData pData = new DataBeamLocText();
			int nPos=GetStartData();

			while(nPos>0)
			{
				GetNextData( ref nPos, ref pData );

				if(pData!=null)
				{
					DataBeamLocText clsData = (DataBeamLocText)pData;
					mapData.Add(clsData.m_key,clsData.m_data);
				}
			}

			return mapData.Count;
		}
		#endregion
		
		#region 10. Get Attr List
		public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{			
			// 주어진 Key에 대한 상관 Data를 저장하기 위한 함수!			
			DataPoolBeamLocText clsPoolFD = (DataPoolBeamLocText)m_pDataPool;
			if (clsPoolFD.m_pList == null)
				return false;
			return clsPoolFD.m_pList.GetList( Key, ref rpList );
		}
		#endregion
				
		#region 11. Start, Walk...
		public int GetStartData()
		{
			return DB_GetStart();
		}
				
		public void GetNextData( ref int rPos, ref DB_CData pDBData)
		{			
			DB_GetNext( ref rPos, ref pDBData);
		}
		#endregion

		#region [비공개 함수부]
		/// <summary>
		/// A key of 0 means one must be assigned: it is replaced by the pool's GetStartNum value
		/// before insertion, and the caller's wrapper keeps the new key.
		/// </summary>
		internal bool PrivateAdd( DataBeamLocText pDBData)
		{
			if(pDBData == null) return false;			
			
			if(pDBData.m_key == 0)
			{
				DataPoolBeamLocText clsPoolFD = (DataPoolBeamLocText)m_pDataPool;
				pDBData.m_key = clsPoolFD.GetStartNum();
			}
			
			if(!DB_Insert(pDBData)) return RollbackTransaction();			
			return true;
		}
		
		internal bool PrivateDel( DataBeamLocText pDBData)
		{		
			return DB_Delete(pDBData);
		}

		internal bool PrivateModify( DataBeamLocText pDBDataOld, DataBeamLocText pDBDataNew)
		{
			return DB_Update(pDBDataOld, pDBDataNew);
		}		
		
		internal bool PrivateGet( DataBeamLocText pDBData)
		{
			if( !DB_Get( pDBData) ) return false;
			
			return true;
		}

		/// <summary>
		/// Existence is tested by a full DB_Get into a throwaway wrapper.
		/// </summary>
		internal bool PrivateExist( int Key)
		{
			DataBeamLocText clsData = new DataBeamLocText(Key);
			return DB_Get(clsData);
		}
		
		internal bool OnPrivateDel( DataBeamLocText pDBData )
		{			
			//! 현재는 아무 것도 없다.
			return true;
		}
		#endregion
	}
}
