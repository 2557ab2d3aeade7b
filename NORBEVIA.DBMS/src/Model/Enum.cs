/*
 * Keeps two keyed collections, column grouping info and brace break info, and builds each from the
 * same four pieces: a constant for the key-list size, a record pairing an int key with a payload,
 * a data pool that stores the records, and a class object that registers itself and offers the
 * public API. Callers use the class object's Add, Del, Get and list methods, which pass records to
 * the inherited DB_* calls. The pool keeps a map from key to payload plus a DB_CDataList of keys,
 * and its Add and Del update both together. Read and Write move a whole collection to or from a
 * binary stream as a tag string, an entry count and then key/payload pairs.
 */
using System;
using System.Collections.Generic;
using System.IO;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
	
	//----------------------------------
	// COLUMNGROUPINGINFO
	//----------------------------------
	
	
	
	
	
	#region DEF_COLUMNGROUPINGINFO
	
	/// <summary>
	/// <b>DEF_COLUMNGROUPINGINFO</b><br></br>
	/// 
	/// </summary>
	/// <remarks>
	/// <br></br>
	/// <br></br>공간해시함수(<b>D_HASH_SIZE_COLUMNGROUPINGINFO</b>) : 500
	/// </remarks>
	internal class DEF_COLUMNGROUPINGINFO
	{
		/// <summary>
		/// Passed as the size of the pool's DB_CDataList and returned by GetDataPoolSize.
		/// </summary>
		public const int D_HASH_SIZE_COLUMNGROUPINGINFO = 500;
		
		/// <summary>
		/// The constructor is private, so the class only carries the constant and cannot be created
		/// from outside.
		/// </summary>
		private DEF_COLUMNGROUPINGINFO(){}
	}
	#endregion
	#region DataColumnGroupingInfo

	/// <summary>
	/// Record passed through the framework: a key plus a ColumnGroupingInfo payload. The pool
	/// stores only the payload under the key and builds new records when it iterates.
	/// </summary>
	internal class DataColumnGroupingInfo : CBaseData
	{
		/// <summary>
		/// PrivateAdd treats a key of 0 as not yet assigned and replaces it with a generated one.
		/// </summary>
		public int					m_key;						/// 미리 정해진 Key
		public ColumnGroupingInfo	m_data;
		
		public DataColumnGroupingInfo(){}
		public DataColumnGroupingInfo(int Key) { m_key = Key; }
		public DataColumnGroupingInfo(int Key, ColumnGroupingInfo rData) { m_key = Key; m_data = rData; }
		public override void Initialize() { m_key = 0;  m_data.Initialize(); }
		
		/// <summary>
		/// Shallow copy: the new record shares the same ColumnGroupingInfo object, so changes made
		/// to the payload through either record show in both.
		/// </summary>
		public override DB_CData Duplicate()
		{
			return	new DataColumnGroupingInfo(m_key, m_data);
		}
		
		/// <summary>
		/// Takes the key and the payload reference from another record of this type; any other
		/// DB_CData subtype fails the cast.
		/// </summary>
		public override void Copy(DB_CData pDBData)
		{
			DataColumnGroupingInfo	p	= (DataColumnGroupingInfo)pDBData;

			m_key	= p.m_key;
			m_data	= p.m_data;
		}
		
	}
	#endregion
	#region DataPoolColumnGroupingInfo
	
	/// <summary>
	/// Storage behind ClassColumnGroupingInfo: m_pcmPool maps each key to its payload and m_pList
	/// keeps a DB_CDataList of keys. Both are created on the first Add, and until then every reader
	/// returns 0 or false.
	/// </summary>
	internal class DataPoolColumnGroupingInfo : CBaseDataPool
	{
		/// <summary>
		/// Public so that GetAttrList on the class can read key lists from it directly.
		/// </summary>
		public		DB_CDataList									m_pList;
		/// <summary>
		/// Holds the new record between an MFD command and the MFS command that follows it.
		/// </summary>
		protected	DataColumnGroupingInfo							m_NewData;
		protected	T_ColumnGroupingInfo_Map			m_pcmPool;
		
		public DataPoolColumnGroupingInfo()
		{
		}
		
		~DataPoolColumnGroupingInfo(){}
		
		public virtual void		Initialize()
		{
			// Creates both containers from scratch, so calling this again drops everything already
			// stored.
			m_pcmPool	= new T_ColumnGroupingInfo_Map();
			m_pList		= new DB_CDataList(DEF_COLUMNGROUPINGINFO.D_HASH_SIZE_COLUMNGROUPINGINFO);
		}
		
		public override int GetCount()
		{
			return	(m_pcmPool != null) ? m_pcmPool.Count : 0;
		}
		
		public	override	bool	DoCmd(int nCmd, DB_CData pDBData)
		{
			// MFD must come before MFS: MFD only stores the new record, and MFS then replaces the
			// record passed with the stored one. Unknown command IDs are ignored, and the method
			// returns true in every case.
			if		(nCmd == ClassColumnGroupingInfo.UR_COLUMNGROUPINGINFO_ADD)				{ Add(pDBData);}
			else if	(nCmd == ClassColumnGroupingInfo.UR_COLUMNGROUPINGINFO_DEL)				{ Del(pDBData);}
			else if	(nCmd == ClassColumnGroupingInfo.UR_COLUMNGROUPINGINFO_MFD)				{ m_NewData	= (DataColumnGroupingInfo)pDBData;}
			else if	(nCmd == ClassColumnGroupingInfo.UR_COLUMNGROUPINGINFO_MFS)				{ Modify(pDBData, m_NewData);}
			return true;
		}
		
		public	override	void	Add(DB_CData pDBData)
		{
			// The first insert builds the containers.
			if (m_pcmPool == null)
				Initialize();
			
			DataColumnGroupingInfo pDataNew	= (DataColumnGroupingInfo)pDBData;
			
			bool bExist	= m_pcmPool.Contains(pDataNew.m_key);
			
			// The key goes into m_pList only when it is new, so adding an existing key again keeps
			// a single list entry for it.
			if (!bExist)
				m_pList.AddList(pDataNew.m_key);
			
			m_pcmPool.Add(pDataNew.m_key, pDataNew.m_data);
		}
			
		public	override	void	Del(DB_CData pDBData)
		{
			// Nothing has been stored yet, so there is nothing to remove.
			if (m_pcmPool == null)
				return;
			
			DataColumnGroupingInfo pDataOld	= (DataColumnGroupingInfo)pDBData;
			
			bool bExist	= m_pcmPool.Contains(pDataOld.m_key);
			
			// A missing key is ignored without error; otherwise both containers drop the key
			// together so they stay in step.
			if (bExist)
			{
				m_pcmPool.Remove(pDataOld.m_key);
				m_pList.DelList(pDataOld.m_key);
			}
		}
		
		public	override	void	Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
		{
			// Delete comes first, so the old key is gone before the new record goes in. The two
			// keys may differ, in which case the payload moves to the new key.
			Del(pDBDataOld);
			Add(pDBDataNew);
		}

		public	override	bool 	Get(DB_CData pDBData)
		{
			if (m_pcmPool == null)
				return false;

			DataColumnGroupingInfo pData	= (DataColumnGroupingInfo)pDBData;
			
			// On a hit, the payload is written back into the caller's record; on a miss, the
			// record is left unchanged.
			bool bRet	= m_pcmPool.Contains(pData.m_key);
			
			if (bRet)
				pData.m_data	= m_pcmPool[pData.m_key];
			
			return bRet;
		}
		
		public	override	int	GetStart()
		{
			// A position of 0 means there is nothing to iterate; callers loop while the position
			// is above 0.
			return	(m_pcmPool != null) ? m_pcmPool.GetStartPosition() : 0;
		}
		
		public	override	void	GetNext(ref int rPos, ref DB_CData pDBData)
		{
			// Each step builds a new record from the stored key and payload, so the record handed
			// out is not the stored one, although the payload object is shared.
			int				nDummyKey	= 0;
			ColumnGroupingInfo	pData	= null;

			m_pcmPool.GetNextAssoc(ref rPos, ref nDummyKey, ref pData);
			pDBData	= new DataColumnGroupingInfo(nDummyKey, pData);
		}
		
		public	override	bool	Exist(int Key)
		{
			if (m_pcmPool == null)
				return false;
			return	(m_pcmPool.Contains(Key));
		}
		
		public	override	void	GetNextKey(ref int rPos, ref int Key)
		{
			m_pcmPool.GetNextKey(ref rPos, ref Key);
		}
	}
	#endregion
	#region ClassColumnGroupingInfoInfo
	
	/// <summary>
	/// Factory the framework uses to create this collection's pool and class object and to read its
	/// pool size.
	/// </summary>
	internal class ClassColumnGroupingInfoInfo : CBaseClassInfo 
	{		
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolColumnGroupingInfo();
		}
		
		public override int GetDataPoolSize()
		{
			return	DEF_COLUMNGROUPINGINFO.D_HASH_SIZE_COLUMNGROUPINGINFO;
		}
		
		public override CBaseClass CreateClassInst()
		{
			return new ClassColumnGroupingInfo();
		}
	}
	#endregion
	#region ClassColumnGroupingInfo
	
	/// <summary>
	/// Public access to the column grouping collection. Each call builds a record, passes it to an
	/// inherited DB_* operation and, on failure, returns the result of RollbackTransaction.
	/// </summary>
	internal class ClassColumnGroupingInfo : CBaseClass
	{
		public	static	ClassColumnGroupingInfoInfo	m_ClassInfo	= new ClassColumnGroupingInfoInfo();
		/// <summary>
		/// Static initializers run in declaration order. The class info must exist before it is
		/// registered, and the class ID must exist before any command is registered against it. If
		/// m_nClassID were moved below the commands, they would be registered with a class ID of 0.
		/// </summary>
		public	static	int							m_nClassID	= DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
		
		/// <summary>
		/// Each call registers one more command for this class, so the values depend on the order
		/// of these six lines. DoCmd compares against ADD, DEL, MFS and MFD.
		/// </summary>
		public	static	int	UR_COLUMNGROUPINGINFO_LMT	= DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public	static	int	UR_COLUMNGROUPINGINFO_CMD	= DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public	static	int	UR_COLUMNGROUPINGINFO_ADD	= DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public	static	int	UR_COLUMNGROUPINGINFO_DEL	= DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public	static	int	UR_COLUMNGROUPINGINFO_MFS	= DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public	static	int	UR_COLUMNGROUPINGINFO_MFD	= DB_CClassInfo.RegisterClassCmd(m_nClassID);
		
		public ClassColumnGroupingInfo(){}
		~ClassColumnGroupingInfo(){}
		
		public override int GetClassID()
		{
			return m_nClassID;
		}
		
		public override int GetCmdID()
		{
			// The class reports the CMD ID as its command, not ADD or DEL.
			return UR_COLUMNGROUPINGINFO_CMD;
		}
		
		/// <summary>
		/// A missing section tag counts as success with nothing loaded, so older files without this
		/// section still open. On a seekable stream the reader is rewound to the tag, so the next
		/// section can read it.
		/// </summary>
		public override bool Read(BinaryReader myBinaryReader)
		{
			// The position is saved only when the stream supports seeking; -1 marks a stream that
			// cannot go back.
			long nTagPos = myBinaryReader.BaseStream.CanSeek ? myBinaryReader.BaseStream.Position : -1;
			if (myBinaryReader.ReadString() != "COLUMNGROUPINGINFO")
			{
				if (nTagPos >= 0)
					myBinaryReader.BaseStream.Position = nTagPos;
				return true;
			}
			
			// The tag and the count are read outside the try, so a read error there reaches the
			// caller as an exception instead of the message box.
			int						nCount	= myBinaryReader.ReadInt32();
			DataColumnGroupingInfo	pData	= null;
			
			try
			{
				for (int i=0; i<nCount; i++)
				{
					pData		= new DataColumnGroupingInfo();

					// Each entry is a key followed by its payload, the same layout that Write
					// produces.
					pData.m_key	= myBinaryReader.ReadInt32();
					pData.m_data	= ColumnGroupingInfo.Read(myBinaryReader);
					
					// A failed insert is turned into an exception so that the shared catch below
					// reports it; exceptions thrown by ColumnGroupingInfo.Read end up there too.
					if (!PrivateAdd(pData))
						throw	new ArgumentNullException(pData.ToString());
				}
			}
			catch (Exception pEx)
			{
				// A caught exception is never null, so the error box is always shown before the
				// method returns false.
				if (pEx != null)
   					System.Windows.Forms.MessageBox.Show(string.Format("Error occused while reading ColumnGroupingInfo!"), "Error", 
   						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

				return false;
			}
			
			return true;
		}
		
		public override bool Write(BinaryWriter myBinaryWriter)
		{
			DB_CData	pDBData	= null;
			// The count is written before the entries, so Read knows how many key/payload pairs
			// follow.
			int			nCount	= GetCount();

			myBinaryWriter.Write("COLUMNGROUPINGINFO");
			myBinaryWriter.Write(nCount);
			
			int nPos = GetStartData();
			// The loop ends when GetNextData sets the position to 0 or below. If the pool was
			// never created, the start position is 0 and only the tag and a count of 0 are
			// written.
			while (nPos > 0)
			{
				GetNextData(ref nPos, ref pDBData);
						
				if (pDBData != null)
				{
					DataColumnGroupingInfo	pData	= (DataColumnGroupingInfo)pDBData;
					myBinaryWriter.Write(pData.m_key);
					
					// The payload writes its own bytes after the key, and ColumnGroupingInfo.Read
					// must consume exactly those bytes.
					pData.m_data.Write(myBinaryWriter);
				}
			}
			return true;
		}
		
		public		bool	Exist(int Key)
		{
			return	PrivateExist(Key);
		}
		
		public		bool	Add(int Key, ColumnGroupingInfo rData)
		{
			// Insert or replace. An existing key goes through PrivateModify with an old record
			// that carries only the key, which is enough because the pool deletes by key. Any
			// failure returns what RollbackTransaction returns.
			DataColumnGroupingInfo	pDataNew	= new DataColumnGroupingInfo(Key, rData);
			
			if (PrivateExist(Key))
			{
				DataColumnGroupingInfo	pDataOld	= new DataColumnGroupingInfo(Key);
				
				if (!PrivateModify(pDataOld, pDataNew))
					return	RollbackTransaction();
			}
			else if (!PrivateAdd(pDataNew))
			{
				return	RollbackTransaction();
			}
			
			return true;
		}
		
		public		bool	Del(int Key)
		{
			// Wraps the single key in a list so the batch delete can be reused.
			T_Key_List	aKey	= new T_Key_List();
			aKey.Add(Key);
			
			return	Del(aKey);
		}
		
		public		bool	Del(T_Key_List raKey)
		{
			// Null or empty input returns false, not true.
			if (raKey == null)
				return false;
			
			int	nCount	= raKey.Count;
			if (nCount <= 0)
				return false;
			
			DataColumnGroupingInfo	pData	= new DataColumnGroupingInfo();
			
			// One record object is reused for every key. The loop stops at the first key that
			// fails to delete and returns the rollback result.
			for (int i=0; i<nCount; i++)
			{
				pData.m_key	= raKey[i];
				
				if (!PrivateDel(pData))
					return	RollbackTransaction();
			}
			
			return true;
		}
		
		public		int		GetCount()
		{
			return	DB_GetCount();
		}
		
		public		bool	Get(int Key, ref ColumnGroupingInfo rData)
		{
			// Lookup record that carries only the key; PrivateGet fills in its payload.
			DataColumnGroupingInfo	pData	= new DataColumnGroupingInfo(Key);
			
			if (!PrivateGet(pData))
				return false;
			
			// rData is changed only when the key is found.
			rData	= pData.m_data;
			return true;
		}
		
		public		int		GetList(T_Key_List paKey, ref T_ColumnGroupingInfo_List paData)
		{
			// Found payloads are stored in paData under their keys, and missing keys are skipped.
			// The result is the whole size of paData, so entries it already held are counted: with
			// 2 existing entries and 3 more keys found, the result is 5.
			if (paKey == null || paKey.Count == 0 || paData == null)
				return 0;
			
			ColumnGroupingInfo	pData	= null;
			
			for (int i=0; i<paKey.Count; i++)
			{
				if (Get(paKey[i], ref pData))
					paData[paKey[i]]	= pData;
			}
			
			return	paData.Count;
		}
		
		/// <summary>
		/// Keys are appended to what raKey already holds and then sorted. The returned count is
		/// the number of keys appended.
		/// </summary>
		public		int		GetKeyList(ref T_Key_List raKey)
		{
			if (raKey == null)
				return 0;
			
			int			nCount	= 0;
			// GetNextData replaces this initial record on each step.
			DB_CData	pDBData	= new DataColumnGroupingInfo();
			
			int nPos = GetStartData();
			while (nPos > 0)
			{
				GetNextData(ref nPos, ref pDBData);
				
				if (pDBData != null)
				{
					DataColumnGroupingInfo	pData	= (DataColumnGroupingInfo)pDBData;
					raKey.Add(pData.m_key);
					nCount++;
				}
			}
			
			raKey.Sort();
			return	nCount;
		}
		
		public		int		GetAllDatas(ref T_ColumnGroupingInfo_Map mapData)
		{
			// Adds every stored pair to mapData and returns mapData.Count, which includes anything
			// mapData held before.
			if (mapData == null)
				return 0;
			
			DB_CData	pDBData	= new DataColumnGroupingInfo();
			
			int nPos = GetStartData();
			while (nPos > 0)
			{
				GetNextData(ref nPos, ref pDBData);
				
				if (pDBData != null)
				{
					DataColumnGroupingInfo	pData	= (DataColumnGroupingInfo)pDBData;
					mapData.Add(pData.m_key, pData.m_data);
				}
			}
			
			return	mapData.Count;
		}
		
		public		bool	GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			// The cast expects the pool created by ClassColumnGroupingInfoInfo; the key list comes
			// from m_pList as built by the pool's Add.
			DataPoolColumnGroupingInfo	pDataPool	= (DataPoolColumnGroupingInfo)m_pDataPool;
			
			return	pDataPool.m_pList.GetList(Key, ref rpList);
		}
		
		public		int		GetStartData()
		{
			return	DB_GetStart();
		}
		
		public		void	GetNextData(ref int rPos, ref DB_CData pDBData)
		{
			DB_GetNext(ref rPos, ref pDBData);
		}
		
		// Internal Functions
		internal		bool	PrivateAdd(DataColumnGroupingInfo pDBData)
		{
			// Null returns false without touching the transaction. A key of 0 is replaced with the
			// pool's GetStartNum value before the insert, and that key is written back into the
			// caller's record.
			if (pDBData == null)
				return false;
			
			// Key for ColumnGroupingInfo
			if (pDBData.m_key == 0)
				pDBData.m_key = ((DataPoolColumnGroupingInfo)m_pDataPool).GetStartNum();

			// When DB_Insert fails, the result is whatever RollbackTransaction returns.
			return	DB_Insert(pDBData) || RollbackTransaction();
		}
		
		internal		bool	PrivateDel(DataColumnGroupingInfo pDBData)
		{
			return	DB_Delete(pDBData);
		}
		
		internal		bool	PrivateModify(DataColumnGroupingInfo pDBDataOld, DataColumnGroupingInfo pDBDataNew)
		{
			return	DB_Update(pDBDataOld, pDBDataNew);
		}

		internal		bool	PrivateGet(DataColumnGroupingInfo pDBData)
		{
			// On success, the payload is in pDBData.m_data.
			if (!DB_Get(pDBData))
				return false;

			
			return	true;
		}
		
		internal		bool	PrivateExist(int Key)
		{
			// Checks existence with a full DB_Get on a throwaway record, so the payload is looked
			// up and then discarded.
			DataColumnGroupingInfo	dummy	= new DataColumnGroupingInfo(Key);

			return	DB_Get(dummy);
		}


		// Internal Functions
		internal		bool	OnPrivateDel(DataColumnGroupingInfo pDBData)
		{
            // Has no effect and always reports success.
            return true;
		}
	}
	#endregion
	
	// BraceBreakInfo
    #region DEF_BRACEBREAKINFO  
    internal class DEF_BRACEBREAKINFO
    {
        /// <summary>
        /// Used as the DB_CDataList size for brace break info, in the same way as the column
        /// grouping constant.
        /// </summary>
        public const int D_HASH_SIZE_BRACEBREAKINFO = 10000;
        
        private DEF_BRACEBREAKINFO(){}
    }
    #endregion

    #region BraceBreakInfo
    /// <summary>
    /// 객체의 데이터 (BraceBreakInfo)
    /// </summary>
    public class BraceBreakInfo
    {
        #region Field
        /// <summary>
        /// Each constructor leaves this list non-null, but the BraceIDs setter can replace it with
        /// any list.
        /// </summary>
        protected T_Key_List m_listBraceIDs;		// list영역
		#endregion
        
		#region Constructor
		public BraceBreakInfo()
		{
			if (m_listBraceIDs == null)
			    m_listBraceIDs = new T_Key_List();
		}
		
		public BraceBreakInfo(T_Key_List listBraceIDs)
		{
			// Copies the given keys into this object's own list, so later changes to listBraceIDs
			// do not affect it; null gives an empty list.
			Initialize();
			
            if (listBraceIDs == null) return;

			foreach (int key in listBraceIDs)
			    m_listBraceIDs.Add(key);
		}
		
		public BraceBreakInfo(BraceBreakInfo columnbreakinfo)
		{
			if (m_listBraceIDs == null)
			    m_listBraceIDs = new T_Key_List();

			// The keys are copied one by one, so the original and the copy do not share a list.
			foreach (int key in columnbreakinfo.m_listBraceIDs)
			    m_listBraceIDs.Add(key);
		}
		#endregion

		#region Method
		public void Initialize()
		{
			// The list is created only when missing, so calling this on a filled object keeps its
			// keys.
			if (m_listBraceIDs == null)
			    m_listBraceIDs = new T_Key_List();
		}
		#endregion

		#region Property
        /// <summary>
        /// <b>BraceIDs</b><br></br>
        /// value. 
        /// </summary>
        public T_Key_List BraceIDs
		{
			get { return m_listBraceIDs; }
			// The setter stores the caller's list itself without copying, so both sides share it.
			set { m_listBraceIDs = value; }
		}
		#endregion
	
        #region Overridden Methods
		public override string ToString()
		{
			// The output is labelled BeamEleIDs; the list part comes from T_Key_List.ToString.
			return string.Format("BeamEleIDs = {0}", m_listBraceIDs.ToString());
        }
        #endregion

        #region Read/Write Methods
		public static BraceBreakInfo Read(BinaryReader myBinaryReader)
		{
			T_Key_List listBeamEleIDs = T_Key_List.Read(myBinaryReader);
			// The keys go through Const.ConvertEntityKeyList before the object is built; Write
			// stores the list without that step.
			Const.ConvertEntityKeyList(ref listBeamEleIDs);
			return new BraceBreakInfo(listBeamEleIDs);
		}
		
		public void Write(BinaryWriter myBinaryWriter)
		{
			// Writes only the key list, with no tag; Read is its reverse.
			m_listBraceIDs.Write(myBinaryWriter);
		}
        #endregion
    }
    #endregion

    #region DataBraceBreakInfo  
    /// <summary>
    /// Record pairing a key with a BraceBreakInfo payload; it works the same way as
    /// DataColumnGroupingInfo.
    /// </summary>
    internal class DataBraceBreakInfo : CBaseData
    {
		public int					m_key;						/// 미리 정해진 Key
		public BraceBreakInfo	m_data;
		
		public DataBraceBreakInfo(){}
		public DataBraceBreakInfo(int Key) { m_key = Key; }
        public DataBraceBreakInfo(int Key, BraceBreakInfo rData) { m_key = Key; m_data = rData; }
		public override void Initialize() { m_key = 0;  m_data.Initialize(); }
		
		public override DB_CData Duplicate()
		{
			// Shallow copy: both records share the same BraceBreakInfo object.
			return	new DataBraceBreakInfo(m_key, m_data);
		}
		
		public override void Copy(DB_CData pDBData)
		{
			DataBraceBreakInfo	p	= (DataBraceBreakInfo)pDBData;

			m_key	= p.m_key;
			m_data	= p.m_data;
		}
    }
    #endregion

    #region DataPoolBraceBreakInfo  
    /// <summary>
    /// Same storage scheme as DataPoolColumnGroupingInfo: a key-to-payload map plus a key list,
    /// both created on the first Add.
    /// </summary>
    internal class DataPoolBraceBreakInfo : CBaseDataPool
    {
		public		DB_CDataList									m_pList;
		
		protected	DataBraceBreakInfo										m_NewData;
		protected	T_BraceBreakInfo_Map			m_pcmPool;
		
		public DataPoolBraceBreakInfo()
		{
		}
		
		~DataPoolBraceBreakInfo(){}
		
		public virtual void		Initialize()
		{
			m_pcmPool	= new T_BraceBreakInfo_Map();
			m_pList		= new DB_CDataList(DEF_BRACEBREAKINFO.D_HASH_SIZE_BRACEBREAKINFO);
		}
		
		public override int GetCount()
		{
			return	(m_pcmPool != null) ? m_pcmPool.Count : 0;
		}
		
		public	override	bool	DoCmd(int nCmd, DB_CData pDBData)
		{
			// MFD stores the new record and a later MFS swaps it in. Other command IDs do nothing,
			// and true is returned regardless.
			if		(nCmd == ClassBraceBreakInfo.UR_BRACEBREAKINFO_ADD)				{ Add(pDBData);}
			else if	(nCmd == ClassBraceBreakInfo.UR_BRACEBREAKINFO_DEL)				{ Del(pDBData);}
			else if	(nCmd == ClassBraceBreakInfo.UR_BRACEBREAKINFO_MFD)				{ m_NewData	= (DataBraceBreakInfo)pDBData;}
			else if	(nCmd == ClassBraceBreakInfo.UR_BRACEBREAKINFO_MFS)				{ Modify(pDBData, m_NewData);}
			return true;
		}
		
		public	override	void	Add(DB_CData pDBData)
		{
			if (m_pcmPool == null)
				Initialize();
			
			DataBraceBreakInfo pDataNew	= (DataBraceBreakInfo)pDBData;
			
			bool bExist	= m_pcmPool.Contains(pDataNew.m_key);
			
			// Only a new key is added to m_pList, which keeps one list entry per key.
			if (!bExist)
				m_pList.AddList(pDataNew.m_key);
			
			m_pcmPool.Add(pDataNew.m_key, pDataNew.m_data);
		}
			
		public	override	void	Del(DB_CData pDBData)
		{
			if (m_pcmPool == null)
				return;
			
			DataBraceBreakInfo pDataOld	= (DataBraceBreakInfo)pDBData;
			
			bool bExist	= m_pcmPool.Contains(pDataOld.m_key);
			
			if (bExist)
			{
				m_pcmPool.Remove(pDataOld.m_key);
				m_pList.DelList(pDataOld.m_key);
			}
		}
		
		public	override	void	Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
		{
			// The old key is removed before the new record is added, so the payload can move to a
			// different key.
			Del(pDBDataOld);
            Add(pDBDataNew);
		}

		public	override	bool 	Get(DB_CData pDBData)
		{
			if (m_pcmPool == null)
				return false;

			DataBraceBreakInfo pData	= (DataBraceBreakInfo)pDBData;
			
			bool bRet	= m_pcmPool.Contains(pData.m_key);
			
			if (bRet)
				pData.m_data	= m_pcmPool[pData.m_key];
			
			return bRet;
		}
		
		public	override	int	GetStart()
		{
			return	(m_pcmPool != null) ? m_pcmPool.GetStartPosition() : 0;
		}
		
		public	override	void	GetNext(ref int rPos, ref DB_CData pDBData)
		{
			// Builds a new record from the stored key and payload at each step.
			int				nDummyKey	= 0;
			BraceBreakInfo	pData	= null;

			m_pcmPool.GetNextAssoc(ref rPos, ref nDummyKey, ref pData);
			pDBData	= new DataBraceBreakInfo(nDummyKey, pData);
		}
		
		public	override	bool	Exist(int Key)
		{
			if (m_pcmPool == null)
				return false;
			return	(m_pcmPool.Contains(Key));
		}
		
		public	override	void	GetNextKey(ref int rPos, ref int Key)
		{
			m_pcmPool.GetNextKey(ref rPos, ref Key);
		}
    }
    #endregion

    #region ClassBraceBreakInfoInfo
    /// <summary>
    /// Factory the framework uses to create the brace break pool and class object.
    /// </summary>
    internal class ClassBraceBreakInfoInfo : CBaseClassInfo 
    {		
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolBraceBreakInfo();
		}
		
		public override int GetDataPoolSize()
		{
			return	DEF_BRACEBREAKINFO.D_HASH_SIZE_BRACEBREAKINFO;
		}
		
		public override CBaseClass CreateClassInst()
		{
			return new ClassBraceBreakInfo();
		}
    }
    #endregion

    #region ClassBraceBreakInfo
    internal class ClassBraceBreakInfo : CBaseClass
    {
		public	static	ClassBraceBreakInfoInfo	m_ClassInfo	= new ClassBraceBreakInfoInfo();
		/// <summary>
		/// Same ordering rule as the column grouping statics: class info first, then the class ID,
		/// then the commands registered against that ID.
		/// </summary>
		public	static	int							m_nClassID	= DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
		
		public	static	int	UR_BRACEBREAKINFO_LMT	= DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public	static	int	UR_BRACEBREAKINFO_CMD	= DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public	static	int	UR_BRACEBREAKINFO_ADD	= DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public	static	int	UR_BRACEBREAKINFO_DEL	= DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public	static	int	UR_BRACEBREAKINFO_MFS	= DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public	static	int	UR_BRACEBREAKINFO_MFD	= DB_CClassInfo.RegisterClassCmd(m_nClassID);
		
		public ClassBraceBreakInfo(){}
		~ClassBraceBreakInfo(){}
		
		public override int GetClassID()
		{
			return m_nClassID;
		}
		
		public override int GetCmdID()
		{
			return UR_BRACEBREAKINFO_CMD;
		}
		
		/// <summary>
		/// A different section tag returns true with nothing loaded, and the reader goes back to
		/// the tag string.
		/// </summary>
		public override bool Read(BinaryReader myBinaryReader)
		{
			// The start position is taken without a CanSeek check, so this path needs a seekable
			// stream.
			long nStartPos = myBinaryReader.BaseStream.Position;
			if (myBinaryReader.ReadString() != "BRACEBREAKINFO")
			{
				myBinaryReader.BaseStream.Position = nStartPos;
				return true;
			}
			
			// The count is read outside the try, so a read error here reaches the caller as an
			// exception.
			int					nCount	= myBinaryReader.ReadInt32();
			DataBraceBreakInfo	pData	= null;
			
			try
			{
				for (int i=0; i<nCount; i++)
				{
					pData		= new DataBraceBreakInfo();

					pData.m_key	= myBinaryReader.ReadInt32();
					pData.m_data	= BraceBreakInfo.Read(myBinaryReader);
					
					// Failed inserts and errors from BraceBreakInfo.Read both end in the catch
					// below, which shows a message box and returns false.
					if (!PrivateAdd(pData))
						throw	new ArgumentNullException(pData.ToString());
				}
			}
			catch (Exception pEx)
			{
				if (pEx != null)
   					System.Windows.Forms.MessageBox.Show(string.Format("Error occused while reading BraceBreakInfo!"), "Error", 
   						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

				return false;
			}
			
			return true;
		}
		
		public override bool Write(BinaryWriter myBinaryWriter)
		{
			DB_CData	pDBData	= null;
			int			nCount	= GetCount();

			// Same layout as the column grouping section under its own tag: the tag, the count,
			// then a key and a payload for each entry.
			myBinaryWriter.Write("BRACEBREAKINFO");
			myBinaryWriter.Write(nCount);
			
			int nPos = GetStartData();
			while (nPos > 0)
			{
				GetNextData(ref nPos, ref pDBData);
						
				if (pDBData != null)
				{
					DataBraceBreakInfo	pData	= (DataBraceBreakInfo)pDBData;
					myBinaryWriter.Write(pData.m_key);
					
					pData.m_data.Write(myBinaryWriter);
				}
			}
			return true;
		}
		
		public		bool	Exist(int Key)
		{
			return	PrivateExist(Key);
		}
		
		public		bool	Add(int Key, BraceBreakInfo rData)
		{
			// Insert or replace, as in ClassColumnGroupingInfo.Add: an existing key is updated
			// through PrivateModify.
			DataBraceBreakInfo	pDataNew	= new DataBraceBreakInfo(Key, rData);
			
			if (PrivateExist(Key))
			{
				DataBraceBreakInfo	pDataOld	= new DataBraceBreakInfo(Key);
				
				if (!PrivateModify(pDataOld, pDataNew))
					return	RollbackTransaction();
			}
			else if (!PrivateAdd(pDataNew))
			{
				return	RollbackTransaction();
			}
			
			return true;
		}
		
		public		bool	Del(int Key)
		{
			T_Key_List	aKey	= new T_Key_List();
			aKey.Add(Key);
			
			return	Del(aKey);
		}
		
		public		bool	Del(T_Key_List raKey)
		{
			if (raKey == null)
				return false;
			
			int	nCount	= raKey.Count;
			if (nCount <= 0)
				return false;
			
			DataBraceBreakInfo	pData	= new DataBraceBreakInfo();
			
			// The loop stops at the first key that fails to delete and returns the rollback
			// result.
			for (int i=0; i<nCount; i++)
			{
				pData.m_key	= raKey[i];
				
				if (!PrivateDel(pData))
					return	RollbackTransaction();
			}
			
			return true;
		}
		
		public		int		GetCount()
		{
			return	DB_GetCount();
		}
		
		public		bool	Get(int Key, ref BraceBreakInfo rData)
		{
			DataBraceBreakInfo	pData	= new DataBraceBreakInfo(Key);
			
			if (!PrivateGet(pData))
				return false;
			
			rData	= pData.m_data;
			return true;
		}
		
		public		int		GetList(T_Key_List paKey, ref T_BraceBreakInfo_List paData)
		{
			// Returns the whole size of paData, including entries it already held.
			if (paKey == null || paKey.Count == 0 || paData == null)
				return 0;
			
			BraceBreakInfo	pData	= null;
			
			for (int i=0; i<paKey.Count; i++)
			{
				if (Get(paKey[i], ref pData))
					paData[paKey[i]]	= pData;
			}
			
			return	paData.Count;
		}
		
		/// <summary>
		/// The returned count is the number of keys appended. Results are appended to raKey and
		/// then sorted.
		/// </summary>
		public		int		GetKeyList(ref T_Key_List raKey)
		{
			if (raKey == null)
				return 0;
			
			int			nCount	= 0;
			DB_CData	pDBData	= new DataBraceBreakInfo();
			
			int nPos = GetStartData();
			while (nPos > 0)
			{
				GetNextData(ref nPos, ref pDBData);
				
				if (pDBData != null)
				{
					DataBraceBreakInfo	pData	= (DataBraceBreakInfo)pDBData;
					raKey.Add(pData.m_key);
					nCount++;
				}
			}
			
			raKey.Sort();
			return	nCount;
		}
		
		public		int		GetAllDatas(ref T_BraceBreakInfo_Map mapData)
		{
			// Appends to mapData and returns its total count.
			if (mapData == null)
				return 0;
			
			DB_CData	pDBData	= new DataBraceBreakInfo();
			
			int nPos = GetStartData();
			while (nPos > 0)
			{
				GetNextData(ref nPos, ref pDBData);
				
				if (pDBData != null)
				{
					DataBraceBreakInfo	pData	= (DataBraceBreakInfo)pDBData;
					mapData.Add(pData.m_key, pData.m_data);
				}
			}
			
			return	mapData.Count;
		}
		
		public		bool	GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			// Reads the key list that the pool's Add builds in m_pList.
			DataPoolBraceBreakInfo	pDataPool	= (DataPoolBraceBreakInfo)m_pDataPool;
			
			return	pDataPool.m_pList.GetList(Key, ref rpList);
		}
		
		public		int		GetStartData()
		{
			return	DB_GetStart();
		}
		
		public		void	GetNextData(ref int rPos, ref DB_CData pDBData)
		{
			DB_GetNext(ref rPos, ref pDBData);
		}
		
		// Internal Functions
		internal		bool	PrivateAdd(DataBraceBreakInfo pDBData)
		{
			// A key of 0 gets a generated key from GetStartNum, which is written back into the
			// caller's record.
			if (pDBData == null)
				return false;
			
			// Key for BraceBreakInfo
			if (pDBData.m_key == 0)
				pDBData.m_key = ((DataPoolBraceBreakInfo)m_pDataPool).GetStartNum();

			// A failed insert returns the rollback result.
			return	DB_Insert(pDBData) || RollbackTransaction();
		}
		
		internal		bool	PrivateDel(DataBraceBreakInfo pDBData)
		{
			return	DB_Delete(pDBData);
		}
		
		internal		bool	PrivateModify(DataBraceBreakInfo pDBDataOld, DataBraceBreakInfo pDBDataNew)
		{
			return	DB_Update(pDBDataOld, pDBDataNew);
		}

		internal		bool	PrivateGet(DataBraceBreakInfo pDBData)
		{
			if (!DB_Get(pDBData))
				return false;

			
			return	true;
		}
		
		internal		bool	PrivateExist(int Key)
		{
			// Existence is checked with a full DB_Get on a throwaway record.
			DataBraceBreakInfo	dummy	= new DataBraceBreakInfo(Key);

			return	DB_Get(dummy);
		}


		// Internal Functions
		internal		bool	OnPrivateDel(DataBraceBreakInfo pDBData)
		{
            // Has no effect and reports success.
            return true;
		}
	}
	#endregion
}
