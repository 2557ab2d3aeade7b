/*
 * Keeps the reinforcement section data of each brace under an integer key and saves it to and
 * loads it from a binary file. BraceAs holds one ColSecAs and writes it behind a type tag.
 * DataBraceAs pairs a key with a BraceAs for the database layer. DataPoolBraceAs keeps the map and
 * a key list and applies add, delete and two-step modify commands through DoCmd. ClassBraceAs
 * registers itself and its commands when its static fields first initialize, and its public
 * methods reach the pool through the DB_ calls of CBaseClass.
 */
using System;
using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Rebar
{
	#region BraceAs class

	/// <summary>
	/// BRACEAS 자료 class 정의용 변수들
	/// </summary>
	class DEF_BRACEAS
	{
		/// <summary>
		/// Used as the size of the pool's key list when the pool initializes, and returned by
		/// GetDataPoolSize.
		/// </summary>
		public const int D_HASH_SIZE_BRACEAS = 20000;
		private DEF_BRACEAS() {}
	}

	/*!
	  \class	BraceAs

	  \brief	BraceAs class describing struct

	  BraceAs 자료 정의, 각 부재들의 배근 자료를 정의한다.
	*/
	public class BraceAs
	{
		#region Variables
		/// <summary>
		/// Stays null when a constructor gets a shape or section type it does not handle; ToString
		/// and Write use it directly.
		/// </summary>
		protected ColSecAs m_SecAs;  
		#endregion

		#region Constructor
		public BraceAs()
		{

		}
		/// <summary>
		/// Constructor: 단면 불규칙의 경우
		/// </summary>
		/// <param name="strShape">부재의 형태</param>
		public BraceAs(string strShape)
		{
			// "SB" and "T" both get an empty rectangular section; any other shape leaves m_SecAs
			// null.
			switch (strShape)
			{
				case "SB":
					m_SecAs = new ColSecAsRec();
					break;
				case "T":
					m_SecAs = new ColSecAsRec();
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="strShape">부재 형태</param>
		/// <param name="dAs_Corner">철근의 면적 corner (total)</param>
		/// <param name="dAs_B">철근의 면적 B (total)</param>
		/// <param name="dAs_H">철근의 면적 H (total)</param>
		/// <param name="dAs_Hoop_B">후프의 면적 B</param>
		/// <param name="dAs_Hoop_H">후프의 면적 H</param>
		public BraceAs(string strShape,
					   double dAs_Corner,
					   double dAs_B,double dAs_H,double dAs_Hoop_B ,double dAs_Hoop_H)
		{
			// Only "SB" builds a section from the given areas; for other shapes the areas are
			// ignored and m_SecAs stays null.
			switch (strShape)
			{
				case "SB":
					m_SecAs = new ColSecAsRec(dAs_Corner,dAs_B ,dAs_H ,dAs_Hoop_B ,dAs_Hoop_H );
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="secAs">F블 없는 배근 자료 (불규칙 형태의 경우)</param>
		public BraceAs(ColSecAs secAs)
		{
			// The exact runtime type is compared, so a subclass of ColSecAsRec is not copied. A
			// match gets its own ColSecAsRec object, built by that class's copy constructor.
			if (secAs.GetType() == typeof(ColSecAsRec))
			{
				m_SecAs = new ColSecAsRec((ColSecAsRec)secAs);
			}
		}
		#endregion

		#region Properties
		public ColSecAs SecAs
		{
			set { m_SecAs = value; }
			get { return m_SecAs; }
		}

		#endregion

		#region Methods
		/// <summary>
		/// 자료를 초기화 한다.
		/// </summary>
		public void Initialize()
		{ 
		
		}
		/// <summary>
		/// 자료의 내용을 문자열로 변환한다.
		/// </summary>
		/// <returns>문자열</returns>
		public override string ToString()
		{
			return String.Format("{0}", m_SecAs.ToString());
		}
		/// <summary>
		/// binary파일로부터 자료를 읽어 들인다.
		/// </summary>
		/// <param name="myBinaryReader">binary reader</param>
		/// <returns>BraceAs 자료</returns>
		public static BraceAs Read(System.IO.BinaryReader myBinaryReader)
		{
			// Reads the tag that Write produced: 1 selects ColSecAsRec, and then the section reads
			// its own fields from the stream.
			BraceAs data= new BraceAs();
			int iCls = myBinaryReader.ReadInt32();
			if (iCls == 1)
			{
				data.m_SecAs = new ColSecAsRec();
			}
			data.m_SecAs.Read(myBinaryReader);
			return data;
		}
		/// <summary>
		/// 각각의 자료를 binary파일에 기록한다.
		/// </summary>
		/// <param name="myBinaryWriter">binary writer</param>
		public void Write(System.IO.BinaryWriter myBinaryWriter)
		{
			// Tag 1 marks a section that is exactly ColSecAsRec and tag 0 marks anything else;
			// Read uses the same values, so both methods must change together.
			int iCls = 0;
			if (m_SecAs.GetType() == typeof(ColSecAsRec))
			{
				iCls = 1; 
			}
			myBinaryWriter.Write(iCls);
			m_SecAs.Write(myBinaryWriter);
		}
		#endregion


	}
	#endregion
	#region DataBraceAs class
	/// <summary>
	/// The record passed between ClassBraceAs and its pool: m_key locates it and m_data is the
	/// stored BraceAs.
	/// </summary>
	class DataBraceAs : CBaseData
	{
		public int m_key;
		public BraceAs m_data;

		public DataBraceAs()
		{
		}
		public DataBraceAs(int Key)
		{
			m_key = Key;
		}
		public DataBraceAs(int Key,BraceAs rData)
		{
			m_key = Key;
			m_data = rData;
		}
		public override void Initialize()
		{
			m_key = 0;
			m_data.Initialize();
		}
		/// <summary>
		/// The duplicate holds the same BraceAs reference rather than a copy, so changes to that
		/// object show through both records.
		/// </summary>
		public override DB_CData Duplicate()
		{
			return new DataBraceAs(m_key,m_data);
		}
		/// <summary>
		/// Takes the key and the BraceAs reference from the other record; a record of another type
		/// fails the cast with InvalidCastException.
		/// </summary>
		public override void Copy(DB_CData pDBData)
		{
			DataBraceAs data = (DataBraceAs)pDBData;
			m_key = data.m_key;
			m_data = data.m_data;
		}
	}
	#endregion
	#region DataPoolBraceAs class
	class DataPoolBraceAs : CBaseDataPool
	{
		/// <summary>
		/// The key list is created together with the map in Initialize; GetAttrList reads it.
		/// </summary>
		public DB_CDataList m_pList;
		/// <summary>
		/// Holds the record from the last MFD command until an MFS command uses it.
		/// </summary>
		protected DataBraceAs m_NewData;
		protected DBMS.AppDB.DataClass.Types.T_BraceAs_Map m_pcmPool;
		
		public DataPoolBraceAs()
		{
		}
		~DataPoolBraceAs()
		{

		}
		/// <summary>
		/// Replaces any existing map and key list with empty ones, which drops their contents; Add
		/// calls this lazily on first use.
		/// </summary>
		public virtual void Initialize()
		{
			m_pcmPool = new DBMS.AppDB.DataClass.Types.T_BraceAs_Map();
			m_pList = new DB_CDataList(DEF_BRACEAS.D_HASH_SIZE_BRACEAS);
		}
		public override int GetCount()
		{
			if (m_pcmPool != null)
			{
				return this.m_pcmPool.Count;
			}
			return 0;
		}
		/// <summary>
		/// MFD and MFS make up one modify across two calls. MFD stores its record as the new data,
		/// then MFS deletes its own record and adds the stored one, so MFD must come first. Other
		/// command IDs do nothing, and the result is always true.
		/// </summary>
		public override bool DoCmd(int nCmd,DB_CData pDBData)
		{
			if (nCmd == ClassBraceAs.UR_BRACEAS_ADD)
			{
				Add(pDBData);
			}
			else if (nCmd == ClassBraceAs.UR_BRACEAS_DEL)
			{
				Del(pDBData);
			}
			else if (nCmd == ClassBraceAs.UR_BRACEAS_MFD)
			{
				m_NewData = (DataBraceAs)pDBData;
			}
			else if (nCmd == ClassBraceAs.UR_BRACEAS_MFS)
			{
				Modify(pDBData,m_NewData);
			}
			return true;
		}
		/// <summary>
		/// A key goes into the key list only when it is not already in the map, so adding an
		/// existing key does not list it twice.
		/// </summary>
		public override void Add(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{	
				Initialize();
			}
			DataBraceAs data = (DataBraceAs)pDBData;
			bool bExist = m_pcmPool.Contains(data.m_key);
			if (!bExist)
			{
				m_pList.AddList(data .m_key );
			}
			m_pcmPool.Add(data .m_key,data .m_data );
		}
		/// <summary>
		/// Removes the key from both the map and the key list so the two stay in step; a missing
		/// key or an uninitialized pool is ignored.
		/// </summary>
		public override void Del(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{
				return;
			}
			DataBraceAs data = (DataBraceAs)pDBData;
			bool bExist = m_pcmPool.Contains(data .m_key);
			if (bExist)
			{
				m_pcmPool.Remove(data .m_key);
				m_pList.DelList(data .m_key);
			}
		}
		/// <summary>
		/// Deletes before adding, so the old key goes away even when the new record has another
		/// key; for example, old key 4 and new key 7 leave only 7.
		/// </summary>
		public override void Modify(DB_CData pDBDataOld,DB_CData pDBDataNew)
		{
			Del(pDBDataOld);
			Add(pDBDataNew );
		}
		/// <summary>
		/// Fills the record's m_data from the map when the key exists and reports whether it did;
		/// otherwise the record is left as it was.
		/// </summary>
		public override bool Get(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{
				return false;
			}
			DataBraceAs data = (DataBraceAs)pDBData;
			bool bExist = m_pcmPool.Contains(data .m_key);
			if (bExist)
			{
				data.m_data = m_pcmPool[data.m_key];
			}
			return bExist;
		}
		/// <summary>
		/// Position 0 means there is nothing to iterate; callers loop only while the position is
		/// above 0.
		/// </summary>
		public override int GetStart()
		{
			if (m_pcmPool != null)
			{
				return m_pcmPool.GetStartPosition();
			}
			return 0;
		}
		/// <summary>
		/// pDBData is replaced with a newly built record instead of being filled in, so callers
		/// must use the reference that comes back.
		/// </summary>
		public override void GetNext(ref int rPos,ref DB_CData pDBData)
		{
			int Key;
			BraceAs  data;
			Key = 0;
			data = null;
			m_pcmPool.GetNextAssoc(ref rPos,ref Key,ref data);
			pDBData = new DataBraceAs(Key,data);
		}
		public override bool Exist(int Key)
		{
			if (m_pcmPool == null)
			{
				return false;
			}
			return m_pcmPool.Contains(Key);
		}
		public override void GetNextKey(ref int rPos,ref int Key)
		{
			m_pcmPool.GetNextKey(ref rPos,ref Key);
		}

		
	}
	#endregion
	#region ClassBraceAsInfo, Class
	class ClassBraceAsInfo : CBaseClassInfo
	{
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolBraceAs();
		}
		public override int GetDataPoolSize()
		{
			return DEF_BRACEAS.D_HASH_SIZE_BRACEAS;
		}
		public override CBaseClass CreateClassInst()
		{
			return new ClassBraceAs();
		}
	}

	class ClassBraceAs : CBaseClass
	{
		/// <summary>
		/// Static initializers run in textual order: the class info is created, then registered to
		/// obtain the class ID, then each command is registered under that ID, so this order must
		/// be kept. DoCmd tells commands apart only by these values.
		/// </summary>
		public static ClassBraceAsInfo m_ClassInfo = new ClassBraceAsInfo();
		public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
		public static int UR_BRACEAS_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_BRACEAS_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_BRACEAS_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_BRACEAS_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_BRACEAS_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_BRACEAS_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

		public ClassBraceAs()
		{
		}
		~ClassBraceAs()
		{
		}

		public override int GetClassID()
		{
			return m_nClassID;
		}
		public override int GetCmdID()
		{
			return UR_BRACEAS_CMD;
		}
		/// <summary>
		/// A different tag is consumed and true is returned, so a missing section is not treated as
		/// an error. Each key passes through Const.ConvertEntityKey before it is stored. Any
		/// exception shows a message box and returns false, and the catch block does not itself
		/// remove records that were already added.
		/// </summary>
		public override bool Read(System.IO.BinaryReader myBinaryReader)
		{
			string szTemp;
			szTemp = myBinaryReader.ReadString();
			if (szTemp != "BRACEAS")
			{
				return true;
			}
			int iCount;
			iCount = myBinaryReader.ReadInt32();
			DataBraceAs pData = null;
			try
			{
				for (int i = 0; i < iCount; i++)
				{
					pData = new DataBraceAs();
					pData.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());
					pData.m_data = BraceAs.Read(myBinaryReader);
					if (!PrivateAdd(pData))
					{
						throw new  ArgumentNullException(pData.ToString ());
					}
				}
			}
			catch(Exception exc)
			{
				if(exc !=null)
					System.Windows.Forms.MessageBox.Show(
						string.Format("Error occused while reading BraceAs!"),
						"Error", 	System.Windows.Forms.MessageBoxButtons.OK, 
						System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Writes the tag and the count, then each record as its key followed by its BraceAs, which
		/// is the order Read expects. An empty pool starts at position 0, so only the tag and a
		/// count of 0 are written.
		/// </summary>
		public override bool Write(System.IO.BinaryWriter myBinaryWriter)
		{
			DB_CData pData = null;
			int iCount = GetCount();
			myBinaryWriter.Write("BRACEAS");
			myBinaryWriter.Write(iCount);
			int pos = GetStartData();
			while(pos > 0)
			{
				GetNextData(ref pos, ref pData);
				if (pData != null)
				{
					DataBraceAs data = (DataBraceAs)pData;
					myBinaryWriter.Write(data .m_key );
					data.m_data.Write( myBinaryWriter );
				}
			}
			return true;
		}
		public bool	Exist(int Key)
		{
			return PrivateExist(Key);
		}
		/// <summary>
		/// An existing key is replaced through PrivateModify, whose old record holds only the key;
		/// a new key goes through PrivateAdd. Either failure returns the result of
		/// RollbackTransaction.
		/// </summary>
		public bool	Add(int Key,BraceAs rData)
		{
			DataBraceAs pData = new DataBraceAs(Key,rData );
			if (PrivateExist(Key))
			{
				DataBraceAs data = new DataBraceAs(Key);
				if (!PrivateModify(data,pData))
				{
					return RollbackTransaction();
				}
			}
			else if (!PrivateAdd(pData))
			{
				return RollbackTransaction();
			}

			return true;
		}
		public bool	Del(int Key)
		{
			DBMS.AppDB.DataClass.Types.T_Key_List raKey =
				new DBMS.AppDB.DataClass.Types.T_Key_List();
			raKey.Add(Key);
			return Del(raKey);
		}
		/// <summary>
		/// A null or empty list returns false. One record is reused for each key in turn, and the
		/// first failed delete stops the loop and returns RollbackTransaction's result, so later
		/// keys are not attempted.
		/// </summary>
		public bool	Del(DBMS.AppDB.DataClass.Types.T_Key_List raKey)
		{
			if (raKey == null)
			{
				return false;
			}
			int iSize = raKey.Count;
			if (iSize <= 0)
			{
				return false;
			}
			DataBraceAs pData = new DataBraceAs();
			for (int i = 0; i < iSize; i++)
			{
				pData.m_key = raKey[i];
				if (!PrivateDel(pData))
				{
					return RollbackTransaction();
				}
			}
			return true;
		}
		public int GetCount()
		{
			return DB_GetCount();
		}
		public bool	Get(int Key,ref BraceAs rData)
		{
			DataBraceAs pData = new DataBraceAs(Key);
			if (!PrivateGet(pData))
			{
				return false;
			}
			rData = pData.m_data;
			return true;
		}
		/// <summary>
		/// Only keys that are found are stored, each under its own key, and the result is paData's
		/// whole count including entries it held before. For example, keys {3,5} into an empty
		/// paData with only 3 present returns 1.
		/// </summary>
		public int GetList(DBMS.AppDB.DataClass.Types.T_Key_List paKey,ref DBMS.AppDB.DataClass.Types.T_BraceAs_List paData)
		{
			if (paKey == null || paKey.Count == 0 || paData == null)
			{
				return 0;
			}
			BraceAs data;
			data = null;
			for (int i = 0; i < paKey.Count; i++)
			{
				bool bResult = Get(paKey[i],ref data);
				if (bResult)
				{
					paData[paKey[i]] = data;
				}
			}
			return paData.Count;
		}
		/// <summary>
		/// Appends all keys sorted ascending and returns the number of keys added.
		/// </summary>
		public int GetKeyList(ref DBMS.AppDB.DataClass.Types.T_Key_List raKey)
		{
			if (raKey == null)
			{
				return 0;
			}
			int iCount = 0;
			DB_CData pData = new DataBraceAs();
			int iPos = GetStartData();
			while(iPos > 0)
			{

				GetNextData(ref iPos,ref pData);
				if (pData != null)
				{
					DataBraceAs pData2 = (DataBraceAs)pData;
					raKey.Add(pData2.m_key);
					iCount++;
				}
			}
			// Sorts the whole list, including entries the caller had already put there. For
			// example, {9} plus keys 4 and 2 becomes {2,4,9}, and the method returns 2.
			raKey.Sort();
			return iCount;
		}
		/// <summary>
		/// Returns mapData's total count, which includes any entries it had before the call.
		/// </summary>
		public int GetAllDatas(ref DBMS.AppDB.DataClass.Types.T_BraceAs_Map mapData)
		{
			if (mapData == null)
			{
				return 0;
			}
			DB_CData pData =new DataBraceAs();
			int nPos = GetStartData();
			while (nPos > 0)
			{
				GetNextData(ref nPos, ref pData);
				if (pData != null)
				{
					DataBraceAs pTData = (DataBraceAs)pData;
					mapData.Add(pTData.m_key, pTData.m_data);
				}
			}
			return mapData.Count;
		}
		/// <summary>
		/// The pool's key list stays null until the pool first initializes; in that case the method
		/// returns false.
		/// </summary>
		public bool GetAttrList(int Key,ref T_CMD_KEY_LIST rpList)
		{
			DataPoolBraceAs pPool = (DataPoolBraceAs)m_pDataPool;
			if (pPool.m_pList == null)
				return false;
			return pPool.m_pList.GetList(Key,ref rpList);
		}
		public int GetStartData()
		{
			return DB_GetStart();
		}
		public void GetNextData(ref int rPos ,ref DB_CData pDBData)
		{
			DB_GetNext(ref rPos,ref pDBData);
		}
		internal bool PrivateAdd(DataBraceAs pDBData)
		{
			if (pDBData == null)
			{
				return false;
			}
			// A key of 0 counts as unassigned and is replaced by the pool's GetStartNum value,
			// which is written back into the caller's record.
			if (pDBData.m_key == 0)
			{
				pDBData.m_key = ((DataPoolBraceAs)m_pDataPool).GetStartNum();
			}
			if (!DB_Insert(pDBData))
			{
				return RollbackTransaction();
			}
			return true;
		}
		internal bool PrivateDel(DataBraceAs pDBData)
		{
			if (!DB_Delete(pDBData))
			{
				return false;
			}
			return true;
		}
		internal bool PrivateModify(DataBraceAs pDBDataOld,DataBraceAs pDBDataNew)
		{
			if (!DB_Update(pDBDataOld,pDBDataNew))
			{
				return false;
			}
			return true;
		}
		internal bool PrivateGet(DataBraceAs pDBData)
		{
			if (!DB_Get(pDBData))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Builds a record that holds only the key and asks DB_Get for it, so a key exists when
		/// that fetch succeeds.
		/// </summary>
		internal bool PrivateExist(int Key)
		{
			DataBraceAs pData = new DataBraceAs(Key);
			return DB_Get(pData);
		}

		internal bool OnPrivateDel(DataBraceAs pDBData)
		{
			return true;
		}
	}
	#endregion
}
