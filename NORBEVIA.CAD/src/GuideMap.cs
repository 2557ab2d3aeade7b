/*
 * Runs the guide-map command, which lets the user draw a column-list or girder-list guide map
 * through a dialog and then place it in the drawing. Run chooses the dialog from inputMode or from
 * a C/G keyword typed at the prompt. It restores and saves the dialog's screen position in the
 * shared MemberListStyleInCad data, then hands the dialog to OnRunCommand. OnRunCommand reads the
 * dialog's wizard command: PICKPOINT draws the map at a far-off point and moves it to a picked
 * point, and REDERAW redraws it at the stored insertion position.
 */
using System;
using System.Windows.Forms;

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
	public class GuideMap : CADCommand
	{
		private string _labelTxt;
		/// <summary>
		/// Where PICKPOINT first generates the map, set by the constructor to (-1000000, -1000000);
		/// the generated entities are then moved from here to the point the user picks.
		/// </summary>
		private double[] _insertPnt;

		public GuideMap(VCadDrawTool DrawA)
			: base()
		{
			DrawArea = DrawA;

			_insertPnt = new double[] { -1000000.0, -1000000.0 };
			_labelTxt = TC._K("CMDMSG_INPUTGUIDEMAPKIND");
		}

		public override int Run(int inputMode, string strCmd, double x, double y) 
		{
			if(strCmd.Length == 0) 
			{
				strCmd = "GUIDEMAP";
			}

			cmdEdit.AppendText("\n" + label.Text + strCmd);
			AbstractDialog dlg = null;

			string inputCmd;
			// Modes 0 and 1 arrive with the choice already made, so they echo the matching keyword
			// (C or G) and skip the prompt; any other mode asks for a keyword, and a cancelled or
			// unknown keyword leaves dlg null so Run returns 0.
			switch(inputMode)
			{
					// 대화상자에서 명령으로 들어왔을때의 endmode = 0
				case 0:
				{
					cmdEdit.AppendText("\n" + _labelTxt + "C");
					label.Text = STR_COMMAND;
					cmdLine.Text = "";

					dlg = new ColumnListGuideMapDrawingDlg(DrawArea);
					break;
				}
				// 대화상자에서 명령으로 들어왔을때의 endmode = 1
				case 1:
				{
					cmdEdit.AppendText("\n" + _labelTxt + "G");
					label.Text = STR_COMMAND;
					cmdLine.Text = "";

					dlg = new GirderListGuideMapDrawingDlg(DrawArea);
					break;
				}
				// 명령으로 들어왔을때 endmode = 3
				default:
				{
					label.Text = _labelTxt;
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
			CADDrawingData memberListInCAD = ParaManager.Instance.MemberListStyleInCad;
			// With an empty saved location the form keeps its default start position; otherwise it
			// reopens at the stored point, which is written back once ShowDialog returns.
			if (memberListInCAD.DialogLocation.IsEmpty == false)
			{
				dlg.StartPosition = FormStartPosition.Manual;
				dlg.Location = memberListInCAD.DialogLocation;
			}

			// 대화상자 표시
			dlg.ShowDialog(_UIMgr);

			// 대화상자 위치 저장
			memberListInCAD.DialogLocation = dlg.Location;
			
			// The command runs after ShowDialog has returned, so OnRunCommand can prompt for a
			// point on the drawing; the form is closed only afterwards because OnRunCommand still
			// reads its Command and calls its drawing method.
			OnRunCommand(dlg);

			dlg.Close();

			label.Text = STR_COMMAND;
			cmdLine.Text = "";

			return 0;
		}
		
		private AbstractDialog GetAbstractDialog(string inputCmd)
		{
			AbstractDialog dlg = null;

			cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
			label.Text = STR_COMMAND;
			cmdLine.Text = "";

			// 기둥 리스트 가이드맵
			if(inputCmd.Equals("C") || inputCmd.Equals("c")) 
			{
				dlg = new ColumnListGuideMapDrawingDlg(DrawArea);
			}
			// 보 리스트 가이드맵
			else if(inputCmd.Equals("G") || inputCmd.Equals("g")) 
			{
				dlg = new GirderListGuideMapDrawingDlg(DrawArea);
			}

			return dlg;
		}

		/// <summary>
		/// 명령을 실행한다.
		/// </summary>
		private void OnRunCommand(AbstractDialog dlg)
		{
			// 화면 클리어
			string cmd = GetDialogCommand(dlg);
			// With no manager and an empty command there is nothing to run, so highlighting goes
			// back to normal and modify mode is cleared before returning.
			if(!dlg.IsExistManager && cmd.Length==0)
			{
				SetHighLightOfModifyEntities(VdConstHighLight.VdHightLightShowNormal);
				ParaManager.Instance.MemberListStyleInCad.CurrentModifyMode = false;

				DrawArea.SetDefaultCursor();
				return;
			}

			// 명령 실행
			switch(cmd) 
			{				
					// 명령이 "PICKPOINT" 이면
				case "PICKPOINT":
				{
					// UI 작업 실시
					GenGuideMapDrawing(dlg, false);
					vdSelection selectSets = SelectCurrentEntities(ParaManager.Instance.MemberListStyleInCad);

					double[] objExt = DrawArea.GetObjectToPt(selectSets.GetBoundExtends());				
					object sPt = DrawArea.GetPtToObject(objExt[0], objExt[1]);

					// Offset from the bound corner of the generated map to the generation point;
					// for example, a corner at (-999000, -999500) gives (-1000, -500), which
					// MoveSelectedEntities receives along with the start and picked points.
					double[] insertMoveOffsetVector = new double[] {_insertPnt[0] - objExt[0], _insertPnt[1] - objExt[1]};

					SetAskLevel(2);
					label.Text = TC._K("INSERTIONPOINT");
					cmdLine.Text = "";
					DrawArea.SetPointCursor();
					object basePoint = GetPoint();

					// 점을 찍어 선택한 경우 실행
					if(basePoint!=null) 
					{
						MoveSelectedEntities(selectSets, sPt, basePoint, insertMoveOffsetVector, ParaManager.Instance.MemberListStyleInCad);
					} 
					// ESC 를 누르 경우
					else 
					{
						RemoveSelectedEntities(selectSets, ParaManager.Instance.MemberListStyleInCad);
					}
					break;
				} 
				// "REDERAW" 이면
				case "REDERAW":
				{
					SetHighLightOfModifyEntities((VdConstHighLight)2);
					GenGuideMapDrawing(dlg, true);
					break;
				}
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
				ParaManager.Instance.MemberListStyleInCad.CurrentModifyMode = false;
			}

 			return;
		}

		private string GetDialogCommand(AbstractDialog dlg)
		{
			return ((IWizardDialog)dlg).Command;
		}

		/// <summary>
		/// Sets the shared DrawType before the dialog draws; a redraw uses the insertion position
		/// stored in MemberListStyleInCad, and a new drawing uses _insertPnt. Any dialog that is
		/// not a column-list dialog is taken as a girder-list dialog.
		/// </summary>
		private void GenGuideMapDrawing(AbstractDialog dlg, bool bRedraw)
		{
			// 리드로우
			double[] dInsert = null;
			if(bRedraw)
			{
				double[] cadRedrawInsertPnt = { ParaManager.Instance.MemberListStyleInCad.InsertPosX, ParaManager.Instance.MemberListStyleInCad.InsertPosY };
				dInsert = cadRedrawInsertPnt;
			}
			else 
			{
				dInsert = _insertPnt;
			}

			// UI 작업 실시
			if(dlg is ColumnListGuideMapDrawingDlg) 
			{
				ParaManager.Instance.MemberListStyleInCad.DrawType = DBDrawingType.ColumnList;
				(dlg as ColumnListGuideMapDrawingDlg).GenGuideMapDrawing(dInsert);
			} 
			else
			{
				ParaManager.Instance.MemberListStyleInCad.DrawType = DBDrawingType.GirderList;
				(dlg as GirderListGuideMapDrawingDlg).GenGuideMapDrawing(dInsert);
			}			
		}
		
		private void SetHighLightOfModifyEntities(VdConstHighLight highLightMode)
		{
			ICadDrawingStyle styleInCAD = ParaManager.Instance.MemberListStyleInCad;
			SetHighLightOfModifyEntities(highLightMode, styleInCAD);
		}

		public override string GetComnandErr(string cadCmd)
		{
			// askLevel 1 is the keyword prompt set in Run and returns OK only when the text
			// compares equal to C or G; askLevel 2 is the insertion-point prompt, where an object
			// snap name is OK; other text there, or at any other level, is checked as a position.
			if(askLevel==1)
			{
				// 기둥 또는 보 리스트 가이드맵
				if(cadCmd.CompareTo("C")==0 || cadCmd.CompareTo("G")==0) 
				{
					return "OK";
				}
				
				return TC._K("ERRMSG_INVALIDOPTIONKEYWORD");
			}
			else if(askLevel==2) 
			{
				if(DrawArea.ExistOsnapList(cadCmd)) 
				{
					return "OK";
				}
				
				return CheckRegEx(cadCmd, "Position");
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
		/// Preview drawn while a point is being picked: a rectangle of _width by _height placed at
		/// the current cursor point.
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
