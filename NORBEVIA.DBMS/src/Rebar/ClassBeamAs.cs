/*
 * Keeps a keyed store of BeamAs records on top of CBaseClass's DB_ methods and saves it to or
 * loads it from a binary stream. Public calls such as Add, Del and Get build DataBeamAs records
 * and pass them through the Private helpers, which call DB_Insert, DB_Delete, DB_Update and
 * DB_Get; failed adds, modifies and deletes return whatever RollbackTransaction returns. The
 * stream layout is the string "BEAMAS", an Int32 count, then per record an Int32 key and the
 * BeamAs payload. Enumeration walks a position cursor from GetStartData through GetNextData.
 * Static fields register the class and its command IDs when the type initializes.
 */
using System;
using System.IO;
using System.Windows.Forms;

using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Types;

//---------------------------------------------- ------------------------------------
// 名称: 构件配筋强度数据
//--------------------------------------------------------------------------- --------

namespace DBMS.AppDB.DataClass.Rebar
{
    internal class ClassBeamAs : CBaseClass
    {
        //---------------------------------------------------------------------------------
        public ClassBeamAs()
        {

        }

        ~ClassBeamAs()
        {

        }

        //--------------------------------------------------------------
        public override int GetClassID()
        {
            // Both IDs returned here come from the static registrations at the end of the class.
            return m_nClassID;
        }


        public override int GetCmdID()
        {
            return UR_BEAMAS_CMD;
        }

		//--------------------------------------------------------------
        public override bool Read(BinaryReader myBinaryReader)
        {
			// The header string is consumed even when it does not match. On a mismatch, Read
			// returns true with nothing loaded and the reader left just past the header.
			string strHeader = myBinaryReader.ReadString();
			if (strHeader != "BEAMAS")
				return true;
			
			int nDataCount;
			nDataCount = myBinaryReader.ReadInt32();
			DataBeamAs pData = null;
			try
			{
				for (int i = 0; i < nDataCount; i ++)
				{
					pData = new DataBeamAs();
					pData.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());//存取归一化
					pData.m_data = BeamAs.Read(myBinaryReader);
					// A refused insert is turned into an exception so that the catch below handles
					// it; records added before the failure stay in the store.
					if (!PrivateAdd(pData))
						throw new ArgumentNullException(pData.ToString());
				}
			}
			catch (Exception exc)
			{
                // Any exception, whether from the stream or from the throw above, shows one fixed
                // message and makes Read return false.
                if (exc != null)
					MessageBox.Show(string.Format("Error occused while reading BeamAs!"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}

        //--------------------------------------------------------------
        public override bool Write(BinaryWriter myBinaryWriter)
        {
			DB_CData		cData = null;

			int	nDataCount = GetCount();
			myBinaryWriter.Write("BEAMAS");
			myBinaryWriter.Write(nDataCount);
			int	nPos = GetStartData();
			// This is the cursor walk also used below: GetStartData gives the first position,
			// GetNextData fills cData and advances nPos, and the loop ends once the position is no
			// longer positive.
			while (nPos > 0)
			{
				GetNextData(ref nPos, ref cData);
				if (cData != null)
				{
					DataBeamAs	pData = (DataBeamAs)cData;
					// The key is written as stored, and Read passes it through
					// Const.ConvertEntityKey when loading.
					myBinaryWriter.Write(pData.m_key);
					pData.m_data.Write(myBinaryWriter);
				}
			}

			return true;
		}

        //--------------------------------------------------------------
        public bool Exist(int Key)
		{
			return PrivateExist(Key);
		}

		//--------------------------------------------------------------
        public bool Add(int Key, BeamAs rData)
		{
			DataBeamAs	pData = new DataBeamAs(Key, rData);

			// Acts as insert-or-update. An existing key is replaced through PrivateModify, with a
			// key-only record as the old value, and a new key goes through PrivateAdd.
			if (PrivateExist(Key))
			{
				DataBeamAs	pDataOld = new DataBeamAs(Key);
				if (!PrivateModify(pDataOld, pData))
					return RollbackTransaction();
			}
			else
			{
				if (!PrivateAdd(pData))
					return RollbackTransaction();
			}

			return true;
		}

		//--------------------------------------------------------------
        public bool Del(int Key)
		{
			// The key is wrapped in a one-item list so that single and batch deletes share one
			// path.
			T_Key_List		raKey = new T_Key_List();
			raKey.Add(Key);
			return Del(raKey);
		}

		//--------------------------------------------------------------
        public bool Del(T_Key_List raKey)
		{
			// Null or empty input returns false without touching the store.
			if (raKey == null)
				return false;
			int	nCount = raKey.Count;
			if (nCount <= 0)
				return false;
			// One record object is reused, with only its key changing on each pass; the loop stops
			// at the first failed delete.
			DataBeamAs pData = new DataBeamAs();
			for (int i = 0; i < nCount; i ++)
			{
				pData.m_key = raKey[i];
				if (!PrivateDel(pData))
					return RollbackTransaction();
			}

			return true;
		}

		//--------------------------------------------------------------
        public int GetCount()
		{
			return DB_GetCount();
		}
		//--------------------------------------------------------------
        public bool Get(int Key, ref BeamAs rData)
		{
			// A key-only record goes to PrivateGet; on success its m_data is handed back, and
			// otherwise rData is left unchanged.
			DataBeamAs	pData = new DataBeamAs(Key);

			if (!PrivateGet(pData))
				return false;
			
			rData = pData.m_data;
			
			return true;
		}
		//--------------------------------------------------------------
        public int GetList(T_Key_List paKey, ref T_BeamAs_List paData)
		{
			// paData is filled by key through its indexer, and keys that Get cannot find are
			// skipped. The return is paData.Count, which includes entries present before the call.
			if (paKey == null || paKey.Count == 0 || paData == null)
				return 0;
			
			BeamAs pData = null;
			for (int i = 0; i < paKey.Count; i ++)
			{
				bool bSuccess = Get(paKey[i], ref pData);
				if (bSuccess)
					paData[paKey[i]] = pData;
			}
	
			return paData.Count;
		}
		//--------------------------------------------------------------
		public int GetKeyList(ref T_Key_List raKey)
		{
			if (raKey == null)
				return 0;
			
			// Keys are appended to raKey's existing contents, and the whole list is then sorted.
			// The return counts only the keys added now: for example, 2 keys already present and 3
			// stored records give a return of 3 and a list of 5.
			int nCount = 0;
			DB_CData cData = new DataBeamAs();
			int	nPos = GetStartData();
			while (nPos > 0)
			{
				GetNextData(ref nPos, ref cData);
				if (cData != null)
				{
					DataBeamAs pData = (DataBeamAs)cData;
					raKey.Add(pData.m_key);
					nCount++;
				}
			}

			raKey.Sort();
			return nCount;
		}
		//--------------------------------------------------------------
		public int GetAllDatas(ref T_BeamAs_Map mapData)
		{
			if (mapData == null)
				return 0;
			
			// As in GetKeyList, entries are added to mapData without clearing it, and the returned
			// Count includes anything already there.
			DB_CData cData = new DataBeamAs();
			int nPos = GetStartData();
			while (nPos > 0)
			{
				GetNextData(ref nPos, ref cData);
				if (cData != null)
				{
					DataBeamAs pData = (DataBeamAs)cData;
					mapData.Add(pData.m_key, pData.m_data);
				}
			}
	
			return mapData.Count;
		}
		//--------------------------------------------------------------
      public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            // m_pDataPool is cast directly, so it must be a DataPoolBeamAs. With no m_pList, the
            // call returns false.
            DataPoolBeamAs pDataPool = (DataPoolBeamAs)this.m_pDataPool;
            if (pDataPool.m_pList == null)
                return false;
            return pDataPool.m_pList.GetList(Key, ref rpList);//得到链表 - 与节点key相关的所有构件key List
        }

        //--------------------------------------------------------------
        public int GetStartData()
		{
			return DB_GetStart();
		}
		//--------------------------------------------------------------
        public void GetNextData(ref int rPos, ref DB_CData pDBData)
		{
			DB_GetNext(ref rPos, ref pDBData);
		}

		//--------------------------------------------------------------
        internal bool PrivateAdd(DataBeamAs pDBData)
		{
			if (pDBData == null)
				return false;
			// Key 0 marks a record without a key; it receives the pool's GetStartNum value before
			// insertion, and the caller sees the assigned key in pDBData.m_key afterwards.
			if (pDBData.m_key == 0)
				pDBData.m_key = ((DataPoolBeamAs)m_pDataPool).GetStartNum();
			if (!DB_Insert(pDBData))
				return RollbackTransaction();

			return true;
		}

		//--------------------------------------------------------------
        internal bool PrivateDel(DataBeamAs pDBData)
		{
			return DB_Delete(pDBData);
		}

		//--------------------------------------------------------------
        internal bool PrivateModify(DataBeamAs pDBDataOld, DataBeamAs pDBDataNew)
		{
			return DB_Update(pDBDataOld, pDBDataNew);
		}

		//--------------------------------------------------------------
        internal bool PrivateGet(DataBeamAs pDBData)
		{
			if (!DB_Get(pDBData))
				return false;
	
			return true;
		}

		//--------------------------------------------------------------
        internal bool PrivateExist(int Key)
		{
			DataBeamAs	pData = new DataBeamAs(Key);
			return DB_Get(pData);
		}

		//--------------------------------------------------------------
        internal bool OnPrivateDel(DataBeamAs pDBData)
		{
			// Accepts every delete without doing anything.
			return true;
		}

		/// <summary>
		/// C# runs these static initializers in textual order. The class info is registered first
		/// to obtain m_nClassID, then each command is registered against it, so moving a line
		/// changes the order of the RegisterClassCmd calls.
		/// </summary>
		public static ClassBeamAsInfo	m_ClassInfo = new ClassBeamAsInfo();
		public static int		m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
		public static int		UR_BEAMAS_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int		UR_BEAMAS_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int		UR_BEAMAS_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int		UR_BEAMAS_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int		UR_BEAMAS_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int		UR_BEAMAS_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
	}
}
