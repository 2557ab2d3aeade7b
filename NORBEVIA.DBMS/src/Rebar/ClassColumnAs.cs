/*
 * Stores ColumnAs records in an int-keyed data pool and saves them to and loads them from a binary
 * stream. ClassColumnAsInfo supplies the DataPoolColumnAs pool and the class instance, and
 * ClassColumnAs registers that info to get its class ID and command IDs. Add, Del, Get and the
 * list methods go through the Private* helpers to the inherited DB_ calls. A failed insert, update
 * or delete returns the result of RollbackTransaction. Write puts out the "COLUMNAS" tag, the
 * record count, then one key and one ColumnAs per record, and Read expects that same layout.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
	//-------------------------------------------------
	// CClassInfo Object
	//-------------------------------------------------

	internal class ClassColumnAsInfo : CBaseClassInfo
	{
		/// <summary>
		/// GetAttrList and PrivateAdd cast m_pDataPool to DataPoolColumnAs, so they depend on the
		/// pool being this type.
		/// </summary>
		public override DB_CDataPool CreateDataPool() 
		{
			return new DataPoolColumnAs();		
		}
		/// <summary>
		/// Same number as DEF_COLUMNAS.D_HASH_SIZE_COLUMNAS, which sizes the pool's key list in
		/// DataPoolColumnAs.Initialize.
		/// </summary>
		public override int GetDataPoolSize() { return 20000;}

		public override CBaseClass CreateClassInst() {
			return new ClassColumnAs();
		}
	}

	//-------------------------------------------------
	// CClassColumnAs
	//-------------------------------------------------

    internal class ClassColumnAs : CBaseClass
	{
		/// <summary>
		/// Static field initializers run in the order they are written, so m_ClassInfo exists
		/// before it is registered, and m_nClassID is set before the command IDs below use it.
		/// </summary>
		public static ClassColumnAsInfo	 m_ClassInfo  = new ClassColumnAsInfo();
		public static int	m_nClassID           = DB_CClassInfo.RegisterDataClassInfo( m_ClassInfo ); //从系统中获得一个ClassID

		/// <summary>
		/// DataPoolColumnAs.DoCmd compares its command number against the ADD, DEL, MFD and MFS
		/// fields, so these values decide what the pool does.
		/// </summary>
		public static int     UR_COLUMNAS_LMT = DB_CClassInfo.RegisterClassCmd( m_nClassID ); //消息过滤
		public static int     UR_COLUMNAS_CMD = DB_CClassInfo.RegisterClassCmd( m_nClassID ); //PreTransTable 事务抽象
		public static int     UR_COLUMNAS_ADD = DB_CClassInfo.RegisterClassCmd( m_nClassID );
		public static int     UR_COLUMNAS_DEL = DB_CClassInfo.RegisterClassCmd( m_nClassID );
		public static int     UR_COLUMNAS_MFS = DB_CClassInfo.RegisterClassCmd( m_nClassID );
		public static int     UR_COLUMNAS_MFD = DB_CClassInfo.RegisterClassCmd( m_nClassID );

		public ClassColumnAs()
		{
		}
		~ClassColumnAs() //析构函数
		{
		}

		public override int GetClassID()
		{
			return m_nClassID; //获得类ID
		}
		public override int GetCmdID()
		{
			return UR_COLUMNAS_CMD;
		}

        public override bool Read(BinaryReader myBinaryReader)
        {
            //유효한 MMF파일인지 검사
            var strClassName = myBinaryReader.ReadString();
            // A missing "COLUMNAS" tag counts as nothing to read and returns success. The class
            // name string has already been read from the stream by then.
            if( strClassName != "COLUMNAS" )
                return true;

            int nCount = myBinaryReader.ReadInt32();

            DataColumnAs  pData=null;
            try
            {
                for(int i = 0; i < nCount; i++)
                {

                    pData = new DataColumnAs();

                    // The stored key goes through ConvertEntityKey before use, and a key of 0 gets
                    // a new number in PrivateAdd.
                    pData.m_key		= Const.ConvertEntityKey(myBinaryReader.ReadInt32());
                    pData.m_data    = ColumnAs.Read( myBinaryReader );

                    // A failed add is raised as an exception so that it is reported through the
                    // message box and the read returns false.
                    if(!PrivateAdd( pData ))
                        throw(new System.ArgumentNullException(pData.ToString())); 
                }
            }
            catch(Exception e)
            {
                if(e!=null)
                    MessageBox.Show(string.Format("Error occused while reading DataColumnAs!"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Records added before the failure stay in the pool, because nothing here removes
                // them.
                return false;
            }
            return true;
        }

        public override bool Write(BinaryWriter myBinaryWriter)
        {
            DB_CData  pCData = null;

            // The count is written before the records; it must match the number of records the
            // loop writes, or Read gets out of step.
            int nCount = GetCount();

            // 저장MAGIC
            myBinaryWriter.Write( "COLUMNAS" );

            myBinaryWriter.Write( nCount );
            // The walk stops once GetNextData leaves nPos at 0 or less.
            int nPos = GetStartData();
            while (nPos > 0)
            {
                GetNextData( ref nPos, ref pCData );
                if( pCData != null )
                {
                    var pData = (DataColumnAs)pCData;
                    myBinaryWriter.Write( pData.m_key );
                    // Throws if m_data is null.
                    pData.m_data.Write( myBinaryWriter );
                }
            }
            return true;
        }

        // 설정
        public bool Exist(int Key)
        {
            return PrivateExist(Key);
        }
        /// <summary>
        /// An existing key is replaced through PrivateModify; a new key is inserted. A key of 0
        /// gets a number in PrivateAdd, but that number is not passed back to the caller.
        /// </summary>
        public bool Add(int Key, ColumnAs rData)		// ADD
        {
            var pData = new DataColumnAs(Key, rData);

            if( PrivateExist( Key ) ) 
            {
                // Only the key is needed here, because the pool's Modify deletes by key and then
                // adds the new record.
                var pDataOld = new DataColumnAs(Key);
                if( !PrivateModify( pDataOld, pData ) )
                    return RollbackTransaction();
            }
            else if( !PrivateAdd( pData ) ) 
                return RollbackTransaction();

            return true;
        }
        public bool Del( int Key )							// DEL
        {
            T_Key_List aList = new T_Key_List();
            aList.Add(Key);
            return Del(aList);
        } 
        /// <summary>
        /// Keys are deleted in list order. The first key that fails stops the loop and returns the
        /// result of RollbackTransaction. A null or empty list returns false.
        /// </summary>
        public bool Del( T_Key_List raKey )
        {
            if (raKey == null)
                return false;
            var nCount = raKey.Count;
            if (nCount<=0)
                return false;

            // The pool's Del reads only m_key, so a single record object serves for every key.
            DataColumnAs pDBData=new DataColumnAs();
            for (int nIndex=0; nIndex<nCount; nIndex++)
            {
                pDBData.m_key = raKey[nIndex];
                if( !PrivateDel( pDBData ) )
                    return RollbackTransaction();
            }
            return true;
        }

        // 조회
        public int GetCount()
        {
            return DB_GetCount();
        }
        /// <summary>
        /// When the key is not found, rData is left as it was and false is returned.
        /// </summary>
        public bool Get(int Key, ref ColumnAs rData)
        {
            var pData = new DataColumnAs( Key );

            if( !PrivateGet( pData ) ) 
                return false;

            rData = pData.m_data;
            return true;
        }
        /// <summary>
        /// Keys that are not found are skipped, and an entry in paData with the same key is
        /// overwritten. The count is the size of paData, so it includes entries it held before the
        /// call.
        /// </summary>
        public int GetList( T_Key_List paKey, ref T_ColumnAs_List paData )
        {
            if (paKey==null || paKey.Count==0 || paData==null)
                return 0;
            ColumnAs pData = null;
            for (int nIndex=0; nIndex<paKey.Count; nIndex++)
            {
                bool bFind = Get(paKey[nIndex], ref pData);
                if(bFind)
                {
                    paData[paKey[nIndex]] = pData;
                }
            }
            return paData.Count;
        }
        /// <summary>
        /// Keys are appended to raKey and the whole list is then sorted. The return value counts
        /// only the keys added here.
        /// </summary>
        public int GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null)
                return 0;
            int nCount=0;
            DB_CData pDBData = new DataColumnAs();
            int nPos = GetStartData();
            while (nPos > 0)
            {
                GetNextData(ref nPos, ref pDBData);
                if(pDBData != null)
                {
                    var pData = (DataColumnAs)pDBData;
                    raKey.Add(pData.m_key);
                    nCount++;
                }
            }
            raKey.Sort();
            return nCount;
        }

        /// <summary>
        /// mapData.Add is used, so a key already in mapData makes the call throw. The return value
        /// is the map's total size.
        /// </summary>
        public int GetAllDatas(ref T_ColumnAs_Map mapData)
        {
            if (mapData == null)
                return 0;
            DB_CData pDBData = new DataColumnAs();
            int nPos = GetStartData();
            while (nPos > 0)
            {
                GetNextData(ref nPos, ref pDBData);
                if (pDBData != null)
                {
                    DataColumnAs pData = (DataColumnAs)pDBData;
                    mapData.Add(pData.m_key, pData.m_data);
                }
            }
            return mapData.Count;
        }

        /// <summary>
        /// The pool creates m_pList on its first Add, so before any record has been added this
        /// returns false.
        /// </summary>
        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            DataPoolColumnAs pPool = (DataPoolColumnAs)m_pDataPool;
            if (pPool.m_pList == null)
                return false;
            return pPool.m_pList.GetList(Key, ref rpList);
        }
        public int GetStartData()
        {
            return DB_GetStart();
        }
        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            DB_GetNext( ref rPos, ref pDBData );
        }
        /// <summary>
        /// A null record returns false. An insert that fails returns the result of
        /// RollbackTransaction.
        /// </summary>
        internal bool PrivateAdd(DataColumnAs pDBData) 
        {
            if(pDBData == null)
                return false;

            // A key of 0 means no key was given, and the pool hands out the next free number
            // instead.
            if( pDBData.m_key == 0 )
                pDBData.m_key = ((DataPoolColumnAs)m_pDataPool).GetStartNum();

            if( !DB_Insert( pDBData ) )
                return RollbackTransaction();

            return true;
        }
        internal bool PrivateDel(DataColumnAs pDBData) 
        {
            return DB_Delete( pDBData );
        }
        internal bool PrivateModify(DataColumnAs pDBDataOld, DataColumnAs pDBDataNew) 
        {
            return DB_Update( pDBDataOld, pDBDataNew );
        }
        internal bool PrivateGet(DataColumnAs pDBData)
        {
            if( !DB_Get( pDBData ) )
                return false;

            return true;
        }
        /// <summary>
        /// Existence is tested with a full get on a throwaway record that carries only the key.
        /// </summary>
        internal bool PrivateExist(int Key)
        {
            var pData=new DataColumnAs( Key );
            return DB_Get( pData );
        }
        internal bool OnPrivateDel(DataColumnAs pDBData) 
        {//비공개 함수
            return true;
        }
	};
}
