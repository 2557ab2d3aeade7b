/*
 * Stores IsoFootingType records by integer key through the data-class framework and saves them in
 * a tagged section of a binary file. Write emits a tag string, the record count, and then each key
 * followed by its record's own Write output. Read checks the tag, reads the count and rebuilds
 * each record with IsoFootingType.Read before inserting it through PrivateAdd. Add, Del, Get and
 * the walk methods wrap keys and records in DataIsoFootingType and go through the inherited DB_
 * methods.
 */
using System;
using System.IO;
using System.Windows.Forms;

using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Section
{
	// ![클래스 클래스 정의부]
	internal class ClassIsoFootingType : CBaseClass 
	{	
		/// <summary>
		/// Text order matters: the info object is created first, then registered to obtain the
		/// class id, and then each command id is registered against that id.
		/// </summary>
		public static ClassIsoFootingTypeInfo m_ClassInfo = new ClassIsoFootingTypeInfo();	// 클래스 정보
		public static int  m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

		public static int UR_ISOFOOTINGTYPE_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_ISOFOOTINGTYPE_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_ISOFOOTINGTYPE_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_ISOFOOTINGTYPE_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_ISOFOOTINGTYPE_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_ISOFOOTINGTYPE_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);		

		//!< [생성자 및 파괴자]
		public ClassIsoFootingType(){ }
		~ClassIsoFootingType(){}
		
		//!< [공개 함수부]
		//! 1. 부모 클래스 오버라이딩 함수		
		public override int GetClassID(){ return m_nClassID;}
		
		//! 2. 명령 식별자 구하고 리턴
		public override int GetCmdID(){ return UR_ISOFOOTINGTYPE_CMD;}
		
		//! 3. 파일에서 읽고 쓰고
		public override bool Read(System.IO.BinaryReader myBinaryReader)
		{
			//read Transaction
			if( "ISOFOOTINGTYPE" !=myBinaryReader.ReadString() ) return true;
			// Reached only when the tag matched; a different tag returns true after consuming just
			// the tag string, with no records added. The count sets how many key and record pairs
			// follow.
			int nCount = myBinaryReader.ReadInt32();
	
			DataIsoFootingType pDBData=null;
			
			try
			{
				for( int i=0; i<nCount; i++ )
				{
					pDBData = new DataIsoFootingType();
					
					// Each record is its key followed by the record body in IsoFootingType's own
					// layout. A stored key of 0 gets a new key from PrivateAdd.
					pDBData.m_key = myBinaryReader.ReadInt32();
					pDBData.m_data = IsoFootingType.Read(myBinaryReader);

					if( !PrivateAdd(pDBData) )
					{
						// A failed insert is turned into an exception so the single catch below
						// handles it the same way as a stream error.
						throw new System.ArgumentNullException(pDBData.ToString());
					}
				}
			}
			catch(System.Exception ex)
			{
				// Any exception, including one from a truncated stream, shows one message box and
				// makes Read return false. Records added before the failure are not removed here.
				if( ex != null )
				{
					System.Windows.Forms.MessageBox.Show(String.Format( "Error occused while reading DataIsoFootingType!"), "Error",
						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
				}
				return false;
			}

			return true;
		}
		
		public override bool Write(System.IO.BinaryWriter myBinaryWriter)
		{
			DB_CData pDBData = null;
			
			// The count is taken before the walk and written ahead of the records. Read trusts it,
			// so it must equal the number of pairs the loop writes.
			int nCount = GetCount();
			
			myBinaryWriter.Write("ISOFOOTINGTYPE");
			myBinaryWriter.Write(nCount);

			int nPos = GetStartData();
			while(nPos>0)
			{
				GetNextData( ref nPos,ref pDBData);							
				if(pDBData != null)
				{
					DataIsoFootingType data = (DataIsoFootingType)pDBData;				
					myBinaryWriter.Write(data.m_key);
					data.m_data.Write(myBinaryWriter);
				}
			}
			
			return true;			
		}
		
		//! 4. Insert, Delete, Modify
		public bool Exist(int Key)
		{
			return PrivateExist(Key);
		}
		/// <summary>
		/// Insert-or-replace: existing keys are modified and new ones inserted, and either failure
		/// returns RollbackTransaction's result.
		/// </summary>
		public bool Add(int Key, IsoFootingType rData)
		{
			DataIsoFootingType clsNewData = new DataIsoFootingType(Key,rData);

			if (PrivateExist(Key))
			{
				DataIsoFootingType clsOldData = new DataIsoFootingType(Key);
				if(!PrivateModify(clsOldData,clsNewData)) return RollbackTransaction();
			}else{
				if(!PrivateAdd(clsNewData)) return RollbackTransaction();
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
		/// Null or empty lists return false. Otherwise keys are deleted in order until the first
		/// failure, which returns RollbackTransaction's result.
		/// </summary>
		public bool Del(T_Key_List raKey)
		{
			// 파라메터 체크
			if( raKey==null ) return false;

			int nDelCount = raKey.Count;
			if( nDelCount <= 0 ) return false;			

			DataIsoFootingType clsDelData = new DataIsoFootingType();

			for(int i=0; i< nDelCount; i++){
				clsDelData.m_key = raKey[i];
				if(!PrivateDel(clsDelData)) return RollbackTransaction();
			}
						
			return true;
		}

		//! 5. 넘버 리턴
		public int GetCount()
		{
			return DB_GetCount();
		}

		//! 6. Get one
		public bool Get(int Key,ref IsoFootingType rData)
		{
			DataIsoFootingType clsData = new DataIsoFootingType(Key);
			if(!PrivateGet(clsData)) return false;

			rData = clsData.m_data;
			return true;
		}
		
		//! 7. Get List
		public int GetList(T_Key_List paKey,ref T_IsoFootingType_List paData)
		{					
			// 파라메터 체크
			if( paKey==null || paData== null ) return 0;
			// 작업을 한다
			IsoFootingType pData = null;
			for(int i=0; i<paKey.Count;i++)
			{		
				bool bResult = Get(paKey[i],ref pData);
				if(bResult==true) paData[paKey[i]] = pData;
			}
		
			return paData.Count;
		}

		//! 8. Get List(no data)
		public int GetKeyList(ref T_Key_List raKey)
		{
			// 파라메터 체크
			if( raKey == null ) return 0;

			int nCount = 0;

			DB_CData pData = new DataIsoFootingType();

			int nPos = GetStartData();
			while(nPos>0)
			{
				GetNextData( ref nPos , ref pData );
				
				if( pData != null ) 
				{
					DataIsoFootingType clsData = (DataIsoFootingType)pData;			
					raKey.Add(clsData.m_key);
					nCount++;
				}
			}

			raKey.Sort();

			return nCount;
		}

		//! 9. Get all list
		public int GetAllDatas(ref T_IsoFootingType_Map mapData)
		{
			// 파라메터 체크
			if( mapData == null ) return 0;// < 0: 실패, >0: 갯수			

			DB_CData pData = new DataIsoFootingType();

			int nPos = GetStartData();

			while(nPos>0)
			{
				GetNextData( ref nPos, ref pData );

				if( pData != null )
				{
					DataIsoFootingType clsData = (DataIsoFootingType)pData;
					mapData.Add(clsData.m_key,clsData.m_data);
				}
			}

			return mapData.Count;
		}
		
		//! 10. Get Attr List
		public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			// Returns false when the pool's keyed list was never created; otherwise it returns the
			// list's GetList result for the key.
			DataPoolIsoFootingType clsPoolISG = (DataPoolIsoFootingType)m_pDataPool;
			if (clsPoolISG.m_pList == null)
				return false;
			return clsPoolISG.m_pList.GetList(Key,ref rpList);
		}

		//!11. Start, Walk...
		public int GetStartData()
		{
			return DB_GetStart();
		}
				
		public void GetNextData( ref int rPos, ref DB_CData pDBData)
		{			
			DB_GetNext( ref rPos, ref pDBData);
		}
	
		//!< [비공개 함수부]
		internal bool PrivateAdd(DataIsoFootingType pDBData)
		{
			if(pDBData==null) return false;

			if(pDBData.m_key == 0)
			{
				DataPoolIsoFootingType clsPoolFD = (DataPoolIsoFootingType)m_pDataPool;
				pDBData.m_key = clsPoolFD.GetStartNum();
			}

			if(!DB_Insert(pDBData)) return RollbackTransaction();

			return true;
		}
		
		internal bool PrivateDel(DataIsoFootingType pDBData)
		{		
			return DB_Delete(pDBData);
		}

		internal bool PrivateModify(DataIsoFootingType pDBDataOld,DataIsoFootingType pDBDataNew)
		{
			return DB_Update(pDBDataOld, pDBDataNew);
		}
		
		internal bool PrivateGet(DataIsoFootingType pDBData)
		{
			if( !DB_Get( pDBData) ) return false;
			
			return true;
		}

		/// <summary>
		/// Existence is checked by fetching into a throwaway wrapper.
		/// </summary>
		internal bool PrivateExist(int Key)
		{
			DataIsoFootingType clsData = new DataIsoFootingType(Key);
			return DB_Get(clsData);
		}
		
		internal bool OnPrivateDel(DataIsoFootingType pDBData)
		{			
			return true;
		}
	}
}
