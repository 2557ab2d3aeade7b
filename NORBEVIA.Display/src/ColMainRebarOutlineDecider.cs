/*
 * Turns the bar lists of one column face into outline records that say how each longitudinal bar
 * is drawn in the column's long section. A subclass constructor fetches four lists per face and
 * passes them to the first-face or opposite-face builder: bars that can extend, the bars they pair
 * with, bars that cannot extend, and their counterparts. It then appends the result to the shared
 * _listOutlineDetail. Start end and hook side depend on the ductile-detailing setting, floor-index
 * parity and section view direction, so the two faces of one floor come out mirrored.
 */
#define SYNCHRONOUS

using System.Collections.Generic;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;

using NORBEVIA.MathLib;

namespace NORBEVIA.Display
{
	internal abstract class ColMainRebarOutlineDecider
	{
		/// <summary>
		/// Read once from the global beam code in the constructor; it switches every start-end and
		/// hook choice below, and a later change to the setting does not reach an existing decider.
		/// </summary>
		protected bool _bDuctileDetailing;

		protected ColLongSectionOffsetHelper_Ex _offsetHelper;
		
		/// <summary>
		/// Filled by subclass constructors face by face; the back-face top-floor step reads entries
		/// already added here, so the left face must be processed first.
		/// </summary>
		protected List<MainRebarOutlineDetail> _listOutlineDetail; 

		/// <summary>
		/// Only its parity is read: under ductile detailing, odd and even floors swap the hook side
		/// and the start end.
		/// </summary>
		protected int _iFloorIndex;
		protected int _iColKey;
		/// <summary>
		/// -1 means no column above: this marks the top floor, selects the no-hook termination and
		/// adds the end U-bar records.
		/// </summary>
		protected int _iNextColKey;
		protected int _iLeftGirder;
		protected int _iRightGirder;
		protected int _iBackGirder;
		protected int _iFrontGirder;

		protected bool _isBotCol;

		protected bool ExistsNextCol
		{
			get
			{
				return (_iNextColKey != -1 ? true : false);
			}
		}

		protected bool ExistsLeftGirder
		{
			get
			{
				return (_iLeftGirder != -1 ? true : false);
			}
		}

		protected bool ExistsRightGirder
		{
			get
			{
				return (_iRightGirder != -1 ? true : false);
			}
		}

		protected bool ExistsFrontGirder
		{
			get
			{
				return (_iFrontGirder != -1 ? true : false);
			}
		}

		protected bool ExistsBackGirder
		{
			get
			{
				return (_iBackGirder != -1 ? true : false);
			}
		}

		/// <summary>
		/// Only stores its inputs and creates an empty list; the outline work runs in the subclass
		/// constructors after this returns.
		/// </summary>
		protected ColMainRebarOutlineDecider(ColLongSectionOffsetHelper_Ex offsetHelper,
											int iFloorIndex,
											int iColKey,
											int iNextColKey,
											int iLeftGirder,
											int iRightGirder,
											int iBackGirder,
											int iFrontGirder, bool isBotCol)
		{
			_bDuctileDetailing	= 
				ParaManager.Instance.BeamCode.DuctileDetailing;

			_offsetHelper		= offsetHelper;
			_iFloorIndex		= iFloorIndex;
			_iColKey			= iColKey;
			_iNextColKey		= iNextColKey;
			_iLeftGirder		= iLeftGirder;
			_iRightGirder		= iRightGirder;
			_iBackGirder		= iBackGirder;
			_iFrontGirder		= iFrontGirder;

			_listOutlineDetail = new List<MainRebarOutlineDetail>();

			_isBotCol = isBotCol;
		}
		/// <summary>
		/// Returns the internal list itself, so a caller that modifies it changes this decider's
		/// result.
		/// </summary>
		public List<MainRebarOutlineDetail> GetOutlineDetail()
		{
			return _listOutlineDetail;
		}
		/// <summary>
		/// Used for left-face bars and back middle bars. canExtend and canExtedWith are read in
		/// parallel by index, so canExtedWith needs at least as many items as canExtend. A bar can
		/// get several records: a main record, then extra ones for a bottom column, a top column,
		/// or a splice with a column above in the same place.
		/// </summary>
		protected List<MainRebarOutlineDetail> GetFirstFacerebarOutlineDetail(MainRebarPositionInSection posInSec,
																			  List<DetailRebarPositionInSection> canExtend,
																			  List<DetailRebarPositionInSection> canExtedWith,
																			  List<DetailRebarPositionInSection> cannotExtend,
																			  List<DetailRebarPositionInSection> cannotExtendWith)
		{
			List<MainRebarOutlineDetail> listResult = new List<MainRebarOutlineDetail>();

			MainRebarStartPosition posStart = GetFirstFaceOutlineStartPos();
			OutlineType outline = GetFirstFaceExtendedOutlineType();

			for(int i = 0; i < canExtend.Count; i++)
			{
				Point2D ecc = canExtend[i].PosEcc;
				outline = GetFirstFaceExtendedOutlineType();

				// 디테일오프셋 존재
				if(!ecc.Equals(canExtedWith[i].PosEcc))
				{
					outline = OutlineType.SplicedAtNextColFloorLevelWithOffset;
				}

				// Offset is this bar's eccentricity minus its partner's; for example (50, 0)
				// against (30, 0) gives (20, 0) with the WithOffset type, while equal
				// eccentricities give (0, 0) and keep the parity-based type.
				listResult.Add(new MainRebarOutlineDetail(outline,
															canExtend[i].Pos,
															posInSec,
															posStart,
															canExtend[i].Dia,
															canExtend[i].Grade,
															canExtend[i].PosEcc.x - canExtedWith[i].PosEcc.x,
															canExtend[i].PosEcc.y - canExtedWith[i].PosEcc.y));
			}

			// All non-extendable bars share one type: InsideJoint when a column exists above,
			// NoHook on the top floor.
			outline = GetFaceTerminatedOutlineType(ExistsLeftGirder);	// Girder 유무가 당연히 들어가야한다.

			for(int i = 0; i < cannotExtend.Count; i++)
			{
				listResult.Add(new MainRebarOutlineDetail(outline,
															cannotExtend[i].Pos,
															posInSec,
															posStart,
															cannotExtend[i].Dia,
															cannotExtend[i].Grade,
															0, 0));
			}

			T_Key_List listFloors = new DBMS.AppDB.DataClass.Types.T_Key_List();
			DBMS.AppDB.DataClass.DBManager.Instance.GetFloorAllKeys(ref listFloors);
			((List<int>)listFloors).Sort();

			// 최하층인 경우 캔트올, 캔트뽑 다른색으로 표시.
			if(_isBotCol)
			{
				// On the bottom column every bar, extendable or not, gets a second record with the
				// first-column type and zero offset, drawn in addition to its main record.
				posStart = GetFirstFaceOutlineStartPos();
				outline = GetFirstFaceFirstColExtendedOutlineType();

				for(int i = 0; i < canExtend.Count; i++)
				{
					listResult.Add(new MainRebarOutlineDetail(outline,
																canExtend[i].Pos,
																posInSec,
																posStart,
																canExtend[i].Dia,
																canExtend[i].Grade,
																0, 0));
				}

				for(int i = 0; i < cannotExtend.Count; i++)
				{
					listResult.Add(new MainRebarOutlineDetail(outline,
																cannotExtend[i].Pos,
																posInSec,
																posStart,
																cannotExtend[i].Dia,
																cannotExtend[i].Grade,
																0, 0));
				}
			}

			// 최상층인 경우.
			if(_iNextColKey == -1)
			{
				posStart = GetFirstFaceOutlineStartPos();
				outline = OutlineType.EndColURebar;

				for(int i = 0; i < cannotExtend.Count; i++)
				{
					listResult.Add(new MainRebarOutlineDetail(outline,
																cannotExtend[i].Pos,
																posInSec,
																posStart,
																cannotExtend[i].Dia,
																cannotExtend[i].Grade, 0, 0));
				}
				
				// Middle bars copy the left face's first end U-bar instead of using their own
				// lists. The search finds it only because the left face was added earlier; if none
				// is found, the new Point2D and empty strings stay in place.
				if(posInSec == MainRebarPositionInSection.FrontBackLeft)
				{
					Point2D otherPos = new Point2D();
					string otherGrade = string.Empty;
					string otherDia = string.Empty;
					foreach(MainRebarOutlineDetail detail in _listOutlineDetail)
					{
						if(detail._outlineType == OutlineType.EndColURebar && detail._posInSec == MainRebarPositionInSection.Left)
						{
							otherPos = detail._ptRebarPos;
							otherGrade = detail._sRebarGrade;
							otherDia = detail._sRebarDia;
							break;
						}
					}

					// The copy is mirrored across the y axis for the other side; a bar at (-200,
					// 150) gives (200, 150) tagged FrontBackRight.
					Point2D convPos = new Point2D(-otherPos.x, otherPos.y);
					listResult.Add(new MainRebarOutlineDetail(outline, otherPos, posInSec, posStart, otherDia, otherGrade, 0, 0));
					listResult.Add(new MainRebarOutlineDetail(outline, convPos, MainRebarPositionInSection.FrontBackRight, posStart, otherDia, otherGrade, 0, 0));
				}
			}

			{
				// 같은 칼럼인 경우.
				Column curCol = null;
				// The null check below skips the splice step whenever either column lookup comes
				// back null.
				DBManager.Instance.GetColumn(_iColKey, ref curCol);
				Column nextCol = null;
				DBManager.Instance.GetColumn(_iNextColKey, ref nextCol);
				if(curCol != null && nextCol != null)
				{
					// Same Ex and Ey with a different SecID means the column above sits in the
					// same place with a changed section; then the counterparts of non-extendable
					// bars get SpliceRebar records.
					if(nextCol.Ex == curCol.Ex &&
						curCol.Ey == nextCol.Ey &&
						curCol.SecID != nextCol.SecID)
					{
						outline = OutlineType.SpliceRebar;
						posStart = GetFirstFaceOutlineStartPos();

						for(int i = 0; i < cannotExtendWith.Count; i++)
						{
							listResult.Add(new MainRebarOutlineDetail(outline,
																		cannotExtendWith[i].Pos,
																		posInSec,
																		posStart,
																		cannotExtendWith[i].Dia,
																		cannotExtendWith[i].Grade,
																		0, 0));
						}
					}
				}
			}

			return listResult;
		}

		/// <summary>
		/// Counterpart of the first-face builder for right-face and front middle bars, using the
		/// opposite-face start end and hook choices. It has no top-floor end U-bar step, so those
		/// records come only from the first-face side.
		/// </summary>
		protected List<MainRebarOutlineDetail> GetOppFaceRebarOutlineDetail(MainRebarPositionInSection posInSec,
																			List<DetailRebarPositionInSection> canExtend,
																			List<DetailRebarPositionInSection> canExtedWith,
																			List<DetailRebarPositionInSection> cannotExtend,
																			List<DetailRebarPositionInSection> cannotExtendWith)
		{
			List<MainRebarOutlineDetail> listResult = new List<MainRebarOutlineDetail>();

			MainRebarStartPosition posStart = GetOppFaceOutlineStartPos();
			OutlineType outline = GetOppFaceExtendedOutlineType();

			for(int i = 0; i < canExtend.Count; i++)
			{
				Point2D ecc = canExtend[i].PosEcc;
				outline = GetOppFaceExtendedOutlineType();

				// 디테일오프셋 존재
				if(!ecc.Equals(canExtedWith[i].PosEcc))
				{
					outline = OutlineType.SplicedAtNextColFloorLevelWithOffset;
				}

				listResult.Add(new MainRebarOutlineDetail(outline,
															canExtend[i].Pos,
															posInSec,
															posStart,
															canExtend[i].Dia,
															canExtend[i].Grade,
															canExtend[i].PosEcc.x - canExtedWith[i].PosEcc.x,
															canExtend[i].PosEcc.y - canExtedWith[i].PosEcc.y));
			}

			outline = GetFaceTerminatedOutlineType(ExistsRightGirder);	// Girder 유무가 당연히 들어가야한다.

			for(int i = 0; i < cannotExtend.Count; i++)
			{
				listResult.Add(new MainRebarOutlineDetail(outline,
															cannotExtend[i].Pos,
															posInSec,
															posStart,
															cannotExtend[i].Dia,
															cannotExtend[i].Grade, 0, 0));
			}

			// 최하층인 경우 캔트올, 캔트뽑 다른색으로 표시.
			if(_isBotCol)
			{
				// For the same floor and view, the first-column type here takes the hook side
				// opposite to the first face's.
				posStart = GetOppFaceOutlineStartPos();
				outline = GetOppFaceFirstColOutlineType();

				for(int i = 0; i < canExtend.Count; i++)
				{
					listResult.Add(new MainRebarOutlineDetail(outline,
																canExtend[i].Pos,
																posInSec,
																posStart,
																canExtend[i].Dia,
																canExtend[i].Grade, 0, 0));
				}

				for(int i = 0; i < cannotExtend.Count; i++)
				{
					listResult.Add(new MainRebarOutlineDetail(outline,
																cannotExtend[i].Pos,
																posInSec,
																posStart,
																cannotExtend[i].Dia,
																cannotExtend[i].Grade, 0, 0));
				}
			}

			Column curCol = null;
			DBManager.Instance.GetColumn(_iColKey, ref curCol);
			Column nextCol = null;
			DBManager.Instance.GetColumn(_iNextColKey, ref nextCol);
			if(curCol != null && nextCol != null)
			{
				if(nextCol.Ex == curCol.Ex &&
					curCol.Ey == nextCol.Ey &&
					curCol.SecID != nextCol.SecID)
				{
					outline = OutlineType.SpliceRebar;
					posStart = GetOppFaceOutlineStartPos();

					for(int i = 0; i < cannotExtendWith.Count; i++)
					{
						listResult.Add(new MainRebarOutlineDetail(outline,
																	cannotExtendWith[i].Pos,
																	posInSec,
																	posStart,
																	cannotExtendWith[i].Dia,
																	cannotExtendWith[i].Grade, 0, 0));
					}
				}
			}

			return listResult;
		}

		/// <summary>
		/// 격자배근 보강주근.
		/// </summary>
		protected List<MainRebarOutlineDetail> GetSubBarOutlineDetail(MainRebarPositionInSection posInSec,
																		List<DetailRebarPositionInSection> canExtend,
																		List<DetailRebarPositionInSection> canExtedWith,
																		List<DetailRebarPositionInSection> cannotExtend)
		{
			// Every sub bar gets TerminateBelowBeam from FloorLevel regardless of ductility, floor
			// or girders; only extendable bars carry an offset, computed as in the main builders.
			List<MainRebarOutlineDetail> listResult = new List<MainRebarOutlineDetail>();

			OutlineType outline = OutlineType.TerminateBelowBeam;
			MainRebarStartPosition posStart = MainRebarStartPosition.FloorLevel;

			for(int i = 0; i < canExtend.Count; i++)
			{
				listResult.Add(new MainRebarOutlineDetail(outline,
															canExtend[i].Pos,
															posInSec,
															posStart,
															canExtend[i].Dia,
															canExtend[i].Grade,
															canExtend[i].PosEcc.x - canExtedWith[i].PosEcc.x,
															canExtend[i].PosEcc.y - canExtedWith[i].PosEcc.y));
			}

			for(int i = 0; i < cannotExtend.Count; i++)
			{
				listResult.Add(new MainRebarOutlineDetail(outline,
															cannotExtend[i].Pos,
															posInSec,
															posStart,
															cannotExtend[i].Dia,
															cannotExtend[i].Grade, 0, 0));
			}

			return listResult;
		}

		/// <summary>
		/// Non-ductile bars start at floor level. Under ductile detailing, an odd floor seen
		/// up-left or an even floor seen otherwise starts at the top end; for example, floor 3
		/// up-left gives TopEndOfColumn and floor 4 up-left gives BottomEndOfColumn.
		/// </summary>
		protected MainRebarStartPosition GetFirstFaceOutlineStartPos()
		{
			MainRebarStartPosition posStart;
			if(_bDuctileDetailing)
			{
				if(_iFloorIndex % 2 != 0 && Utils.IsSectionViewUpLeft() || _iFloorIndex % 2 == 0 && !Utils.IsSectionViewUpLeft())
				{
					posStart = MainRebarStartPosition.TopEndOfColumn;
				}
				else if(_iFloorIndex % 2 != 0 && !Utils.IsSectionViewUpLeft() || _iFloorIndex % 2 == 0 && Utils.IsSectionViewUpLeft())
				{
					posStart = MainRebarStartPosition.BottomEndOfColumn;
				}
				else
				{
					posStart = MainRebarStartPosition.BottomEndOfColumn;
				}
			}
			else
			{
				posStart = MainRebarStartPosition.FloorLevel;
			}

			return posStart;
		}

		/// <summary>
		/// Each branch's two parity tests cover odd and even floors alike, so under ductile
		/// detailing only the view decides: TopEndOfColumn when not up-left, BottomEndOfColumn when
		/// up-left.
		/// </summary>
		protected MainRebarStartPosition GetOppFaceOutlineStartPos()
		{
			MainRebarStartPosition posStart;
			if(_bDuctileDetailing)
			{
				if(_iFloorIndex % 2 != 0 && !Utils.IsSectionViewUpLeft() || _iFloorIndex % 2 == 0 && !Utils.IsSectionViewUpLeft())
				{
					posStart = MainRebarStartPosition.TopEndOfColumn;
				}
				else if(_iFloorIndex % 2 != 0 && Utils.IsSectionViewUpLeft() || _iFloorIndex % 2 == 0 && Utils.IsSectionViewUpLeft())
				{
					posStart = MainRebarStartPosition.BottomEndOfColumn;
				}
				else
				{
					posStart = MainRebarStartPosition.BottomEndOfColumn;
				}
			}
			else
			{
				posStart = MainRebarStartPosition.FloorLevel;
			}

			return posStart;
		}

		/// <summary>
		/// 전면 부분. 
		/// MainRebarPositionInSection.Left,MainRebarPositionInSection.Right.MainRebarPositionInSection.FrontBackLeft>>Front
		/// </summary>
		/// <returns></returns>
		protected OutlineType GetFirstFaceExtendedOutlineType()
		{
			// Same condition as the first-face start end, so a bar starting at the top end gets
			// the upper hook; floor 3 up-left gives Hook_Upper.
			OutlineType ot;
			// Ductile
			if(_bDuctileDetailing)
			{
				if(_iFloorIndex % 2 != 0 && Utils.IsSectionViewUpLeft() || _iFloorIndex % 2 == 0 && !Utils.IsSectionViewUpLeft())
				{
					ot = OutlineType.SplicedAtNextColFloorLevelWithHook_Upper;
				}
				else
				{
					ot = OutlineType.SplicedAtNextColFloorLevelWithHook_Lower;
				}
			}
			// Non-Ductile
			else
			{
				ot = OutlineType.SplicedAtNextColFloorLevel;
			}

			return ot;
		}

		/// <summary>
		/// 뒷면 부분 MainRebarPositionInSection.Left,MainRebarPositionInSection.Right.MainRebarPositionInSection.FrontBackLeft>>Back
		/// </summary>
		/// <returns></returns>
		protected OutlineType GetOppFaceExtendedOutlineType()
		{
			// This is the first-face condition with the view test flipped, so the two faces of one
			// floor get opposite hooks; floor 3 up-left gives Hook_Lower here.
			OutlineType ot;
			// Ductile
			if(_bDuctileDetailing)
			{
				if( _iFloorIndex % 2 != 0 && !Utils.IsSectionViewUpLeft() || _iFloorIndex % 2 == 0 && Utils.IsSectionViewUpLeft())
				{
					ot = OutlineType.SplicedAtNextColFloorLevelWithHook_Upper;
				}
				else
				{
					ot = OutlineType.SplicedAtNextColFloorLevelWithHook_Lower;
				}
			}
			// Non-Ductile
			else
			{
				ot = OutlineType.SplicedAtNextColFloorLevel;
			}

			return ot;
		}


		/// <summary>
		/// 전면 부분. 캔트올, 캔트뽑 다른색으로 표시
		/// </summary>
		/// <returns></returns>
		protected OutlineType GetFirstFaceFirstColExtendedOutlineType()
		{
			// Same condition as the first-face extended type with Upper and Lower swapped; floor 3
			// up-left gives the first-column Hook_Lower.
			OutlineType ot;
			// Ductile
			if(_bDuctileDetailing)
			{
				if(_iFloorIndex % 2 != 0 && Utils.IsSectionViewUpLeft() || _iFloorIndex % 2 == 0 && !Utils.IsSectionViewUpLeft())
				{
					ot = OutlineType.SplicedAtFirstColFloorLevelWithHook_Lower;
				}
				else
				{
					ot = OutlineType.SplicedAtFirstColFloorLevelWithHook_Upper;
				}
			}
			// Non-Ductile
			else
			{
				ot = OutlineType.SplicedAtFirstColFloorLevel;
			}

			return ot;
		}


		/// <summary>
		/// 뒷면 부분. 최하층, 캔트올, 캔트뽑 다른색으로 표시
		/// </summary>
		/// <returns></returns>
		protected OutlineType GetOppFaceFirstColOutlineType()
		{
			// Same condition as the first-face first-column type with the hook sides reversed, so
			// the two faces of a bottom column get opposite hooks.
			OutlineType ot;

			// Ductile
			if(_bDuctileDetailing)
			{
				if(_iFloorIndex % 2 != 0 && Utils.IsSectionViewUpLeft() || _iFloorIndex % 2 == 0 && !Utils.IsSectionViewUpLeft())
				{
					ot = OutlineType.SplicedAtFirstColFloorLevelWithHook_Upper;
				}
				else
				{
					ot = OutlineType.SplicedAtFirstColFloorLevelWithHook_Lower;
				}
			}
			// Non-Ductile
			else
			{
				ot = OutlineType.SplicedAtFirstColFloorLevel;
			}

			return ot;
		}

		protected OutlineType GetFaceTerminatedOutlineType(bool bExistsGirderAtFace)
		{
			// Chosen from _iNextColKey only: -1 gives TerminateAtFloor_NoHook, and any other key
			// gives TerminateAtFloor_InsideJoint.
			OutlineType ot;

			if(_iNextColKey == -1)
			{
				ot = OutlineType.TerminateAtFloor_NoHook;
			}
			else
			{
				ot = OutlineType.TerminateAtFloor_InsideJoint;
			}

			return ot;
		}
	}
}
