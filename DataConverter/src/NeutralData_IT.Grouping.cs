/*
 * Moves member grouping information between the converter and the DBManager singleton and holds
 * helpers for sections, materials and stirrups. GetGroupingInfo scans the group store chosen by
 * the member's kind for the group whose delegate member carries a given name. SetGroupingInfo
 * writes a group back: column groups are keyed by column node ID, beam-type groups are held in one
 * container per floor, and brace, wall and footing groups are keyed by delegate ID. Other members
 * read all section records, test design materials for the SRC type, and raise or set minimum
 * stirrup leg counts on concrete columns and braces.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using NORBEVIA.DB.Core;
using DataConverter.DBPool;
using DataConverter.Struct;
using DataConverter.Record;
using DataConverter.Class;
using DataConverter.Table;

using NORBEVIA.DB.Core.Base;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Rebar;

using NORBEVIA.Grouping;
using NORBEVIA.Resource;
using NORBEVIA.Code;

namespace DataConverter
{
	public partial class NeutralData_IT
	{
		/// <summary>
		/// The member kind is decoded from memberKey and selects which store to search. Each store
		/// is walked with a position cursor that starts at its start position and advances until it
		/// drops to 0. The first group whose delegate member's Name equals groupName is returned.
		/// The method returns false if the floor is missing, nothing matches, or the kind is not
		/// one of the five handled; groupInfo is untouched in those cases.
		/// </summary>
		private bool GetGroupingInfo(EntityKindEnum kind, String groupName, int floorKey, int memberKey, ref NORBEVIA.Grouping.GroupingInfo groupInfo, ref int groupmembKey)
		{
			int tempKey;

			int memberKind = Const.GetMemberKindFromUniqueID(memberKey);
			int pos = 0;
			int delegatedID = -1;

			switch (memberKind)
			{
				case Const.K_COLN:
					Floor floor = null;
					if (!DBManager.Instance.GetFloor(floorKey, ref floor))
					{
						return false;
					}

					Column column = null;
					ColumnGroupingInfo columnGroupingInfo = null;

					// Column groups are held globally, not per floor, so the floor is used only to
					// map each group's first delegated node to a column on that floor.
					pos = DBManager.Instance.GetColumnGroupingInfoStartPosition();
					while (pos > 0)
					{
						DBManager.Instance.GetColumnGroupingInfoNextData(ref pos, ref delegatedID, ref columnGroupingInfo);

						// Groups whose first delegated ID has no column on this floor are skipped
						// and never compared by name.
						if (floor.GetNodeColumn(columnGroupingInfo.DelegatedIDs[0], out tempKey))
						{
							DBManager.Instance.GetColumn(tempKey, ref column);

							if (column.Name == groupName)
							{
								groupInfo = new NORBEVIA.Grouping.GroupingInfo(delegatedID, columnGroupingInfo.DelegatedIDs);
								// Only the column branch sets groupmembKey, to the member's column
								// node ID; every other branch leaves the caller's value unchanged.
								DBManager.Instance.GetColumn(memberKey, ref column);
								groupmembKey = column.NodeID;
								return true;
							}
						}
					}
					break;
				// Beam spans use four per-floor stores: footing girder, girder, footing beam and
				// plain beam. The footing girder store is checked only when IsGirder is also true
				// for the kind.
				case Const.K_SPABEM:
					T_Key_List tempGroupList = null;
					BemSpan bemSpan = null;
					if (EntityKindFinder.IsGirder(kind))
					{
						if (EntityKindFinder.IsFootingGirder(kind))
						{
							FootingGirderGroupingInfo tempInfo = null;
							if (DBManager.Instance.GetFootingGirderGroupingInfo(floorKey, ref tempInfo))
							{
								// Groups maps a delegate span ID to its member key list. Each
								// delegate is loaded as a BemSpan and its name is compared with
								// string.Equals, which is ordinal and case-sensitive.
								pos = tempInfo.Groups.GetStartPosition();
								while (pos > 0)
								{
									tempInfo.Groups.GetNextAssoc(ref pos, ref delegatedID, ref tempGroupList);
									DBManager.Instance.GetBemSpan(delegatedID, ref bemSpan);

									if (bemSpan.Name.Equals(groupName))
									{
										groupInfo = new NORBEVIA.Grouping.GroupingInfo(delegatedID, tempGroupList);
										return true;
									}
								}
							}
						}
						else
						{
							GirderGroupingInfo tempInfo = null;
							if (DBManager.Instance.GetGirderGroupingInfo(floorKey, ref tempInfo))
							{
								pos = tempInfo.Groups.GetStartPosition();
								while (pos > 0)
								{
									tempInfo.Groups.GetNextAssoc(ref pos, ref delegatedID, ref tempGroupList);
									DBManager.Instance.GetBemSpan(delegatedID, ref bemSpan);

									if (bemSpan.Name.Equals(groupName))
									{
										groupInfo = new NORBEVIA.Grouping.GroupingInfo(delegatedID, tempGroupList);
										return true;
									}
								}
							}
						}
					}
					else if (EntityKindFinder.IsFootingBeam(kind))
					{
						FootingBeamGroupingInfo tempInfo = null;
						if (DBManager.Instance.GetFootingBeamGroupingInfo(floorKey, ref tempInfo))
						{
							pos = tempInfo.Groups.GetStartPosition();
							while (pos > 0)
							{
								tempInfo.Groups.GetNextAssoc(ref pos, ref delegatedID, ref tempGroupList);
								DBManager.Instance.GetBemSpan(delegatedID, ref bemSpan);

								if (bemSpan.Name.Equals(groupName))
								{
									groupInfo = new NORBEVIA.Grouping.GroupingInfo(delegatedID, tempGroupList);
									return true;
								}
							}
						}
					}
					else
					{
						BeamGroupingInfo tempInfo = null;
						if (DBManager.Instance.GetBeamGroupingInfo(floorKey, ref tempInfo))
						{
							pos = tempInfo.Groups.GetStartPosition();
							while (pos > 0)
							{
								tempInfo.Groups.GetNextAssoc(ref pos, ref delegatedID, ref tempGroupList);
								DBManager.Instance.GetBemSpan(delegatedID, ref bemSpan);

								if (bemSpan.Name.Equals(groupName))
								{
									groupInfo = new NORBEVIA.Grouping.GroupingInfo(delegatedID, tempGroupList);
									return true;
								}
							}
						}
					}
					break;
				// Brace, wall and isolated footing stores are keyed by the delegate member's own
				// ID, so the delegate is loaded directly from the cursor's key.
				case Const.K_BRACE:
					Brace brace = null;
					BraceGroupingInfo braceGroupingInfo = null;
					pos = DBManager.Instance.GetBraceGroupingInfoStartPosition();
					while (pos > 0)
					{
						DBManager.Instance.GetBraceGroupingInfoNextData(ref pos, ref delegatedID, ref braceGroupingInfo);
						DBManager.Instance.GetBrace(delegatedID, ref brace);

						if (brace.Name == groupName)
						{
							groupInfo = new NORBEVIA.Grouping.GroupingInfo(delegatedID, braceGroupingInfo.DelegatedIDs);
							return true;
						}
					}
					break;
				case Const.K_WALL:
					Wall wall = null;
					WallGroupingInfo wallGroupingInfo = null;
					pos = DBManager.Instance.GetWallGroupingInfoStartPosition();
					while (pos > 0)
					{
						DBManager.Instance.GetWallGroupingInfoNextData(ref pos, ref delegatedID, ref wallGroupingInfo);
						DBManager.Instance.GetWall(delegatedID, ref wall);

						if (wall.Name == groupName)
						{
							groupInfo = new NORBEVIA.Grouping.GroupingInfo(delegatedID, wallGroupingInfo.DelegatedIDs);
							return true;
						}
					}
					break;
				case Const.K_ISOFOOTING:
					IsoFooting isoFooting = null;
					IsoFootingGroupingInfo footingGroupingInfo = null;

					pos = DBManager.Instance.GetIsoFootingGroupingInfoStartPosition();
					while (pos > 0)
					{
						DBManager.Instance.GetIsoFootingGroupingInfoNextData(ref pos, ref delegatedID, ref footingGroupingInfo);
						DBManager.Instance.GetIsoFooting(delegatedID, ref isoFooting);

						if (isoFooting.Name == groupName)
						{
							groupInfo = new NORBEVIA.Grouping.GroupingInfo(delegatedID, footingGroupingInfo.DelegatedIDs);
							return true;
						}
					}
					break;
			}
			return false;
		}

		/// <summary>
		/// Stores groupInfo in the store that the member kind selects. A column that cannot be
		/// found ends the call with nothing written, and a kind outside the five handled writes
		/// nothing.
		/// </summary>
		private void SetGroupingInfo(EntityKindEnum kind, int floorKey, int memberKey, NORBEVIA.Grouping.GroupingInfo groupInfo)
		{
			int memberKind = Const.GetMemberKindFromUniqueID(memberKey);
			switch (memberKind)
			{
				case Const.K_COLN:
					Column column = null;
					if (!DBManager.Instance.GetColumn(memberKey, ref column))
					{
						return;
					}
					ColumnGroupingInfo columnGroupingInfo = new ColumnGroupingInfo(groupInfo.DelegatedIDs);
					// The column group is keyed by the member's column node ID rather than
					// groupInfo.DelegateID, matching GetGroupingInfo, which maps groups back
					// through nodes.
					DBManager.Instance.AddColumnGroupingInfo(column.NodeID, columnGroupingInfo);
					break;
				case Const.K_SPABEM:
					if (EntityKindFinder.IsGirder(kind))
					{
						if (EntityKindFinder.IsFootingGirder(kind))
						{
							FootingGirderGroupingInfo footingGirderGroupInfo = null;
							if (DBManager.Instance.GetFootingGirderGroupingInfo(floorKey, ref footingGirderGroupInfo))
							{
								// An existing group for the same delegate is overwritten;
								// otherwise a new entry is added, so repeated calls do not
								// duplicate a delegate.
								if (footingGirderGroupInfo.Groups.Contains(groupInfo.DelegateID))
								{
									footingGirderGroupInfo.Groups[groupInfo.DelegateID] = groupInfo.DelegatedIDs;
								}
								else
								{
									footingGirderGroupInfo.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);
								}
							}
							else
							{
								// When the floor has no container yet, a new one holding just this
								// group is created and registered. An existing container is edited
								// in place and is not passed back to DBManager.
								footingGirderGroupInfo = new FootingGirderGroupingInfo();
								footingGirderGroupInfo.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);
								DBManager.Instance.AddFootingGirderGroupingInfo(floorKey, footingGirderGroupInfo);
							}
						}
						else
						{
							GirderGroupingInfo girderGroupInfo = null;
							if (DBManager.Instance.GetGirderGroupingInfo(floorKey, ref girderGroupInfo))
							{
								if (girderGroupInfo.Groups.Contains(groupInfo.DelegateID))
								{
									girderGroupInfo.Groups[groupInfo.DelegateID] = groupInfo.DelegatedIDs;
								}
								else
								{
									girderGroupInfo.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);
								}
							}
							else
							{
								girderGroupInfo = new GirderGroupingInfo();
								girderGroupInfo.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);
								DBManager.Instance.AddGirderGroupingInfo(floorKey, girderGroupInfo);
							}
						}
					}
					else if (EntityKindFinder.IsFootingBeam(kind))
					{
						FootingBeamGroupingInfo temp = null;
						if (DBManager.Instance.GetFootingBeamGroupingInfo(floorKey, ref temp))
						{
							if (temp.Groups.Contains(groupInfo.DelegateID))
							{
								temp.Groups[groupInfo.DelegateID] = groupInfo.DelegatedIDs;
							}
							else
							{
								temp.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);
							}
						}
						else
						{
							temp = new FootingBeamGroupingInfo();
							temp.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);
							DBManager.Instance.AddFootingBeamGroupingInfo(floorKey, temp);
						}
					}
					else
					{
						BeamGroupingInfo temp = null;
						if (DBManager.Instance.GetBeamGroupingInfo(floorKey, ref temp))
						{
							if (temp.Groups.Contains(groupInfo.DelegateID))
							{
								temp.Groups[groupInfo.DelegateID] = groupInfo.DelegatedIDs;
							}
							else
							{
								temp.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);
							}
						}
						else
						{
							temp = new BeamGroupingInfo();
							temp.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);
							DBManager.Instance.AddBeamGroupingInfo(floorKey, temp);
						}
					}
					break;
				case Const.K_BRACE:
					// Brace, wall and footing groups are handed to DBManager keyed by DelegateID;
					// how an existing key is handled is left to those Add calls.
					BraceGroupingInfo braceGroupingInfo = new BraceGroupingInfo(groupInfo.DelegatedIDs);
					DBManager.Instance.AddBraceGroupingInfo(groupInfo.DelegateID, braceGroupingInfo);
					break;
				case Const.K_WALL:
					WallGroupingInfo wallGroupingInfo = new WallGroupingInfo(groupInfo.DelegatedIDs);
					DBManager.Instance.AddWallGroupingInfo(groupInfo.DelegateID, wallGroupingInfo);
					break;
				case Const.K_ISOFOOTING:
					IsoFootingGroupingInfo footingGroupingInfo = new IsoFootingGroupingInfo(groupInfo.DelegatedIDs);
					DBManager.Instance.AddIsoFootingGroupingInfo(groupInfo.DelegateID, footingGroupingInfo);
					break;
			}
		}

		/// <summary>
		/// Clears the list, then walks every key that a new C_Section yields. For each key it fills
		/// a fresh R_Section by reference and appends it. A record is appended even when Get
		/// returns false, keeping whatever Data it started with.
		/// </summary>
		public void GetSectionData(ref ArrayList sectionList)
		{
			sectionList.Clear();

			System.Collections.IEnumerator myEnumerator;

			C_Section temp_c_Section = new C_Section();
			myEnumerator = temp_c_Section.GetEnumerator();

			while (myEnumerator.MoveNext())
			{
				R_Section temp_R_Section = new R_Section();
				
				temp_R_Section.Key = (S_Section_K)myEnumerator.Current;
				temp_c_Section.Get(temp_R_Section.Key, ref temp_R_Section.Data);

				sectionList.Add(temp_R_Section);
			}
		}

		/// <summary>
		/// Replaces the cDesignMaterial field with a new instance and walks its dictionary. It
		/// returns true at the first material whose Type is exactly "SRC" (case-sensitive), and
		/// false when none match or the dictionary is empty.
		/// </summary>
		public bool ContainSRCMember()
		{
			// One record object is reused for every entry; it is only a cast target and is never
			// stored.
			R_DesignMaterial temp_R_DesignMaterial = new R_DesignMaterial();

			cDesignMaterial = new C_DesignMaterial();

			System.Collections.IDictionaryEnumerator enumerator;
			enumerator = cDesignMaterial.GetDicEnumerator();
			
			while (enumerator.MoveNext())
			{
				temp_R_DesignMaterial.Key = (Struct.S_DesignMaterial_K)enumerator.Key;
				temp_R_DesignMaterial.Data = (Struct.S_DesignMaterial_D)enumerator.Value;

				if (temp_R_DesignMaterial.Data.Type == "SRC")
				{
					return true;
				}
			}

			return false;
		}
		
		public void WriteTrace(string str)
		{
		}

		private void CalcContRebarBeam()
		{
		}

		

		/// <summary>
		/// Gathers a brace's end nodes, section, material, offsets and end fixity in one value.
		/// </summary>
		struct BraceData
		{
			public int axisId;
			public S_Floor_K[] floorKeys;
			public int nodeIDL, nodeIDR, sectID, matlID;
			public double ec;
			public double elL, elR;
			public double nodeLZ, nodeRZ;
			public bool isFixedI, isFixedJ;
			public double betaAngle;
			/// <summary>
			/// Gives an empty floor key array instead of the default null and marks both ends
			/// fixed; a default-constructed value has both ends not fixed.
			/// </summary>
			public void Intialize()
			{
				axisId = 0;
				floorKeys = new S_Floor_K[0];
				nodeIDR = nodeIDL = sectID = matlID = 0;
				ec = 0.0;
				elL = elR = 0.0;
				nodeLZ = 0.0; nodeRZ = 0.0;
				isFixedI = true; isFixedJ = true;
				betaAngle = 0.0;
			}
		}
		/// <summary>
		/// Corner labels in the order bottom-left, bottom-right, top-right, top-left.
		/// </summary>
		enum NodePosition
		{
			LeftBottom,
			RightBottom,
			RightTop,
			LeftTop,
		};

		/// <summary>
		/// Tracks the node with the lowest y, breaking ties by lowest x. Initialize must run first
		/// so that the large sentinel values lose to any real node.
		/// </summary>
		struct MinNodeData
		{
			public int NodeID;
			public double minX;
			public double minY;

			public void Initialize()
			{
				NodeID = 0;
				minX = 1e+11;
				minY = 1e+11;
			}
			public void Compare(int id, double x, double y)
			{
				// Accepts when y is strictly lower, or y is equal and x is not greater. Example:
				// holding (5,2), the node (3,2) replaces it, (1,3) does not, and (9,1) does. An
				// exact tie goes to the later node.
				if (y <= minY && (x <= minX || y < minY))
				{
					NodeID = id;
					minX = x;
					minY = y;
				}
			}
		}

		/// <summary>
		/// Mirror of MinNodeData: keeps the node with the highest y and breaks ties by highest x,
		/// starting from negative sentinels.
		/// </summary>
		struct MaxNodeData
		{
			public int NodeID;
			public double maxX;
			public double maxY;

			public void Initialize()
			{
				NodeID = 0;
				maxX = -1e+11;
				maxY = -1e+11;
			}
			public void Compare(int id, double x, double y)
			{
				// Example: holding (5,2), the node (7,2) replaces it, (9,1) does not, and (0,3)
				// does.
				if (y >= maxY && (x >= maxX || y > maxY))
				{
					NodeID = id;
					maxX = x;
					maxY = y;
				}
			}
		}

		/// <summary>
		/// Visits every column and brace that has rebar and is not steel, and works only on those
		/// with ColSecRebarRec bars whose four diameters are all set. For each face, the bar count
		/// is the middle bars on that face plus half the corner bars. RebarCode_IT turns that count
		/// into a minimum leg count. With isMaxCount false the legs are set to that minimum; with
		/// true they are only raised to it.
		/// </summary>
		private void CalcStirrupMinLegs_Col(bool isMaxCount)
		{
			int stirrupLegs = 0;
			Column column = null;
			Brace brace = null;
			BarSection barSection = null;
			ColumnRebar colRebar = null;
			BraceRebar braceRebar = null;
			ColSecRebarRec reinRec = null;
			HoopStruc1 hoopStruc1 = null;
			int numBar = 0;

			T_Key_List colKeyList = new T_Key_List();
			DBManager.Instance.GetColumnRebarAllKeys(ref colKeyList);
			foreach (int key in colKeyList)
			{
				DBManager.Instance.GetColumn(key, ref column);

				if (!EntityKindFinder.IsSteelColumn(column.Kind))
				{
					DBManager.Instance.GetBarSection(column.SecID, ref barSection);
					DBManager.Instance.GetColumnRebar(key, ref colRebar);

					bool isSRC = EntityKindFinder.IsSRCColumn(column.Kind);

					// The as cast yields null for any other section rebar type, and such members
					// are skipped.
					reinRec = colRebar.SecBar as ColSecRebarRec;

					if (reinRec != null
					 && reinRec.CornerBar.Dia.Length != 0
					 && reinRec.HoopBar.Dia.Length != 0
					 && reinRec.MiddleBar_B.Dia.Length != 0
					 && reinRec.MiddleBar_H.Dia.Length != 0)
					{
						// Example: 4 corner bars and 3 middle bars on the B face give 3 + 4/2 = 5
						// bars on that face. The integer division drops any odd corner bar.
						numBar = reinRec.MiddleBar_B.Num + reinRec.CornerBar.Num / 2;
						hoopStruc1 = reinRec.HoopBar as HoopStruc1;
						stirrupLegs = RebarCode_IT.INST.StirrupMinLegs_Col(numBar, isSRC ? true : false, 0);
						if (!isMaxCount)
						{
							hoopStruc1.Legs_B = stirrupLegs;
							hoopStruc1.Legs_B_EndI = stirrupLegs;
							hoopStruc1.Legs_B_EndJ = stirrupLegs;
							hoopStruc1.Legs_B_Jnt = stirrupLegs;
						}
						else
						{
							// In max mode, existing leg counts above the code minimum are kept and
							// lower ones are raised; each zone is compared on its own.
							hoopStruc1.Legs_B = Math.Max(stirrupLegs, hoopStruc1.Legs_B);
							hoopStruc1.Legs_B_EndI = Math.Max(stirrupLegs, hoopStruc1.Legs_B_EndI);
							hoopStruc1.Legs_B_EndJ = Math.Max(stirrupLegs, hoopStruc1.Legs_B_EndJ);
							hoopStruc1.Legs_B_Jnt = Math.Max(stirrupLegs, hoopStruc1.Legs_B_Jnt);
						}

						// The same count for the H face, using the H middle bars and the same half
						// of the corner bars.
						numBar = reinRec.MiddleBar_H.Num + reinRec.CornerBar.Num / 2;
						stirrupLegs = RebarCode_IT.INST.StirrupMinLegs_Col(numBar, isSRC ? true : false, 0);
						if (!isMaxCount)
						{
							hoopStruc1.Legs_H = stirrupLegs;
							hoopStruc1.Legs_H_EndI = stirrupLegs;
							hoopStruc1.Legs_H_EndJ = stirrupLegs;
							hoopStruc1.Legs_H_Jnt = stirrupLegs;
						}
						else
						{
							hoopStruc1.Legs_H = Math.Max(stirrupLegs, hoopStruc1.Legs_H);
							hoopStruc1.Legs_H_EndI = Math.Max(stirrupLegs, hoopStruc1.Legs_H_EndI);
							hoopStruc1.Legs_H_EndJ = Math.Max(stirrupLegs, hoopStruc1.Legs_H_EndJ);
							hoopStruc1.Legs_H_Jnt = Math.Max(stirrupLegs, hoopStruc1.Legs_H_Jnt);
						}
					}
				}
			}

			T_Key_List braceKeyList = new T_Key_List();
			DBManager.Instance.GetBraceRebarAllKeys(ref braceKeyList);
			foreach (int key in braceKeyList)
			{
				DBManager.Instance.GetBrace(key, ref brace);

				if (!EntityKindFinder.IsSteelBrace(brace.Kind))
				{
					DBManager.Instance.GetBarSection(brace.SecID, ref barSection);
					DBManager.Instance.GetBraceRebar(key, ref braceRebar);

					reinRec = braceRebar.SecBar as ColSecRebarRec;

					if (reinRec != null
					 && reinRec.CornerBar.Dia.Length != 0
					 && reinRec.HoopBar.Dia.Length != 0
					 && reinRec.MiddleBar_B.Dia.Length != 0
					 && reinRec.MiddleBar_H.Dia.Length != 0)
					{
						numBar = reinRec.MiddleBar_B.Num + reinRec.CornerBar.Num / 2;
						hoopStruc1 = reinRec.HoopBar as HoopStruc1;
						// Braces always pass false for the SRC flag, unlike columns, which pass
						// their own SRC test.
						stirrupLegs = RebarCode_IT.INST.StirrupMinLegs_Col(numBar, false, 0);
						if (!isMaxCount)
						{
							// Braces set only the body and the two end zones; no joint zone value
							// is written for them.
							hoopStruc1.Legs_B = stirrupLegs;
							hoopStruc1.Legs_B_EndI = stirrupLegs;
							hoopStruc1.Legs_B_EndJ = stirrupLegs;
						}
						else
						{
							hoopStruc1.Legs_B = Math.Max(stirrupLegs, hoopStruc1.Legs_B);
							hoopStruc1.Legs_B_EndI = Math.Max(stirrupLegs, hoopStruc1.Legs_B_EndI);
							hoopStruc1.Legs_B_EndJ = Math.Max(stirrupLegs, hoopStruc1.Legs_B_EndJ);
						}

						numBar = reinRec.MiddleBar_H.Num + reinRec.CornerBar.Num / 2;
						stirrupLegs = RebarCode_IT.INST.StirrupMinLegs_Col(numBar, false, 0);
						if (!isMaxCount)
						{
							hoopStruc1.Legs_H = stirrupLegs;
							hoopStruc1.Legs_H_EndI = stirrupLegs;
							hoopStruc1.Legs_H_EndJ = stirrupLegs;
						}
						else
						{
							hoopStruc1.Legs_H = Math.Max(stirrupLegs, hoopStruc1.Legs_H);
							hoopStruc1.Legs_H_EndI = Math.Max(stirrupLegs, hoopStruc1.Legs_H_EndI);
							hoopStruc1.Legs_H_EndJ = Math.Max(stirrupLegs, hoopStruc1.Legs_H_EndJ);
						}
					}
				}
			}
		}


	}
}
