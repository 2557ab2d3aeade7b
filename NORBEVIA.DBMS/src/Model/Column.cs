/*
 * Keeps column entities in a keyed in-memory store and reads and writes them in the binary model
 * file. Column extends VcEntity with a break-info ID and a secondary seismic element flag, and
 * serializes them after the base fields. DataColumn wraps a key and a Column so the generic
 * database layer can pass it around. DataPoolColumn holds the key-to-Column map plus a key list
 * and applies add, delete and two-step modify commands. ClassColumn is the public interface: it
 * turns calls into DB_Insert, DB_Delete, DB_Update and DB_Get on the pool, and its static fields
 * register the class and its command IDs before first use.
 */
using System;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Section;
using System.IO;
using System.Windows.Forms;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
    internal class DEF_COLUMN
    {
        /// <summary>
        /// Size passed to DB_CDataList when the pool initializes and also returned by
        /// ClassColumnInfo.GetDataPoolSize, so both read the same value.
        /// </summary>
        public const int D_HASH_SIZE_COLUMN = 10000;
        #region Constructor & destructor
        private DEF_COLUMN()
        {				//  It not be able to create from outside.
        }
        #endregion   //Constructor & destructor
    };
}


namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// Column entity of kind C with two fields of its own. Every constructor except the copy
    /// constructor sets kind C and clears the flag after the base constructor runs.
    /// </summary>
    public class Column : VcEntity
    {
        /// <summary>
        /// ID of a break-info record; it is stored and serialized as a plain integer, and nothing
        /// here checks it against another table.
        /// </summary>
        protected int m_iBreakInfoID;
        /// <summary>
        /// False unless set through SecondarySeismicElement or read from a file whose header
        /// version is Ver_2010111200 or later.
        /// </summary>
        protected bool _secondarySeismicElement;

        public Column() : base()
        {
            m_iKind = Enums.EntityKindEnum.C;
            _secondarySeismicElement = false;
        }

        public Column(int iNodeID, int iSecID) : base(iNodeID, iSecID)
        {
            m_iKind = Enums.EntityKindEnum.C;
            _secondarySeismicElement = false;
        }

        /// <summary>
        /// Only this overload calls Initialize, which runs base.Initialize and then sets kind and
        /// flag; the two lines after it set the same values again.
        /// </summary>
        public Column(int iNum, int iNodeID, int iSecID) : base(iNum, iNodeID, iSecID)
        {
            Initialize();

            m_iKind = Enums.EntityKindEnum.C;
            _secondarySeismicElement = false;
        }

        public Column(int iNodeID, int iSecID, double dEx, double dEy) : base(iNodeID, iSecID, dEx, dEy)
        {
            m_iKind = Enums.EntityKindEnum.C;
            _secondarySeismicElement = false;
        }

        public Column(int iNum, int iNodeID, int iSecID, double dEx, double dEy) : base(iNum, iNodeID, iSecID, dEx, dEy)
        {
            m_iKind = Enums.EntityKindEnum.C;
            _secondarySeismicElement = false;
        }

        public Column(int iNodeID, int iSecID, double dEx, double dEy, double dAngle) : base(iNodeID, iSecID, dEx, dEy, dAngle)
        {
            m_iKind = Enums.EntityKindEnum.C;
            _secondarySeismicElement = false;
        }

        public Column(int iNum, int iNodeID, int iSecID, double dEx, double dEy, double dAngle) : base(iNum, iNodeID, iSecID, dEx, dEy, dAngle)
        {
            m_iKind = Enums.EntityKindEnum.C;
            _secondarySeismicElement = false;
        }

        /// <summary>
        /// Copies the base entity state through base(column) and then both Column fields, so the
        /// copy keeps the source's break-info ID and flag.
        /// </summary>
        public Column(Column column) : base(column)
        {
            m_iBreakInfoID = column.m_iBreakInfoID;
            _secondarySeismicElement = column._secondarySeismicElement;
        }

        /// <summary>
        /// Resets the base entity, then restores kind C and a cleared flag; m_iBreakInfoID is left
        /// as it was.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            m_iKind = Enums.EntityKindEnum.C;
            _secondarySeismicElement = false;
        }

        public int BreakInfoID
        {
            get { return m_iBreakInfoID; }
            set { m_iBreakInfoID = value; }
        }

        // 2차부재
        public bool SecondarySeismicElement
        {
            get { return _secondarySeismicElement; }
            set { _secondarySeismicElement = value; }
        }

        /// <summary>
        /// Appends kind and break-info ID to the base text; the secondary seismic flag is not part
        /// of the string.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}, Kind = {1}, Break infor ID = {2}", base.ToString(), m_iKind, m_iBreakInfoID);
        }

        /// <summary>
        /// Looks up the BarSection for this column's SecID in DBManager. The &amp;&amp;
        /// short-circuits, so sec.IsSquare runs only when the lookup succeeded, and a missing
        /// section yields false.
        /// </summary>
        public bool IsSquare()
        {
            BarSection sec = null;
            return DBManager.Instance.GetBarSection(this.SecID, ref sec) && sec.IsSquare();
        }

        /// <summary>
        /// Field order must match Write: base fields, the Int32 break-info ID, then the flag. The
        /// version comes from the global file header, so that header must be read before any Column
        /// is. Older files carry no flag byte, so otherwise the flag keeps its current value, which
        /// is false for a freshly constructed Column.
        /// </summary>
        public override void Read(System.IO.BinaryReader myBinaryReader)
        {
            base.Read(myBinaryReader);
            m_iBreakInfoID = myBinaryReader.ReadInt32();

            // 2차부재
            if (File.MGDFile.INST.FileHeader.FileVersion >= (int)File.VERSION.Ver_2010111200)
                _secondarySeismicElement = myBinaryReader.ReadBoolean();
        }

        /// <summary>
        /// Always writes the flag byte after the break-info ID; Read only consumes it when the file
        /// header version is at least Ver_2010111200.
        /// </summary>
        public override void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            base.Write(myBinaryWriter);
            myBinaryWriter.Write(m_iBreakInfoID);

            // 2차부재
            myBinaryWriter.Write(_secondarySeismicElement);
        }
    };
}

#region Data

namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// Carrier passed through the generic DB_CData interface: a key and a reference to the Column
    /// stored under it.
    /// </summary>
    internal class DataColumn : CBaseData
    {
        public int m_key;
        public Column m_data;

        #region Basic constructor & destructor

        public DataColumn()
        {
        }

        public DataColumn(int Key)
        {
            m_key = Key;
        }

        public DataColumn(int Key, Column rData)
        {
            m_key = Key;
            m_data = rData;
        }

        #endregion//   Basic constructor & destructor

        #region Basic virtual function

        /// <summary>
        /// Zeroes the key and resets the referenced Column in place; with no Column attached only
        /// the key changes.
        /// </summary>
        public override void Initialize()
        {
            m_key = 0;
            if (m_data != null)
                m_data.Initialize();
        }

        /// <summary>
        /// Builds a new wrapper around the same Column instance, so changes made through either
        /// wrapper reach one shared object.
        /// </summary>
        public override DB_CData Duplicate()
        {
            return (new DataColumn(this.m_key, this.m_data));
        }

        /// <summary>
        /// Takes the key and Column reference from another DataColumn; the cast throws
        /// InvalidCastException if pDBData is some other DB_CData type.
        /// </summary>
        public override void Copy(DB_CData pDBData)
        {
            DataColumn rvData = (DataColumn)pDBData;

            m_key = rvData.m_key;
            m_data = rvData.m_data;
        }

        #endregion//   Basic virtual function

    };
}
#endregion

#region DataPool

namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// In-memory store for columns: m_pcmPool maps each key to a Column and m_pList tracks the
    /// keys. Both stay null until Initialize, which Add calls on first use, and the read paths
    /// treat a null map as empty.
    /// </summary>
    internal class DataPoolColumn : CBaseDataPool
    {

        /// <summary>
        /// Key list created with D_HASH_SIZE_COLUMN. A key is added only when it is new to the map
        /// and is removed when its entry is deleted.
        /// </summary>
        public DB_CDataList m_pList;
        /// <summary>
        /// Holds the new value from the last MFD command until an MFS command applies it.
        /// </summary>
        protected DataColumn m_NewData;
        protected T_Column_Map m_pcmPool;
        #region Basic constructor & destructor

        public DataPoolColumn()
        {
        }

        ~DataPoolColumn()
        {
        }

        #endregion//   Basic constructor & destructor

        #region Basic virtual function

        public virtual void Initialize()
        {
            m_pcmPool = new T_Column_Map();
            m_pList = new DB_CDataList(DEF_COLUMN.D_HASH_SIZE_COLUMN);
        }

        public override int GetCount()
        {
            if (m_pcmPool != null)
            {
                return m_pcmPool.Count;
            }

            return 0;
        }

        /// <summary>
        /// Dispatches registered command IDs. A modification takes two commands: MFD stores the new
        /// data, then MFS passes the old data in pDBData and applies Modify with the stored value,
        /// so MFD must arrive first. Unknown IDs do nothing, and every call returns true.
        /// </summary>
        public override bool DoCmd(int nCmd, DB_CData pDBData)
        {
            if (nCmd == ClassColumn.UR_COLUMN_ADD)
            {
                Add(pDBData);
            }
            else if (nCmd == ClassColumn.UR_COLUMN_DEL)
            {
                Del(pDBData);
            }
            else if (nCmd == ClassColumn.UR_COLUMN_MFD)
            {
                m_NewData = (DataColumn)pDBData;
            }
            else if (nCmd == ClassColumn.UR_COLUMN_MFS)
            {
                Modify(pDBData, m_NewData);
            }

            return true;
        }

        /// <summary>
        /// Creates the map and list lazily. Checking Contains first keeps a repeated key from
        /// entering m_pList twice, while the map Add runs for both new and existing keys.
        /// </summary>
        public override void Add(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                Initialize();
            }

            DataColumn rvData = (DataColumn)pDBData;
            bool bOverwrite = m_pcmPool.Contains(rvData.m_key);
            if (!bOverwrite)
            {
                m_pList.AddList(rvData.m_key);
            }

            m_pcmPool.Add(rvData.m_key, rvData.m_data);									 
        }

        /// <summary>
        /// Does nothing when the pool was never initialized or the key is absent; otherwise removes
        /// the key from the map and then from the list.
        /// </summary>
        public override void Del(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return;
            }

            DataColumn rvData = (DataColumn)pDBData;
            bool bExist = m_pcmPool.Contains(rvData.m_key);
            if (bExist)
            {
                m_pcmPool.Remove(rvData.m_key);

                m_pList.DelList(rvData.m_key);
            }
        }

        /// <summary>
        /// Deletes by the old key and adds under the new one, so a modify can also move an entry to
        /// a different key; with equal keys the entry is replaced.
        /// </summary>
        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            this.Del(pDBDataOld);
            this.Add(pDBDataNew);
        }

        /// <summary>
        /// Fills pDBData.m_data from the map when its key exists and leaves it untouched otherwise;
        /// the return value tells which happened.
        /// </summary>
        public override bool Get(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return false;
            }

            DataColumn rvData = (DataColumn)pDBData;
            bool bExist = m_pcmPool.Contains(rvData.m_key);
            if (bExist)
            {
                rvData.m_data = m_pcmPool[rvData.m_key];
            }
            return (bExist);
        }

        /// <summary>
        /// Returns the map's first position, or 0 when there is no map. Callers loop while the
        /// position is positive, so 0 means there is nothing to visit.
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
        /// Reads the pair at rPos and moves rPos on. Each call wraps the pair in a fresh
        /// DataColumn, so two entries never share one wrapper.
        /// </summary>
        public override void GetNext(ref int rPos, ref DB_CData pDBData)
        {
            int nKey = 0;
            Column data = null;
            m_pcmPool.GetNextAssoc(ref rPos, ref nKey, ref data);

            pDBData = new DataColumn(nKey, data);
        }

        public override bool Exist(int Key)
        {
            if (m_pcmPool == null)
            {
                return false;
            }
            return m_pcmPool.Contains(Key);
        }

        public override void GetNextKey(ref int rPos, ref int Key)
        {
            m_pcmPool.GetNextKey(ref rPos, ref Key);
        }

        #endregion//   Basic virtual function
    };
}
#endregion

#region Class

namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// Factory the class registry uses to build the column pool and the ClassColumn instance and to
    /// size the pool.
    /// </summary>
    internal class ClassColumnInfo : CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolColumn();
        }
        public override int GetDataPoolSize()
        {
            return DEF_COLUMN.D_HASH_SIZE_COLUMN;
        }
        public override CBaseClass CreateClassInst()
        {
            return new ClassColumn();
        }
    };
}


namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// Public access to column data. Each call goes through the CBaseClass DB_ methods to the pool,
    /// and a failed insert, update or delete returns the result of RollbackTransaction.
    /// </summary>
    internal class ClassColumn : CBaseClass
    {
        #region Basic constructor & destructor

        public ClassColumn()
        {
        }

        ~ClassColumn()
        {
        }

        #endregion//   Basic constructor & destructor

        #region Basic virtual function

        public override int GetClassID()
        {
            return m_nClassID;
        }
        public override int GetCmdID()
        {
            return UR_COLUMN_CMD;
        }

        /// <summary>
        /// Section layout is a "COLUMN" tag, an Int32 count, then count pairs of (Int32 key, Column
        /// fields). A different tag returns true with nothing read.
        /// </summary>
        public override bool Read(BinaryReader myBinaryReader)
        {
            // The tag is peeked: on a mismatch the stream is rewound to the saved position, so the
            // next section reader sees the same bytes and loading goes on.
            long nStartPos = myBinaryReader.BaseStream.Position;
            if (myBinaryReader.ReadString() != "COLUMN")
            {
                myBinaryReader.BaseStream.Position = nStartPos;
                return true;		//... Invalid data type
            }

            int nCount = myBinaryReader.ReadInt32();
            DataColumn pDBData = null;
            try
            {
                // Each key passes through Const.ConvertEntityKey before storage, and each Column
                // reads its own fields, including the version-dependent flag.
                for (int i = 0; i < nCount; i++)
                {
                    pDBData = new DataColumn();
                    pDBData.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());		 
                    pDBData.m_data = new Column();
                    pDBData.m_data.Read(myBinaryReader);

                    // A failed insert is turned into an exception so it ends the loop the same way
                    // a stream error does. Any exception from the loop body shows one message box,
                    // stops reading further entries and makes Read return false.
                    if (!PrivateAdd(pDBData))
                    {
                        throw (new ArgumentNullException(pDBData.ToString()));	 
                    }
                }
            }
            catch (Exception except)
            {
                if (except != null)
                {
                    MessageBox.Show(String.Format("Error occused while reading Column!"),
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;	//... read error
            }

            return true;
        }

        /// <summary>
        /// The count is written before the entries, and Read consumes exactly that many
        /// key-and-Column pairs, so the two must agree for the next section to line up. An empty
        /// pool writes just the tag and 0.
        /// </summary>
        public override bool Write(BinaryWriter myBinaryWriter)
        {
            DB_CData pDBData = null;
            int nCount = GetCount();

            myBinaryWriter.Write("COLUMN");
            myBinaryWriter.Write(nCount);

            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);
                if (pDBData != null)
                {
                    DataColumn dbData = (DataColumn)pDBData;
                    myBinaryWriter.Write(dbData.m_key);
                    dbData.m_data.Write(myBinaryWriter);
                }
            }

            return true;
        }

        #endregion//   Basic virtual function

        #region Interface function

        public bool Exist(int Key)
        {
            return PrivateExist(Key);
        }

        /// <summary>
        /// Acts as an upsert. When the key exists, the old wrapper carries only the key and
        /// PrivateModify replaces the entry. Otherwise PrivateAdd inserts it and also assigns a key
        /// if Key is 0.
        /// </summary>
        public bool Add(int Key, Column rData)
        {
            //..   Already exist
            DataColumn NewData = new DataColumn(Key, rData);
            if (PrivateExist(Key))
            {
                DataColumn OldData = new DataColumn(Key);
                if (!PrivateModify(OldData, NewData))
                {
                    return (RollbackTransaction());		//... Fail
                }
            }
            else
            {
                if (!PrivateAdd(NewData))
                {
                    return (RollbackTransaction());		//... Fail
                }
            }
            return true;
        }

        public bool Del(int Key)
        {
            T_Key_List raKey = new T_Key_List();
            raKey.Add(Key);

            return Del(raKey);
        }

        /// <summary>
        /// Null or empty lists return false. One wrapper is reused with its key changed for each
        /// item, and the first failed delete stops the loop and returns RollbackTransaction's
        /// result.
        /// </summary>
        public bool Del(T_Key_List raKey)
        {
            if (raKey == null)
            {
                return false;
            }

            int nCount = raKey.Count;
            if (nCount <= 0)
            {
                return false;
            }

            DataColumn pDBData = new DataColumn();
            for (int i = 0; i < nCount; i++)
            {
                pDBData.m_key = raKey[i];
                if (!PrivateDel(pDBData))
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

        public bool Get(int Key, ref Column rData)
        {
            DataColumn DBData = new DataColumn(Key);
            if (!PrivateGet(DBData))
            {
                return false;
            }

            rData = DBData.m_data;
            return true;
        }

        /// <summary>
        /// Only keys that are found are stored, indexed by key in paData; missing keys are skipped.
        /// The result is paData.Count, so earlier entries are included: with two existing entries
        /// and three newly found keys it returns 5.
        /// </summary>
        public int GetList(T_Key_List paKey, ref T_Column_List paData)
        {
            if ((paKey == null)
                || (paKey.Count == 0)
                || (paData == null))
            {
                return 0;
            }

            Column data = null;
            for (int i = 0; i < paKey.Count; i++)
            {
                bool bResult = Get(paKey[i], ref data);
                if (bResult)
                {
                    paData[paKey[i]] = data;
                }
            }

            return paData.Count;
        }

        /// <summary>
        /// Appends every stored key to raKey, then sorts the whole list, including earlier
        /// contents. The return value counts only keys added here: raKey holding [5] with keys 9
        /// and 3 in the pool becomes [3, 5, 9] and returns 2.
        /// </summary>
        public int GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null)
            {
                return 0;
            }

            int nCount = 0;

            DB_CData pDBData = new DataColumn();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);
                if (pDBData != null)
                {
                    DataColumn dbData = (DataColumn)pDBData;
                    raKey.Add(dbData.m_key);
                    nCount++;
                }
            }
            raKey.Sort();

            return nCount;
        }

        /// <summary>
        /// Adds each pair into mapData and returns its total size, including entries that were
        /// there before.
        /// </summary>
        public int GetAllDatas(ref T_Column_Map mapData)
        {
            if (mapData == null)
            {
                return 0;
            }
            DB_CData pDBData = new DataColumn();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);

                if (pDBData != null)
                {
                    DataColumn dbData = (DataColumn)pDBData;
                    mapData.Add(dbData.m_key, dbData.m_data);
                }
            }
            return mapData.Count;
        }

        /// <summary>
        /// Reads from the pool's key list. Returns false while that list has not been created,
        /// which is the case until Initialize runs, as Add does on first use.
        /// </summary>
        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            DataPoolColumn poolColumn = (DataPoolColumn)m_pDataPool;
            if (poolColumn.m_pList == null)
                return false;
            return poolColumn.m_pList.GetList(Key, ref rpList);
        }

        public int GetStartData()
        {
            return DB_GetStart();
        }

        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            DB_GetNext(ref rPos, ref pDBData);
        }

        #endregion//   Interface function

        #region Private & QDB function

        /// <summary>
        /// A key of 0 asks for automatic numbering from the pool's GetStartNum, so 0 is never
        /// stored as an explicit key. The assigned key is written back into pDBData before the
        /// insert.
        /// </summary>
        internal bool PrivateAdd(DataColumn pDBData)
        {
            if (pDBData == null)
            {
                return false;
            }

            if (pDBData.m_key == 0)
            {
                pDBData.m_key = ((DataPoolColumn)m_pDataPool).GetStartNum();
            }							
            if (DB_Insert(pDBData))
            {
                return true;
            }
            return (RollbackTransaction());				//.. QDB Error
        }

        internal bool PrivateDel(DataColumn pDBData)
        {
            return DB_Delete(pDBData);
        }

        internal bool PrivateModify(DataColumn pDBDataOld, DataColumn pDBDataNew)
        {
            return DB_Update(pDBDataOld, pDBDataNew);
        }

        internal bool PrivateGet(DataColumn pDBData)
        {
            if (!DB_Get(pDBData))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Existence is checked by a full DB_Get on a throwaway wrapper; the fetched Column is
        /// discarded.
        /// </summary>
        internal bool PrivateExist(int Key)
        {
            DataColumn pDBData = new DataColumn(Key);
            return (DB_Get(pDBData));
        }

        internal bool OnPrivateDel(DataColumn pDBData)
        {
            return true;
        }

        #endregion//   Private & QDB function

        #region Unit regist cmd

        /// <summary>
        /// Static initializers run in textual order. m_ClassInfo is created before it is
        /// registered, and m_nClassID is set before the command registrations use it; moving
        /// m_nClassID below them would register the commands against 0.
        /// </summary>
        public static ClassColumnInfo m_ClassInfo = new ClassColumnInfo();
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
        public static int UR_COLUMN_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        /// <summary>
        /// GetCmdID returns UR_COLUMN_CMD; ADD, DEL, MFD and MFS are the IDs that
        /// DataPoolColumn.DoCmd compares against.
        /// </summary>
        public static int UR_COLUMN_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMN_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMN_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMN_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMN_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        #endregion//   Unit regist cmd
    };
}
#endregion
