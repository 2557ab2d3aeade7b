/*
 * Writes the whole model held by DBManager.Instance to a binary stream and reads it back, one
 * section at a time, through DBManager's WriteX and ReadX calls. A marker string comes before the
 * sections and another after them. Load runs inside a DBManager transaction and checks
 * MGDFile.INST.FileHeader.FileVersion to skip sections that older streams lack. For old versions
 * it also rebuilds column lines and continuous rebar beams from data it has already read. The only
 * state DBFileMgr keeps is its single instance, reached through INST.
 */
namespace DBMS.AppDB.File
{
	public class DBFileMgr
	{
		private static DBFileMgr instance;
		private DBFileMgr()
		{
		}
		public static DBFileMgr INST
		{
			get
			{
				// Creates the manager on first access and then returns that same object; the
				// constructor is private, so callers must go through INST.
				if (DBFileMgr.instance == null)
				{
					DBFileMgr.instance = new DBFileMgr();
				}
				return DBFileMgr.instance;
			}
		}

		#region public function

		/// <summary>
		/// Save writes every section with no conditions. Load can read such a stream back only if
		/// its header reports a FileVersion at or above every version gate in Load; otherwise Load
		/// skips sections and each later read starts at the wrong byte.
		/// </summary>
		public bool Save(System.IO.BinaryWriter myBinaryWriter)
		{
			string theTempString;

			// The leading marker is GetCurDB() followed by "START". Load reads this string back
			// but never compares it.
			theTempString = DBMS.AppDB.DataClass.DBManager.Instance.GetCurDB() + "START";
			myBinaryWriter.Write(theTempString);

			// Load reads the sections in exactly this sequence. Adding, dropping or moving a Write
			// call here needs the matching Read call at the same position in Load, guarded by a
			// FileVersion check if older streams lack that section.
			DBMS.AppDB.DataClass.DBManager.Instance.WriteGroundElevation(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteMaterial(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteNode(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteAxis(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteColumnLine(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteWallLine(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteBarSection(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteThickness(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteIsoFootingType(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteOpening(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteSteelMembDrawSetting(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteBemEle(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteBemSpan(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteConBem(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteBrace(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteColumn(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteWallEle(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteWall(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteIsoFooting(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteBraceBreakInfo(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteColumnBreakInfo(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteBeamAs(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteBraceAs(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteColumnAs(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteWallAs(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteIsoFootingAs(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteBeamRebar(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteBraceRebar(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteColumnRebar(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteWallRebar(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteIsoFootingRebar(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteSFBeamRebar(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteSFBraceRebar(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteSFColumnRebar(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteSFWallRebar(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteBeamGroupingInfo(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteGirderGroupingInfo(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteFootingBeamGroupingInfo(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteFootingGirderGroupingInfo(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteBraceGroupingInfo(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteColumnGroupingInfo(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteWallGroupingInfo(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteIsoFootingGroupingInfo(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteFloor(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteContRebarBeam(myBinaryWriter);			
			// Load reads FloorLoadBoundary right after ContRebarBeam as well. The legacy rebuild
			// steps that run between those two reads consume nothing from the stream, so the byte
			// positions still line up.
			DBMS.AppDB.DataClass.DBManager.Instance.WriteFloorLoadBoundary(myBinaryWriter);

			//==================================================================
			// 12. 슬래브 정보 추가 - 20120106
			//==================================================================
			DBMS.AppDB.DataClass.DBManager.Instance.WriteSlab(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteSlabContour(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteSlabOpening(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteSlabRebar(myBinaryWriter);
			DBMS.AppDB.DataClass.DBManager.Instance.WriteSlabZone(myBinaryWriter);

			// The closing marker, GetCurDB() plus "END", is the last string Load consumes.
			theTempString = DBMS.AppDB.DataClass.DBManager.Instance.GetCurDB() + "END";
			myBinaryWriter.Write(theTempString);

			// This is the only return, so it always returns true; a failing stream shows up as an
			// exception thrown by BinaryWriter.
			return true;
		}

		/// <summary>
		/// isRCOnly and isSteelOnly are passed only to ReadMaterial. The method returns false only
		/// when ReadMaterial fails. Otherwise each assignment replaces the previous result, so it
		/// returns what ReadContRebarBeam returned (FileVersion &gt;= 2006053000) or else what
		/// ReadFloor returned.
		/// </summary>
		public bool Load(System.IO.BinaryReader myBinaryReader, bool isRCOnly, bool isSteelOnly)
		{
			bool theLoadSucceeded;
			string theTempString;
			System.Collections.Generic.Dictionary<int, DBMS.AppDB.DataClass.Model.ColumnLine> aColumnMap;
			DBMS.AppDB.DataClass.Types.T_Key_List aColumnKeyList;
			DBMS.AppDB.DataClass.Model.Floor pFloor;
			DBMS.AppDB.DataClass.Model.ColumnLine pColumnLine;
			int theFloorPosition;
			int theFloorKey;
			DBMS.AppDB.DataClass.Model.Column pColumn;
			int theColumnLinePosition;

			// All model changes made below fall inside this transaction. It ends with
			// RollbackTransaction after a material failure, or with CommitTransaction at the end.
			DBMS.AppDB.DataClass.DBManager.Instance.BeginTransaction("Load Datas", TRTYPE.D_TR_TYPE_NOTUNDOREDO);

			// Consumes the leading marker written by Save; its value is not examined.
			theTempString = myBinaryReader.ReadString();

			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadGroundElevation(myBinaryReader);			
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadMaterial(myBinaryReader, isRCOnly, isSteelOnly);
			if (!theLoadSucceeded)
			{
				// The rollback also undoes the ground elevation that was already read, so a failed
				// material read leaves none of this load in the model.
				DBMS.AppDB.DataClass.DBManager.Instance.RollbackTransaction();
				return false;
			}

			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadNode(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadAxis(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadColumnLine(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadWallLine(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadBarSection(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadThickness(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadIsoFootingType(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadOpening(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadSteelMembDrawSetting(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadBemEle(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadBemSpan(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadConBem(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadBrace(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadColumn(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadWallEle(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadWall(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadIsoFooting(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadBraceBreakInfo(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadColumnBreakInfo(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadBeamAs(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadBraceAs(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadColumnAs(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadWallAs(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadIsoFootingAs(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadBeamRebar(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadBraceRebar(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadColumnRebar(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadWallRebar(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadIsoFootingRebar(myBinaryReader);
			// The four SF rebar sections are present only from FileVersion 2008022500 on. Skipping
			// them for older streams keeps the grouping-info reads aligned.
			if (MGDFile.INST.FileHeader.FileVersion >= 2008022500)
			{
				theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadSFBeamRebar(myBinaryReader);
				theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadSFBraceRebar(myBinaryReader);
				theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadSFColumnRebar(myBinaryReader);
				theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadSFWallRebar(myBinaryReader);
			}
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadBeamGroupingInfo(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadGirderGroupingInfo(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadFootingBeamGroupingInfo(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadFootingGirderGroupingInfo(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadBraceGroupingInfo(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadColumnGroupingInfo(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadWallGroupingInfo(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadIsoFootingGroupingInfo(myBinaryReader);
			theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadFloor(myBinaryReader);

			// Continuous rebar beams are present from FileVersion 2006053000 on. Below 2006090700
			// they are deleted again further down and regenerated.
			if (MGDFile.INST.FileHeader.FileVersion >= 2006053000)
			{
				theLoadSucceeded = DBMS.AppDB.DataClass.DBManager.Instance.ReadContRebarBeam(myBinaryReader);
			}

			//파일버전이 2006년 1월26일 이전일때.
			if (MGDFile.INST.FileHeader.FileVersion < 2006012600)
			{
				//기둥선이 1개뿐이므로 기둥의 수만큼 기둥선을 만든다 
				//같은 Node_ID를 가진 기둥들은 같은 기둥선에 속해야하므로 기둥선 맵과 임시사용
				aColumnMap = new System.Collections.Generic.Dictionary<int, DBMS.AppDB.DataClass.Model.ColumnLine>();

				// For streams below 2006012600, every loaded column line is deleted. One line is
				// then rebuilt per vertical chain of columns: a column joins the line whose
				// topmost column ends at this column's NodeID.
				aColumnKeyList = new DBMS.AppDB.DataClass.Types.T_Key_List();
				DBMS.AppDB.DataClass.DBManager.Instance.GetColumnLineAllKeys(ref aColumnKeyList);
				DBMS.AppDB.DataClass.DBManager.Instance.DelColumnLine(aColumnKeyList);

				pFloor = null;
				theFloorPosition = 0;
				theFloorKey = 0;

				pColumnLine = null;
				pColumn = null;

				theColumnLinePosition = 0;

				// Floors come in the order GetFloorNextData yields them. A column joins an
				// existing line only if the column below it was handled first, so this order
				// decides both the chaining and the line numbers.
				theFloorPosition = DBMS.AppDB.DataClass.DBManager.Instance.GetFloorStartPosition();
				while (theFloorPosition > 0)
				{
					// Also advances theFloorPosition; the loop stops once that position is no
					// longer above 0.
					DBMS.AppDB.DataClass.DBManager.Instance.GetFloorNextData(ref theFloorPosition, ref theFloorKey, ref pFloor);

					foreach(int theColumnKeyCount in pFloor.ColumnKeys)
					{
						DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(theColumnKeyCount, ref pColumn);

						//이 기둥의 번호가 존재하지 않으면 새로 만든다.
						if (aColumnMap.ContainsKey(pColumn.NodeID) == false)
						{
							// New lines are numbered 1, 2, 3 in the order their first column is
							// met, and they take that column's NodeID and Name.
							theColumnLinePosition++;
							pColumnLine = new DBMS.AppDB.DataClass.Model.ColumnLine();
							pColumnLine.NodeID = pColumn.NodeID;
							pColumnLine.Num = theColumnLinePosition;
							pColumnLine.Name = pColumn.Name;
							pColumnLine.ColumnKeyList.Add(theColumnKeyCount);

							DBMS.AppDB.DataClass.DBManager.Instance.AddColumnLine(pColumn.NodeID, pColumnLine);

							//기둥선 임시 확인맵에 기둥선을 추가해둔다.
							aColumnMap.Add(pColumn.TopNodeID, pColumnLine);
						}
						else//이 기둥의 번호가 존재하면 기둥은 기둥선에 새로 추가하고, 임시 확인맵의 기둥선은 지운다.
						{
							// Finds the open line that ends at this column's bottom node, extends
							// it with this column, and re-keys it to the new top node.
							pColumnLine = aColumnMap[pColumn.NodeID];

							pColumnLine.ColumnKeyList.Add(theColumnKeyCount);
							aColumnMap.Remove(pColumn.NodeID);

							//이제는 상부 노드가 이 기둥덩어리의 대표 노드가 되므로 이 노드를 다시 추가해야한다.
							aColumnMap.Add(pColumn.TopNodeID, pColumnLine);
						}
					}
				}
			}
            //버전이 2006년 9월7일 이전일때.
            if( MGDFile.INST.FileHeader.FileVersion < 2006090700 )
			{
				// Streams below 2006090700: any continuous rebar beams read earlier are deleted,
				// and GenerateContRebarBeam.Execute(false) rebuilds them from the loaded model;
				// this step reads nothing from the stream.
				DBMS.AppDB.DataClass.Types.T_Key_List theContRebarBeamList;
				theContRebarBeamList = new DBMS.AppDB.DataClass.Types.T_Key_List();
				DBMS.AppDB.DataClass.DBManager.Instance.GetContRebarBeamAllKeys(ref theContRebarBeamList);
				DBMS.AppDB.DataClass.DBManager.Instance.DelContRebarBeam(theContRebarBeamList);

                DBMS.AppDB.DataClass.Rebar.GenerateContRebarBeam.Execute(false);
			}

			//============================================================================================================
			// 바닥하중 (FloorLoadBoundary) 정보 읽기 - 2011.2.8
			//============================================================================================================

			if (MGDFile.INST.FileHeader.FileVersion >= 2011020800)
				DBMS.AppDB.DataClass.DBManager.Instance.ReadFloorLoadBoundary(myBinaryReader);

			//==================================================================
			// 12. 슬래브 정보 추가 - 20120106
			//==================================================================
			if (MGDFile.INST.FileHeader.FileVersion >= 2012010600)
			{
				// The slab sections are read only from FileVersion 2012010600 on, in the order
				// Save writes them. Their results are not kept and do not affect the return value.
				DBMS.AppDB.DataClass.DBManager.Instance.ReadSlab(myBinaryReader);
				DBMS.AppDB.DataClass.DBManager.Instance.ReadSlabContour(myBinaryReader);
				DBMS.AppDB.DataClass.DBManager.Instance.ReadSlabOpening(myBinaryReader);
				DBMS.AppDB.DataClass.DBManager.Instance.ReadSlabRebar(myBinaryReader);
				DBMS.AppDB.DataClass.DBManager.Instance.ReadSlabZone(myBinaryReader);
			}

			// Consumes Save's closing marker without checking it, which leaves the reader just
			// past this record.
			theTempString = myBinaryReader.ReadString();
			
			DBMS.AppDB.DataClass.DBManager.Instance.CommitTransaction();

			return theLoadSucceeded;
		}

		#endregion
	}
}
