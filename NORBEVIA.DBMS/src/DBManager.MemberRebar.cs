/*
 * Forwards record operations of the partial DBManager to one tool object per record kind: walls,
 * openings, isolated footings, the BeamAs, ColumnAs, BraceAs, WallAs and IsoFootingAs sets, and
 * the beam, column, brace and wall rebar sets. Nearly every method first calls ConnectToDB with
 * the shared database field and then returns the tool's result unchanged, so each call works
 * against whatever database the manager holds at that moment. Records are keyed by int and can be
 * tested, added or deleted by key or key list, and fetched singly, by key list, as all keys, or as
 * a whole map. Full traversal is a two-step protocol: a Start call returns an int position, then
 * repeated NextData calls advance it by ref and unpack each DB_CData entry into a key and a value.
 * Internal Read and Write methods pass a caller-owned BinaryReader or BinaryWriter to the matching
 * tool for binary persistence.
 */
using System.Windows.Forms;
using System.IO;
using NORBEVIA.Resource;

using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass
{
	public partial class DBManager
	{
		// WALL
		public bool GetWall					( int Key, ref Wall rData )                 { wallTool.ConnectToDB(database);  return wallTool.Get( Key, ref rData ); }
		/// <summary>
		/// Fetches the walls named in paKey into paData. Because paData is passed by ref, the tool
		/// may fill the caller's list or assign a new one, and the int result is returned exactly
		/// as the tool gives it.
		/// </summary>
		public int GetWalls				( T_Key_List paKey, ref T_Wall_List paData ){ wallTool.ConnectToDB(database);  return wallTool.GetList ( paKey, ref paData ); }
		/// <summary>
		/// Collects every stored wall key into raKey; pair it with GetWalls to load the values, or
		/// use GetWallAllDatas to get keys and values in one call.
		/// </summary>
		public int GetWallAllKeys			( ref T_Key_List raKey )                    { wallTool.ConnectToDB(database);  return wallTool.GetKeyList( ref raKey ); }
		/// <summary>
		/// Returns all walls as a map in a single call, an alternative to the Start/Next traversal
		/// below when the whole set is wanted at once.
		/// </summary>
		public int GetWallAllDatas			( ref T_Wall_Map mapData )           { wallTool.ConnectToDB(database);  return wallTool.GetAllDatas( ref mapData ); }
		
		/// <summary>
		/// Fetches the attribute command key list for one wall; the list arrives through the ref
		/// parameter and the bool result comes straight from the tool.
		/// </summary>
		public bool GetWallAttrList( int Key, ref T_CMD_KEY_LIST rpList )        { wallTool.ConnectToDB(database);  return wallTool.GetAttrList( Key, ref rpList ); }

		/// <summary>
		/// First half of the traversal protocol: connects wallTool and returns the position that
		/// GetWallNextData expects as its first rPos. This connect matters because the Next method
		/// below does not connect on its own.
		/// </summary>
		public int  GetWallStartPosition()                                        { wallTool.ConnectToDB(database);  return wallTool.GetStartData(); }
		/// <summary>
		/// Second half of the traversal: passes rPos to the tool, which advances it by ref, and
		/// unpacks the returned entry. Call GetWallStartPosition first so wallTool is connected to
		/// the current database before iterating.
		/// </summary>
		public void GetWallNextData( ref int rPos, ref int iKey, ref Wall rData ) 
		{ 
			// Starts as null so that, when the tool yields no entry and leaves it null, the branch
			// below is skipped.
			DB_CData lpData = null;
			// rPos is updated in place, so the caller must pass the same variable back on the next
			// call to keep moving forward instead of rereading the same spot.
			wallTool.GetNextData( ref rPos, ref lpData );
			// With no entry, iKey and rData keep whatever the caller passed in. A loop that does
			// not reset them between calls would see the previous wall a second time, so progress
			// has to be tracked through rPos.
			if( lpData != null )
			{
				// The cast expects wallTool to hold DataWall entries; any other DB_CData subtype
				// reaching this point raises InvalidCastException.
				DataWall lpPanelData = (DataWall)lpData;
				
				// Key and payload are lifted out of the wrapper so callers of this method never
				// handle DataWall themselves.
				iKey = lpPanelData.m_key;
				rData = lpPanelData.m_data;
			}
		}
		
		/// OPENING
		internal bool ReadOpening		( System.IO.BinaryReader myBinaryReader )    { openingTool.ConnectToDB(database);  return openingTool.Read( myBinaryReader ); }
		/// <summary>
		/// Writes the opening records through the caller's BinaryWriter. This wrapper neither opens
		/// nor closes the writer, so the stream and its position stay under the caller's control.
		/// </summary>
		internal bool WriteOpening		( System.IO.BinaryWriter myBinaryWriter )   { openingTool.ConnectToDB(database);  return openingTool.Write( myBinaryWriter ); }

		/// <summary>
		/// Lets a caller test a key against the connected database without fetching the record.
		/// </summary>
		public bool ExistOpening		( int Key )                                 { openingTool.ConnectToDB(database);  return openingTool.Exist( Key ); }
		
		/// <summary>
		/// Stores rData under Key and returns the tool's bool result unchanged.
		/// </summary>
		public bool AddOpening			( int Key, Opening rData )                 { openingTool.ConnectToDB(database);  return openingTool.Add( Key, rData ); }
		/// <summary>
		/// Removes one opening by key; the overload below takes a whole key list instead.
		/// </summary>
		public bool DelOpening			( int Key )                                 { openingTool.ConnectToDB(database);  return openingTool.Del( Key ); }
		
		/// <summary>
		/// Batch form of DelOpening: the entire T_Key_List goes to the tool in one call and comes
		/// back as a single bool, not one result per key.
		/// </summary>
		public bool DelOpening			( T_Key_List raKey )                       { openingTool.ConnectToDB(database);  return openingTool.Del( raKey ); }

		/// <summary>
		/// The count is taken after reconnecting, so it reflects the database currently held in the
		/// database field rather than one connected earlier.
		/// </summary>
		public int GetOpeningCount     ()                                           { openingTool.ConnectToDB(database); return openingTool.GetCount(); }

		/// <summary>
		/// rData is passed by ref, which lets the tool assign the fetched opening to the caller's
		/// variable; the bool result is the tool's.
		/// </summary>
		public bool GetOpening( int Key, ref Opening rData )                      { openingTool.ConnectToDB(database);  return openingTool.Get( Key, ref rData ); }
		/// <summary>
		/// Key-driven batch fetch; paData is passed by ref and the int result is returned as the
		/// tool gives it.
		/// </summary>
		public int GetOpenings( T_Key_List paKey, ref T_Opening_List paData ){openingTool.ConnectToDB(database);  return openingTool.GetList ( paKey, ref paData ); }
		/// <summary>
		/// Gathers every opening key into raKey, which can then drive GetOpenings or per-key
		/// lookups.
		/// </summary>
		public int GetOpeningAllKeys( ref T_Key_List raKey )                    { openingTool.ConnectToDB(database);  return openingTool.GetKeyList( ref raKey ); }
		/// <summary>
		/// One-call alternative to the Start/Next traversal, yielding all openings in a map.
		/// </summary>
		public int GetOpeningAllDatas( ref T_Opening_Map mapData )           { openingTool.ConnectToDB(database);  return openingTool.GetAllDatas( ref mapData ); }

		/// <summary>
		/// Same attribute-list lookup as for walls, here against openingTool.
		/// </summary>
		public bool GetOpeningAttrList( int Key, ref T_CMD_KEY_LIST rpList )        { openingTool.ConnectToDB(database);  return openingTool.GetAttrList( Key, ref rpList ); }
		
		/// <summary>
		/// Start position for GetOpeningNextData, and the only step of that traversal that connects
		/// openingTool to the database.
		/// </summary>
		public int  GetOpeningStartPosition()                                        { openingTool.ConnectToDB(database);  return openingTool.GetStartData(); }
		/// <summary>
		/// Same unpacking as GetWallNextData, written on one line: the entry is cast to DataOpening
		/// and split into key and value, and a null entry leaves iKey and rData as the caller
		/// passed them.
		/// </summary>
		public void GetOpeningNextData( ref int rPos, ref int iKey, ref Opening rData ) { DB_CData lpData = null; openingTool.GetNextData( ref rPos, ref lpData ); if(lpData!=null){DataOpening lpOpeningData = (DataOpening)lpData; iKey = lpOpeningData.m_key; rData = lpOpeningData.m_data;}}

		/// ISO FOOTING
		internal bool ReadIsoFooting		( System.IO.BinaryReader myBinaryReader )    { isofootingTool.ConnectToDB(database);  return isofootingTool.Read( myBinaryReader ); }
		/// <summary>
		/// Sends the isolated footing records to the caller's BinaryWriter through isofootingTool;
		/// this wrapper neither opens nor closes the writer.
		/// </summary>
		internal bool WriteIsoFooting		( System.IO.BinaryWriter myBinaryWriter )   { isofootingTool.ConnectToDB(database);  return isofootingTool.Write( myBinaryWriter ); }

		/// <summary>
		/// Key test against isofootingTool after reconnecting it to the current database.
		/// </summary>
		public bool ExistIsoFooting		( int Key )                                 { isofootingTool.ConnectToDB(database);  return isofootingTool.Exist( Key ); }
		
		/// <summary>
		/// Adds one footing under Key; the bool outcome is the tool's.
		/// </summary>
		public bool AddIsoFooting			( int Key, IsoFooting rData )                 { isofootingTool.ConnectToDB(database);  return isofootingTool.Add( Key, rData ); }
		/// <summary>
		/// Single-key delete; the overload two lines down accepts a key list.
		/// </summary>
		public bool DelIsoFooting			( int Key )                                 { isofootingTool.ConnectToDB(database);  return isofootingTool.Del( Key ); }
		
		/// <summary>
		/// Deletes every key in raKey with one tool call and one bool result.
		/// </summary>
		public bool DelIsoFooting			( T_Key_List raKey )                       { isofootingTool.ConnectToDB(database);  return isofootingTool.Del( raKey ); }

		/// <summary>
		/// Reconnects before counting, so the number follows the database field at call time.
		/// </summary>
		public int GetIsoFootingCount     ()                                           { isofootingTool.ConnectToDB(database); return isofootingTool.GetCount(); }

		/// <summary>
		/// Single fetch into the caller's variable through the ref parameter.
		/// </summary>
		public bool GetIsoFooting( int Key, ref IsoFooting rData )                      { isofootingTool.ConnectToDB(database);  return isofootingTool.Get( Key, ref rData ); }
		/// <summary>
		/// Fetches the footings for the keys in paKey into paData, which the tool may fill or
		/// replace since it is passed by ref.
		/// </summary>
		public int GetIsoFootings( T_Key_List paKey, ref T_IsoFooting_List paData ){isofootingTool.ConnectToDB(database);  return isofootingTool.GetList ( paKey, ref paData ); }
		/// <summary>
		/// All footing keys into raKey, usable with GetIsoFootings to load the values.
		/// </summary>
		public int GetIsoFootingAllKeys( ref T_Key_List raKey )                    { isofootingTool.ConnectToDB(database);  return isofootingTool.GetKeyList( ref raKey ); }
		/// <summary>
		/// Whole footing set in one map; an alternative to the position-based traversal.
		/// </summary>
		public int GetIsoFootingAllDatas( ref T_IsoFooting_Map mapData )           { isofootingTool.ConnectToDB(database);  return isofootingTool.GetAllDatas( ref mapData ); }
		
		/// <summary>
		/// Attribute command key list for one footing, returned through rpList.
		/// </summary>
		public bool GetIsoFootingAttrList( int Key, ref T_CMD_KEY_LIST rpList )        { isofootingTool.ConnectToDB(database);  return isofootingTool.GetAttrList( Key, ref rpList ); }

		/// <summary>
		/// Opens a traversal over isofootingTool; the returned position is the starting rPos for
		/// GetIsoFootingNextData.
		/// </summary>
		public int  GetIsoFootingStartPosition()                                        { isofootingTool.ConnectToDB(database);  return isofootingTool.GetStartData(); }
		/// <summary>
		/// Advances through the footings one entry per call. Like the other NextData methods it
		/// does not reconnect, so it relies on the connection made by GetIsoFootingStartPosition.
		/// </summary>
		public void GetIsoFootingNextData( ref int rPos, ref int iKey, ref IsoFooting rData ) 
		{ 
			// Stays null when the tool yields nothing, which is what the null test below relies
			// on.
			DB_CData lpData = null;
			// rPos moves forward in place; reuse the same variable for every step of one
			// traversal.
			isofootingTool.GetNextData( ref rPos, ref lpData );
			// The cast expects DataIsoFooting entries. When no entry came back, the outputs are
			// left untouched, so an unchanged rData alone does not mean a new record was read.
			if( lpData != null ){ DataIsoFooting lpIsoFootingData = (DataIsoFooting)lpData; iKey = lpIsoFootingData.m_key; rData = lpIsoFootingData.m_data;}
		}

		/// REBAR
		// 거더 배근
		internal bool ReadBeamAs( System.IO.BinaryReader myBinaryReader )    { beamasTool.ConnectToDB(database);  return beamasTool.Read( myBinaryReader ); }
		/// <summary>
		/// Writes the BeamAs records through the caller's writer; this set keeps its own tool,
		/// beamasTool, apart from the BeamRebar set further down.
		/// </summary>
		internal bool WriteBeamAs( System.IO.BinaryWriter myBinaryWriter )   { beamasTool.ConnectToDB(database);  return beamasTool.Write( myBinaryWriter ); }

		/// <summary>
		/// Key test for the BeamAs set after reconnecting beamasTool.
		/// </summary>
		public bool ExistBeamAs( int Key )                                 { beamasTool.ConnectToDB(database);  return beamasTool.Exist( Key ); }
		
		/// <summary>
		/// Stores one BeamAs under Key; the tool's bool is returned unchanged.
		/// </summary>
		public bool AddBeamAs( int Key, BeamAs rData )                 { beamasTool.ConnectToDB(database);  return beamasTool.Add( Key, rData ); }
		/// <summary>
		/// Single-key delete for the BeamAs set.
		/// </summary>
		public bool DelBeamAs( int Key )                                 { beamasTool.ConnectToDB(database);  return beamasTool.Del( Key ); }
		
		/// <summary>
		/// Batch delete: one call and one bool for the whole key list.
		/// </summary>
		public bool DelBeamAs( T_Key_List raKey )                       { beamasTool.ConnectToDB(database);  return beamasTool.Del( raKey ); }

		/// <summary>
		/// Count of BeamAs records in the database currently held by the manager.
		/// </summary>
		public int GetBeamAsCount     ()                                           { beamasTool.ConnectToDB(database); return beamasTool.GetCount(); }

		/// <summary>
		/// Single fetch into the caller's variable through the ref parameter.
		/// </summary>
		public bool GetBeamAs( int Key, ref BeamAs rData )                      { beamasTool.ConnectToDB(database);  return beamasTool.Get( Key, ref rData ); }
		/// <summary>
		/// Key-list fetch; paData may be filled or replaced by the tool because it is passed by
		/// ref.
		/// </summary>
		public int GetBeamAss( T_Key_List paKey, ref T_BeamAs_List paData ){beamasTool.ConnectToDB(database);  return beamasTool.GetList ( paKey, ref paData ); }
		/// <summary>
		/// Every BeamAs key into raKey.
		/// </summary>
		public int GetBeamAsAllKeys( ref T_Key_List raKey )                    { beamasTool.ConnectToDB(database);  return beamasTool.GetKeyList( ref raKey ); }
		/// <summary>
		/// Whole BeamAs set as a map in one call.
		/// </summary>
		public int GetBeamAsAllDatas( ref T_BeamAs_Map mapData )           { beamasTool.ConnectToDB(database);  return beamasTool.GetAllDatas( ref mapData ); }
		
		/// <summary>
		/// Attribute command key list for one BeamAs record.
		/// </summary>
		public bool GetBeamAsAttrList( int Key, ref T_CMD_KEY_LIST rpList )        { beamasTool.ConnectToDB(database);  return beamasTool.GetAttrList( Key, ref rpList ); }

		/// <summary>
		/// Connects beamasTool and returns the starting rPos for GetBeamAsNextData.
		/// </summary>
		public int  GetBeamAsStartPosition()                                        { beamasTool.ConnectToDB(database);  return beamasTool.GetStartData(); }
		/// <summary>
		/// One step of the BeamAs traversal; connection comes from GetBeamAsStartPosition, since
		/// this method does not call ConnectToDB.
		/// </summary>
		public void GetBeamAsNextData( ref int rPos, ref int iKey, ref BeamAs rData ) 
		{ 
			// Null start lets the check below detect that no entry was produced.
			DB_CData lpData = null;
			// The tool advances rPos by ref; pass the same variable back on the next call.
			beamasTool.GetNextData( ref rPos, ref lpData );
			// Outputs are written only when an entry exists; otherwise the caller's iKey and rData
			// stay as they were.
			if( lpData != null )
			{
				// The cast expects DataBeamAs entries from beamasTool; any other subtype raises
				// InvalidCastException.
				DataBeamAs lpBeamAsData = (DataBeamAs)lpData;
				
				// Key and payload are lifted out so callers never handle the DataBeamAs wrapper.
				iKey = lpBeamAsData.m_key;
				rData = lpBeamAsData.m_data;
			}
		}
		
		// 기둥 배근
		internal bool ReadColumnAs( System.IO.BinaryReader myBinaryReader )    { columnasTool.ConnectToDB(database);  return columnasTool.Read( myBinaryReader ); }
		/// <summary>
		/// Shares its section label with the ColumnRebar group further down, yet goes through a
		/// separate tool, columnasTool, with its own ColumnAs records; no code here links the two
		/// sets.
		/// </summary>
		internal bool WriteColumnAs( System.IO.BinaryWriter myBinaryWriter )   { columnasTool.ConnectToDB(database);  return columnasTool.Write( myBinaryWriter ); }

		/// <summary>
		/// Key test for the ColumnAs set after reconnecting columnasTool.
		/// </summary>
		public bool ExistColumnAs( int Key )                                 { columnasTool.ConnectToDB(database);  return columnasTool.Exist( Key ); }
		
		/// <summary>
		/// Stores one ColumnAs under Key and returns the tool's bool.
		/// </summary>
		public bool AddColumnAs( int Key, ColumnAs rData )                 { columnasTool.ConnectToDB(database);  return columnasTool.Add( Key, rData ); }
		/// <summary>
		/// Single-key delete; the list overload follows.
		/// </summary>
		public bool DelColumnAs( int Key )                                 { columnasTool.ConnectToDB(database);  return columnasTool.Del( Key ); }
		
		/// <summary>
		/// Deletes all keys in raKey with a single tool call.
		/// </summary>
		public bool DelColumnAs( T_Key_List raKey )                       { columnasTool.ConnectToDB(database);  return columnasTool.Del( raKey ); }

		/// <summary>
		/// Count of ColumnAs records for the database currently held by the manager.
		/// </summary>
		public int GetColumnAsCount     ()                                           { columnasTool.ConnectToDB(database); return columnasTool.GetCount(); }

		/// <summary>
		/// Single fetch through the ref parameter.
		/// </summary>
		public bool GetColumnAs( int Key, ref ColumnAs rData )                      { columnasTool.ConnectToDB(database);  return columnasTool.Get( Key, ref rData ); }
		/// <summary>
		/// Key-list fetch into paData, which the tool may fill or replace.
		/// </summary>
		public int GetColumnAss( T_Key_List paKey, ref T_ColumnAs_List paData ){columnasTool.ConnectToDB(database);  return columnasTool.GetList ( paKey, ref paData ); }
		/// <summary>
		/// Every ColumnAs key into raKey.
		/// </summary>
		public int GetColumnAsAllKeys( ref T_Key_List raKey )                    { columnasTool.ConnectToDB(database);  return columnasTool.GetKeyList( ref raKey ); }
		/// <summary>
		/// Whole ColumnAs set as a map.
		/// </summary>
		public int GetColumnAsAllDatas( ref T_ColumnAs_Map mapData )           { columnasTool.ConnectToDB(database);  return columnasTool.GetAllDatas( ref mapData ); }
		
		/// <summary>
		/// Attribute command key list for one ColumnAs record.
		/// </summary>
		public bool GetColumnAsAttrList( int Key, ref T_CMD_KEY_LIST rpList )        { columnasTool.ConnectToDB(database);  return columnasTool.GetAttrList( Key, ref rpList ); }

		/// <summary>
		/// Traversal start; this is where columnasTool is connected for the NextData calls that
		/// follow.
		/// </summary>
		public int  GetColumnAsStartPosition()                                        { columnasTool.ConnectToDB(database);  return columnasTool.GetStartData(); }
		/// <summary>
		/// One step of the ColumnAs traversal, following the same null-entry and position rules as
		/// the wall version.
		/// </summary>
		public void GetColumnAsNextData( ref int rPos, ref int iKey, ref ColumnAs rData ) 
		{ 
			DB_CData lpData = null;
			// rPos advances in place inside the tool.
			columnasTool.GetNextData( ref rPos, ref lpData );
			// No entry means the caller's previous key and value stay in place.
			if( lpData != null )
			{
				// The cast expects DataColumnAs entries from columnasTool.
				DataColumnAs lpColumnAsData = (DataColumnAs)lpData;
				
				iKey = lpColumnAsData.m_key;
				rData = lpColumnAsData.m_data;
			}
		}
		
		// 가새 배근
		internal bool ReadBraceAs( System.IO.BinaryReader myBinaryReader )    { braceasTool.ConnectToDB(database);  return braceasTool.Read( myBinaryReader ); }
		/// <summary>
		/// Writes the BraceAs records via braceasTool to the caller's writer, with no stream
		/// handling here.
		/// </summary>
		internal bool WriteBraceAs( System.IO.BinaryWriter myBinaryWriter )   { braceasTool.ConnectToDB(database);  return braceasTool.Write( myBinaryWriter ); }

		/// <summary>
		/// Key test for the BraceAs set after reconnecting braceasTool.
		/// </summary>
		public bool ExistBraceAs( int Key )                                 { braceasTool.ConnectToDB(database);  return braceasTool.Exist( Key ); }
		
		/// <summary>
		/// Adds one BraceAs under Key; the bool is the tool's.
		/// </summary>
		public bool AddBraceAs( int Key, BraceAs rData )                 { braceasTool.ConnectToDB(database);  return braceasTool.Add( Key, rData ); }
		public bool DelBraceAs( int Key )                                 { braceasTool.ConnectToDB(database);  return braceasTool.Del( Key ); }
		
		/// <summary>
		/// Batch delete with one bool for the whole list.
		/// </summary>
		public bool DelBraceAs( T_Key_List raKey )                       { braceasTool.ConnectToDB(database);  return braceasTool.Del( raKey ); }

		/// <summary>
		/// BraceAs count for the currently held database.
		/// </summary>
		public int GetBraceAsCount     ()                                           { braceasTool.ConnectToDB(database); return braceasTool.GetCount(); }

		public bool GetBraceAs( int Key, ref BraceAs rData )                      { braceasTool.ConnectToDB(database);  return braceasTool.Get( Key, ref rData ); }
		/// <summary>
		/// Key-list fetch; paData is passed by ref.
		/// </summary>
		public int GetBraceAss( T_Key_List paKey, ref T_BraceAs_List paData ){braceasTool.ConnectToDB(database);  return braceasTool.GetList ( paKey, ref paData ); }
		public int GetBraceAsAllKeys( ref T_Key_List raKey )                    { braceasTool.ConnectToDB(database);  return braceasTool.GetKeyList( ref raKey ); }
		/// <summary>
		/// Whole BraceAs set as a map.
		/// </summary>
		public int GetBraceAsAllDatas( ref T_BraceAs_Map mapData )           { braceasTool.ConnectToDB(database);  return braceasTool.GetAllDatas( ref mapData ); }
		
		public bool GetBraceAsAttrList( int Key, ref T_CMD_KEY_LIST rpList )        { braceasTool.ConnectToDB(database);  return braceasTool.GetAttrList( Key, ref rpList ); }

		/// <summary>
		/// Starting rPos for GetBraceAsNextData, and the connect step for that traversal.
		/// </summary>
		public int  GetBraceAsStartPosition()                                        { braceasTool.ConnectToDB(database);  return braceasTool.GetStartData(); }
		/// <summary>
		/// Advances through BraceAs entries without reconnecting; outputs change only when an entry
		/// is returned.
		/// </summary>
		public void GetBraceAsNextData( ref int rPos, ref int iKey, ref BraceAs rData ) 
		{ 
			DB_CData lpData = null;
			braceasTool.GetNextData( ref rPos, ref lpData );
			if( lpData != null )
			{
				// The cast expects DataBraceAs entries from braceasTool.
				DataBraceAs lpBraceAsData = (DataBraceAs)lpData;
				
				iKey = lpBraceAsData.m_key;
				rData = lpBraceAsData.m_data;
			}
		}
		
		// 벽체 배근
		internal bool ReadWallAs( System.IO.BinaryReader myBinaryReader )    { wallasTool.ConnectToDB(database);  return wallasTool.Read( myBinaryReader ); }
		/// <summary>
		/// Writes the WallAs records; like the other wrappers it hands the writer on and leaves its
		/// lifetime to the caller.
		/// </summary>
		internal bool WriteWallAs( System.IO.BinaryWriter myBinaryWriter )   { wallasTool.ConnectToDB(database);  return wallasTool.Write( myBinaryWriter ); }

		/// <summary>
		/// Key test for the WallAs set after reconnecting wallasTool.
		/// </summary>
		public bool ExistWallAs( int Key )                                 { wallasTool.ConnectToDB(database);  return wallasTool.Exist( Key ); }
		
		/// <summary>
		/// Stores one WallAs under Key.
		/// </summary>
		public bool AddWallAs( int Key, WallAs rData )                 { wallasTool.ConnectToDB(database);  return wallasTool.Add( Key, rData ); }
		public bool DelWallAs( int Key )                                 { wallasTool.ConnectToDB(database);  return wallasTool.Del( Key ); }
		
		/// <summary>
		/// Deletes every key in the list in one tool call.
		/// </summary>
		public bool DelWallAs( T_Key_List raKey )                       { wallasTool.ConnectToDB(database);  return wallasTool.Del( raKey ); }

		/// <summary>
		/// WallAs count for the database currently held.
		/// </summary>
		public int GetWallAsCount     ()                                           { wallasTool.ConnectToDB(database); return wallasTool.GetCount(); }

		public bool GetWallAs( int Key, ref WallAs rData )                      { wallasTool.ConnectToDB(database);  return wallasTool.Get( Key, ref rData ); }
		/// <summary>
		/// Key-list fetch into paData, which may be replaced since it is passed by ref.
		/// </summary>
		public int GetWallAss( T_Key_List paKey, ref T_WallAs_List paData ){wallasTool.ConnectToDB(database);  return wallasTool.GetList ( paKey, ref paData ); }
		public int GetWallAsAllKeys( ref T_Key_List raKey )                    { wallasTool.ConnectToDB(database);  return wallasTool.GetKeyList( ref raKey ); }
		/// <summary>
		/// Whole WallAs set as a map.
		/// </summary>
		public int GetWallAsAllDatas( ref T_WallAs_Map mapData )           { wallasTool.ConnectToDB(database);  return wallasTool.GetAllDatas( ref mapData ); }
		
		public bool GetWallAsAttrList( int Key, ref T_CMD_KEY_LIST rpList )        { wallasTool.ConnectToDB(database);  return wallasTool.GetAttrList( Key, ref rpList ); }

		/// <summary>
		/// Connects wallasTool and returns the first rPos of a WallAs traversal.
		/// </summary>
		public int  GetWallAsStartPosition()                                        { wallasTool.ConnectToDB(database);  return wallasTool.GetStartData(); }
		/// <summary>
		/// One traversal step; a null entry leaves iKey and rData exactly as passed in.
		/// </summary>
		public void GetWallAsNextData( ref int rPos, ref int iKey, ref WallAs rData ) 
		{ 
			DB_CData lpData = null;
			wallasTool.GetNextData( ref rPos, ref lpData );
			if( lpData != null )
			{
				// The cast expects DataWallAs entries from wallasTool.
				DataWallAs lpWallAsData = (DataWallAs)lpData;
				
				iKey = lpWallAsData.m_key;
				rData = lpWallAsData.m_data;
			}
		}
		
		/// <summary>
		/// The IsoFootingAs set has no section label but follows the same wrapper pattern through
		/// isofootingasTool, a different tool from the isofootingTool used above.
		/// </summary>
		internal bool ReadIsoFootingAs		( System.IO.BinaryReader myBinaryReader )    { isofootingasTool.ConnectToDB(database);  return isofootingasTool.Read( myBinaryReader ); }
		/// <summary>
		/// Writes the IsoFootingAs records to the caller's writer.
		/// </summary>
		internal bool WriteIsoFootingAs		( System.IO.BinaryWriter myBinaryWriter )   { isofootingasTool.ConnectToDB(database);  return isofootingasTool.Write( myBinaryWriter ); }

		/// <summary>
		/// Key test for the IsoFootingAs set.
		/// </summary>
		public bool ExistIsoFootingAs		( int Key )                                 { isofootingasTool.ConnectToDB(database);  return isofootingasTool.Exist( Key ); }
		
		public bool AddIsoFootingAs			( int Key, IsoFootingAs rData )                 { isofootingasTool.ConnectToDB(database);  return isofootingasTool.Add( Key, rData ); }
		public bool DelIsoFootingAs			( int Key )                                 { isofootingasTool.ConnectToDB(database);  return isofootingasTool.Del( Key ); }
		
		/// <summary>
		/// Batch delete over the key list with one bool result.
		/// </summary>
		public bool DelIsoFootingAs			( T_Key_List raKey )                       { isofootingasTool.ConnectToDB(database);  return isofootingasTool.Del( raKey ); }

		/// <summary>
		/// IsoFootingAs count for the currently held database.
		/// </summary>
		public int GetIsoFootingAsCount     ()                                           { isofootingasTool.ConnectToDB(database); return isofootingasTool.GetCount(); }

		public bool GetIsoFootingAs( int Key, ref IsoFootingAs rData )                      { isofootingasTool.ConnectToDB(database);  return isofootingasTool.Get( Key, ref rData ); }
		/// <summary>
		/// Key-list fetch; paData is passed by ref.
		/// </summary>
		public int GetIsoFootingAss( T_Key_List paKey, ref T_IsoFootingAs_List paData ){isofootingasTool.ConnectToDB(database);  return isofootingasTool.GetList ( paKey, ref paData ); }
		public int GetIsoFootingAsAllKeys( ref T_Key_List raKey )                    { isofootingasTool.ConnectToDB(database);  return isofootingasTool.GetKeyList( ref raKey ); }
		/// <summary>
		/// Whole IsoFootingAs set as a map.
		/// </summary>
		public int GetIsoFootingAsAllDatas( ref T_IsoFootingAs_Map mapData )           { isofootingasTool.ConnectToDB(database);  return isofootingasTool.GetAllDatas( ref mapData ); }
		
		public bool GetIsoFootingAsAttrList( int Key, ref T_CMD_KEY_LIST rpList )        { isofootingasTool.ConnectToDB(database);  return isofootingasTool.GetAttrList( Key, ref rpList ); }

		/// <summary>
		/// Start of an IsoFootingAs traversal and its only connect step.
		/// </summary>
		public int  GetIsoFootingAsStartPosition()                                        { isofootingasTool.ConnectToDB(database);  return isofootingasTool.GetStartData(); }
		/// <summary>
		/// One step through the IsoFootingAs entries; rPos advances in place.
		/// </summary>
		public void GetIsoFootingAsNextData( ref int rPos, ref int iKey, ref IsoFootingAs rData ) 
		{ 
			DB_CData lpData = null;
			isofootingasTool.GetNextData( ref rPos, ref lpData );
			// The cast expects DataIsoFootingAs entries; with no entry the outputs stay unchanged.
			if( lpData != null ){ DataIsoFootingAs lpIsoFootingAsData = (DataIsoFootingAs)lpData; iKey = lpIsoFootingAsData.m_key; rData = lpIsoFootingAsData.m_data;}
		}

		// 보 배근
		internal bool ReadBeamRebar( System.IO.BinaryReader myBinaryReader )    { beamrebarTool.ConnectToDB(database);  return beamrebarTool.Read( myBinaryReader ); }
		/// <summary>
		/// Writes the beam rebar records through beamrebarTool, separate from beamasTool.
		/// </summary>
		internal bool WriteBeamRebar( System.IO.BinaryWriter myBinaryWriter )   { beamrebarTool.ConnectToDB(database);  return beamrebarTool.Write( myBinaryWriter ); }

		/// <summary>
		/// Key test for the BeamRebar set after reconnecting.
		/// </summary>
		public bool ExistBeamRebar( int Key )                                 { beamrebarTool.ConnectToDB(database);  return beamrebarTool.Exist( Key ); }
		
		/// <summary>
		/// Stores one BeamRebar under Key and returns the tool's bool.
		/// </summary>
		public bool AddBeamRebar( int Key, BeamRebar rData )                 { beamrebarTool.ConnectToDB(database);  return beamrebarTool.Add( Key, rData ); }
		public bool DelBeamRebar( int Key )                                 { beamrebarTool.ConnectToDB(database);  return beamrebarTool.Del( Key ); }
		
		/// <summary>
		/// Batch delete over raKey in one call.
		/// </summary>
		public bool DelBeamRebar( T_Key_List raKey )                       { beamrebarTool.ConnectToDB(database);  return beamrebarTool.Del( raKey ); }

		/// <summary>
		/// BeamRebar count for the database currently held.
		/// </summary>
		public int GetBeamRebarCount     ()                                           { beamrebarTool.ConnectToDB(database); return beamrebarTool.GetCount(); }

		public bool GetBeamRebar( int Key, ref BeamRebar rData )                      { beamrebarTool.ConnectToDB(database);  return beamrebarTool.Get( Key, ref rData ); }
		/// <summary>
		/// Key-list fetch; paData may be filled or replaced by the tool.
		/// </summary>
		public int GetBeamRebars( T_Key_List paKey, ref T_BeamRebar_List paData )  { beamrebarTool.ConnectToDB(database);  return beamrebarTool.GetList ( paKey, ref paData ); }
		public int GetBeamRebarAllKeys( ref T_Key_List raKey )                    { beamrebarTool.ConnectToDB(database);  return beamrebarTool.GetKeyList( ref raKey ); }
		/// <summary>
		/// Whole BeamRebar set as a map.
		/// </summary>
		public int GetBeamRebarAllDatas( ref T_BeamRebar_Map mapData )            { beamrebarTool.ConnectToDB(database);  return beamrebarTool.GetAllDatas( ref mapData ); }
		
		public bool GetBeamRebarAttrList( int Key, ref T_CMD_KEY_LIST rpList )        { beamrebarTool.ConnectToDB(database);  return beamrebarTool.GetAttrList( Key, ref rpList ); }

		/// <summary>
		/// Connects beamrebarTool and returns the first rPos for GetBeamRebarNextData.
		/// </summary>
		public int  GetBeamRebarStartPosition()                                        { beamrebarTool.ConnectToDB(database);  return beamrebarTool.GetStartData(); }
		/// <summary>
		/// One step of the BeamRebar traversal; it relies on the connection made by the Start call.
		/// </summary>
		public void GetBeamRebarNextData( ref int rPos, ref int iKey, ref BeamRebar rData ) 
		{ 
			DB_CData lpData = null;
			beamrebarTool.GetNextData( ref rPos, ref lpData );
			// Outputs are written only when the tool yields an entry.
			if( lpData != null )
			{
				// The cast expects DataBeamRebar entries from beamrebarTool.
				DataBeamRebar lpBeamRebarData = (DataBeamRebar)lpData;
				
				iKey = lpBeamRebarData.m_key;
				rData = lpBeamRebarData.m_data;
			}
		}
		
		// 기둥 배근
		internal bool ReadColumnRebar( System.IO.BinaryReader myBinaryReader )    { columnrebarTool.ConnectToDB(database);  return columnrebarTool.Read( myBinaryReader ); }
		/// <summary>
		/// Writes the ColumnRebar records through columnrebarTool, which is separate from the
		/// columnasTool group that carries the same section label above.
		/// </summary>
		internal bool WriteColumnRebar( System.IO.BinaryWriter myBinaryWriter )   { columnrebarTool.ConnectToDB(database);  return columnrebarTool.Write( myBinaryWriter ); }

		/// <summary>
		/// Key test for the ColumnRebar set.
		/// </summary>
		public bool ExistColumnRebar( int Key )                                 { columnrebarTool.ConnectToDB(database);  return columnrebarTool.Exist( Key ); }
		
		public bool AddColumnRebar( int Key, ColumnRebar rData )                 { columnrebarTool.ConnectToDB(database);  return columnrebarTool.Add( Key, rData ); }
		public bool DelColumnRebar( int Key )                                 { columnrebarTool.ConnectToDB(database);  return columnrebarTool.Del( Key ); }
		
		/// <summary>
		/// Batch delete over the key list.
		/// </summary>
		public bool DelColumnRebar( T_Key_List raKey )                       { columnrebarTool.ConnectToDB(database);  return columnrebarTool.Del( raKey ); }

		/// <summary>
		/// ColumnRebar count for the currently held database.
		/// </summary>
		public int GetColumnRebarCount     ()                                           { columnrebarTool.ConnectToDB(database); return columnrebarTool.GetCount(); }

		public bool GetColumnRebar( int Key, ref ColumnRebar rData )                      { columnrebarTool.ConnectToDB(database);  return columnrebarTool.Get( Key, ref rData ); }
		/// <summary>
		/// Key-list fetch through the ref list.
		/// </summary>
		public int GetColumnRebars( T_Key_List paKey, ref T_ColumnRebar_List paData ){columnrebarTool.ConnectToDB(database);  return columnrebarTool.GetList ( paKey, ref paData ); }
		public int GetColumnRebarAllKeys( ref T_Key_List raKey )                    { columnrebarTool.ConnectToDB(database);  return columnrebarTool.GetKeyList( ref raKey ); }
		/// <summary>
		/// Whole ColumnRebar set as a map.
		/// </summary>
		public int GetColumnRebarAllDatas( ref T_ColumnRebar_Map mapData )           { columnrebarTool.ConnectToDB(database);  return columnrebarTool.GetAllDatas( ref mapData ); }
		
		public bool GetColumnRebarAttrList( int Key, ref T_CMD_KEY_LIST rpList )        { columnrebarTool.ConnectToDB(database);  return columnrebarTool.GetAttrList( Key, ref rpList ); }

		/// <summary>
		/// Start of a ColumnRebar traversal and its only connect step.
		/// </summary>
		public int  GetColumnRebarStartPosition()                                        { columnrebarTool.ConnectToDB(database);  return columnrebarTool.GetStartData(); }
		/// <summary>
		/// One traversal step; null entries leave the caller's outputs unchanged.
		/// </summary>
		public void GetColumnRebarNextData( ref int rPos, ref int iKey, ref ColumnRebar rData ) 
		{ 
			DB_CData lpData = null;
			columnrebarTool.GetNextData( ref rPos, ref lpData );
			if( lpData != null )
			{
				// The cast expects DataColumnRebar entries.
				DataColumnRebar lpColumnRebarData = (DataColumnRebar)lpData;
				
				iKey = lpColumnRebarData.m_key;
				rData = lpColumnRebarData.m_data;
			}
		}
		
		// 가새 배근
		internal bool ReadBraceRebar( System.IO.BinaryReader myBinaryReader )    { bracerebarTool.ConnectToDB(database);  return bracerebarTool.Read( myBinaryReader ); }
		/// <summary>
		/// Writes the BraceRebar records through bracerebarTool.
		/// </summary>
		internal bool WriteBraceRebar( System.IO.BinaryWriter myBinaryWriter )   { bracerebarTool.ConnectToDB(database);  return bracerebarTool.Write( myBinaryWriter ); }

		/// <summary>
		/// Key test for the BraceRebar set after reconnecting.
		/// </summary>
		public bool ExistBraceRebar( int Key )                                 { bracerebarTool.ConnectToDB(database);  return bracerebarTool.Exist( Key ); }
		
		public bool AddBraceRebar( int Key, BraceRebar rData )                 { bracerebarTool.ConnectToDB(database);  return bracerebarTool.Add( Key, rData ); }
		public bool DelBraceRebar( int Key )                                 { bracerebarTool.ConnectToDB(database);  return bracerebarTool.Del( Key ); }
		
		/// <summary>
		/// Batch delete with one bool for all keys.
		/// </summary>
		public bool DelBraceRebar( T_Key_List raKey )                       { bracerebarTool.ConnectToDB(database);  return bracerebarTool.Del( raKey ); }

		/// <summary>
		/// BraceRebar count for the currently held database.
		/// </summary>
		public int GetBraceRebarCount     ()                                           { bracerebarTool.ConnectToDB(database); return bracerebarTool.GetCount(); }

		public bool GetBraceRebar( int Key, ref BraceRebar rData )                      { bracerebarTool.ConnectToDB(database);  return bracerebarTool.Get( Key, ref rData ); }
		/// <summary>
		/// Key-list fetch; paData is passed by ref.
		/// </summary>
		public int GetBraceRebars( T_Key_List paKey, ref T_BraceRebar_List paData ){bracerebarTool.ConnectToDB(database);  return bracerebarTool.GetList ( paKey, ref paData ); }
		public int GetBraceRebarAllKeys( ref T_Key_List raKey )                    { bracerebarTool.ConnectToDB(database);  return bracerebarTool.GetKeyList( ref raKey ); }
		/// <summary>
		/// Whole BraceRebar set as a map.
		/// </summary>
		public int GetBraceRebarAllDatas( ref T_BraceRebar_Map mapData )           { bracerebarTool.ConnectToDB(database);  return bracerebarTool.GetAllDatas( ref mapData ); }
		
		public bool GetBraceRebarAttrList( int Key, ref T_CMD_KEY_LIST rpList )        { bracerebarTool.ConnectToDB(database);  return bracerebarTool.GetAttrList( Key, ref rpList ); }

		/// <summary>
		/// Connects bracerebarTool and returns the first rPos for its traversal.
		/// </summary>
		public int  GetBraceRebarStartPosition()                                        { bracerebarTool.ConnectToDB(database);  return bracerebarTool.GetStartData(); }
		/// <summary>
		/// One step of the BraceRebar traversal, following the same position and null rules as the
		/// other NextData methods.
		/// </summary>
		public void GetBraceRebarNextData( ref int rPos, ref int iKey, ref BraceRebar rData ) 
		{ 
			DB_CData lpData = null;
			bracerebarTool.GetNextData( ref rPos, ref lpData );
			if( lpData != null )
			{
				// The cast expects DataBraceRebar entries from bracerebarTool.
				DataBraceRebar lpBraceRebarData = (DataBraceRebar)lpData;
				
				iKey = lpBraceRebarData.m_key;
				rData = lpBraceRebarData.m_data;
			}
		}
		
		// 벽체 배근
		internal bool ReadWallRebar( System.IO.BinaryReader myBinaryReader )    { wallrebarTool.ConnectToDB(database);  return wallrebarTool.Read( myBinaryReader ); }
		/// <summary>
		/// Writes the wall rebar records through wallrebarTool to the caller's writer, pairing with
		/// ReadWallRebar just above.
		/// </summary>
		internal bool WriteWallRebar( System.IO.BinaryWriter myBinaryWriter )   { wallrebarTool.ConnectToDB(database);  return wallrebarTool.Write( myBinaryWriter ); }
	}
}
