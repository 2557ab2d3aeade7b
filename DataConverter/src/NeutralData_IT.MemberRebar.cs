/*
 * Turns design records into the app's parameter and rebar objects: per-floor material summaries
 * for the general notes, beam and column bar layouts, and required or provided steel areas. Floor
 * materials are read from _flrMaterial and cDesignMaterial and written into ParaManager's general
 * notes, replacing the list held there before. The beam and column converters take a design record
 * and a material record whose Type ("C", "S", "SRC") picks the branch. They look up bar diameters
 * and areas in ParaManager's rebar table by bar name and return their results through ref
 * parameters. Stirrup spacing can be snapped to preference lists when _isChangeRebarSpace is set,
 * and the column area converters first build the bar layout with GetColSectRebarFromShape, letting
 * the shape code choose rectangular or circular handling.
 */
using NORBEVIA.UIProcess.Base;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Codes;
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using DBMS.AppDB.DataClass.Types;

using NORBEVIA.MathLib;
using IntList = NORBEVIA.MathLib.IntList;
using GeneralNote = DBMS.AppDB.DataClass.Parameters.GeneralNote;
using NORBEVIA.Resource;
using NORBEVIA.Code;
using NORBEVIA.DesgnRebar;

using DataConverter.Class;
using DataConverter.Struct;
using DataConverter.Record;
using System.Collections;


namespace DataConverter
{
	public partial class NeutralData_IT
	{
		/// <summary>
		/// Builds one MaterialInAFlrStruc per floor key in _flrMaterial and appends it to the
		/// general notes. The list is cleared first, so calling this again rebuilds the list
		/// instead of adding to it. Material keys that fail to resolve through cDesignMaterial are
		/// skipped, and a material whose Type is none of "C", "S" or "SRC" adds nothing.
		/// </summary>
		private void DataConvert_ListMaterialFloor()
		{
			double cFactor		= DBMS.AppDB.DataClass.UnitReference.GetForceFactor("N", "N");
			double lFactor		= DBMS.AppDB.DataClass.UnitReference.GetLengthFactor("m", "mm");
			// Dividing the force factor by the square of the length factor converts a stress per
			// unit area. For example, a length factor of 1000 and a force factor of 1 give 1e-6,
			// so a strength stored per square metre prints per square millimetre.
			double factor		= cFactor/(lFactor*lFactor);

			// The hashtable keys are collected and reverse-sorted because enumerating _flrMaterial
			// directly gives no defined order. The notes list follows this sorted order.
			IntList keys = new IntList();
			IDictionaryEnumerator enumerator = _flrMaterial.GetEnumerator();
			while(enumerator.MoveNext())				keys.Add((int)enumerator.Key);
			keys.SortReverse();

			ParaManager.Instance.GeneralNotes.listMaterialInFloor.Clear();
			Floor	  flr					= null;
			// One record is reused for every lookup: each Get call overwrites its Key and refills
			// its Data.
			R_DesignMaterial dgnMatlData	= new R_DesignMaterial();
			for(int i=0; i<keys.Count; i++)
			{
				int floor = keys[i];
				T_Int_List  T_matl			= (T_Int_List)_flrMaterial[floor];

				GeneralNote.MaterialInAFlrStruc structure	= new GeneralNote.MaterialInAFlrStruc();
				// When the floor is not found, the localized fallback text takes the place of the
				// floor name after the prefix.
				bool result		= DBManager.Instance.GetFloor(floor, ref flr);
				if(result)	structure.strFloor  = this.GetPrefixFloorString(floor) + "}}}" + flr.Name;
				else		structure.strFloor  = this.GetPrefixFloorString(floor) + TC._K("A26_FL");
				for(int j=0; j<T_matl.Count; j++)
				{
					dgnMatlData.Key.Value = (uint)T_matl[j];
					result = this.cDesignMaterial.Get(dgnMatlData.Key, ref dgnMatlData.Data);
					if(result)
					{
						GeneralNote.MaterialItemStruc matlStruct = new GeneralNote.MaterialItemStruc();
						if(dgnMatlData.Data.Type.Equals("C"))
						{
							matlStruct.Concrete	= dgnMatlData.Data.Data1.CodeMatlName;
							// The strength is scaled by factor and printed with no decimals, so
							// values that round to the same integer count as duplicates in the
							// check below.
							matlStruct.Fc		= string.Format("{0:F0}", dgnMatlData.Data.Data1.Design.C_fc*factor);
							matlStruct.SRC		= "-";
							matlStruct.MainRebar= dgnMatlData.Data.MainRebarMatlName;
							matlStruct.SubRebar	= dgnMatlData.Data.SubRebarMatlName;
							
							// Concrete entries are de-duplicated on grade, strength text and both
							// rebar grades, within this floor only. The same combination on
							// another floor is listed again.
							bool isAdd = true;
							foreach(GeneralNote.MaterialItemStruc one in structure.listConcMat)
							{
								if(one.Concrete.Equals(matlStruct.Concrete)  &&
									one.Fc.Equals(matlStruct.Fc)			 &&
									one.MainRebar.Equals(matlStruct.MainRebar) &&
									one.SubRebar.Equals(matlStruct.SubRebar))
								{
									isAdd = false;
									break;
								}
							}
							if(isAdd)	structure.listConcMat.Add(matlStruct);
						}
						else if(dgnMatlData.Data.Type.Equals("S"))
						{
							matlStruct.Concrete	= "-";
							matlStruct.Fc		= "-";
							matlStruct.SRC		= dgnMatlData.Data.Data1.CodeMatlName;
							matlStruct.MainRebar= "-";
							matlStruct.SubRebar	= "-";

							// Steel entries are compared on the steel grade alone, since this
							// branch sets every other field to "-".
							bool isAdd = true;
							foreach(GeneralNote.MaterialItemStruc one in structure.listSteelMat)
							{
								if(one.SRC.Equals(matlStruct.SRC))
								{
									isAdd = false;
									break;
								}
							}
							if(isAdd)	structure.listSteelMat.Add(matlStruct);
						}
						else if(dgnMatlData.Data.Type.Equals("SRC"))
						{
							// For SRC, Data2 supplies the concrete and Data1 the steel, the
							// reverse of the "C" branch, where Data1 is the concrete.
							matlStruct.Concrete	= dgnMatlData.Data.Data2.CodeMatlName;
							matlStruct.Fc		= string.Format("{0:F0}", dgnMatlData.Data.Data2.Design.C_fc*factor);
							matlStruct.SRC		= dgnMatlData.Data.Data1.CodeMatlName;
							matlStruct.MainRebar= dgnMatlData.Data.MainRebarMatlName;
							matlStruct.SubRebar	= dgnMatlData.Data.SubRebarMatlName;

							bool isAdd = true ;
							foreach(GeneralNote.MaterialItemStruc one in structure.listSRCMat)
							{
								if( one.Concrete.Equals(matlStruct.Concrete)  &&
									one.Fc.Equals(matlStruct.Fc)			  &&
									one.SRC.Equals(matlStruct.SRC)			  &&
									one.MainRebar.Equals(matlStruct.MainRebar)&&
									one.SubRebar.Equals(matlStruct.SubRebar))
								{
									isAdd = false;	
									break;
								}
							}
							if(isAdd)	structure.listSRCMat.Add(matlStruct);
						}
					}
				}
				// The floor is added even when none of its materials resolved, so it still
				// appears, with empty lists.
				ParaManager.Instance.GeneralNotes.listMaterialInFloor.Add( structure );
			}
		}
		/// <summary>
		/// Replaces setting with a RebarReference deserialized from the XML file. A missing file
		/// returns at once and leaves setting untouched. A save or deserialize failure shows a
		/// message box with the exception text and also leaves it untouched. XML that fails to
		/// parse throws from Load, which sits before the try block, so that exception reaches the
		/// caller instead.
		/// </summary>
		private void LoadData(string fileName, ref RebarReference setting)
		{
			System.IO.FileInfo		fi		= new System.IO.FileInfo(fileName);
			if(!fi.Exists)		return;

			XmlDocument xmlDoc = new XmlDocument();
			// With a null resolver, the document loads without resolving any external resources it
			// references.
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(fileName);

			MemoryStream stream = new MemoryStream();

			try
			{
				// The parsed document is written to a memory stream and rewound so XmlSerializer
				// reads from the start. Without the Seek, reading would begin at the end of the
				// stream.
				xmlDoc.Save(stream);
				stream.Seek(0, SeekOrigin.Begin);

				string firstElementName = xmlDoc.DocumentElement.Name;

				XmlSerializer xmlSer = new XmlSerializer(typeof(DBMS.AppDB.DataClass.Parameters.RebarReference));
				setting = ( DBMS.AppDB.DataClass.Parameters.RebarReference )xmlSer.Deserialize(stream);
			}
			catch(Exception e)
			{
				MessageBoxEx.Show(string.Format("Load Error\n {0}\n\n {1}", e.Message, e.StackTrace));
			}
			finally
			{
				stream.Close();
			}

			return;
		}

		/// <summary>
		/// Zero diameters are replaced by the defaults 22 and 13 before the call is passed to
		/// RebarCode_IT.
		/// </summary>
		private int MainRebarMaxNum_Beam(int iMainDia, int iStirrupDia, double B, int iCover1, int iCover2)
		{
			if(iMainDia ==0)	iMainDia = 22;
			if(iStirrupDia ==0)	iStirrupDia = 13;
			return RebarCode_IT.INST.MainRebarMaxNum_Beam( iMainDia, iStirrupDia, B, iCover1, iCover2);
		}
		/// <summary>
		/// Returns the Dia of the named bar from ParaManager's rebar table, or 10 when the name is
		/// not in the table. An empty or unknown name therefore gives 10 rather than an exception.
		/// </summary>
		private int GetRebartDia(string rebarDia)
		{
			RebarObjStruc structRebar = null;

			if(ParaManager.Instance.Rebars.Contains(rebarDia))
				structRebar = ParaManager.Instance.Rebars[rebarDia];

			int dia = 10;
			if(structRebar != null)
				dia = structRebar.Dia;

			return dia;
		}


		/// <summary>
		/// Builds a BemSecRebarRec from the design record. Top and bottom bars become per-layer
		/// corner and middle entries, each layer with a minimum spacing, and the stirrup gets legs
		/// and spacing. For concrete and SRC materials a side-bar size and count are also derived.
		/// The result replaces rebar, and bemSpan and isGeneralBeam are not read here.
		/// </summary>
		private void Convert_BeamRebar(S_RCBEAMDESIGN_BASE_D posRebar, S_DesignMaterial_D matl, BemSpan bemSpan, BarSection barSect,
										bool isGeneralBeam, ref BemSecRebar rebar)
		{
			BemSecRebarRec rebarRec		= new BemSecRebarRec();
			RebarStruc rebarStruc		= new RebarStruc();

			int totalSumTopRebar = 0;

			//프리캐스트 일반보 해석 & 설계는 철근배치수 2단 이상일 경우 2단의 경우 1개로 배치해 주느게 아니라 2개로 배치해 줌, 강제성 부여

			bool topFlag = ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod == 3 ? true : false;

			// Both covers feed the maximum-bar-count calls below; cover2 also feeds the centroid
			// distance dCc2.
			int cover1, cover2 = 0;
			cover1 = ParaManager.Instance.BeamCode.Cover_Inner;
			cover2 = ParaManager.Instance.BeamCode.Cover_Outer;

			for (int i = 0; i < posRebar.TopCornerBar.Length; i++)
			{
				// Layers with an empty bar name are dropped, so a layer's index in CornerBar_Top
				// can be lower than its array index. The topFlag rule tests the array index, not
				// the kept-layer position.
				if(posRebar.TopCornerBar[i].RebarName.Length == 0)	continue;
				rebarStruc			= new RebarStruc();
				rebarStruc.Dia		= posRebar.TopCornerBar[i].RebarName;
				rebarStruc.Num		= posRebar.TopCornerBar[i].Number;
				
				// 일반보 해석 & 설계 에서만 적용
				if( topFlag == true && i > 0 && rebarStruc.Num == 1 )				
					rebarStruc.Num = 2;
					
				rebarStruc.Grade	= matl.MainRebarMatlName;
				rebarRec.CornerBar_Top.Add(rebarStruc);
				totalSumTopRebar	+= rebarStruc.Num;
				// Unlike GetRebartDia, this lookup has no fallback for a name that is absent from
				// the table.
				int iDia = ParaManager.Instance.Rebars[rebarStruc.Dia].Dia;
				int iRebarMinSpace	= (int)RebarCode_IT.INST.MainRebarMinSpace_Beam(iDia);
				rebarRec.TopBarSpace.Add(iRebarMinSpace);
			}
			// One middle entry per kept corner layer, possibly with zero bars, so MiddleBar_Top
			// stays index-aligned with CornerBar_Top.
			for (int i = 0; i < posRebar.TopCornerBar.Length; i++)
			{
				if(posRebar.TopCornerBar[i].RebarName.Length == 0)	continue;
				rebarStruc			= new RebarStruc();
				rebarStruc.Dia		= posRebar.TopCornerBar[i].RebarName;
				// Without a matching middle entry, the middle item keeps the corner bar's name and
				// the count a new RebarStruc starts with.
				if (i < posRebar.TopMiddleBar.Length && posRebar.TopMiddleBar[i].RebarName.Length > 0)
				{
					rebarStruc.Dia	= posRebar.TopMiddleBar[i].RebarName;
					rebarStruc.Num	= posRebar.TopMiddleBar[i].Number;
				}
				rebarStruc.Grade	= matl.MainRebarMatlName;
				rebarRec.MiddleBar_Top.Add(rebarStruc);
				totalSumTopRebar	+= rebarStruc.Num;
			}

			// A corner layer holding a single bar is emptied, and that bar is counted as one
			// middle bar at the same layer index.
			for( int i = 0 ; i < rebarRec.CornerBar_Top.Count ; i ++ )
			{
				RebarStruc structCor;
				structCor = rebarRec.CornerBar_Top[i];
				// Example: one corner bar with no middle bars becomes corner 0 and middle 1. If
				// the middle entry already holds bars, the corner count drops to 0 and the middle
				// count is left unchanged.
				if( structCor.Num == 1 )
				{
					structCor.Num = 0;

					if( rebarRec.MiddleBar_Top[i].Num == 0 )
						rebarRec.MiddleBar_Top[i].Num = 1;
				}
			}

			int sumBotRebar = 0;
			for (int i = 0; i < posRebar.BottomBar.Length; i++)
			{
				if(posRebar.BottomBar[i].RebarName.Length == 0)	continue;

				string cabarDia		= posRebar.BottomBar[i].RebarName;
				int	cabarNumber		= posRebar.BottomBar[i].Number;

				// 일반보 해석 & 설계 에서만 적용
				if( topFlag == true && i > 0 && cabarNumber == 1 )				
					cabarNumber = 2;

				RebarStruc rebarCorner	= new RebarStruc();
				RebarStruc rebarMiddle	= new RebarStruc();
				// Each bottom layer is split into at most two corner bars, with the rest as middle
				// bars. Five bars give corner 2 and middle 3, while two bars give corner 2 and a
				// middle entry with the default count.
				if (cabarNumber>2)
				{
					rebarCorner.Num			= 2;
					rebarMiddle.Num			= cabarNumber - 2;
				}
				else
				{
					rebarCorner.Num			= cabarNumber;
				}
				rebarCorner.Dia		= cabarDia;
				rebarMiddle.Dia		= cabarDia;
				rebarCorner.Grade	= matl.MainRebarMatlName;
				rebarMiddle.Grade	= matl.MainRebarMatlName;
				rebarStruc.Grade	= matl.MainRebarMatlName;
				sumBotRebar			+= cabarNumber;
				rebarRec.CornerBar_Bot.Add(rebarCorner);
				rebarRec.MiddleBar_Bot.Add(rebarMiddle);
				int iDia = ParaManager.Instance.Rebars[cabarDia].Dia;
				int iRebarMinSpace	= (int)RebarCode_IT.INST.MainRebarMinSpace_Beam(iDia);
				rebarRec.BotBarSpace.Add(iRebarMinSpace);
			}

			// Same single-bar collapse as for the top, so a bottom layer of exactly one bar ends
			// with corner 0 and middle 1.
			for( int i = 0 ; i < rebarRec.CornerBar_Bot.Count ; i ++ )
			{
				RebarStruc structCor;
				structCor = rebarRec.CornerBar_Bot[i];
				if( structCor.Num == 1 )
				{
					structCor.Num = 0;

					if( rebarRec.MiddleBar_Bot[i].Num == 0 )
						rebarRec.MiddleBar_Bot[i].Num = 1;
				}
			}


			rebarRec.StirrupBar.Dia		= posRebar.StirrupBar.RebarName;
			rebarRec.StirrupBar.Grade	= matl.SubRebarMatlName;
			// Legs come from the design record's Number for concrete and are fixed at 2 for SRC.
			// For any other type they keep their default.
			if (matl.Type.Equals("C"))
			{
				int iStirrupLeg				= posRebar.StirrupBar.Number;
				rebarRec.StirrupBar.Legs	= iStirrupLeg;
			}
			else if (matl.Type.Equals("SRC"))
			{
				rebarRec.StirrupBar.Legs	= 2;
			}
			// Spacing is scaled by M_mm and truncated to int. With _isChangeRebarSpace set, it is
			// then snapped to the beam preference list.
			int iSpaceStr				= (int)(ValidOrZero(posRebar.StirrupBar.Space)*M_mm);
			if(_isChangeRebarSpace) iSpaceStr = GetChangedRebarSpace_Beam(iSpaceStr);

			rebarRec.StirrupBar.Space	= iSpaceStr;

			// 중간 철근 계산
			if(matl.Type.Equals("C") || matl.Type.Equals("SRC"))
			{
				// The section's maximum width is the range used for the maximum bar counts. Its
				// maximum height drives the effective depth and the side-bar layout.
				double dBarRange			= barSect.GetMaxWidth();
				double dSectionHeight		= barSect.GetMaxHeight();

				// "D10" is used when a face has no layers, and GetRebartDia then resolves it
				// through the table.
				string topDia						= "D10";
				if( rebarRec.CornerBar_Top.Count > 0 )
					topDia = rebarRec.CornerBar_Top[0].Dia;

				string botDia						= "D10";
				if( rebarRec.CornerBar_Bot.Count > 0 )
					botDia = rebarRec.CornerBar_Bot[0].Dia;

				int iMainDia1						= this.GetRebartDia(topDia);
				int iMainDia2						= this.GetRebartDia(botDia);

				int iMainDia						= Math.Max(iMainDia1, iMainDia2);

				// When the diameters are equal the bottom name wins, so dBarArea takes the bottom
				// bar's area.
				string strMainDia					= iMainDia1 > iMainDia2 ? topDia : botDia;
									
				string strMainGrade		= "";
				if( rebarRec.CornerBar_Top.Count > 0 )
					strMainGrade					= rebarRec.CornerBar_Top[0].Grade;
				int iStirrupDia						= ParaManager.Instance.Rebars[rebarRec.StirrupBar.Dia].Dia;

				string strSideBarDia				= ParaManager.Instance.BeamCode.BeamSideBarDia;
				int iSideBarDia						= ParaManager.Instance.Rebars[strSideBarDia].Dia;

				// Distance from the outer face to the main-bar centre: outer cover plus the
				// stirrup bar diameter plus half the main bar diameter.
				double dCc2						= cover2 + RebarCode_IT.INST.GetBarDia(iStirrupDia) + RebarCode_IT.INST.GetBarDia(iMainDia)/2;
				double dMainRebarMinSpace		= RebarCode_IT.INST.MainRebarMinSpace_Beam( iMainDia);

				double dBarArea					= ParaManager.Instance.Rebars[strMainDia].As;
				int iMaxMain1					= RebarCode_IT.INST.MainRebarMaxNum_Beam(iMainDia1, iStirrupDia, dBarRange, cover1, cover2);
				int iMaxMain2					= RebarCode_IT.INST.MainRebarMaxNum_Beam(iMainDia2, iStirrupDia, dBarRange, cover1, cover2);
				// The smaller of the two maximum counts is passed for both sides in the
				// effective-height call.
				int	iMax						= Math.Min(iMaxMain1, iMaxMain2);

				double dApartTensBar			= BeamDesigner_IT.INST.GetTensMainRebarArea(rebarRec);
				double dEffH					= BeamDesigner_IT.INST.GetEffectiveHeight(dSectionHeight, dApartTensBar, dBarArea, dBarArea, iMax, iMax, dCc2, dMainRebarMinSpace, dMainRebarMinSpace);

				double spcSubRebar				= RebarCode_IT.INST.SideBarArrangementRange(dSectionHeight, rebarRec);

				int iSubMain					= RebarCode_IT.INST.SideBarMinNum( iSideBarDia, dSectionHeight, dEffH, spcSubRebar, dApartTensBar);


				/////////////////////// 보조 철근 개수가 많으면 보조 철근 사이즈 변경

				uint useRebarAreaDis = ParaManager.Instance.RebarDisplayType;
				// RebarDisplayType is set to 0 while the list is fetched, because that list's
				// entries are matched against bar names in the loop. The previous type is restored
				// right after the loop.
				ParaManager.Instance.RebarDisplayType = 0;

				ArrayList numList = ParaManager.Instance.GetCurrentRebarList();

				// While the side bar is under 13 and more than 10 side bars are needed, the next
				// entry in numList is taken and the count recomputed, until the count is 10 or
				// less or the diameter reaches 13. A name missing from numList gives IndexOf -1,
				// which picks the first entry.
				while( iSideBarDia < 13 && iSubMain > 10 )
				{
					int idxSide = numList.IndexOf( strSideBarDia );
					strSideBarDia = (string)numList[ idxSide + 1 ];
					iSideBarDia = ParaManager.Instance.Rebars[strSideBarDia].Dia;
					iSubMain = RebarCode_IT.INST.SideBarMinNum( iSideBarDia, dSectionHeight, dEffH, spcSubRebar, dApartTensBar);
				}

				ParaManager.Instance.RebarDisplayType = useRebarAreaDis;

				// Side-bar fields are set only for C and SRC materials; other types keep the
				// record's defaults.
				rebarRec.SideBar.Grade			= matl.SubRebarMatlName;
				rebarRec.SideBar.Dia			= strSideBarDia;
				rebarRec.SideBar.Num			= iSubMain;
			}
			rebar = rebarRec;
		}
		/// <summary>
		/// Snaps a spacing to a preference list read as ascending. An empty list returns spc
		/// unchanged. At or beyond either end, spc is floored to a multiple of 10, so 237 gives
		/// 230. Strictly inside, the largest entry not above spc is returned: with the list
		/// 100,150,200,250, a spacing of 180 gives 150 and 150 gives 150.
		/// </summary>
		private int GetChangedRebarSpace(int spc, T_Int_List spcList)
		{
			int retValue = spc;

			if( spcList.Count == 0 )			return retValue;

			int first = spcList[ 0 ];
			int last = spcList[ spcList.Count - 1 ];

			if( spc <= first || spc >= last )
			{
				double k = spc/10.0;
				retValue = (int)(System.Math.Floor( k )*10);
			}
			else
			{
				for( int i = 0 ; i < spcList.Count ; i ++ )
				{
					if( spc >= spcList[ i ] )		continue;
					// This line runs only for i of 1 or more, because in this branch spc is above
					// spcList[0], so i-1 stays in range.
					retValue = spcList[ i-1 ];
					break;
				}
			}

			return retValue;
		}
		/// <summary>
		/// Each wrapper only chooses which PreferenceRebarSpace list is used; the brace wrapper
		/// uses the column list.
		/// </summary>
		private int GetChangedRebarSpace_Beam(int spc)
		{
			return GetChangedRebarSpace( spc, ParaManager.Instance.PreferenceRebarSpace.BeamSpaceList );
		}
		private int GetChangedRebarSpace_Column(int spc)
		{ 
			return GetChangedRebarSpace( spc, ParaManager.Instance.PreferenceRebarSpace.ColumnSpaceList );
		}
		private int GetChangedRebarSpace_Brace(int spc)
		{
			return GetChangedRebarSpace( spc, ParaManager.Instance.PreferenceRebarSpace.ColumnSpaceList );
		}
		private int GetChangedRebarSpace_WallVertical(int spc)
		{
			return GetChangedRebarSpace( spc, ParaManager.Instance.PreferenceRebarSpace.WallVertSpaceList );
		}
		private int GetChangedRebarSpace_WallHorizontal(int spc)
		{
			return GetChangedRebarSpace( spc, ParaManager.Instance.PreferenceRebarSpace.WallHorzSpaceList );
		}

		/// <summary>
		/// Fills a BemSecRebar-area record with steel areas. For concrete ("C") these are the
		/// required areas from the design record scaled by sqm_mm. For other types they are
		/// provided areas summed from the bar names and counts actually placed. Grades are set
		/// afterwards in both cases.
		/// </summary>
		private void Convert_BeamAs(S_RCBEAMDESIGN_BASE_D sBase, S_DesignMaterial_D matl, ref BemSecAs bSectAs)
		{
			if (matl.Type=="C")
			{
				bSectAs	= new BemSecAsRec(
					sBase.ReqAsTopMiddle * sqm_mm,
					sBase.ReqAsBottom * sqm_mm,
					sBase.ReqAsTorsion * sqm_mm,
					sBase.ReqAsStirrup * sqm_mm);
			}
			else
			{
				//Main Tens.
				double topMiddleMainAs	= 0;

				// Corner and middle top layers both add to the top area.
				foreach (S_REBAR_NUMBERTYPE_D tmp2 in sBase.TopCornerBar)
					topMiddleMainAs	+= this.GetRebarArea(tmp2.RebarName, tmp2.Number);

				foreach (S_REBAR_NUMBERTYPE_D tmp2 in sBase.TopMiddleBar)
					topMiddleMainAs	+= this.GetRebarArea(tmp2.RebarName, tmp2.Number);

				//Main Compr.
				double botMainAs	= 0;

				foreach (S_REBAR_NUMBERTYPE_D tmp2 in sBase.BottomBar)
					botMainAs		+= this.GetRebarArea(tmp2.RebarName, tmp2.Number);

				//Stirrup
				double torsionAs	= 0;
				// For non-concrete materials the torsion area stays 0. The stirrup area comes from
				// the bar name, the leg count and the spacing multiplied by 1000.
				double stirrupAs	= this.GetRebarArea(sBase.StirrupBar.RebarName, sBase.StirrupBar.Number, ValidOrZero(sBase.StirrupBar.Space)*1000);

				bSectAs			= new BemSecAsRec(topMiddleMainAs, botMainAs, torsionAs, stirrupAs);
			}
			bSectAs.MainBarGrade	= matl.MainRebarMatlName;
			bSectAs.StirrupGrade	= matl.SubRebarMatlName;
		}

		/// <summary>
		/// Shape codes handled as regular rectangular sections. The next three predicates cover
		/// rectangular SRC, regular circular and circular SRC codes. A code that matches none of
		/// them makes Convert_ColumnAs return false.
		/// </summary>
		private bool IsRectRegShapeForRebar(string shape)
		{
			return shape == "SB" || shape == "B";
		}
		private bool IsRectSRCShapeForRebar(string shape)
		{
			return shape == "RBC" || shape == "RBO" ||
				   shape == "RH2T" || shape == "RHT" || shape == "RHB" ||
				   shape == "RPC"  || shape == "RPO";
		}
		private bool IsCircleRegShapeForRebar(string shape)
		{
			return shape == "P" || shape == "SR";
		}
		private bool IsCircleSRCShapeForRebar(string shape)
		{
			return shape == "CBC"|| shape == "CBO" ||
				   shape == "CHB"||
				   shape == "CPC"|| shape == "CPO";
		}

		/// <summary>
		/// Builds a ColumnAs for the shape. The layout from GetColSectRebarFromShape is cast to its
		/// rectangular or circular type. Regular shapes take required areas scaled by sqm_mm, and
		/// SRC shapes take provided areas from the laid-out bars. An unknown shape returns false,
		/// leaving colAs as a new ColumnAs with no section area and no grades.
		/// </summary>
		private bool Convert_ColumnAs(S_RcDesignColumn_D dgnCol, string shape, S_DesignMaterial_D matl,  ref ColumnAs colAs)
		{
			bool result		= true;
			colAs			= new ColumnAs(shape);

			ColSecRebar sectRebar = GetColSectRebarFromShape(dgnCol, shape, matl);

			if (IsRectRegShapeForRebar(shape) || IsRectSRCShapeForRebar(shape))
			{
				ColSecAsRec secAs					= new ColSecAsRec();
				// The cast relies on GetColSectRebarFromShape returning the rectangular layout,
				// with a HoopStruc1 hoop, for these codes.
				ColSecRebarRec rectSectRebar		= (ColSecRebarRec)sectRebar;
				HoopStruc1 hoopBar					= (HoopStruc1)rectSectRebar.HoopBar;

				if (IsRectRegShapeForRebar(shape))
				{
					secAs.As_Corner					= dgnCol.ReqCornerAs * sqm_mm;
					secAs.As_B						= dgnCol.ReqMajorAxisAs * sqm_mm;
					secAs.As_H						= dgnCol.ReqMinorAxisAs * sqm_mm;
					// Both hoop directions receive the same required stirrup area.
					secAs.As_Hoop_B					= dgnCol.ReqStirrupAs * sqm_mm;
					secAs.As_Hoop_H					= dgnCol.ReqStirrupAs * sqm_mm;
				}
				else
				{
					secAs.As_Corner					= this.GetRebarArea(rectSectRebar.CornerBar.Dia, rectSectRebar.CornerBar.Num);
					secAs.As_B						= this.GetRebarArea(rectSectRebar.MiddleBar_B.Dia, rectSectRebar.MiddleBar_B.Num);
					secAs.As_H						= this.GetRebarArea(rectSectRebar.MiddleBar_H.Dia, rectSectRebar.MiddleBar_H.Num);
					// Each direction's hoop area uses its own leg count with the same spacing, so
					// the B and H values differ only by legs.
					secAs.As_Hoop_B					= this.GetRebarArea(hoopBar.Dia, hoopBar.Legs_B, hoopBar.Space);
					secAs.As_Hoop_H					= this.GetRebarArea(hoopBar.Dia, hoopBar.Legs_H, hoopBar.Space);
				}
				colAs.SecAs							= secAs;
			}
			else if (IsCircleRegShapeForRebar(shape) || IsCircleSRCShapeForRebar(shape))
			{
				ColSecAsCircle secAs				= new ColSecAsCircle();
				ColSecRebarCircle circleSectRebar	= (ColSecRebarCircle)sectRebar;
				HoopStruc6 hoopBar					= (HoopStruc6)circleSectRebar.HoopBar;

				if (IsCircleRegShapeForRebar(shape))	
				{
					// The major and minor required areas are summed and doubled: after scaling,
					// 1200 and 800 give 4000.
					secAs.As_Main					= (dgnCol.ReqMajorAxisAs + dgnCol.ReqMinorAxisAs) * sqm_mm * 2;
					secAs.As_Hoop					= dgnCol.ReqStirrupAs * sqm_mm;
				}
				else
				{
					secAs.As_Main					= this.GetRebarArea(circleSectRebar.MainBar.Dia, circleSectRebar.MainBar.Num);
					// Circular hoops are counted with 2 legs.
					secAs.As_Hoop					= this.GetRebarArea(hoopBar.Dia, 2, hoopBar.Space);
				}
				colAs.SecAs							= secAs;
			}
			else
			{
				result					= false;	 
			}
			if (result)
			{
				colAs.SecAs.MainBarGrade= matl.MainRebarMatlName;
				colAs.SecAs.HoopGrade	= matl.SubRebarMatlName;
			}
			return result;
		}
		/// <summary>
		/// Same conversion as the overload above, taking the column section design record instead.
		/// </summary>
		private bool Convert_ColumnAs(S_RcDesignColumnSect_D dgnCol, string shape, S_DesignMaterial_D matl,  ref ColumnAs colAs)
		{
			bool result		= true;
			colAs			= new ColumnAs(shape);

			ColSecRebar sectRebar = GetColSectRebarFromShape(dgnCol, shape, matl);

			if (IsRectRegShapeForRebar(shape) || IsRectSRCShapeForRebar(shape))
			{
				ColSecAsRec secAs					= new ColSecAsRec();
				ColSecRebarRec rectSectRebar		= (ColSecRebarRec)sectRebar;
				HoopStruc1 hoopBar					= (HoopStruc1)rectSectRebar.HoopBar;

				if (IsRectRegShapeForRebar(shape))
				{
					secAs.As_Corner					= dgnCol.ReqCornerAs * sqm_mm;
					secAs.As_B						= dgnCol.ReqMajorAxisAs * sqm_mm;
					secAs.As_H						= dgnCol.ReqMinorAxisAs * sqm_mm;
					secAs.As_Hoop_B					= dgnCol.ReqStirrupAs * sqm_mm;
					secAs.As_Hoop_H					= dgnCol.ReqStirrupAs * sqm_mm;
				}
				else
				{
					secAs.As_Corner					= this.GetRebarArea(rectSectRebar.CornerBar.Dia, rectSectRebar.CornerBar.Num);
					secAs.As_B						= this.GetRebarArea(rectSectRebar.MiddleBar_B.Dia, rectSectRebar.MiddleBar_B.Num);
					secAs.As_H						= this.GetRebarArea(rectSectRebar.MiddleBar_H.Dia, rectSectRebar.MiddleBar_H.Num);
					secAs.As_Hoop_B					= this.GetRebarArea(hoopBar.Dia, hoopBar.Legs_B, hoopBar.Space);
					secAs.As_Hoop_H					= this.GetRebarArea(hoopBar.Dia, hoopBar.Legs_H, hoopBar.Space);
				}
				colAs.SecAs							= secAs;
			}
			else if (IsCircleRegShapeForRebar(shape) || IsCircleSRCShapeForRebar(shape))
			{
				ColSecAsCircle secAs				= new ColSecAsCircle();
				ColSecRebarCircle circleSectRebar	= (ColSecRebarCircle)sectRebar;
				HoopStruc6 hoopBar					= (HoopStruc6)circleSectRebar.HoopBar;

				if (IsCircleRegShapeForRebar(shape))	
				{
					secAs.As_Main					= (dgnCol.ReqMajorAxisAs + dgnCol.ReqMinorAxisAs) * sqm_mm * 2;
					secAs.As_Hoop					= dgnCol.ReqStirrupAs * sqm_mm;
				}
				else
				{
					secAs.As_Main					= this.GetRebarArea(circleSectRebar.MainBar.Dia, circleSectRebar.MainBar.Num);
					secAs.As_Hoop					= this.GetRebarArea(hoopBar.Dia, 2, hoopBar.Space);
				}
				colAs.SecAs							= secAs;
			}
			else
			{
				result					= false;	 
			}
			if (result)
			{
				colAs.SecAs.MainBarGrade= matl.MainRebarMatlName;
				colAs.SecAs.HoopGrade	= matl.SubRebarMatlName;
			}
		return result;
		}

		/// <summary>
		/// Stores the layout built for the shape in colRebar.SecBar, even when it is null, and
		/// returns whether a layout was built.
		/// </summary>
		private bool Convert_ColumnRebar(S_RcDesignColumn_D dgnCol, string shape, S_DesignMaterial_D matl, ref ColumnRebar colRebar)
		{
			ColSecRebar tempRebar		= GetColSectRebarFromShape(dgnCol, shape, matl);
			colRebar.SecBar				= tempRebar;
			return tempRebar != null;
		}
		/// <summary>
		/// Same as the overload above, for the column section design record.
		/// </summary>
		private bool Convert_ColumnRebar(S_RcDesignColumnSect_D dgnCol, string shape, S_DesignMaterial_D matl, ref ColumnRebar colRebar)
		{
			ColSecRebar tempRebar		= GetColSectRebarFromShape(dgnCol, shape, matl);
			colRebar.SecBar				= tempRebar;
			return tempRebar != null;
		}

	}
}
