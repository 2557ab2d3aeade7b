/*
 * Runs the interactive command that places title, member-name or balloon symbols through a
 * settings dialog. Run picks the dialog from inputMode or from a typed T/M/B keyword. It then
 * keeps showing the dialog and hands each result to OnRunCommand, rebuilding the dialog while that
 * method returns 1. For a point placement, the symbol is generated at a fixed far-away point,
 * selected into _vdSelSymbol and moved to the picked point; while that selection is held, the two
 * preview handlers draw it at the cursor. All symbol settings, including rotation angles,
 * continuous-insert flags and subscripts, are read and written through the shared
 * ParaManager.Instance.SymbolStyleInCad.
 */
using System;
using System.Windows.Forms;
using NORBEVIA.UIProcess;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Parameters;
using DrawLib;
using NORBEVIA.MathLib;
using VDrawI5;
using AxVDrawLib5;
using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities
{
	public class Symbol : CADCommand
	{
		/// <summary>
		/// Prompt for the symbol kind; Run echoes it followed by the chosen letter.
		/// </summary>
		private string					labelTxt;
		/// <summary>
		/// Last string forwarded by PosCommandString; IsCancelCommand compares it with "CANCEL" and
		/// clears it on every read.
		/// </summary>
		private string					postStr;
		/// <summary>
		/// Generation base point at (-1000000, -1000000). New symbols are drawn here and moved by
		/// the offset from this point to the picked point, so the preview and the final move share
		/// the same base.
		/// </summary>
		private object					_insertPnt;
		/// <summary>
		/// Entities of the symbol just generated. It is non-null only while the insertion point is
		/// being picked, and that is what turns on the preview handlers.
		/// </summary>
		private vdSelection				_vdSelSymbol;

		public Symbol(VCadDrawTool DrawA)
		{
			this.DrawArea	= DrawA;
			this._insertPnt = this.DrawArea.GetPtToObject(-1000000.0, -1000000.0);
			this.postStr	= string.Empty;
			this.labelTxt   = TC._K("CMDMSG_INPUTSYMBOLKIND"); //"도시명을 결정하세요 ([Title]/Member name/Balloon]");
		}

		public override int Run(int inputMode, string strCmd, double x, double y)
		{
			// An empty command name is echoed as "SYMBOL".
			if (strCmd.Length == 0) strCmd = "SYMBOL";
			cmdEdit.AppendText("\n" + label.Text + strCmd); 
			AbstractDialog dialogType = null;

			// Modes 0, 1 and 2 open the title, member-name and balloon dialogs directly; any other
			// value asks the user for the kind.
			switch (inputMode)
			{
			case 0:
				cmdEdit.AppendText("\n" + labelTxt + "T");
				label.Text = STR_COMMAND;
				cmdLine.Text = "";
				dialogType = new SymbolTitleDrawingDlg(this.DrawArea);
				break;
			case 1:
				cmdEdit.AppendText("\n" + labelTxt + "M");
				label.Text = STR_COMMAND;
				cmdLine.Text = "";
				dialogType = new SymbolMemberNameDrawingDlg(this.DrawArea);
				break;
			case 2:
				cmdEdit.AppendText("\n" + labelTxt + "B");
				label.Text = STR_COMMAND;
				cmdLine.Text = "";
				dialogType = new SymbolBalloonDrawingDlg(this.DrawArea);
				break;
			default:
				//타이틀 , 부재이름, 발룬
				label.Text    = labelTxt; //"명령을 입력하세요 ([Title]/Member name/Balloon]");
				cmdLine.Text  = "";
				// Ask level 1 makes GetComnandErr accept only T, M or B.
				this.SetAskLevel(1);
				string inputCmd = string.Empty;
				// When GetString returns false, dialogType stays null and the command ends at the
				// null check below.
				if (this.DrawArea.VirtualVdraw.Utility.GetString(ref inputCmd))
					dialogType = this.GetAbstractDialog(inputCmd, ref inputMode);
				else
					label.Text	  = STR_COMMAND;//"명령:";
				break;
			}

			if (dialogType == null) return 0;

			dialogType.Owner = _UIMgr.MainForm;
			dialogType.Initialize(_UIMgr.DialogMgr, dialogType.Name, false);
			int runFlag = 0;
			// OnRunCommand returns 1 only for ROTANGLE. Every other result breaks out, so the
			// dialog is shown again only after an angle pick.
			while (dialogType.IsExistManager)
			{
				//add v1.0.4.0 win7 dlg size 변경안됨 때문...win7 에서도 dialog 가 나갈 수 있다...
				if (ParaManager.Instance.SymbolStyleInCad.DialogLocation.IsEmpty == false)
				{
					// A saved location is applied before each showing, so a rebuilt dialog opens
					// where the previous one was left.
					dialogType.StartPosition = FormStartPosition.Manual;
					dialogType.Location = ParaManager.Instance.SymbolStyleInCad.DialogLocation;
				}

				dialogType.ShowDialog(_UIMgr); 
				//add v1.0.4.0 win7 dlg size 변경안됨 때문...win7 에서도 dialog 가 나갈 수 있다...
				ParaManager.Instance.SymbolStyleInCad.DialogLocation = dialogType.Location;

				runFlag = this.OnRunCommand(dialogType);
				if (runFlag == 0)
					break;

				// Once the loop body is reached, inputMode is always 0, 1 or 2, because it is set
				// either by the switch or by the keyword lookup.
				if (dialogType.IsExistManager == false)
					dialogType = GetAbstractDialog(inputMode);
			}

			if (runFlag == 0)
				dialogType.Close();

			label.Text = STR_COMMAND;
			cmdLine.Text = "";
			return 0;
		}

		private int OnRunCommand(AbstractDialog dlg)
		{
			bool loop;
			// The dialog must implement IWizardDialog; an empty Command together with a dialog
			// that has left its manager means the OK button was clicked.
			string command = this.GetDialogCommand(dlg);
			
			// DIALOG OK BUTTON CLICK
			if (dlg.IsExistManager == false && command.Length == 0)
			{
				// On OK, the dialog ends modify mode, which restores normal highlighting. A title
				// dialog first restores its list maps according to the current modify mode, and
				// returning 0 ends Run's loop.
				this.SetHighLightOfModifyEntities(VdConstHighLight.VdHightLightShowNormal);

				if (dlg is SymbolTitleDrawingDlg)
				{
					ParaManager.Instance.SymbolStyleInCad.RestoreTitleListDataMaps(ParaManager.Instance.SymbolStyleInCad.CurrentModifyMode);
				}

				ParaManager.Instance.SymbolStyleInCad.CurrentModifyMode = false;

				this.DrawArea.SetDefaultCursor();
				return 0;
			}

			int runFlag = 0;
			
			switch (command)
			{
			case "PICKPOINT":
				// The subscripts are saved because SetNextStartNumber advances them on each
				// continuous placement, and they are put back after the loop. For example, balloon
				// "7" with increment 1 becomes "8" and then "9" while placing, and is "7" again
				// afterwards.
				string membNameStr = ParaManager.Instance.SymbolStyleInCad.MembNameSubscript;
				string balloonStr  = ParaManager.Instance.SymbolStyleInCad.BalloonSubscript;
				loop = true;
				while (loop)
				{
					//도면 생성
					this.GenSymbolDrawing(dlg, false);

					//기호 선택
					this._vdSelSymbol = this.SelectCurrentEntities(ParaManager.Instance.SymbolStyleInCad);

					//기호 이동
					object selPnt = this._insertPnt;
					SetAskLevel(2);
					label.Text = TC._K("INSERTIONPOINT");//"기호 이동점:";
					cmdLine.Text = "";
					this.DrawArea.SetPointCursor();
					// A null point removes the generated entities instead of moving them; the
					// subscript is then left unchanged.
					object insertPnt = this.GetPoint();
					if (insertPnt != null)
					{
						// Moves by the vector from _insertPnt to the picked point, the same offset
						// the preview used.
						this.MoveSelectedEntities(this._vdSelSymbol, selPnt, insertPnt, ParaManager.Instance.SymbolStyleInCad);

						//다음 번호 설정
						this.SetNextStartNumber(dlg);

						this.DrawArea.Redraw();
					}
					else
					{
						this.RemoveSelectedEntities(this._vdSelSymbol, ParaManager.Instance.SymbolStyleInCad);
					}
					// Clearing the selection stops the preview handlers from drawing.
					this._vdSelSymbol = null;

					//연속?
					bool bContinue = this.GetContinuousInsert(dlg);
					// Because of the short-circuit, IsCancelCommand is read, and postStr cleared,
					// only when continuous insert is on.
					if (bContinue == false || this.IsCancelCommand)
					{
						loop = false;
						continue;
					}
					SetAskLevel(3);
					label.Text = TC._K("CMDMSG_CONTINUOUSINPUT"); //"연속 배치하시겠습니까? [Yes/No] : ";
					cmdLine.Text = "";
					string strCmd = "";
					// Y repeats the placement, while N or a failed GetString stops it. Empty input
					// breaks out with loop still true, so it also repeats. Any other text reports
					// an error and asks again.
					while (true)
					{
						if (!this.DrawArea.VirtualVdraw.Utility.GetString(ref strCmd))
						{
							loop = false;
							break;
						}

						if (strCmd.CompareTo("Y") == 0)
						{
							cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
							loop = true;
							break;
						}
						else if (strCmd.CompareTo("N") == 0)
						{
							cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
							loop = false;
							break;
						}
						else if (strCmd.Length == 0)
						{
							break;
						}
						else
						{
							cmdEdit.AppendText("\n" + TC._K("ERRMSG_INVALIDOPTIONKEYWORD"));
							cmdLine.Text = "";
							continue;
						}
					}

					if (!loop)
					{
						break;
					}
				}
				ParaManager.Instance.SymbolStyleInCad.MembNameSubscript = membNameStr;
				ParaManager.Instance.SymbolStyleInCad.BalloonSubscript = balloonStr;
				runFlag = 0;
				break;
			// Picks a base point and then a second point on a rubber line from it. The angle
			// between them goes through MeasureAngle and M.DEG and is stored for the current
			// symbol kind.
			case "ROTANGLE":
				this.SetAskLevel(2);
				label.Text = TC._K("BASEPOINT:");
				cmdLine.Text = "";
				this.DrawArea.SetPointCursor();
				
				object basePt = this.GetPoint();
				if (basePt != null)
				{
					cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
					label.Text = TC._K("ROTATIONANGLE");//"회전각도를 지정: ";
					cmdLine.Text = "";
					object viewedPt = this.GetLine(basePt);
					if (viewedPt != null)
					{
						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
						label.Text = STR_COMMAND;
						cmdLine.Text = "";

						double[] objPt = this.DrawArea.GetObjectToPt(basePt);
						double[] objPt2 = this.DrawArea.GetObjectToPt(viewedPt);
						Point2D basePt2D = new Point2D(objPt[0], objPt[1]);
						Point2D viewedPt2D = new Point2D(objPt2[0], objPt2[1]);
						double angle = M.DEG(this.DrawArea.MeasureAngle(basePt2D.x, basePt2D.y, viewedPt2D.x, viewedPt2D.y));
						this.SetSymbolAngle(dlg, angle);
					}
				}
				// Returns 1 even when either pick is abandoned, so Run shows the dialog again in
				// every case.
				runFlag = 1;
				break;
			// Regenerates at the position stored in the style (bRedraw true) rather than at
			// _insertPnt, with nothing to pick. Returning 0 ends Run's loop and closes the dialog.
			case "REDERAW":
				this.SetHighLightOfModifyEntities(VdConstHighLight.VdHightLightShowNormal);
				this.GenSymbolDrawing(dlg, true);

				if (dlg is SymbolTitleDrawingDlg)
					ParaManager.Instance.SymbolStyleInCad.RestoreTitleListDataMaps(true);

				runFlag = 0;
				break;
			}
			
			this.DrawArea.SetDefaultCursor();
			this.DrawArea.Redraw();

			// Entities stay dot-highlighted while the dialog is still open or a command was given;
			// otherwise normal highlight returns and modify mode ends.
			if (dlg.IsExistManager || command.Length != 0)
				this.SetHighLightOfModifyEntities(VdConstHighLight.VdHightLightDot);
			else
			{
				this.SetHighLightOfModifyEntities(VdConstHighLight.VdHightLightShowNormal);
				ParaManager.Instance.SymbolStyleInCad.CurrentModifyMode = false;
			}

			return runFlag;
		}

		/// <summary>
		/// Accepts T, M or B in either case and echoes the prompt line. Any other text returns null
		/// and leaves inputMode unchanged; the caller initializes the returned dialog.
		/// </summary>
		private AbstractDialog GetAbstractDialog(string inputCmd, ref int inputMode)
		{
			AbstractDrawingView view = (AbstractDrawingView)this._UIMgr.ViewMgr.SelectedView;
			AbstractDialog dlg = null;
			cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

			label.Text = STR_COMMAND;
			cmdLine.Text = "";
			if (inputCmd.Equals("T") || inputCmd.Equals("t"))
			{
				dlg = new SymbolTitleDrawingDlg(this.DrawArea);
				inputMode = 0;
			}
			else if (inputCmd.Equals("M") || inputCmd.Equals("m"))
			{
				dlg = new SymbolMemberNameDrawingDlg(this.DrawArea);
				inputMode = 1;
			}
			else if (inputCmd.Equals("B") || inputCmd.Equals("b"))
			{
				dlg = new SymbolBalloonDrawingDlg(this.DrawArea);
				inputMode = 2;
			}

			return dlg;
		}

		/// <summary>
		/// Unlike the keyword overload, this one also sets the owner and initializes the dialog,
		/// because Run uses its result directly in the loop.
		/// </summary>
		private AbstractDialog GetAbstractDialog(int inputMode)
		{
			AbstractDialog dlg = null;
			if (inputMode == 0)
			{
				dlg = new SymbolTitleDrawingDlg(this.DrawArea);
			}
			else if (inputMode == 1)
			{
				dlg = new SymbolMemberNameDrawingDlg(this.DrawArea);
			}
			else if (inputMode == 2)
			{
				dlg = new SymbolBalloonDrawingDlg(this.DrawArea);
			}

			dlg.Owner = _UIMgr.MainForm;
			dlg.Initialize(_UIMgr.DialogMgr, dlg.Name, false);
			return dlg;
		}
		
		private string GetDialogCommand(AbstractDialog dlg)
		{
			return ((IWizardDialog)dlg).Command;
		}

		/// <summary>
		/// Any dialog that is neither a title nor a member-name dialog is treated as a balloon
		/// dialog.
		/// </summary>
		private void GenSymbolDrawing(AbstractDialog dlg, bool bRedraw)
		{
			double[] insertPos = null;
			if (bRedraw)
			{
				insertPos = new double[] {ParaManager.Instance.SymbolStyleInCad.InsertPosX, ParaManager.Instance.SymbolStyleInCad.InsertPosY};
			}
			else
			{
				insertPos = this.DrawArea.GetObjectToPt(this._insertPnt);
			}
			
			if (dlg is SymbolTitleDrawingDlg)
			{
				((SymbolTitleDrawingDlg)dlg).GenTitleDrawing(insertPos);
			}
			else if (dlg is SymbolMemberNameDrawingDlg)
			{
				((SymbolMemberNameDrawingDlg)dlg).GenMemberNameDrawing(insertPos);
			}
			else
			{
				((SymbolBalloonDrawingDlg)dlg).GenBalloonDrawing(insertPos);
			}
		}

		/// <summary>
		/// Reads the continuous-insert flag for the dialog's symbol kind.
		/// </summary>
		private bool GetContinuousInsert(AbstractDialog dlg)
		{
			if (dlg is SymbolTitleDrawingDlg)
			{
				return ParaManager.Instance.SymbolStyleInCad.TitleContinuousInsert;
			}
			else if (dlg is SymbolMemberNameDrawingDlg)
			{
				return ParaManager.Instance.SymbolStyleInCad.MembNameContinuousInsert;
			}
			else
			{
				return ParaManager.Instance.SymbolStyleInCad.BalloonContinuousInsert;
			}
		}

		/// <summary>
		/// Writes the angle into the kind's rotation setting, then has the dialog reload it through
		/// LoadDataFromView.
		/// </summary>
		private void SetSymbolAngle(AbstractDialog dlg, double angle)
		{
			if (dlg is SymbolTitleDrawingDlg)
			{
				ParaManager.Instance.SymbolStyleInCad.TitleTextRotAngle = angle;
				((SymbolTitleDrawingDlg)dlg).LoadDataFromView();
			}
			else if (dlg is SymbolMemberNameDrawingDlg)
			{
				ParaManager.Instance.SymbolStyleInCad.MembNameTextRotAngle = angle;
				((SymbolMemberNameDrawingDlg)dlg).LoadDataFromView();
			}
			else
			{
				ParaManager.Instance.SymbolStyleInCad.BalloonTextRotAngle = angle;
				((SymbolBalloonDrawingDlg)dlg).LoadDataFromView();
			}
		}

		/// <summary>
		/// Member-name subscripts advance only when auto-increase is set. Every other dialog kind
		/// steps the balloon subscript with no such check.
		/// </summary>
		private void SetNextStartNumber(AbstractDialog dlg)
		{
			if (dlg is SymbolMemberNameDrawingDlg)
			{
				if (ParaManager.Instance.SymbolStyleInCad.MembNameNumberAutoIncrease)
				{
					int increaceNumber = ParaManager.Instance.SymbolStyleInCad.MembNameNumIncrement;
					string subscript   = ParaManager.Instance.SymbolStyleInCad.MembNameSubscript;
					string nextSubscript = this.GetSubscriptIncreasing(subscript.Trim(), increaceNumber);
					ParaManager.Instance.SymbolStyleInCad.MembNameSubscript = nextSubscript;
				}
			}
			else
			{
				int increaceNumber = ParaManager.Instance.SymbolStyleInCad.BalloonNumIncrement;
				string subscript   = ParaManager.Instance.SymbolStyleInCad.BalloonSubscript;
				string nextSubscript = this.GetSubscriptIncreasing(subscript.Trim(), increaceNumber);
				ParaManager.Instance.SymbolStyleInCad.BalloonSubscript = nextSubscript;
			}
		}

		/// <summary>
		/// A label of digits only is stepped by arithmetic, e.g. "7" with increment 2 gives "9" and
		/// "9" gives "11". Any other non-empty label is stepped one position at a time by
		/// IncreaceCharacter, and an empty label is returned as it is.
		/// </summary>
		private string GetSubscriptIncreasing(string str, int increment)
		{
			string returnStr = string.Empty;
			if (str.Length == 0) return str;
			if (NORBEVIA.MathLib.Constants.RegexUInt.IsMatch(str))
			{
				int number = System.Convert.ToInt32(str);
				returnStr = (number+increment).ToString();
			}
			else  //영문인 경우 
			{
				returnStr = this.IncreaceCharacter(str, increment);
			}
			return returnStr;
		}

		/// <summary>
		/// Applies |increment| single steps, with the direction taken from the sign; zero returns
		/// str unchanged. For example, "Ay" with +2 gives "Az" and then "Ba".
		/// </summary>
		private string IncreaceCharacter(string str, int increment)
		{
			bool bAscending = (increment > 0) ? true : false;
			
			int increaceNumber = System.Math.Abs(increment);
			for (int i=0; i<increaceNumber; ++i)
			{
				str = this.IncreaceCharacter(str, bAscending);
			}

			return str;
		}

		/// <summary>
		/// Works like an odometer on a non-empty string: the last character moves by one char code,
		/// and 9, z and Z wrap to 0, a and A with a carry into the prefix. With no prefix, the
		/// carry instead makes "10", "aa" or "AA", so "z" gives "aa" and "b9" gives "c0".
		/// </summary>
		private string IncreaceCharacter(string str, bool isAscending)
		{
			string increasedStr = string.Empty;
			if (str.Length > 1)
			{
				increasedStr = str.Substring(0, str.Length-1);
			}
			
			string oneChar = str[str.Length-1].ToString();

			if (isAscending)
			{
				if (oneChar.IndexOfAny(new char[] {'9','z','Z'}) < 0)
				{
					char[] c = oneChar.ToCharArray();
					oneChar = string.Format("{0}", (char)(c[0]+1));
				}
				else
				{
					if (oneChar == "9") //1자리 "9"을 증가시켜야 하는 경우 
					{
						oneChar = (increasedStr.Length != 0 ) ? "0" : "10";
					}
					else if (oneChar == "z") //2자리 "z"을 증가시켜야 하는 경우 
					{
						oneChar = (increasedStr.Length != 0 ) ? "a" : "aa";
					}
					else if (oneChar == "Z") //3자리 "Z"을 증가시켜야 하는 경우 
					{
						oneChar = (increasedStr.Length != 0 ) ? "A" : "AA";
					}

					if (increasedStr.Length != 0 )
					{
						increasedStr = this.IncreaceCharacter(increasedStr, isAscending);
					}
				}
			}
			else //감소 
			{
				// Going down, 0, a and A borrow and become 9, z and Z. With no prefix, "0" gives
				// "9", "a" gives "zz" and "A" gives "ZZ", so a decrease never shortens the string.
				if (oneChar.IndexOfAny(new char[] {'0', 'a', 'A'}) < 0)
				{
					char[] c = oneChar.ToCharArray();
					oneChar = string.Format("{0}", (char)(c[0]-1));
				}
				else
				{
					if (oneChar == "0") //1자리 "0"을 감소시켜야 하는 경우 
					{
						oneChar = (increasedStr.Length != 0 ) ? "9" : "9";
					}
					else if (oneChar == "a") //2자리 "a"을 감소시켜야 하는 경우 
					{
						oneChar = (increasedStr.Length != 0 ) ? "z" : "zz";
					}
					else if (oneChar == "A") //3자리 "A"을 감소시켜야 하는 경우 
					{
						oneChar = (increasedStr.Length != 0 ) ? "Z" : "ZZ";
					}

					if (increasedStr.Length != 0 )
					{
						increasedStr = this.IncreaceCharacter(increasedStr, isAscending);
					}
				}
			}

			str = increasedStr+oneChar;

			return str;
		}

		private void SetHighLightOfModifyEntities(VdConstHighLight highLightMode)
		{
			ICadDrawingStyle drawingStyle = ParaManager.Instance.SymbolStyleInCad;
			this.SetHighLightOfModifyEntities(highLightMode,drawingStyle);
		}

		/// <summary>
		/// True when the command window's last line holds the cancel marker or the last posted
		/// string was "CANCEL". Each read clears postStr, so a posted cancel counts once.
		/// </summary>
		private bool IsCancelCommand
		{
			get
			{
				//커맨드 창의 마지막 라인을 얻어온다.
				string[] cmdLines = cmdEdit.Lines;
				string lastLine = cmdLines[cmdLines.Length-1];
				bool returnFlag = lastLine.IndexOf(TC._K("*CANCEL*")) >= 0 || this.postStr.CompareTo("CANCEL") == 0;
				this.postStr = string.Empty;
				return returnFlag;
			}
		}

		/// <summary>
		/// Checks typed input by ask level. At level 1 only uppercase T, M or B is accepted. At
		/// level 2 an object snap name or a position is accepted. At level 3 Y, N, empty or ENTER
		/// is accepted, and any other level checks for a position.
		/// </summary>
		public override string GetComnandErr(string cadCmd)
		{
			if (askLevel == 1)
			{
				if (cadCmd.CompareTo("T") == 0 ||
					cadCmd.CompareTo("M") == 0 ||
					cadCmd.CompareTo("B") == 0)
				{
					return "OK";
				}
				return TC._K("ERRMSG_INVALIDOPTIONKEYWORD");
			}
			else if (askLevel == 2)
			{
				if (DrawArea.ExistOsnapList(cadCmd)) return "OK";
				return CheckRegEx(cadCmd, "Position");
			}
			else if (askLevel == 3)
			{
				if (cadCmd.CompareTo("Y") == 0 ||
					cadCmd.CompareTo("N") == 0 || 
					cadCmd.Length ==0 ||
					cadCmd.CompareTo("ENTER") == 0)
				{
					return "OK";
				}
				return TC._K("ERRMSG_INVALIDOPTIONKEYWORD");
			}
			return CheckRegEx(cadCmd, "Position");
		}

		public override void PosCommandString(string cmdStr)
		{
			// Object snap keywords are handled by ApplyOsnap and not forwarded. Other strings are
			// remembered for IsCancelCommand and posted to the drawing control.
			if (ApplyOsnap(cmdStr))
				return;
			this.postStr = cmdStr;
			this.DrawArea.VirtualVdraw.PostCommandString(cmdStr); 
		}

		/// <summary>
		/// Preview while a point is picked: each selected entity's Copy result is moved from
		/// _insertPnt to the cursor and drawn with normal highlight.
		/// </summary>
		public override void CommandActionDraw(object sender,_DVdrawEvents_CommandActionDrawEvent e)
		{
			if (this._vdSelSymbol == null)
				return;

			e.render.Select_Pen(VdConstPen.VdPenByLayer, 7, 0.0);
			for (int cnt=0; cnt<this._vdSelSymbol.Count; cnt++)
			{
				vdFigure fig = (vdFigure)this._vdSelSymbol[cnt].Copy();
				fig.Move(this._insertPnt, e.currentPoint.Value);
				fig.HighLight = VdConstHighLight.VdHightLightShowNormal;
				e.render.DrawEntity(fig);
			}
		}

		/// <summary>
		/// Same preview for the other action type: the mouse location with z set to 0 is the
		/// target, and drawing goes through each figure's wrapper object.
		/// </summary>
		public override void NewCommandActionDraw(object sender, object action)
		{
			if (this._vdSelSymbol == null)
				return;

			if (!(action is MiviTro.Actions.BaseAction))
				return;

			MiviTro.Actions.BaseAction buffer = action as MiviTro.Actions.BaseAction;
			for (int cnt = 0; cnt < this._vdSelSymbol.Count; cnt++)
			{
				vdFigure fig = (vdFigure)this._vdSelSymbol[cnt].Copy();
				double[] c_Pnt = { buffer.MouseLocation.x, buffer.MouseLocation.y, 0.0 };
				fig.Move(this._insertPnt, c_Pnt);
				fig.HighLight = VdConstHighLight.VdHightLightShowNormal;
				MiviTro.Professional.vdPrimaries.vdFigure wrapFig = fig.WrapperObject as MiviTro.Professional.vdPrimaries.vdFigure;
				wrapFig.Draw(buffer.Render);
			}
		}
	}
}
