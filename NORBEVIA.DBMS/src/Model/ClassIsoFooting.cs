using System;
using System.IO;
using System.Windows.Forms;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Model
{
	/// <summary>
	/// DBMS control class for class IsoFooting.
	/// </summary>
	internal class ClassIsoFooting : CBaseClass
	{
		/// <summary>
		/// Constructor of the isofooting class.
		/// </summary>
		public ClassIsoFooting() 
		{
		}

		/// <summary>
		/// Deconstructor of the isofooting class.
		/// </summary>
		~ClassIsoFooting()
		{
		}

		/// <summary>
		/// Return the class identification.
		/// </summary>
		/// <returns>ID of the class.</returns>
		public override int GetClassID()
		{
			// The ID comes from the static registration below, so it is fixed once per process
			// when the class is first used.
			return m_nClassID;
		}
				
		/// <summary>
		/// Get the identification of command that indicating the class operation has been done.
		/// </summary>
		/// <returns>The command identification.</returns>
		public override int GetCmdID()
		{
			// This is the second command registered for this class, after UR_ISOFOOTING_LMT.
			return UR_ISOFOOTING_CMD;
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
			if (myBinaryReader.ReadString() != "ISOFOOTING")
			{
				// A different section name is not treated as an error. The reader goes back to the
				// name, so the caller continues reading from it.
				myBinaryReader.BaseStream.Position = nStartPos;
				return true;
			}

			// read the number of the class datas
			int nLinkCount = myBinaryReader.ReadInt32();

			// read the datas
			DataIsoFooting pDBData = null;
			// Any exception from a key or record read, or from a failed add, ends up in this
			// handler. Records added before the failure stay in the store.
			try
			{
				for (int i = 0; i < nLinkCount; i ++)
				{	
					
					// read data key
					pDBData = new DataIsoFooting();
					// Stored keys go through Const.ConvertEntityKey, as BemSpan keys and the floor's
					// footing keys do.
					pDBData.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());

					// read data
					pDBData.m_data = new IsoFooting();
					pDBData.m_data.Read(myBinaryReader);

					// add data to class
					if (!PrivateAdd(pDBData))
					{
						// Throwing here routes a failed add through the same message box and false
						// result as a read error.
						throw new ArgumentNullException(pDBData.ToString());
					}
				}
			}
			catch (Exception)
			{
				MessageBox.Show(String.Format("Error occused while reading IsoFooting!"), "Error", 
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
			// Write and Read must stay symmetric: the name, then the count, then a key and record
			// for each entry, in the same order.
			DB_CData pDBData = null;

			// write the class name
			int iLinkCount = GetCount() ;
			myBinaryWriter.Write("ISOFOOTING") ;
			myBinaryWriter.Write(iLinkCount) ;

			// write the datas
			int iPos = GetStartData();
			// A position of 0 or less marks the end of iteration. GetNextData advances iPos on
			// each pass.
			while (iPos > 0)
			{
				GetNextData(ref iPos, ref pDBData);
				if (pDBData != null )
				{
					DataIsoFooting pSSData = (DataIsoFooting)pDBData;
					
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
		/// <param name="Key">The identification of this isofooting.</param>
		/// <returns>True for existing, False for not</returns>
		public  bool Exist(int Key)
		{			
			return PrivateExist(Key) ;
		}
 		
		/// <summary>
		/// Add or Modify an isofooting.
		/// </summary> 
		/// <param name="Key">The identification of this isofooting.</param>
		/// <param name="rData">Data of this isofooting.</param>
		/// <returns>True for success, False for false</returns>
		public  bool Add(int Key, IsoFooting rData)
		{
			// The new record wraps rData by reference and does not copy it. Later changes to rData
			// therefore show up in the store.
			DataIsoFooting pDBData = new DataIsoFooting(Key, rData) ;

			// An existing key is replaced instead of inserted, so Add also acts as modify.
			if (PrivateExist(Key))
			{
				// Only the key is needed to locate the record being replaced.
				DataIsoFooting pDBDataOld = new DataIsoFooting(Key) ; 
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
		/// Delete a isofooting.
		/// </summary>
		/// <param name="Key">The identification of the isofooting.</param>
		/// <returns>True for success, False for false</returns>
		public  bool Del(int Key)
		{
			// Delete by list
			T_Key_List mapKeys = new T_Key_List();
			mapKeys.Add(Key);

			// A single delete goes through the list path, so both paths share the same rollback
			// behaviour.
			return Del(mapKeys);
		}

		/// <summary>
		/// Delete lots of isofootings.
		/// </summary>
		/// <param name="raKey">The identification list of the isofootings.</param>
		/// <returns>True for success, False for false</returns>
		public  bool Del(T_Key_List raKey)
		{
			if (raKey == null)
			{return false;}

			// Check if the list is empty
			int nSize = raKey.Count;
			// An empty list is reported as failure, not as a no-op success.
			if (nSize <= 0)
			{return false ;}

			// One wrapper object is reused for every key, and only m_key changes on each pass.
			DataIsoFooting pDBData = new DataIsoFooting();
			for (int i = 0; i < nSize; i ++)
			{		
				pDBData.m_key = raKey[i];
				// If any key fails to delete, the whole transaction is rolled back, including the
				// keys already deleted in this call.
				if (!PrivateDel(pDBData)) 
				{return RollbackTransaction() ;}
			}
			return true;
		}
 		
		/// <summary>
		/// Return the count of instance in this class.
		/// </summary>
		/// <returns>The count of the isofooting.</returns>
		public  int GetCount()
		{
			return DB_GetCount() ; 
		}
		
		/// <summary>
		/// Get the specified instance.
		/// </summary>
		/// <param name="Key">The identification of isofooting.</param>
		/// <param name="rData">The returned instance.</param>
		/// <returns>True for success, False for failed.</returns>
		public  bool Get(int Key, ref IsoFooting rData)
		{
			DataIsoFooting pDBData = new DataIsoFooting(Key) ;		

			if (!PrivateGet(pDBData))
			{return false ;}
				
			// rData receives the stored instance itself. Callers who change it change the store.
			rData = pDBData.m_data ;
			return true ;
		}
 		
		/// <summary>
		/// Get lots of instances.
		/// </summary>
		/// <param name="paKey">The key array of isofootings.</param>
		/// <param name="paData">The returned key-data pairs.</param>
		/// <returns>The count of selected instances.</returns> 
		public  int GetList(T_Key_List paKey, ref T_IsoFooting_List paData)
		{
			if (paKey == null || paData == null)
			{return 0 ;}

			// Get data from hash table
			IsoFooting rData = null;
			int nCount = paKey.Count;
			for (int i = 0; i < nCount; i ++)
			{
				bool bGeted = this.Get(paKey[i], ref rData);
				if (bGeted)
				{
					// Keys that are not found are skipped. Entries already in paData are
					// overwritten by key, so the returned count covers existing entries too.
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

			// iCount counts the keys added to raKey by this call.
			int iCount = 0 ;

			DB_CData pDBData = new DataIsoFooting();
			int iPos = GetStartData();
			while (iPos > 0)
			{
				GetNextData(ref iPos, ref pDBData);
				if (pDBData != null )
				{
					DataIsoFooting pData = (DataIsoFooting)pDBData ;
					raKey.Add(pData.m_key);
					iCount ++ ;
				}
			}
			// Keys are appended to whatever raKey already holds, and the combined list is then
			// sorted ascending.
			raKey.Sort();		

			return iCount ;
		}
		
		/// <summary>
		/// Get all IsoFootings in this class, the identification->IsoFooting pairs.
		/// </summary>
		/// <param name="mapData">The returned key->data map.</param> 
		/// <returns>Count of IsoFootings.</returns>
		public int  GetAllDatas(ref T_IsoFooting_Map mapData) 
		{
			if (mapData == null)
			{return 0 ;}

			DB_CData pDBData = new DataIsoFooting();
			int iPos = GetStartData();
			while (iPos > 0)
			{
				GetNextData(ref iPos, ref pDBData);
				if (pDBData != null )
				{
					DataIsoFooting pData = (DataIsoFooting)pDBData ;
					// Using Add means any key already present in mapData goes to the map's own
					// duplicate handling.
					mapData.Add(pData.m_key, pData.m_data);
				}
			}

			return mapData.Count ;
		}
		
		/// <summary>
		/// Get the list of attach command, including Add, Delete, Modify, with the specified key.
		/// </summary>
		/// <param name="rpList">The returned command list.</param>
		/// <param name="Key">The identification of isofooting.</param>
		/// <returns>True for success, False for failed.</returns>
		public  bool GetAttrList( int Key, ref T_CMD_KEY_LIST rpList)
		{
			// This assumes the pool for this class is a DataPoolIsoFooting, which the class info
			// is expected to supply.
			DataPoolIsoFooting pDataPool = (DataPoolIsoFooting)m_pDataPool;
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
					
		internal bool PrivateAdd(DataIsoFooting pDBData)
		{
			if (pDBData == null)
			{return false ;}

			// Key 0 means "no key yet". The pool assigns the next start number in its place.
			if (pDBData.m_key == 0)
			{
				pDBData.m_key = ((DataPoolIsoFooting)m_pDataPool).GetStartNum();
			}

			if (DB_Insert(pDBData) )
			{return true;}

			// An insert failure rolls back the whole transaction, and Add may then roll back
			// again.
			return RollbackTransaction();
		}

		internal bool PrivateDel(DataIsoFooting pDBData)
		{
			return DB_Delete(pDBData) ;
		}	

		internal bool PrivateModify(DataIsoFooting pDBDataOld, DataIsoFooting pDBDataNew) 
		{	
			return DB_Update(pDBDataOld, pDBDataNew);
		}
 		 
		internal bool PrivateGet(DataIsoFooting pDBData)
		{
			if (!DB_Get( pDBData))
			{return false;}

			return true;
		}

		internal bool PrivateExist(int Key)
		{			
			DataIsoFooting pDBData = new DataIsoFooting(Key);
			// Existence is tested by a full fetch into a throwaway wrapper.
			return DB_Get( pDBData) ;
		}
					
 		internal bool OnPrivateDel(DataIsoFooting pDBData)
		{
			return true;
		}
		
		// IsoFooting class info static instance
		public static ClassIsoFootingInfo m_ClassInfo = new ClassIsoFootingInfo() ;
		/// <summary>
		/// Field initialisers run in textual order, so m_ClassInfo must be declared before it is
		/// registered. The command IDs that follow depend on m_nClassID.
		/// </summary>
		public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo( m_ClassInfo );
		public static int UR_ISOFOOTING_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID) ;
		public static int UR_ISOFOOTING_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID) ;
		public static int UR_ISOFOOTING_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID) ;
		public static int UR_ISOFOOTING_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID) ;
		public static int UR_ISOFOOTING_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID) ;
		public static int UR_ISOFOOTING_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID) ;

	}
}
