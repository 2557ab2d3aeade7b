///[ VER. 7.2 ] /////////////////////////////////////////////////////

using NORBEVIA.MathLib;
using System;
using System.Windows.Forms;
using System.IO;



using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Parameters;


namespace DBMS.AppDB.DataClass.Model
{
	class ClassBraceGroupingInfoInfo : CBaseClassInfo
	{
		/// <summary> ClassBraceGroupingInfo를 위한 Object Pool 생성
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolBraceGroupingInfo();
		}

        /// <summary> ClassBraceGroupingInfo를 위한 Object Pool 크기
        public override Int32 GetDataPoolSize()
        {
            return 500;
        }

		/// <summary> ClassBraceGroupingInfo Instance 생성
		public override CBaseClass	CreateClassInst()
		{
			return new ClassBraceGroupingInfo();
		}
	}

	/// <summary> ClassBraceGroupingInfo 는 연단(연속기초) 그루핑 정보 테이블을 다룰 수 있는 Interface 제공
	internal class ClassBraceGroupingInfo : CBaseClass
	{
        public static ClassBraceGroupingInfoInfo m_ClassInfo = new ClassBraceGroupingInfoInfo();
        public static Int32 m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

		public static Int32 UR_BRACEGROUPINGINFO_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static Int32 UR_BRACEGROUPINGINFO_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static Int32 UR_BRACEGROUPINGINFO_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static Int32 UR_BRACEGROUPINGINFO_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static Int32 UR_BRACEGROUPINGINFO_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static Int32	UR_BRACEGROUPINGINFO_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        public ClassBraceGroupingInfo()
		{
		}

		~ClassBraceGroupingInfo() 
		{ 
		}

		public override Int32 GetClassID() { return m_nClassID; }
		public override Int32 GetCmdID() { return UR_BRACEGROUPINGINFO_CMD; }

		/// <summary> 파일(myBinaryReader)로부터 Read
		/// <param name="myBinaryReader"> 파일 스트림 입력 버퍼
		public override bool	Read(BinaryReader myBinaryReader)
		{
			string sKeyword;
			long nStartPos = myBinaryReader.BaseStream.Position;
			sKeyword = myBinaryReader.ReadString();

			// A different keyword means this section is absent; the reader goes back to the string
			// and the read still reports success with an empty table.
			if(sKeyword != "BRACEGROUPINGINFO") { myBinaryReader.BaseStream.Position = nStartPos; return true; }

		    Int32 iSize = myBinaryReader.ReadInt32();

			try
			{
				DataBraceGroupingInfo pData=null;

				for(int i=0; i<iSize; i++)
				{
					pData = new DataBraceGroupingInfo();
					pData.m_key = myBinaryReader.ReadInt32();
					
					// Stored keys are remapped on load, so keys in the file may differ from the
					// keys held in memory afterward.
					pData.m_key = Const.ConvertEntityKey(pData.m_key);

					pData.m_data = BraceGroupingInfo.Read(myBinaryReader);

					// Any failed insert aborts the rest of the loop; records already added stay in
					// the pool and the method returns false.
					if(!PrivateAdd(pData)) { throw new ArgumentNullException(pData.ToString()); }
				}
			}
			catch(Exception ex)
			{
			    if(ex != null) MessageBox.Show(string.Format("Error occused while reading BraceGroupingInfo!", iSize), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			return true;
		}

		public override bool Write(BinaryWriter myBinaryWriter)
		{
			DB_CData pData=null;
			Int32 iSize = GetCount();

			myBinaryWriter.Write("BRACEGROUPINGINFO");
			myBinaryWriter.Write(iSize);

			// Positions are iteration cursors where 0 means done; the count written above must
			// match the records written here for Read to stay aligned.
			Int32 iPos = GetStartData();

			while(iPos > 0)
			{
				GetNextData(ref iPos, ref pData);
				if(pData != null) 
				{
					DataBraceGroupingInfo pBraceGroupingInfo = (DataBraceGroupingInfo)pData;
					myBinaryWriter.Write(pBraceGroupingInfo.m_key);
					pBraceGroupingInfo.m_data.Write(myBinaryWriter);
				}
			}
			return true;
		}

		/// <summary> 지정된  Key가 OP 테이블에 존재하는 지 여부를 반환
		public bool Exist(Int32 Key) { return PrivateExist(Key);	}

		/// <summary> 단일 Key/Data 항목 추가
		public bool	Add(Int32 Key, BraceGroupingInfo rData)
		{
			DataBraceGroupingInfo	pData = new DataBraceGroupingInfo(Key, rData);
			
			// An existing key is replaced through modify rather than insert, so Add works as
			// add-or-update and any failure rolls back the transaction.
			if(PrivateExist(Key))
			{
				DataBraceGroupingInfo	pDataOld = new DataBraceGroupingInfo(Key);
				if(!PrivateModify(pDataOld, pData)) { return RollbackTransaction();	}
			}
			else
			{
				if(!PrivateAdd(pData)) { return RollbackTransaction();	}
			}

			return true;
		}

		/// <summary> 단일 Key 항목을 삭제
		public bool	Del(Int32 Key) 
		{ 
			T_Key_List list= new T_Key_List();
			list.Add(Key);

			return Del(list);
		}

		/// <summary> 2개 이상의 여러 Key 항목을 삭제
		public bool	Del(T_Key_List raKey)
		{
			if(raKey == null) { return false; }
		    Int32 iSize = raKey.Count;
			if(iSize <= 0) { return false; }
			
			DataBraceGroupingInfo pData = new DataBraceGroupingInfo();

            // Deletion stops at the first key that fails and rolls back, so a list with one
            // missing key deletes nothing that survives the rollback.
            for (Int32 i = 0; i < iSize; ++i)
			{
				pData.m_key = raKey[i];
				if(!PrivateDel(pData))
				{ 
					return RollbackTransaction();	
				}
			}

			return true;
		}

		/// <summary> 현재 저장되어 있는 Data Object의 개수를 반환
		public Int32 GetCount() { return DB_GetCount(); }

		/// <summary> 단일 Key에 대한 Data 구조체를 반환
		public bool	Get(Int32 Key, ref BraceGroupingInfo rData)
		{
			DataBraceGroupingInfo pData = new DataBraceGroupingInfo(Key);
			
			if(!PrivateGet(pData)) { return false; }
			rData = pData.m_data;
			return true;
		}

		public Int32 GetList(T_Key_List paKey, ref T_BraceGroupingInfo_List paData)
		{
			if(paKey == null || paData == null) { return 0; }
			
			BraceGroupingInfo rNewData=null;
            for (Int32 i = 0; i < paKey.Count; ++i)
			{
				bool bFound = Get(paKey[i], ref rNewData);
				// Keys not found are skipped, so the returned count can be lower than the number
				// of keys asked for; paData is added to, not cleared.
				if(bFound) paData[paKey[i]] = rNewData;
			}

			return paData.Count;
		}

		/// <summary> 모든 Key를 07 List에 저장 모든Key 리스트를 얻어 옴
		public Int32 GetKeyList(ref T_Key_List raKey)
		{
			if(raKey == null) { return 0; }

			Int32		nKey=0;
			DB_CData	pData = new DataBraceGroupingInfo();
			Int32 iPos = GetStartData();
			while(iPos > 0)
			{
				GetNextData(ref iPos, ref pData);
				if(pData != null) 
				{
					DataBraceGroupingInfo pTmpData = (DataBraceGroupingInfo)pData;
					raKey.Add(pTmpData.m_key);
					nKey++;
				}
			}
			// Keys come out in pool iteration order, so they are sorted here; the return value is
			// the number of keys added.
			raKey.Sort();

			return nKey;
		}

		/// <summary> 모든 Key/Data를 Map에 저장 
		public Int32 GetAllDatas(ref T_BraceGroupingInfo_Map mapData)
		{
			if(mapData == null) { return 0; }

			DB_CData pData = new DataBraceGroupingInfo();
			Int32 iPos = GetStartData();
			while(iPos > 0)
			{
				GetNextData(ref iPos, ref pData);
				if(pData != null) 
				{
					DataBraceGroupingInfo pTmpData = (DataBraceGroupingInfo)pData;
					// Map Add on a key already in mapData follows that map's own duplicate rule;
					// pass an empty map to get exactly the pool contents.
					mapData.Add(pTmpData.m_key, pTmpData.m_data);
				}
			}
			return mapData.Count;
		}

		/// <summary> 지정된 Key에 대한 속성 리스트 반환
		public bool	GetAttrList(Int32 Key, ref T_CMD_KEY_LIST rpList)
		{
			DataPoolBraceGroupingInfo	pDataPool = (DataPoolBraceGroupingInfo)m_pDataPool;
			if (pDataPool.m_pList == null)
				return false;
			return pDataPool.m_pList.GetList(Key, ref rpList);
		}

		/// <summary> 파일 I/O 단계에서의 객체 순회를 위한 시작 위치 반환
		public Int32 GetStartData() { return DB_GetStart();	}

		/// <summary> 파일 I/O 단계에서의 다음에 객체 순회를 위한 반환 값
		public void	GetNextData(ref Int32 rPos, ref DB_CData pDBData) { DB_GetNext(ref rPos, ref pDBData); }

		/// <summary> DB Manager를 거치지 않고, 직접 오브젝트 풀에 저장하기 위한 인터페이스
		internal bool PrivateAdd(DataBraceGroupingInfo pDBData) 
		{ 
			if(pDBData == null)	{ return false;	}

			// Key 0 means "not assigned": the pool hands out the next number instead.
			if(pDBData.m_key == 0)
				pDBData.m_key = ((DataPoolBraceGroupingInfo)m_pDataPool).GetStartNum();

			// A failed insert still rolls back; the result is false unless the rollback itself
			// returns true.
			return (DB_Insert(pDBData) || RollbackTransaction());
		}
		
		/// <summary> DB Manager를 거치지 않고, 직접 오브젝트 풀에서 삭제하기 위한 인터페이스
		internal bool PrivateDel(DataBraceGroupingInfo pDBData) { return DB_Delete(pDBData); }
		
		/// <summary> DB Manager를 거치지 않고, 직접 오브젝트 풀에서 수정하기 위한 인터페이스
		internal bool PrivateModify(DataBraceGroupingInfo pDBDataOld, DataBraceGroupingInfo pDBDataNew) { return DB_Update(pDBDataOld, pDBDataNew); }

		/// <summary> DB Manager를 거치지 않고, 직접 오브젝트 풀에서 조회하기 위한 인터페이스
		internal bool PrivateGet(DataBraceGroupingInfo pDBData) 
		{ 
			if(!DB_Get(pDBData) ) return false;
			return true;
		}

		/// <summary> DB Manager를 거치지 않고, 직접 오브젝트 풀에서 조회하기 위한 인터페이스
		internal bool PrivateExist(Int32 Key) 
		{
			DataBraceGroupingInfo pDBData = new DataBraceGroupingInfo(Key);
			return DB_Get(pDBData); 
		}
		
		/// <summary> DB Manager를 거쳐, 직접 오브젝트 풀에서 삭제하기 전에 수행하는 동작, 동반삭제를 위해 사용
		internal bool OnPrivateDel(DataBraceGroupingInfo pDBData)
		{
			return true; 
		}

    }

}
