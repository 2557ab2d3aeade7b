/*
 * Runs the slab command, which shows one of three slab drawing dialogs (section detail, rebar list
 * or opening rebar detail) and then places the drawing it produces. The dialog is chosen by
 * inputMode or by a typed keyword. Dialog position, insertion position, modify mode and slab list
 * data all live in the shared SlabListStyleInCad object. After the dialog closes, OnRunCommand
 * dispatches by dialog type: PICKPOINT generates the drawing at a far-off point and moves it to a
 * picked point, and REDERAW regenerates it at the stored position. The rebar list is placed page
 * by page, with one pick per page.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using AxVDrawLib5;
using DrawLib;
using VDrawI5;
using DBMS.AppDB.DataClass.Parameters;
using MiviTro.Actions;
using MiviTro.Geometry;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using DBMS.AppDB.DataClass;

namespace NORBEVIA.CAD.Entities
{
	public class Slab : CADCommand
	{
		private string labelTxt;
		/// <summary>
		/// Held as a drawing-control point object built from (-1000000, -1000000); GenSlabDrawing
		/// converts it back to coordinates each time a new drawing is generated.
		/// </summary>
		private object _insertPnt;
		/// <summary>
		/// Index of the first slab-list row on the page being drawn (0, ListNum, 2 × ListNum and so
		/// on); only the rebar-list drawing reads it.
		/// </summary>
		private int _pageNo;

		public Slab(VCadDrawTool DrawA)
			: base()
		{
			DrawArea = DrawA;

			_insertPnt = DrawArea.GetPtToObject(-1000000.0, -1000000.0);
			labelTxt = TC._K("CMDMSG_INPUTSLABKIND2");
		}

		public override int Run(int inputMode, string strCmd, double x, double y) 
		{
			if (strCmd.Length == 0) 
			{			
				strCmd = "SLAB";
			}
			cmdEdit.AppendText("\n" + label.Text + strCmd);

			AbstractDialog dlg = null;
			string inputCmd;
			// Modes 0, 1 and 2 preselect the section, list and opening dialogs and echo S, L or O;
			// any other mode prompts for a keyword, and a cancelled prompt leaves dlg null so Run
			// returns 0.
			switch(inputMode)
			{
				// 대화상자에서 명령으로 들어왔을때의 endmode = 0
				case 0:
					{
						cmdEdit.AppendText("\n" + labelTxt + "S");
						label.Text = STR_COMMAND;
						cmdLine.Text = "";

						dlg = new SlabSectionDetailDrawingDlg(DrawArea);
					}
					break;
				// 대화상자에서 명령으로 들어왔을때의 endmode = 1
				case 1:
					{
						cmdEdit.AppendText("\n" + labelTxt + "L");
						label.Text = STR_COMMAND;
						cmdLine.Text = "";

						dlg = new SlabListDrawingDlg(DrawArea);
					}
					break;
				// 대화상자에서 명령으로 들어왔을때의 endmode = 2
				case 2:
					{
						cmdEdit.AppendText("\n" + labelTxt + "O");
						label.Text = STR_COMMAND;
						cmdLine.Text = "";

						dlg = new SlabOpeningRebarDrawingDlg(DrawArea);
					}
					break;
				// 명령으로 들어왔을때 endmode = 3
				default:
					{
						label.Text = labelTxt;
						cmdLine.Text = "";
						SetAskLevel(1);

						inputCmd = "";
						if(DrawArea.VirtualVdraw.Utility.GetString(ref inputCmd)==true)
						{
							dlg = GetAbstractDialog(inputCmd);
						}
						else
						{
							label.Text = STR_COMMAND;
						}
						break;
					}
			}

			if(dlg==null) 
			{
				return 0;
			}

			dlg.Owner = _UIMgr.MainForm;

			// MDI Form 지정
			dlg.Initialize(_UIMgr.DialogMgr, dlg.Name, false);

			// 대화상자 위치 조정
			CADDrawingData slabInCAD = ParaManager.Instance.SlabListStyleInCad;
			if (slabInCAD.DialogLocation.IsEmpty == false)
			{				
				dlg.StartPosition = FormStartPosition.Manual;				
				dlg.Location = slabInCAD.DialogLocation;
			}

			// 대화상자 표시
			dlg.ShowDialog(_UIMgr);

			// 대화상자 위치 저장
			slabInCAD.DialogLocation = dlg.Location;

			// Runs before Close because OnRunCommand still reads the dialog's Command and calls
			// its drawing methods.
			OnRunCommand(dlg);

			dlg.Close();

			label.Text = STR_COMMAND;
			cmdLine.Text = "";

			return 0;
		}

		/// <summary>
		/// Echoes the prompt, then maps S/s, L/l and O/o to the three dialogs, accepting either
		/// case; any other text gives null.
		/// </summary>
		private AbstractDialog GetAbstractDialog(string inputCmd)
		{
			AbstractDialog dlg = null;

			cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
			label.Text = STR_COMMAND;
			cmdLine.Text = "";

			// Slab 배근 상세 도
			if(inputCmd.Equals("S") || inputCmd.Equals("s")) 
			{
				dlg = new SlabSectionDetailDrawingDlg(DrawArea);
			}
			// Slab Rebar 배근표
			else if(inputCmd.Equals("L") || inputCmd.Equals("l")) 
			{
				dlg = new SlabListDrawingDlg(DrawArea);
			}
			// Slab 개구부 보강 철근 상세
			else if(inputCmd.Equals("O") || inputCmd.Equals("o")) 
			{
				dlg = new SlabOpeningRebarDrawingDlg(DrawArea);
			}
		
			return dlg;
		}

		/// <summary>
		/// 명령을 실행한다.
		/// </summary>
		private int OnRunCommand(AbstractDialog dlg)
		{
			string cmd = GetDialogCommand(dlg);
			// 화면 클리어
			if(!dlg.IsExistManager && cmd.Length==0)
			{
				SetHighLightOfModifyEntities(VdConstHighLight.VdHightLightShowNormal);
				
				//수정 명령 취소 - 부재리스트는 수정된 데이터를 원래 데이터로 되돌려준다
				if(ParaManager.Instance.SlabListStyleInCad.DrawType==DBDrawingType.SlabList)
				{
					ParaManager.Instance.SlabListStyleInCad.RestoreSlabListDataMaps(ParaManager.Instance.SlabListStyleInCad.CurrentModifyMode);
				}
				
				ParaManager.Instance.SlabListStyleInCad.CurrentModifyMode = false;

				DrawArea.SetDefaultCursor();
				return 0;
			}

			int nResult = 0;
			if(dlg is SlabSectionDetailDrawingDlg)
			{
				nResult = OnRumCommand_SlabSection(dlg as SlabSectionDetailDrawingDlg);
			}
			else if(dlg is SlabListDrawingDlg)
			{
				nResult = OnRumCommand_SlabList(dlg as SlabListDrawingDlg);
			}
			else if(dlg is SlabOpeningRebarDrawingDlg)
			{
				nResult = OnRumCommand_SlabOpening(dlg as SlabOpeningRebarDrawingDlg);
			}

			DrawArea.SetDefaultCursor();
			DrawArea.Redraw();

			if(dlg.IsExistManager || cmd.Length > 0)
			{
				SetHighLightOfModifyEntities(VdConstHighLight.VdHightLightDot);
			}
			else
			{
				SetHighLightOfModifyEntities(VdConstHighLight.VdHightLightShowNormal);
				ParaManager.Instance.SlabListStyleInCad.CurrentModifyMode = false;
			}

			return nResult;
		}

		private string GetDialogCommand(AbstractDialog dlg)
		{
			return ((IWizardDialog)dlg).Command;
		}

		/// <summary>
		/// 명령을 실행한다. Slab 배근 상세 도
		/// </summary>
		private int OnRumCommand_SlabSection(AbstractDialog dlg)
		{		
			string sCmd = GetDialogCommand(dlg);
			if(sCmd == "PICKPOINT")
			{
				// UI 작업 실시
				GenSlabDrawing(dlg, false);
				vdSelection selectSets = SelectCurrentEntities(ParaManager.Instance.SlabListStyleInCad);
				// The lower bound corner of the freshly generated entities becomes the start point
				// of the move.
				double[] objExt = DrawArea.GetObjectToPt(selectSets.GetBoundExtends());
				object sPt = DrawArea.GetPtToObject(objExt[0], objExt[1]);
				
				SetAskLevel(2);
				label.Text = TC._K("INSERTIONPOINT");
				cmdLine.Text = "";
				DrawArea.SetPointCursor();

				object basePoint = GetPoint();				
				// 점을 찍어 선택한 경우 실행
				if(basePoint!=null)
				{
					// The set moves from sPt straight to the picked point with no extra offset
					// vector, unlike the guide map.
					MoveSelectedEntities(selectSets, sPt, basePoint, ParaManager.Instance.SlabListStyleInCad);
				}
				// ESC 를 누르 경우
				else
				{
					RemoveSelectedEntities(selectSets, ParaManager.Instance.SlabListStyleInCad);
				}
			}
			else if(sCmd == "REDERAW")
			{	
				SetHighLightOfModifyEntities((VdConstHighLight)2);
				GenSlabDrawing(dlg, true);
			}

			return 0;
		}

		/// <summary>
		/// 명령을 실행한다. Slab Rebar 배근표
		/// </summary>
		private int OnRumCommand_SlabList(SlabListDrawingDlg dlg)
		{

			string sCmd = dlg.Command;
			if(sCmd == "PICKPOINT")
			{
				// Paging example: 23 rows with ListNum 10 give nPageTotal = ceil(2.3) = 3; the
				// loop runs for nList 0, 10 and 20, and the prompt shows (1/3), (2/3) and (3/3).
				// With no rows the loop does not run and nothing is drawn.
				int nListNumTotal = ParaManager.Instance.SlabListStyleInCad.SlabListDataMaps.Count;
				int nListNumPage = ParaManager.Instance.SlabListStyle.ListNum;


				int nPageTotal = (int)Math.Ceiling(((double)nListNumTotal / (double)nListNumPage));
				int nPaging = 0;

				//표를 페이지별로 나누었을때 한페이지에 출력이 가능한 표의 개수 만큼 루프가 돈다
				for (int nList = 0; nList < nListNumTotal; nList += nListNumPage)
				{						
					// Must be set before GenSlabDrawing, which passes it to the list dialog as the
					// first row of this page.
					_pageNo = nList;

					GenSlabDrawing(dlg, false);
					vdSelection selectSets = SelectCurrentEntities(ParaManager.Instance.SlabListStyleInCad);					
					double[] objExt = DrawArea.GetObjectToPt(selectSets.GetBoundExtends());
					object sPt = DrawArea.GetPtToObject(objExt[0], objExt[1]);
					SetAskLevel(2);
										
					nPaging++;
					string sMsg = string.Format("{0} - ({1}/{2})",
						TC._K("SLAB_REBARLISTTABLE"),
						nPaging, nPageTotal);

					cmdEdit.AppendText("\n" + sMsg);
					label.Text = TC._K("INSERTIONPOINT");
					cmdLine.Text = "";
					DrawArea.SetPointCursor();
					// Each page gets its own pick: a point moves that table and ESC deletes only
					// that page; either way the view is redrawn and the loop goes on to the next
					// page.
					object basePoint = GetPoint();

					if (basePoint != null)
					{
						MoveSelectedEntities(selectSets, sPt, basePoint, ParaManager.Instance.SlabListStyleInCad);
						DrawArea.Redraw();
					}
					else
					{
						RemoveSelectedEntities(selectSets, ParaManager.Instance.SlabListStyleInCad);
						DrawArea.Redraw();
					}
				}
			}
			else if(sCmd == "REDERAW")
			{
				SetHighLightOfModifyEntities((VdConstHighLight)2);

				//데이터가 출력되는 standardListNum 건을 초과 시, 표를 나누어 Draw하기 위해서 아래처럼 결과시트에 나타나는 표 개수 만큼 미리 들고있게 한다
				int nStandardListNumBefore = ParaManager.Instance.SlabListStyle.ListNum;
				int nListNumWhole = ParaManager.Instance.SlabListStyleInCad.SlabListDataMaps.Count;
				ParaManager.Instance.SlabListStyle.ListNum = nListNumWhole;
				_pageNo = 0;
				GenSlabDrawing(dlg, true);
				ParaManager.Instance.SlabListStyle.ListNum = nStandardListNumBefore;

				ParaManager.Instance.SlabListStyleInCad.RestoreSlabListDataMaps(true);//수정값 적용
			}

			return 0;
		}

		/// <summary>
		/// 명령을 실행한다. Slab 개구부 보강 철근 상세
		/// </summary>
		private int OnRumCommand_SlabOpening(SlabOpeningRebarDrawingDlg dlg)
		{
			// Drawn, then placed at the picked point or removed, as the section detail is.
			return OnRumCommand_SlabSection(dlg);
		}

		/// <summary>
		/// Dialog로 DataUpDate
		/// </summary>
		private void GenSlabDrawing(AbstractDialog dlg, bool bRedraw)
		{
			// 리드로우
			double[] dPt = null;
			// A redraw reuses the insertion position stored in SlabListStyleInCad; a new drawing
			// starts at _insertPnt, converted to coordinates.
			if(bRedraw)
			{
				double[] cadRedrawInsertPnt = { ParaManager.Instance.SlabListStyleInCad.InsertPosX, ParaManager.Instance.SlabListStyleInCad.InsertPosY };
				dPt = cadRedrawInsertPnt;
			}
			else 
			{
				dPt = DrawArea.GetObjectToPt(_insertPnt);
			}

			// Any dialog that is neither a section detail nor a list dialog is taken as an opening
			// rebar dialog, and only the list call receives _pageNo; no DrawType is set here.
			if(dlg is SlabSectionDetailDrawingDlg) 
			{				
				(dlg as SlabSectionDetailDrawingDlg).GenSlabSectDrawing(dPt);
			}
			else if(dlg is SlabListDrawingDlg)
			{
				(dlg as SlabListDrawingDlg).GenSlabListDrawing(dPt, _pageNo);
			}
			else
			{				
				(dlg as SlabOpeningRebarDrawingDlg).GenSlabOpeningDrawing(dPt);
			}
		}

		private void SetHighLightOfModifyEntities(VdConstHighLight highLightMode)
		{
			ICadDrawingStyle styleInCAD = ParaManager.Instance.SlabListStyleInCad;
			SetHighLightOfModifyEntities(highLightMode, styleInCAD);
		}

		public override string GetComnandErr(string cadCmd)
		{
			// askLevel 1 is Run's keyword prompt and returns OK only when the text compares equal
			// to S or L; askLevel 2 is the insertion-point prompt, which accepts object snap
			// names; other text there, or at any other level, is checked as a position.
			if(askLevel==1) 
			{
				// Slab Rebar 배근표 or Slab 배근 상세 도
				if(cadCmd.CompareTo("S")==0 || cadCmd.CompareTo("L")==0)
				{
					return "OK";
				}
				else 
				{
					return TC._K("ERRMSG_INVALIDOPTIONKEYWORD");
				}
			}
			else if(askLevel==2) 
			{
				if(DrawArea.ExistOsnapList(cadCmd)) 
				{
					return "OK";
				}
				else 
				{
					return CheckRegEx(cadCmd, "Position");
				}
			}

			return CheckRegEx(cadCmd, "Position");
		}

		/// <summary>
		/// 명령을 변수에 넣는다.
		/// </summary>
		public override void PosCommandString(string cmdStr)
		{
			if(ApplyOsnap(cmdStr)) 
			{
				return;
			}

			DrawArea.VirtualVdraw.PostCommandString(cmdStr);
		}
		
		#region Draw Dynamic Data
		/// <summary>
		/// Preview drawn while an insertion point is being picked: a rectangle of _width by _height
		/// at the cursor.
		/// </summary>
		public override void CommandActionDraw(Object sender, _DVdrawEvents_CommandActionDrawEvent e)
		{
			vdRect rect = (vdRect)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_RECT);
			rect.InsertionPoint = e.currentPoint.Value;
			rect.Width = _width;
			rect.Height = _height;
			e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0);
			rect.Update();
			e.render.DrawEntity(rect);
		}

		public override void NewCommandActionDraw(Object sender, Object action)
		{
			if (!(action is BaseAction))
				return;

			vdRect rect = (vdRect)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_RECT);
			BaseAction Action = action as BaseAction;
			double[] pt = { Action.MouseLocation.x, Action.MouseLocation.y, 0.0 }; 
			rect.InsertionPoint = pt;

			gPoint fromPoint = Action.MouseLocation; 
			gPoint toPoint = new gPoint(Action.MouseLocation.x + _width, Action.MouseLocation.y + _height);
			Box box = new Box(fromPoint, toPoint);
			Action.Render.DrawBoundBox(sender, box);
		}
		#endregion

	}	
}
