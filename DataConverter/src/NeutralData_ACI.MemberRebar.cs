/*
 * Builds report-ready data from design results: per-floor material tables for the general notes, a
 * RebarReference read from XML, and beam, column and brace rebar layouts and reinforcement areas.
 * The methods share state through the ParaManager.Instance singleton, which supplies the rebar
 * catalogue, beam code options, preferred spacing lists and the general-notes list being filled.
 * They also use the class fields _flrMaterial, cDesignMaterial, _isChangeRebarSpace and the sqm_mm
 * and M_mm unit factors. The column and brace area converters first call GetColSectRebarFromShape
 * or GetBraceSectRebarFromShape, then cast that result by shape family, so those calls and the
 * shape predicates must agree on which codes are rectangular or circular.
 */
using System;
using NORBEVIA.DB.Core;
using System.Collections;
using System.Diagnostics;

using System.Xml;
using System.Xml.Serialization;
using System.IO;

using NORBEVIA.Code;

using NORBEVIA.MathLib;

using DataConverter.Class;
using DataConverter.Record;
using DataConverter.Struct;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Codes;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Parameters.GeneralNote;
using DBMS.AppDB.DataClass.Rebar;
using NORBEVIA.Resource;

namespace DataConverter
{
    /// <summary>
    /// Summary description for NeutralData.
    /// </summary>
    public partial class NeutralData_ACI
    {
        #region "### Floor & Material"

        /// <summary>
        /// Rebuilds GeneralNotes.listMaterialInFloor from scratch, with one MaterialInAFlrStruc per
        /// floor key in _flrMaterial. Concrete, steel and SRC materials go into separate lists,
        /// with duplicates removed within each floor. Materials whose record cannot be read, or
        /// whose type is not "C", "S" or "SRC", are left out.
        /// </summary>
        private void DataConvert_ListMaterialFloor()
        {
		    // factFc is the force factor divided by the squared length factor. For example, with
		    // 1000 and 1, an fc of 30e6 becomes 30 and prints as "30".
		    double lengthFactor = UnitReference.GetLengthFactor("m", "mm");
			double forceFactor = UnitReference.GetForceFactor("N", "N");
			double factFc = forceFactor/(lengthFactor * lengthFactor);

			// Get Sorted Floor List.
			IntList keyList = new IntList();
			// Hashtable enumeration order is unspecified, so the keys are copied out and ordered
			// with SortReverse to make the floor order repeatable.
			foreach (DictionaryEntry entry in _flrMaterial)
				keyList.Add((int)entry.Key);
			keyList.SortReverse();

			// Loop Floors.
			ParaManager.Instance.GeneralNotes.listMaterialInFloor.Clear();
			// Both objects are reused across iterations; GetFloor and cDesignMaterial.Get
			// overwrite them through ref on each call.
			Floor flr = null;
			R_DesignMaterial rMatl = new R_DesignMaterial();
			for (int iflr = 0; iflr<keyList.Count; iflr++)
			{
				int iFloor = keyList[iflr];
				T_Int_List matNums = (T_Int_List)_flrMaterial[iFloor];

				MaterialInAFlrStruc mif = new MaterialInAFlrStruc();
				
				// When the floor record exists, its name follows the prefix after the "}}}"
				// separator; otherwise the resource text is appended to the prefix instead.
				if(DBManager.Instance.GetFloor(iFloor, ref flr) == true)
				{
					mif.strFloor = GetPrefixFloorString(iFloor) + "}}}" + flr.Name;
				}
				else
				{
					mif.strFloor = GetPrefixFloorString(iFloor) + NORBEVIA.Resource.TC._K("A26_FL");
				}

				// Loop Materials.
				for (int im = 0; im<matNums.Count; im++)
				{
					// The material number from the floor's list is cast to uint to form the lookup
					// key.
					rMatl.Key.Value = (uint)matNums[im];

					// A failed lookup drops only this material; the floor entry is still added
					// below.
					bool ok = cDesignMaterial.Get(rMatl.Key, ref rMatl.Data);
					if (ok == false)
					{
						continue;
					}
					
					// Concrete row. Fc is formatted with no decimals before comparison, so two
					// materials whose strengths round to the same integer are treated as
					// duplicates.
					if (rMatl.Data.Type.Equals("C"))
					{
						MaterialItemStruc mis = new MaterialItemStruc();
						mis.Concrete = rMatl.Data.Data1.CodeMatlName;
						mis.Fc = string.Format("{0:F0}", rMatl.Data.Data1.Design.C_fc * factFc);
						mis.SRC = "-";
						mis.MainRebar = rMatl.Data.MainRebarMatlName;
						mis.SubRebar = rMatl.Data.SubRebarMatlName;

						// Add Only Not Duplicated.
						bool isNotDuplicated = true;
						// A linear scan compares all four displayed fields. Lists are per floor,
						// so the same material can still appear under several floors.
						foreach (MaterialItemStruc mis1 in mif.listConcMat)
						{
							if (mis1.Concrete.Equals(mis.Concrete) &&
								mis1.Fc.Equals(mis.Fc) &&
								mis1.MainRebar.Equals(mis.MainRebar) &&
								mis1.SubRebar.Equals(mis.SubRebar))
							{
								isNotDuplicated = false;
								break;
							}
						}

						if (isNotDuplicated)
						{
							mif.listConcMat.Add(mis);
						}
					}
					else if (rMatl.Data.Type.Equals("S"))
					{
						// Steel row: only the SRC column carries the section material name, so
						// duplicates are detected by that name alone.
						MaterialItemStruc mis = new MaterialItemStruc();
						mis.Concrete = "-";
						mis.Fc = "-";
						mis.SRC = rMatl.Data.Data1.CodeMatlName;
						mis.MainRebar = "-";
						mis.SubRebar = "-";

						// Add Only Not Duplicated.
						bool isNotDuplicated = true;
						foreach (MaterialItemStruc mis1 in mif.listSteelMat)
						{
							if (mis1.SRC.Equals(mis.SRC))
							{
								isNotDuplicated = false;
								break;
							}
						}

						if (isNotDuplicated)
						{
							mif.listSteelMat.Add(mis);
						}
					}
					else if (rMatl.Data.Type.Equals("SRC"))
					{
						// SRC row: Data2 supplies the concrete name and strength, and Data1
						// supplies the steel name placed in the SRC column.
						MaterialItemStruc mis = new MaterialItemStruc();
						mis.Concrete = rMatl.Data.Data2.CodeMatlName;
						mis.Fc = string.Format("{0:F0}", rMatl.Data.Data2.Design.C_fc * factFc);
						mis.SRC = rMatl.Data.Data1.CodeMatlName;
						mis.MainRebar = rMatl.Data.MainRebarMatlName;
						mis.SubRebar = rMatl.Data.SubRebarMatlName;

						// Add Only Not Duplicated.
						bool isNotDuplicated = true;
						foreach (MaterialItemStruc mis1 in mif.listSRCMat)
						{
							if (mis1.Concrete.Equals(mis.Concrete) &&
								mis1.Fc.Equals(mis.Fc) &&
								mis1.SRC.Equals(mis.SRC) &&
								mis1.MainRebar.Equals(mis.MainRebar) &&
								mis1.SubRebar.Equals(mis.SubRebar))
							{
								isNotDuplicated = false;
								break;
							}
						}

						if (isNotDuplicated)
						{
							mif.listSRCMat.Add(mis);
						}
					}
				}
				// The floor is added even if every material was skipped, so a floor can appear
				// with all three lists empty.
				ParaManager.Instance.GeneralNotes.listMaterialInFloor.Add(mif);
			}
        }

        /// <summary>
        /// A missing file returns at once and leaves setting as the caller passed it.
        /// </summary>
        private void LoadData(string fileName, ref RebarReference setting)
        {
			FileInfo fi = new FileInfo(fileName);
			if(fi.Exists == false) return;
            
			// With XmlResolver set to null, the document loads without resolving external entities
			// or DTDs. Load errors here are outside the try block and propagate to the caller.
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
            doc.Load(fileName);

			// The parsed document is re-serialized into memory and deserialized from there. A
			// deserialization failure shows a message box and leaves setting unchanged.
			MemoryStream stream = new MemoryStream();
            try
            {
				doc.Save(stream);
				stream.Seek(0, SeekOrigin.Begin);

				string rootElementName = doc.DocumentElement.Name;

				Type t = typeof(RebarReference);

                XmlSerializer serializer = new XmlSerializer(t);

                setting = (RebarReference)serializer.Deserialize(stream);
            }
            catch (Exception x)
            {
				NORBEVIA.UIProcess.Base.MessageBoxEx.Show(string.Format("Load Error\n {0}\n\n {1}",x.Message,x.StackTrace));
            }
			finally
			{
				// Runs whether deserialization succeeded or threw.
				stream.Close();
			}


        }

        #endregion

        #region "### Rebar"

        /// <summary>
        /// Zero diameters are replaced with 22 and 13 before delegating. For example, (0, 0, 300,
        /// 40, 40) is forwarded as (22, 13, 300, 40, 40); nonzero values pass through unchanged.
        /// </summary>
        private int MainRebarMaxNum_Beam(
            int iMainDia,
            int iStirrupDia,
            double B,   // (mm)
            int iCover1,   // (mm)
            int iCover2)   // (mm)
        {
            if (iMainDia == 0)
            {
                iMainDia = 22;
            }
            if (iStirrupDia == 0)
            {
                iStirrupDia = 13;
            }

            return RebarCode_IT.INST.MainRebarMaxNum_Beam(iMainDia, iStirrupDia, B, iCover1, iCover2);
        }

        /// <summary>
        /// Looks the bar name up in the rebar catalogue. An unknown name or a null entry yields 10;
        /// for example, a name not in Rebars returns 10.
        /// </summary>
        private int GetRebartDia(string rebarDia)
        {
            RebarObjStruc rebar = null;
            if (ParaManager.Instance.Rebars.Contains(rebarDia))
            {
                rebar = ParaManager.Instance.Rebars[rebarDia];
            }

            int iRebarDi = 10;  // (mm)
            if (rebar != null) iRebarDi = rebar.Dia;

            return iRebarDi;
        }

        /// <summary>
        /// Fills a new BemSecRebarRec from the design result and assigns it to rebar only at the
        /// end. Layers whose bar name is empty are skipped, so list indices count kept layers, not
        /// array positions.
        /// </summary>
        private void Convert_BeamRebar(
            S_RCBEAMDESIGN_BASE_D		posRebar,
            S_DesignMaterial_D			matl,
            BemSpan                     bemSpan,
            BarSection                  barSect,
            bool                        isGeneralBeam,
            ref BemSecRebar				rebar)
        {
            BemSecRebarRec d = new BemSecRebarRec();
            RebarStruc rs = new RebarStruc();

            int nTotalBar = 0;

		    // Top Corner.
		    bool isRebarOnlyOneInSecondLayerMethod = (ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod == 3);
		    double B = ParaManager.Instance.BeamCode.Cover_Inner;
		    double H = ParaManager.Instance.BeamCode.Cover_Outer;
		    int nRebarDia;
            // Each kept top layer adds one corner entry and one minimum-spacing entry. With beam
            // option 3, any layer after index 0 that holds 1 bar is raised to 2.
            for (int ii=0; ii<posRebar.TopCornerBar.Length; ii++)
            {
			    if (posRebar.TopCornerBar[ii].RebarName.Length == 0) continue;

			    // Main Rebar
                rs = new RebarStruc();
                rs.Dia = posRebar.TopCornerBar[ii].RebarName;

			    // Modify Number Of Rebar (Only One in Second Layer)
			    rs.Num = posRebar.TopCornerBar[ii].Number;
			    if (isRebarOnlyOneInSecondLayerMethod && ii > 0)
			    {
				    if (rs.Num == 1) rs.Num = 2;
			    }
			    rs.Grade = matl.MainRebarMatlName;
				d.CornerBar_Top.Add(rs);

			    nTotalBar += rs.Num;

			    // Rebar Space (Top)
				nRebarDia = ParaManager.Instance.Rebars[rs.Dia].Dia;
				// Spacing is looked up through the Rebars indexer with no fallback, unlike
				// GetRebartDia, so the bar name must be in the catalogue.
				int iRebarSpace = (int)RebarCode_IT.INST.MainRebarMinSpace_Beam(nRebarDia);
                d.TopBarSpace.Add(iRebarSpace);
            }

            // Top Middle.
            // One middle entry per kept corner layer, possibly with zero bars, so MiddleBar_Top
            // stays index-aligned with CornerBar_Top.
            for (int ii=0; ii<posRebar.TopCornerBar.Length; ii++)
            {
			    if (posRebar.TopCornerBar[ii].RebarName.Length == 0) continue;
			    // Main Rebar
                rs = new RebarStruc();
                rs.Dia = posRebar.TopCornerBar[ii].RebarName;
                // Diameter and count come from TopMiddleBar only if that array has the same index
                // and a non-empty name. Otherwise the entry keeps the corner diameter.
                if (ii < posRebar.TopMiddleBar.Length && posRebar.TopMiddleBar[ii].RebarName.Length > 0)
                {
                    rs.Dia = posRebar.TopMiddleBar[ii].RebarName;
			        rs.Num = posRebar.TopMiddleBar[ii].Number;
                }
			    rs.Grade = matl.MainRebarMatlName;
				d.MiddleBar_Top.Add(rs);

                nTotalBar += rs.Num;
            }
            RebarStruc r1, r2;
            // A layer with a single corner bar is recast as one middle bar. Corner 1 with middle 0
            // becomes 0 and 1, while corner 1 with middle 3 becomes 0 and 3.
            for (int ii=0; ii<d.CornerBar_Top.Count; ii++)
            {
                r1 = d.CornerBar_Top[ii];
	            if (r1.Num == 1)
	            {
		            r1.Num = 0;

		            r2 = d.MiddleBar_Top[ii];
		            if (r2.Num == 0) r2.Num = 1;
	            }
            }

            int nTotalBar0 = 0;

		    // Bottom Corner.
            for (int ii=0; ii<posRebar.BottomBar.Length; ii++)
            {
			    // Bottom layers come from one array and are split here into corner and middle
			    // parts, rather than read separately.
			    if (posRebar.BottomBar[ii].RebarName.Length == 0) continue;

			    // Main Rebar
			    string rbDia = posRebar.BottomBar[ii].RebarName;
			    int nNum = posRebar.BottomBar[ii].Number;

			    // Modify Number Of Rebar (Only One in Second Layer)
			    if (isRebarOnlyOneInSecondLayerMethod && ii > 0)
			    {
				    if (nNum == 1) nNum = 2;
			    }

                RebarStruc rbBot = new RebarStruc();
                RebarStruc rbBot2 = new RebarStruc();
			    // The first two bars become corners and the rest become middle bars. For example,
			    // 5 gives 2 and 3, 2 gives 2 and 0, and 1 gives 1 and 0, which the pass below
			    // turns into 0 and 1.
			    if (nNum > 2)
			    {
				    rbBot.Num = 2;
                    rbBot2.Num = (nNum - 2);
			    }
			    else
			    {
				    rbBot.Num = nNum;
			    }
                rbBot.Dia = rbDia;
                rbBot2.Dia = rbDia;
                rbBot.Grade = matl.MainRebarMatlName;
                rbBot2.Grade = matl.MainRebarMatlName;
                rs.Grade = matl.MainRebarMatlName;

			    nTotalBar0 += nNum;

                // Corner and middle bottom lists grow together, so index ii refers to the same
                // layer in both.
                d.CornerBar_Bot.Add(rbBot);
                d.MiddleBar_Bot.Add(rbBot2);

			    // Rebar Space (Bottom)
				nRebarDia = ParaManager.Instance.Rebars[rbDia].Dia;
				int iRebarSpace = (int)RebarCode_IT.INST.MainRebarMinSpace_Beam(nRebarDia);
                d.BotBarSpace.Add(iRebarSpace);



            }
            // Same single-corner-bar pass as for the top layers.
            for (int ii=0; ii<d.CornerBar_Bot.Count; ii++)
            {
                r1 = d.CornerBar_Bot[ii];
	            if (r1.Num == 1)
	            {
		            r1.Num = 0;

		            r2 = d.MiddleBar_Bot[ii];
		            if (r2.Num == 0) r2.Num = 1;
	            }
            }

		    // Stirrup
            d.StirrupBar.Dia = posRebar.StirrupBar.RebarName;
            d.StirrupBar.Grade = matl.SubRebarMatlName;
		    // Concrete beams take the leg count from the design's stirrup number; SRC beams are
		    // fixed at 2. Other material types leave Legs as set by BemSecRebarRec.
		    if (matl.Type.Equals("C"))
		    {
			    int ivalue = posRebar.StirrupBar.Number;

			    d.StirrupBar.Legs = ivalue;
		    }
		    else if (matl.Type.Equals("SRC"))
		    {
                // Set 2	    
                d.StirrupBar.Legs = 2;
		    }
			// Rebar Spacing.
			int iStirrupSpace = (int) (ValidOrZero(posRebar.StirrupBar.Space) * M_mm);
			// Spacing is ValidOrZero(Space) times M_mm, truncated to int. When _isChangeRebarSpace
			// is set, it is then snapped to the beam preference list.
			if (this._isChangeRebarSpace)
			{
				iStirrupSpace = this.GetChangedRebarSpace_Beam(iStirrupSpace);
			}
            d.StirrupBar.Space = iStirrupSpace;
        
            // Side Bar 
            if (posRebar.SideBar.Number > 0)
            {
                // Side bars are filled only when the design gives a positive count; otherwise
                // SideBar stays as constructed.
                d.SideBar.Grade = matl.SubRebarMatlName;
                d.SideBar.Dia = posRebar.SideBar.RebarName;
                d.SideBar.Num = posRebar.SideBar.Number;
            }

            rebar = d;
        }

		/// <summary>
		/// Snaps a spacing to a preference list that must be in ascending order, since the first
		/// item is taken as the minimum and the last as the maximum. An empty list returns spc
		/// unchanged.
		/// </summary>
		private int GetChangedRebarSpace(
			int spc, 
			T_Int_List spcList)
		{
			int space = spc;
			if (spcList.Count == 0) return space;
			int min = spcList[0];
			int max = spcList[spcList.Count - 1];

			// At or beyond either end, the spacing is floored to a multiple of 10. For example,
			// 237 gives 230, and 95 with a minimum of 100 gives 90.
			if (spc <= min)
			{
				double dSpace = spc / 10.0;
				space = (int)Math.Floor(dSpace) * 10;
			}
			else if (spc >= max)
			{
				double dSpace = spc / 10.0;
				space = (int)Math.Floor(dSpace) * 10;
			}
			else
			{
				// ===========================================================
				//  Evalulate...
				// Before
				// space = 220;
				//  After
				// space = 200;
				// ===========================================================
				for (int i = 0; i < spcList.Count; i++)
				{
					// Returns the largest listed value not above spc. With [100, 150, 200, 250],
					// 220 gives 200 and 150 gives 150. Index i-1 is never -1, because spc is
					// already above spcList[0].
					if (spc < spcList[i])
					{
						space = spcList[i-1];
						break;
					}
				}
			}
			return space;
		}

		private int GetChangedRebarSpace_Beam(
			int spc)
		{
			// Each wrapper below passes its own preference list to GetChangedRebarSpace.
			return this.GetChangedRebarSpace(spc, ParaManager.Instance.PreferenceRebarSpace.BeamSpaceList);
		}

		private int GetChangedRebarSpace_Column(
			int spc)
		{
			return this.GetChangedRebarSpace(spc, ParaManager.Instance.PreferenceRebarSpace.ColumnSpaceList);
		}

		private int GetChangedRebarSpace_Brace(
			int spc)
		{
			// Brace spacing is snapped against the column list; no separate brace list is read.
			return this.GetChangedRebarSpace(spc, ParaManager.Instance.PreferenceRebarSpace.ColumnSpaceList);
		}

		private int GetChangedRebarSpace_WallVertical(
			int spc)
		{
			return this.GetChangedRebarSpace(spc, ParaManager.Instance.PreferenceRebarSpace.WallVertSpaceList);
		}

		private int GetChangedRebarSpace_WallHorizontal(
			int spc)
		{
			return this.GetChangedRebarSpace(spc, ParaManager.Instance.PreferenceRebarSpace.WallHorzSpaceList);
		}

        /// <summary>
        /// For concrete, the required areas from design are scaled by sqm_mm. For other types, the
        /// areas of the bars actually listed are summed, torsion is set to 0, and the stirrup
        /// spacing is multiplied by 1000 before being passed.
        /// </summary>
        private void Convert_BeamAs(
            S_RCBEAMDESIGN_BASE_D		sBase,
            S_DesignMaterial_D			matl,
            ref BemSecAs				bSectAs)
        {
		    if (matl.Type == "C")
		    {
			    bSectAs = new BemSecAsRec(sBase.ReqAsTopMiddle * sqm_mm,
                                          sBase.ReqAsBottom * sqm_mm,
                                          sBase.ReqAsTorsion * sqm_mm,
                                          sBase.ReqAsStirrup * sqm_mm);
                bSectAs.MainBarGrade = matl.MainRebarMatlName;
                bSectAs.StirrupGrade = matl.SubRebarMatlName;
		    }
		    else
		    {
                double tmArea = 0.0;
                // Corner and middle top layers are added into a single top area, matching the
                // single top value given in the concrete branch.
                foreach (S_REBAR_NUMBERTYPE_D rb in sBase.TopCornerBar)
                    tmArea += GetRebarArea(rb.RebarName, rb.Number);
                foreach (S_REBAR_NUMBERTYPE_D rb in sBase.TopMiddleBar)
                    tmArea += GetRebarArea(rb.RebarName, rb.Number);

                double bArea = 0.0;
                foreach (S_REBAR_NUMBERTYPE_D rb in sBase.BottomBar)
                    bArea += GetRebarArea(rb.RebarName, rb.Number);

                double torArea = 0.0;

                double stiArea = GetRebarArea(sBase.StirrupBar.RebarName, sBase.StirrupBar.Number, ValidOrZero(sBase.StirrupBar.Space) * 1000);

                bSectAs = new BemSecAsRec(tmArea, bArea, torArea, stiArea);
			    bSectAs.MainBarGrade = matl.MainRebarMatlName;
                bSectAs.StirrupGrade = matl.SubRebarMatlName;
		    }
        }

	    #region "### Column As / Rebar ###"
	    /// <summary>
	    /// These four predicates sort shape codes into rectangular or circular and regular or SRC
	    /// groups. A code in none of them makes the As converters return false.
	    /// </summary>
	    private bool IsRectRegShapeForRebar(string shape)
	    {
		    return (shape == "SB" || shape == "B");    
	    }

	    private bool IsRectSRCShapeForRebar(string shape)
	    {
		    return (shape == "RBC" || shape == "RBO" || shape == "RH2T" || shape == "RHT" || shape == "RHB" || shape == "RPC" || shape == "RPO");
	    }

	    private bool IsCircleRegShapeForRebar(string shape)
	    {
		    return (shape == "P" || shape == "SR");    
	    }

	    private bool IsCircleSRCShapeForRebar(string shape)
	    {
		    return (shape == "CBC" || shape == "CBO" || shape == "CHB" || shape == "CPC" || shape == "CPO");
	    }

	    /// <summary>
	    /// Regular shapes report the required areas from design. SRC shapes report the areas of
	    /// bars laid out by GetColSectRebarFromShape, which must return a ColSecRebarRec for
	    /// rectangular codes and a ColSecRebarCircle for circular ones, or the casts throw.
	    /// </summary>
	    private bool Convert_ColumnAs(S_RcDesignColumn_D dgnCol, string shape, S_DesignMaterial_D matl, ref ColumnAs colAs)
	    {
            var SectShapes = ParaManager.Instance.Rebars.Datas;
		    bool ok = true;
		    // colAs is replaced before the shape test, so on an unknown shape the caller receives
		    // a fresh ColumnAs along with false.
		    colAs = new ColumnAs(shape);

            ColSecRebar colRebar = this.GetColSectRebarFromShape(dgnCol, shape, matl);

            // ---------------------
            // Area Of Reinforcement (Regular/SRC Rect)
            // ---------------------
            if (IsRectRegShapeForRebar(shape) || IsRectSRCShapeForRebar(shape))
		    {
                ColSecAsRec dAs = new ColSecAsRec();
			    // Rebar Area
                ColSecRebarRec secRebar = (ColSecRebarRec)colRebar;
                HoopStruc1 hoopBar = (HoopStruc1)secRebar.HoopBar;
                if (IsRectRegShapeForRebar(shape))
				{
                    dAs.As_Corner = dgnCol.ReqCornerAs * sqm_mm;
                    dAs.As_B = dgnCol.ReqMajorAxisAs * sqm_mm;
                    dAs.As_H = dgnCol.ReqMinorAxisAs * sqm_mm;
                    // Both hoop directions receive the same single required stirrup area.
                    dAs.As_Hoop_B = dgnCol.ReqStirrupAs * sqm_mm;
                    dAs.As_Hoop_H = dgnCol.ReqStirrupAs * sqm_mm;
				}
				else
				{
                    dAs.As_Corner = GetRebarArea(secRebar.CornerBar.Dia, secRebar.CornerBar.Num);
                    dAs.As_B = GetRebarArea(secRebar.MiddleBar_B.Dia, secRebar.MiddleBar_B.Num);
                    dAs.As_H = GetRebarArea(secRebar.MiddleBar_H.Dia, secRebar.MiddleBar_H.Num);

                    dAs.As_Hoop_B = GetRebarArea(hoopBar.Dia, hoopBar.Legs_B, hoopBar.Space);
                    dAs.As_Hoop_H = GetRebarArea(hoopBar.Dia, hoopBar.Legs_H, hoopBar.Space);
				}
                colAs.SecAs = dAs;
		    }

		    // ---------------------
		    // Area Of Reinforcement (Regular/SRC CIRC)
		    // ---------------------
		    else if (IsCircleRegShapeForRebar(shape) || IsCircleSRCShapeForRebar(shape))
		    {
                ColSecAsCircle dAs = new ColSecAsCircle();
		
			    // Rebar Area
                ColSecRebarCircle secRebar = (ColSecRebarCircle)colRebar;
                HoopStruc6 hoopBar = (HoopStruc6)secRebar.HoopBar;
                if (IsCircleRegShapeForRebar(shape))
			    {

                    // The main area is twice the sum of the two axis areas. For example, 400 and
                    // 300 give 1400 before the sqm_mm factor is applied.
                    dAs.As_Main = (dgnCol.ReqMajorAxisAs + dgnCol.ReqMinorAxisAs) * sqm_mm * 2.0;
                    dAs.As_Hoop = dgnCol.ReqStirrupAs * sqm_mm;
			    }
			    else
			    {
                    dAs.As_Main = GetRebarArea(secRebar.MainBar.Dia, secRebar.MainBar.Num);
                    // Circular hoop area always uses 2 legs at the hoop spacing.
                    dAs.As_Hoop = GetRebarArea(hoopBar.Dia, 2, hoopBar.Space);
			    }
                colAs.SecAs = dAs;
		    }
		    else
		    {
			    ok = false;
		    }

            // Grades are set only after a branch has assigned SecAs.
            if (ok)
            {
                colAs.SecAs.MainBarGrade = matl.MainRebarMatlName;
                colAs.SecAs.HoopGrade = matl.SubRebarMatlName;
            }

		    return ok;
	    }

        /// <summary>
        /// Same steps as the overload above, for a per-section design record.
        /// </summary>
        private bool Convert_ColumnAs(S_RcDesignColumnSect_D dgnCol, string shape, S_DesignMaterial_D matl, ref ColumnAs colAs)
        {
            bool ok = true;
            colAs = new ColumnAs(shape);

            ColSecRebar colRebar = this.GetColSectRebarFromShape(dgnCol, shape, matl);

            // ---------------------
            // Area Of Reinforcement (Regular/SRC Rect)
            // ---------------------
            if (IsRectRegShapeForRebar(shape) || IsRectSRCShapeForRebar(shape))
            {
                ColSecAsRec dAs = new ColSecAsRec();
                // Rebar Area
                ColSecRebarRec secRebar = (ColSecRebarRec)colRebar;
                HoopStruc1 hoopBar = (HoopStruc1)secRebar.HoopBar;
                if (IsRectRegShapeForRebar(shape))
                {
                    dAs.As_Corner = dgnCol.ReqCornerAs * sqm_mm;
                    dAs.As_B = dgnCol.ReqMajorAxisAs * sqm_mm;
                    dAs.As_H = dgnCol.ReqMinorAxisAs * sqm_mm;
                    dAs.As_Hoop_B = dgnCol.ReqStirrupAs * sqm_mm;
                    dAs.As_Hoop_H = dgnCol.ReqStirrupAs * sqm_mm;
                }
                else
                {
                    dAs.As_Corner = GetRebarArea(secRebar.CornerBar.Dia, secRebar.CornerBar.Num);
                    dAs.As_B = GetRebarArea(secRebar.MiddleBar_B.Dia, secRebar.MiddleBar_B.Num);
                    dAs.As_H = GetRebarArea(secRebar.MiddleBar_H.Dia, secRebar.MiddleBar_H.Num);

                    dAs.As_Hoop_B = GetRebarArea(hoopBar.Dia, hoopBar.Legs_B, hoopBar.Space);
                    dAs.As_Hoop_H = GetRebarArea(hoopBar.Dia, hoopBar.Legs_H, hoopBar.Space);
                }
                colAs.SecAs = dAs;
            }

            // ---------------------
            // Area Of Reinforcement (Regular/SRC CIRC)
            // ---------------------
            else if (IsCircleRegShapeForRebar(shape) || IsCircleSRCShapeForRebar(shape))
            {
                ColSecAsCircle dAs = new ColSecAsCircle();
		
                // Rebar Area
                ColSecRebarCircle secRebar = (ColSecRebarCircle)colRebar;
                HoopStruc6 hoopBar = (HoopStruc6)secRebar.HoopBar;
                if (IsCircleRegShapeForRebar(shape))
                {

                    dAs.As_Main = (dgnCol.ReqMajorAxisAs + dgnCol.ReqMinorAxisAs) * sqm_mm * 2.0;
                    dAs.As_Hoop = dgnCol.ReqStirrupAs * sqm_mm;
                }
                else
                {
                    dAs.As_Main = GetRebarArea(secRebar.MainBar.Dia, secRebar.MainBar.Num);
                    dAs.As_Hoop = GetRebarArea(hoopBar.Dia, 2, hoopBar.Space);
                }
                colAs.SecAs = dAs;
            }
            else
            {
                ok = false;
            }

            if (ok)
            {
                colAs.SecAs.MainBarGrade = matl.MainRebarMatlName;
                colAs.SecAs.HoopGrade = matl.SubRebarMatlName;
            }

            return ok;
        }

        /// <summary>
        /// colRebar must already hold an instance, because SecBar is assigned on it. Returns false
        /// when no section layout could be built.
        /// </summary>
        private bool Convert_ColumnRebar(S_RcDesignColumn_D dgnCol, string shape, S_DesignMaterial_D matl,
		ref ColumnRebar colRebar)
	{
            ColSecRebar sec = GetColSectRebarFromShape(dgnCol, shape, matl);
            colRebar.SecBar = sec;
            return (sec != null);
	}

        /// <summary>
        /// Section-record counterpart of the method above, with the same null-result rule.
        /// </summary>
        private bool Convert_ColumnRebar(S_RcDesignColumnSect_D dgnCol, string shape, S_DesignMaterial_D matl,
        ref ColumnRebar colRebar)
        {
            ColSecRebar sec = GetColSectRebarFromShape(dgnCol, shape, matl);
            colRebar.SecBar = sec;
            return (sec != null);
        }

	    #endregion

        #region "### Brace As / Rebar ###"

        /// <summary>
        /// Same logic as Convert_ColumnAs, but the layout comes from GetBraceSectRebarFromShape and
        /// the required areas come from the brace design record.
        /// </summary>
        private bool Convert_BraceAs(S_RcDesignBrace_D dgnBrace, string shape, S_DesignMaterial_D matl, ref BraceAs colAs)
	    {
		    var SectShapes = ParaManager.Instance.Rebars.Datas;
		    bool ok = true;
		    colAs = new BraceAs(shape);

            ColSecRebar braceRebar = this.GetBraceSectRebarFromShape(dgnBrace, shape, matl);

		    // ---------------------
		    // Area Of Reinforcement (Regular/SRC Rect)
		    // ---------------------
		    if (IsRectRegShapeForRebar(shape) || IsRectSRCShapeForRebar(shape))
		    {
                ColSecAsRec dAs = new ColSecAsRec();
			    // Rebar Area
                ColSecRebarRec secRebar = (ColSecRebarRec)braceRebar;
                HoopStruc1 hoopBar = (HoopStruc1)secRebar.HoopBar;
			    if (IsRectRegShapeForRebar(shape))
			    {
                    dAs.As_Corner = dgnBrace.ReqCornerAs * sqm_mm;
                    dAs.As_B = dgnBrace.ReqMajorAxisAs * sqm_mm;
                    dAs.As_H = dgnBrace.ReqMinorAxisAs * sqm_mm;
                    dAs.As_Hoop_B = dgnBrace.ReqStirrupAs * sqm_mm;
                    dAs.As_Hoop_H = dgnBrace.ReqStirrupAs * sqm_mm;
			    }
			    else
			    {
                    dAs.As_Corner = GetRebarArea(secRebar.CornerBar.Dia, secRebar.CornerBar.Num);
                    dAs.As_B = GetRebarArea(secRebar.MiddleBar_B.Dia, secRebar.MiddleBar_B.Num);
                    dAs.As_H = GetRebarArea(secRebar.MiddleBar_H.Dia, secRebar.MiddleBar_H.Num);

                    dAs.As_Hoop_B = GetRebarArea(hoopBar.Dia, hoopBar.Legs_B, hoopBar.Space);
                    dAs.As_Hoop_H = GetRebarArea(hoopBar.Dia, hoopBar.Legs_H, hoopBar.Space);
			    }
                colAs.SecAs = dAs;
		    }

		    // ---------------------
		    // Area Of Reinforcement (Regular/SRC CIRC)
		    // ---------------------
		    else if (IsCircleRegShapeForRebar(shape) || IsCircleSRCShapeForRebar(shape))
		    {
                ColSecAsCircle dAs = new ColSecAsCircle();
			
			    // Rebar Area
                ColSecRebarCircle secRebar = (ColSecRebarCircle)braceRebar;
                HoopStruc6 hoopBar = (HoopStruc6)secRebar.HoopBar;
			    if (IsCircleRegShapeForRebar(shape))
			    {
				    // Circular regular brace: twice the sum of the axis areas, scaled by sqm_mm,
				    // as for columns.
				    double mainDia = (dgnBrace.ReqMajorAxisAs + dgnBrace.ReqMinorAxisAs) * sqm_mm * 2.0;
				    double hoopDia = (dgnBrace.ReqStirrupAs) * sqm_mm;

                    dAs.As_Main = mainDia;
                    dAs.As_Hoop = hoopDia;
			    }
			    else
			    {
                    dAs.As_Main = GetRebarArea(secRebar.MainBar.Dia, secRebar.MainBar.Num);
                    // As for columns, the hoop area uses 2 legs regardless of the layout.
                    dAs.As_Hoop = GetRebarArea(hoopBar.Dia, 2, hoopBar.Space);
			    }
                colAs.SecAs = dAs;
		    }
		    else
		    {
			    ok = false;
		    }
            // Grades are written only when a shape branch has filled SecAs.
            if (ok)
            {
                colAs.SecAs.MainBarGrade = matl.MainRebarMatlName;
                colAs.SecAs.HoopGrade = matl.SubRebarMatlName;
            }
		    return ok;
	    }

	    #endregion

        #endregion
    }
}
