/*
 * Keeps slab contour records in memory, keyed by an integer, and saves and loads them as one
 * tagged binary block. DataSlabContour pairs a key with its SlabContour and is the unit passed
 * around. ClassSlabContour's public methods build these pairs and hand them to the inherited DB_
 * calls. DataPoolSlabContour holds the records in a map plus a key list and changes them when
 * DoCmd receives the command IDs that ClassSlabContour registers at load. ClassSlabContourInfo
 * creates the pool and the class instance. Read and Write share one layout: a tag string, an Int32
 * count, then each key followed by its SlabContour.
 */
using System;
using System.Windows.Forms;

using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{

	// -------------------------------------------------------------------------

	#region DataSlabContour Class

	class DataSlabContour : CBaseData
	{
        #region Field

        /// <summary>
        /// A key of 0 counts as unassigned: PrivateAdd replaces it with a generated key before
        /// inserting.
        /// </summary>
        public int m_key;
        public SlabContour m_data;

        #endregion

        public DataSlabContour()
        {
        }
        public DataSlabContour(int Key)
        {
            m_key = Key;
        }
        public DataSlabContour( int Key, SlabContour rData )
        {
            m_key = Key;
            m_data= rData;
        }

    	/// <summary>
    	/// Only the key is reset. The same SlabContour object is kept and reinitialized in place,
    	/// and a null m_data stays null.
    	/// </summary>
    	public override void Initialize()
        {
            m_key = 0;
            if (m_data != null)
                m_data.Initialize();
        }

        /// <summary>
        /// SlabContour is compared with null, so it is a reference type. The new wrapper therefore
        /// shares this record's SlabContour object instead of a copy.
        /// </summary>
        public override DB_CData Duplicate()
        {
        	return new DataSlabContour( m_key, m_data );
        }
        public override void Copy( DB_CData pDBData )
        {
            DataSlabContour pData = (DataSlabContour)pDBData;
            m_key = pData.m_key;
            m_data= pData.m_data;
        }
	}

	#endregion

	// -------------------------------------------------------------------------

	#region DataPoolSlabContour Class

	class DataPoolSlabContour : CBaseDataPool
	{
        #region Field

        /// <summary>
        /// The list is sized for 20000 entries, the same figure GetDataPoolSize reports. A key goes
        /// in only once, when it first enters the map.
        /// </summary>
        public DB_CDataList m_pList;

        /// <summary>
        /// Holds the new record between an MFD command and the MFS command that applies it. An MFS
        /// sent with no MFD before it uses whatever was stored last.
        /// </summary>
        protected DataSlabContour m_NewData;
        protected T_SlabContour_Map m_pcmPool;

        #endregion

        public DataPoolSlabContour()
        {
        }
        ~DataPoolSlabContour()
        {
        }

        /// <summary>
        /// Add calls this on first use. Until then GetCount, Get, Exist and GetStart return 0 or
        /// false.
        /// </summary>
        public virtual void Initialize()
        {
            m_pcmPool = new T_SlabContour_Map();
            m_pList   = new DB_CDataList( 20000 );
        }

		public override int GetCount()
		{
            if ( m_pcmPool != null )
                return m_pcmPool.Count;
            return 0;
		}

		/// <summary>
		/// A modification takes two calls: first MFD with the new record, which is only stored,
		/// then MFS with the old record. Commands that match none of the IDs are ignored, and the
		/// method returns true whatever happens.
		/// </summary>
		public override bool DoCmd( int nCmd, DB_CData pDBData )
		{
			if ( nCmd == ClassSlabContour.UR_MESHED_SLAB_GROUP_ADD )
			{
				Add( pDBData );
			}
			else if ( nCmd == ClassSlabContour.UR_MESHED_SLAB_GROUP_DEL )
			{
				Del( pDBData );
			}
			else if ( nCmd == ClassSlabContour.UR_MESHED_SLAB_GROUP_MFD )
			{
				m_NewData = (DataSlabContour)pDBData;
			}
			else if ( nCmd == ClassSlabContour.UR_MESHED_SLAB_GROUP_MFS )
			{
				Modify( pDBData, m_NewData );
			}
			return true;
        }
        public override void Add( DB_CData pDBData )
        {
             if ( m_pcmPool == null )
                Initialize();
            DataSlabContour pData = (DataSlabContour)pDBData;
            // The key list is updated only for keys not yet in the map. A re-added key goes
            // straight to the map and is not entered in the list twice.
            bool   bExist = m_pcmPool.Contains( pData.m_key );
            if ( !bExist )
                m_pList.AddList( pData.m_key );
            m_pcmPool.Add( pData.m_key, pData.m_data );
        }
        public override void Del( DB_CData pDBData )
        {
            if ( m_pcmPool == null )
                return;
            DataSlabContour pData = (DataSlabContour)pDBData;
            bool bExist = m_pcmPool.Contains( pData.m_key );
            if ( bExist )
            {
                m_pcmPool.Remove( pData.m_key );
                m_pList.DelList( pData.m_key );
            }
        }
        /// <summary>
        /// The old record is deleted by its key and then the new one is added, so the two keys may
        /// differ. If the old key is missing, only the add takes place.
        /// </summary>
        public override void Modify( DB_CData pDBDataOld, DB_CData pDBDataNew )
        {
            Del( pDBDataOld );
            Add( pDBDataNew );
        }
        public override bool Get( DB_CData pDBData )
        {
            if ( m_pcmPool == null )
                return false;
            DataSlabContour pData = (DataSlabContour)pDBData;
            bool   bExist = m_pcmPool.Contains( pData.m_key );
            if ( bExist )
                pData.m_data = m_pcmPool[pData.m_key];
            return bExist;
        }
        public override int GetStart()
        {
            if ( m_pcmPool != null )
                return m_pcmPool.GetStartPosition();
            return 0;
        }
        /// <summary>
        /// Each step gives a new wrapper built from the entry at rPos. Changing the wrapper's key
        /// does not change the map.
        /// </summary>
        public override void GetNext( ref int rPos, ref DB_CData pDBData )
        {
            int  nKey = 0;
            SlabContour pData = null;
            m_pcmPool.GetNextAssoc( ref rPos, ref nKey,ref pData );
            pDBData = new DataSlabContour( nKey, pData);
        }
        public override bool Exist( int Key )
        {
            if ( m_pcmPool == null )
                return false;
            return m_pcmPool.Contains( Key );
        }
        public override void GetNextKey( ref int rPos, ref int Key )
        {
            m_pcmPool.GetNextKey( ref rPos, ref Key );
        }
	}

	#endregion

	// -------------------------------------------------------------------------

	#region ClassSlabContourInfo Class

	class ClassSlabContourInfo : CBaseClassInfo
	{
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolSlabContour();
		}
		
		public override int GetDataPoolSize()
		{
			return 20000;
		}

		public override CBaseClass  CreateClassInst()
		{
			return new ClassSlabContour();
		}
	}

	#endregion

	// -------------------------------------------------------------------------

	#region ClassSlabContour Class

	class ClassSlabContour : CBaseClass
	{
		#region Field

		/// <summary>
		/// Static fields are initialized in the order they are written. The info object must exist
		/// before it is registered, and the class ID must exist before the commands are registered
		/// against it. Moving these lines breaks the chain.
		/// </summary>
		public static ClassSlabContourInfo m_ClassInfo = new ClassSlabContourInfo();
		public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo( m_ClassInfo );
		public static int UR_MESHED_SLAB_GROUP_LMT = DB_CClassInfo.RegisterClassCmd( m_nClassID );
		public static int UR_MESHED_SLAB_GROUP_CMD = DB_CClassInfo.RegisterClassCmd( m_nClassID );
		public static int UR_MESHED_SLAB_GROUP_ADD = DB_CClassInfo.RegisterClassCmd( m_nClassID );
		public static int UR_MESHED_SLAB_GROUP_DEL = DB_CClassInfo.RegisterClassCmd( m_nClassID );

		public static int UR_MESHED_SLAB_GROUP_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_MESHED_SLAB_GROUP_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        #endregion
        public ClassSlabContour()
        {
        }
        ~ClassSlabContour()
        {
        }

        public override int GetClassID()
        {
            return m_nClassID;
        }
         public override int GetCmdID()
        {
            return UR_MESHED_SLAB_GROUP_CMD;
        } 
        /// <summary>
        /// Returns true without consuming anything when the block is missing, and false after
        /// showing an error box if a record cannot be read or inserted.
        /// </summary>
        public override bool Read( System.IO.BinaryReader myBinaryReader )
        {
            long nStartPos = myBinaryReader.BaseStream.Position;
            string sTag = myBinaryReader.ReadString();
            // A different tag is treated as no slab data and reported as success, and the reader
            // goes back to the string.
            if ( sTag != "MESHED_SLAB_GROUP" )
            {
                myBinaryReader.BaseStream.Position = nStartPos;
                return true;
            }
            // Records added before a failure stay in the pool.
            int   nCount= myBinaryReader.ReadInt32();
            DataSlabContour pData = null;
            try
            {
                for ( int i=0; i<nCount; i++ )
                {
                    pData = new DataSlabContour();
                    // Keys from the stream pass through Const.ConvertEntityKey. Write stores m_key
                    // without this step.
                    pData.m_key= Const.ConvertEntityKey( myBinaryReader.ReadInt32() );
                    pData.m_data = new SlabContour();
                    pData.m_data.Read(myBinaryReader);
                    // A failed insert is thrown so that the catch below ends the loop and reports
                    // it.
                    if ( !PrivateAdd( pData ) )
                        throw new System.ArgumentNullException( pData.ToString() );
                }
			}
            catch( System.Exception e )
			{
				if ( e != null )
					MessageBox.Show( string.Format("Error occused while reading SlabContour!"),
						"Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}
            return true;
        }
        /// <summary>
        /// Writes the count before walking the records, so the count in the stream is GetCount at
        /// that moment.
        /// </summary>
        public override bool Write( System.IO.BinaryWriter myBinaryWriter )
        {
            DB_CData pDBData = null;
            int nCount= GetCount();
            myBinaryWriter.Write( "MESHED_SLAB_GROUP" );
            myBinaryWriter.Write( nCount );
            int nPos = GetStartData();
            // A position of 0 ends the walk.
            while ( nPos > 0 )
            {
                GetNextData( ref nPos, ref pDBData );
                if ( pDBData != null )
                {
                    DataSlabContour pData = (DataSlabContour)pDBData;
                    myBinaryWriter.Write( pData.m_key );

                    pData.m_data.Write(myBinaryWriter);
                }
            }

            return true;
        }

		public bool Exist( int Key )
        {
            return PrivateExist( Key );
        }
		/// <summary>
		/// Updates the record when the key exists and inserts it otherwise. A Key of 0 is not
		/// found, so it goes to PrivateAdd and receives a generated key. Either failure ends in
		/// RollbackTransaction.
		/// </summary>
		public bool Add( int Key, SlabContour rData )
		{
			DataSlabContour pData = new DataSlabContour(Key, rData);
			if ( PrivateExist( Key ) )
			{
                // A key-only record names the entry to replace. Its m_data is left null.
                DataSlabContour pOldData = new DataSlabContour(Key);
				if ( !PrivateModify( pOldData, pData ) )
					return RollbackTransaction();
			}
			else
			{
				if ( !PrivateAdd( pData ) )
					return RollbackTransaction();
			}

			return true;
		}
		public bool Del( int Key )
		{
			T_Key_List raKey = new T_Key_List();
			raKey.Add( Key );
			return Del( raKey );
		}
		/// <summary>
		/// Returns false for a null or empty list. Keys are deleted in order, and the first failure
		/// calls RollbackTransaction without trying the remaining keys.
		/// </summary>
		public bool Del( T_Key_List raKey )
		{
			if ( raKey == null )
				return false;
			int  nCount = raKey.Count;
			if ( nCount <= 0 )
				return false;

			DataSlabContour pData = new DataSlabContour();
			for ( int i=0; i<nCount; i++ )
			{
				pData.m_key = raKey[i];
				if ( !PrivateDel( pData ) )
					return RollbackTransaction();
			}

			return true;
		}

		public int GetCount()
		{
            return DB_GetCount();
		}
		public bool Get( int Key, ref SlabContour rData )
		{
            DataSlabContour pData = new DataSlabContour( Key );
			if ( !PrivateGet( pData ) )
				return false;
			rData= pData.m_data;
			return true;
		}
		/// <summary>
		/// Keys that are not found are skipped. The count returned is paData.Count, so it includes
		/// entries that were in paData before the call.
		/// </summary>
		public int GetList( T_Key_List paKey, ref T_SlabContour_List paData )
		{
            if ( paKey == null || paKey.Count == 0 || paData == null )
				return 0;
            SlabContour pData = null;
            bool   IsModel;
            for ( int i=0; i<paKey.Count; i++ )
			{
                IsModel= Get(paKey[i], ref pData);
                if ( IsModel ) paData[paKey[i]] = pData;
			}
			return paData.Count;
		}
		/// <summary>
		/// Keys are appended to whatever raKey already holds, and the whole list is then sorted.
		/// For example, a list holding 9 that receives 4 and 7 becomes 4, 7, 9, and the method
		/// returns 2.
		/// </summary>
		public int GetKeyList( ref T_Key_List raKey )
		{
			if ( raKey == null )
				return 0;

			int  nCount = 0;
            DB_CData pDBData = new DataSlabContour();
            int nPos  = GetStartData();
            while ( nPos > 0 )
            {
                GetNextData( ref nPos, ref pDBData );
                if ( pDBData != null )
                {
                    DataSlabContour pData = (DataSlabContour)pDBData;
                    raKey.Add( pData.m_key );
                    nCount++;
                }
            }
			raKey.Sort();
			// nCount is the number of keys added by this call.
			return nCount;
		}
		/// <summary>
		/// Returns the total size of mapData, including entries it held before the call.
		/// </summary>
		public int GetAllDatas( ref T_SlabContour_Map mapData )
		{
            if ( mapData == null )
				return 0;
            DB_CData pDBData = new DataSlabContour();
            int nPos  = GetStartData();
            while ( nPos > 0 )
            {
                GetNextData( ref nPos, ref pDBData );
                if ( pDBData != null )
                {
                    DataSlabContour pData = (DataSlabContour)pDBData;
					mapData.Add( pData.m_key, pData.m_data );
                }
            }
			return mapData.Count;
		}

		/// <summary>
		/// Reads the pool's key list directly.
		/// </summary>
		public bool GetAttrList( int Key, ref T_CMD_KEY_LIST rpList )
		{
            DataPoolSlabContour  pDataPool = (DataPoolSlabContour)m_pDataPool;
			if ( pDataPool.m_pList == null )
				return false;
			return pDataPool.m_pList.GetList( Key, ref rpList );
		}
		public int GetStartData()
		{
            return DB_GetStart();
		}
		public void GetNextData( ref int rPos, ref DB_CData pDBData )
		{
            DB_GetNext( ref rPos, ref pDBData );
		}

		internal bool PrivateAdd( DataSlabContour pDBData )
		{
			if ( pDBData == null )
				return false;

			// For example, an inserted record with m_key 0 takes its key from the pool's
			// GetStartNum. The caller's object then carries that key.
			if ( pDBData.m_key == 0 )
				pDBData.m_key = ((DataPoolSlabContour)m_pDataPool).GetStartNum();

			if ( !DB_Insert( pDBData ) )
				return RollbackTransaction();
			return true;
		}
		internal bool PrivateDel( DataSlabContour pDBData )
		{
			return DB_Delete( pDBData );
		}
		internal bool PrivateModify( DataSlabContour pDBDataOld, DataSlabContour pDBDataNew )
		{
			return DB_Update( pDBDataOld, pDBDataNew );
		}
		internal bool PrivateGet( DataSlabContour pDBData )
		{
            if (!DB_Get(pDBData)) 
                return false;
			return true;
		}
		/// <summary>
		/// Checks for the key by attempting a full get on a temporary record.
		/// </summary>
		internal bool PrivateExist( int Key )
		{
            DataSlabContour pDBData = new DataSlabContour( Key );
			return DB_Get( pDBData );
		}
		internal bool OnPrivateDel( DataSlabContour pDBData )
		{
			return true;
		}
	}

	#endregion

	// -------------------------------------------------------------------------

}
