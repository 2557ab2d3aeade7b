/*
 * Gives DBManager a uniform set of pass-through methods for each stored record kind, such as
 * Brace, Column or BemEle. Each kind has its own tool field. Most methods first call ConnectToDB
 * on that tool with the shared database field, then forward their arguments and return the tool's
 * result unchanged. Kinds do not all expose the same operations: some have no map-based Add, and
 * some have only a few methods. The one ordering rule is the cursor walk: a StartPosition call
 * binds the tool and returns a position, and the matching NextData calls then advance that
 * position by ref without binding again.
 */
using System.IO;

using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass
{
    public partial class DBManager
    {
	//==============================================================================================

		//==========================================================================================
		// ColumnBreakInfo
		//------------------------------------------------------------------------------------------

        public int GetColumnBreakInfoAllDatas(ref Types.T_ColumnBreakInfo_Map mapData)
        {
            // Binding first means the tool fills the caller's map from whatever the database field
            // holds at the moment of this call. The int the tool returns is passed back as is.
            columnbreakinfoTool.ConnectToDB(database);
            return columnbreakinfoTool.GetAllDatas(ref mapData);
        }

        //------------------------------------------------------------------------------------------

        public bool GetColumnBreakInfoAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            // Key picks the record. rpList is passed by ref, so the tool may fill the caller's
            // list or replace the reference outright. The bool comes straight from GetAttrList.
            columnbreakinfoTool.ConnectToDB(database);
            return columnbreakinfoTool.GetAttrList(Key, ref rpList);
        }

        //------------------------------------------------------------------------------------------

        public int GetColumnBreakInfoStartPosition()
        {
            // Opens the cursor walk for this kind. Only this call binds the tool, and the returned
            // int is the position to pass as rPos to GetColumnBreakInfoNextData.
            columnbreakinfoTool.ConnectToDB(database);
            return columnbreakinfoTool.GetStartData();
        }

        //------------------------------------------------------------------------------------------

        public void GetColumnBreakInfoNextData(ref int rPos, ref int iKey, ref ColumnBreakInfo rData)
        {
            // Starting from null means that if GetNextData yields nothing, the branch below is
            // skipped and iKey and rData keep the values the caller passed in.
            DB_CData pcData = null;
            // There is no ConnectToDB here, so the tool uses the database it was last bound to,
            // normally by the StartPosition call just before. rPos is updated by ref for the next
            // step.
            columnbreakinfoTool.GetNextData(ref rPos, ref pcData);
            if (pcData != null)
            {
                // The tool hands back the base DB_CData type, and this code expects a
                // DataColumnBreakInfo. If the result were any other type, the as cast would give
                // null and reading m_key would throw.
                DataColumnBreakInfo data = pcData as DataColumnBreakInfo;
                // The record's key and payload are handed back through the two ref outputs, so one
                // call yields both.
                iKey = data.m_key;
                rData = data.m_data;
            }
        }

        //------------------------------------------------------------------------------------------
        //==========================================================================================

        //==========================================================================================
		// BraceBreakInfo
		//==========================================================================================
		#region BraceBreakInfo

		//------------------------------------------------------------------------------------------
		internal bool ReadBraceBreakInfo(BinaryReader myBinaryReader)
		{
			// The tool reads this kind's records from the stream at the reader's current position.
			// If one reader is passed through several Read methods in turn, their order must
			// mirror the order of the matching Write calls.
			bracebreakinfoTool.ConnectToDB(database);
			return bracebreakinfoTool.Read(myBinaryReader);
		}

		//------------------------------------------------------------------------------------------
		internal bool WriteBraceBreakInfo(BinaryWriter myBinaryWriter)
		{
			// The writer counterpart of ReadBraceBreakInfo. Binding first ensures the records
			// serialised come from the current database field. The bool is the tool's own success
			// flag.
			bracebreakinfoTool.ConnectToDB(database);
			return bracebreakinfoTool.Write(myBinaryWriter);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool ExistBraceBreakInfo(int Key)
		{
			// A plain key lookup on the bound tool. Nothing is fetched, only a bool comes back.
			bracebreakinfoTool.ConnectToDB(database);
			return bracebreakinfoTool.Exist(Key);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool AddBraceBreakInfo(int Key, BraceBreakInfo rData)
		{
			// A single insert under the caller-chosen Key. Whatever the tool decides for a key
			// already present is reflected only in the returned bool.
			bracebreakinfoTool.ConnectToDB(database);
			return bracebreakinfoTool.Add(Key, rData);
		}

		//------------------------------------------------------------------------------------------
		
		public bool AddBraceBreakInfo(Types.T_BraceBreakInfo_Map mapBraceBreakInfos)
		{
			// The tool is bound once, before the loop, so every Add below works against the same
			// database.
			bracebreakinfoTool.ConnectToDB(database);

			// rtn starts false, so an empty map returns false without any Add being called.
			bool rtn = false;
			BraceBreakInfo pData = null;
			// Keys are visited in the map's own enumeration order, and each key is paired with its
			// value by indexing the map.
			foreach(int rKey in mapBraceBreakInfos.Keys)
			{
				pData = mapBraceBreakInfos[rKey];
				// rtn is overwritten on every pass, so the result reports only the last key added.
				// For example, with keys 1, 2 and 3 where 1 and 2 fail and 3 succeeds, the method
				// returns true.
				rtn = bracebreakinfoTool.Add(rKey, pData);
			}

			return rtn;
		}

		//------------------------------------------------------------------------------------------
		
		public bool DelBraceBreakInfo(int Key)
		{
			// Removes one record by key. The bool is the tool's answer.
			bracebreakinfoTool.ConnectToDB(database);
			return bracebreakinfoTool.Del(Key);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool DelBraceBreakInfo(Types.T_Key_List raKey)
		{
			// The whole key list goes to the tool in one call. This differs from the map Add
			// above, which loops over the map here in DBManager.
			bracebreakinfoTool.ConnectToDB(database);
			return bracebreakinfoTool.Del(raKey);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetBraceBreakInfoCount()
		{
			// The count is taken from the tool after binding, so it reflects the current database
			// field.
			bracebreakinfoTool.ConnectToDB(database);
			return bracebreakinfoTool.GetCount();
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool GetBraceBreakInfo(int Key, ref BraceBreakInfo rData)
		{
			// rData is a ref output. The bool says whether the tool produced a record for Key, and
			// only the tool decides what rData holds on false.
			bracebreakinfoTool.ConnectToDB(database);
			return bracebreakinfoTool.Get(Key, ref rData);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetBraceBreakInfos(Types.T_Key_List paKey, ref Types.T_BraceBreakInfo_List paData)
		{
			// paKey chooses which records to fetch, and paData receives them by ref. The int
			// result comes from GetList unchanged.
			bracebreakinfoTool.ConnectToDB(database);
			return bracebreakinfoTool.GetList(paKey, ref paData);
		}

		//------------------------------------------------------------------------------------------
		
		public int GetBraceBreakInfoAllKeys(ref Types.T_Key_List raKey)
		{
			// Fills raKey with the keys the tool holds. Because it is passed by ref, the tool may
			// also replace the list instance.
			bracebreakinfoTool.ConnectToDB(database);
			return bracebreakinfoTool.GetKeyList(ref raKey);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetBraceBreakInfoAllDatas(ref Types.T_BraceBreakInfo_Map mapData)
        {
			// Bulk read into a key-to-data map. This is the map-shaped counterpart of
			// GetBraceBreakInfos, which takes an explicit key list.
			bracebreakinfoTool.ConnectToDB(database);
			return bracebreakinfoTool.GetAllDatas(ref mapData);
        }
		
		//------------------------------------------------------------------------------------------
		
		public bool GetBraceBreakInfoAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			// Attribute list for one BraceBreakInfo record, returned through the caller's
			// T_CMD_KEY_LIST.
			bracebreakinfoTool.ConnectToDB(database);
			return bracebreakinfoTool.GetAttrList(Key, ref rpList);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetBraceBreakInfoStartPosition()
		{
			// Binds the tool and returns the starting cursor. Call this before
			// GetBraceBreakInfoNextData so the walk runs against the intended database.
			bracebreakinfoTool.ConnectToDB(database);
			return bracebreakinfoTool.GetStartData();
		}

		//------------------------------------------------------------------------------------------
		
		public void GetBraceBreakInfoNextData(ref int rPos, ref int iKey, ref BraceBreakInfo rData)
		{
			// When the tool yields no record, the null start leaves both outputs untouched.
			DB_CData pcData = null;
			// This method does not bind the tool, so it continues from whatever database the last
			// BraceBreakInfo call connected.
			bracebreakinfoTool.GetNextData(ref rPos, ref pcData);
			if(pcData != null)
			{
				// The cast relies on the tool producing DataBraceBreakInfo objects. Its m_key and
				// m_data are assigned to the outputs.
				DataBraceBreakInfo data = pcData as DataBraceBreakInfo;
				iKey = data.m_key;
				rData = data.m_data;
			}
		}
		
		//------------------------------------------------------------------------------------------
		
		#endregion
		//==========================================================================================
		
		//==============================================================================================

		//==========================================================================================
		// BemEle
		//==========================================================================================
		#region BemEle

		//------------------------------------------------------------------------------------------
		internal bool ReadBemEle(BinaryReader myBinaryReader)
		{
			// Loads BemEle records from the binary reader into the tool bound to the current
			// database. The bool is the tool's result.
			bemeleTool.ConnectToDB(database);
			return bemeleTool.Read(myBinaryReader);
		}

		//------------------------------------------------------------------------------------------
		internal bool WriteBemEle(BinaryWriter myBinaryWriter)
		{
			// Serialises the bound tool's BemEle records to the writer.
			bemeleTool.ConnectToDB(database);
			return bemeleTool.Write(myBinaryWriter);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool ExistBemEle(int Key)
		{
			// Existence check for one BemEle key. Binding first makes sure the check runs against
			// the present database field.
			bemeleTool.ConnectToDB(database);
			return bemeleTool.Exist(Key);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool AddBemEle(int Key, BemEle rData)
		{
			// Adds one BemEle under Key. The tool's bool is returned directly.
			bemeleTool.ConnectToDB(database);
			return bemeleTool.Add(Key, rData);
		}

		//------------------------------------------------------------------------------------------
		
		public bool AddBemEle(Types.T_BemEle_Map mapBemEles)
		{
			// A single ConnectToDB covers all the Add calls in the loop below.
			bemeleTool.ConnectToDB(database);

			// The false start value is what an empty T_BemEle_Map returns.
			bool rtn = false;
			BemEle pData = null;
			// Each entry is looked up again by key inside the loop, rather than enumerating
			// key-value pairs.
			foreach(int rKey in mapBemEles.Keys)
			{
				pData = mapBemEles[rKey];
				// Only the last Add's outcome survives in rtn. Earlier failures are not carried
				// forward.
				rtn = bemeleTool.Add(rKey, pData);
			}

			return rtn;
		}

		//------------------------------------------------------------------------------------------
		
		public bool DelBemEle(int Key)
		{
			// Deletes one BemEle by key.
			bemeleTool.ConnectToDB(database);
			return bemeleTool.Del(Key);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool DelBemEle(Types.T_Key_List raKey)
		{
			// Hands the key list straight to the tool, so any per-key looping happens inside the
			// tool.
			bemeleTool.ConnectToDB(database);
			return bemeleTool.Del(raKey);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetBemEleCount()
		{
			bemeleTool.ConnectToDB(database);
			// The count comes from the tool bound just above.
			return bemeleTool.GetCount();
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool GetBemEle(int Key, ref BemEle rData)
		{
			bemeleTool.ConnectToDB(database);
			// Fetches one BemEle into the ref parameter. The bool comes from the tool.
			return bemeleTool.Get(Key, ref rData);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetBemEles(Types.T_Key_List paKey, ref Types.T_BemEle_List paData)
		{
			bemeleTool.ConnectToDB(database);
			// Fetches the BemEle records named in paKey into paData.
			return bemeleTool.GetList(paKey, ref paData);
		}

		//------------------------------------------------------------------------------------------
		
		public int GetBemEleAllKeys(ref Types.T_Key_List raKey)
		{
			bemeleTool.ConnectToDB(database);
			// Lists every BemEle key the tool holds into raKey.
			return bemeleTool.GetKeyList(ref raKey);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetBemEleAllDatas(ref Types.T_BemEle_Map mapData)
        {
			bemeleTool.ConnectToDB(database);
			// Fills a key-to-BemEle map by ref and returns the tool's int.
			return bemeleTool.GetAllDatas(ref mapData);
        }
		
		//------------------------------------------------------------------------------------------
		
		public bool GetBemEleAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			bemeleTool.ConnectToDB(database);
			// Returns the attribute list for one BemEle key through rpList.
			return bemeleTool.GetAttrList(Key, ref rpList);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetBemEleStartPosition()
		{
			bemeleTool.ConnectToDB(database);
			// Begins a BemEle cursor walk. The returned position feeds GetBemEleNextData.
			return bemeleTool.GetStartData();
		}

		//------------------------------------------------------------------------------------------
		
		public void GetBemEleNextData(ref int rPos, ref int iKey, ref BemEle rData)
		{
			// If the tool sets nothing, pcData stays null and the outputs keep their prior values.
			DB_CData pcData = null;
			// This call is not bound again. It depends on the binding made by
			// GetBemEleStartPosition or an earlier BemEle call.
			bemeleTool.GetNextData(ref rPos, ref pcData);
			if(pcData != null)
			{
				// Expects the tool to return DataBemEle. The key and data fields are lifted into
				// the ref outputs.
				DataBemEle data = pcData as DataBemEle;
				iKey = data.m_key;
				rData = data.m_data;
			}
		}
		
		//------------------------------------------------------------------------------------------
		
		#endregion
		//==========================================================================================
		
		//==========================================================================================
		// Brace
		//==========================================================================================
		#region Brace

		//------------------------------------------------------------------------------------------
		internal bool ReadBrace(BinaryReader myBinaryReader)
		{
			// Brace records are read from the stream by braceTool once it is bound to the current
			// database.
			braceTool.ConnectToDB(database);
			return braceTool.Read(myBinaryReader);
		}

		//------------------------------------------------------------------------------------------
		internal bool WriteBrace(BinaryWriter myBinaryWriter)
		{
			// Writes Brace records to the stream. This pairs with ReadBrace, and the two must sit
			// in the same relative order when a shared stream carries several kinds.
			braceTool.ConnectToDB(database);
			return braceTool.Write(myBinaryWriter);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool ExistBrace(int Key)
		{
			// Reports whether a Brace exists under Key in the bound database.
			braceTool.ConnectToDB(database);
			return braceTool.Exist(Key);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool AddBrace(int Key, Brace rData)
		{
			// Inserts one Brace. The result is whatever braceTool.Add reports.
			braceTool.ConnectToDB(database);
			return braceTool.Add(Key, rData);
		}

		//------------------------------------------------------------------------------------------
		
		public bool AddBrace(Types.T_Brace_Map mapBraces)
		{
			// Binding happens once, ahead of iterating the map.
			braceTool.ConnectToDB(database);

			// rtn holds false until the first Add runs, and stays false for an empty map.
			bool rtn = false;
			Brace pData = null;
			foreach(int rKey in mapBraces.Keys)
			{
				pData = mapBraces[rKey];
				// Each pass replaces rtn, so the method's result mirrors the final Add only.
				rtn = braceTool.Add(rKey, pData);
			}

			return rtn;
		}

		//------------------------------------------------------------------------------------------
		
		public bool DelBrace(int Key)
		{
			braceTool.ConnectToDB(database);
			// Removes a single Brace by key.
			return braceTool.Del(Key);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool DelBrace(Types.T_Key_List raKey)
		{
			braceTool.ConnectToDB(database);
			// Removes the Braces for all keys in raKey in one call to the tool.
			return braceTool.Del(raKey);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetBraceCount()
		{
			braceTool.ConnectToDB(database);
			// The number of Brace records as reported by the bound tool.
			return braceTool.GetCount();
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool GetBrace(int Key, ref Brace rData)
		{
			braceTool.ConnectToDB(database);
			// Reads one Brace into rData. The bool signals the tool's outcome.
			return braceTool.Get(Key, ref rData);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetBraces(Types.T_Key_List paKey, ref Types.T_Brace_List paData)
		{
			braceTool.ConnectToDB(database);
			// Reads the Braces listed in paKey into paData.
			return braceTool.GetList(paKey, ref paData);
		}

		//------------------------------------------------------------------------------------------
		
		public int GetBraceAllKeys(ref Types.T_Key_List raKey)
		{
			braceTool.ConnectToDB(database);
			// Collects all Brace keys into raKey.
			return braceTool.GetKeyList(ref raKey);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetBraceAllDatas(ref Types.T_Brace_Map mapData)
        {
			braceTool.ConnectToDB(database);
			// Collects all Braces into a key-to-Brace map.
			return braceTool.GetAllDatas(ref mapData);
        }
		
		//------------------------------------------------------------------------------------------
		
		public bool GetBraceAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			braceTool.ConnectToDB(database);
			// Gets the attribute key list for one Brace.
			return braceTool.GetAttrList(Key, ref rpList);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetBraceStartPosition()
		{
			braceTool.ConnectToDB(database);
			// Starts iterating Braces. Pass the returned int as rPos to GetBraceNextData.
			return braceTool.GetStartData();
		}

		//------------------------------------------------------------------------------------------
		
		public void GetBraceNextData(ref int rPos, ref int iKey, ref Brace rData)
		{
			// A null default keeps the outputs unchanged when the tool returns no data.
			DB_CData pcData = null;
			// The tool is not bound again here, so the walk continues on the database bound at the
			// start of the walk or by the most recent Brace call.
			braceTool.GetNextData(ref rPos, ref pcData);
			if(pcData != null)
			{
				// DataBrace is the concrete record type expected from braceTool. Its m_key and
				// m_data fill the outputs.
				DataBrace data = pcData as DataBrace;
				iKey = data.m_key;
				rData = data.m_data;
			}
		}
		
		//------------------------------------------------------------------------------------------
		
		#endregion
		//==========================================================================================
		
		//==========================================================================================
		// BemSpan
		//==========================================================================================
		#region BemSpan

		//------------------------------------------------------------------------------------------
		internal bool ReadBemSpan(BinaryReader myBinaryReader)
		{
			// Reads BemSpan records from the stream into the bound tool.
			bemspanTool.ConnectToDB(database);
			return bemspanTool.Read(myBinaryReader);
		}

		//------------------------------------------------------------------------------------------
		internal bool WriteBemSpan(BinaryWriter myBinaryWriter)
		{
			// Writes the bound tool's BemSpan records to the stream.
			bemspanTool.ConnectToDB(database);
			return bemspanTool.Write(myBinaryWriter);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool ExistBemSpan(int Key)
		{
			bemspanTool.ConnectToDB(database);
			// Key lookup for BemSpan.
			return bemspanTool.Exist(Key);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool AddBemSpan(int Key, BemSpan rData)
		{
			bemspanTool.ConnectToDB(database);
			// Adds one BemSpan. This kind has no map-based Add here, so callers add records one
			// key at a time.
			return bemspanTool.Add(Key, rData);
		}

		//------------------------------------------------------------------------------------------
				
		public bool DelBemSpan(int Key)
		{
			bemspanTool.ConnectToDB(database);
			// Deletes one BemSpan.
			return bemspanTool.Del(Key);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool DelBemSpan(Types.T_Key_List raKey)
		{
			bemspanTool.ConnectToDB(database);
			// Deletes the BemSpans for the given key list.
			return bemspanTool.Del(raKey);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetBemSpanCount()
		{
			bemspanTool.ConnectToDB(database);
			// Number of BemSpan records in the bound database.
			return bemspanTool.GetCount();
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool GetBemSpan(int Key, ref BemSpan rData)
		{
			bemspanTool.ConnectToDB(database);
			// Fetches one BemSpan by key into rData.
			return bemspanTool.Get(Key, ref rData);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetBemSpans(Types.T_Key_List paKey, ref Types.T_BemSpan_List paData)
		{
			bemspanTool.ConnectToDB(database);
			// Fetches several BemSpans, picked by paKey, into paData.
			return bemspanTool.GetList(paKey, ref paData);
		}

		//------------------------------------------------------------------------------------------
		
		public int GetBemSpanAllKeys(ref Types.T_Key_List raKey)
		{
			bemspanTool.ConnectToDB(database);
			// All BemSpan keys go into raKey.
			return bemspanTool.GetKeyList(ref raKey);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetBemSpanAllDatas(ref Types.T_BemSpan_Map mapData)
        {
			bemspanTool.ConnectToDB(database);
			// All BemSpans go into the ref map.
			return bemspanTool.GetAllDatas(ref mapData);
        }
		
		//------------------------------------------------------------------------------------------
		
		public bool GetBemSpanAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			bemspanTool.ConnectToDB(database);
			// Attribute list for a single BemSpan.
			return bemspanTool.GetAttrList(Key, ref rpList);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetBemSpanStartPosition()
		{
			bemspanTool.ConnectToDB(database);
			// The starting position for the BemSpan walk. This call also binds the tool that
			// GetBemSpanNextData later relies on.
			return bemspanTool.GetStartData();
		}

		//------------------------------------------------------------------------------------------
		
		public void GetBemSpanNextData(ref int rPos, ref int iKey, ref BemSpan rData)
		{
			DB_CData pcData = null;
			// Advances rPos and yields the next record, if any, without binding again.
			bemspanTool.GetNextData(ref rPos, ref pcData);
			if(pcData != null)
			{
				// Assumes a DataBemSpan comes back, then assigns its key and payload to the
				// outputs.
				DataBemSpan data = pcData as DataBemSpan;
				iKey = data.m_key;
				rData = data.m_data;
			}
		}
		
		//------------------------------------------------------------------------------------------
		
		#endregion
		//==========================================================================================
		
		//==========================================================================================
		// Column
		//==========================================================================================
		#region Column

		//------------------------------------------------------------------------------------------
		internal bool ReadColumn(BinaryReader myBinaryReader)
		{
			columnTool.ConnectToDB(database);
			// Column records are read through columnTool after binding.
			return columnTool.Read(myBinaryReader);
		}

		//------------------------------------------------------------------------------------------
		internal bool WriteColumn(BinaryWriter myBinaryWriter)
		{
			columnTool.ConnectToDB(database);
			// Column records are written through columnTool after binding.
			return columnTool.Write(myBinaryWriter);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool ExistColumn(int Key)
		{
			columnTool.ConnectToDB(database);
			// Whether a Column is stored under Key.
			return columnTool.Exist(Key);
		}

		//------------------------------------------------------------------------------------------


		public void WriteTrace(string str)
		{
		}

		//------------------------------------------------------------------------------------------

		public bool AddColumn(int Key, Column rData)
		{
			columnTool.ConnectToDB(database);
			// Adds one Column under Key.
			return columnTool.Add(Key, rData);
		}

		//------------------------------------------------------------------------------------------
		
		public bool AddColumn(Types.T_Column_Map mapColumns)
		{
			// One binding serves the whole loop.
			columnTool.ConnectToDB(database);

			// An empty map leaves rtn at false.
			bool rtn = false;
			Column pData = null;
			foreach(int rKey in mapColumns.Keys)
			{
				pData = mapColumns[rKey];
				// rtn ends up holding only the last Column Add's result.
				rtn = columnTool.Add(rKey, pData);
			}

			return rtn;
		}

		//------------------------------------------------------------------------------------------
		
		public bool DelColumn(int Key)
		{
			columnTool.ConnectToDB(database);
			// Deletes one Column.
			return columnTool.Del(Key);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool DelColumn(Types.T_Key_List raKey)
		{
			columnTool.ConnectToDB(database);
			// Deletes all Columns whose keys are in raKey.
			return columnTool.Del(raKey);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetColumnCount()
		{
			columnTool.ConnectToDB(database);
			// Column count from the bound tool.
			return columnTool.GetCount();
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool GetColumn(int Key, ref Column rData)
		{
			columnTool.ConnectToDB(database);
			// Single Column fetch by key.
			return columnTool.Get(Key, ref rData);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetColumns(Types.T_Key_List paKey, ref Types.T_Column_List paData)
		{
			columnTool.ConnectToDB(database);
			// Column fetch for each key in paKey, returned in paData.
			return columnTool.GetList(paKey, ref paData);
		}

		//------------------------------------------------------------------------------------------
		
		public int GetColumnAllKeys(ref Types.T_Key_List raKey)
		{
			columnTool.ConnectToDB(database);
			// Every Column key goes into raKey.
			return columnTool.GetKeyList(ref raKey);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetColumnAllDatas(ref Types.T_Column_Map mapData)
        {
			columnTool.ConnectToDB(database);
			// Every Column goes into a keyed map.
			return columnTool.GetAllDatas(ref mapData);
        }
		
		//------------------------------------------------------------------------------------------
		
		public bool GetColumnAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			columnTool.ConnectToDB(database);
			// Attribute key list for one Column.
			return columnTool.GetAttrList(Key, ref rpList);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetColumnStartPosition()
		{
			columnTool.ConnectToDB(database);
			// Binds columnTool and gives the first cursor position for GetColumnNextData.
			return columnTool.GetStartData();
		}

		//------------------------------------------------------------------------------------------
		
		public void GetColumnNextData(ref int rPos, ref int iKey, ref Column rData)
		{
			// Outputs stay as passed in when no DataColumn is produced.
			DB_CData pcData = null;
			// Continues the walk on the tool's existing binding.
			columnTool.GetNextData(ref rPos, ref pcData);
			if(pcData != null)
			{
				// The tool's record is cast to DataColumn before its key and data are read.
				DataColumn data = pcData as DataColumn;
				iKey = data.m_key;
				rData = data.m_data;
			}
		}
		
		//------------------------------------------------------------------------------------------
		
		#endregion
		//==========================================================================================
		
		//==========================================================================================
		// ColumnGroupingInfo
		//==========================================================================================
		#region ColumnGroupingInfo

		//------------------------------------------------------------------------------------------
		internal bool ReadColumnGroupingInfo(BinaryReader myBinaryReader)
		{
			columngroupinginfoTool.ConnectToDB(database);
			// Reads ColumnGroupingInfo records from the binary stream.
			return columngroupinginfoTool.Read(myBinaryReader);
		}

		//------------------------------------------------------------------------------------------
		internal bool WriteColumnGroupingInfo(BinaryWriter myBinaryWriter)
		{
			columngroupinginfoTool.ConnectToDB(database);
			// Writes ColumnGroupingInfo records to the binary stream.
			return columngroupinginfoTool.Write(myBinaryWriter);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool ExistColumnGroupingInfo(int Key)
		{
			columngroupinginfoTool.ConnectToDB(database);
			// Existence test for one ColumnGroupingInfo key.
			return columngroupinginfoTool.Exist(Key);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool AddColumnGroupingInfo(int Key, ColumnGroupingInfo rData)
		{
			columngroupinginfoTool.ConnectToDB(database);
			// Adds one ColumnGroupingInfo. Batches must call this once per key.
			return columngroupinginfoTool.Add(Key, rData);
		}

		//------------------------------------------------------------------------------------------
		
		
		public bool DelColumnGroupingInfo(int Key)
		{
			columngroupinginfoTool.ConnectToDB(database);
			// Deletes one ColumnGroupingInfo.
			return columngroupinginfoTool.Del(Key);
		}

		//------------------------------------------------------------------------------------------
		
		public bool DelColumnGroupingInfo(Types.T_Key_List raKey)
		{
			columngroupinginfoTool.ConnectToDB(database);
			// Deletes ColumnGroupingInfos in bulk by key list.
			return columngroupinginfoTool.Del(raKey);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetColumnGroupingInfoCount()
		{
			columngroupinginfoTool.ConnectToDB(database);
			// Count of ColumnGroupingInfo records.
			return columngroupinginfoTool.GetCount();
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool GetColumnGroupingInfo(int Key, ref ColumnGroupingInfo rData)
		{
			columngroupinginfoTool.ConnectToDB(database);
			// One ColumnGroupingInfo by key, returned through rData.
			return columngroupinginfoTool.Get(Key, ref rData);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetColumnGroupingInfos(Types.T_Key_List paKey, ref Types.T_ColumnGroupingInfo_List paData)
		{
			columngroupinginfoTool.ConnectToDB(database);
			// Several ColumnGroupingInfos, chosen by paKey, returned in paData.
			return columngroupinginfoTool.GetList(paKey, ref paData);
		}

		//------------------------------------------------------------------------------------------
		
		public int GetColumnGroupingInfoAllKeys(ref Types.T_Key_List raKey)
		{
			columngroupinginfoTool.ConnectToDB(database);
			return columngroupinginfoTool.GetKeyList(ref raKey);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetColumnGroupingInfoAllDatas(ref Types.T_ColumnGroupingInfo_Map mapData)
        {
			columngroupinginfoTool.ConnectToDB(database);
			return columngroupinginfoTool.GetAllDatas(ref mapData);
        }
		
		//------------------------------------------------------------------------------------------
		
		public bool GetColumnGroupingInfoAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			columngroupinginfoTool.ConnectToDB(database);
			return columngroupinginfoTool.GetAttrList(Key, ref rpList);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetColumnGroupingInfoStartPosition()
		{
			columngroupinginfoTool.ConnectToDB(database);
			// Starts a ColumnGroupingInfo walk and binds the tool that NextData will keep using.
			return columngroupinginfoTool.GetStartData();
		}

		//------------------------------------------------------------------------------------------
		
		public void GetColumnGroupingInfoNextData(ref int rPos, ref int iKey, ref ColumnGroupingInfo rData)
		{
			DB_CData pcData = null;
			// Steps the cursor without binding the tool again.
			columngroupinginfoTool.GetNextData(ref rPos, ref pcData);
			if(pcData != null)
			{
				// The concrete type expected here is DataColumnGroupingInfo.
				DataColumnGroupingInfo data = pcData as DataColumnGroupingInfo;
				iKey = data.m_key;
				rData = data.m_data;
			}
		}
		
		//------------------------------------------------------------------------------------------
		
		#endregion
		//==========================================================================================
		
		//==========================================================================================
		// ConBem
		//==========================================================================================
		#region ConBem

		//------------------------------------------------------------------------------------------
		internal bool ReadConBem(BinaryReader myBinaryReader)
		{
			conbemTool.ConnectToDB(database);
			// Reads ConBem records from the stream.
			return conbemTool.Read(myBinaryReader);
		}

		//------------------------------------------------------------------------------------------
		internal bool WriteConBem(BinaryWriter myBinaryWriter)
		{
			conbemTool.ConnectToDB(database);
			// Writes ConBem records to the stream.
			return conbemTool.Write(myBinaryWriter);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool ExistConBem(int Key)
		{
			conbemTool.ConnectToDB(database);
			return conbemTool.Exist(Key);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool AddConBem(int Key, ConBem rData)
		{
			conbemTool.ConnectToDB(database);
			// Adds one ConBem under Key. This kind has no map overload.
			return conbemTool.Add(Key, rData);
		}

		//------------------------------------------------------------------------------------------
				
		public bool DelConBem(int Key)
		{
			conbemTool.ConnectToDB(database);
			return conbemTool.Del(Key);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool DelConBem(Types.T_Key_List raKey)
		{
			conbemTool.ConnectToDB(database);
			// Removes ConBems for every key in raKey.
			return conbemTool.Del(raKey);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetConBemCount()
		{
			conbemTool.ConnectToDB(database);
			return conbemTool.GetCount();
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool GetConBem(int Key, ref ConBem rData)
		{
			conbemTool.ConnectToDB(database);
			return conbemTool.Get(Key, ref rData);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetConBems(Types.T_Key_List paKey, ref Types.T_ConBem_List paData)
		{
			conbemTool.ConnectToDB(database);
			// Fetches the ConBems in paKey into paData.
			return conbemTool.GetList(paKey, ref paData);
		}

		//------------------------------------------------------------------------------------------
		
		public int GetConBemAllKeys(ref Types.T_Key_List raKey)
		{
			conbemTool.ConnectToDB(database);
			return conbemTool.GetKeyList(ref raKey);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetConBemAllDatas(ref Types.T_ConBem_Map mapData)
        {
			conbemTool.ConnectToDB(database);
			return conbemTool.GetAllDatas(ref mapData);
        }
		
		//------------------------------------------------------------------------------------------
		
		public bool GetConBemAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			conbemTool.ConnectToDB(database);
			return conbemTool.GetAttrList(Key, ref rpList);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetConBemStartPosition()
		{
			conbemTool.ConnectToDB(database);
			// Begins the ConBem walk. The returned int is the initial rPos.
			return conbemTool.GetStartData();
		}

		//------------------------------------------------------------------------------------------
		
		public void GetConBemNextData(ref int rPos, ref int iKey, ref ConBem rData)
		{
			DB_CData pcData = null;
			// The walk reuses the existing ConBem binding.
			conbemTool.GetNextData(ref rPos, ref pcData);
			if(pcData != null)
			{
				// A DataConBem is expected, and its key and data are assigned out.
				DataConBem data = pcData as DataConBem;
				iKey = data.m_key;
				rData = data.m_data;
			}
		}
		
		//------------------------------------------------------------------------------------------
		
		#endregion
		//==========================================================================================

		//==========================================================================================
		// ConBemGroupingInfo
		//==========================================================================================
		#region ConBemGroupingInfo

		//------------------------------------------------------------------------------------------
		internal bool ReadConBemGroupingInfo(BinaryReader myBinaryReader)
		{
			conbemgroupinginfoTool.ConnectToDB(database);
			// Reads ConBemGroupingInfo records from the stream.
			return conbemgroupinginfoTool.Read(myBinaryReader);
		}

		//------------------------------------------------------------------------------------------
		internal bool WriteConBemGroupingInfo(BinaryWriter myBinaryWriter)
		{
			conbemgroupinginfoTool.ConnectToDB(database);
			// Writes ConBemGroupingInfo records to the stream.
			return conbemgroupinginfoTool.Write(myBinaryWriter);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool ExistConBemGroupingInfo(int Key)
		{
			conbemgroupinginfoTool.ConnectToDB(database);
			return conbemgroupinginfoTool.Exist(Key);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool AddConBemGroupingInfo(int Key, ConBemGroupingInfo rData)
		{
			conbemgroupinginfoTool.ConnectToDB(database);
			// Adds a single ConBemGroupingInfo record.
			return conbemgroupinginfoTool.Add(Key, rData);
		}

		//------------------------------------------------------------------------------------------
		
		
		public bool DelConBemGroupingInfo(int Key)
		{
			conbemgroupinginfoTool.ConnectToDB(database);
			return conbemgroupinginfoTool.Del(Key);
		}

		//------------------------------------------------------------------------------------------
		
		public bool DelConBemGroupingInfo(Types.T_Key_List raKey)
		{
			conbemgroupinginfoTool.ConnectToDB(database);
			return conbemgroupinginfoTool.Del(raKey);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetConBemGroupingInfoCount()
		{
			conbemgroupinginfoTool.ConnectToDB(database);
			return conbemgroupinginfoTool.GetCount();
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool GetConBemGroupingInfo(int Key, ref ConBemGroupingInfo rData)
		{
			conbemgroupinginfoTool.ConnectToDB(database);
			return conbemgroupinginfoTool.Get(Key, ref rData);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetConBemGroupingInfos(Types.T_Key_List paKey, ref Types.T_ConBemGroupingInfo_List paData)
		{
			conbemgroupinginfoTool.ConnectToDB(database);
			// Fetches ConBemGroupingInfos by key list.
			return conbemgroupinginfoTool.GetList(paKey, ref paData);
		}

		//------------------------------------------------------------------------------------------
		
		public int GetConBemGroupingInfoAllKeys(ref Types.T_Key_List raKey)
		{
			conbemgroupinginfoTool.ConnectToDB(database);
			return conbemgroupinginfoTool.GetKeyList(ref raKey);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetConBemGroupingInfoAllDatas(ref Types.T_ConBemGroupingInfo_Map mapData)
        {
			conbemgroupinginfoTool.ConnectToDB(database);
			return conbemgroupinginfoTool.GetAllDatas(ref mapData);
        }
		
		//------------------------------------------------------------------------------------------
		
		public bool GetConBemGroupingInfoAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			conbemgroupinginfoTool.ConnectToDB(database);
			return conbemgroupinginfoTool.GetAttrList(Key, ref rpList);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetConBemGroupingInfoStartPosition()
		{
			conbemgroupinginfoTool.ConnectToDB(database);
			// Starting cursor for ConBemGroupingInfo iteration.
			return conbemgroupinginfoTool.GetStartData();
		}

		//------------------------------------------------------------------------------------------
		
		public void GetConBemGroupingInfoNextData(ref int rPos, ref int iKey, ref ConBemGroupingInfo rData)
		{
			DB_CData pcData = null;
			// Advances rPos. The outputs change only when a record comes back.
			conbemgroupinginfoTool.GetNextData(ref rPos, ref pcData);
			if(pcData != null)
			{
				// Casts to DataConBemGroupingInfo before reading m_key and m_data.
				DataConBemGroupingInfo data = pcData as DataConBemGroupingInfo;
				iKey = data.m_key;
				rData = data.m_data;
			}
		}
		
		//------------------------------------------------------------------------------------------
		
		#endregion
		//==========================================================================================


		//==========================================================================================
		// BeamGroupingInfo
		//==========================================================================================
		#region BeamGroupingInfo

		//------------------------------------------------------------------------------------------
		internal bool ReadBeamGroupingInfo(BinaryReader myBinaryReader)
		{
			beamgroupinginfoTool.ConnectToDB(database);
			// Reads BeamGroupingInfo records from the stream.
			return beamgroupinginfoTool.Read(myBinaryReader);
		}

		//------------------------------------------------------------------------------------------
		internal bool WriteBeamGroupingInfo(BinaryWriter myBinaryWriter)
		{
			beamgroupinginfoTool.ConnectToDB(database);
			// Writes BeamGroupingInfo records to the stream.
			return beamgroupinginfoTool.Write(myBinaryWriter);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool ExistBeamGroupingInfo(int Key)
		{
			beamgroupinginfoTool.ConnectToDB(database);
			return beamgroupinginfoTool.Exist(Key);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool AddBeamGroupingInfo(int Key, BeamGroupingInfo rData)
		{
			beamgroupinginfoTool.ConnectToDB(database);
			// Adds one BeamGroupingInfo under Key.
			return beamgroupinginfoTool.Add(Key, rData);
		}

		//------------------------------------------------------------------------------------------
		
		
		public bool DelBeamGroupingInfo(int Key)
		{
			beamgroupinginfoTool.ConnectToDB(database);
			return beamgroupinginfoTool.Del(Key);
		}

		//------------------------------------------------------------------------------------------
		
		public bool DelBeamGroupingInfo(Types.T_Key_List raKey)
		{
			beamgroupinginfoTool.ConnectToDB(database);
			return beamgroupinginfoTool.Del(raKey);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetBeamGroupingInfoCount()
		{
			beamgroupinginfoTool.ConnectToDB(database);
			return beamgroupinginfoTool.GetCount();
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool GetBeamGroupingInfo(int Key, ref BeamGroupingInfo rData)
		{
			beamgroupinginfoTool.ConnectToDB(database);
			return beamgroupinginfoTool.Get(Key, ref rData);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetBeamGroupingInfos(Types.T_Key_List paKey, ref Types.T_BeamGroupingInfo_List paData)
		{
			beamgroupinginfoTool.ConnectToDB(database);
			// Fetches BeamGroupingInfos listed in paKey.
			return beamgroupinginfoTool.GetList(paKey, ref paData);
		}

		//------------------------------------------------------------------------------------------
		
		public int GetBeamGroupingInfoAllKeys(ref Types.T_Key_List raKey)
		{
			beamgroupinginfoTool.ConnectToDB(database);
			return beamgroupinginfoTool.GetKeyList(ref raKey);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetBeamGroupingInfoAllDatas(ref Types.T_BeamGroupingInfo_Map mapData)
        {
			beamgroupinginfoTool.ConnectToDB(database);
			return beamgroupinginfoTool.GetAllDatas(ref mapData);
        }
		
		//------------------------------------------------------------------------------------------
		
		public bool GetBeamGroupingInfoAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			beamgroupinginfoTool.ConnectToDB(database);
			return beamgroupinginfoTool.GetAttrList(Key, ref rpList);
		}
		
		//------------------------------------------------------------------------------------------
		
		public int GetBeamGroupingInfoStartPosition()
		{
			beamgroupinginfoTool.ConnectToDB(database);
			// Starts the BeamGroupingInfo walk and binds its tool.
			return beamgroupinginfoTool.GetStartData();
		}

		//------------------------------------------------------------------------------------------
		
		public void GetBeamGroupingInfoNextData(ref int rPos, ref int iKey, ref BeamGroupingInfo rData)
		{
			DB_CData pcData = null;
			// Continues the walk without binding again.
			beamgroupinginfoTool.GetNextData(ref rPos, ref pcData);
			if(pcData != null)
			{
				// Expects DataBeamGroupingInfo from the tool.
				DataBeamGroupingInfo data = pcData as DataBeamGroupingInfo;
				iKey = data.m_key;
				rData = data.m_data;
			}
		}
		
		//------------------------------------------------------------------------------------------
		
		#endregion
		//==========================================================================================


		//==========================================================================================
		// GirderGroupingInfo
		//==========================================================================================
		#region GirderGroupingInfo

		//------------------------------------------------------------------------------------------
		internal bool ReadGirderGroupingInfo(BinaryReader myBinaryReader)
		{
			girdergroupinginfoTool.ConnectToDB(database);
			// Reads GirderGroupingInfo records from the stream, after binding the tool to the
			// current database.
			return girdergroupinginfoTool.Read(myBinaryReader);
		}

		//------------------------------------------------------------------------------------------
		internal bool WriteGirderGroupingInfo(BinaryWriter myBinaryWriter)
		{
			girdergroupinginfoTool.ConnectToDB(database);
			// Writes GirderGroupingInfo records to the stream.
			return girdergroupinginfoTool.Write(myBinaryWriter);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool ExistGirderGroupingInfo(int Key)
		{
			girdergroupinginfoTool.ConnectToDB(database);
			// Checks for a GirderGroupingInfo under Key.
			return girdergroupinginfoTool.Exist(Key);
		}
		
		//------------------------------------------------------------------------------------------
		
		public bool AddGirderGroupingInfo(int Key, GirderGroupingInfo rData)
		{
			girdergroupinginfoTool.ConnectToDB(database);
			// Adds one GirderGroupingInfo. The bool comes from the tool.
			return girdergroupinginfoTool.Add(Key, rData);
		}

		//------------------------------------------------------------------------------------------
		#endregion
		//==========================================================================================
		//==============================================================================================
    }
}
