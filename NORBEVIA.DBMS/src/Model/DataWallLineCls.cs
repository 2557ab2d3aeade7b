/*
 * Defines the wall line record and its in-memory pool, on the same pattern used for slab contours.
 * DataWallLine pairs an integer key with a WallLine. DataPoolWallLine keeps these pairs in a map
 * plus a key list and changes them when DoCmd receives ClassWallLine's command IDs.
 * ClassWallLineInfo creates the pool and a ClassWallLine, and its pool size and the key list
 * capacity both come from DEF_WALLLINE.D_HASH_SIZE_WALLLINE.
 */
using System;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{

    // 8. Wall Line Information
    class DEF_WALLLINE
    {
		// define constant variable
        public const int D_HASH_SIZE_WALLLINE = 10000;

        /// <summary>
        /// The private constructor stops this constants holder from being instantiated.
        /// </summary>
        private DEF_WALLLINE()
        {
        }
    }
    

    class DataWallLine : CBaseData
    {
        public int m_key;
        public WallLine m_data;
        
    	public DataWallLine()
        {
        }
        public DataWallLine(int Key)
        {
            m_key = Key;
        }
		public DataWallLine( int Key, WallLine rData )
		{
		    m_key = Key;
            m_data= rData;
		}

    	public override void Initialize()
        {
            m_key = 0;
            if (m_data != null)
                m_data.Initialize();
        }

        /// <summary>
        /// The copy shares the same WallLine object, because only the reference is carried over.
        /// </summary>
        public override DB_CData Duplicate()
        {
        	return new DataWallLine( m_key, m_data );
        }
        public override void Copy( DB_CData pDBData )
        {
            DataWallLine data = (DataWallLine)pDBData;
            m_key = data.m_key;
            m_data= data.m_data;
        }
    }

	#region 自定义部分
	class DataPoolWallLine : CBaseDataPool
	{
        public DB_CDataList m_pList;

        /// <summary>
        /// Set by an MFD command and read by the following MFS command, so the pair must arrive in
        /// that order.
        /// </summary>
        protected DataWallLine	m_NewData;
        protected T_WallLine_Map	m_pcmPool;

        public DataPoolWallLine()
        {
        }
        ~DataPoolWallLine()
        {
        }

        /// <summary>
        /// Add calls this lazily. Until then the count, get, exist and start queries return 0 or
        /// false.
        /// </summary>
        public virtual void Initialize()
        {
            m_pcmPool = new T_WallLine_Map();
            m_pList   = new DB_CDataList( DEF_WALLLINE.D_HASH_SIZE_WALLLINE );
        }

		public override int GetCount()
		{
            if ( m_pcmPool != null )
                return m_pcmPool.Count;
            return 0;
		}

		/// <summary>
		/// Returns true for every command, including ones that match no ClassWallLine ID.
		/// </summary>
		public override bool DoCmd( int nCmd, DB_CData pDBData )
		{
			if ( nCmd == ClassWallLine.UR_WALLLINE_ADD ) 
			{
				Add( pDBData );
			}
			else if ( nCmd == ClassWallLine.UR_WALLLINE_DEL ) 
			{
				Del( pDBData );
			}
			else if ( nCmd == ClassWallLine.UR_WALLLINE_MFD ) 
			{
				m_NewData = (DataWallLine)pDBData;
			}
			else if ( nCmd == ClassWallLine.UR_WALLLINE_MFS ) 
			{
				Modify( pDBData, m_NewData );
			}
			return true;
        }
        public override void Add( DB_CData pDBData )
        {
            if ( m_pcmPool == null )
                Initialize();
            DataWallLine data = (DataWallLine)pDBData;
            // Only keys new to the map are entered in the key list, so a repeated add does not
            // duplicate a list entry.
            bool   bExist = m_pcmPool.Contains( data.m_key );
            if ( !bExist )
                m_pList.AddList( data.m_key );
            m_pcmPool.Add( data.m_key, data.m_data );
        }
        public override void Del( DB_CData pDBData )
        {
            if ( m_pcmPool == null )
                return;
            DataWallLine data = (DataWallLine)pDBData;
            bool bExist = m_pcmPool.Contains( data.m_key );
            if ( bExist )
            {
                m_pcmPool.Remove( data.m_key );
                m_pList.DelList( data.m_key );
            }
        }
        /// <summary>
        /// Deleting by the old key before adding lets the replacement carry a different key.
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
            DataWallLine data = (DataWallLine)pDBData;
            bool   bExist = m_pcmPool.Contains( data.m_key );
            if ( bExist )
                data.m_data = m_pcmPool[data.m_key];
            return bExist;
        }
        public override int GetStart()
        {
            if ( m_pcmPool != null )
                return m_pcmPool.GetStartPosition();
            return 0;
        }
        /// <summary>
        /// Builds a fresh wrapper from the entry at rPos. The caller's previous wrapper is
        /// replaced, not filled in.
        /// </summary>
        public override void GetNext( ref int rPos, ref DB_CData pDBData )
        {
            int  nKey = 0;
            WallLine data = null;
            m_pcmPool.GetNextAssoc( ref rPos, ref nKey,ref data );
            pDBData = new DataWallLine( nKey, data);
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

	class ClassWallLineInfo : CBaseClassInfo
	{
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolWallLine();
		}
		
		public override int GetDataPoolSize()
		{
			return DEF_WALLLINE.D_HASH_SIZE_WALLLINE;
		}

		public override CBaseClass  CreateClassInst()
		{
            return new ClassWallLine();
		}
	}
	#endregion
}
