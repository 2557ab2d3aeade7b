/*
 * Prints a debug trace of buffered model edits, once before and once after each buffer update is
 * applied. SetupDBMSEvent hooks the handler onto a DBMSEventFirer, and on either buffer event the
 * handler writes a banner and hands the event's buffer to UpdateBuffer. UpdateBuffer walks the
 * buffer entry by entry and routes each command code, by the numeric range it falls in, to the
 * dump method for that record kind. Each dump method connects a new lookup object to the buffer's
 * database, prints the buffered record and then the stored record under the same key. Modify
 * entries arrive as MFD then MFS and are joined through one static field per record kind.
 */
using System;
using DBMS.Utility;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.InternalForce;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.Message;

namespace DBMS.AppDB.Component
{
	/// <summary>
	/// Writes a debug trace of each model change carried by a CViewBuff. For every add, delete or
	/// modify it also prints the record the database holds under the same key.
	/// </summary>
	public class DebugContents
	{
		// Constructor
		public DebugContents()
		{
		}
		// DBMS Event 를 받아 내용을 Dump
		public void SetupDBMSEvent(DBMSEventFirer eventFirer)
		{
			// A null firer is ignored, so callers may pass one that has not been created yet.
			if(eventFirer == null)
				return;
			// The handler runs for every event the firer raises. OnDBMSEventFireing itself filters
			// for the two buffer events.
			eventFirer.OnDBMSEventFireing += new DBMSEventFirer.EventHandler(OnDBMSEventFireing);
		}
		// DMBS Event 의 내용 Dump을 지운다.
		public void UnSetupDBMSEvent(DBMSEventFirer eventFirer)
		{
			// Same guard as SetupDBMSEvent, so the two calls can be made as a matching pair even
			// when the firer may be null. With the default event accessors, removing a handler
			// that was never added leaves the list unchanged. If Setup ran twice, the handler is
			// listed twice and each UnSetup call removes one copy.
			if(eventFirer == null)
				return;
			// Removal works with a fresh delegate because C# delegates compare equal when they
			// have the same target and method. This detaches the handler added in SetupDBMSEvent.
			eventFirer.OnDBMSEventFireing -= new DBMSEventFirer.EventHandler(OnDBMSEventFireing);
		}
		// DBMS Event 발생시 처리 
		public virtual void OnDBMSEventFireing(object theObj, DBMSEventArgs fileArg)
		{
			// Only the buffer-before and buffer-after events produce output. Every other event
			// type falls to default and is ignored.
			switch(fileArg.eventType)
			{
				// Putting default first does not change matching. C# compares eventType against
				// every case label and uses default only when none is equal, wherever default
				// sits. fileArg must not be null, because eventType is read from it before any
				// check.
				default: 			break;
				// Dumped before the update is applied. The "DB" lines in this pass show the stored
				// state from before the change.
				case EnumEvent.EVENT_BUFFER_BEFORE:
					// The banner is written before UpdateBuffer looks at the buffer. It therefore
					// appears even when pViewBuff is not a CViewBuff, and each pass's entry rows
					// always follow their own banner.
					DebugOut.INSTANCE.DbgOut("----------- D_UPDATE_BUFFER_BEFORE -----------\n");
					// The buffer is passed on as a plain object. UpdateBuffer checks its exact
					// type itself, so the handler needs no cast here.
					UpdateBuffer(fileArg.pViewBuff);
					break;
				// Dumped after the update. The same buffer walk now shows the stored state after
				// the change, so the two passes can be compared line by line.
				case EnumEvent.EVENT_BUFFER_AFTER:
					// Uses the same dashed layout as the before banner, so the trace can be split
					// into before and after blocks by these header rows alone.
					DebugOut.INSTANCE.DbgOut("----------- D_UPDATE_BUFFER_AFTER -----------\n");
					// The same buffer object from the event is walked again from its start, so any
					// difference between the blocks comes from what GetData and the Get lookups
					// return now. The static modify fields still hold values from the before pass,
					// but each MFD refills its field before its MFS reads it.
					UpdateBuffer(fileArg.pViewBuff);
					break;
			}
		}
		// UpdateBuffer 발생시 view 에서 들어온 정보를 정리함
		public void UpdateBuffer(object pHint)
		{
			// This is an exact type match, so a subclass of CViewBuff is skipped as well. pHint
			// must not be null, because GetType is called on it before any other check.
			if(pHint.GetType() == typeof(CViewBuff) == false)
				return;
			// The exact-type test above guarantees this cast cannot fail.
			CViewBuff pViewBuff = (CViewBuff)pHint;
			// An empty buffer returns early and prints nothing beyond the event banner.
			int nCount = pViewBuff.GetCount();
			// The count is used only for this exit. The walk below ends by pos, not by counting
			// entries.
			if(nCount == 0)
				return;

			T_CMD_KEY key = new T_CMD_KEY();
			// pos needs no initial value, because GetStartBuffer assigns it before the loop tests
			// it. It is then passed by ref so the buffer can move it forward.
			int pos;
			// GetNextBuffer advances pos by reference. The walk stops once pos is no longer
			// positive.
			pos=pViewBuff.GetStartBuffer();
			// The loop test runs only before each read. An entry is still dispatched even when the
			// GetNextBuffer call that returned it set pos to zero. If GetStartBuffer returns zero
			// or less, no entry is read at all.
			while(pos>0)
			{
				// Each command code is matched against the [CMD, MFD] range of one class. The
				// chain uses the first range that contains it, so if ranges ever overlapped, the
				// order of these tests would decide which dump runs. Codes outside every range are
				// skipped silently.
				key = pViewBuff.GetNextBuffer(ref pos);
				// Both bounds are inclusive. A code equal to ClassPont.UR_PONT_MFD passes here and
				// goes to DumpUpdatePont, while a code one above it moves on to the line test.
				// Each call receives the whole buffer along with the key, because the dump reads
				// the record through GetData and reaches the database through GetDataBase.
				if(key.nCmd >= ClassPont.UR_PONT_CMD && key.nCmd <= ClassPont.UR_PONT_MFD)					// Pont 정보
					DumpUpdatePont(key, pViewBuff);
				else if(key.nCmd >= ClassLine.UR_LINE_CMD && key.nCmd <= ClassLine.UR_LINE_MFD)			// Line 정보
					DumpUpdateLine(key, pViewBuff);
				else if(key.nCmd >= ClassFloor.UR_FLOOR_CMD && key.nCmd <= ClassFloor.UR_FLOOR_MFD)			// Floor 정보 
					DumpUpdateFloor(key, pViewBuff);
				else if(key.nCmd >= ClassNode.UR_NODE_CMD && key.nCmd <= ClassNode.UR_NODE_MFD)			// Node 정보
					DumpUpdateNode(key, pViewBuff);
				else if(key.nCmd >= ClassAxis.UR_AXIS_CMD && key.nCmd <= ClassAxis.UR_AXIS_MFD)			// Axis 정보
					DumpUpdateAxis(key, pViewBuff);
				else if(key.nCmd >= ClassBarSection.UR_BARSECTION_CMD && key.nCmd <= ClassBarSection.UR_BARSECTION_MFD)			// BarSection 정보
					DumpUpdateBarSection(key, pViewBuff);
				else if(key.nCmd >= ClassMaterial.UR_MATERIAL_CMD && key.nCmd <= ClassMaterial.UR_MATERIAL_MFD)			// Material 정보
					DumpUpdateMaterial(key, pViewBuff);
				else if(key.nCmd >= ClassBemEle.UR_BEMELE_CMD && key.nCmd <= ClassBemEle.UR_BEMELE_MFD)		// BemEle 정보
					DumpUpdateBemEle(key, pViewBuff);
				else if(key.nCmd >= ClassBemSpan.UR_BEMSPAN_CMD && key.nCmd <= ClassBemSpan.UR_BEMSPAN_MFD)	// BemSpan 정보
					DumpUpdateBemSpan(key, pViewBuff);
				else if(key.nCmd >= ClassColumn.UR_COLUMN_CMD && key.nCmd <= ClassColumn.UR_COLUMN_MFD)		// Column 정보
					DumpUpdateColumn(key, pViewBuff);	
				else if(key.nCmd >= ClassColumnGroupingInfo.UR_COLUMNGROUPINGINFO_CMD && key.nCmd <= ClassColumnGroupingInfo.UR_COLUMNGROUPINGINFO_MFD)		
						// ColumnGroupingInfo 정보
					DumpUpdateColumnGroupingInfo(key, pViewBuff);	
				else if(key.nCmd >= ClassConBem.UR_CONBEM_CMD && key.nCmd <= ClassConBem.UR_CONBEM_MFD)		// ConBem 정보
					DumpUpdateConBem(key, pViewBuff);	
				else if(key.nCmd >= ClassConBemGroupingInfo.UR_CONBEMGROUPINGINFO_CMD && key.nCmd <= ClassConBemGroupingInfo.UR_CONBEMGROUPINGINFO_MFD)		
						// ConBemGroupingInfo 정보
					DumpUpdateConBemGroupingInfo(key, pViewBuff);	
				else if(key.nCmd >= ClassBeamGroupingInfo.UR_BEAMGROUPINGINFO_CMD && key.nCmd <= ClassBeamGroupingInfo.UR_BEAMGROUPINGINFO_MFD)		
						// BeamGroupingInfo 정보
					DumpUpdateBeamGroupingInfo(key, pViewBuff);		
				else if(key.nCmd >= ClassGirderGroupingInfo.UR_GIRDERGROUPINGINFO_CMD && key.nCmd <= ClassGirderGroupingInfo.UR_GIRDERGROUPINGINFO_MFD)		
						// GirderGroupingInfo 정보
					DumpUpdateGirderGroupingInfo(key, pViewBuff);	
				else if(key.nCmd >= ClassFootingBeamGroupingInfo.UR_FOOTINGBEAMGROUPINGINFO_CMD && key.nCmd <= ClassFootingBeamGroupingInfo.UR_FOOTINGBEAMGROUPINGINFO_MFD)		
						// FootingBeamGroupingInfo 정보
					DumpUpdateFootingBeamGroupingInfo(key, pViewBuff);
				else if(key.nCmd >= ClassFootingGirderGroupingInfo.UR_FOOTINGGIRDERGROUPINGINFO_CMD && key.nCmd <= ClassFootingGirderGroupingInfo.UR_FOOTINGGIRDERGROUPINGINFO_MFD)		
						// FootingGirderGroupingInfo 정보
					DumpUpdateFootingGirderGroupingInfo(key, pViewBuff);		
				else if(key.nCmd >= ClassWallGroupingInfo.UR_WALLGROUPINGINFO_CMD && key.nCmd <= ClassWallGroupingInfo.UR_WALLGROUPINGINFO_MFD)		
						// WallGroupingInfo 정보
					DumpUpdateWallGroupingInfo(key, pViewBuff);		
				else if(key.nCmd >= ClassIsoFootingGroupingInfo.UR_ISOFOOTINGGROUPINGINFO_CMD && key.nCmd <= ClassIsoFootingGroupingInfo.UR_ISOFOOTINGGROUPINGINFO_MFD)		
						// IsoFootingGroupingInfo 정보
					DumpUpdateIsoFootingGroupingInfo(key, pViewBuff);
				else if(key.nCmd >= ClassBraceGroupingInfo.UR_BRACEGROUPINGINFO_CMD && key.nCmd <= ClassBraceGroupingInfo.UR_BRACEGROUPINGINFO_MFD)		
						// BraceGroupingInfo 정보
					DumpUpdateBraceGroupingInfo(key, pViewBuff);		
				else if(key.nCmd >= ClassColumnLine.UR_COLUMNLINE_CMD && key.nCmd <= ClassColumnLine.UR_COLUMNLINE_MFD)		// ColumnLine 정보
					DumpUpdateColumnLine(key, pViewBuff);	
				else if(key.nCmd >= ClassWall.UR_WALL_CMD && key.nCmd <= ClassWall.UR_WALL_MFD)		// Wall 정보
					DumpUpdateWall(key, pViewBuff);
				else if(key.nCmd >= ClassBemEleForce.UR_BEMELEFORCE_CMD && key.nCmd <= ClassBemEleForce.UR_BEMELEFORCE_MFD)		// BemEleForce 정보
					DumpUpdateBemEleForce(key, pViewBuff);	
				else if(key.nCmd >= ClassColumnForce.UR_COLUMNFORCE_CMD && key.nCmd <= ClassColumnForce.UR_COLUMNFORCE_MFD)		// ColumnForce 정보
					DumpUpdateColumnForce(key, pViewBuff);
				else if(key.nCmd >= ClassBeamAs.UR_BEAMAS_CMD && key.nCmd <= ClassBeamAs.UR_BEAMAS_MFD)		// BeamAs 정보
					DumpUpdateBeamAs(key, pViewBuff);
				else if(key.nCmd >= ClassColumnAs.UR_COLUMNAS_CMD && key.nCmd <= ClassColumnAs.UR_COLUMNAS_MFD)		// ColumnAs정보
					DumpUpdateColumnAs(key, pViewBuff);
				else if(key.nCmd >= ClassBeamRebar.UR_BEAMREBAR_CMD && key.nCmd <= ClassBeamRebar.UR_BEAMREBAR_MFD)		// BeamRebar 정보
					DumpUpdateBeamRebar(key, pViewBuff);
				else if(key.nCmd >= ClassColumnRebar.UR_COLUMNREBAR_CMD && key.nCmd <= ClassColumnRebar.UR_COLUMNREBAR_MFD)		// ColumnRebar정보
					DumpUpdateColumnRebar(key, pViewBuff);
				else if(key.nCmd >= ClassBeamGenText.UR_BEAMGENTEXT_CMD && key.nCmd <= ClassBeamGenText.UR_BEAMGENTEXT_MFD)		// BeamGenText 정보
					DumpUpdateBeamGenText(key, pViewBuff);
				else if(key.nCmd >= ClassBeamLocText.UR_BEAMLOCTEXT_CMD && key.nCmd <= ClassBeamLocText.UR_BEAMLOCTEXT_MFD)		// BeamLocText 정보
					DumpUpdateBeamLocText(key, pViewBuff);
				else if(key.nCmd >= ClassColumnGenText.UR_COLUMNGENTEXT_CMD && key.nCmd <= ClassColumnGenText.UR_COLUMNGENTEXT_MFD)		// ColumnGenText 정보
					DumpUpdateColumnGenText(key, pViewBuff);
				else if(key.nCmd >= ClassColumnLocText.UR_COLUMNLOCTEXT_CMD && key.nCmd <= ClassColumnLocText.UR_COLUMNLOCTEXT_MFD)		// ColumnLocText 정보
					DumpUpdateColumnLocText(key, pViewBuff);
				else if(key.nCmd >= ClassThickness.UR_THICKNESS_CMD && key.nCmd <= ClassThickness.UR_THICKNESS_MFD)		// Thickness 정보
					DumpUpdateThickness(key, pViewBuff);
				else if(key.nCmd >= ClassOpening.UR_OPENING_CMD && key.nCmd <= ClassOpening.UR_OPENING_MFD)		// Opening 정보
					DumpUpdateOpening(key, pViewBuff);
				else if(key.nCmd >= ClassBraceAs.UR_BRACEAS_CMD && key.nCmd <= ClassBraceAs.UR_BRACEAS_MFD)		// BraceAs 정보
					DumpUpdateBraceAs(key, pViewBuff);
				else if(key.nCmd >= ClassBraceRebar.UR_BRACEREBAR_CMD && key.nCmd <= ClassBraceRebar.UR_BRACEREBAR_MFD)		// BraceRebar 정보
					DumpUpdateBraceRebar(key, pViewBuff);
			}
		}
		// 점정보 Update Dump 
		protected void DumpUpdatePont(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
		{
			// Each dump method follows the same shape. It reads the buffered record for the
			// command, prints it, and then looks up the same key through a class connected to the
			// buffer's database.
			int nViewType=0;
            // pont receives the buffered record, and dbpont only serves as the holder whose m_data
            // Get fills by ref. All three objects are new on every call, so nothing carries from
            // one entry to the next except through the static ...New fields.
            DataPont pont = new DataPont();
            DataPont dbpont = new DataPont();
            // A lookup object is built per entry. Each dump therefore runs against the database of
            // the buffer it was given, even when successive events carry different buffers.
            ClassPont classPont = new ClassPont();
            // The lookup class must be connected to the buffer's own database so the "DB" line
            // reflects the model this buffer belongs to.
            classPont.ConnectToDB(pViewBuff.GetDataBase());
			// The branches test exact codes. A code inside the point range that equals none of
			// ADD, DEL, MFD or MFS passes UpdateBuffer's range test but matches no branch here, so
			// it prints nothing, although the lookup object was already connected.
			if(CmdKey.nCmd == ClassPont.UR_PONT_ADD)
			{
				// GetData fills the fields of the object it is handed, which is why pont is
				// allocated above. The key comes back in m_key and the coordinates in m_data.
				pViewBuff.GetData(CmdKey, pont);
				// Worked example: an add of point 12 at (3.5, 7) prints "Point Add : 12(3.5, 7)".
				// Unlike the other dumps, the point layout writes X and Y itself instead of
				// calling m_data.ToString(), and it ends with a newline, so the DB row starts on
				// its own line.
				DebugOut.INSTANCE.DbgOut("Point Add : {0}({1}, {2})\n",pont.m_key, pont.m_data.X, pont.m_data.Y);
                // Get returns false when the key has no stored record. This is expected on a
                // before-pass for an add, or an after-pass for a delete.
                if (classPont.Get(pont.m_key, ref dbpont.m_data))
                    DebugOut.INSTANCE.DbgOut("DB : {0}({1}, {2})\n", pont.m_key, dbpont.m_data.X, dbpont.m_data.Y);
                else
                    DebugOut.INSTANCE.DbgOut("DB : no point for {0}\n", pont.m_key);
				nViewType |= 0x01;
			}
			else if(CmdKey.nCmd == ClassPont.UR_PONT_DEL)
			{
				// Delete reads into the same pont local as add. The branches exclude each other,
				// so the two never share a call.
				pViewBuff.GetData(CmdKey, pont);
				DebugOut.INSTANCE.DbgOut("Point Delete : {0}({1}, {2})\n", pont.m_key, pont.m_data.X, pont.m_data.Y);
                // The DB row for a delete uses the same key(X, Y) layout as the entry row, so the
                // buffered and stored coordinates can be compared field by field.
                if (classPont.Get(pont.m_key, ref dbpont.m_data))
                    DebugOut.INSTANCE.DbgOut("DB : {0}({1}, {2})\n", pont.m_key, dbpont.m_data.X, dbpont.m_data.Y);
                else
                    DebugOut.INSTANCE.DbgOut("DB : no point for {0}\n", pont.m_key);
				nViewType |= 0x02;
			}
			else if(CmdKey.nCmd == ClassPont.UR_PONT_MFD)
			{
				// A modify arrives as two entries. MFD carries the new value and is stashed in the
				// static pontNew without printing. The MFS entry that follows prints old -> new
				// using it, so MFD must come before its MFS in the buffer.
				pViewBuff.GetData(CmdKey, pontNew);
				// Returning here also skips the Get lookup, so a modify queries the database once,
				// on its MFS entry, rather than twice.
				return;			
			}
			else if(CmdKey.nCmd == ClassPont.UR_PONT_MFS)
			{
				// The MFS entry holds the old value. The new value shown beside it is whatever the
				// last MFD stored in pontNew.
				pViewBuff.GetData(CmdKey, pont);
                // Worked example: if the MFD entry held 5(10, 0) and this MFS entry holds 5(0, 0),
                // the row reads "Point Modify : 5(0, 0) -> 5(10, 0)", with the old value on the
                // left and the new value on the right.
                DebugOut.INSTANCE.DbgOut("Point Modify : {0}({1}, {2}) -> {3}({4}, {5})\n",
                    pont.m_key, pont.m_data.X, pont.m_data.Y, pontNew.m_key, pontNew.m_data.X, pontNew.m_data.Y);
                // The stored record is looked up under the old key. If the modify changed the key,
                // this can report no point even though the new key exists.
                if (classPont.Get(pont.m_key, ref dbpont.m_data))
                    DebugOut.INSTANCE.DbgOut("DB : {0}({1}, {2})\n",
                        pont.m_key, dbpont.m_data.X, dbpont.m_data.Y);
                else
                    DebugOut.INSTANCE.DbgOut("DB : no point for {0}\n", pont.m_key);
			}
			return;
		}
	
		// 선분정보 Update Dump 
		protected void DumpUpdateLine(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
		{
			int nViewType=0;
            // line and dbLine live only for this call. The new side of a modify is carried instead
            // by the static lineNew, which is filled on an earlier call.
            DataLine line = new DataLine();
            DataLine dbLine = new DataLine();
            ClassLine classLine = new ClassLine();
            // Same pattern as DumpUpdatePont: add and delete print directly, and MFD and MFS pair
            // through a static field.
            classLine.ConnectToDB(pViewBuff.GetDataBase());
			// "Line Add : " and the six-space "      DB : " below both put their colon at
			// character index 9, which is what lines the DB text up under the entry text.
			if(CmdKey.nCmd == ClassLine.UR_LINE_ADD)
			{
				// GetData fills line from the entry that CmdKey names, and the key read here
				// drives the Get lookup that follows.
				pViewBuff.GetData(CmdKey, line);
                // No trailing newline here. The following "DB" line is padded to line up under
                // this entry.
                DebugOut.INSTANCE.DbgOut("Line Add : {0}({1})", line.m_key, line.m_data.ToString());
                if (classLine.Get(line.m_key, ref dbLine.m_data))
                    DebugOut.INSTANCE.DbgOut("      DB : {0}({1})\n", line.m_key, dbLine.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("      DB : no line for {0}\n", line.m_key);
				nViewType |= 0x01;
			}
			else if(CmdKey.nCmd == ClassLine.UR_LINE_DEL)
			{
                pViewBuff.GetData(CmdKey, line);
                // "Line Delete" and "Line Modify" are 11 characters long, so their DB prefixes use
                // nine spaces. "         DB : " then places its colon at index 12, the same as
                // "Line Delete : ".
                DebugOut.INSTANCE.DbgOut("Line Delete : {0}({1})", line.m_key, line.m_data.ToString());
                if (classLine.Get(line.m_key, ref dbLine.m_data))
                    DebugOut.INSTANCE.DbgOut("         DB : {0}({1})\n", line.m_key, dbLine.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("         DB : no line for {0}\n", line.m_key);
				nViewType |= 0x02;
			}
			else if(CmdKey.nCmd == ClassLine.UR_LINE_MFD)
			{
				// Stashes the new line for the following MFS entry. Nothing is printed for MFD.
				pViewBuff.GetData(CmdKey, lineNew);
				// The MFD branch ends without a lookup, so for this entry the connected classLine
				// is never queried.
				return;			
			}
			else if(CmdKey.nCmd == ClassLine.UR_LINE_MFS)
			{
				pViewBuff.GetData(CmdKey, line);
                DebugOut.INSTANCE.DbgOut("Line Modify : {0}({1}) -> {2}({3})", line.m_key, line.m_data.ToString(), lineNew.m_key, lineNew.m_data.ToString());
                // Get writes into dbLine.m_data through ref and leaves line untouched, so the
                // buffered and stored values print from separate objects.
                if (classLine.Get(line.m_key, ref dbLine.m_data))
                    DebugOut.INSTANCE.DbgOut("         DB : {0}({1})\n", line.m_key, dbLine.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("         DB : no line for {0}\n", line.m_key);
			}
			return;
		}
		// 격점정보 Update Dump 
		protected void DumpUpdateNode(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
		{
			int nViewType=0;
            // node receives each buffered entry and dbnode the stored copy. Keeping them apart
            // means the entry row and the DB row print from different objects.
            DataNode node = new DataNode();
            DataNode dbnode = new DataNode();
            ClassNode classNode = new ClassNode();
            // Same add, delete and modify pattern as DumpUpdatePont, keyed on node.
            classNode.ConnectToDB(pViewBuff.GetDataBase());
			// Node rows use the same widths as the line rows: six spaces under the 8-character
			// "Node Add" and nine under the 11-character "Node Delete" and "Node Modify", so each
			// colon falls in the same column as the one above it.
			if(CmdKey.nCmd == ClassNode.UR_NODE_ADD)
			{
				pViewBuff.GetData(CmdKey, node);
                DebugOut.INSTANCE.DbgOut("Node Add : {0}({1})", node.m_key, node.m_data.ToString());
                if (classNode.Get(node.m_key, ref dbnode.m_data))
                    DebugOut.INSTANCE.DbgOut("      DB : {0}({1})\n", node.m_key, dbnode.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("      DB : no point for {0}\n", node.m_key);
				nViewType |= 0x01;
			}
			else if(CmdKey.nCmd == ClassNode.UR_NODE_DEL)
			{
                // As with add, the record is read first so that its key is available for the
                // lookup below.
                pViewBuff.GetData(CmdKey, node);
                DebugOut.INSTANCE.DbgOut("Node Delete : {0}({1})", node.m_key, node.m_data.ToString());
                if (classNode.Get(node.m_key, ref dbnode.m_data))
                    DebugOut.INSTANCE.DbgOut("         DB : {0}({1})\n", node.m_key, dbnode.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("         DB : no point for {0}\n", node.m_key);
				nViewType |= 0x02;
			}
			else if(CmdKey.nCmd == ClassNode.UR_NODE_MFD)
			{
				// The new node is kept in nodeNew until the matching MFS entry prints the change.
				pViewBuff.GetData(CmdKey, nodeNew);
				// No lookup runs for MFD. The next node MFS entry in the walk prints the pair.
				return;			
			}
			else if(CmdKey.nCmd == ClassNode.UR_NODE_MFS)
			{
                pViewBuff.GetData(CmdKey, node);
                // The arrow sits between the old record, read into node, and the record that
                // nodeNew has held since the last node MFD. Both halves are printed through
                // m_data.ToString().
                DebugOut.INSTANCE.DbgOut("Node Modify : {0}({1}) -> {2}({3})", node.m_key, node.m_data.ToString(), nodeNew.m_key, nodeNew.m_data.ToString());
                // Worked example: an MFS for node 6 that finds a stored record prints "Node Modify
                // : 6(old) -> 6(new)" followed by "         DB : 6(stored)".
                if (classNode.Get(node.m_key, ref dbnode.m_data))
                    DebugOut.INSTANCE.DbgOut("         DB : {0}({1})\n", node.m_key, dbnode.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("         DB : no point for {0}\n", node.m_key);
			}
			return;
		}
		// 층정보 Update Dump 
		protected void DumpUpdateFloor(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
		{
			int nViewType=0;
            // floor, dbFloor and classFloor are created per entry. Only floorNew outlives the
            // call.
            DataFloor floor = new DataFloor();
            DataFloor dbFloor = new DataFloor();
            ClassFloor classFloor = new ClassFloor();
            // Same pattern as the other dumps. An add is labelled "Set" in the trace.
            classFloor.ConnectToDB(pViewBuff.GetDataBase());
			// "Floor Set" is 9 characters, so "Floor Set : " has its colon at index 10, matching
			// the seven-space "       DB : " prefix below it.
			if(CmdKey.nCmd == ClassFloor.UR_FLOOR_ADD)
			{
				pViewBuff.GetData(CmdKey, floor);
                DebugOut.INSTANCE.DbgOut("Floor Set : ID = {0}, {1}", floor.m_key, floor.m_data.ToString());
                if (classFloor.Get(floor.m_key, ref dbFloor.m_data))
                    DebugOut.INSTANCE.DbgOut("       DB : ID = {0}, {1}\n", floor.m_key, dbFloor.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("       DB : no floor data for {0}\n", floor.m_key);
				nViewType |= 0x01;
			}
			else if(CmdKey.nCmd == ClassFloor.UR_FLOOR_DEL)
			{
                pViewBuff.GetData(CmdKey, floor);
                // "Floor Delete" is 12 characters and its DB rows use ten spaces, so both colons
                // fall at index 13.
                DebugOut.INSTANCE.DbgOut("Floor Delete : ID = {0}, {1}", floor.m_key, floor.m_data.ToString());
                if (classFloor.Get(floor.m_key, ref dbFloor.m_data))
                    DebugOut.INSTANCE.DbgOut("          DB : ID = {0}, {1}\n", floor.m_key, dbFloor.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("          DB : no floor data for {0}\n", floor.m_key);
				nViewType |= 0x02;
			}
			else if(CmdKey.nCmd == ClassFloor.UR_FLOOR_MFD)
			{
				// The new floor is kept in floorNew until the matching MFS entry prints the
				// change.
				pViewBuff.GetData(CmdKey, floorNew);
				// The early return leaves floorNew filled and prints nothing. The next floor MFS
				// pairs with it whatever key that MFS carries, because no key comparison is made.
				return;			
			}
			else if(CmdKey.nCmd == ClassFloor.UR_FLOOR_MFS)
			{
				pViewBuff.GetData(CmdKey, floor);
                // "Floor Data Modify" is 17 characters and the DB rows under it use fifteen
                // spaces, which puts both colons at index 18. Worked example: floor 2 prints
                // "Floor Data Modify : ID = 2, a -> ID = 2, b".
                DebugOut.INSTANCE.DbgOut("Floor Data Modify : ID = {0}, {1} -> ID = {2}, {3}", floor.m_key, floor.m_data.ToString(), 
                    floorNew.m_key, floorNew.m_data.ToString());
                // Worked example for a missing record: if no floor is stored under key 2, the row
                // reads "               DB : no floor data for 2".
                if (classFloor.Get(floor.m_key, ref dbFloor.m_data))
                    DebugOut.INSTANCE.DbgOut("               DB : ID = {0}, {1}\n", floor.m_key, dbFloor.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("               DB : no floor data for {0}\n", floor.m_key);
			}
			return;
		}
		// 층축정보 Update Dump 
		protected void DumpUpdateAxis(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
		{
            // Axis output is formatted into detail first, and detail is reassigned before each
            // DbgOut call, so it never carries text from one branch into another.
            DataAxis axis = new DataAxis();
            DataAxis dbAxis = new DataAxis();
            ClassAxis classAxis = new ClassAxis();
            // Same pattern as the other dumps. The text is built with string.Format first and then
            // passed to DbgOut as a finished string.
            classAxis.ConnectToDB(pViewBuff.GetDataBase());
			string detail;
			// "Axis Add : " and the six-space "      DB : " prefix both put their colon at index
			// 9.
			if(CmdKey.nCmd == ClassAxis.UR_AXIS_ADD)
			{
				pViewBuff.GetData(CmdKey, axis);
                // string.Format resolves {0} and {1} here, so DbgOut receives finished text rather
                // than a format with arguments.
                detail = string.Format("Axis Add : ID = {0}, {1}", axis.m_key, axis.m_data.ToString());
				// detail is already formatted. Any braces that m_data.ToString() puts into it
				// reach DbgOut as literal text.
				DebugOut.INSTANCE.DbgOut(detail);
                if (classAxis.Get(axis.m_key, ref dbAxis.m_data))
                {
                    detail = string.Format("      DB : ID = {0}, {1}\n", axis.m_key, dbAxis.m_data.ToString());
                    DebugOut.INSTANCE.DbgOut(detail);
                }
                else
                    DebugOut.INSTANCE.DbgOut("      DB : no axis for {0}\n", axis.m_key);
			}
			else if(CmdKey.nCmd == ClassAxis.UR_AXIS_DEL)
			{
                pViewBuff.GetData(CmdKey, axis);
                // String.Format and string.Format name the same method, because string is the C#
                // alias of System.String. This branch formats exactly like the add branch.
                detail = String.Format("Axis Delete : ID = {0}, {1}", axis.m_key, axis.m_data.ToString());
                DebugOut.INSTANCE.DbgOut(detail);
                if (classAxis.Get(axis.m_key, ref dbAxis.m_data))
                {
                    detail = String.Format("         DB : ID = {0}, {1}\n", axis.m_key, dbAxis.m_data.ToString());
                    DebugOut.INSTANCE.DbgOut(detail);
                }
                else
                    DebugOut.INSTANCE.DbgOut("         DB : no axis for {0}\n", axis.m_key);
			}
			else if(CmdKey.nCmd == ClassAxis.UR_AXIS_MFD)
			{
				// The new axis is kept in axisNew until the matching MFS entry prints the change.
				pViewBuff.GetData(CmdKey, axisNew);
				// Nothing is printed and no lookup is made for MFD. axisNew keeps this record
				// until the next axis MFS.
				return;			
			}
			else if(CmdKey.nCmd == ClassAxis.UR_AXIS_MFS)
			{
                pViewBuff.GetData(CmdKey, axis);
                // The modify entry spans two lines: old on the first, new on the second after
                // "->".
                detail = String.Format("Axis Modify : ID = {0}, {1}\n", axis.m_key, axis.m_data.ToString());
                // The second row begins with ten spaces, which puts "->" at indices 10 and 11 and
                // its colon at 12, directly under the colon of "Axis Modify : ". Worked example
                // for axis 3: "Axis Modify : ID = 3, a", then "          ->: ID = 3, b".
                detail += String.Format("          ->: ID = {0}, {1}", axisNew.m_key, axisNew.m_data.ToString());
                // Both rows go out in one DbgOut call, so nothing else this method writes can fall
                // between the old row and the new row.
                DebugOut.INSTANCE.DbgOut(detail);
                if (classAxis.Get(axis.m_key, ref dbAxis.m_data))
                {
                    // On success the DB row goes through the same pre-formatted path as the entry
                    // rows. On failure the message is instead formatted by DbgOut from its
                    // arguments.
                    detail = String.Format("         DB : ID = {0}, {1}", axis.m_key, dbAxis.m_data.ToString());
                    DebugOut.INSTANCE.DbgOut(detail);
                }
                else
                    DebugOut.INSTANCE.DbgOut("         DB : no axis for {0}\n", axis.m_key);
			}
			return;
		}
		// Bar단면번호정보 Update Dump 
		protected void DumpUpdateBarSection(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
		{
            // barsec receives the buffered record and dbBarsec the stored one. Both are discarded
            // when the call returns.
            DataBarSection barsec = new DataBarSection();
            DataBarSection dbBarsec = new DataBarSection();
            ClassBarSection classBarSection = new ClassBarSection();
            // Same pattern as the other dumps, keyed on bar section.
            classBarSection.ConnectToDB(pViewBuff.GetDataBase());
			string detail;
			// "BarSection Add" is 14 characters, and the twelve-space DB prefix puts both colons
			// at index 15.
			if(CmdKey.nCmd == ClassBarSection.UR_BARSECTION_ADD)
			{
				pViewBuff.GetData(CmdKey, barsec);
                DebugOut.INSTANCE.DbgOut("BarSection Add : ID = {0}, {1}", barsec.m_key, barsec.m_data.ToString());
                if (classBarSection.Get(barsec.m_key, ref dbBarsec.m_data))
                    DebugOut.INSTANCE.DbgOut("            DB : ID = {0}, {1}\n", barsec.m_key, dbBarsec.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("            DB : no bar section for {0}\n", barsec.m_key);
			}
			else if(CmdKey.nCmd == ClassBarSection.UR_BARSECTION_DEL)
			{
                pViewBuff.GetData(CmdKey, barsec);
                // "BarSection Delete" is 17 characters, and the fifteen-space DB prefix puts both
                // colons at index 18.
                DebugOut.INSTANCE.DbgOut("BarSection Delete : ID = {0}, {1}", barsec.m_key, barsec.m_data.ToString());
                if (classBarSection.Get(barsec.m_key, ref dbBarsec.m_data))
                    DebugOut.INSTANCE.DbgOut("               DB : ID = {0}, {1}\n", barsec.m_key, dbBarsec.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("               DB : no bar section for {0}\n", barsec.m_key);
			}
			else if(CmdKey.nCmd == ClassBarSection.UR_BARSECTION_MFD)
			{
				// The new bar section is kept in barsecNew until the matching MFS entry prints the
				// change.
				pViewBuff.GetData(CmdKey, barsecNew);
				// MFD only fills barsecNew. The following MFS prints it and performs the single
				// lookup for the pair.
				return;			
			}
			else if(CmdKey.nCmd == ClassBarSection.UR_BARSECTION_MFS)
			{
                pViewBuff.GetData(CmdKey, barsec);
                // The format string is split across two lines, and placeholders {2} and {3} on the
                // second line refer to the new value.
                detail =        "BarSection Modify : ID = {0}, {1}\n";
                detail +=       "                 -> ID = {2}, {3}";
                // Unlike the axis dump, formatting is left to DbgOut here. One format string with
                // four placeholders receives the old key and text as {0} and {1}, and the new key
                // and text as {2} and {3}. The arrow row's 17 spaces put ">" at index 18, under
                // the colon of the first row.
                DebugOut.INSTANCE.DbgOut(detail, barsec.m_key, barsec.m_data.ToString(), barsecNew.m_key, barsecNew.m_data.ToString());
                // Worked example: section 8 prints "BarSection Modify : ID = 8, a", then the arrow
                // row "-> ID = 8, b", then the DB row for key 8.
                if (classBarSection.Get(barsec.m_key, ref dbBarsec.m_data))
				    DebugOut.INSTANCE.DbgOut("               DB : ID = {0}, {1}\n",
                        barsec.m_key, dbBarsec.m_data.ToString());
				else
					DebugOut.INSTANCE.DbgOut("               DB : no bar section for {0}\n", barsec.m_key);
			}
			return;
		}
        // 재료번호정보 Update Dump 
        protected void DumpUpdateMaterial(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // material and dbMaterial are separate, so the stored record read by Get cannot
            // overwrite the buffered one before both are printed.
            DataMaterial material = new DataMaterial();
            DataMaterial dbMaterial = new DataMaterial();
            ClassMaterial classMaterial = new ClassMaterial();
            // Same pattern as the other dumps, keyed on material.
            classMaterial.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            // Only these four exact codes produce output. Any other code in the material range
            // reaches this method and returns silently after connecting.
            if (CmdKey.nCmd == ClassMaterial.UR_MATERIAL_ADD)
            {
                pViewBuff.GetData(CmdKey, material);
                DebugOut.INSTANCE.DbgOut("Material Add : ID = {0}, {1}", material.m_key, material.m_data.ToString());
                if (classMaterial.Get(material.m_key, ref dbMaterial.m_data))
                    DebugOut.INSTANCE.DbgOut("            DB : ID = {0}, {1}\n", material.m_key, dbMaterial.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("            DB : no bar section for {0}\n", material.m_key);
            }
            else if (CmdKey.nCmd == ClassMaterial.UR_MATERIAL_DEL)
            {
                pViewBuff.GetData(CmdKey, material);
                DebugOut.INSTANCE.DbgOut("Material Delete : ID = {0}, {1}", material.m_key, material.m_data.ToString());
                // The lookup uses the key read from the buffer in the line before, so GetData must
                // run first for the key to be set.
                if (classMaterial.Get(material.m_key, ref dbMaterial.m_data))
                    DebugOut.INSTANCE.DbgOut("               DB : ID = {0}, {1}\n", material.m_key, dbMaterial.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("               DB : no material for {0}\n", material.m_key);
            }
            else if (CmdKey.nCmd == ClassMaterial.UR_MATERIAL_MFD)
            {
                // The new material is kept in materialNew until the matching MFS entry prints the
                // change.
                pViewBuff.GetData(CmdKey, materialNew);
                // This exit also skips the lookup. The stored material is shown once, under the
                // MFS row of the same modify.
                return;
            }
            else if (CmdKey.nCmd == ClassMaterial.UR_MATERIAL_MFS)
            {
                pViewBuff.GetData(CmdKey, material);
                detail = "Material Modify : ID = {0}, {1}\n";
                detail += "                 -> ID = {2}, {3}";
                // As in the bar section dump, format and arguments travel separately. DbgOut fills
                // {0} through {3}, so the old record's values appear on the first row and
                // materialNew's values appear on the arrow row.
                DebugOut.INSTANCE.DbgOut(detail, material.m_key, material.m_data.ToString(), materialNew.m_key, materialNew.m_data.ToString());
                if (classMaterial.Get(material.m_key, ref dbMaterial.m_data))
                    DebugOut.INSTANCE.DbgOut("               DB : ID = {0}, {1}\n",
                        material.m_key, dbMaterial.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("               DB : no material for {0}\n", material.m_key);
            }
            return;
        }
        // 보요소정보 Update Dump 
        protected void DumpUpdateBemEle(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // beamele is the buffered record, dbBeamele the holder for the stored one, and
            // classBemele the lookup. All three are rebuilt for every entry.
            DataBemEle beamele = new DataBemEle();
            DataBemEle dbBeamele = new DataBemEle();
            ClassBemEle classBemele = new ClassBemEle();
            // Same pattern as the other dumps, keyed on beam element.
            classBemele.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            // "Beam element Add" is 16 characters, and its fourteen-space DB prefix puts both
            // colons at index 17.
            if (CmdKey.nCmd == ClassBemEle.UR_BEMELE_ADD)
            {
                pViewBuff.GetData(CmdKey, beamele);
                DebugOut.INSTANCE.DbgOut("Beam element Add : ID = {0}, {1}", beamele.m_key, beamele.m_data.ToString());
                if (classBemele.Get(beamele.m_key, ref dbBeamele.m_data))
                    DebugOut.INSTANCE.DbgOut("              DB : ID = {0}, {1}\n", beamele.m_key, dbBeamele.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("              DB : no beam element for {0}\n", beamele.m_key);
            }
            else if (CmdKey.nCmd == ClassBemEle.UR_BEMELE_DEL)
            {
                pViewBuff.GetData(CmdKey, beamele);
                // "Beam element Delete" is 19 characters, and the seventeen-space DB prefix keeps
                // the colon at index 20 on both rows.
                DebugOut.INSTANCE.DbgOut("Beam element Delete : ID = {0}, {1}", beamele.m_key, beamele.m_data.ToString());
                if (classBemele.Get(beamele.m_key, ref dbBeamele.m_data))
                    DebugOut.INSTANCE.DbgOut("                 DB : ID = {0}, {1}\n", beamele.m_key, dbBeamele.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                 DB : no beam element for {0}\n", beamele.m_key);
            }
            else if (CmdKey.nCmd == ClassBemEle.UR_BEMELE_MFD)
            {
                // The new beam element is kept in bemEleNew until the matching MFS entry prints
                // the change.
                pViewBuff.GetData(CmdKey, bemEleNew);
                // The modify's new half is stored and the call ends. Printing waits for the MFS
                // entry that follows.
                return;
            }
            else if (CmdKey.nCmd == ClassBemEle.UR_BEMELE_MFS)
            {
                pViewBuff.GetData(CmdKey, beamele);
                detail = "Beam element Modify : ID = {0}, {1}\n";
                detail += "                   -> ID = {2}, {3}";
                // The arrow row's 19 spaces put ">" at index 20, under the colon of "Beam element
                // Modify : ". Worked example: element 11 prints its old text on the first row and
                // bemEleNew's text after "-> ID = 11" on the second.
                DebugOut.INSTANCE.DbgOut(detail, beamele.m_key, beamele.m_data.ToString(), bemEleNew.m_key, bemEleNew.m_data.ToString());
                if (classBemele.Get(beamele.m_key, ref dbBeamele.m_data))
                    DebugOut.INSTANCE.DbgOut("                 DB : ID = {0}, {1}\n",
                        beamele.m_key, dbBeamele.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                 DB : no beam element for {0}\n", beamele.m_key);
            }
            return;
        }
        
        /// <summary>
        /// Column update dump. It follows the same add, delete and modify pattern as the other
        /// dumps.
        /// </summary>
        protected void DumpUpdateColumn(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // column holds the buffered record and dbColumn the stored one. Only columnNew
            // survives between calls.
            DataColumn column = new DataColumn();
            DataColumn dbColumn = new DataColumn();
            ClassColumn classColumn = new ClassColumn();
            // The connection must be made before any Get below. Each call connects its own new
            // ClassColumn to the buffer's database.
            classColumn.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            // The branches test exact codes, so an in-range code that matches none of them ends
            // the call with no output.
            if (CmdKey.nCmd == ClassColumn.UR_COLUMN_ADD)
            {
                pViewBuff.GetData(CmdKey, column);
                DebugOut.INSTANCE.DbgOut("Column Add : ID = {0}, {1}", column.m_key, column.m_data.ToString());
                if (classColumn.Get(column.m_key, ref dbColumn.m_data))
                    DebugOut.INSTANCE.DbgOut("        DB : ID = {0}, {1}\n", column.m_key, dbColumn.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("        DB : no column for {0}\n", column.m_key);
            }
            else if (CmdKey.nCmd == ClassColumn.UR_COLUMN_DEL)
            {
                pViewBuff.GetData(CmdKey, column);
                // "Column Delete" is 13 characters and its DB prefix has eleven spaces, so both
                // colons fall at index 14.
                DebugOut.INSTANCE.DbgOut("Column Delete : ID = {0}, {1}", column.m_key, column.m_data.ToString());
                if (classColumn.Get(column.m_key, ref dbColumn.m_data))
                    DebugOut.INSTANCE.DbgOut("           DB : ID = {0}, {1}\n", column.m_key, dbColumn.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("           DB : no column for {0}\n", column.m_key);
            }
            else if (CmdKey.nCmd == ClassColumn.UR_COLUMN_MFD)
            {
                // The new column is kept in columnNew until the matching MFS entry prints the
                // change.
                pViewBuff.GetData(CmdKey, columnNew);
                // No output and no lookup for MFD. The stored column is read once, when the MFS
                // half arrives.
                return;
            }
            else if (CmdKey.nCmd == ClassColumn.UR_COLUMN_MFS)
            {
                pViewBuff.GetData(CmdKey, column);
                detail = "Column Modify : ID = {0}, {1}\n";
                // Thirteen leading spaces put ">" at index 14, under the colon of "Column Modify :
                // ".
                detail += "             -> ID = {2}, {3}";
                DebugOut.INSTANCE.DbgOut(detail, column.m_key, column.m_data.ToString(), columnNew.m_key, columnNew.m_data.ToString());
                // Worked example: for column 20, the two-row modify text is followed by "
                // DB : ID = 20, ..." when a record is stored, or by "           DB : no column for
                // 20" when none is.
                if (classColumn.Get(column.m_key, ref dbColumn.m_data))
                    DebugOut.INSTANCE.DbgOut("           DB : ID = {0}, {1}\n",
                        column.m_key, dbColumn.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("           DB : no column for {0}\n", column.m_key);
            }
            return;
        }
        // 보요소힘정보 Update Dump 
        protected void DumpUpdateBemEleForce(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // BemEleForce is the local holding the buffered record. The capitalized local name
            // differs from the static bemeleForceNew, which holds the MFD half.
            DataBemEleForce BemEleForce = new DataBemEleForce();
            DataBemEleForce dbBemEleForce = new DataBemEleForce();
            ClassBemEleForce classBemEleForce = new ClassBemEleForce();
            // Same pattern as the other dumps, keyed on beam element force.
            classBemEleForce.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            // "BeamEle Force Add" is 17 characters, and the fifteen-space DB prefix puts both
            // colons at index 18.
            if (CmdKey.nCmd == ClassBemEleForce.UR_BEMELEFORCE_ADD)
            {
                pViewBuff.GetData(CmdKey, BemEleForce);
                DebugOut.INSTANCE.DbgOut("BeamEle Force Add : ID = {0}, {1}", BemEleForce.m_key, BemEleForce.m_data.ToString());
                if (classBemEleForce.Get(BemEleForce.m_key, ref dbBemEleForce.m_data))
                    DebugOut.INSTANCE.DbgOut("               DB : ID = {0}, {1}\n", BemEleForce.m_key, dbBemEleForce.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("               DB : no beamele force for {0}\n", BemEleForce.m_key);
            }
            else if (CmdKey.nCmd == ClassBemEleForce.UR_BEMELEFORCE_DEL)
            {
                pViewBuff.GetData(CmdKey, BemEleForce);
                // "BeamEle Force Delete" is 20 characters, and eighteen spaces before "DB" put
                // both colons at index 21.
                DebugOut.INSTANCE.DbgOut("BeamEle Force Delete : ID = {0}, {1}", BemEleForce.m_key, BemEleForce.m_data.ToString());
                if (classBemEleForce.Get(BemEleForce.m_key, ref dbBemEleForce.m_data))
                    DebugOut.INSTANCE.DbgOut("                  DB : ID = {0}, {1}\n", BemEleForce.m_key, dbBemEleForce.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                  DB : no beamele force for {0}\n", BemEleForce.m_key);
            }
            else if (CmdKey.nCmd == ClassBemEleForce.UR_BEMELEFORCE_MFD)
            {
                // The new force record is kept in bemeleForceNew until the matching MFS entry
                // prints the change.
                pViewBuff.GetData(CmdKey, bemeleForceNew);
                // The MFD record stays in bemeleForceNew. No DB row is written for this half of
                // the modify.
                return;
            }
            else if (CmdKey.nCmd == ClassBemEleForce.UR_BEMELEFORCE_MFS)
            {
                pViewBuff.GetData(CmdKey, BemEleForce);
                detail = "BeamEle Force Modify : ID = {0}, {1}\n";
                detail += "                    -> ID = {2}, {3}";
                // The arrow row starts with 20 spaces, which puts ">" at index 21 under the colon
                // above. DbgOut receives the old key and text as {0} and {1} and the new ones as
                // {2} and {3}.
                DebugOut.INSTANCE.DbgOut(detail, BemEleForce.m_key, BemEleForce.m_data.ToString(), bemeleForceNew.m_key, bemeleForceNew.m_data.ToString());
                if (classBemEleForce.Get(BemEleForce.m_key, ref dbBemEleForce.m_data))
                    DebugOut.INSTANCE.DbgOut("                  DB : ID = {0}, {1}\n",
                        BemEleForce.m_key, dbBemEleForce.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                  DB : no beamele force for {0}\n", BemEleForce.m_key);
            }
            return;
        }


        // 보요소-지점 span 정보 Update Dump 
        protected void DumpUpdateBemSpan(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // BemSpan and dbBemSpan are new per entry, so a record read for one key never shows up
            // under another.
            DataBemSpan BemSpan = new DataBemSpan();
            DataBemSpan dbBemSpan = new DataBemSpan();
            ClassBemSpan classBemSpan = new ClassBemSpan();
            // Same pattern as the other dumps, keyed on beam span.
            classBemSpan.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            // "BemSpan Add" is 11 characters, and the nine-space DB prefix puts both colons at
            // index 12.
            if (CmdKey.nCmd == ClassBemSpan.UR_BEMSPAN_ADD)
            {
                pViewBuff.GetData(CmdKey, BemSpan);
                DebugOut.INSTANCE.DbgOut("BemSpan Add : ID = {0}, {1}", BemSpan.m_key, BemSpan.m_data.ToString());
                if (classBemSpan.Get(BemSpan.m_key, ref dbBemSpan.m_data))
                    DebugOut.INSTANCE.DbgOut("         DB : ID = {0}, {1}\n", BemSpan.m_key, dbBemSpan.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("         DB : no BemSpan in the floor for {0}\n", BemSpan.m_key);
            }
            else if (CmdKey.nCmd == ClassBemSpan.UR_BEMSPAN_DEL)
            {
                pViewBuff.GetData(CmdKey, BemSpan);
                // "BemSpan Delete" is 14 characters, and the twelve-space DB prefix puts both
                // colons at index 15.
                DebugOut.INSTANCE.DbgOut("BemSpan Delete : ID = {0}, {1}", BemSpan.m_key, BemSpan.m_data.ToString());
                if (classBemSpan.Get(BemSpan.m_key, ref dbBemSpan.m_data))
                    DebugOut.INSTANCE.DbgOut("            DB : ID = {0}, {1}\n", BemSpan.m_key, dbBemSpan.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("            DB : no BemSpan in the floor for {0}\n", BemSpan.m_key);
            }
            else if (CmdKey.nCmd == ClassBemSpan.UR_BEMSPAN_MFD)
            {
                // The new span is kept in bemspanNew until the matching MFS entry prints the
                // change.
                pViewBuff.GetData(CmdKey, bemspanNew);
                // Returning here keeps the span's new value in bemspanNew for the MFS entry and
                // skips the lookup.
                return;
            }
            else if (CmdKey.nCmd == ClassBemSpan.UR_BEMSPAN_MFS)
            {
                pViewBuff.GetData(CmdKey, BemSpan);
                detail = "BemSpan Modify : ID = {0}, {1}\n";
                detail += "              -> ID = {2}, {3}";
                // Fourteen leading spaces on the arrow row put ">" at index 15, under the colon of
                // "BemSpan Modify : ". Worked example: span 5 prints its old text on the first row
                // and bemspanNew's text on the second.
                DebugOut.INSTANCE.DbgOut(detail, BemSpan.m_key, BemSpan.m_data.ToString(), bemspanNew.m_key, bemspanNew.m_data.ToString());
                if (classBemSpan.Get(BemSpan.m_key, ref dbBemSpan.m_data))
                    DebugOut.INSTANCE.DbgOut("            DB : ID = {0}, {1}\n",
                        BemSpan.m_key, dbBemSpan.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("            DB : no BemSpan in the floor for {0}\n", BemSpan.m_key);
            }
            return;
        }
        /// <summary>
        /// ColumnGroupingInfo update dump. It follows the same add, delete and modify pattern as
        /// the other dumps.
        /// </summary>
        protected void DumpUpdateColumnGroupingInfo(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // ColumnGroupingInfo is a local with the same name as its class; in this scope the
            // name refers to the local, and the class's constants are reached through
            // ClassColumnGroupingInfo.
            DataColumnGroupingInfo ColumnGroupingInfo = new DataColumnGroupingInfo();
            DataColumnGroupingInfo dbColumnGroupingInfo = new DataColumnGroupingInfo();
            ClassColumnGroupingInfo classColumnGroupingInfo = new ClassColumnGroupingInfo();
            // A new lookup object is connected on every call, so each entry is checked against the
            // buffer's own database.
            classColumnGroupingInfo.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            // An in-range code matching none of the four branches leaves this method without
            // output.
            if (CmdKey.nCmd == ClassColumnGroupingInfo.UR_COLUMNGROUPINGINFO_ADD)
            {
                pViewBuff.GetData(CmdKey, ColumnGroupingInfo);
                DebugOut.INSTANCE.DbgOut("ColumnGroupingInfo Add : ID = {0}, {1}", ColumnGroupingInfo.m_key, ColumnGroupingInfo.m_data.ToString());
                // "ColumnGroupingInfo Add" is 22 characters, and the twenty-space DB prefix puts
                // both colons at index 23.
                if (classColumnGroupingInfo.Get(ColumnGroupingInfo.m_key, ref dbColumnGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                    DB : ID = {0}, {1}\n", ColumnGroupingInfo.m_key, dbColumnGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                    DB : no ColumnGroupingInfo in the floor for {0}\n", ColumnGroupingInfo.m_key);
            }
            else if (CmdKey.nCmd == ClassColumnGroupingInfo.UR_COLUMNGROUPINGINFO_DEL)
            {
                pViewBuff.GetData(CmdKey, ColumnGroupingInfo);
                DebugOut.INSTANCE.DbgOut("ColumnGroupingInfo Delete : ID = {0}, {1}", ColumnGroupingInfo.m_key, ColumnGroupingInfo.m_data.ToString());
                if (classColumnGroupingInfo.Get(ColumnGroupingInfo.m_key, ref dbColumnGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                       DB : ID = {0}, {1}\n", ColumnGroupingInfo.m_key, dbColumnGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                       DB : no ColumnGroupingInfo in the floor for {0}\n", ColumnGroupingInfo.m_key);
            }
            else if (CmdKey.nCmd == ClassColumnGroupingInfo.UR_COLUMNGROUPINGINFO_MFD)
            {
                // The new record is kept in columngroupinginfoNew until the matching MFS entry
                // prints the change.
                pViewBuff.GetData(CmdKey, columngroupinginfoNew);
                // The MFD half is stored without output. The stored record is looked up once, on
                // the MFS half.
                return;
            }
            else if (CmdKey.nCmd == ClassColumnGroupingInfo.UR_COLUMNGROUPINGINFO_MFS)
            {
                pViewBuff.GetData(CmdKey, ColumnGroupingInfo);
                detail = "ColumnGroupingInfo Modify : ID = {0}, {1}\n";
                detail += "                         -> ID = {2}, {3}";
                // The arrow row's 25 spaces put ">" at index 26, under the colon of
                // "ColumnGroupingInfo Modify : ". DbgOut fills {0}–{3} with the old key and text,
                // then the new key and text.
                DebugOut.INSTANCE.DbgOut(detail, ColumnGroupingInfo.m_key, ColumnGroupingInfo.m_data.ToString(), columngroupinginfoNew.m_key, columngroupinginfoNew.m_data.ToString());
                if (classColumnGroupingInfo.Get(ColumnGroupingInfo.m_key, ref dbColumnGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                       DB : ID = {0}, {1}\n",
                        ColumnGroupingInfo.m_key, dbColumnGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("            DB : no ColumnGroupingInfo in the floor for {0}\n", ColumnGroupingInfo.m_key);
            }
            return;
        }
        /// <summary>
        /// ConBem update dump. It follows the same add, delete and modify pattern as the other
        /// dumps.
        /// </summary>
        protected void DumpUpdateConBem(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // ConBem holds the buffered record and dbConBem the stored one. They are separate
            // objects so Get cannot overwrite the entry before it is printed.
            DataConBem ConBem = new DataConBem();
            DataConBem dbConBem = new DataConBem();
            ClassConBem classConBem = new ClassConBem();
            // The connection must precede the Get calls below. Each entry gets its own new
            // ClassConBem.
            classConBem.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            // "ConBem Add" is 10 characters, and the eight-space DB prefix puts both colons at
            // index 11.
            if (CmdKey.nCmd == ClassConBem.UR_CONBEM_ADD)
            {
                pViewBuff.GetData(CmdKey, ConBem);
                DebugOut.INSTANCE.DbgOut("ConBem Add : ID = {0}, {1}", ConBem.m_key, ConBem.m_data.ToString());
                if (classConBem.Get(ConBem.m_key, ref dbConBem.m_data))
                    DebugOut.INSTANCE.DbgOut("        DB : ID = {0}, {1}\n", ConBem.m_key, dbConBem.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("        DB : no ConBem in the floor for {0}\n", ConBem.m_key);
            }
            else if (CmdKey.nCmd == ClassConBem.UR_CONBEM_DEL)
            {
                pViewBuff.GetData(CmdKey, ConBem);
                // "ConBem Delete" is 13 characters, and the eleven-space DB prefix puts both
                // colons at index 14.
                DebugOut.INSTANCE.DbgOut("ConBem Delete : ID = {0}, {1}", ConBem.m_key, ConBem.m_data.ToString());
                if (classConBem.Get(ConBem.m_key, ref dbConBem.m_data))
                    DebugOut.INSTANCE.DbgOut("           DB : ID = {0}, {1}\n", ConBem.m_key, dbConBem.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("           DB : no ConBem in the floor for {0}\n", ConBem.m_key);
            }
            else if (CmdKey.nCmd == ClassConBem.UR_CONBEM_MFD)
            {
                // The new record is kept in conbemNew until the matching MFS entry prints the
                // change.
                pViewBuff.GetData(CmdKey, conbemNew);
                // conbemNew now holds the new record. The call ends before any lookup.
                return;
            }
            else if (CmdKey.nCmd == ClassConBem.UR_CONBEM_MFS)
            {
                pViewBuff.GetData(CmdKey, ConBem);
                detail = "ConBem Modify : ID = {0}, {1}\n";
                // Thirteen spaces put ">" at index 14, under the colon of "ConBem Modify : ".
                // Worked example: ConBem 2 prints "ConBem Modify : ID = 2, a" and then "
                // -> ID = 2, b".
                detail += "             -> ID = {2}, {3}";
                DebugOut.INSTANCE.DbgOut(detail, ConBem.m_key, ConBem.m_data.ToString(), conbemNew.m_key, conbemNew.m_data.ToString());
                if (classConBem.Get(ConBem.m_key, ref dbConBem.m_data))
                    DebugOut.INSTANCE.DbgOut("           DB : ID = {0}, {1}\n",
                        ConBem.m_key, dbConBem.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("           DB : no ConBem in the floor for {0}\n", ConBem.m_key);
            }
            return;
        }
        /// <summary>
        /// ConBemGroupingInfo update dump. It follows the same add, delete and modify pattern as
        /// the other dumps.
        /// </summary>
        protected void DumpUpdateConBemGroupingInfo(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // The three objects are created per entry. conbemgroupinginfoNew is the only state
            // kept between calls.
            DataConBemGroupingInfo ConBemGroupingInfo = new DataConBemGroupingInfo();
            DataConBemGroupingInfo dbConBemGroupingInfo = new DataConBemGroupingInfo();
            ClassConBemGroupingInfo classConBemGroupingInfo = new ClassConBemGroupingInfo();
            // Each call connects a new lookup object to the buffer's database before any Get.
            classConBemGroupingInfo.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            if (CmdKey.nCmd == ClassConBemGroupingInfo.UR_CONBEMGROUPINGINFO_ADD)
            {
                // The entry row has no trailing newline. "ConBemGroupingInfo Add" is 22
                // characters, and the twenty-space DB prefix below lines both colons up at index
                // 23.
                pViewBuff.GetData(CmdKey, ConBemGroupingInfo);
                DebugOut.INSTANCE.DbgOut("ConBemGroupingInfo Add : ID = {0}, {1}", ConBemGroupingInfo.m_key, ConBemGroupingInfo.m_data.ToString());
                if (classConBemGroupingInfo.Get(ConBemGroupingInfo.m_key, ref dbConBemGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                    DB : ID = {0}, {1}\n", ConBemGroupingInfo.m_key, dbConBemGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                    DB : no ConBemGroupingInfo in the floor for {0}\n", ConBemGroupingInfo.m_key);
            }
            else if (CmdKey.nCmd == ClassConBemGroupingInfo.UR_CONBEMGROUPINGINFO_DEL)
            {
                pViewBuff.GetData(CmdKey, ConBemGroupingInfo);
                DebugOut.INSTANCE.DbgOut("ConBemGroupingInfo Delete : ID = {0}, {1}", ConBemGroupingInfo.m_key, ConBemGroupingInfo.m_data.ToString());
                if (classConBemGroupingInfo.Get(ConBemGroupingInfo.m_key, ref dbConBemGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                       DB : ID = {0}, {1}\n", ConBemGroupingInfo.m_key, dbConBemGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                       DB : no ConBemGroupingInfo in the floor for {0}\n", ConBemGroupingInfo.m_key);
            }
            else if (CmdKey.nCmd == ClassConBemGroupingInfo.UR_CONBEMGROUPINGINFO_MFD)
            {
                // The new record is kept in conbemgroupinginfoNew until the matching MFS entry
                // prints the change.
                pViewBuff.GetData(CmdKey, conbemgroupinginfoNew);
                // Only the MFD record is stored here. The MFS half prints both halves and the DB
                // row.
                return;
            }
            else if (CmdKey.nCmd == ClassConBemGroupingInfo.UR_CONBEMGROUPINGINFO_MFS)
            {
                pViewBuff.GetData(CmdKey, ConBemGroupingInfo);
                detail = "ConBemGroupingInfo Modify : ID = {0}, {1}\n";
                detail += "                         -> ID = {2}, {3}";
                // The arrow row's 25 spaces put ">" at index 26, under the colon of
                // "ConBemGroupingInfo Modify : ". The old record fills {0} and {1}, and
                // conbemgroupinginfoNew fills {2} and {3}.
                DebugOut.INSTANCE.DbgOut(detail, ConBemGroupingInfo.m_key, ConBemGroupingInfo.m_data.ToString(), conbemgroupinginfoNew.m_key, conbemgroupinginfoNew.m_data.ToString());
                if (classConBemGroupingInfo.Get(ConBemGroupingInfo.m_key, ref dbConBemGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                       DB : ID = {0}, {1}\n",
                        ConBemGroupingInfo.m_key, dbConBemGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                       DB : no ConBemGroupingInfo in the floor for {0}\n", ConBemGroupingInfo.m_key);
            }
            return;
        }
        /// <summary>
        /// BeamGroupingInfo update dump. It follows the same add, delete and modify pattern as the
        /// other dumps.
        /// </summary>
        protected void DumpUpdateBeamGroupingInfo(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // BeamGroupingInfo and dbBeamGroupingInfo are rebuilt for each entry. Only
            // beamgroupinginfoNew persists.
            DataBeamGroupingInfo BeamGroupingInfo = new DataBeamGroupingInfo();
            DataBeamGroupingInfo dbBeamGroupingInfo = new DataBeamGroupingInfo();
            ClassBeamGroupingInfo classBeamGroupingInfo = new ClassBeamGroupingInfo();
            // The lookup object is connected before the branches so that every Get below has a
            // database.
            classBeamGroupingInfo.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            // Codes in range but not equal to ADD, DEL, MFD or MFS reach this method and produce
            // no output.
            if (CmdKey.nCmd == ClassBeamGroupingInfo.UR_BEAMGROUPINGINFO_ADD)
            {
                pViewBuff.GetData(CmdKey, BeamGroupingInfo);
                DebugOut.INSTANCE.DbgOut("BeamGroupingInfo Add : ID = {0}, {1}", BeamGroupingInfo.m_key, BeamGroupingInfo.m_data.ToString());
                if (classBeamGroupingInfo.Get(BeamGroupingInfo.m_key, ref dbBeamGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                    DB : ID = {0}, {1}\n", BeamGroupingInfo.m_key, dbBeamGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                    DB : no BeamGroupingInfo in the floor for {0}\n", BeamGroupingInfo.m_key);
            }
            else if (CmdKey.nCmd == ClassBeamGroupingInfo.UR_BEAMGROUPINGINFO_DEL)
            {
                pViewBuff.GetData(CmdKey, BeamGroupingInfo);
                DebugOut.INSTANCE.DbgOut("BeamGroupingInfo Delete : ID = {0}, {1}", BeamGroupingInfo.m_key, BeamGroupingInfo.m_data.ToString());
                if (classBeamGroupingInfo.Get(BeamGroupingInfo.m_key, ref dbBeamGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                       DB : ID = {0}, {1}\n", BeamGroupingInfo.m_key, dbBeamGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                       DB : no BeamGroupingInfo in the floor for {0}\n", BeamGroupingInfo.m_key);
            }
            else if (CmdKey.nCmd == ClassBeamGroupingInfo.UR_BEAMGROUPINGINFO_MFD)
            {
                // The new record is kept in beamgroupinginfoNew until the matching MFS entry
                // prints the change.
                pViewBuff.GetData(CmdKey, beamgroupinginfoNew);
                // No lookup runs for MFD. beamgroupinginfoNew keeps the new record for the
                // following MFS.
                return;
            }
            else if (CmdKey.nCmd == ClassBeamGroupingInfo.UR_BEAMGROUPINGINFO_MFS)
            {
                pViewBuff.GetData(CmdKey, BeamGroupingInfo);
                detail = "BeamGroupingInfo Modify : ID = {0}, {1}\n";
                detail += "                         -> ID = {2}, {3}";
                // DbgOut formats both rows from one string: {0} and {1} take the MFS record, and
                // {2} and {3} take beamgroupinginfoNew.
                DebugOut.INSTANCE.DbgOut(detail, BeamGroupingInfo.m_key, BeamGroupingInfo.m_data.ToString(), beamgroupinginfoNew.m_key, beamgroupinginfoNew.m_data.ToString());
                if (classBeamGroupingInfo.Get(BeamGroupingInfo.m_key, ref dbBeamGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                       DB : ID = {0}, {1}\n",
                        BeamGroupingInfo.m_key, dbBeamGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                       DB : no BeamGroupingInfo in the floor for {0}\n", BeamGroupingInfo.m_key);
            }
            return;
        }
        /// <summary>
        /// GirderGroupingInfo update dump. It follows the same add, delete and modify pattern as
        /// the other dumps.
        /// </summary>
        protected void DumpUpdateGirderGroupingInfo(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // The locals are fresh per call. The MFD half of a modify is the only thing kept, in
            // girdergroupinginfoNew.
            DataGirderGroupingInfo GirderGroupingInfo = new DataGirderGroupingInfo();
            DataGirderGroupingInfo dbGirderGroupingInfo = new DataGirderGroupingInfo();
            ClassGirderGroupingInfo classGirderGroupingInfo = new ClassGirderGroupingInfo();
            // Every entry connects its own ClassGirderGroupingInfo to the buffer's database before
            // any Get.
            classGirderGroupingInfo.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            if (CmdKey.nCmd == ClassGirderGroupingInfo.UR_GIRDERGROUPINGINFO_ADD)
            {
                pViewBuff.GetData(CmdKey, GirderGroupingInfo);
                DebugOut.INSTANCE.DbgOut("GirderGroupingInfo Add : ID = {0}, {1}", GirderGroupingInfo.m_key, GirderGroupingInfo.m_data.ToString());
                // "GirderGroupingInfo Add" is 22 characters, and the twenty-space DB prefix puts
                // both colons at index 23. Worked example: a missing record 4 prints "no
                // GirderGroupingInfo in the floor for 4".
                if (classGirderGroupingInfo.Get(GirderGroupingInfo.m_key, ref dbGirderGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                    DB : ID = {0}, {1}\n", GirderGroupingInfo.m_key, dbGirderGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                    DB : no GirderGroupingInfo in the floor for {0}\n", GirderGroupingInfo.m_key);
            }
            else if (CmdKey.nCmd == ClassGirderGroupingInfo.UR_GIRDERGROUPINGINFO_DEL)
            {
                pViewBuff.GetData(CmdKey, GirderGroupingInfo);
                DebugOut.INSTANCE.DbgOut("GirderGroupingInfo Delete : ID = {0}, {1}", GirderGroupingInfo.m_key, GirderGroupingInfo.m_data.ToString());
                if (classGirderGroupingInfo.Get(GirderGroupingInfo.m_key, ref dbGirderGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                       DB : ID = {0}, {1}\n", GirderGroupingInfo.m_key, dbGirderGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                       DB : no GirderGroupingInfo in the floor for {0}\n", GirderGroupingInfo.m_key);
            }
            else if (CmdKey.nCmd == ClassGirderGroupingInfo.UR_GIRDERGROUPINGINFO_MFD)
            {
                // The new record is kept in girdergroupinginfoNew until the matching MFS entry
                // prints the change.
                pViewBuff.GetData(CmdKey, girdergroupinginfoNew);
                // The MFD record is stored and nothing is printed. The DB row for this modify
                // comes with the MFS half.
                return;
            }
            else if (CmdKey.nCmd == ClassGirderGroupingInfo.UR_GIRDERGROUPINGINFO_MFS)
            {
                pViewBuff.GetData(CmdKey, GirderGroupingInfo);
                detail = "GirderGroupingInfo Modify : ID = {0}, {1}\n";
                detail += "                         -> ID = {2}, {3}";
                // The arrow row's 25 spaces put ">" at index 26, under the colon of
                // "GirderGroupingInfo Modify : ". DbgOut places the old values on the first row
                // and girdergroupinginfoNew's on the second.
                DebugOut.INSTANCE.DbgOut(detail, GirderGroupingInfo.m_key, GirderGroupingInfo.m_data.ToString(), girdergroupinginfoNew.m_key, girdergroupinginfoNew.m_data.ToString());
                if (classGirderGroupingInfo.Get(GirderGroupingInfo.m_key, ref dbGirderGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                       DB : ID = {0}, {1}\n",
                        GirderGroupingInfo.m_key, dbGirderGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                       DB : no GirderGroupingInfo in the floor for {0}\n", GirderGroupingInfo.m_key);
            }
            return;
        }
        /// <summary>
        /// FootingBeamGroupingInfo update dump. It follows the same add, delete and modify pattern
        /// as the other dumps.
        /// </summary>
        protected void DumpUpdateFootingBeamGroupingInfo(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // The three objects are built per call, so one entry's record cannot leak into the
            // next entry's row.
            DataFootingBeamGroupingInfo FootingBeamGroupingInfo = new DataFootingBeamGroupingInfo();
            DataFootingBeamGroupingInfo dbFootingBeamGroupingInfo = new DataFootingBeamGroupingInfo();
            ClassFootingBeamGroupingInfo classFootingBeamGroupingInfo = new ClassFootingBeamGroupingInfo();
            // The connection is made before the branch test, so even a code that matches no branch
            // connects once.
            classFootingBeamGroupingInfo.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            if (CmdKey.nCmd == ClassFootingBeamGroupingInfo.UR_FOOTINGBEAMGROUPINGINFO_ADD)
            {
                // GetData fills the local, and its m_key is then used both in the entry row and as
                // the lookup key.
                pViewBuff.GetData(CmdKey, FootingBeamGroupingInfo);
                DebugOut.INSTANCE.DbgOut("FootingBeamGroupingInfo Add : ID = {0}, {1}", FootingBeamGroupingInfo.m_key, FootingBeamGroupingInfo.m_data.ToString());
                if (classFootingBeamGroupingInfo.Get(FootingBeamGroupingInfo.m_key, ref dbFootingBeamGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                    DB : ID = {0}, {1}\n", FootingBeamGroupingInfo.m_key, dbFootingBeamGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                    DB : no FootingBeamGroupingInfo in the floor for {0}\n", FootingBeamGroupingInfo.m_key);
            }
            else if (CmdKey.nCmd == ClassFootingBeamGroupingInfo.UR_FOOTINGBEAMGROUPINGINFO_DEL)
            {
                pViewBuff.GetData(CmdKey, FootingBeamGroupingInfo);
                DebugOut.INSTANCE.DbgOut("FootingBeamGroupingInfo Delete : ID = {0}, {1}", FootingBeamGroupingInfo.m_key, FootingBeamGroupingInfo.m_data.ToString());
                if (classFootingBeamGroupingInfo.Get(FootingBeamGroupingInfo.m_key, ref dbFootingBeamGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                       DB : ID = {0}, {1}\n", FootingBeamGroupingInfo.m_key, dbFootingBeamGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                       DB : no FootingBeamGroupingInfo in the floor for {0}\n", FootingBeamGroupingInfo.m_key);
            }
            else if (CmdKey.nCmd == ClassFootingBeamGroupingInfo.UR_FOOTINGBEAMGROUPINGINFO_MFD)
            {
                // The new record is kept in footingbeamgroupinginfoNew until the matching MFS
                // entry prints the change.
                pViewBuff.GetData(CmdKey, footingbeamgroupinginfoNew);
                // footingbeamgroupinginfoNew now holds the new half. The call returns before any
                // lookup.
                return;
            }
            else if (CmdKey.nCmd == ClassFootingBeamGroupingInfo.UR_FOOTINGBEAMGROUPINGINFO_MFS)
            {
                pViewBuff.GetData(CmdKey, FootingBeamGroupingInfo);
                detail = "FootingBeamGroupingInfo Modify : ID = {0}, {1}\n";
                detail += "                                                      -> ID = {2}, {3}";
                // Format and arguments are passed separately. {0} and {1} are the old key and
                // text, and {2} and {3} come from footingbeamgroupinginfoNew.
                DebugOut.INSTANCE.DbgOut(detail, FootingBeamGroupingInfo.m_key, FootingBeamGroupingInfo.m_data.ToString(), footingbeamgroupinginfoNew.m_key, footingbeamgroupinginfoNew.m_data.ToString());
                if (classFootingBeamGroupingInfo.Get(FootingBeamGroupingInfo.m_key, ref dbFootingBeamGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                       DB : ID = {0}, {1}\n",
                        FootingBeamGroupingInfo.m_key, dbFootingBeamGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                       DB : no FootingBeamGroupingInfo in the floor for {0}\n", FootingBeamGroupingInfo.m_key);
            }
            return;
        }
        /// <summary>
        /// FootingGirderGroupingInfo update dump. It follows the same add, delete and modify
        /// pattern as the other dumps.
        /// </summary>
        protected void DumpUpdateFootingGirderGroupingInfo(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // Locals are created fresh per entry. footinggirdergroupinginfoNew alone carries data
            // between calls.
            DataFootingGirderGroupingInfo FootingGirderGroupingInfo = new DataFootingGirderGroupingInfo();
            DataFootingGirderGroupingInfo dbFootingGirderGroupingInfo = new DataFootingGirderGroupingInfo();
            ClassFootingGirderGroupingInfo classFootingGirderGroupingInfo = new ClassFootingGirderGroupingInfo();
            // A new lookup object is connected to this buffer's database every time the method
            // runs.
            classFootingGirderGroupingInfo.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            if (CmdKey.nCmd == ClassFootingGirderGroupingInfo.UR_FOOTINGGIRDERGROUPINGINFO_ADD)
            {
                pViewBuff.GetData(CmdKey, FootingGirderGroupingInfo);
                DebugOut.INSTANCE.DbgOut("FootingGirderGroupingInfo Add : ID = {0}, {1}", FootingGirderGroupingInfo.m_key, FootingGirderGroupingInfo.m_data.ToString());
                if (classFootingGirderGroupingInfo.Get(FootingGirderGroupingInfo.m_key, ref dbFootingGirderGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                    DB : ID = {0}, {1}\n", FootingGirderGroupingInfo.m_key, dbFootingGirderGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                    DB : no FootingGirderGroupingInfo in the floor for {0}\n", FootingGirderGroupingInfo.m_key);
            }
            else if (CmdKey.nCmd == ClassFootingGirderGroupingInfo.UR_FOOTINGGIRDERGROUPINGINFO_DEL)
            {
                pViewBuff.GetData(CmdKey, FootingGirderGroupingInfo);
                DebugOut.INSTANCE.DbgOut("FootingGirderGroupingInfo Delete : ID = {0}, {1}", FootingGirderGroupingInfo.m_key, FootingGirderGroupingInfo.m_data.ToString());
                // The lookup uses the key just read from the buffer. Get fills
                // dbFootingGirderGroupingInfo.m_data through ref and leaves the buffered record as
                // it was.
                if (classFootingGirderGroupingInfo.Get(FootingGirderGroupingInfo.m_key, ref dbFootingGirderGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                       DB : ID = {0}, {1}\n", FootingGirderGroupingInfo.m_key, dbFootingGirderGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                       DB : no FootingGirderGroupingInfo in the floor for {0}\n", FootingGirderGroupingInfo.m_key);
            }
            else if (CmdKey.nCmd == ClassFootingGirderGroupingInfo.UR_FOOTINGGIRDERGROUPINGINFO_MFD)
            {
                // The new record is kept in footinggirdergroupinginfoNew until the matching MFS
                // entry prints the change.
                pViewBuff.GetData(CmdKey, footinggirdergroupinginfoNew);
                // MFD is stored without output. Its pair is printed when the matching MFS is
                // dumped.
                return;
            }
            else if (CmdKey.nCmd == ClassFootingGirderGroupingInfo.UR_FOOTINGGIRDERGROUPINGINFO_MFS)
            {
                pViewBuff.GetData(CmdKey, FootingGirderGroupingInfo);
                detail = "FootingGirderGroupingInfo Modify : ID = {0}, {1}\n";
                detail += "                                                      -> ID = {2}, {3}";
                // DbgOut receives one two-row format with four placeholders: {0} and {1} for the
                // MFS record, and {2} and {3} for footinggirdergroupinginfoNew.
                DebugOut.INSTANCE.DbgOut(detail, FootingGirderGroupingInfo.m_key, FootingGirderGroupingInfo.m_data.ToString(), footinggirdergroupinginfoNew.m_key, footinggirdergroupinginfoNew.m_data.ToString());
                if (classFootingGirderGroupingInfo.Get(FootingGirderGroupingInfo.m_key, ref dbFootingGirderGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                       DB : ID = {0}, {1}\n",
                        FootingGirderGroupingInfo.m_key, dbFootingGirderGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                       DB : no FootingGirderGroupingInfo in the floor for {0}\n", FootingGirderGroupingInfo.m_key);
            }
            return;
        }
        /// <summary>
        /// WallGroupingInfo update dump. It follows the same add, delete and modify pattern as the
        /// other dumps.
        /// </summary>
        protected void DumpUpdateWallGroupingInfo(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // WallGroupingInfo and dbWallGroupingInfo are separate, per-call objects for the
            // buffered and stored records.
            DataWallGroupingInfo WallGroupingInfo = new DataWallGroupingInfo();
            DataWallGroupingInfo dbWallGroupingInfo = new DataWallGroupingInfo();
            ClassWallGroupingInfo classWallGroupingInfo = new ClassWallGroupingInfo();
            // Every entry connects its own lookup object before any Get.
            classWallGroupingInfo.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            if (CmdKey.nCmd == ClassWallGroupingInfo.UR_WALLGROUPINGINFO_ADD)
            {
                pViewBuff.GetData(CmdKey, WallGroupingInfo);
                DebugOut.INSTANCE.DbgOut("WallGroupingInfo Add : ID = {0}, {1}", WallGroupingInfo.m_key, WallGroupingInfo.m_data.ToString());
                // Worked example: an add of record 3 that is already stored prints the entry row,
                // then "DB : ID = 3, ..." after the padding. If nothing is stored, it prints "no
                // WallGroupingInfo in the floor for 3" instead.
                if (classWallGroupingInfo.Get(WallGroupingInfo.m_key, ref dbWallGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                    DB : ID = {0}, {1}\n", WallGroupingInfo.m_key, dbWallGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                    DB : no WallGroupingInfo in the floor for {0}\n", WallGroupingInfo.m_key);
            }
            else if (CmdKey.nCmd == ClassWallGroupingInfo.UR_WALLGROUPINGINFO_DEL)
            {
                pViewBuff.GetData(CmdKey, WallGroupingInfo);
                DebugOut.INSTANCE.DbgOut("WallGroupingInfo Delete : ID = {0}, {1}", WallGroupingInfo.m_key, WallGroupingInfo.m_data.ToString());
                if (classWallGroupingInfo.Get(WallGroupingInfo.m_key, ref dbWallGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                       DB : ID = {0}, {1}\n", WallGroupingInfo.m_key, dbWallGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                       DB : no WallGroupingInfo in the floor for {0}\n", WallGroupingInfo.m_key);
            }
            else if (CmdKey.nCmd == ClassWallGroupingInfo.UR_WALLGROUPINGINFO_MFD)
            {
                // The new record is kept in wallgroupinginfoNew until the matching MFS entry
                // prints the change.
                pViewBuff.GetData(CmdKey, wallgroupinginfoNew);
                // The new half is stored in wallgroupinginfoNew, and the lookup is left for the
                // MFS entry.
                return;
            }
            else if (CmdKey.nCmd == ClassWallGroupingInfo.UR_WALLGROUPINGINFO_MFS)
            {
                pViewBuff.GetData(CmdKey, WallGroupingInfo);
                detail = "WallGroupingInfo Modify : ID = {0}, {1}\n";
                detail += "                                                      -> ID = {2}, {3}";
                // DbgOut fills {0} and {1} from the old record and {2} and {3} from
                // wallgroupinginfoNew, writing both rows in one call.
                DebugOut.INSTANCE.DbgOut(detail, WallGroupingInfo.m_key, WallGroupingInfo.m_data.ToString(), wallgroupinginfoNew.m_key, wallgroupinginfoNew.m_data.ToString());
                if (classWallGroupingInfo.Get(WallGroupingInfo.m_key, ref dbWallGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                       DB : ID = {0}, {1}\n",
                        WallGroupingInfo.m_key, dbWallGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                       DB : no WallGroupingInfo in the floor for {0}\n", WallGroupingInfo.m_key);
            }
            return;
        }
        /// <summary>
        /// IsoFootingGroupingInfo update dump. It follows the same add, delete and modify pattern
        /// as the other dumps.
        /// </summary>
        protected void DumpUpdateIsoFootingGroupingInfo(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // The locals are created per call. Only isofootinggroupinginfoNew is kept between
            // entries.
            DataIsoFootingGroupingInfo IsoFootingGroupingInfo = new DataIsoFootingGroupingInfo();
            DataIsoFootingGroupingInfo dbIsoFootingGroupingInfo = new DataIsoFootingGroupingInfo();
            ClassIsoFootingGroupingInfo classIsoFootingGroupingInfo = new ClassIsoFootingGroupingInfo();
            // Each call connects a new lookup object to the buffer's database before the branches.
            classIsoFootingGroupingInfo.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            if (CmdKey.nCmd == ClassIsoFootingGroupingInfo.UR_ISOFOOTINGGROUPINGINFO_ADD)
            {
                pViewBuff.GetData(CmdKey, IsoFootingGroupingInfo);
                DebugOut.INSTANCE.DbgOut("IsoFootingGroupingInfo Add : ID = {0}, {1}", IsoFootingGroupingInfo.m_key, IsoFootingGroupingInfo.m_data.ToString());
                // "IsoFootingGroupingInfo Add" rows are followed by a DB row built from
                // dbIsoFootingGroupingInfo, which Get filled by ref.
                if (classIsoFootingGroupingInfo.Get(IsoFootingGroupingInfo.m_key, ref dbIsoFootingGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                    DB : ID = {0}, {1}\n", IsoFootingGroupingInfo.m_key, dbIsoFootingGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                    DB : no IsoFootingGroupingInfo in the floor for {0}\n", IsoFootingGroupingInfo.m_key);
            }
            else if (CmdKey.nCmd == ClassIsoFootingGroupingInfo.UR_ISOFOOTINGGROUPINGINFO_DEL)
            {
                pViewBuff.GetData(CmdKey, IsoFootingGroupingInfo);
                DebugOut.INSTANCE.DbgOut("IsoFootingGroupingInfo Delete : ID = {0}, {1}", IsoFootingGroupingInfo.m_key, IsoFootingGroupingInfo.m_data.ToString());
                if (classIsoFootingGroupingInfo.Get(IsoFootingGroupingInfo.m_key, ref dbIsoFootingGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                       DB : ID = {0}, {1}\n", IsoFootingGroupingInfo.m_key, dbIsoFootingGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                       DB : no IsoFootingGroupingInfo in the floor for {0}\n", IsoFootingGroupingInfo.m_key);
            }
            else if (CmdKey.nCmd == ClassIsoFootingGroupingInfo.UR_ISOFOOTINGGROUPINGINFO_MFD)
            {
                // The new record is kept in isofootinggroupinginfoNew until the matching MFS entry
                // prints the change.
                pViewBuff.GetData(CmdKey, isofootinggroupinginfoNew);
                // isofootinggroupinginfoNew is refilled here. An MFS read later always prints
                // whatever was stored last.
                return;
            }
            else if (CmdKey.nCmd == ClassIsoFootingGroupingInfo.UR_ISOFOOTINGGROUPINGINFO_MFS)
            {
                pViewBuff.GetData(CmdKey, IsoFootingGroupingInfo);
                detail = "IsoFootingGroupingInfo Modify : ID = {0}, {1}\n";
                detail += "                                                      -> ID = {2}, {3}";
                // Both rows come from one format. The old key and text go to {0} and {1}, and
                // isofootinggroupinginfoNew's go to {2} and {3}.
                DebugOut.INSTANCE.DbgOut(detail, IsoFootingGroupingInfo.m_key, IsoFootingGroupingInfo.m_data.ToString(), isofootinggroupinginfoNew.m_key, isofootinggroupinginfoNew.m_data.ToString());
                if (classIsoFootingGroupingInfo.Get(IsoFootingGroupingInfo.m_key, ref dbIsoFootingGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                       DB : ID = {0}, {1}\n",
                        IsoFootingGroupingInfo.m_key, dbIsoFootingGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                       DB : no IsoFootingGroupingInfo in the floor for {0}\n", IsoFootingGroupingInfo.m_key);
            }
            return;
        }
        /// <summary>
        /// BraceGroupingInfo update dump. It follows the same add, delete and modify pattern as the
        /// other dumps.
        /// </summary>
        protected void DumpUpdateBraceGroupingInfo(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // BraceGroupingInfo and its DB twin are new on each call. bracegroupinginfoNew is the
            // only carried state.
            DataBraceGroupingInfo BraceGroupingInfo = new DataBraceGroupingInfo();
            DataBraceGroupingInfo dbBraceGroupingInfo = new DataBraceGroupingInfo();
            ClassBraceGroupingInfo classBraceGroupingInfo = new ClassBraceGroupingInfo();
            // Each entry gets its own lookup object connected to the buffer's database.
            classBraceGroupingInfo.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            if (CmdKey.nCmd == ClassBraceGroupingInfo.UR_BRACEGROUPINGINFO_ADD)
            {
                pViewBuff.GetData(CmdKey, BraceGroupingInfo);
                DebugOut.INSTANCE.DbgOut("BraceGroupingInfo Add : ID = {0}, {1}", BraceGroupingInfo.m_key, BraceGroupingInfo.m_data.ToString());
                if (classBraceGroupingInfo.Get(BraceGroupingInfo.m_key, ref dbBraceGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                    DB : ID = {0}, {1}\n", BraceGroupingInfo.m_key, dbBraceGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                    DB : no BraceGroupingInfo in the floor for {0}\n", BraceGroupingInfo.m_key);
            }
            else if (CmdKey.nCmd == ClassBraceGroupingInfo.UR_BRACEGROUPINGINFO_DEL)
            {
                pViewBuff.GetData(CmdKey, BraceGroupingInfo);
                DebugOut.INSTANCE.DbgOut("BraceGroupingInfo Delete : ID = {0}, {1}", BraceGroupingInfo.m_key, BraceGroupingInfo.m_data.ToString());
                // The lookup reads the stored record under the key that GetData just returned. Get
                // reports success or failure as a bool, which picks one of the two DB rows.
                if (classBraceGroupingInfo.Get(BraceGroupingInfo.m_key, ref dbBraceGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                       DB : ID = {0}, {1}\n", BraceGroupingInfo.m_key, dbBraceGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                       DB : no BraceGroupingInfo in the floor for {0}\n", BraceGroupingInfo.m_key);
            }
            else if (CmdKey.nCmd == ClassBraceGroupingInfo.UR_BRACEGROUPINGINFO_MFD)
            {
                // The new record is kept in bracegroupinginfoNew until the matching MFS entry
                // prints the change.
                pViewBuff.GetData(CmdKey, bracegroupinginfoNew);
                // No output for MFD. bracegroupinginfoNew keeps the record for the next brace
                // grouping MFS.
                return;
            }
            else if (CmdKey.nCmd == ClassBraceGroupingInfo.UR_BRACEGROUPINGINFO_MFS)
            {
                pViewBuff.GetData(CmdKey, BraceGroupingInfo);
                detail = "BraceGroupingInfo Modify : ID = {0}, {1}\n";
                detail += "                                                      -> ID = {2}, {3}";
                // DbgOut fills the two-row format: old values in {0} and {1}, and
                // bracegroupinginfoNew's values in {2} and {3}.
                DebugOut.INSTANCE.DbgOut(detail, BraceGroupingInfo.m_key, BraceGroupingInfo.m_data.ToString(), bracegroupinginfoNew.m_key, bracegroupinginfoNew.m_data.ToString());
                if (classBraceGroupingInfo.Get(BraceGroupingInfo.m_key, ref dbBraceGroupingInfo.m_data))
                    DebugOut.INSTANCE.DbgOut("                       DB : ID = {0}, {1}\n",
                        BraceGroupingInfo.m_key, dbBraceGroupingInfo.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                       DB : no BraceGroupingInfo in the floor for {0}\n", BraceGroupingInfo.m_key);
            }
            return;
        }
        /// <summary>
        /// ColumnLine update dump. It follows the same add, delete and modify pattern as the other
        /// dumps.
        /// </summary>
        protected void DumpUpdateColumnLine(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // ColumnLine and dbColumnLine are rebuilt for every entry. columnlineNew persists
            // between calls.
            DataColumnLine ColumnLine = new DataColumnLine();
            DataColumnLine dbColumnLine = new DataColumnLine();
            ClassColumnLine classColumnLine = new ClassColumnLine();
            // The connection precedes the branches, so every Get below runs against this buffer's
            // database.
            classColumnLine.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            if (CmdKey.nCmd == ClassColumnLine.UR_COLUMNLINE_ADD)
            {
                pViewBuff.GetData(CmdKey, ColumnLine);
                DebugOut.INSTANCE.DbgOut("ColumnLine Add : ID = {0}, {1}", ColumnLine.m_key, ColumnLine.m_data.ToString());
                if (classColumnLine.Get(ColumnLine.m_key, ref dbColumnLine.m_data))
                    DebugOut.INSTANCE.DbgOut("           DB : ID = {0}, {1}\n", ColumnLine.m_key, dbColumnLine.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("           DB : no ColumnLine in the floor for {0}\n", ColumnLine.m_key);
            }
            else if (CmdKey.nCmd == ClassColumnLine.UR_COLUMNLINE_DEL)
            {
                pViewBuff.GetData(CmdKey, ColumnLine);
                DebugOut.INSTANCE.DbgOut("ColumnLine Delete : ID = {0}, {1}", ColumnLine.m_key, ColumnLine.m_data.ToString());
                if (classColumnLine.Get(ColumnLine.m_key, ref dbColumnLine.m_data))
                    DebugOut.INSTANCE.DbgOut("              DB : ID = {0}, {1}\n", ColumnLine.m_key, dbColumnLine.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("              DB : no ColumnLine in the floor for {0}\n", ColumnLine.m_key);
            }
            else if (CmdKey.nCmd == ClassColumnLine.UR_COLUMNLINE_MFD)
            {
                // The new record is kept in columnlineNew until the matching MFS entry prints the
                // change.
                pViewBuff.GetData(CmdKey, columnlineNew);
                // The MFD half stays in columnlineNew, and the lookup is left for the MFS half.
                return;
            }
            else if (CmdKey.nCmd == ClassColumnLine.UR_COLUMNLINE_MFS)
            {
                pViewBuff.GetData(CmdKey, ColumnLine);
                detail = "ColumnLine Modify : ID = {0}, {1}\n";
                detail += "                -> ID = {2}, {3}";
                // The old ColumnLine fills {0} and {1}, and columnlineNew fills {2} and {3}.
                // DbgOut writes both rows in one call.
                DebugOut.INSTANCE.DbgOut(detail, ColumnLine.m_key, ColumnLine.m_data.ToString(), columnlineNew.m_key, columnlineNew.m_data.ToString());
                if (classColumnLine.Get(ColumnLine.m_key, ref dbColumnLine.m_data))
                    DebugOut.INSTANCE.DbgOut("              DB : ID = {0}, {1}\n",
                        ColumnLine.m_key, dbColumnLine.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("              DB : no ColumnLine in the floor for {0}\n", ColumnLine.m_key);
            }
            return;
        }
        /// <summary>
        /// Wall update dump. It follows the same add, delete and modify pattern as the other dumps.
        /// </summary>
        protected void DumpUpdateWall(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // Wall holds the buffered record and dbWall the stored one. Both are per-call objects.
            DataWall Wall = new DataWall();
            DataWall dbWall = new DataWall();
            ClassWall classWall = new ClassWall();
            // A new ClassWall is connected per entry before any Get.
            classWall.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            // "Wall Add : " and the six-space "      DB : " prefix both put their colon at index
            // 9.
            if (CmdKey.nCmd == ClassWall.UR_WALL_ADD)
            {
                pViewBuff.GetData(CmdKey, Wall);
                DebugOut.INSTANCE.DbgOut("Wall Add : ID = {0}, {1}", Wall.m_key, Wall.m_data.ToString());
                if (classWall.Get(Wall.m_key, ref dbWall.m_data))
                    DebugOut.INSTANCE.DbgOut("      DB : ID = {0}, {1}\n", Wall.m_key, dbWall.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("      DB : no Wall in the floor for {0}\n", Wall.m_key);
            }
            else if (CmdKey.nCmd == ClassWall.UR_WALL_DEL)
            {
                pViewBuff.GetData(CmdKey, Wall);
                // "Wall Delete" is 11 characters, so the nine-space prefix of the success row puts
                // its colon at index 12, the same as the entry row.
                DebugOut.INSTANCE.DbgOut("Wall Delete : ID = {0}, {1}", Wall.m_key, Wall.m_data.ToString());
                if (classWall.Get(Wall.m_key, ref dbWall.m_data))
                    DebugOut.INSTANCE.DbgOut("         DB : ID = {0}, {1}\n", Wall.m_key, dbWall.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("              DB : no Wall in the floor for {0}\n", Wall.m_key);
            }
            else if (CmdKey.nCmd == ClassWall.UR_WALL_MFD)
            {
                // The new wall is kept in wallNew until the matching MFS entry prints the change.
                pViewBuff.GetData(CmdKey, wallNew);
                // Only wallNew is filled. The DB lookup for this modify happens when the MFS entry
                // is dumped.
                return;
            }
            else if (CmdKey.nCmd == ClassWall.UR_WALL_MFS)
            {
                pViewBuff.GetData(CmdKey, Wall);
                detail = "Wall Modify : ID = {0}, {1}\n";
                // Eleven spaces put ">" at index 12, under the colon of "Wall Modify : ". Worked
                // example: wall 14 prints "Wall Modify : ID = 14, a", then "           -> ID = 14,
                // b".
                detail += "           -> ID = {2}, {3}";
                DebugOut.INSTANCE.DbgOut(detail, Wall.m_key, Wall.m_data.ToString(), wallNew.m_key, wallNew.m_data.ToString());
                if (classWall.Get(Wall.m_key, ref dbWall.m_data))
                    DebugOut.INSTANCE.DbgOut("         DB : ID = {0}, {1}\n", Wall.m_key, dbWall.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("         DB : no Wall in the floor for {0}\n", Wall.m_key);
            }
            return;
        }
        // 기둥요소힘정보 Update Dump 
        protected void DumpUpdateColumnForce(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // ColumnForce and dbColumnForce are per-call objects. Only columnforceNew is kept
            // between entries.
            DataColumnForce ColumnForce = new DataColumnForce();
            DataColumnForce dbColumnForce = new DataColumnForce();
            ClassColumnForce classColumnForce = new ClassColumnForce();
            // Same pattern as the other dumps, keyed on column force.
            classColumnForce.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            // "ColumnForce Add" is 15 characters, and the thirteen-space DB prefix puts both
            // colons at index 16.
            if (CmdKey.nCmd == ClassColumnForce.UR_COLUMNFORCE_ADD)
            {
                pViewBuff.GetData(CmdKey, ColumnForce);
                DebugOut.INSTANCE.DbgOut("ColumnForce Add : ID = {0}, {1}", ColumnForce.m_key, ColumnForce.m_data.ToString());
                if (classColumnForce.Get(ColumnForce.m_key, ref dbColumnForce.m_data))
                    DebugOut.INSTANCE.DbgOut("             DB : ID = {0}, {1}\n", ColumnForce.m_key, dbColumnForce.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("             DB : no ColumnForce in the floor for {0}\n", ColumnForce.m_key);
            }
            else if (CmdKey.nCmd == ClassColumnForce.UR_COLUMNFORCE_DEL)
            {
                pViewBuff.GetData(CmdKey, ColumnForce);
                // "ColumnForce Delete" is 18 characters, and the sixteen-space DB prefix puts both
                // colons at index 19.
                DebugOut.INSTANCE.DbgOut("ColumnForce Delete : ID = {0}, {1}", ColumnForce.m_key, ColumnForce.m_data.ToString());
                if (classColumnForce.Get(ColumnForce.m_key, ref dbColumnForce.m_data))
                    DebugOut.INSTANCE.DbgOut("                DB : ID = {0}, {1}\n", ColumnForce.m_key, dbColumnForce.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                DB : no ColumnForce in the floor for {0}\n", ColumnForce.m_key);
            }
            else if (CmdKey.nCmd == ClassColumnForce.UR_COLUMNFORCE_MFD)
            {
                // The new record is kept in columnforceNew until the matching MFS entry prints the
                // change.
                pViewBuff.GetData(CmdKey, columnforceNew);
                // MFD output is deferred. columnforceNew keeps the new record until the matching
                // MFS.
                return;
            }
            else if (CmdKey.nCmd == ClassColumnForce.UR_COLUMNFORCE_MFS)
            {
                pViewBuff.GetData(CmdKey, ColumnForce);
                detail = "ColumnForce Modify : ID = {0}, {1}\n";
                detail += "                  -> ID = {2}, {3}";
                // The arrow row's 18 spaces put ">" at index 19, under the colon of "ColumnForce
                // Modify : ". {0} and {1} carry the old record and {2} and {3} carry
                // columnforceNew.
                DebugOut.INSTANCE.DbgOut(detail, ColumnForce.m_key, ColumnForce.m_data.ToString(), columnforceNew.m_key, columnforceNew.m_data.ToString());
                if (classColumnForce.Get(ColumnForce.m_key, ref dbColumnForce.m_data))
                    DebugOut.INSTANCE.DbgOut("               DB : ID = {0}, {1}\n",
                        ColumnForce.m_key, dbColumnForce.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("               DB : no ColumnForce in the floor for {0}\n", ColumnForce.m_key);
            }
            return;
        }
        // 위험단면 - 보 정보 Update Dump 
        protected void DumpUpdateBeamAs(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // beamas holds the buffered record and dbBeamas the stored one. Neither outlives the
            // call.
            DataBeamAs beamas = new DataBeamAs();
            DataBeamAs dbBeamas = new DataBeamAs();
            ClassBeamAs classBeamas = new ClassBeamAs();
            // Same pattern as the other dumps, keyed on beam As.
            classBeamas.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            // "BeamAs Add" is 10 characters, and the eight-space DB prefix puts both colons at
            // index 11.
            if (CmdKey.nCmd == ClassBeamAs.UR_BEAMAS_ADD)
            {
                pViewBuff.GetData(CmdKey, beamas);
                DebugOut.INSTANCE.DbgOut("BeamAs Add : ID = {0}, {1}", beamas.m_key, beamas.m_data.ToString());
                if (classBeamas.Get(beamas.m_key, ref dbBeamas.m_data))
                    DebugOut.INSTANCE.DbgOut("        DB : ID = {0}, {1}\n", beamas.m_key, dbBeamas.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("        DB : no BeamAs in the floor for {0}\n", beamas.m_key);
            }
            else if (CmdKey.nCmd == ClassBeamAs.UR_BEAMAS_DEL)
            {
                pViewBuff.GetData(CmdKey, beamas);
                // "BeamAs Delete" is 13 characters, and the eleven-space DB prefix puts both
                // colons at index 14.
                DebugOut.INSTANCE.DbgOut("BeamAs Delete : ID = {0}, {1}", beamas.m_key, beamas.m_data.ToString());
                if (classBeamas.Get(beamas.m_key, ref dbBeamas.m_data))
                    DebugOut.INSTANCE.DbgOut("           DB : ID = {0}, {1}\n", beamas.m_key, dbBeamas.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("           DB : no BeamAs in the floor for {0}\n", beamas.m_key);
            }
            else if (CmdKey.nCmd == ClassBeamAs.UR_BEAMAS_MFD)
            {
                // The new record is kept in beamasNew until the matching MFS entry prints the
                // change.
                pViewBuff.GetData(CmdKey, beamasNew);
                // beamasNew now holds the MFD record. No lookup is made for this half.
                return;
            }
            else if (CmdKey.nCmd == ClassBeamAs.UR_BEAMAS_MFS)
            {
                pViewBuff.GetData(CmdKey, beamas);
                detail = "BeamAs Modify : ID = {0}, {1}\n";
                // Thirteen spaces put ">" at index 14, under the colon of "BeamAs Modify : ".
                // Worked example: record 1 prints its old text after "ID = 1" on the first row and
                // beamasNew's text on the second.
                detail += "             -> ID = {2}, {3}";
                DebugOut.INSTANCE.DbgOut(detail, beamas.m_key, beamas.m_data.ToString(), beamasNew.m_key, beamasNew.m_data.ToString());
                if (classBeamas.Get(beamas.m_key, ref dbBeamas.m_data))
                    DebugOut.INSTANCE.DbgOut("          DB : ID = {0}, {1}\n",
                        beamas.m_key, dbBeamas.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("          DB : no BeamAs in the floor for {0}\n", beamas.m_key);
            }
            return;
        }
        // 위험단면 - 기둥 정보 Update Dump 
        protected void DumpUpdateColumnAs(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // columnas and dbColumnas are fresh per entry. columnasNew carries the MFD half
            // between calls.
            DataColumnAs columnas = new DataColumnAs();
            DataColumnAs dbColumnas = new DataColumnAs();
            ClassColumnAs classColumnas = new ClassColumnAs();
            // Same pattern as the other dumps, keyed on column As.
            classColumnas.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            // "ColumnAs Add" is 12 characters, and the ten-space DB prefix puts both colons at
            // index 13.
            if (CmdKey.nCmd == ClassColumnAs.UR_COLUMNAS_ADD)
            {
                pViewBuff.GetData(CmdKey, columnas);
                DebugOut.INSTANCE.DbgOut("ColumnAs Add : ID = {0}, {1}", columnas.m_key, columnas.m_data.ToString());
                if (classColumnas.Get(columnas.m_key, ref dbColumnas.m_data))
                    DebugOut.INSTANCE.DbgOut("          DB : ID = {0}, {1}\n", columnas.m_key, dbColumnas.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("          DB : no ColumnAs in the floor for {0}\n", columnas.m_key);
            }
            else if (CmdKey.nCmd == ClassColumnAs.UR_COLUMNAS_DEL)
            {
                pViewBuff.GetData(CmdKey, columnas);
                // "ColumnAs Delete" is 15 characters, and the thirteen-space DB prefix puts both
                // colons at index 16.
                DebugOut.INSTANCE.DbgOut("ColumnAs Delete : ID = {0}, {1}", columnas.m_key, columnas.m_data.ToString());
                if (classColumnas.Get(columnas.m_key, ref dbColumnas.m_data))
                    DebugOut.INSTANCE.DbgOut("             DB : ID = {0}, {1}\n", columnas.m_key, dbColumnas.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("             DB : no ColumnAs in the floor for {0}\n", columnas.m_key);
            }
            else if (CmdKey.nCmd == ClassColumnAs.UR_COLUMNAS_MFD)
            {
                // The new record is kept in columnasNew until the matching MFS entry prints the
                // change.
                pViewBuff.GetData(CmdKey, columnasNew);
                // The MFD record is stored for the following MFS, and the call ends before any
                // lookup.
                return;
            }
            else if (CmdKey.nCmd == ClassColumnAs.UR_COLUMNAS_MFS)
            {
                pViewBuff.GetData(CmdKey, columnas);
                detail = "ColumnAs Modify : ID = {0}, {1}\n";
                detail += "               -> ID = {2}, {3}";
                // Fifteen leading spaces put ">" at index 16, under the colon of "ColumnAs Modify
                // : ". DbgOut fills {0}–{3} with the old key and text, then the new key and text.
                DebugOut.INSTANCE.DbgOut(detail, columnas.m_key, columnas.m_data.ToString(), columnasNew.m_key, columnasNew.m_data.ToString());
                if (classColumnas.Get(columnas.m_key, ref dbColumnas.m_data))
                    DebugOut.INSTANCE.DbgOut("            DB : ID = {0}, {1}\n",
                        columnas.m_key, dbColumnas.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("            DB : no ColumnAs in the floor for {0}\n", columnas.m_key);
            }
            return;
        }
        // 보-주근 정보 Update Dump 
        protected void DumpUpdateBeamRebar(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
   			// beamrebar and dbBeamrebar are separate per-call records. beamrebarNew holds the MFD
   			// half between calls.
   			DataBeamRebar beamrebar = new DataBeamRebar();
			DataBeamRebar dbBeamrebar = new DataBeamRebar();
            ClassBeamRebar classBeamrebar = new ClassBeamRebar();
            // Same pattern as the other dumps, keyed on beam rebar.
            classBeamrebar.ConnectToDB(pViewBuff.GetDataBase());
			string detail;
			// "BeamRebar Add" is 13 characters, and the eleven-space DB prefix puts both colons at
			// index 14.
			if(CmdKey.nCmd == ClassBeamRebar.UR_BEAMREBAR_ADD)
			{
				pViewBuff.GetData(CmdKey, beamrebar);
				DebugOut.INSTANCE.DbgOut("BeamRebar Add : ID = {0}, {1}", beamrebar.m_key, beamrebar.m_data.ToString());
                if (classBeamrebar.Get(beamrebar.m_key, ref dbBeamrebar.m_data))
                    DebugOut.INSTANCE.DbgOut("           DB : ID = {0}, {1}\n", beamrebar.m_key, dbBeamrebar.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("           DB : no BeamRebar in the floor for {0}\n", beamrebar.m_key);
			}
			else if(CmdKey.nCmd == ClassBeamRebar.UR_BEAMREBAR_DEL)
			{
                pViewBuff.GetData(CmdKey, beamrebar);
                // "BeamRebar Delete" is 16 characters, and the fourteen-space DB prefix puts both
                // colons at index 17.
                DebugOut.INSTANCE.DbgOut("BeamRebar Delete : ID = {0}, {1}", beamrebar.m_key, beamrebar.m_data.ToString());
                if (classBeamrebar.Get(beamrebar.m_key, ref dbBeamrebar.m_data))
                    DebugOut.INSTANCE.DbgOut("              DB : ID = {0}, {1}\n", beamrebar.m_key, dbBeamrebar.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("              DB : no BeamRebar in the floor for {0}\n", beamrebar.m_key);
			}
			else if(CmdKey.nCmd == ClassBeamRebar.UR_BEAMREBAR_MFD)
			{
				// The new record is kept in beamrebarNew until the matching MFS entry prints the
				// change.
				pViewBuff.GetData(CmdKey, beamrebarNew);
				// Only beamrebarNew changes here. The stored record is shown under the MFS row
				// instead.
				return;			
			}
			else if(CmdKey.nCmd == ClassBeamRebar.UR_BEAMREBAR_MFS)
			{
                pViewBuff.GetData(CmdKey, beamrebar);
                detail = "BeamRebar Modify : ID = {0}, {1}\n";
                detail += "                -> ID = {2}, {3}";
                // The arrow row's 16 spaces put ">" at index 17, under the colon of "BeamRebar
                // Modify : ". Old values fill {0} and {1}, and beamrebarNew fills {2} and {3}.
                DebugOut.INSTANCE.DbgOut(detail, beamrebar.m_key, beamrebar.m_data.ToString(), beamrebarNew.m_key, beamrebarNew.m_data.ToString());
                if (classBeamrebar.Get(beamrebar.m_key, ref dbBeamrebar.m_data))
                    DebugOut.INSTANCE.DbgOut("             DB : ID = {0}, {1}\n",
                        beamrebar.m_key, dbBeamrebar.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("             DB : no BeamRebar in the floor for {0}\n", beamrebar.m_key);
			}
			return;
        }
        // 기둥-주근 정보 Update Dump 
        protected void DumpUpdateColumnRebar(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // columnrebar and dbColumnrebar are per-call objects. columnrebarNew is the only state
            // kept.
            DataColumnRebar columnrebar = new DataColumnRebar();
            DataColumnRebar dbColumnrebar = new DataColumnRebar();
            ClassColumnRebar classColumnrebar = new ClassColumnRebar();
            // Same pattern as the other dumps, keyed on column rebar.
            classColumnrebar.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            // "ColumnRebar Add" is 15 characters, and the thirteen-space DB prefix puts both
            // colons at index 16.
            if (CmdKey.nCmd == ClassColumnRebar.UR_COLUMNREBAR_ADD)
            {
                pViewBuff.GetData(CmdKey, columnrebar);
                DebugOut.INSTANCE.DbgOut("ColumnRebar Add : ID = {0}, {1}", columnrebar.m_key, columnrebar.m_data.ToString());
                if (classColumnrebar.Get(columnrebar.m_key, ref dbColumnrebar.m_data))
                    DebugOut.INSTANCE.DbgOut("             DB : ID = {0}, {1}\n", columnrebar.m_key, dbColumnrebar.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("             DB : no ColumnRebar in the floor for {0}\n", columnrebar.m_key);
            }
            else if (CmdKey.nCmd == ClassColumnRebar.UR_COLUMNREBAR_DEL)
            {
                pViewBuff.GetData(CmdKey, columnrebar);
                // "ColumnRebar Delete" is 18 characters, and the sixteen-space DB prefix puts both
                // colons at index 19.
                DebugOut.INSTANCE.DbgOut("ColumnRebar Delete : ID = {0}, {1}", columnrebar.m_key, columnrebar.m_data.ToString());
                if (classColumnrebar.Get(columnrebar.m_key, ref dbColumnrebar.m_data))
                    DebugOut.INSTANCE.DbgOut("                DB : ID = {0}, {1}\n", columnrebar.m_key, dbColumnrebar.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                DB : no ColumnRebar in the floor for {0}\n", columnrebar.m_key);
            }
            else if (CmdKey.nCmd == ClassColumnRebar.UR_COLUMNREBAR_MFD)
            {
                // The new record is kept in columnrebarNew until the matching MFS entry prints the
                // change.
                pViewBuff.GetData(CmdKey, columnrebarNew);
                // columnrebarNew is refilled with the new record. The MFS entry prints it and
                // performs the lookup.
                return;
            }
            else if (CmdKey.nCmd == ClassColumnRebar.UR_COLUMNREBAR_MFS)
            {
                pViewBuff.GetData(CmdKey, columnrebar);
                detail = "ColumnRebar Modify : ID = {0}, {1}\n";
                detail += "                  -> ID = {2}, {3}";
                // Eighteen spaces put ">" at index 19, under the colon of "ColumnRebar Modify : ".
                // {0} and {1} show the old record and {2} and {3} show columnrebarNew.
                DebugOut.INSTANCE.DbgOut(detail, columnrebar.m_key, columnrebar.m_data.ToString(), columnrebarNew.m_key, columnrebarNew.m_data.ToString());
                if (classColumnrebar.Get(columnrebar.m_key, ref dbColumnrebar.m_data))
                    DebugOut.INSTANCE.DbgOut("               DB : ID = {0}, {1}\n",
                        columnrebar.m_key, dbColumnrebar.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("               DB : no ColumnRebar in the floor for {0}\n", columnrebar.m_key);
            }
            return;
        }

        // 보-일반텍스트 정보 Update Dump 
        protected void DumpUpdateBeamGenText(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // beamgentext and dbBeamgentext are created for each entry. beamgentextNew persists
            // across calls.
            DataBeamGenText beamgentext = new DataBeamGenText();
            DataBeamGenText dbBeamgentext = new DataBeamGenText();
            ClassBeamGenText classBeamgentext = new ClassBeamGenText();
            // Same pattern as the other dumps, keyed on beam general text.
            classBeamgentext.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            // "BeamGenText Add" is 15 characters, and the thirteen-space DB prefix puts both
            // colons at index 16.
            if (CmdKey.nCmd == ClassBeamGenText.UR_BEAMGENTEXT_ADD)
            {
                pViewBuff.GetData(CmdKey, beamgentext);
                DebugOut.INSTANCE.DbgOut("BeamGenText Add : ID = {0}, {1}", beamgentext.m_key, beamgentext.m_data.ToString());
                if (classBeamgentext.Get(beamgentext.m_key, ref dbBeamgentext.m_data))
                    DebugOut.INSTANCE.DbgOut("             DB : ID = {0}, {1}\n", beamgentext.m_key, dbBeamgentext.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("             DB : no BeamGenText in the floor for {0}\n", beamgentext.m_key);
            }
            else if (CmdKey.nCmd == ClassBeamGenText.UR_BEAMGENTEXT_DEL)
            {
                pViewBuff.GetData(CmdKey, beamgentext);
                // "BeamGenText Delete" is 18 characters, and the sixteen-space DB prefix puts both
                // colons at index 19.
                DebugOut.INSTANCE.DbgOut("BeamGenText Delete : ID = {0}, {1}", beamgentext.m_key, beamgentext.m_data.ToString());
                if (classBeamgentext.Get(beamgentext.m_key, ref dbBeamgentext.m_data))
                    DebugOut.INSTANCE.DbgOut("                DB : ID = {0}, {1}\n", beamgentext.m_key, dbBeamgentext.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                DB : no BeamGenText in the floor for {0}\n", beamgentext.m_key);
            }
            else if (CmdKey.nCmd == ClassBeamGenText.UR_BEAMGENTEXT_MFD)
            {
                // The new record is kept in beamgentextNew until the matching MFS entry prints the
                // change.
                pViewBuff.GetData(CmdKey, beamgentextNew);
                // The MFD half is kept in beamgentextNew with no output. The lookup is left for
                // MFS.
                return;
            }
            else if (CmdKey.nCmd == ClassBeamGenText.UR_BEAMGENTEXT_MFS)
            {
                pViewBuff.GetData(CmdKey, beamgentext);
                detail = "BeamGenText Modify : ID = {0}, {1}\n";
                detail += "                  -> ID = {2}, {3}";
                // The arrow row's 18 spaces put ">" at index 19, under the colon of "BeamGenText
                // Modify : ". The old record fills {0} and {1}, and beamgentextNew fills {2} and
                // {3}.
                DebugOut.INSTANCE.DbgOut(detail, beamgentext.m_key, beamgentext.m_data.ToString(), beamgentextNew.m_key, beamgentextNew.m_data.ToString());
                if (classBeamgentext.Get(beamgentext.m_key, ref dbBeamgentext.m_data))
                    DebugOut.INSTANCE.DbgOut("               DB : ID = {0}, {1}\n",
                        beamgentext.m_key, dbBeamgentext.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("               DB : no BeamGenText in the floor for {0}\n", beamgentext.m_key);
            }
            return;
        }

        // 보-위치지정텍스트 정보 Update Dump 
        protected void DumpUpdateBeamLocText(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // beamloctext and dbBeamloctext are rebuilt on every call. beamloctextNew carries the
            // MFD half.
            DataBeamLocText beamloctext = new DataBeamLocText();
            DataBeamLocText dbBeamloctext = new DataBeamLocText();
            ClassBeamLocText classBeamloctext = new ClassBeamLocText();
            // Same pattern as the other dumps, keyed on beam located text.
            classBeamloctext.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            // "BeamLocText Add" is 15 characters, and the thirteen-space DB prefix puts both
            // colons at index 16.
            if (CmdKey.nCmd == ClassBeamLocText.UR_BEAMLOCTEXT_ADD)
            {
                pViewBuff.GetData(CmdKey, beamloctext);
                DebugOut.INSTANCE.DbgOut("BeamLocText Add : ID = {0}, {1}", beamloctext.m_key, beamloctext.m_data.ToString());
                if (classBeamloctext.Get(beamloctext.m_key, ref dbBeamloctext.m_data))
                    DebugOut.INSTANCE.DbgOut("             DB : ID = {0}, {1}\n", beamloctext.m_key, dbBeamloctext.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("             DB : no BeamLocText in the floor for {0}\n", beamloctext.m_key);
            }
            else if (CmdKey.nCmd == ClassBeamLocText.UR_BEAMLOCTEXT_DEL)
            {
                pViewBuff.GetData(CmdKey, beamloctext);
                // "BeamLocText Delete" is 18 characters, and the sixteen-space DB prefix puts both
                // colons at index 19.
                DebugOut.INSTANCE.DbgOut("BeamLocText Delete : ID = {0}, {1}", beamloctext.m_key, beamloctext.m_data.ToString());
                if (classBeamloctext.Get(beamloctext.m_key, ref dbBeamloctext.m_data))
                    DebugOut.INSTANCE.DbgOut("                DB : ID = {0}, {1}\n", beamloctext.m_key, dbBeamloctext.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                DB : no BeamLocText in the floor for {0}\n", beamloctext.m_key);
            }
            else if (CmdKey.nCmd == ClassBeamLocText.UR_BEAMLOCTEXT_MFD)
            {
                // The new record is kept in beamloctextNew until the matching MFS entry prints the
                // change.
                pViewBuff.GetData(CmdKey, beamloctextNew);
                // The new record waits in beamloctextNew. Nothing is printed and nothing is looked
                // up for MFD.
                return;
            }
            else if (CmdKey.nCmd == ClassBeamLocText.UR_BEAMLOCTEXT_MFS)
            {
                pViewBuff.GetData(CmdKey, beamloctext);
                detail = "BeamLocText Modify : ID = {0}, {1}\n";
                detail += "                  -> ID = {2}, {3}";
                // Eighteen leading spaces put ">" at index 19, under the colon of "BeamLocText
                // Modify : ". DbgOut formats both rows from the four arguments.
                DebugOut.INSTANCE.DbgOut(detail, beamloctext.m_key, beamloctext.m_data.ToString(), beamloctextNew.m_key, beamloctextNew.m_data.ToString());
                if (classBeamloctext.Get(beamloctext.m_key, ref dbBeamloctext.m_data))
                    DebugOut.INSTANCE.DbgOut("               DB : ID = {0}, {1}\n",
                        beamloctext.m_key, dbBeamloctext.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("               DB : no BeamLocText in the floor for {0}\n", beamloctext.m_key);
            }
            return;
        }

        // 기둥-일반텍스트 정보 Update Dump 
        protected void DumpUpdateColumnGenText(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // columngentext and dbColumngentext are per-call. columngentextNew keeps the MFD half
            // between calls.
            DataColumnGenText columngentext = new DataColumnGenText();
            DataColumnGenText dbColumngentext = new DataColumnGenText();
            ClassColumnGenText classColumngentext = new ClassColumnGenText();
            // Same pattern as the other dumps, keyed on column general text.
            classColumngentext.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            // "ColumnGenText Add" is 17 characters, and the fifteen-space DB prefix puts both
            // colons at index 18.
            if (CmdKey.nCmd == ClassColumnGenText.UR_COLUMNGENTEXT_ADD)
            {
                pViewBuff.GetData(CmdKey, columngentext);
                DebugOut.INSTANCE.DbgOut("ColumnGenText Add : ID = {0}, {1}", columngentext.m_key, columngentext.m_data.ToString());
                if (classColumngentext.Get(columngentext.m_key, ref dbColumngentext.m_data))
                    DebugOut.INSTANCE.DbgOut("               DB : ID = {0}, {1}\n", columngentext.m_key, dbColumngentext.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("               DB : no ColumnGenText in the floor for {0}\n", columngentext.m_key);
            }
            else if (CmdKey.nCmd == ClassColumnGenText.UR_COLUMNGENTEXT_DEL)
            {
                pViewBuff.GetData(CmdKey, columngentext);
                // "ColumnGenText Delete" is 20 characters, and the eighteen-space DB prefix puts
                // both colons at index 21.
                DebugOut.INSTANCE.DbgOut("ColumnGenText Delete : ID = {0}, {1}", columngentext.m_key, columngentext.m_data.ToString());
                if (classColumngentext.Get(columngentext.m_key, ref dbColumngentext.m_data))
                    DebugOut.INSTANCE.DbgOut("                  DB : ID = {0}, {1}\n", columngentext.m_key, dbColumngentext.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                  DB : no ColumnGenText in the floor for {0}\n", columngentext.m_key);
            }
            else if (CmdKey.nCmd == ClassColumnGenText.UR_COLUMNGENTEXT_MFD)
            {
                // The new record is kept in columngentextNew until the matching MFS entry prints
                // the change.
                pViewBuff.GetData(CmdKey, columngentextNew);
                // columngentextNew is refilled, and the call ends before the lookup.
                return;
            }
            else if (CmdKey.nCmd == ClassColumnGenText.UR_COLUMNGENTEXT_MFS)
            {
                pViewBuff.GetData(CmdKey, columngentext);
                detail = "ColumnGenText Modify : ID = {0}, {1}\n";
                detail += "                    -> ID = {2}, {3}";
                // The arrow row's 20 spaces put ">" at index 21, under the colon of "ColumnGenText
                // Modify : ". {0} and {1} take the old record and {2} and {3} take
                // columngentextNew.
                DebugOut.INSTANCE.DbgOut(detail, columngentext.m_key, columngentext.m_data.ToString(), columngentextNew.m_key, columngentextNew.m_data.ToString());
                if (classColumngentext.Get(columngentext.m_key, ref dbColumngentext.m_data))
                    DebugOut.INSTANCE.DbgOut("                 DB : ID = {0}, {1}\n",
                        columngentext.m_key, dbColumngentext.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                 DB : no ColumnGenText in the floor for {0}\n", columngentext.m_key);
            }
            return;
        }

        // 기둥-위치지정텍스트 정보 Update Dump 
        protected void DumpUpdateColumnLocText(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // columnloctext and dbColumnloctext are created per call. columnloctextNew alone
            // persists.
            DataColumnLocText columnloctext = new DataColumnLocText();
            DataColumnLocText dbColumnloctext = new DataColumnLocText();
            ClassColumnLocText classColumnloctext = new ClassColumnLocText();
            // Same pattern as the other dumps, keyed on column located text.
            classColumnloctext.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            // "ColumnLocText Add" is 17 characters, and the fifteen-space DB prefix puts both
            // colons at index 18.
            if (CmdKey.nCmd == ClassColumnLocText.UR_COLUMNLOCTEXT_ADD)
            {
                pViewBuff.GetData(CmdKey, columnloctext);
                DebugOut.INSTANCE.DbgOut("ColumnLocText Add : ID = {0}, {1}", columnloctext.m_key, columnloctext.m_data.ToString());
                if (classColumnloctext.Get(columnloctext.m_key, ref dbColumnloctext.m_data))
                    DebugOut.INSTANCE.DbgOut("               DB : ID = {0}, {1}\n", columnloctext.m_key, dbColumnloctext.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("               DB : no ColumnLocText in the floor for {0}\n", columnloctext.m_key);
            }
            else if (CmdKey.nCmd == ClassColumnLocText.UR_COLUMNLOCTEXT_DEL)
            {
                pViewBuff.GetData(CmdKey, columnloctext);
                // "ColumnLocText Delete" is 20 characters, and the eighteen-space DB prefix puts
                // both colons at index 21.
                DebugOut.INSTANCE.DbgOut("ColumnLocText Delete : ID = {0}, {1}", columnloctext.m_key, columnloctext.m_data.ToString());
                if (classColumnloctext.Get(columnloctext.m_key, ref dbColumnloctext.m_data))
                    DebugOut.INSTANCE.DbgOut("                  DB : ID = {0}, {1}\n", columnloctext.m_key, dbColumnloctext.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                  DB : no ColumnLocText in the floor for {0}\n", columnloctext.m_key);
            }
            else if (CmdKey.nCmd == ClassColumnLocText.UR_COLUMNLOCTEXT_MFD)
            {
                // The new record is kept in columnloctextNew until the matching MFS entry prints
                // the change.
                pViewBuff.GetData(CmdKey, columnloctextNew);
                // No output for MFD. columnloctextNew holds the new record until the next column
                // located-text MFS.
                return;
            }
            else if (CmdKey.nCmd == ClassColumnLocText.UR_COLUMNLOCTEXT_MFS)
            {
                pViewBuff.GetData(CmdKey, columnloctext);
                detail = "ColumnLocText Modify : ID = {0}, {1}\n";
                detail += "                    -> ID = {2}, {3}";
                // Twenty leading spaces put ">" at index 21, under the colon of "ColumnLocText
                // Modify : ". The old key and text fill {0} and {1}, and columnloctextNew fills
                // {2} and {3}.
                DebugOut.INSTANCE.DbgOut(detail, columnloctext.m_key, columnloctext.m_data.ToString(), columnloctextNew.m_key, columnloctextNew.m_data.ToString());
                if (classColumnloctext.Get(columnloctext.m_key, ref dbColumnloctext.m_data))
                    DebugOut.INSTANCE.DbgOut("                 DB : ID = {0}, {1}\n",
                        columnloctext.m_key, dbColumnloctext.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                 DB : no ColumnLocText in the floor for {0}\n", columnloctext.m_key);
            }
            return;
        }
        // 단면두께-슬래브 정보 Update Dump 
        protected void DumpUpdateThickness(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // Thickness and dbThickness are per-call objects. thicknessNew holds the MFD half
            // between calls.
            DataThickness Thickness = new DataThickness();
            DataThickness dbThickness = new DataThickness();
            ClassThickness classThickness = new ClassThickness();
            // Same pattern as the other dumps, keyed on thickness.
            classThickness.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            // Only the four exact thickness codes print. Any other in-range code connects the
            // lookup object and returns silently.
            if (CmdKey.nCmd == ClassThickness.UR_THICKNESS_ADD)
            {
                pViewBuff.GetData(CmdKey, Thickness);
                DebugOut.INSTANCE.DbgOut("Thickness Add : ID = {0}, {1}", Thickness.m_key, Thickness.m_data.ToString());
                if (classThickness.Get(Thickness.m_key, ref dbThickness.m_data))
                    DebugOut.INSTANCE.DbgOut("\t\t\t\t       DB : ID = {0}, {1}\n", Thickness.m_key, dbThickness.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                   DB : no Thickness in the floor for {0}\n", Thickness.m_key);
            }
            else if (CmdKey.nCmd == ClassThickness.UR_THICKNESS_DEL)
            {
                pViewBuff.GetData(CmdKey, Thickness);
                // The lookup follows the key that GetData just read. When Get succeeds,
                // dbThickness.m_data supplies the text of the DB row.
                DebugOut.INSTANCE.DbgOut("Thickness Delete : ID = {0}, {1}", Thickness.m_key, Thickness.m_data.ToString());
                if (classThickness.Get(Thickness.m_key, ref dbThickness.m_data))
                    DebugOut.INSTANCE.DbgOut("                        DB : ID = {0}, {1}\n", Thickness.m_key, dbThickness.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                        DB : no Thickness in the floor for {0}\n", Thickness.m_key);
            }
            else if (CmdKey.nCmd == ClassThickness.UR_THICKNESS_MFD)
            {
                // The new record is kept in thicknessNew until the matching MFS entry prints the
                // change.
                pViewBuff.GetData(CmdKey, thicknessNew);
                // The MFD half is stored without output. The stored thickness is shown once, on
                // the MFS half.
                return;
            }
            else if (CmdKey.nCmd == ClassThickness.UR_THICKNESS_MFS)
            {
                pViewBuff.GetData(CmdKey, Thickness);
                detail = "Thickness Modify : ID = {0}, {1}\n";
                detail += "                          -> ID = {2}, {3}";
                // DbgOut formats both rows from one string: old values in {0} and {1}, and
                // thicknessNew in {2} and {3}.
                DebugOut.INSTANCE.DbgOut(detail, Thickness.m_key, Thickness.m_data.ToString(), thicknessNew.m_key, thicknessNew.m_data.ToString());
                if (classThickness.Get(Thickness.m_key, ref dbThickness.m_data))
                    DebugOut.INSTANCE.DbgOut("                        DB : ID = {0}, {1}\n",
                        Thickness.m_key, dbThickness.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                        DB : no Thickness in the floor for {0}\n", Thickness.m_key);
            }
            return;
        }
        // 개구부 정보 Update Dump 
        protected void DumpUpdateOpening(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // Opening and dbOpening are rebuilt per entry. openingNew carries the MFD half.
            DataOpening Opening = new DataOpening();
            DataOpening dbOpening = new DataOpening();
            ClassOpening classOpening = new ClassOpening();
            // Same pattern as the other dumps, keyed on opening.
            classOpening.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            // Exact-code branches: an opening code in range but matching none of these four
            // produces no row.
            if (CmdKey.nCmd == ClassOpening.UR_OPENING_ADD)
            {
                pViewBuff.GetData(CmdKey, Opening);
                DebugOut.INSTANCE.DbgOut("Opening Add : ID = {0}, {1}", Opening.m_key, Opening.m_data.ToString());
                if (classOpening.Get(Opening.m_key, ref dbOpening.m_data))
                    DebugOut.INSTANCE.DbgOut("                 DB : ID = {0}, {1}\n", Opening.m_key, dbOpening.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                 DB : no Opening in the floor for {0}\n", Opening.m_key);
            }
            else if (CmdKey.nCmd == ClassOpening.UR_OPENING_DEL)
            {
                pViewBuff.GetData(CmdKey, Opening);
                // Worked example: a delete of opening 6 that is still stored prints the entry row
                // and then "DB : ID = 6, ..." after the padding. Once the record is gone, the row
                // reads "no Opening in the floor for 6".
                DebugOut.INSTANCE.DbgOut("Opening Delete : ID = {0}, {1}", Opening.m_key, Opening.m_data.ToString());
                if (classOpening.Get(Opening.m_key, ref dbOpening.m_data))
                    DebugOut.INSTANCE.DbgOut("                     DB : ID = {0}, {1}\n", Opening.m_key, dbOpening.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                     DB : no Opening in the floor for {0}\n", Opening.m_key);
            }
            else if (CmdKey.nCmd == ClassOpening.UR_OPENING_MFD)
            {
                // The new record is kept in openingNew until the matching MFS entry prints the
                // change.
                pViewBuff.GetData(CmdKey, openingNew);
                // openingNew is refilled here, and the lookup waits for the MFS entry.
                return;
            }
            else if (CmdKey.nCmd == ClassOpening.UR_OPENING_MFS)
            {
                pViewBuff.GetData(CmdKey, Opening);
                detail = "Opening Modify : ID = {0}, {1}\n";
                detail += "                       -> ID = {2}, {3}";
                // The old opening fills {0} and {1}, and openingNew fills {2} and {3}. Both rows
                // go out in one DbgOut call.
                DebugOut.INSTANCE.DbgOut(detail, Opening.m_key, Opening.m_data.ToString(), openingNew.m_key, openingNew.m_data.ToString());
                if (classOpening.Get(Opening.m_key, ref dbOpening.m_data))
                    DebugOut.INSTANCE.DbgOut("                     DB : ID = {0}, {1}\n",
                        Opening.m_key, dbOpening.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                     DB : no Opening in the floor for {0}\n", Opening.m_key);
            }
            return;
        }
        // 위험단면 - 가새 정보 Update Dump 
        protected void DumpUpdateBraceAs(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // braceas and dbBraceas are per-call records. braceasNew keeps the MFD half between
            // calls.
            DataBraceAs braceas = new DataBraceAs();
            DataBraceAs dbBraceas = new DataBraceAs();
            ClassBraceAs classBraceas = new ClassBraceAs();
            // Same pattern as the other dumps, keyed on brace As.
            classBraceas.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            // Any brace As code in range that equals none of these four leaves the method without
            // output.
            if (CmdKey.nCmd == ClassBraceAs.UR_BRACEAS_ADD)
            {
                pViewBuff.GetData(CmdKey, braceas);
                DebugOut.INSTANCE.DbgOut("BraceAs Add : ID = {0}, {1}", braceas.m_key, braceas.m_data.ToString());
                if (classBraceas.Get(braceas.m_key, ref dbBraceas.m_data))
                    DebugOut.INSTANCE.DbgOut("                 DB : ID = {0}, {1}\n", braceas.m_key, dbBraceas.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                 DB : no BraceAs in the floor for {0}\n", braceas.m_key);
            }
            else if (CmdKey.nCmd == ClassBraceAs.UR_BRACEAS_DEL)
            {
                pViewBuff.GetData(CmdKey, braceas);
                // The stored record is fetched under the key that GetData just produced, and Get's
                // bool result picks the success or the failure row.
                DebugOut.INSTANCE.DbgOut("BraceAs Delete : ID = {0}, {1}", braceas.m_key, braceas.m_data.ToString());
                if (classBraceas.Get(braceas.m_key, ref dbBraceas.m_data))
                    DebugOut.INSTANCE.DbgOut("                     DB : ID = {0}, {1}\n", braceas.m_key, dbBraceas.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                     DB : no BraceAs in the floor for {0}\n", braceas.m_key);
            }
            else if (CmdKey.nCmd == ClassBraceAs.UR_BRACEAS_MFD)
            {
                // The new record is kept in braceasNew until the matching MFS entry prints the
                // change.
                pViewBuff.GetData(CmdKey, braceasNew);
                // Only braceasNew changes for MFD. No DB row is written for this half.
                return;
            }
            else if (CmdKey.nCmd == ClassBraceAs.UR_BRACEAS_MFS)
            {
                pViewBuff.GetData(CmdKey, braceas);
                detail = "BraceAs Modify : ID = {0}, {1}\n";
                detail += "                       -> ID = {2}, {3}";
                // One format with four placeholders prints the old record on the first row and
                // braceasNew after "-> ID =" on the second.
                DebugOut.INSTANCE.DbgOut(detail, braceas.m_key, braceas.m_data.ToString(), braceasNew.m_key, braceasNew.m_data.ToString());
                if (classBraceas.Get(braceas.m_key, ref dbBraceas.m_data))
                    DebugOut.INSTANCE.DbgOut("                     DB : ID = {0}, {1}\n",
                        braceas.m_key, dbBraceas.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                     DB : no BraceAs in the floor for {0}\n", braceas.m_key);
            }
            return;
        }
        // 가새-주근 정보 Update Dump 
        protected void DumpUpdateBraceRebar(T_CMD_KEY CmdKey, CViewBuff pViewBuff)
        {
            // bracerebar and dbBracerebar are created per entry. bracerebarNew alone carries data
            // between calls.
            DataBraceRebar bracerebar = new DataBraceRebar();
            DataBraceRebar dbBracerebar = new DataBraceRebar();
            ClassBraceRebar classBracerebar = new ClassBraceRebar();
            // Same pattern as the other dumps, keyed on brace rebar.
            classBracerebar.ConnectToDB(pViewBuff.GetDataBase());
            string detail;
            // Exact-code branches: an in-range brace rebar code matching none of these four prints
            // nothing.
            if (CmdKey.nCmd == ClassBraceRebar.UR_BRACEREBAR_ADD)
            {
                pViewBuff.GetData(CmdKey, bracerebar);
                DebugOut.INSTANCE.DbgOut("BraceRebar Add : ID = {0}, {1}", bracerebar.m_key, bracerebar.m_data.ToString());
                if (classBracerebar.Get(bracerebar.m_key, ref dbBracerebar.m_data))
                    DebugOut.INSTANCE.DbgOut("                 DB : ID = {0}, {1}\n", bracerebar.m_key, dbBracerebar.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                 DB : no BraceRebar in the floor for {0}\n", bracerebar.m_key);
            }
            else if (CmdKey.nCmd == ClassBraceRebar.UR_BRACEREBAR_DEL)
            {
                pViewBuff.GetData(CmdKey, bracerebar);
                // Get fills dbBracerebar.m_data by ref. The buffered bracerebar is left as it was,
                // so both rows print their own data.
                DebugOut.INSTANCE.DbgOut("BraceRebar Delete : ID = {0}, {1}", bracerebar.m_key, bracerebar.m_data.ToString());
                if (classBracerebar.Get(bracerebar.m_key, ref dbBracerebar.m_data))
                    DebugOut.INSTANCE.DbgOut("                     DB : ID = {0}, {1}\n", bracerebar.m_key, dbBracerebar.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                     DB : no BraceRebar in the floor for {0}\n", bracerebar.m_key);
            }
            else if (CmdKey.nCmd == ClassBraceRebar.UR_BRACEREBAR_MFD)
            {
                // The new record is kept in bracerebarNew until the matching MFS entry prints the
                // change.
                pViewBuff.GetData(CmdKey, bracerebarNew);
                // bracerebarNew is refilled with the new record. The lookup is made when the MFS
                // entry is dumped.
                return;
            }
            else if (CmdKey.nCmd == ClassBraceRebar.UR_BRACEREBAR_MFS)
            {
                pViewBuff.GetData(CmdKey, bracerebar);
                detail = "BraceRebar Modify : ID = {0}, {1}\n";
                detail += "                       -> ID = {2}, {3}";
                // DbgOut fills {0} and {1} from the old record and {2} and {3} from bracerebarNew,
                // writing both rows at once.
                DebugOut.INSTANCE.DbgOut(detail, bracerebar.m_key, bracerebar.m_data.ToString(), bracerebarNew.m_key, bracerebarNew.m_data.ToString());
                if (classBracerebar.Get(bracerebar.m_key, ref dbBracerebar.m_data))
                    DebugOut.INSTANCE.DbgOut("                     DB : ID = {0}, {1}\n",
                        bracerebar.m_key, dbBracerebar.m_data.ToString());
                else
                    DebugOut.INSTANCE.DbgOut("                     DB : no BraceRebar in the floor for {0}\n", bracerebar.m_key);
            }
            return;
        }
        /// <summary>
        /// These hold the MFD half of each modify pair until its MFS entry is dumped. They are
        /// static, so every DebugContents instance and every buffer shares them. Whichever MFD was
        /// read last decides the "-&gt;" value of the next MFS of that kind.
        /// </summary>
        private static DataPont				pontNew				= new DataPont();
		/// <summary>
		/// Written only by DumpUpdateLine's MFD branch and read only by its MFS branch. Because the
		/// field is passed to GetData by value, the same DataLine instance is refilled on every
		/// modify rather than replaced.
		/// </summary>
		private static DataLine				lineNew				= new DataLine();
		/// <summary>
		/// Written by DumpUpdateNode on MFD and read on MFS. Until the first node MFD, it holds a
		/// default-constructed DataNode, so an MFS read before that prints the default record's key
		/// and text.
		/// </summary>
		private static DataNode				nodeNew				= new DataNode();
		/// <summary>
		/// Filled by DumpUpdateAxis on MFD. Its key and text form the second row of the two-row
		/// axis modify text.
		/// </summary>
		private static DataAxis				axisNew				= new DataAxis();
		/// <summary>
		/// Filled by DumpUpdateFloor on MFD and printed after the arrow of the next floor MFS.
		/// </summary>
		private static DataFloor			floorNew			= new DataFloor();
		/// <summary>
		/// Filled by DumpUpdateBarSection on MFD. It supplies {2} and {3} in the bar section modify
		/// format.
		/// </summary>
		private static DataBarSection		barsecNew			= new DataBarSection();
        /// <summary>
        /// Filled by DumpUpdateBemEle on MFD and read by its MFS branch for the arrow row.
        /// </summary>
        private static DataBemEle           bemEleNew           = new DataBemEle();
		/// <summary>
		/// Filled by DumpUpdateColumn on MFD. The same instance is reused for every column modify.
		/// </summary>
		private static DataColumn			columnNew			= new DataColumn();
		/// <summary>
		/// Filled by DumpUpdateBemEleForce on MFD and printed on the arrow row of the force modify.
		/// </summary>
		private static DataBemEleForce		bemeleForceNew		= new DataBemEleForce();
		/// <summary>
		/// Filled by DumpUpdateBemSpan on MFD and read when the span MFS is dumped.
		/// </summary>
		private static DataBemSpan			bemspanNew			= new DataBemSpan();
		/// <summary>
		/// Filled by DumpUpdateColumnGroupingInfo on MFD. It supplies {2} and {3} in that method's
		/// modify format.
		/// </summary>
		private static DataColumnGroupingInfo	columngroupinginfoNew	= new DataColumnGroupingInfo();
		/// <summary>
		/// Filled by DumpUpdateConBem on MFD and read by its MFS branch.
		/// </summary>
		private static DataConBem			conbemNew			= new DataConBem();
		/// <summary>
		/// Filled by DumpUpdateConBemGroupingInfo on MFD and printed after the arrow of its MFS.
		/// </summary>
		private static DataConBemGroupingInfo	conbemgroupinginfoNew	= new DataConBemGroupingInfo();
		/// <summary>
		/// Filled by DumpUpdateColumnLine on MFD and read on the following column line MFS.
		/// </summary>
		private static DataColumnLine		columnlineNew		= new DataColumnLine();
		/// <summary>
		/// Filled by DumpUpdateWall on MFD. Its key and text form the arrow row of the wall modify.
		/// </summary>
		private static DataWall				wallNew				= new DataWall();
		/// <summary>
		/// Filled by DumpUpdateColumnForce on MFD and read by its MFS branch.
		/// </summary>
		private static DataColumnForce		columnforceNew		= new DataColumnForce();
		/// <summary>
		/// Filled by DumpUpdateBeamAs on MFD and printed on the arrow row of the beam As modify.
		/// </summary>
		private static DataBeamAs			beamasNew			= new DataBeamAs();
		/// <summary>
		/// Filled by DumpUpdateColumnAs on MFD and read when the column As MFS is dumped.
		/// </summary>
		private static DataColumnAs			columnasNew			= new DataColumnAs();
		/// <summary>
		/// Filled by DumpUpdateBeamRebar on MFD. It supplies {2} and {3} in the beam rebar modify
		/// format.
		/// </summary>
		private static DataBeamRebar		beamrebarNew		= new DataBeamRebar();
		/// <summary>
		/// Filled by DumpUpdateColumnRebar on MFD and read by its MFS branch.
		/// </summary>
		private static DataColumnRebar		columnrebarNew		= new DataColumnRebar();
		/// <summary>
		/// Filled by DumpUpdateBeamGenText on MFD and printed after the arrow of its MFS.
		/// </summary>
		private static DataBeamGenText		beamgentextNew		= new DataBeamGenText();
		/// <summary>
		/// Filled by DumpUpdateBeamLocText on MFD and read on the next beam located-text MFS.
		/// </summary>
		private static DataBeamLocText		beamloctextNew		= new DataBeamLocText();
		/// <summary>
		/// Filled by DumpUpdateColumnGenText on MFD and read by its MFS branch.
		/// </summary>
		private static DataColumnGenText	columngentextNew	= new DataColumnGenText();
		/// <summary>
		/// Filled by DumpUpdateColumnLocText on MFD and printed on the arrow row of its MFS.
		/// </summary>
		private static DataColumnLocText	columnloctextNew	= new DataColumnLocText();
		/// <summary>
		/// Filled by DumpUpdateThickness on MFD. It supplies {2} and {3} in the thickness modify
		/// format.
		/// </summary>
		private static DataThickness		thicknessNew		= new DataThickness();
		/// <summary>
		/// Filled by DumpUpdateOpening on MFD and read when the opening MFS is dumped.
		/// </summary>
		private static DataOpening			openingNew			= new DataOpening();
        /// <summary>
        /// Filled by DumpUpdateMaterial on MFD and read by its MFS branch. It is declared out of
        /// the order in which UpdateBuffer tests the ranges, which does not matter for static field
        /// use.
        /// </summary>
        private static DataMaterial         materialNew         = new DataMaterial();
		/// <summary>
		/// Filled by DumpUpdateBraceAs on MFD and printed on the arrow row of its MFS.
		/// </summary>
		private static DataBraceAs			braceasNew			= new DataBraceAs();
		/// <summary>
		/// Filled by DumpUpdateBraceRebar on MFD and read by its MFS branch.
		/// </summary>
		private static DataBraceRebar		bracerebarNew		= new DataBraceRebar();
		/// <summary>
		/// Filled by DumpUpdateBeamGroupingInfo on MFD. It supplies {2} and {3} in that method's
		/// modify format.
		/// </summary>
		private static DataBeamGroupingInfo			beamgroupinginfoNew			= new DataBeamGroupingInfo();
		/// <summary>
		/// Filled by DumpUpdateGirderGroupingInfo on MFD and read by its MFS branch.
		/// </summary>
		private static DataGirderGroupingInfo			girdergroupinginfoNew			= new DataGirderGroupingInfo();
		/// <summary>
		/// Filled by DumpUpdateFootingBeamGroupingInfo on MFD and printed after the arrow of its
		/// MFS.
		/// </summary>
		private static DataFootingBeamGroupingInfo	footingbeamgroupinginfoNew	= new DataFootingBeamGroupingInfo();
		/// <summary>
		/// Filled by DumpUpdateFootingGirderGroupingInfo on MFD and read when its MFS is dumped.
		/// </summary>
		private static DataFootingGirderGroupingInfo	footinggirdergroupinginfoNew	= new DataFootingGirderGroupingInfo();
		/// <summary>
		/// Filled by DumpUpdateWallGroupingInfo on MFD and read by its MFS branch.
		/// </summary>
		private static DataWallGroupingInfo			wallgroupinginfoNew			= new DataWallGroupingInfo();
		/// <summary>
		/// Filled by DumpUpdateIsoFootingGroupingInfo on MFD. It supplies {2} and {3} in that
		/// method's modify format.
		/// </summary>
		private static DataIsoFootingGroupingInfo	isofootinggroupinginfoNew	= new DataIsoFootingGroupingInfo();
		/// <summary>
		/// Filled by DumpUpdateBraceGroupingInfo on MFD and read by its MFS branch for the arrow
		/// row.
		/// </summary>
		private static DataBraceGroupingInfo			bracegroupinginfoNew			= new DataBraceGroupingInfo();
		
	}
}
