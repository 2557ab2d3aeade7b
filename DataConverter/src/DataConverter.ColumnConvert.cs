/*
 * Converts column members into database columns and raises beam section bar counts to minimum
 * ratios. DataConvert_ColumnDB walks the column member table and reads each member's geometry,
 * material and section. It rejects unsupported sections and registers one column per floor the
 * member spans through DBManager, attaching area and rebar results taken per member or per
 * section. Members that span several floors also get a break-info record listing the created
 * column IDs. CheckBeamRatio edits a beam's three section objects in place, using bar areas from
 * the ParaManager rebar table.
 */
#region Using Directives..

using System;
using System.Windows.Forms;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Section;

using Class = DataConverter.Class;
using Struct = DataConverter.Struct;
using Record = DataConverter.Record;
using Types = DBMS.AppDB.DataClass.Types;

#endregion


namespace DataConverter
{
	public partial class NeutralData
	{
		#region Private Functions..
		/// <summary>
		/// Keeps the three sections of a beam in balance by editing them in place. All three must
		/// be BemSecRebarRec: the as casts give null otherwise, and the first area call would then
		/// throw. Bar counts are sized with a single bar area, looked up by the diameter of the
		/// centre section's first top corner bar, and the bottom checks reuse that same area.
		/// </summary>
		private void CheckBeamRatio(ref BeamRebar beamRebar)
		{
			BemSecRebarRec refSecRebar_Left = beamRebar.SecBar_Left as BemSecRebarRec;
			BemSecRebarRec refSecRebar_Right = beamRebar.SecBar_Right as BemSecRebarRec;
			BemSecRebarRec refSecRebar_Center = beamRebar.SecBar_Center as BemSecRebarRec;

			// When the two end top areas are equal, the else branch makes the right section
			// govern.
			double maxSecRebarArea = 0;
			BemSecRebarRec refSecRebar_maxArea = null;

			// Top Rebar
			if (refSecRebar_Left.GetTopBarTotalArea() > refSecRebar_Right.GetTopBarTotalArea())
			{
				maxSecRebarArea = refSecRebar_Left.GetTopBarTotalArea();
				refSecRebar_maxArea = refSecRebar_Left;
			}
			else
			{
				maxSecRebarArea = refSecRebar_Right.GetTopBarTotalArea();
				refSecRebar_maxArea = refSecRebar_Right;
			}

			// The centre top must carry at least 20% of the governing end's top area. Example: a
			// governing area of 2000 gives a check of 400.
			double checkTensileRebarArea = maxSecRebarArea * 0.2;

			double defaultSingleBarArea = ParaManager.Instance.Rebars[refSecRebar_Center.CornerBar_Top[0].Dia].As;
			if (checkTensileRebarArea > refSecRebar_Center.GetTopBarTotalArea())
			{
				// With a single bar area of 200, 400/200 gives 2 bars, while a check of 410 would
				// round up to 3.
				int requiredRebarNum = (int)Math.Ceiling(checkTensileRebarArea / defaultSingleBarArea);

				int cumulativeNum = 0;
				int maxBarIdx = 0;
				// Adds whole layers of the governing section until their bar count reaches the
				// requirement. maxBarIdx ends as the number of layers to copy. If the governing
				// section has too few layers to reach the count, all of its layers are used and
				// the last one takes the remainder.
				while (requiredRebarNum > cumulativeNum && maxBarIdx < refSecRebar_maxArea.CornerBar_Top.Count)
				{
					cumulativeNum += refSecRebar_maxArea.CornerBar_Top[maxBarIdx].Num + refSecRebar_maxArea.MiddleBar_Top[maxBarIdx].Num;
					maxBarIdx++;
				}

				// Every copied layer takes the corner count of the governing section's first
				// layer, and earlier layers copy its middle counts. The last layer's middle count
				// is whatever the running total still lacks, floored at zero. Example: with 2 bars
				// required and governing layer 0 holding 2 corner and 3 middle bars, one layer is
				// written with 2 corner and 0 middle bars. The centre lists are indexed directly,
				// so they need at least maxBarIdx layers.
				int tempNum = 0;
				for (int j = 0; j < maxBarIdx; j++)
				{
					refSecRebar_Center.CornerBar_Top[j].Num = refSecRebar_maxArea.CornerBar_Top[0].Num;
					tempNum += refSecRebar_Center.CornerBar_Top[j].Num;

					if (j == maxBarIdx - 1)
					{
						refSecRebar_Center.MiddleBar_Top[j].Num = requiredRebarNum - tempNum > 0 ? requiredRebarNum - tempNum : 0;
					}
					else
					{
						refSecRebar_Center.MiddleBar_Top[j].Num = refSecRebar_maxArea.MiddleBar_Top[j].Num;
						tempNum += refSecRebar_Center.MiddleBar_Top[j].Num;
					}
				}
			}

			// Bot Rebar.
			refSecRebar_maxArea = refSecRebar_Center;
			// The bottom check runs the other way: the centre section governs, and each end must
			// reach 30% of the centre's bottom area. The while loops below sum the centre's bottom
			// layers.
			maxSecRebarArea = refSecRebar_Center.GetBotBarTotalArea();
			checkTensileRebarArea = maxSecRebarArea * (0.3);
			if (checkTensileRebarArea > refSecRebar_Left.GetBotBarTotalArea())
			{
				// Uses the same layer copying as the top, applied to the left end's bottom bars.
				// The bar area still comes from the centre top corner bar diameter.
				int requiredRebarNum = (int)Math.Ceiling(checkTensileRebarArea / defaultSingleBarArea);

				int cumulativeNum = 0;
				int maxBarIdx = 0;
				while (requiredRebarNum > cumulativeNum && maxBarIdx < refSecRebar_maxArea.CornerBar_Bot.Count)
				{
					cumulativeNum += refSecRebar_maxArea.CornerBar_Bot[maxBarIdx].Num + refSecRebar_maxArea.MiddleBar_Bot[maxBarIdx].Num;
					maxBarIdx++;
				}
				int tempNum = 0;
				for (int j = 0; j < maxBarIdx; j++)
				{
					refSecRebar_Left.CornerBar_Bot[j].Num = refSecRebar_maxArea.CornerBar_Bot[0].Num;
					tempNum += refSecRebar_Left.CornerBar_Bot[j].Num;

					if (j == maxBarIdx - 1)
					{
						refSecRebar_Left.MiddleBar_Bot[j].Num = requiredRebarNum - tempNum > 0 ? requiredRebarNum - tempNum : 0;
					}
					else
					{
						refSecRebar_Left.MiddleBar_Bot[j].Num = refSecRebar_maxArea.MiddleBar_Bot[j].Num;
						tempNum += refSecRebar_Left.MiddleBar_Bot[j].Num;
					}
				}
			}
			// The right end is tested on its own against the same 30% threshold, so either end,
			// both or neither may change.
			if (checkTensileRebarArea > refSecRebar_Right.GetBotBarTotalArea())
			{
				int requiredRebarNum = (int)Math.Ceiling(checkTensileRebarArea / defaultSingleBarArea);
				int cumulativeNum = 0;
				int maxBarIdx = 0;
				while (requiredRebarNum > cumulativeNum && maxBarIdx < refSecRebar_maxArea.CornerBar_Bot.Count)
				{
					cumulativeNum += refSecRebar_maxArea.CornerBar_Bot[maxBarIdx].Num + refSecRebar_maxArea.MiddleBar_Bot[maxBarIdx].Num;
					maxBarIdx++;
				}
				int tempNum = 0;
				for (int j = 0; j < maxBarIdx; j++)
				{
					refSecRebar_Right.CornerBar_Bot[j].Num = refSecRebar_maxArea.CornerBar_Bot[0].Num;
					tempNum += refSecRebar_Right.CornerBar_Bot[j].Num;

					if (j == maxBarIdx - 1)
					{
						refSecRebar_Right.MiddleBar_Bot[j].Num = requiredRebarNum - tempNum > 0 ? requiredRebarNum - tempNum : 0;
					}
					else
					{
						refSecRebar_Right.MiddleBar_Bot[j].Num = refSecRebar_maxArea.MiddleBar_Bot[j].Num;
						tempNum += refSecRebar_Right.MiddleBar_Bot[j].Num;
					}
				}
			}
		}
		/// <summary>
		/// Returns false at the first member with an unsupported section or a column ID that fails
		/// CheckUniqueID. Columns added before that stay in DBManager. byMember chooses whether
		/// design results come from the member's own RC design record or from its section's record.
		/// isSelectColumn lets composite members still receive rebar. Members whose section key is
		/// in exceptSectionKeys are skipped and produce no column.
		/// </summary>
		private bool DataConvert_ColumnDB(bool isSelectColumn, bool byMember, Types.T_Key_List exceptSectionKeys)
		{
			Struct.S_ColumnMember_K elemKey = new Struct.S_ColumnMember_K();
			Struct.S_ColumnMember_D elemData = new Struct.S_ColumnMember_D();

			// These record objects are created once and refilled by the Get calls for each member.
			Class.C_Section c_sc = this.cSection;
			Record.R_Section r_sc = new DataConverter.Record.R_Section(); //초기화

			Class.C_RcDesignColumn c_rdc = this.cRcDesignColumn;
			Record.R_RcDesignColumn r_rdc = new DataConverter.Record.R_RcDesignColumn(); //초기화

			Class.C_RcDesignColumnSect c_rdcs = this.cRcDesignColumnSect;
			Record.R_RcDesignColumnSect r_rdcs = new DataConverter.Record.R_RcDesignColumnSect();

			Class.C_DesignMaterial c_design_material = this.cDesignMaterial;
			Record.R_DesignMaterial r_design_material = new DataConverter.Record.R_DesignMaterial();

			System.Collections.IDictionaryEnumerator i = cColumnMember.GetDicEnumerator();

			int convertCount = 0;

			while (i.MoveNext())
			{
				elemKey = (Struct.S_ColumnMember_K)i.Key;
				elemData = (Struct.S_ColumnMember_D)i.Value;

				//--
				string membName = "";
				uint membKey = elemKey.Value;
				// The name stays empty in member mode; in section mode it is set to the section
				// name further down.
				Column column = new Column();

                column.Name = membName;
				column.Num = (int)membKey;

				Struct.S_Floor_K[] floorS = new Struct.S_Floor_K[0];
				int nJNode = 0;
				int sectionNum = 0;
				int matNum = 0;
				double iEccX = 0;
				double iEccY = 0;
				double angle = 0.0;
				bool isSlope = false;
				int nKNode = 0;
				double lN = 0;
				double rN = 0;
				bool isFixedINode = false;
				bool isFixedJNode = false;

				// Fills the floor list, end nodes, section, material, eccentricities, angle, slope
				// and end fixity from the member's element keys.
				GetColumnDataFromGenElems
					(elemData.ElementKeys,
					 ref floorS,
					 ref nJNode,
					 ref sectionNum,
					 ref matNum,
					 ref iEccX,
					 ref iEccY,
					 ref angle,
					 ref isSlope,
					 ref nKNode,
					 ref lN,
					 ref rN,
					 ref isFixedINode,
					 ref isFixedJNode);

				r_design_material.Key.Value = (uint)matNum;
				c_design_material.Get(r_design_material.Key, ref r_design_material.Data);

				bool isComposite = false;

				// Material type "C" marks the member composite, which blocks rebar conversion
				// unless isSelectColumn is set.
				if (r_design_material.Data.Type.Equals("C"))
				{
					isComposite = true;
				}

				column.Kind = EntityKindFinder.GetEntityKindEnum(elemData.MemberType);

					if (!exceptSectionKeys.Contains(sectionNum))
					{
						//--
						if (!BarSection.CheckValidity(sectionNum))
						{
							string str = String.Format(NORBEVIA.Resource.TC._K("NotSupportSection"), column.Num);
							NORBEVIA.UIProcess.Base.MessageBoxEx.ShowError(str);
							return false;
						}

                        //--
						column.NodeID = nJNode;
						column.SecID = sectionNum;
						column.MatID = matNum;
						// Eccentricities are scaled by M_mm before they are stored.
						column.Ex = iEccX * M_mm;
						column.Ey = iEccY * M_mm;
						column.Angle = angle;
						column.IsSlope = isSlope;
						column.TopNodeID = nKNode;
						column.NodeLZ = lN;
						column.NodeRZ = rN;
						column.IsFixedINode = isFixedINode;
						column.IsFixedJNode = isFixedJNode;

						// A column with either end not fixed is reclassified as the buttress kind.
						if (!column.IsFixedINode || !column.IsFixedJNode)
							column.Kind = EntityKindFinder.ConvertColumnKindToButtress(column.Kind);

						r_sc.Key.Value = (uint)sectionNum;
						c_sc.Get(r_sc.Key, ref r_sc.Data);

						r_rdc.Key.Value = elemKey.Value;
						// In section mode, beRcSection is replaced by the result of the
						// section-keyed lookup. r_rdc is still filled and is read below for the
						// rebar name test.
						bool beRcSection = c_rdc.Get(r_rdc.Key, ref r_rdc.Data);

                        if (!byMember)
						{
							r_rdcs.Key.Value = r_sc.Key.Value;
							beRcSection = c_rdcs.Get(r_rdcs.Key, ref r_rdcs.Data);
						}

						bool beFloorConvert = false;

						//Floor 들이 붙어 있는지 확인함.
						//1. 만약 Floor가 한개인 경우, 그건 그냥 Column에 들어가면 된다.
						//2. Floor의 Key 차가 1이라면 그냥 Column에 들어가면 된다.
						if (floorS.Length == 1 || (floorS.Length == 2 && (floorS[0].GetKey() + 1) >= floorS[floorS.Length - 1].GetKey()))
							beFloorConvert = true;

						// Example: floor keys {3,4} take the single-column branch, while {3,5},
						// three floors or an empty list take the split branch.
						if (beFloorConvert)
						{
							convertCount++;

							int floorCurNum = floorS[0].Value;
                            // The column ID is built from the floor number and the member key and
                            // must be unique; a clash aborts the conversion.
                            int curMembKey = DBManager.Instance.GetColumnID(floorCurNum, (int)elemKey.Value);
							Floor floor = new Floor();
                            DBManager.Instance.GetFloor(floorCurNum, ref floor);
							SetFloorMaterial(floorCurNum, matNum);
							if (!CheckUniqueID(curMembKey))
								return false;

                            column.ReferenceMembKey = curMembKey;
							DBManager.Instance.AddColumn(curMembKey, column);

							if (!byMember)
							{
								column.Name = r_sc.Data.SName;
							}

							if (beRcSection == true)
							{
								ColumnAs columnAs = new ColumnAs();
								bool process = false;
								if (byMember)
									process = Convert_ColumnAs(r_rdc.Data, r_sc.Data.Shape, r_design_material.Data, ref columnAs);
								else
									process = Convert_ColumnAs(r_rdcs.Data, r_sc.Data.Shape, r_design_material.Data, ref columnAs);
								if (process == true)
									DBManager.Instance.AddColumnAs(curMembKey, columnAs);

									// Runs whether or not process succeeded, because the unbraced
									// if above covers only AddColumnAs. Rebar is skipped for
									// composite members unless isSelectColumn is set, and also
									// when the member record has no mid major-axis bar name, even
									// in section mode.
									if ((!isComposite || isSelectColumn) && r_rdc.Data.MidMajorAxisBar.RebarName.Length > 0)
									{
										ColumnRebar columnRebar = new ColumnRebar();
										bool process2 = false;
										if (byMember)
											process2 = Convert_ColumnRebar(r_rdc.Data, r_sc.Data.Shape, r_design_material.Data, ref columnRebar);
										else
											process2 = Convert_ColumnRebar(r_rdcs.Data, r_sc.Data.Shape, r_design_material.Data, ref columnRebar);
										if (process2 == true)
										{
											// Columns whose stirrups fail CheckProperStirrup are
											// still stored, and their ID is added to
											// _membKeyListWithExtraStirrup.
											if (!columnRebar.CheckProperStirrup())
											{
												_membKeyListWithExtraStirrup.Add(curMembKey);
											}
											DBManager.Instance.AddColumnRebar(curMembKey, columnRebar);
										}
									}
							}
						}
						else
						{
							Types.T_Key_List memberBreakInfoIDs = new Types.T_Key_List();

							DBManager.Instance.GetColumnBreakInfoAllKeys(ref memberBreakInfoIDs);

							// The new break-info ID is one more than the last existing key.
							// Example: keys [1,2,5] give 6, and an empty list gives 1.
							int memberBreakInfoID = 1;
                            if (memberBreakInfoIDs.Count > 0)
								memberBreakInfoID += memberBreakInfoIDs[memberBreakInfoIDs.Count - 1];
                            
                            Types.T_Key_List columnIDs = new Types.T_Key_List();
                            

                            // The key difference is the number of columns created, one per floor
                            // from the lowest upward, so the last floor key gets no column.
                            // Example: keys 2 to 5 make three columns.
                            uint dif = floorS[floorS.Length - 1].GetKey() - floorS[0].GetKey();

							for (uint j = 0; j < dif; j++)
							{
								convertCount++;

								// Floor numbers step from the first floor's Value and skip 0 when
								// the run starts below ground. Example: start -2 with four steps
								// gives -2, -1, 1, 2.
								int floorCurNum = floorS[0].Value + (int)(j);
								if (floorCurNum >= 0 && floorS[0].Value < 0)
									floorCurNum += 1;

								int curMembKey = DBManager.Instance.GetColumnID(floorCurNum, (int)elemKey.Value);
                                columnIDs.Add(curMembKey);

                                Floor floor = new Floor();
                                DBManager.Instance.GetFloor(floorCurNum, ref floor);

                                // The same Column instance is reused for each floor, with
                                // BreakInfoID, Name and ReferenceMembKey set before every
                                // AddColumn.
                                column.BreakInfoID = memberBreakInfoID;
                                SetFloorMaterial(floorCurNum, matNum);

								if (!byMember)
								{
									column.Name = r_sc.Data.SName;
								}

								if (!CheckUniqueID(curMembKey))
									return false;

                                column.ReferenceMembKey = curMembKey;
								DBManager.Instance.AddColumn(curMembKey, column);

								#region Check Member Desgin
								if (beRcSection == true)
								{
									ColumnAs columnAs = new ColumnAs();
									bool process = false;
									if (byMember)
										process = Convert_ColumnAs(r_rdc.Data, r_sc.Data.Shape, r_design_material.Data, ref columnAs);
									else
										process = Convert_ColumnAs(r_rdcs.Data, r_sc.Data.Shape, r_design_material.Data, ref columnAs);
									if (process == true)
										DBManager.Instance.AddColumnAs(curMembKey, columnAs);


									// Here the rebar block sits inside the beRcSection test, with
									// the same composite and bar-name gating as the single-floor
									// branch.
									if (!isComposite || isSelectColumn)
									{
										if (r_rdc.Data.MidMajorAxisBar.RebarName.Length > 0)
										{
											ColumnRebar columnRebar = new ColumnRebar();
											bool process2 = false;
											if (byMember)
												process2 = Convert_ColumnRebar(r_rdc.Data, r_sc.Data.Shape, r_design_material.Data, ref columnRebar);
											else
												process2 = Convert_ColumnRebar(r_rdcs.Data, r_sc.Data.Shape, r_design_material.Data, ref columnRebar);
											if (process2 == true)
											{
												if (!columnRebar.CheckProperStirrup())
												{
													_membKeyListWithExtraStirrup.Add(curMembKey);
												}
												DBManager.Instance.AddColumnRebar(curMembKey, columnRebar);
											}
										}
									}
								}
								#endregion
							}

							// The break info lists the IDs of all split columns of this member and
							// is stored under the ID computed before the loop.
							ColumnBreakInfo memberBreakInfo = new ColumnBreakInfo();
							memberBreakInfo.ColumnIDs = columnIDs;
							DBManager.Instance.AddColumnBreakInfo(memberBreakInfoID, memberBreakInfo);

						}

					}
			}

			// Reached only when no member hit a section validity or ID uniqueness failure.
			return true;

		}
		#endregion
	}
}
