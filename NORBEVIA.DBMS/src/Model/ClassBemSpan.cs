using System;
using System.IO;
using System.Windows.Forms;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Model
{
	/// <summary>
	/// DBMS control class for class BemSpan.
	/// </summary>
	internal class ClassBemSpan : CBaseClass
	{
		/// <summary>
		/// Constructor of the bemspan class.
		/// </summary>
		public ClassBemSpan() 
		{
		}

		/// <summary>
		/// Deconstructor of the bemspan class.
		/// </summary>
		~ClassBemSpan()
		{
		}

		/// <summary>
		/// Return the class identification.
		/// </summary>
		/// <returns>ID of the class.</returns>
		public override int GetClassID()
		{
			// The ID comes from the static registration below, which runs once per process.
			return m_nClassID;
		}
				
		/// <summary>
		/// Get the identification of command that indicating the class operation has been done.
		/// </summary>
		/// <returns>The command identification.</returns>
		public override int GetCmdID()
		{
			return UR_BEMSPAN_CMD;
		}
				
		/// <summary>
		/// Read the class data, overrided from base-class.
		/// </summary>
		/// <param name="myBinaryReader">The binary file stream for reading.</param>
		/// <returns>The execution result, false if not succeed.</returns>
		public override bool Read(BinaryReader myBinaryReader)
		{
			// read the class name
			long nStartPos = myBinaryReader.BaseStream.Position;
			if (myBinaryReader.ReadString() != "BEMSPAN")
			{
				// A section name that does not match is skipped silently, and the reader goes back
				// to the name for the next section.
				myBinaryReader.BaseStream.Position = nStartPos;
				return true;
			}

			// read the number of the class datas
			int nLinkCount = myBinaryReader.ReadInt32();

			// read the datas
			DataBemSpan pDBData = null;
			// Any failure while reading shows one message and returns false. Records added before
			// the failure remain in the store.
			try
			{
				for (int i = 0; i < nLinkCount; i ++)
				{	
					
					// read data key
					pDBData = new DataBemSpan();
					// Unlike IsoFooting, span keys are passed through Const.ConvertEntityKey on
					// load. They are written back unconverted.
					pDBData.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());

					// read data
					pDBData.m_data = new BemSpan();
					pDBData.m_data.Read(myBinaryReader);

					// add data to class
					if (!PrivateAdd(pDBData))
					{
						// The exception only serves to reach the shared error handler below.
						throw new ArgumentNullException(pDBData.ToString());
					}
				}
			}
			catch (Exception)
			{
				MessageBox.Show(String.Format("Error occused while reading BemSpan!"), "Error", 
					MessageBoxButtons.OK, MessageBoxIcon.Error) ;
				return false;
			}
			return true;
		}
				
		/// <summary>
		/// Write the datas in the class to the target binary file.
		/// </summary>
		/// <param name="myBinaryWriter">The binary file stream for writing.</param>
		/// <returns>The execution result, false if not succeed.</returns>
		public override bool Write(BinaryWriter myBinaryWriter)
		{
			DB_CData pDBData = null;

			// write the class name
			int iLinkCount = GetCount() ;
			myBinaryWriter.Write("BEMSPAN") ;
			myBinaryWriter.Write(iLinkCount) ;

			// write the datas
			int iPos = GetStartData();
			// Iteration stops when the position reaches 0 or less. The count written above must
			// match the number of records written.
			while (iPos > 0)
			{
				GetNextData(ref iPos, ref pDBData);
				if (pDBData != null )
				{
					DataBemSpan pSSData = (DataBemSpan)pDBData;
					
					// write data key
					myBinaryWriter.Write(pSSData.m_key);

					// write data
					pSSData.m_data.Write(myBinaryWriter);
				}
			}
			return true;
		}

		/// <summary>
		/// Check the existence of the specified key.
		/// </summary> 
		/// <param name="Key">The identification of this bemspan.</param>
		/// <returns>True for existing, False for not</returns>
		public  bool Exist(int Key)
		{			
			return PrivateExist(Key) ;
		}
 		
		/// <summary>
		/// Add or Modify an bemspan.
		/// </summary> 
		/// <param name="Key">The identification of this bemspan.</param>
		/// <param name="rData">Data of this bemspan.</param>
		/// <returns>True for success, False for false</returns>
		public  bool Add(int Key, BemSpan rData)
		{
			// The record keeps a reference to rData and does not copy it.
			DataBemSpan pDBData = new DataBemSpan(Key, rData) ;

			// An existing key is modified rather than inserted, so Add doubles as modify.
			if (PrivateExist(Key))
			{
				DataBemSpan pDBDataOld = new DataBemSpan(Key) ; 
				if (!PrivateModify( pDBDataOld, pDBData)) 
				{return RollbackTransaction() ;}		
			}
			else
			{
				if (!PrivateAdd(pDBData)) 
				{return RollbackTransaction() ;}
			}

			return true ;			
		}
 		        				
		/// <summary>
		/// Delete a bemspan.
		/// </summary>
		/// <param name="Key">The identification of the bemspan.</param>
		/// <returns>True for success, False for false</returns>
		public  bool Del(int Key)
		{
			// Delete by list
			T_Key_List mapKeys = new T_Key_List();
			mapKeys.Add(Key);

			return Del(mapKeys);
		}

		/// <summary>
		/// Delete lots of bemspans.
		/// </summary>
		/// <param name="raKey">The identification list of the bemspans.</param>
		/// <returns>True for success, False for false</returns>
		public  bool Del(T_Key_List raKey)
		{
			if (raKey == null)
			{return false;}

			// Check if the list is empty
			int nSize = raKey.Count;
			// An empty key list returns false.
			if (nSize <= 0)
			{return false ;}

			// One wrapper is reused for all keys, and only its key changes.
			DataBemSpan pDBData = new DataBemSpan();
			for (int i = 0; i < nSize; i ++)
			{		
				pDBData.m_key = raKey[i];
				// The first failed delete rolls back every delete made earlier in this call.
				if (!PrivateDel(pDBData)) 
				{return RollbackTransaction() ;}
			}
			return true;
		}
 		
		/// <summary>
		/// Return the count of instance in this class.
		/// </summary>
		/// <returns>The count of the bemspan.</returns>
		public  int GetCount()
		{
			return DB_GetCount() ; 
		}
		
		/// <summary>
		/// Get the specified instance.
		/// </summary>
		/// <param name="Key">The identification of bemspan.</param>
		/// <param name="rData">The returned instance.</param>
		/// <returns>True for success, False for failed.</returns>
		public  bool Get(int Key, ref BemSpan rData)
		{
			DataBemSpan pDBData = new DataBemSpan(Key) ;		

			if (!PrivateGet(pDBData))
			{return false ;}
				
			// This returns the stored instance by reference, not a copy.
			rData = pDBData.m_data ;
			return true ;
		}
 		
		/// <summary>
		/// Get lots of instances.
		/// </summary>
		/// <param name="paKey">The key array of bemspans.</param>
		/// <param name="paData">The returned key-data pairs.</param>
		/// <returns>The count of selected instances.</returns> 
		public  int GetList(T_Key_List paKey, ref T_BemSpan_List paData)
		{
			if (paKey == null || paData == null)
			{return 0 ;}

			// Get data from hash table
			BemSpan rData = null;
			int nCount = paKey.Count;
			for (int i = 0; i < nCount; i ++)
			{
				bool bGeted = this.Get(paKey[i], ref rData);
				if (bGeted)
				{
					// Missing keys are skipped. The count returned also includes entries that were
					// already in paData.
					paData[paKey[i]] = rData;
				}
			}
			return paData.Count;
		}

		/// <summary>
		/// Get all key elements stored in this class.
		/// </summary>
		/// <param name="raKey">The returned key list in this class.</param> 
		/// <returns>Count of the key.</returns>
		public int  GetKeyList(ref T_Key_List raKey) 
		{
			if (raKey == null)
			{return 0 ;}

			// iCount counts the keys found in this class.
			int iCount = 0 ;

			DB_CData pDBData = new DataBemSpan();
			int iPos = GetStartData();
			while (iPos > 0)
			{
				GetNextData(ref iPos, ref pDBData);
				if (pDBData != null )
				{
					DataBemSpan pData = (DataBemSpan)pDBData ;
					raKey.Add(pData.m_key);
					iCount ++;
				}
			}
			// Keys are appended to the caller's list, and the whole list is then sorted.
			raKey.Sort();		

			return iCount ;
		}
		
		/// <summary>
		/// Get all BemSpans in this class, the identification->BemSpan pairs.
		/// </summary>
		/// <param name="mapData">The returned key->data map.</param> 
		/// <returns>Count of BemSpans.</returns>
		public int  GetAllDatas(ref T_BemSpan_Map mapData) 
		{
			if (mapData == null)
			{return 0 ;}

			DB_CData pDBData = new DataBemSpan();
			int iPos = GetStartData();
			while (iPos > 0)
			{
				GetNextData(ref iPos, ref pDBData);
				if (pDBData != null )
				{
					DataBemSpan pData = (DataBemSpan)pDBData ;
					mapData.Add(pData.m_key, pData.m_data);
				}
			}

			return mapData.Count ;
		}
		
		/// <summary>
		/// Get the list of attach command, including Add, Delete, Modify, with the specified key.
		/// </summary>
		/// <param name="rpList">The returned command list.</param>
		/// <param name="Key">The identification of bemspan.</param>
		/// <returns>True for success, False for failed.</returns>
		public  bool GetAttrList( int Key, ref T_CMD_KEY_LIST rpList)
		{
			// This cast assumes the pool was created by ClassBemSpanInfo.
			DataPoolBemSpan pDataPool = (DataPoolBemSpan)m_pDataPool;
			if (pDataPool.m_pList == null)
				return false;
			return pDataPool.m_pList.GetList(Key, ref rpList);
		}

		/// <summary>
		/// Get the start position of this class in the DBMS.
		/// </summary>
		/// <returns>The identification of the first element.</returns>
		public int GetStartData() 
		{
			return DB_GetStart() ; 
		}
		
		/// <summary>
		/// Get the specified data.
		/// </summary>
		/// <param name="rPos">Input:The last position of the loop, Output:The next position for the next loop.</param>
		/// <param name="pDBData">The returned identification dataBase.</param>
		public void GetNextData(ref int rPos, ref DB_CData pDBData)
		{
			DB_GetNext(ref rPos, ref pDBData) ;
		}
					
		internal bool PrivateAdd(DataBemSpan pDBData)
		{
			if (pDBData == null)
			{return false ;}

			// A key of 0 is replaced with the pool's next start number before the insert.
			if (pDBData.m_key == 0)
			{
				pDBData.m_key = ((DataPoolBemSpan)m_pDataPool).GetStartNum();
			}

			if (DB_Insert(pDBData) )
			{return true;}

			return RollbackTransaction();
		}

		internal bool PrivateDel(DataBemSpan pDBData)
		{
			return DB_Delete(pDBData) ;
		}	

		internal bool PrivateModify(DataBemSpan pDBDataOld, DataBemSpan pDBDataNew) 
		{	
			return DB_Update(pDBDataOld, pDBDataNew);
		}
 		 
		internal bool PrivateGet(DataBemSpan pDBData)
		{
			if (!DB_Get( pDBData))
			{return false;}

			return true;
		}

		internal bool PrivateExist(int Key)
		{			
			DataBemSpan pDBData = new DataBemSpan(Key);
			return DB_Get( pDBData) ;
		}
					
 		internal bool OnPrivateDel(DataBemSpan pDBData)
		{
			return true;
		}
		
		// BemSpan class info static instance
		public static ClassBemSpanInfo m_ClassInfo = new ClassBemSpanInfo() ;
		/// <summary>
		/// Registration order matters: the class ID must exist before any command IDs are
		/// registered against it.
		/// </summary>
		public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo( m_ClassInfo );
		public static int UR_BEMSPAN_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID) ;
		public static int UR_BEMSPAN_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID) ;
		public static int UR_BEMSPAN_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID) ;
		public static int UR_BEMSPAN_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID) ;
		public static int UR_BEMSPAN_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID) ;
		public static int UR_BEMSPAN_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID) ;

	}
}
