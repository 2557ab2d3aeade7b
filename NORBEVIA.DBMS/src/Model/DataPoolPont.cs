/*
 * Keeps Pont values keyed by int in a map, with a list of the same keys beside it, and applies
 * add, delete and modify commands to both. DoCmd routes each command. A modify arrives as two
 * commands: MFD stores the new data in m_NewData, then MFS passes the old record so Modify deletes
 * the old key and adds the new one. Iteration starts from GetStart and walks the entries with
 * GetNext or GetNextKey, using the position each call returns.
 */
using System;
using System.Collections.Generic;


namespace DBMS.AppDB.DataClass.Model
{
	internal class DataPoolPont : CBaseDataPool
	{
        /// <summary> m_pList </summary>
        public DB_CDataList			m_pList;
		protected DataPont				m_NewData;
		/// <summary>
		/// Map from key to Pont. GetCount, Get, Exist and iteration read only this map, while
		/// m_pList mirrors its keys.
		/// </summary>
		protected DBMS.AppDB.DataClass.Types.T_Pont_Map		m_pcmPool;          
		
		public DataPoolPont()
		{ 
			Initialize();
		}//end of Constructor
		
		~DataPoolPont()
		{ }

		public virtual void Initialize()
		{
			m_pcmPool	= new DBMS.AppDB.DataClass.Types.T_Pont_Map();
			m_pList	= new DB_CDataList( 10007 );
		}//end of initialize
		
		public override int GetCount() 
		{
			if( m_pcmPool != null ) return m_pcmPool.Count;
			return 0;
		}//end of GetCount
		
		public override bool DoCmd( int nCmd, DB_CData pDBData )
		{
			// Commands other than these four change nothing and still return true. MFS uses
			// whatever m_NewData the last MFD stored, so MFD must come first.
			if( nCmd == ClassPont.UR_PONT_ADD )			Add( pDBData );
			else if( nCmd == ClassPont.UR_PONT_DEL )	Del( pDBData );
			else if( nCmd == ClassPont.UR_PONT_MFD )	m_NewData = (DataPont)pDBData;
			else if( nCmd == ClassPont.UR_PONT_MFS )	Modify( pDBData, m_NewData );
			return true;
		}//end of DoCmd
		
		public override void Add( DB_CData pDBData )
		{
			if( m_pcmPool == null ) Initialize();
			
			DataPont Data = (DataPont)pDBData;
						
			// The key goes into m_pList only when the map lacked it, so adding an existing key
			// again doesn't repeat it in the list.
			bool IsFind = this.m_pcmPool.Contains(Data.m_key);
			if( !IsFind ) m_pList.AddList( Data.m_key );
			m_pcmPool.Add(Data.m_key, Data.m_data );						
		}//end of Add
		
		public override void Del( DB_CData pDBData )
		{
			if( this.m_pcmPool == null ) return;
			
			DataPont Data = (DataPont)pDBData;
						
			bool IsFind = this.m_pcmPool.Contains(Data.m_key);
			if( IsFind == true )
			{
				this.m_pcmPool.Remove(Data.m_key);			
				this.m_pList.DelList( Data.m_key );
			}
		}//end of Del
		
		public override void Modify( DB_CData pDBDataOld, DB_CData pDBDataNew )
		{
			// Deleting before adding lets the old and new records share a key: with key 5 in both,
			// the entry is removed and then re-added with the new value.
			this.Del(pDBDataOld);
			this.Add(pDBDataNew);
		}//end of Modify
		
		public override bool Get( DB_CData pDBData )
		{
			if( this.m_pcmPool == null ) return false;
			
			DataPont Data = (DataPont)pDBData;
						
			bool IsFind = this.m_pcmPool.Contains(Data.m_key);
			if( IsFind == true )
			{
				Data.m_data = this.m_pcmPool[Data.m_key];
			}
			
			return IsFind;
		}//end of Get
		
		public override int GetStart()
		{
            if (m_pcmPool != null)
                return this.m_pcmPool.GetStartPosition();

            return 0;			
		}//end of GetStart
		
		public override void GetNext( ref int rPos, ref DB_CData pDBData )
		{
			int key = 0;
			Pont value = null;

			this.m_pcmPool.GetNextAssoc(ref rPos, ref key, ref value);
			// Each call wraps the entry in a new DataPont, so the caller's reference is replaced
			// rather than filled in.
			pDBData = new DataPont( key, value );
		}//end of GetNext
		
		public override bool Exist( int Key )
		{
			return this.m_pcmPool.Contains(Key);
		}//end of Exist		
		
		public override void GetNextKey( ref int rPos, ref int Key )
		{
			this.m_pcmPool.GetNextKey( ref rPos, ref Key );
		}//end of GetNextKey

	}//end of DataPoolPont
}
