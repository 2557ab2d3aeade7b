/*
 * Records a history of transactions, a single flat list of command keys, and one command-data pool
 * per class ID. AddTransaction makes a transaction current. Each AddTransactionCmd then appends a
 * command with a new running key and counts it against that transaction. RemoveLatestTransaction
 * takes the latest transaction's commands from the tail of the flat list. The two map classes and
 * the collection class are typed wrappers, and the maps offer a cursor walk through a stored
 * enumerator.
 */
using System;
using System.Collections;

namespace DBMS
{   
    /// <summary>
    /// Holds DB_CData entries of one class under integer keys. The table is created lazily on the
    /// first Add or AddDirect, so every reader treats a null table as empty.
    /// </summary>
    public class DB_CCmdDataPool
    {   
		public int m_nClassID;
        public Hashtable m_pcmPool;

        public DB_CCmdDataPool(int nClassID)
        {
			m_nClassID = nClassID;
        }

        ~DB_CCmdDataPool()
        {
            if(m_pcmPool == null) {
                return;
            }

            RemoveAll();

            m_pcmPool = null;
        }

		/// <summary>
		/// Sizes the table from the class info's GetDataPoolSize for this class ID. Calling it
		/// again replaces the table and drops its entries.
		/// </summary>
		public void Initialize()
		{			
			DB_CDataClassInfo pInfo = DB_CClassInfo.GetDataClassInfo(m_nClassID);
			m_pcmPool = new Hashtable(pInfo.GetDataPoolSize());
		}

        /// <summary>
        /// Stores the result of pDBData.Duplicate() rather than pDBData itself. Hashtable.Add
        /// throws ArgumentException if the key is already present.
        /// </summary>
        public void Add(int Key, DB_CData pDBData)
        {
            if(m_pcmPool == null) {
				Initialize();
            }

			m_pcmPool.Add(Key, pDBData.Duplicate());
        }
		
		/// <summary>
		/// Unlike Add, stores the caller's own instance, so the caller and the pool share it.
		/// </summary>
		public void AddDirect(int Key, DB_CData pDBData)
		{
			if(m_pcmPool == null) {
				Initialize();
			}
			
			m_pcmPool.Add(Key, pDBData);
		}

        /// <summary>
        /// Returns true only when the key was present and is now removed.
        /// </summary>
        public bool Del(int Key)
        {
            if(m_pcmPool == null) {
                return false;
            }

			bool bExit = m_pcmPool.ContainsKey(Key);
			if(!bExit) {
				return false;
			}
			
			m_pcmPool.Remove(Key);
            return true;
        }

        public void RemoveAll()
        {
            if(m_pcmPool == null) {
                return;
            }

            m_pcmPool.Clear();
        }


        /// <summary>
        /// Returns the stored object itself, or null when the pool is uninitialized or lacks the
        /// key.
        /// </summary>
        public DB_CData Get(int key)
        {
            if(m_pcmPool == null) {
                return null;
            }

			bool bExit = m_pcmPool.ContainsKey(key);
			if(!bExit) {
				return null;
			}		
	
			return (DB_CData) m_pcmPool[key];
        }
        /// <summary>
        /// Like Get, but also removes the entry.
        /// </summary>
        public DB_CData Pop(int key)
        {
            if(m_pcmPool == null) {
                return null;
            }

			bool bExit = m_pcmPool.ContainsKey(key);
			if(!bExit) {
				return null;
			}		
	
			DB_CData pData = (DB_CData) m_pcmPool[key];
			m_pcmPool.Remove(key);

            return pData;
        }

        public int GetCount()
        {
            if(m_pcmPool == null) {
                return 0;
            }

            return m_pcmPool.Count;
        }
	}

    public class DB_CTransactionList
    {
		protected DB_CTransactionCollection m_clTransaction;
		protected T_CMD_KEY_LIST m_clTransactionData;
        protected MapIntToDB_CCmdDataPool m_cmCmdDataPool;
        protected DB_CDataBase m_pDataBase;
		protected DB_CTransaction m_pCurTransaction;
		/// <summary>
		/// Reset to 0 by RemoveAll, so the first command after construction or RemoveAll gets key
		/// 1.
		/// </summary>
		private int m_nTransactionDataKey;

        public DB_CTransactionList() 
        {
			m_clTransaction = new DB_CTransactionCollection();
			m_clTransactionData = new T_CMD_KEY_LIST();
			m_cmCmdDataPool = new MapIntToDB_CCmdDataPool();
        }

        ~DB_CTransactionList()
        {
            RemoveAll();
            m_cmCmdDataPool.Clear();
        }

        /// <summary>
        /// Registers one empty pool per class ID reported by the database. A repeated ID would make
        /// the map's Add throw. Until this runs, GetCmdDataPool returns null.
        /// </summary>
        public void Initialize(DB_CDataBase pDataBase)
        {
            m_pDataBase = pDataBase;

            IntCollection classlist = new IntCollection();
            int nClassCount = m_pDataBase.GetClassList(ref classlist);

            for(int i=0; i<nClassCount; i++) 
            {
				int nClassID;
				nClassID = classlist[i];

                m_cmCmdDataPool.Add(classlist[i],
									new DB_CCmdDataPool(nClassID));
            }
        }

        /// <summary>
        /// Empties each class pool but keeps the pool objects, so GetCmdDataPool still works
        /// afterwards.
        /// </summary>
        public void RemoveAll()
        {
            m_clTransaction.Clear();
			m_clTransactionData.Clear();
            System.Collections.IDictionaryEnumerator iEn = m_cmCmdDataPool.GetEnumerator();

            iEn.Reset();

            while ( iEn.MoveNext()) 
            {
                int Key = (int)iEn.Key;
                m_cmCmdDataPool[Key].RemoveAll();
            }

			m_nTransactionDataKey = 0;
        }

        public void AddTransaction(DB_CTransaction pTransaction)
        {
			m_pCurTransaction = pTransaction;
            
			m_pCurTransaction.m_nCount = 0;
            
			m_clTransaction.Add(pTransaction);
        }
		/// <summary>
		/// Needs a current transaction from AddTransaction. It bumps that transaction's count and
		/// the running key, appends the (command, key) pair and returns the key. For example, after
		/// RemoveAll three calls return 1, 2 and 3.
		/// </summary>
		public int AddTransactionCmd(int nCmd)
		{
			m_pCurTransaction.m_nCount++;
			m_nTransactionDataKey++;

			T_CMD_KEY pCmd = 
				new T_CMD_KEY(nCmd,
							  m_nTransactionDataKey);

			m_clTransactionData.Add(pCmd);
			return m_nTransactionDataKey;
		}

		/// <summary>
		/// Drops only the last transaction, not its commands. The new last transaction becomes
		/// current, or null when none remain.
		/// </summary>
		public void DeleteLastestTransaction()
		{
			m_clTransaction.RemoveAt(m_clTransaction.Count-1);
			if(m_clTransaction.Count <= 0) {
				m_pCurTransaction = null;
			}
			else {
				m_pCurTransaction = m_clTransaction[m_clTransaction.Count-1];
			}
		}
		/// <summary>
		/// Removes as many tail commands as the latest transaction's GetCmdCount reports, then
		/// drops the transaction. The class pools are not touched.
		/// </summary>
		public DB_CTransaction RemoveLatestTransaction()
		{
			DB_CTransaction pTransaction = GetLatestTransaction();

			for(int i=pTransaction.GetCmdCount(); i>0; i--) {
				DeleteLatestCmd(); 
			}

			DeleteLastestTransaction();

			return pTransaction;
		}

        public DB_CTransaction GetLatestTransaction()
        {
			return m_clTransaction[m_clTransaction.Count-1];
        }
		
		public DB_CTransaction PopLatestTransaction()
		{
			DB_CTransaction pTransaction = m_clTransaction[m_clTransaction.Count-1];
			
			m_clTransaction.RemoveAt(m_clTransaction.Count-1);
			
			if(m_clTransaction.Count <= 0) {
				m_pCurTransaction = null;
			}
			else {
				m_pCurTransaction = m_clTransaction[m_clTransaction.Count-1];
			}
			
			return pTransaction;
		}
		
		public int GetCountTransaction()
        {
            return m_clTransaction.Count;
        }

        /// <summary>
        /// Returns the count, which serves as the 1-based start position for GetPrevTransaction.
        /// </summary>
        public int GetLastTransaction()
        {
            return m_clTransaction.Count;
        }

		// pos는 1에서 시작한다.
        public DB_CTransaction GetPrevTransaction(ref int pos)
        {
			// The pre-decrement turns the 1-based pos into the 0-based index. With three
			// transactions, pos 3 returns index 2 and leaves pos at 2, then index 1, then index 0
			// with pos 0, where the caller must stop.
			return m_clTransaction[--pos];
        } 
		
		public void DeleteLatestCmd()
		{
			m_clTransactionData.RemoveAt(m_clTransactionData.Count-1);
		}

        public T_CMD_KEY GetLatestCmd()
        {
			return m_clTransactionData[m_clTransactionData.Count-1];
        }		

		/// <summary>
		/// Returns 0 when there are no commands, so a GetNextCmd loop can stop on 0.
		/// </summary>
		public int GetStartCmd()
		{
			if(m_clTransactionData.Count == 0) {
				return 0;
			}
			
			return 1;
		}
		
		// 1부터 시작한다.
		public T_CMD_KEY GetNextCmd(ref int pos)
		{
			// Returns the item at pos-1 and advances pos while items remain, otherwise sets pos to
			// 0. With two commands, pos 1 returns the first and moves to 2. Pos 2 returns the
			// second and becomes 0.
			int nTemp = pos - 1;

			if(m_clTransactionData.Count > pos) {
				pos++;
			}
			else {
				pos = 0;
			}

			return m_clTransactionData[nTemp];
		}  

		public DB_CCmdDataPool GetCmdDataPool(int nClassID)
		{
			bool bExist = m_cmCmdDataPool.Contains(nClassID);
			if(!bExist) {
				return null;
			}

			return m_cmCmdDataPool[nClassID];
		}
    }


	/// <summary>
	/// Typed dictionary walked by calling GetStartPosition, then GetNextKey or GetNextAssoc until
	/// the position is 0.
	/// </summary>
	public class MapIntToDB_CCmdDataPool : System.Collections.DictionaryBase
	{  
		private System.Collections.IDictionaryEnumerator iEn;
		
		public DB_CCmdDataPool this[int key] 
		{
			get  
			{ return( (DB_CCmdDataPool) Dictionary[key]); }

			set  
			{ Dictionary[key] = value; }
		}  

		public System.Collections.ICollection Keys
		{ get{ return ( Dictionary.Keys ); } }
		
		public System.Collections.ICollection Values
		{ get{ return ( Dictionary.Values ); } }  
		
		public void Add(int key, DB_CCmdDataPool value)
		{ Dictionary.Add( key, value); }  
		
		public bool Contains( int key )
		{ return Dictionary.Contains( key ); }  
		
		public void Remove( int key )
		{ Dictionary.Remove( key ); }   
		
		/// <summary>
		/// Stores the enumerator in the shared field, so only one walk per map can run at a time.
		/// With no entries it returns 0 and creates none, and the Next methods must not be called.
		/// </summary>
		public int GetStartPosition()
		{				
			if( Count == 0)
				return 0;
		
			iEn = Dictionary.GetEnumerator();
			iEn.Reset();
		
			return 1; 
		}
		
		public void GetNextKey(ref int rPos,
							    ref int Key)
		{	
			if(iEn.MoveNext())
			{
				rPos = rPos + 1;		
				Key = (int) iEn.Key;

				if(rPos > Count)
					rPos = 0;
			}
			else
				rPos = 0;
		} 
	
		/// <summary>
		/// The last entry's Key and Data are still valid when rPos drops to 0. With two entries,
		/// start 1, the first call gives 2 and the second gives 3, which exceeds Count and becomes
		/// 0.
		/// </summary>
		public void GetNextAssoc( ref int rPos,
								  ref int Key,
								  ref   DB_CCmdDataPool Data)
		{
			if(iEn.MoveNext())
			{
				rPos = rPos + 1;
				
				Key  = (int) iEn.Key;
				// Casts each stored value to DB_CCmdDataPool.
				Data = (DB_CCmdDataPool) iEn.Value;

				if(rPos > Count)
					rPos = 0;
			}
			else	
				rPos = 0;
		} 
	}
	
	public class DB_CTransactionCollection : System.Collections.CollectionBase
	{
		public DB_CTransaction this[int index] 
		{
			get {
				return((DB_CTransaction) this.List[index]);
			}
			set {
				this.List[index] = value;
			}
		}
		
		public int Add(DB_CTransaction value)  
		{
			return(this.List.Add(value)); 
		}

		public int IndexOf(DB_CTransaction value) 
		{
			return(this.List.IndexOf(value)); 
		}

		public void Insert(int index, DB_CTransaction value)  
		{
			this.List.Insert(index, value); 
		}

		public void Remove(DB_CTransaction value) 
		{
			this.List.Remove(value); 
		}

		public bool Contains(DB_CTransaction value)  
		{
			return(this.List.Contains(value)); 
		}		
	}
	
	/// <summary>
	/// Same cursor-walk dictionary as above, holding DB_CDataPool values.
	/// </summary>
	public class MapIntToDB_CDataPool : System.Collections.DictionaryBase
	{  
		private System.Collections.IDictionaryEnumerator iEn;
		
		public DB_CDataPool this[int key] 
		{
			get  
			{ return( (DB_CDataPool) Dictionary[key]); }

			set  
			{ Dictionary[key] = value; }
		}  

		public System.Collections.ICollection Keys
		{ get{ return ( Dictionary.Keys ); } }
		
		public System.Collections.ICollection Values
		{ get{ return ( Dictionary.Values ); } }  
		
		public void Add(int key, DB_CDataPool value)
		{ Dictionary.Add( key, value); }  
		
		public bool Contains( int key )
		{ return Dictionary.Contains( key ); }  
		
		public void Remove( int key )
		{ Dictionary.Remove( key ); }   
		
		public int GetStartPosition()
		{				
			if( Count == 0)
				return 0;
		
			iEn = Dictionary.GetEnumerator();
			iEn.Reset();
		
			return 1; 
		}
		
		public void GetNextKey(ref int rPos,
							    ref int Key)
		{	
			if(iEn.MoveNext())
			{
				rPos = rPos + 1;		
				Key = (int) iEn.Key;

				if(rPos > Count)
					rPos = 0;
			}
			else
				rPos = 0;
		} 
	
		public void GetNextAssoc( ref int rPos,
								  ref int Key,
								  ref   DB_CDataPool Data)
		{
			if(iEn.MoveNext())
			{
				rPos = rPos + 1;
				
				Key  = (int) iEn.Key;
				Data = (DB_CDataPool) iEn.Value;

				if(rPos > Count)
					rPos = 0;
			}
			else	
				rPos = 0;
		} 
	}
}
