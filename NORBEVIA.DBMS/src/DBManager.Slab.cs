/*
 * Gives DBManager int-keyed stores for ContRebarBeam, ContRebarBeamConnect, FloorLoadBoundary,
 * Slab, SlabOpening, SlabContour, SlabRebar and SlabZone records, mostly as thin calls passed on
 * to one tool per type. The way each store is reached differs by type. ContRebarBeam gets its
 * store from ConnectToContRebarBeamDB() on every call. ContRebarBeamConnect entries sit in
 * contrebarbeamconnectTool and are used directly. Every other type has a tool field that is
 * connected to this.database at the start of every method except its NextData method. Walking a
 * store is a cursor exchange: a Get...StartPosition call returns a position, and Get...NextData
 * advances it by ref and unpacks each stored entry's key and payload.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;

namespace DBMS.AppDB.DataClass
{
    public partial class DBManager
    {
        #region ContRebarBeam 연속체보요소 철근
        /// <summary>
        /// None of the ContRebarBeam methods call ConnectToDB. Each one asks
        /// ConnectToContRebarBeamDB() for the store afresh, so they all work on whatever store that
        /// call returns at that moment.
        /// </summary>
        public bool GetContRebarBeam(int Key, ref ContRebarBeam rData)
        {
            return this.ConnectToContRebarBeamDB().Get(Key, ref rData);
        }
        /// <summary>
        /// paData is passed by ref, so the store may fill the caller's list or hand back a
        /// different list object. The int comes straight from the store's GetList.
        /// </summary>
        public int GetContRebarBeams(T_Key_List paKey, ref T_ContRebarBeam_List paData)
        {
            return this.ConnectToContRebarBeamDB().GetList(paKey, ref paData);
        }
        /// <summary>
        /// raKey is by ref, so after the call the caller's variable may refer to a list the store
        /// supplied.
        /// </summary>
        public int GetContRebarBeamAllKeys(ref T_Key_List raKey)
        {
            return this.ConnectToContRebarBeamDB().GetKeyList(ref raKey);
        }
        /// <summary>
        /// Collects every stored ContRebarBeam into mapData. The return value is the store's own
        /// count or status from GetAllDatas.
        /// </summary>
        public int GetContRebarBeamAllDatas(ref T_ContRebarBeam_Map mapData)
        {
            return this.ConnectToContRebarBeamDB().GetAllDatas(ref mapData);
        }
        public bool GetContRebarBeamAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            return this.ConnectToContRebarBeamDB().GetAttrList(Key, ref rpList);
        }

       
        /// <summary>
        /// First step of a walk. Pass the returned position to GetContRebarBeamNextData, then keep
        /// passing the rPos it updates.
        /// </summary>
        public int GetContRebarBeamStartPosition()
        {
            return this.ConnectToContRebarBeamDB().GetStartData();
        }

        /// <summary>
        /// Fetches its own store, so this method needs no earlier connection step, unlike the
        /// NextData methods of the other regions. The store advances rPos and yields the entry as a
        /// DB_CData, which is unwrapped as DataContRebarBeam to copy out m_key and m_data. When
        /// nothing comes back, iKey and rData keep the values the caller passed in, so those
        /// outputs alone do not show whether an entry was read.
        /// </summary>
        public void GetContRebarBeamNextData(ref int rPos, ref int iKey, ref ContRebarBeam rData)
        {
            ClassContRebarBeam cClassContRebarBeam = this.ConnectToContRebarBeamDB();
            // Starts as null so that, if GetNextData leaves it unset, the null check below skips
            // the copy and the outputs stay untouched.
            DBMS.DB_CData cDB_CData = null;

            cClassContRebarBeam.GetNextData(ref rPos, ref cDB_CData);

            if (cDB_CData != null)
            {
                DataContRebarBeam cDataContRebarBeam = cDB_CData as DataContRebarBeam;

                    iKey = cDataContRebarBeam.m_key;
                    rData = cDataContRebarBeam.m_data;
            }
        }

        /// <summary>
        /// Connection records are held only in contrebarbeamconnectTool, with no ConnectToDB step.
        /// Clear empties that collection and leaves the ContRebarBeam store alone.
        /// </summary>
        public void ClearContRebarBeamConnect()
        {
            this.contrebarbeamconnectTool.Clear();
        }

        public int GetContRebarBeamConnectCount()
        {
            return this.contrebarbeamconnectTool.GetCount();
        }

        public bool ExistContRebarBeamConnect(int Key)
        {
            return this.contrebarbeamconnectTool.ContainsKey(Key);
        }

        /// <summary>
        /// Matches on the stored value rather than the key, so it answers whether this record is
        /// held under any key at all.
        /// </summary>
        public bool ExistContRebarBeamConnect(ContRebarBeamConnect rData)
        {
            return this.contrebarbeamconnectTool.ContainsValue(rData);
        }

        /// <summary>
        /// Returns nothing, so any failure to add comes from the tool itself. Calling
        /// ExistContRebarBeamConnect(Key) beforehand tells whether Key is already taken.
        /// </summary>
        public void AddContRebarBeamConnect(int Key, ContRebarBeamConnect rData)
        {
            this.contrebarbeamconnectTool.Add(Key, rData);
        }

        public bool DelContRebarBeamConnect(int Key)
        {
            return this.contrebarbeamconnectTool.Remove(Key);
        }

        public bool GetContRebarBeamConnect(int key, ref ContRebarBeamConnect rData)
        {
            return this.contrebarbeamconnectTool.Get(key, ref rData);
        }
        /// <summary>
        /// The keys of contrebarbeamconnectTool, the same keys ExistContRebarBeamConnect accepts.
        /// </summary>
        public int GetContRebarBeamConnectAllKeys(ref T_Key_List raKey)
        {
            // AddRange appends, so keys already in raKey stay in it, and the return value is the
            // tool's size rather than raKey.Count. Example: if raKey holds 2 keys and the tool
            // holds 3 entries, raKey ends with 5 keys while 3 is returned.
            raKey.AddRange(this.contrebarbeamconnectTool.Keys);
            return this.contrebarbeamconnectTool.GetCount();
        }
        #endregion ContRebarBeam 연속체보요소 철근


        #region FloorLoadBoundary 바닥하중구간

        /// <summary>
        /// Connects floorloadboundaryTool to this.database before the tool reads its records from
        /// the stream's current position. The bool is the tool's own success flag.
        /// </summary>
        internal bool ReadFloorLoadBoundary(BinaryReader myBinaryReader)
        {
            this.floorloadboundaryTool.ConnectToDB(this.database);

            return this.floorloadboundaryTool.Read(myBinaryReader);
        }

        /// <summary>
        /// Reads and writes go through the same tool on a sequential stream. On load,
        /// ReadFloorLoadBoundary therefore has to run at the same point in the stream where this
        /// write was made.
        /// </summary>
        internal bool WriteFloorLoadBoundary(BinaryWriter myBinaryWriter)
        {
            this.floorloadboundaryTool.ConnectToDB(this.database);

            return this.floorloadboundaryTool.Write(myBinaryWriter);
        }
        
        public bool ExistFloorLoadBoundary(int Key)
        {
            this.floorloadboundaryTool.ConnectToDB(this.database);

            return this.floorloadboundaryTool.Exist(Key);
        }

        /// <summary>
        /// Adds one record under Key. The bool is the tool's answer, whatever the tool does when
        /// the key is already in use.
        /// </summary>
        public bool AddFloorLoadBoundary(int Key, FloorLoadBoundary rData)
        {
            this.floorloadboundaryTool.ConnectToDB(this.database);

            return this.floorloadboundaryTool.Add(Key, rData);
        }

        /// <summary>
        /// Connects once, then adds each map entry under its own key with one Add call per entry.
        /// rValue is overwritten on every pass, so the result reports only the last Add, and an
        /// empty map returns false. Example: three entries whose Adds return true, false and true
        /// give true, and the failed middle key goes unreported.
        /// </summary>
        public bool AddFloorLoadBoundary(T_FloorLoadBoundary_Map mapFloorLoadBoundarys)
        {
            this.floorloadboundaryTool.ConnectToDB(this.database);

            bool rValue = false;

            FloorLoadBoundary cFloorLoadBoundary = null;
            // Enumerates the keys and then indexes the map for each one, so every record is stored
            // under the same key it had in mapFloorLoadBoundarys.
            foreach (int i in mapFloorLoadBoundarys.Keys)
            {
                cFloorLoadBoundary = mapFloorLoadBoundarys[i];
                rValue = this.floorloadboundaryTool.Add(i, cFloorLoadBoundary);
            }

            return rValue;
        }

        public bool DelFloorLoadBoundary(int Key)
        {
            this.floorloadboundaryTool.ConnectToDB(this.database);

            return this.floorloadboundaryTool.Del(Key);
        }

        /// <summary>
        /// Deletes the whole key list through the tool's list overload in a single call, unlike the
        /// bulk Add, which loops entry by entry.
        /// </summary>
        public bool DelFloorLoadBoundary(T_Key_List raKey)
        {
            this.floorloadboundaryTool.ConnectToDB(this.database);

            return this.floorloadboundaryTool.Del(raKey);
        }

        public int GetFloorLoadBoundaryCount()
        {
            this.floorloadboundaryTool.ConnectToDB(this.database);

            return this.floorloadboundaryTool.GetCount();
        }

        /// <summary>
        /// rData is by ref, so on success the caller's variable refers to the record the tool
        /// supplies.
        /// </summary>
        public bool GetFloorLoadBoundary(int Key, ref FloorLoadBoundary rData)
        {
            this.floorloadboundaryTool.ConnectToDB(this.database);

            return this.floorloadboundaryTool.Get(Key, ref rData);
        }

        public int GetFloorLoadBoundarys(T_Key_List paKey, ref T_FloorLoadBoundary_List paData)
        {
            this.floorloadboundaryTool.ConnectToDB(this.database);

            return this.floorloadboundaryTool.GetList(paKey, ref paData);
        }

        public int GetFloorLoadBoundaryAllKeys(ref T_Key_List raKey)
        {
            this.floorloadboundaryTool.ConnectToDB(this.database);

            return this.floorloadboundaryTool.GetKeyList(ref raKey);
        }

        /// <summary>
        /// mapData is by ref, so the tool may fill the caller's map or replace it. The int is the
        /// tool's own result.
        /// </summary>
        public int GetFloorLoadBoundaryAllDatas(ref T_FloorLoadBoundary_Map mapData)
        {
            this.floorloadboundaryTool.ConnectToDB(this.database);

            return this.floorloadboundaryTool.GetAllDatas(ref mapData);
        }

        public bool GetFloorLoadBoundaryAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            this.floorloadboundaryTool.ConnectToDB(this.database);

            return this.floorloadboundaryTool.GetAttrList(Key, ref rpList);
        }

       
        /// <summary>
        /// Connects the tool and returns the first cursor position. Call this before
        /// GetFloorLoadBoundaryNextData, because that method does not connect the tool itself.
        /// </summary>
        public int GetFloorLoadBoundaryStartPosition()
        {
            this.floorloadboundaryTool.ConnectToDB(this.database);

            return this.floorloadboundaryTool.GetStartData();
        }

        /// <summary>
        /// Advances rPos with no ConnectToDB call, relying on the connection made by the
        /// start-position call or by any other FloorLoadBoundary method before it. Each entry
        /// arrives as a DB_CData and is cast to DataFloorLoadBoundary to copy out m_key and m_data.
        /// When none arrives, iKey and rData keep the caller's values.
        /// </summary>
        public void GetFloorLoadBoundaryNextData(ref int rPos, ref int iKey, ref FloorLoadBoundary rData)
        {
            DBMS.DB_CData cDB_CData = null;

            this.floorloadboundaryTool.GetNextData(ref rPos, ref cDB_CData);

            if (cDB_CData != null)
            {
                DataFloorLoadBoundary cDataFloorLoadBoundary = cDB_CData as DataFloorLoadBoundary;

                iKey = cDataFloorLoadBoundary.m_key;
                rData = cDataFloorLoadBoundary.m_data;
            }
        }
        #endregion FloorLoadBoundary 바닥하중구간

        #region Slab 슬래브

        /// <summary>
        /// slabTool follows the same connect-then-delegate pattern as floorloadboundaryTool. Here
        /// it fills the Slab store from myBinaryReader, starting at the stream's current position.
        /// </summary>
        internal bool ReadSlab(BinaryReader myBinaryReader)
        {
            this.slabTool.ConnectToDB(this.database);

            return this.slabTool.Read(myBinaryReader);
        }

        /// <summary>
        /// Writes the Slab records at the writer's current position. The caller decides where this
        /// block falls among the other blocks in the stream.
        /// </summary>
        internal bool WriteSlab(BinaryWriter myBinaryWriter)
        {
            this.slabTool.ConnectToDB(this.database);

            return this.slabTool.Write(myBinaryWriter);
        }

        /// <summary>
        /// Connects before checking, so the answer refers to the store as bound to the current
        /// this.database.
        /// </summary>
        public bool ExistSlab(int Key)
        {
            this.slabTool.ConnectToDB(this.database);

            return this.slabTool.Exist(Key);
        }

        public bool AddSlab(int Key, Slab rData)
        {
            this.slabTool.ConnectToDB(this.database);

            return this.slabTool.Add(Key, rData);
        }

        /// <summary>
        /// As with the FloorLoadBoundary bulk add, only the last Add decides the result. A failure
        /// on an earlier key is not reported, and an empty T_Slab_Map returns false.
        /// </summary>
        public bool AddSlab(T_Slab_Map mapSlabs)
        {
            this.slabTool.ConnectToDB(this.database);

            bool rValue = false;

            Slab cSlab = null;
            foreach (int i in mapSlabs.Keys)
            {
                cSlab = mapSlabs[i];
                rValue = this.slabTool.Add(i, cSlab);
            }

            return rValue;
        }

        public bool DelSlab(int Key)
        {
            this.slabTool.ConnectToDB(this.database);

            return this.slabTool.Del(Key);
        }

        /// <summary>
        /// One call removes every key in raKey. The bool is the tool's single result for the whole
        /// batch.
        /// </summary>
        public bool DelSlab(T_Key_List raKey)
        {
            this.slabTool.ConnectToDB(this.database);

            return this.slabTool.Del(raKey);
        }

        public int GetSlabCount()
        {
            this.slabTool.ConnectToDB(this.database);

            return this.slabTool.GetCount();
        }

        /// <summary>
        /// On success rData refers to the Slab the tool returns through ref. The bool is the tool's
        /// own found or not-found flag.
        /// </summary>
        public bool GetSlab(int Key, ref Slab rData)
        {
            this.slabTool.ConnectToDB(this.database);

            return this.slabTool.Get(Key, ref rData);
        }

        public int GetSlabs(T_Key_List paKey, ref T_Slab_List paData)
        {
            this.slabTool.ConnectToDB(this.database);

            return this.slabTool.GetList(paKey, ref paData);
        }

        public int GetSlabAllKeys(ref T_Key_List raKey)
        {
            this.slabTool.ConnectToDB(this.database);

            return this.slabTool.GetKeyList(ref raKey);
        }

        /// <summary>
        /// Returns every stored Slab through mapData. The map may be the caller's own object or a
        /// replacement, because it is passed by ref.
        /// </summary>
        public int GetSlabAllDatas(ref T_Slab_Map mapData)
        {
            this.slabTool.ConnectToDB(this.database);

            return this.slabTool.GetAllDatas(ref mapData);
        }

        /// <summary>
        /// Fills rpList with the command key list the tool keeps for the Slab under Key.
        /// </summary>
        public bool GetSlabAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            this.slabTool.ConnectToDB(this.database);

            return this.slabTool.GetAttrList(Key, ref rpList);
        }

       
        /// <summary>
        /// Typical walk: pos = GetSlabStartPosition(), then repeated GetSlabNextData(ref pos, ref
        /// key, ref slab) calls, each handing back the next stored key and Slab.
        /// </summary>
        public int GetSlabStartPosition()
        {
            this.slabTool.ConnectToDB(this.database);

            return this.slabTool.GetStartData();
        }

        /// <summary>
        /// Has no connect step of its own, so it depends on slabTool having been connected by an
        /// earlier Slab call, usually GetSlabStartPosition. Each entry is unwrapped from DataSlab,
        /// and an empty result leaves iKey and rData unchanged.
        /// </summary>
        public void GetSlabNextData(ref int rPos, ref int iKey, ref Slab rData)
        {
            DBMS.DB_CData cDB_CData = null;

            this.slabTool.GetNextData(ref rPos, ref cDB_CData);

            if (cDB_CData != null)
            {
                DataSlab cDataSlab = cDB_CData as DataSlab;

                iKey = cDataSlab.m_key;
                rData = cDataSlab.m_data;
            }
        }
        #endregion Slab 슬래브

        #region SlabOpening 슬래브열린부분

        /// <summary>
        /// slabOpeningTool is reconnected to this.database on every call except the NextData one,
        /// the same as the other tool-field regions.
        /// </summary>
        internal bool ReadSlabOpening(BinaryReader myBinaryReader)
        {
            this.slabOpeningTool.ConnectToDB(this.database);

            return this.slabOpeningTool.Read(myBinaryReader);
        }

        internal bool WriteSlabOpening(BinaryWriter myBinaryWriter)
        {
            this.slabOpeningTool.ConnectToDB(this.database);

            return this.slabOpeningTool.Write(myBinaryWriter);
        }

        public bool ExistSlabOpening(int Key)
        {
            this.slabOpeningTool.ConnectToDB(this.database);

            return this.slabOpeningTool.Exist(Key);
        }

        public bool AddSlabOpening(int Key, SlabOpening rData)
        {
            this.slabOpeningTool.ConnectToDB(this.database);

            return this.slabOpeningTool.Add(Key, rData);
        }

        /// <summary>
        /// Each entry of mapSlabOpenings goes to the tool under its map key. The returned bool
        /// reflects only the final Add, and an empty map gives false.
        /// </summary>
        public bool AddSlabOpening(T_SlabOpening_Map mapSlabOpenings)
        {
            this.slabOpeningTool.ConnectToDB(this.database);

            bool rValue = false;

            SlabOpening cSlabOpening = null;
            foreach (int i in mapSlabOpenings.Keys)
            {
                cSlabOpening = mapSlabOpenings[i];
                rValue = this.slabOpeningTool.Add(i, cSlabOpening);
            }

            return rValue;
        }

        public bool DelSlabOpening(int Key)
        {
            this.slabOpeningTool.ConnectToDB(this.database);

            return this.slabOpeningTool.Del(Key);
        }

        /// <summary>
        /// The key list goes to the tool whole, with no per-key result coming back.
        /// </summary>
        public bool DelSlabOpening(T_Key_List raKey)
        {
            this.slabOpeningTool.ConnectToDB(this.database);

            return this.slabOpeningTool.Del(raKey);
        }

        public int GetSlabOpeningCount()
        {
            this.slabOpeningTool.ConnectToDB(this.database);

            return this.slabOpeningTool.GetCount();
        }

        /// <summary>
        /// Connects first, then lets the tool fill rData by ref for Key.
        /// </summary>
        public bool GetSlabOpening(int Key, ref SlabOpening rData)
        {
            this.slabOpeningTool.ConnectToDB(this.database);

            return this.slabOpeningTool.Get(Key, ref rData);
        }

        public int GetSlabOpenings(T_Key_List paKey, ref T_SlabOpening_List paData)
        {
            this.slabOpeningTool.ConnectToDB(this.database);

            return this.slabOpeningTool.GetList(paKey, ref paData);
        }

        public int GetSlabOpeningAllKeys(ref T_Key_List raKey)
        {
            this.slabOpeningTool.ConnectToDB(this.database);

            return this.slabOpeningTool.GetKeyList(ref raKey);
        }

        /// <summary>
        /// mapData may come back filled in place or as a different map object, since it is passed
        /// by ref.
        /// </summary>
        public int GetSlabOpeningAllDatas(ref T_SlabOpening_Map mapData)
        {
            this.slabOpeningTool.ConnectToDB(this.database);

            return this.slabOpeningTool.GetAllDatas(ref mapData);
        }

        public bool GetSlabOpeningAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            this.slabOpeningTool.ConnectToDB(this.database);

            return this.slabOpeningTool.GetAttrList(Key, ref rpList);
        }

       
        /// <summary>
        /// Returns the starting cursor for GetSlabOpeningNextData and leaves slabOpeningTool
        /// connected, which that method relies on.
        /// </summary>
        public int GetSlabOpeningStartPosition()
        {
            this.slabOpeningTool.ConnectToDB(this.database);

            return this.slabOpeningTool.GetStartData();
        }

        /// <summary>
        /// Unwraps each DB_CData as DataSlabOpening to copy out m_key and m_data. When the tool
        /// yields nothing, iKey and rData keep the values the caller passed in.
        /// </summary>
        public void GetSlabOpeningNextData(ref int rPos, ref int iKey, ref SlabOpening rData)
        {
            DBMS.DB_CData cDB_CData = null;

            this.slabOpeningTool.GetNextData(ref rPos, ref cDB_CData);

            if (cDB_CData != null)
            {
                DataSlabOpening cDataSlabOpening = cDB_CData as DataSlabOpening;

                iKey = cDataSlabOpening.m_key;
                rData = cDataSlabOpening.m_data;
            }
        }
        #endregion SlabOpening 슬래브열린부분

        #region SlabContour 슬래브외형선

        /// <summary>
        /// slabContourTool is connected to this.database before it reads SlabContour records from
        /// the stream.
        /// </summary>
        internal bool ReadSlabContour(BinaryReader myBinaryReader)
        {
            this.slabContourTool.ConnectToDB(this.database);

            return this.slabContourTool.Read(myBinaryReader);
        }

        internal bool WriteSlabContour(BinaryWriter myBinaryWriter)
        {
            this.slabContourTool.ConnectToDB(this.database);

            return this.slabContourTool.Write(myBinaryWriter);
        }

        public bool ExistSlabContour(int Key)
        {
            this.slabContourTool.ConnectToDB(this.database);

            return this.slabContourTool.Exist(Key);
        }

        public bool AddSlabContour(int Key, SlabContour rData)
        {
            this.slabContourTool.ConnectToDB(this.database);

            return this.slabContourTool.Add(Key, rData);
        }

        /// <summary>
        /// The loop keeps only the last Add's result. Example: a map whose single entry fails
        /// returns false, while a map whose last entry succeeds returns true even if earlier ones
        /// failed.
        /// </summary>
        public bool AddSlabContour(T_SlabContour_Map mapSlabContours)
        {
            this.slabContourTool.ConnectToDB(this.database);

            bool rValue = false;

            SlabContour cSlabContour = null;
            foreach (int i in mapSlabContours.Keys)
            {
                cSlabContour = mapSlabContours[i];
                rValue = this.slabContourTool.Add(i, cSlabContour);
            }

            return rValue;
        }

        public bool DelSlabContour(int Key)
        {
            this.slabContourTool.ConnectToDB(this.database);

            return this.slabContourTool.Del(Key);
        }

        /// <summary>
        /// A single call hands the whole raKey list to the tool's batch Del.
        /// </summary>
        public bool DelSlabContour(T_Key_List raKey)
        {
            this.slabContourTool.ConnectToDB(this.database);

            return this.slabContourTool.Del(raKey);
        }

        public int GetSlabContourCount()
        {
            this.slabContourTool.ConnectToDB(this.database);

            return this.slabContourTool.GetCount();
        }

        public bool GetSlabContour(int Key, ref SlabContour rData)
        {
            this.slabContourTool.ConnectToDB(this.database);

            return this.slabContourTool.Get(Key, ref rData);
        }

        /// <summary>
        /// paKey selects which SlabContour records go into paData. The int is passed through
        /// unchanged from the tool.
        /// </summary>
        public int GetSlabContours(T_Key_List paKey, ref T_SlabContour_List paData)
        {
            this.slabContourTool.ConnectToDB(this.database);

            return this.slabContourTool.GetList(paKey, ref paData);
        }

        public int GetSlabContourAllKeys(ref T_Key_List raKey)
        {
            this.slabContourTool.ConnectToDB(this.database);

            return this.slabContourTool.GetKeyList(ref raKey);
        }

        public int GetSlabContourAllDatas(ref T_SlabContour_Map mapData)
        {
            this.slabContourTool.ConnectToDB(this.database);

            return this.slabContourTool.GetAllDatas(ref mapData);
        }

        public bool GetSlabContourAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            this.slabContourTool.ConnectToDB(this.database);

            return this.slabContourTool.GetAttrList(Key, ref rpList);
        }

       
        /// <summary>
        /// Begins a SlabContour walk and connects the tool, which GetSlabContourNextData needs
        /// because it never connects.
        /// </summary>
        public int GetSlabContourStartPosition()
        {
            this.slabContourTool.ConnectToDB(this.database);

            return this.slabContourTool.GetStartData();
        }

        /// <summary>
        /// Same cursor step as the other regions, with entries unwrapped from DataSlabContour. rPos
        /// is updated by ref so the next call continues from there.
        /// </summary>
        public void GetSlabContourNextData(ref int rPos, ref int iKey, ref SlabContour rData)
        {
            DBMS.DB_CData cDB_CData = null;

            this.slabContourTool.GetNextData(ref rPos, ref cDB_CData);

            if (cDB_CData != null)
            {
                DataSlabContour cDataSlabContour = cDB_CData as DataSlabContour;

                iKey = cDataSlabContour.m_key;
                rData = cDataSlabContour.m_data;
            }
        }
        #endregion SlabContour 슬래브외형선

        #region SlabRebar 슬래브철근

        /// <summary>
        /// slabRebarTool reads the SlabRebar records from the stream after being pointed at
        /// this.database.
        /// </summary>
        internal bool ReadSlabRebar(BinaryReader myBinaryReader)
        {
            this.slabRebarTool.ConnectToDB(this.database);

            return this.slabRebarTool.Read(myBinaryReader);
        }

        internal bool WriteSlabRebar(BinaryWriter myBinaryWriter)
        {
            this.slabRebarTool.ConnectToDB(this.database);

            return this.slabRebarTool.Write(myBinaryWriter);
        }

        public bool ExistSlabRebar(int Key)
        {
            this.slabRebarTool.ConnectToDB(this.database);

            return this.slabRebarTool.Exist(Key);
        }

        public bool AddSlabRebar(int Key, SlabRebar rData)
        {
            this.slabRebarTool.ConnectToDB(this.database);

            return this.slabRebarTool.Add(Key, rData);
        }

        /// <summary>
        /// Adds every entry under its map key and returns the last Add's result. With an empty map
        /// nothing is added and false comes back.
        /// </summary>
        public bool AddSlabRebar(T_SlabRebar_Map mapSlabRebars)
        {
            this.slabRebarTool.ConnectToDB(this.database);

            bool rValue = false;

            SlabRebar cSlabRebar = null;
            foreach (int i in mapSlabRebars.Keys)
            {
                cSlabRebar = mapSlabRebars[i];
                rValue = this.slabRebarTool.Add(i, cSlabRebar);
            }

            return rValue;
        }

        public bool DelSlabRebar(int Key)
        {
            this.slabRebarTool.ConnectToDB(this.database);

            return this.slabRebarTool.Del(Key);
        }

        public bool DelSlabRebar(T_Key_List raKey)
        {
            this.slabRebarTool.ConnectToDB(this.database);

            return this.slabRebarTool.Del(raKey);
        }

        /// <summary>
        /// Connects before counting, so the count is taken from the store bound to the current
        /// this.database.
        /// </summary>
        public int GetSlabRebarCount()
        {
            this.slabRebarTool.ConnectToDB(this.database);

            return this.slabRebarTool.GetCount();
        }

        public bool GetSlabRebar(int Key, ref SlabRebar rData)
        {
            this.slabRebarTool.ConnectToDB(this.database);

            return this.slabRebarTool.Get(Key, ref rData);
        }

        public int GetSlabRebars(T_Key_List paKey, ref T_SlabRebar_List paData)
        {
            this.slabRebarTool.ConnectToDB(this.database);

            return this.slabRebarTool.GetList(paKey, ref paData);
        }

        /// <summary>
        /// Key list of every SlabRebar. raKey is by ref and may come back as a different list.
        /// </summary>
        public int GetSlabRebarAllKeys(ref T_Key_List raKey)
        {
            this.slabRebarTool.ConnectToDB(this.database);

            return this.slabRebarTool.GetKeyList(ref raKey);
        }

        public int GetSlabRebarAllDatas(ref T_SlabRebar_Map mapData)
        {
            this.slabRebarTool.ConnectToDB(this.database);

            return this.slabRebarTool.GetAllDatas(ref mapData);
        }

        public bool GetSlabRebarAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            this.slabRebarTool.ConnectToDB(this.database);

            return this.slabRebarTool.GetAttrList(Key, ref rpList);
        }

       
        /// <summary>
        /// Start of a SlabRebar walk. It is also the call that leaves slabRebarTool connected
        /// before GetSlabRebarNextData.
        /// </summary>
        public int GetSlabRebarStartPosition()
        {
            this.slabRebarTool.ConnectToDB(this.database);

            return this.slabRebarTool.GetStartData();
        }

        /// <summary>
        /// Unwraps each DB_CData as DataSlabRebar. When nothing comes back, iKey and rData stay as
        /// the caller passed them.
        /// </summary>
        public void GetSlabRebarNextData(ref int rPos, ref int iKey, ref SlabRebar rData)
        {
            DBMS.DB_CData cDB_CData = null;

            this.slabRebarTool.GetNextData(ref rPos, ref cDB_CData);

            if (cDB_CData != null)
            {
                DataSlabRebar cDataSlabRebar = cDB_CData as DataSlabRebar;

                iKey = cDataSlabRebar.m_key;
                rData = cDataSlabRebar.m_data;
            }
        }
        #endregion SlabRebar 슬래브철근

        #region SlabZone 슬래브구간선영역

        /// <summary>
        /// slabZoneTool reads SlabZone records from myBinaryReader after connecting to
        /// this.database.
        /// </summary>
        internal bool ReadSlabZone(BinaryReader myBinaryReader)
        {
            this.slabZoneTool.ConnectToDB(this.database);

            return this.slabZoneTool.Read(myBinaryReader);
        }

        internal bool WriteSlabZone(BinaryWriter myBinaryWriter)
        {
            this.slabZoneTool.ConnectToDB(this.database);

            return this.slabZoneTool.Write(myBinaryWriter);
        }

        public bool ExistSlabZone(int Key)
        {
            this.slabZoneTool.ConnectToDB(this.database);

            return this.slabZoneTool.Exist(Key);
        }

        public bool AddSlabZone(int Key, SlabZone rData)
        {
            this.slabZoneTool.ConnectToDB(this.database);

            return this.slabZoneTool.Add(Key, rData);
        }

        /// <summary>
        /// Like the other bulk adds, this reports only the final Add's success and returns false
        /// for an empty T_SlabZone_Map.
        /// </summary>
        public bool AddSlabZone(T_SlabZone_Map mapSlabZones)
        {
            this.slabZoneTool.ConnectToDB(this.database);

            bool rValue = false;

            SlabZone cSlabZone = null;
            foreach (int i in mapSlabZones.Keys)
            {
                cSlabZone = mapSlabZones[i];
                rValue = this.slabZoneTool.Add(i, cSlabZone);
            }

            return rValue;
        }

        public bool DelSlabZone(int Key)
        {
            this.slabZoneTool.ConnectToDB(this.database);

            return this.slabZoneTool.Del(Key);
        }

        public bool DelSlabZone(T_Key_List raKey)
        {
            this.slabZoneTool.ConnectToDB(this.database);

            return this.slabZoneTool.Del(raKey);
        }

        public int GetSlabZoneCount()
        {
            this.slabZoneTool.ConnectToDB(this.database);

            return this.slabZoneTool.GetCount();
        }

        public bool GetSlabZone(int Key, ref SlabZone rData)
        {
            this.slabZoneTool.ConnectToDB(this.database);

            return this.slabZoneTool.Get(Key, ref rData);
        }

        /// <summary>
        /// Looks up the SlabZone records for paKey. paData is by ref and may be replaced.
        /// </summary>
        public int GetSlabZones(T_Key_List paKey, ref T_SlabZone_List paData)
        {
            this.slabZoneTool.ConnectToDB(this.database);

            return this.slabZoneTool.GetList(paKey, ref paData);
        }

        public int GetSlabZoneAllKeys(ref T_Key_List raKey)
        {
            this.slabZoneTool.ConnectToDB(this.database);

            return this.slabZoneTool.GetKeyList(ref raKey);
        }

        public int GetSlabZoneAllDatas(ref T_SlabZone_Map mapData)
        {
            this.slabZoneTool.ConnectToDB(this.database);

            return this.slabZoneTool.GetAllDatas(ref mapData);
        }

        public bool GetSlabZoneAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            this.slabZoneTool.ConnectToDB(this.database);

            return this.slabZoneTool.GetAttrList(Key, ref rpList);
        }

       
        /// <summary>
        /// Returns the first cursor position and connects slabZoneTool, which GetSlabZoneNextData
        /// relies on.
        /// </summary>
        public int GetSlabZoneStartPosition()
        {
            this.slabZoneTool.ConnectToDB(this.database);

            return this.slabZoneTool.GetStartData();
        }

        /// <summary>
        /// Last cursor step of this file. It unwraps DataSlabZone entries to copy out m_key and
        /// m_data, and leaves iKey and rData untouched when no entry comes back.
        /// </summary>
        public void GetSlabZoneNextData(ref int rPos, ref int iKey, ref SlabZone rData)
        {
            DBMS.DB_CData cDB_CData = null;

            this.slabZoneTool.GetNextData(ref rPos, ref cDB_CData);

            if (cDB_CData != null)
            {
                DataSlabZone cDataSlabZone = cDB_CData as DataSlabZone;

                iKey = cDataSlabZone.m_key;
                rData = cDataSlabZone.m_data;
            }
        }
        #endregion SlabZone 슬래브영역
    }
}
