/*
 * Keeps Opening records in memory under integer keys, and saves and loads them as one tagged
 * binary block. DataOpening pairs a key with a record. DataPoolOpening holds the records and
 * applies the add, delete and two-step modify commands sent to DoCmd. ClassOpening registers its
 * class and command IDs on first use and offers the keyed public API. That API goes through the
 * base DB_ calls and answers failures with RollbackTransaction.
 */
using System.IO;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Types;
using System;
using System.Windows.Forms;

namespace DBMS.AppDB.DataClass.Section
{
#region DataOpening
	internal class DEF_OPENING 
	{
		public const int D_HASH_SIZE_OPENING = 20;
	};

	class DataOpening : CBaseData
	{
		public DataOpening()
		{
		}
		
		public DataOpening( int Key )
		{
			m_key = Key;
		}
		
		public DataOpening( int Key, Opening rData )
		{
			m_key = Key;
			m_data = rData;
		}
		
		/// <summary>
		/// Requires m_data to be set, because the default and key-only constructors leave it null.
		/// </summary>
		public override void Initialize()
		{
			m_key = 0;
			m_data.Initialize();
		}
		
		/// <summary>
		/// The copy refers to the same Opening object as this one, so edits made through either are
		/// seen by both.
		/// </summary>
		public override DB_CData Duplicate()
		{
			return new DataOpening( m_key, m_data );
		}

        public override void Copy(DB_CData pDBData)
		{
			DataOpening date = (DataOpening) pDBData;
			m_key = date.m_key;
			m_data = date.m_data;
		}

		public int m_key;
		public Opening	m_data;
	};

	/// <summary>
	/// m_pcmPool maps each key to its Opening, and m_pList keeps the keys for GetAttrList. Add
	/// creates both on first use, and every change updates them together.
	/// </summary>
	class DataPoolOpening : CBaseDataPool   
	{
		public DataPoolOpening()
		{
		}
		
		~DataPoolOpening()
		{
		}

		public virtual void Initialize() // 数据存储类初始化函数 
		{							
			m_pcmPool = new T_Opening_Map();
			m_pList = new DB_CDataList( DEF_OPENING.D_HASH_SIZE_OPENING ); 
		}

        public override int GetCount() // 返回数据存储类中数据的个数
		{			   
			if ( m_pcmPool != null )
			{
				return m_pcmPool.Count;
			}
			return 0;
		}
        /// <summary>
        /// Always returns true and ignores unknown commands. Modify takes two commands:
        /// UR_OPENING_MFD stores the new record in m_NewData, then UR_OPENING_MFS applies it
        /// against the old record. MFD must therefore come first, or a null or earlier m_NewData is
        /// used.
        /// </summary>
        public override bool DoCmd(int nCmd, DB_CData pDBData)
		{
			if ( nCmd == ClassOpening.UR_OPENING_ADD ) 
			{ 
				Add(pDBData); 
			}
			else if ( nCmd == ClassOpening.UR_OPENING_DEL ) 
			{ 
				Del(pDBData); 
			}
			else if ( nCmd == ClassOpening.UR_OPENING_MFD ) 
			{ 
				m_NewData = (DataOpening) pDBData; 
			}
			else if ( nCmd == ClassOpening.UR_OPENING_MFS ) 
			{ 
				Modify(pDBData, m_NewData); 
			}
			return true;  
		}
        /// <summary>
        /// The key enters m_pList only when it is new, so adding an existing key again keeps a
        /// single list entry.
        /// </summary>
        public override void Add(DB_CData pDBData)
		{
			if ( m_pcmPool == null )
			{
				Initialize();
			}
			DataOpening date = (DataOpening) pDBData;
			bool Exist = m_pcmPool.Contains( date.m_key );
			if ( !Exist )
			{
				m_pList.AddList( date.m_key );
			}
			m_pcmPool.Add(date.m_key, date.m_data);
		}

        public override void Del(DB_CData pDBData)
		{
			if ( m_pcmPool == null )
			{
				return;
			}
			DataOpening date = (DataOpening) pDBData;
			bool Exist = m_pcmPool.Contains( date.m_key );
			if ( Exist )
			{
				m_pcmPool.Remove( date.m_key );
				m_pList.DelList( date.m_key );
			}
		}

        /// <summary>
        /// Done as a delete followed by an add, so the new record may carry a different key than
        /// the old one.
        /// </summary>
        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
		{
			Del( pDBDataOld );
			Add( pDBDataNew );
		}

        /// <summary>
        /// Fills m_data of the passed probe and reports whether the key was found; on a miss the
        /// probe is left unchanged.
        /// </summary>
        public override bool Get(DB_CData pDBData)
		{
			if ( m_pcmPool == null )
			{
				return false;
			}
			DataOpening date = (DataOpening) pDBData;
			bool Exist = m_pcmPool.Contains( date.m_key);
			if ( Exist )	
			{
				date.m_data = m_pcmPool[date.m_key];
			}
			return Exist;
		}
        public override int GetStart()
		{
			if ( m_pcmPool != null)
			{
				return m_pcmPool.GetStartPosition();
			}
			return 0;
		}
        /// <summary>
        /// Hands back a new DataOpening on each step, so objects returned earlier keep their
        /// values.
        /// </summary>
        public override void GetNext(ref int rPos, ref DB_CData pDBData)
		{
			int	Key = 0;
			Opening Data = null;
			m_pcmPool.GetNextAssoc(ref rPos, ref Key, ref Data);
			pDBData = new DataOpening( Key, Data );
		}

        public override bool Exist(int Key)
		{
			if ( m_pcmPool == null )
			{
				return false;
			}
			return m_pcmPool.Contains( Key );
		}

        public override void GetNextKey(ref int rPos, ref int Key)
		{
			m_pcmPool.GetNextKey( ref rPos, ref Key );
		}
		public DB_CDataList	m_pList;
	protected DataOpening	m_NewData;
	protected T_Opening_Map	m_pcmPool;
	};
	
	class ClassOpeningInfo : CBaseClassInfo
	{
        public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolOpening();
		}
        public override int GetDataPoolSize()
		{
			return DEF_OPENING.D_HASH_SIZE_OPENING;
		}
        public override CBaseClass CreateClassInst()
		{
			return new ClassOpening();
		}
	};

	class ClassOpening : CBaseClass  
	{

		/// <summary>
		/// Static initializers run in textual order, so m_ClassInfo exists before it is registered
		/// and m_nClassID is set before the command registrations use it. Reordering these lines
		/// would register null or a class ID of 0.
		/// </summary>
		public static ClassOpeningInfo m_ClassInfo = new ClassOpeningInfo();
		public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo( m_ClassInfo );

		public static int   UR_OPENING_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int   UR_OPENING_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int   UR_OPENING_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int   UR_OPENING_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int   UR_OPENING_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int   UR_OPENING_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

		public ClassOpening()
		{
		}

		~ClassOpening()
		{
		}

		public override int  GetClassID()
		{
			return  m_nClassID;
		}

		public override int  GetCmdID()
		{
			return UR_OPENING_CMD;
		}

		/// <summary>
		/// A wrong tag has already been consumed from the stream and counts as success with nothing
		/// read. A failed PrivateAdd is turned into an exception so the catch shows one message and
		/// returns false; records read before the failure stay stored.
		/// </summary>
		public override bool Read(BinaryReader myBinaryReader)
		{
			if (myBinaryReader.ReadString() != "OPENING")   // 类别标识符不正确时不读取
			{
				return true;
			}

			int nCount = myBinaryReader.ReadInt32();
			DataOpening data = null;
			try
			{
				for ( int i = 0; i < nCount; i ++ )
				{
					data = new DataOpening();
					data.m_key = myBinaryReader.ReadInt32();
					data.m_data = Opening.Read(myBinaryReader);
					if (!PrivateAdd(data))
					{
						throw new ArgumentNullException(data.ToString());
					}
				}
			}
			catch (Exception e)
			{
				if (e != null)
				{
					MessageBox.Show(string.Format("Error occused while reading DataOpening!"), "Error",MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// The layout is the tag, the count, then each key followed by its Opening, and Read
		/// consumes it in that order. The count written first must therefore match the number of
		/// records walked.
		/// </summary>
		public override bool Write(BinaryWriter myBinaryWriter)
		{
			DB_CData pDBData = null;
			int nCount = GetCount();
			myBinaryWriter.Write("OPENING");
			myBinaryWriter.Write( nCount );
			int pos = this.GetStartData();
			while(pos > 0)
			{
				this.GetNextData( ref pos, ref pDBData );
				if(pDBData != null)
				{
					DataOpening data = (DataOpening) pDBData;
					myBinaryWriter.Write( data.m_key );
					data.m_data.Write( myBinaryWriter );
				}
			}
			return true;
		}
		
		//==============================================================================
		//  PUBLIC ACCESS FUNCTION
		//==============================================================================
		public	bool Exist( int Key )
		{
			return PrivateExist(Key);
		}
		
		/// <summary>
		/// An existing key is replaced through PrivateModify, with a key-only probe as the old
		/// record; a new key is inserted. Any failure returns the result of RollbackTransaction.
		/// </summary>
		public	bool Add	( int Key, Opening rData )
		{
			DataOpening Data = new DataOpening( Key, rData );
			if ( PrivateExist(Key) )
			{
				DataOpening DataTemp = new DataOpening(Key);
				if ( !PrivateModify(DataTemp, Data) )
				{
					return RollbackTransaction();
				}
			}
			else
			{
				if ( !PrivateAdd( Data ) )
				{
					return RollbackTransaction();
				}
			}
			return true;
		}

		public	bool Del	( int Key )
		{
			T_Key_List raKey = new T_Key_List();
			raKey.Add(Key);
			return Del(raKey);
		}

		/// <summary>
		/// Returns false for a null or empty list. Otherwise deletes key by key with one reused
		/// probe and stops at the first failure.
		/// </summary>
		public	bool Del	( T_Key_List raKey )
		{
			if ( raKey == null )
			{
				return false;
			}
			int nCount = raKey.Count;
			if ( nCount <= 0 )
			{
				return false;
			}

			DataOpening Data = new DataOpening();
			for ( int i = 0; i < nCount; i ++ )
			{
				Data.m_key = raKey[i];
				if ( !PrivateDel( Data ) )
				{
					return RollbackTransaction();
				}
			}
			return true;
		}
		
		public	int		GetCount()
		{
			return DB_GetCount();
		}

		public	bool	Get	( int Key, ref Opening rData )
		{
			DataOpening Data = new DataOpening(Key);
			if ( !PrivateGet( Data ) )
			{
				return false;
			}
			rData = Data.m_data;
			return true;
		}
		
		/// <summary>
		/// Missing keys are skipped, and the count returned includes entries paData held before the
		/// call.
		/// </summary>
		public	int		GetList	( T_Key_List paKey, ref T_Opening_List paData )
		{
			if ( (paKey == null)	|| (paKey.Count == 0) || (paData == null) )
			{
				return 0;
			}
			Opening pData =  null;
			for ( int i = 0; i < paKey.Count; i ++ )
			{
				bool bRet =Get( paKey[i], ref pData );
				if ( bRet )
				{
					paData[paKey[i]] = pData;
				}
			}
			return paData.Count;
		}
		
		/// <summary>
		/// Appends without clearing, sorts the whole list, and returns only how many keys this call
		/// added. Example: raKey already holding one key, with two stored records, returns 2 and
		/// ends with three keys.
		/// </summary>
		public	int		GetKeyList( ref T_Key_List raKey )
		{
			if ( raKey == null )
			{
				return 0;
			}
			int nCount = 0;
			DB_CData pDBData = new DataOpening();
			int pos = GetStartData();
			while( pos > 0)
			{
				GetNextData( ref pos, ref pDBData );
				if ( pDBData != null )
				{
					DataOpening data = (DataOpening) pDBData;
					raKey.Add( data.m_key );
					nCount++;
				}
			}
			raKey.Sort();
			return nCount;
		}
		
		public	int		GetAllDatas( ref T_Opening_Map mapData )
		{
			if ( mapData == null )
			{
				return 0;
			}
			DB_CData pDBData = new DataOpening();
			int pos = GetStartData();
			while( pos > 0)
			{
				GetNextData( ref pos, ref pDBData );
				if ( pDBData != null )
				{
					DataOpening data = (DataOpening) pDBData;
					mapData.Add( data.m_key, data.m_data );
				}
			}
			return mapData.Count;
		}
		
		public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			DataPoolOpening	DataPool = (DataPoolOpening)m_pDataPool;
			if (DataPool.m_pList == null)
				return false;
			return ( DataPool.m_pList.GetList( Key, ref rpList ));
		}

		public	int		GetStartData()
		{
			return DB_GetStart();
		}
		
		public	void	GetNextData( ref int rPos, ref DB_CData pDBData)
		{
			DB_GetNext( ref rPos, ref pDBData);
		}
		
		/// <summary>
		/// A key of 0 is replaced by the pool's GetStartNum before insertion, and that key is
		/// written back into the passed object.
		/// </summary>
		internal bool PrivateAdd(DataOpening pDBData)
		{
			if ( pDBData == null )
			{
				return false;
			}
			if ( pDBData.m_key == 0 )
			{
				pDBData.m_key = ((DataPoolOpening)m_pDataPool).GetStartNum();
			}
			if ( DB_Insert( pDBData ) )
			{
				return true;
			}
			else
			{
				return RollbackTransaction();
			}
		}
		internal bool PrivateDel(DataOpening pDBData)
		{
			return DB_Delete( pDBData );
		}
		internal bool PrivateModify(DataOpening	pDBDataOld, DataOpening	pDBDataNew)
		{
			return DB_Update( pDBDataOld, pDBDataNew );
		}
		internal bool PrivateGet(DataOpening	pDBData)
		{
			if ( !DB_Get( pDBData ) )
			{
				return  false;
			}
			return  true;
		}
		internal bool PrivateExist(int Key)
		{
			DataOpening	Data = new DataOpening( Key );
			return DB_Get(Data);
		}
		internal bool OnPrivateDel(DataOpening pDBData)
		{
			return true;
		}
	};

#endregion  //DataOpening
//  END IMPLEMENTATION
}
