/*
 * Converts the source model's column, brace and wall members into DBManager entities, walking the
 * dictionaries in cColumnMember, cBraceMember and cWallMember one member at a time. Columns and
 * braces follow the same path. They gather geometry from the member's generic elements and reject
 * unsupported sections. They register one entity per storey, splitting members that span several
 * storeys and tying the pieces together with a break-info record, then attach area and rebar data
 * taken either per member or per section. Walls add one element entity per generic element and
 * carry no design data. All three share the record collections held on the class, the
 * DBManager.Instance store and _membKeyListWithExtraStirrup, and a false return stops the
 * conversion with the entities added so far left in the store.
 */
using System;
using System.Collections;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Rebar;
using DataConverter;
using DataConverter.Class;
using DataConverter.Record;
using DataConverter.Struct;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Resource;

namespace DataConverter
{
	public partial class NeutralData_ACI
	{
		#region Convert Column Data
		/// <summary>
		/// Returns false at the first member whose section fails BarSection.CheckValidity, after
		/// showing an error, or whose generated ID fails CheckUniqueID. Members whose section key
		/// is in exceptSectionKeys are skipped entirely. byMember selects whether design data comes
		/// from the per-member record or the per-section record, and isSelectColumn lets columns of
		/// composite material still receive rebar.
		/// </summary>
		private bool DataConvert_ColumnDB(bool isSelectColumn, bool byMember, T_Key_List exceptSectionKeys)
		{
			// These key/data structs and R_ records are created once and passed by ref to each Get
			// call rather than recreated per member.
			S_ColumnMember_K k_ColumnMember = new S_ColumnMember_K();
			S_ColumnMember_D d_ColumnMember = new S_ColumnMember_D();

			C_Section c_Section = this.cSection;
			R_Section r_Section = new R_Section();

			C_RcDesignColumn c_RcDesigneColumn = this.cRcDesignColumn;
			R_RcDesignColumn r_RcDesignColumn = new R_RcDesignColumn();

			C_RcDesignColumnSect c_RcDesignColumnSect = this.cRcDesignColumnSect;
			R_RcDesignColumnSect r_RcDesignColumnSect = new R_RcDesignColumnSect();

			C_DesignMaterial c_DesignMaterial = this.cDesignMaterial;
			R_DesignMaterial r_DesignMaterial = new R_DesignMaterial();

			IDictionaryEnumerator ieColumnMember = this.cColumnMember.GetDicEnumerator();
			int f = 0;

			while (ieColumnMember.MoveNext())
			{
				k_ColumnMember = (S_ColumnMember_K)ieColumnMember.Key;
				d_ColumnMember = (S_ColumnMember_D)ieColumnMember.Value;

				Column column = new Column();
				column.Name = "";
				column.Num = (int)k_ColumnMember.Value;

				S_Floor_K[] k_floors = new S_Floor_K[0];
				int key_node_s = 0, v_SecKey = 0, v_MatlKey = 0, key_node_t = 0;
				double Ex = 0, Ey = 0, Ang = 0, lengthZ = 0, rCZ = 0;
				bool Slp = false, fixedINode = false, fixedJNode = false;

				// Fills the floor keys, start and top node keys, section and material keys,
				// eccentricities, angle, slope flag, node Z values and end fixity from the
				// member's element keys.
				GetColumnDataFromGenElems(d_ColumnMember.ElementKeys, ref k_floors, ref key_node_s, ref v_SecKey, ref v_MatlKey, ref Ex, ref Ey, ref Ang, ref Slp, ref key_node_t, ref lengthZ, ref rCZ, ref fixedINode, ref fixedJNode);

				r_DesignMaterial.Key.Value = (uint)v_MatlKey;
				c_DesignMaterial.Get(r_DesignMaterial.Key, ref r_DesignMaterial.Data);
				bool isComposite = false;
				// Material type "C" marks a composite material; such columns only get rebar when
				// isSelectColumn is set.
				if (r_DesignMaterial.Data.Type.Equals("C")) { isComposite = true; }

				column.Kind = EntityKindFinder.GetEntityKindEnum(d_ColumnMember.MemberType);
				if (!exceptSectionKeys.Contains(v_SecKey))
				{
					if (!BarSection.CheckValidity(v_SecKey))
					{
						string msg = string.Format(TC._K("NotSupportSection"), column.Num);
						MessageBoxEx.ShowError(msg);
						return false;
					}

					column.NodeID = key_node_s;
					column.SecID = v_SecKey;
					column.MatID = v_MatlKey;
					// Eccentricities are scaled by M_mm; the angle, slope flag and node Z values
					// are stored as read.
					column.Ex = Ex * M_mm;
					column.Ey = Ey * M_mm;
					column.Angle = Ang;
					column.IsSlope = Slp;
					column.TopNodeID = key_node_t;
					column.NodeLZ = lengthZ;
					column.NodeRZ = rCZ;
                    column.IsFixedINode = fixedINode;
                    column.IsFixedJNode = fixedJNode;
                    column.SecondarySeismicElement = d_ColumnMember.IsSecondarySeismic;

					// A column with either end not fixed is passed through
					// ConvertColumnKindToButtress; a column fixed at both ends skips this and
					// keeps the kind from its member type.
					if (!column.IsFixedINode || !column.IsFixedJNode)
					{
						column.Kind = EntityKindFinder.ConvertColumnKindToButtress(column.Kind);
					}

					r_Section.Key.Value = (uint)v_SecKey;
					c_Section.Get(r_Section.Key, ref r_Section.Data);

					r_RcDesignColumn.Key.Value = k_ColumnMember.Value;
					// b_Get first records whether per-member design data exists; when byMember is
					// false it is replaced by the result of the per-section lookup keyed by the
					// section key.
					bool b_Get = c_RcDesigneColumn.Get(r_RcDesignColumn.Key, ref r_RcDesignColumn.Data);

					if (!byMember)
					{
						r_RcDesignColumnSect.Key.Value = r_Section.Key.Value;
						b_Get = c_RcDesignColumnSect.Get(r_RcDesignColumnSect.Key, ref r_RcDesignColumnSect.Data);
					}

					// && binds tighter than ||, so this reads: one floor key, or two keys whose
					// storey keys differ by at most one. For keys 3 and 4, 3 + 1 >= 4 and the
					// column is stored once on its first floor; for keys 3 and 5 it takes the
					// split path below.
					if (k_floors.Length == 1 || k_floors.Length == 2 && k_floors[0].GetKey() + 1 >= k_floors[k_floors.Length - 1].GetKey())
					{
						f++;

						int v_FlrKey = k_floors[0].Value;
						// The entity ID combines the first floor key and the member number; if
						// CheckUniqueID rejects it, the whole conversion stops.
						int v_MembKey = DBManager.Instance.GetColumnID(v_FlrKey, (int)k_ColumnMember.Value);

						Floor flr = new Floor();

						DBManager.Instance.GetFloor(v_FlrKey, ref flr);

						SetFloorMaterial(v_FlrKey, v_MatlKey);

						if (!CheckUniqueID(v_MembKey)) { return false; }

						column.ReferenceMembKey = v_MembKey;
						DBManager.Instance.AddColumn(v_MembKey, column);

						// When grouping by section the column takes the section name; per member
						// it keeps the empty name set above.
						if (!byMember)
						{
							column.Name = r_Section.Data.SName;
						}

						if (b_Get)
						{
							// Add column as data
							ColumnAs zs = new ColumnAs();
							// Convert_ColumnAs reports whether the converted area data should be
							// stored; nothing is added when it returns false.
							bool isZSUsing = false;

							if (byMember)
							{
								isZSUsing = Convert_ColumnAs(r_RcDesignColumn.Data, r_Section.Data.Shape, r_DesignMaterial.Data, ref zs);
							}
							else
							{
								isZSUsing = Convert_ColumnAs(r_RcDesignColumnSect.Data, r_Section.Data.Shape, r_DesignMaterial.Data, ref zs);
							}

							if (isZSUsing)
							{
								DBManager.Instance.AddColumnAs(v_MembKey, zs);
							}


							// Add column rebar data
							if ((!isComposite || isSelectColumn) && r_RcDesignColumn.Data.MidMajorAxisBar.RebarName.Length > 0)
							{
								// Rebar is built only when the material is not composite or
								// isSelectColumn is set, and the per-member record has a mid major
								// axis bar name; that name check reads r_RcDesignColumn in both
								// byMember modes.
								ColumnRebar bar = new ColumnRebar();
								bool ok = false;
								if (byMember)
								{
									ok = Convert_ColumnRebar(r_RcDesignColumn.Data, r_Section.Data.Shape, r_DesignMaterial.Data, ref bar);
								}
								else
								{
									ok = Convert_ColumnRebar(r_RcDesignColumnSect.Data, r_Section.Data.Shape, r_DesignMaterial.Data, ref bar);
								}

								if (ok)
								{
									// A failed stirrup check does not block the rebar: the member
									// key is noted in _membKeyListWithExtraStirrup and the rebar
									// is still added.
									if (!bar.CheckProperStirrup())
									{
										_membKeyListWithExtraStirrup.Add(v_MembKey);
									}
									DBManager.Instance.AddColumnRebar(v_MembKey, bar);
								}
							}
						}
					}
					else
					{
						// allKeysIDs collects the ID of every piece so the break-info record
						// stored after the loop can list them.
						T_Key_List allKeysIDs = new T_Key_List();
						T_Key_List bList = new T_Key_List();
						DBManager.Instance.GetColumnBreakInfoAllKeys(ref bList);

						// The new break-info ID is one more than the last key returned by
						// GetColumnBreakInfoAllKeys, or 1 when none exist; with a last key of 4
						// every piece of this column shares ID 5.
						int brkInfoID = 1;

						if (bList.Count > 0)
						{
							brkInfoID += bList[bList.Count - 1];
						}

						// linkRange is the storey key distance and gives the number of pieces; for
						// keys 3 and 5 it is 2, one piece per storey counting up from the first
						// floor.
						uint linkRange = k_floors[k_floors.Length - 1].GetKey() - k_floors[0].GetKey();

						for (int i = 0; i < linkRange; i++)
						{
							f++;

							int v_FlrKey = k_floors[0].Value + i;

							// Floor values skip 0, so once a count that starts below zero reaches
							// zero it moves up by one. Starting at value -1 with linkRange 2, i =
							// 0 gives floor -1 and i = 1 gives 0, shifted to floor 1.
							if (v_FlrKey >= 0 && (k_floors[0].Value < 0)) { v_FlrKey = v_FlrKey + 1; }

							int v_MembKey = DBManager.Instance.GetColumnID(v_FlrKey, (int)k_ColumnMember.Value);

							allKeysIDs.Add(v_MembKey);

							Floor flr = new Floor();

							DBManager.Instance.GetFloor(v_FlrKey, ref flr);

							// Every piece of this member carries the same brkInfoID, linking it to
							// the break-info record added after the loop.
							column.BreakInfoID = brkInfoID;

							SetFloorMaterial(v_FlrKey, v_MatlKey);

							if (!byMember)
							{
								column.Name = r_Section.Data.SName;
							}

							// A duplicate ID on any piece stops the conversion, leaving earlier
							// pieces already added and no break-info record stored for this
							// member.
							if (!CheckUniqueID(v_MembKey)) { return false; }

							column.ReferenceMembKey = v_MembKey;
							DBManager.Instance.AddColumn(v_MembKey, column);

							// Area and rebar data are converted again for each piece from the
							// design records fetched once before the single/split branch.
							if (b_Get)
							{
								// Add column as data
								ColumnAs zs = new ColumnAs();
								bool isZSUsing = false;

								if (byMember)
								{
									isZSUsing = Convert_ColumnAs(r_RcDesignColumn.Data, r_Section.Data.Shape, r_DesignMaterial.Data, ref zs);
								}
								else
								{
									isZSUsing = Convert_ColumnAs(r_RcDesignColumnSect.Data, r_Section.Data.Shape, r_DesignMaterial.Data, ref zs);
								}

								if (isZSUsing)
								{
									DBManager.Instance.AddColumnAs(v_MembKey, zs);
								}

								// Add column rebar data
								if (!isComposite || isSelectColumn)
								{
									if (r_RcDesignColumn.Data.MidMajorAxisBar.RebarName.Length > 0)
									{
										ColumnRebar bar = new ColumnRebar();
										bool ok = false;

										if (byMember)
										{
											ok = Convert_ColumnRebar(r_RcDesignColumn.Data, r_Section.Data.Shape, r_DesignMaterial.Data, ref bar);
										}
										else
										{
											ok = Convert_ColumnRebar(r_RcDesignColumnSect.Data, r_Section.Data.Shape, r_DesignMaterial.Data, ref bar);
										}

										if (ok)
										{
											if (!bar.CheckProperStirrup())
											{
												_membKeyListWithExtraStirrup.Add(v_MembKey);
											}
											DBManager.Instance.AddColumnRebar(v_MembKey, bar);
										}
									}
								}
							}
						}

						// The break-info record is stored under brkInfoID only after every piece
						// has passed its uniqueness check.
						ColumnBreakInfo info = new ColumnBreakInfo();
						info.ColumnIDs = allKeysIDs;

						DBManager.Instance.AddColumnBreakInfo(brkInfoID, info);
					}
				}
			}
			return true;
		}
		#endregion


		#region Convert Brace Data

		/// <summary>
		/// Brace counterpart of DataConvert_ColumnDB with the same false returns and the same
		/// meaning for byMember and isSelectBrace. Unlike columns, geometry comes packed in a
		/// BraceData, names come from SetGroupingBySection, and any split brace triggers node
		/// renumbering at the end.
		/// </summary>
		private bool DataConvert_BraceDB(bool isSelectBrace, bool byMember, T_Key_List exceptSectionKeys)
		{
			S_BraceMember_K k_BraceMember = new S_BraceMember_K();
			S_BraceMember_D d_BraceMember = new S_BraceMember_D();

			C_DesignMaterial c_DesignMaterial = this.cDesignMaterial;
			R_DesignMaterial r_DesignMaterial = new R_DesignMaterial();

			C_Section c_Section = this.cSection;
			R_Section r_Section = new R_Section();

			C_RcDesignBrace c_RcDesignBrace = this.cRcDesignBrace;
			R_RcDesignBrace r_RcDesignBrace = new R_RcDesignBrace();

			C_RcDesignBraceSect c_RcDesignBraceSect = this.cRcDesignBraceSect;
			R_RcDesignBraceSect r_RcDesignBraceSect = new R_RcDesignBraceSect();

			IDictionaryEnumerator ieBraceMember = this.cBraceMember.GetDicEnumerator();
			// Set when any brace takes the split path; checked once after all braces to decide
			// whether DBManager renumbers nodes.
			bool breakConvert = false;

			while (ieBraceMember.MoveNext())
			{
				k_BraceMember = (S_BraceMember_K)ieBraceMember.Key;
				d_BraceMember = (S_BraceMember_D)ieBraceMember.Value;

				Brace brace = new Brace();

				brace.Kind = EntityKindFinder.GetEntityKindEnum(d_BraceMember.MemberType);
				brace.Name = "";
				brace.Num = (int)k_BraceMember.Value;

				BraceData ds = new BraceData();
				// Intialize gives the BraceData its starting values before
				// GetBraceDataFromGenElems fills it from the member's element keys.
				ds.Intialize();

				GetBraceDataFromGenElems(d_BraceMember.ElementKeys, ref ds);

				if (!exceptSectionKeys.Contains(ds.sectID))
				{
					if (!BarSection.CheckValidity(ds.sectID))
					{
						string msg = string.Format(TC._K("NotSupportSection"), brace.Num);
						MessageBoxEx.ShowError(msg);
						return false;
					}

					// Every brace entity is flagged as sloped, whatever its geometry.
					brace.IsSlope = true;

					// A brace whose two floor keys are at most one floor apart takes this
					// single-piece path; wider braces are split per floor below.
					if (ds.floorKeys.Length == 2 && Math.Abs(ds.floorKeys[1].GetKeyInt() - ds.floorKeys[0].GetKeyInt()) <= 1)
					{
						brace.AxisID = ds.axisId;
						brace.NodeIDL = ds.nodeIDL;
						brace.NodeIDR = ds.nodeIDR;
						brace.SecID = ds.sectID;
						brace.MatID = ds.matlID;
						brace.NodeLZ = ds.nodeLZ;
						brace.NodeRZ = ds.nodeRZ;
						brace.Ec = ds.ec * M_mm;
						brace.ElvL = ds.elL * M_mm;
						brace.ElvR = ds.elR * M_mm;
						brace.IsFixedINode = ds.isFixedI;
						brace.IsFixedJNode = ds.isFixedJ;
						brace.Angle = ds.betaAngle;

						// The ID is built from the first floor key, and the brace is listed under
						// that floor's BraceKeys.
						int memKey = DBManager.Instance.GetBraceID(ds.floorKeys[0].Value, (int)k_BraceMember.Value);
						Floor flr = new Floor();
						DBManager.Instance.GetFloor(ds.floorKeys[0].Value, ref flr);

						flr.BraceKeys.Add(memKey);
						SetFloorMaterial(ds.floorKeys[0].Value, ds.matlID);

						if (!byMember)
						{
							// With section grouping the name comes from SetGroupingBySection using
							// kind, floor, ID and section; per member the name stays empty.
							brace.Name = SetGroupingBySection(brace.Kind, ds.floorKeys[0].Value, memKey, ds.sectID);
						}

						if (!CheckUniqueID(memKey)) { return false; }

						brace.ReferenceMembKey = memKey;
						DBManager.Instance.AddBrace(memKey, brace);

						r_RcDesignBrace.Key.Value = k_BraceMember.Value;
						r_RcDesignBraceSect.Key.Value = (uint)ds.sectID;
						// Both lookup keys are set up front; b_Get starts from the per-member
						// lookup and, when byMember is false, is replaced by the per-section
						// lookup result.
						bool b_Get = c_RcDesignBrace.Get(r_RcDesignBrace.Key, ref r_RcDesignBrace.Data);

						if (!byMember)
						{
							b_Get = c_RcDesignBraceSect.Get(r_RcDesignBraceSect.Key, ref r_RcDesignBraceSect.Data);
						}

						if (b_Get)
						{
							r_DesignMaterial.Key.Value = (uint)ds.matlID;
							c_DesignMaterial.Get(r_DesignMaterial.Key, ref r_DesignMaterial.Data);
							// Unlike columns, material and section records are read only when
							// design data exists, just before they are needed.
							bool isComposite = (r_DesignMaterial.Data.Type.Equals("C") ? true : false);

							r_Section.Key.Value = (uint)ds.sectID;
							c_Section.Get(r_Section.Key, ref r_Section.Data);

							//--Add brace as data
							BraceAs bas = new BraceAs();
							bool isBASUsing = false;

							if (byMember)
							{
								isBASUsing = Convert_BraceAs(r_RcDesignBrace.Data, r_Section.Data.Shape, r_DesignMaterial.Data, ref bas);
							}
							else
							{
								isBASUsing = Convert_BraceAs(r_RcDesignBraceSect.Data, r_Section.Data.Shape, r_DesignMaterial.Data, ref bas);
							}

							if (isBASUsing)
							{
								DBManager.Instance.AddBraceAs(memKey, bas);
							}


							//--Add brace rebar data
							if ((!isComposite || isSelectBrace) && r_RcDesignBrace.Data.CornerBar.RebarName.Length > 0)
							{
								// Rebar is added only when the material is not composite or
								// isSelectBrace is set, and the per-member record's corner bar has
								// a name; the section rebar comes from GetBraceSectRebarFromShape
								// in the chosen mode.
								BraceRebar rebar = new BraceRebar();
								ColSecRebar scRebar = null;

								if (byMember)
								{
									scRebar = GetBraceSectRebarFromShape(r_RcDesignBrace.Data, r_Section.Data.Shape, r_DesignMaterial.Data);
								}
								else
								{
									scRebar = GetBraceSectRebarFromShape(r_RcDesignBraceSect.Data, r_Section.Data.Shape, r_DesignMaterial.Data);
								}

								rebar.SecBar = scRebar;

								// As with columns, a failed stirrup check only records the key;
								// the rebar is still added.
								if (!rebar.CheckProperStirrup())
								{
									_membKeyListWithExtraStirrup.Add(memKey);
								}
								DBManager.Instance.AddBraceRebar(memKey, rebar);
							}
						}
					}
					//--Have break floor, each floor exist in the brace.
					else
					{
						breakConvert = true;

						T_Key_List allKeysIDs = new T_Key_List();
						T_Key_List bList = new T_Key_List();
						DBManager.Instance.GetBraceBreakInfoAllKeys(ref bList);

						int brkInfoID = 1;

						if (bList.Count > 0)
						{
							brkInfoID += bList[bList.Count - 1];
						}

						int[] linkNodeKeys = new int[0];
						double[] linkNodeZ = new double[0];
						// Returns node keys and Z values along the brace between its two end
						// nodes; entries i and i + 1 bound piece i.
						GetMadeNodesForBrace(ds.floorKeys, ds.nodeIDL, ds.nodeIDR, ds.nodeLZ, ds.nodeRZ, out linkNodeKeys, out linkNodeZ);

						// Piece count is the storey key distance, so the link arrays must hold
						// linkRange + 1 entries.
						int linkRange = Math.Abs(ds.floorKeys[1].GetKeyInt() - ds.floorKeys[0].GetKeyInt());
						for (int i = 0; i < linkRange; i++)
						{
							// A new Brace is created for each piece, so pieces do not share one
							// object; between pieces only the end nodes, end Z values, fixity and
							// floor differ.
							brace = new Brace();
							brace.Kind = EntityKindFinder.GetEntityKindEnum(d_BraceMember.MemberType);
							brace.Name = "";
							brace.Num = (int)k_BraceMember.Value;
							brace.AxisID = ds.axisId;
							brace.NodeIDL = linkNodeKeys[i];
							brace.NodeIDR = linkNodeKeys[i + 1];
							brace.SecID = ds.sectID;
							brace.MatID = ds.matlID;
							// Split pieces scale Ec and elevations by M_mm as single-piece braces do.
							brace.Ec = ds.ec * M_mm;
							brace.ElvL = ds.elL * M_mm;
							brace.ElvR = ds.elR * M_mm;
							brace.NodeLZ = linkNodeZ[i];
							brace.NodeRZ = linkNodeZ[i + 1];
							brace.Angle = ds.betaAngle;

							// The first piece keeps the original I-end fixity and the last keeps
							// the original J-end fixity, while the ends where pieces meet are
							// marked fixed. Pieces between the first and last get no fixity
							// assignment here.
							if (i == 0)
							{
								brace.IsFixedINode = ds.isFixedI;
								brace.IsFixedJNode = true;
							}
							else if (i == linkRange - 1)
							{
								brace.IsFixedINode = true;
								brace.IsFixedJNode = ds.isFixedJ;
							}

							brace.BreakInfoID = brkInfoID;

							// Steps by storey key from the first floor key toward the second, so
							// the nonexistent floor value 0 is skipped; each piece goes on its lower storey.
							int v_FlrKey = ds.floorKeys[0].StepToward(ds.floorKeys[1], (ds.floorKeys[0].Value > ds.floorKeys[1].Value) ? i + 1 : i);
							int v_MembKey = DBManager.Instance.GetBraceID(v_FlrKey, (int)k_BraceMember.Value);

							allKeysIDs.Add(v_MembKey);

							Floor flr = new Floor();
							DBManager.Instance.GetFloor(v_FlrKey, ref flr);
							flr.BraceKeys.Add(v_MembKey);
							SetFloorMaterial(v_FlrKey, ds.matlID);

							if (!byMember)
							{
								brace.Name = SetGroupingBySection(brace.Kind, v_FlrKey, v_MembKey, ds.sectID);
							}

							if (!CheckUniqueID(v_MembKey)) { return false; }

							brace.ReferenceMembKey = v_MembKey;
							DBManager.Instance.AddBrace(v_MembKey, brace);

							r_RcDesignBrace.Key.Value = k_BraceMember.Value;
							r_RcDesignBraceSect.Key.Value = (uint)ds.sectID;
							bool b_Get = c_RcDesignBrace.Get(r_RcDesignBrace.Key, ref r_RcDesignBrace.Data);

							if (!byMember)
							{
								b_Get = c_RcDesignBraceSect.Get(r_RcDesignBraceSect.Key, ref r_RcDesignBraceSect.Data);
							}

							if (b_Get)
							{
								r_DesignMaterial.Key.Value = (uint)ds.matlID;
								c_DesignMaterial.Get(r_DesignMaterial.Key, ref r_DesignMaterial.Data);
								bool isComposite = (r_DesignMaterial.Data.Type.Equals("C") ? true : false);

								r_Section.Key.Value = (uint)ds.sectID;
								c_Section.Get(r_Section.Key, ref r_Section.Data);

								//--Add brace as data
								BraceAs bas = new BraceAs();
								bool isBASUsing = false;

								if (byMember)
								{
									isBASUsing = Convert_BraceAs(r_RcDesignBrace.Data, r_Section.Data.Shape, r_DesignMaterial.Data, ref bas);
								}
								else
								{
									isBASUsing = Convert_BraceAs(r_RcDesignBraceSect.Data, r_Section.Data.Shape, r_DesignMaterial.Data, ref bas);
								}

								if (isBASUsing)
								{
									DBManager.Instance.AddBraceAs(v_MembKey, bas);
								}

								//--Add brace rebar data
								if ((!isComposite || isSelectBrace) && r_RcDesignBrace.Data.CornerBar.RebarName.Length > 0)
								{
									BraceRebar rebar = new BraceRebar();
									ColSecRebar scRebar = null;

									if (byMember)
									{
										scRebar = GetBraceSectRebarFromShape(r_RcDesignBrace.Data, r_Section.Data.Shape, r_DesignMaterial.Data);
									}
									else
									{
										scRebar = GetBraceSectRebarFromShape(r_RcDesignBraceSect.Data, r_Section.Data.Shape, r_DesignMaterial.Data);
									}

									rebar.SecBar = scRebar;

									if (!rebar.CheckProperStirrup())
									{
										_membKeyListWithExtraStirrup.Add(v_MembKey);
									}
									DBManager.Instance.AddBraceRebar(v_MembKey, rebar);
								}
							}
						}
						BraceBreakInfo info = new BraceBreakInfo();
						info.BraceIDs = allKeysIDs;

						DBManager.Instance.AddBraceBreakInfo(brkInfoID, info);
					}
				}
			}
			// Renumbering runs once, after all braces, and only when at least one brace took the
			// split path.
			if (breakConvert)
			{
				DBManager.Instance.SortingNodeNumber();
			}
			return true;
		}
		#endregion


		#region Convert Wall Ele Data
		/// <summary>
		/// Adds one WallEle per generic element of every wall member, with no section validity
		/// check and no design data; returns false only when a generated ID fails CheckUniqueID.
		/// </summary>
		private bool DataConvert_WallEleDB()
		{
			S_WallMember_K k_WallMember = new S_WallMember_K();
			S_WallMember_D d_WallMember = new S_WallMember_D();

			IDictionaryEnumerator ieWallMember = this.cWallMember.GetDicEnumerator();

			while (ieWallMember.MoveNext())
			{
				k_WallMember = (S_WallMember_K)ieWallMember.Key;
				d_WallMember = (S_WallMember_D)ieWallMember.Value;

				S_Element_K[] k_Elements = d_WallMember.ElementKeys;
				S_Element_D d_Element = new S_Element_D();

				R_Node node1 = new R_Node();
				R_Node node2 = new R_Node();

				for (int i = 0; i < k_Elements.Length; i++)
				{
					cElement.Get(k_Elements[i], ref d_Element);

					int v_FlrKey = 0;
					int v_NodeKeyI = 0;
					int v_NodeKeyJ = 0;
					double v_Change = 1;

					WallEle wallEle = new WallEle();
					wallEle.Kind = EntityKindFinder.GetEntityKindEnum(d_WallMember.MemberType);
					wallEle.Name = "";
					wallEle.Num = (int)k_Elements[i].Value;

					S_Node_K[] k_Node = new S_Node_K[2];

					// Compares the Z of element nodes 0 and 2 and keeps the edge on the lower
					// side: nodes 0 and 1 when node 0 is lower, otherwise nodes 2 and 3, including
					// when both Z values are equal.
					node1.Key = d_Element.NodeKey[0];
					cNode.Get(node1.Key, ref node1.Data);
					node2.Key = d_Element.NodeKey[2];
					cNode.Get(node2.Key, ref node2.Data);

					if (node1.Data.Z < node2.Data.Z)
					{
						k_Node[0] = d_Element.NodeKey[0];
						k_Node[1] = d_Element.NodeKey[1];
					}
					else
					{
						k_Node[0] = d_Element.NodeKey[2];
						k_Node[1] = d_Element.NodeKey[3];
					}

					SortingNodeDir(k_Node, out v_FlrKey, out v_NodeKeyI, out v_NodeKeyJ);
					wallEle.NodeIDL = v_NodeKeyI;
					wallEle.NodeIDR = v_NodeKeyJ;
					wallEle.WallKey = DBManager.Instance.GetWallID(v_FlrKey, (int)k_WallMember.Value);

					if ((int)_nodeKeyTable[d_Element.NodeKey[0].Value] != v_NodeKeyI)
					{
						v_Change = -1;
					}

					wallEle.Angle = d_Element.BetaAngle * v_Change;
					wallEle.SecID = (int)d_Element.SectionKey.Value;
					wallEle.MatID = (int)d_Element.MaterialKey.Value;
					// Wall elements carry no eccentricity or end elevations.
					wallEle.Ec = 0;
					wallEle.ElvL = 0;
					wallEle.ElvR = 0;

					int axisID = GetAxisIDFromNodeID(v_NodeKeyI, v_NodeKeyJ);
					wallEle.AxisID = axisID;

					// Element IDs use the element key, while WallKey above uses the member key,
					// both on the same floor.
					int v_WallEleKey = DBManager.Instance.GetWallEleID(v_FlrKey, (int)k_Elements[i].Value);

					Floor flr = new Floor();
					DBManager.Instance.GetFloor(v_FlrKey, ref flr);
					flr.WallEleKeys.Add(v_WallEleKey);

					if (!CheckUniqueID(v_WallEleKey)) { return false; }
					DBManager.Instance.AddWallEle(v_WallEleKey, wallEle);
				}
			}

			return true;
		}
		#endregion
	}
}
