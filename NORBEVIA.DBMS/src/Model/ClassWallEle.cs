/*
 * Keeps a keyed collection of WallEle records in the database layer and stores it as one tagged
 * block. Clients add, update, delete and query records by integer key through public methods that
 * wrap the Private* and DB_* calls of the base class. A failed add or delete returns the result of
 * RollbackTransaction. Write emits the tag, the count and each key with its record, and Read
 * accepts that same layout, inserting each record through PrivateAdd.
 */
using System;
using System.IO;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model {

	/// <summary>
	/// Summary description for ClassWallEle.
	/// </summary>
	internal class ClassWallEle : CBaseClass {

		public static ClassWallEleInfo m_ClassInfo = new ClassWallEleInfo();
		/// <summary>
		/// Static initializers run in textual order, so m_ClassInfo is registered first and
		/// m_nClassID is set before the command IDs below register against it; moving these fields
		/// would register the commands with class ID 0.
		/// </summary>
		public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

		//--------Commands--------//
		public static int UR_WALLELE_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		/// <summary>
		/// GetCmdID reports this ID as the class's command.
		/// </summary>
		public static int UR_WALLELE_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_WALLELE_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_WALLELE_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_WALLELE_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_WALLELE_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

		//--------Members--------//
		public ClassWallEle() {
		}

		~ClassWallEle() {
		}

		//--------Virtual Functions--------//
		public override int GetClassID() {
			return m_nClassID;
		}

		public override int GetCmdID() {
			return UR_WALLELE_CMD;
		}

		public override bool Read(BinaryReader myBinaryReader) {
			// A different tag counts as success with nothing loaded; the reader goes back to the
			// tag string.
			long nStartPos = myBinaryReader.BaseStream.Position;
			if (myBinaryReader.ReadString() != "WALLELE") {
				myBinaryReader.BaseStream.Position = nStartPos;
				return true;
			}

			// Number of records that follow, each one a key followed by a WallEle body, as Write
			// lays them out.
			int lCount = myBinaryReader.ReadInt32();

			DataWallEle pData = null;
			try {
				for (int i = 0; i < lCount; i++) {
					pData = new DataWallEle();
					// Keys read from the file pass through Const.ConvertEntityKey before
					// insertion, while Write stores m_key unchanged.
					pData.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());
					pData.m_data = new WallEle();
					pData.m_data.Read(myBinaryReader);

					// A failed insert is turned into an exception so the catch below reports it;
					// records inserted earlier in the loop are not removed here.
					if (!PrivateAdd(pData)) { throw new ArgumentNullException(pData.ToString()); }
				}
			}
			catch (Exception e) {
				// Any read or insert error shows a message box and returns false, leaving the
				// stream partway through the block.
				if (e != null) { System.Windows.Forms.MessageBox.Show(String.Format("Error occused while reading WallEle!"), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
				return false;
			}

			return true;
		}

		/// <summary>
		/// Emits the layout Read expects: the tag, GetCount(), then the key and body of each
		/// record; always returns true.
		/// </summary>
		public override bool Write(BinaryWriter myBinaryWriter) {
			DB_CData pDBData = null;

			int lCount = GetCount();
			myBinaryWriter.Write("WALLELE");
			myBinaryWriter.Write(lCount);

			int lPos = GetStartData();

			// The loop ends once the position drops to 0 or below; GetNextData advances lPos and
			// hands back the current record.
			while (lPos > 0) {
				GetNextData(ref lPos, ref pDBData);

				if (pDBData != null) {
					DataWallEle pData = pDBData as DataWallEle;
					myBinaryWriter.Write(pData.m_key);
					pData.m_data.Write(myBinaryWriter);
				}
			}

			return true;
		}

		// ----------------------------------------------------------
		// Public Functions - for Client 
		// ----------------------------------------------------------
		public bool Exist(Int32 Key) {
			return PrivateExist(Key);
		}

		/// <summary>
		/// Works as an upsert: an existing key is replaced through PrivateModify and a new key is
		/// inserted; either failure returns RollbackTransaction's result.
		/// </summary>
		public bool Add(Int32 Key, WallEle rData) {
			DataWallEle pData = new DataWallEle(Key, rData);
			// Add에서 기존값이 있으면 수정을 함
			if (PrivateExist(Key)) {
				// Only the key is filled in for the old record.
				DataWallEle pDataOld = new DataWallEle(Key);
				if (!PrivateModify(pDataOld, pData)) { return RollbackTransaction(); }
			}
			else {
				if (!PrivateAdd(pData)) { return RollbackTransaction(); }
			}
			return true;
		}

		public bool Del(Int32 Key) {
			T_Key_List aKey = new T_Key_List();
			aKey.Add(Key);
			return Del(aKey);
		}

		/// <summary>
		/// A null or empty list returns false. Keys are deleted in list order, and the first
		/// failure stops the loop and returns RollbackTransaction's result; a single DataWallEle is
		/// reused, with only its key changed.
		/// </summary>
		public bool Del(T_Key_List raKey) {
			if (raKey == null) { return false; }

			int lCount = raKey.Count;
			if (lCount <= 0) { return false; }

			DataWallEle pData = new DataWallEle();

			for (int i = 0; i < lCount; i++) {
				pData.m_key = raKey[i];
				if (!PrivateDel(pData)) { return RollbackTransaction(); }
			}

			return true;
		}

		public int GetCount() {
			return DB_GetCount();
		}

		public bool Get(Int32 Key, ref WallEle rData)
		{
			DataWallEle pDBData = new DataWallEle(Key);
			if (!PrivateGet(pDBData))
			{
				return false;
			}

			rData = pDBData.m_data;
			return true;
		}

		/// <summary>
		/// Puts each key that Get finds into paData and skips missing keys without error; the
		/// result is paData.Count, which includes any entries the map already held.
		/// </summary>
		public int GetList(T_Key_List paKey, ref T_WallEle_List paData) {
			if (paKey == null || paKey.Count == 0 || paData == null) { return 0; }

			WallEle pWallEle = null;

			for (int i = 0; i < paKey.Count; i++) {
				bool bResult = Get(paKey[i], ref pWallEle);
				if (bResult) {
					paData[paKey[i]] = pWallEle;
				}
			}
			return paData.Count;
		}

		/// <summary>
		/// Appends every stored key to raKey, then sorts the whole list, including any keys it held
		/// before; returns only the number appended.
		/// </summary>
		public int GetKeyList(ref T_Key_List raKey) {
			if (raKey == null) { return 0; }

			int lCount = 0;

			DB_CData pDBData = new DataWallEle();
			int lPos = GetStartData();
			while (lPos > 0) {
				GetNextData(ref lPos, ref pDBData);

				if (pDBData != null) {
					DataWallEle pData = pDBData as DataWallEle;
					raKey.Add(pData.m_key);
					lCount++;
				}
			}

			raKey.Sort();

			return lCount;
		}

		public int GetAllDatas(ref T_WallEle_Map mapData) {
			if (mapData == null) { return 0; }

			DB_CData pDBData = new DataWallEle();
			int lPos = GetStartData();
			while (lPos > 0) {
				GetNextData(ref lPos, ref pDBData);
				if (pDBData != null) {
					DataWallEle pData = pDBData as DataWallEle;
					mapData.Add(pData.m_key, pData.m_data);
				}
			}
			return mapData.Count;
		}

		public bool GetAttrList(Int32 Key, ref T_CMD_KEY_LIST rpList) {
			DataPoolWallEle pDataPool = m_pDataPool as DataPoolWallEle;
			if (pDataPool.m_pList == null)
				return false;
			return pDataPool.m_pList.GetList(Key, ref rpList);
		}

		// ----------------------------------------------------------
		// Public Functions - for Server 
		// ----------------------------------------------------------
		public int GetStartData() {
			return DB_GetStart();
		}

		public void GetNextData(ref int rPos, ref DB_CData pDBData) {
			DB_GetNext(ref rPos, ref pDBData);
		}

		/// <summary>
		/// A key of 0 asks for a new key: the pool's GetStartNum supplies one, which is written
		/// back into pDBData before insertion.
		/// </summary>
		internal bool PrivateAdd(DataWallEle pDBData) {
			if (pDBData == null) { return false; }

			if (pDBData.m_key == 0) {
				pDBData.m_key = (m_pDataPool as DataPoolWallEle).GetStartNum();
			}

			if (!DB_Insert(pDBData)) {
				return RollbackTransaction();
			}

			return true;
		}

		internal bool PrivateDel(DataWallEle pDBData) {
			return DB_Delete(pDBData);
		}

		internal bool PrivateModify(DataWallEle pDBDataOld, DataWallEle pDBDataNew) {
			return DB_Update(pDBDataOld, pDBDataNew);
		}

		internal bool PrivateGet(DataWallEle pDBData) {
			if (!DB_Get(pDBData)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Builds a probe record from the key alone; existence is whatever DB_Get reports for it.
		/// </summary>
		internal bool PrivateExist(Int32 Key) {
			DataWallEle pDBData = new DataWallEle(Key);
			return DB_Get(pDBData);
		}

		internal bool OnPrivateDel(DataWallEle pDBData) {
			return true;
		}
	};

}
