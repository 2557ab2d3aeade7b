/*
 * Sets up and runs a dialog for starting a new CAD drawing: the user picks a .dwg or .dxf template
 * file from a folder, sees a preview, sets paper size and scales, and confirms. The shared
 * ParaManager singleton carries the chosen settings and drawing data out of the dialog. The tables
 * _sizeTable and _scaleTable map a file's base name to a paper size and a member scale. Confirming
 * works in one of two ways: it either creates a new CAD view or stores the data and sets _Command
 * to "REDRAW" for an existing drawing. The _formLoaded flag stops text-change handlers from
 * running before the Load handler has finished.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using NORBEVIA.Resource;
using DBMS;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Drawing;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Base.Control;
using VDrawI5;
using Syncfusion.Windows.Forms.Grid;
using AxVDrawLib5;
using Janus.Windows.EditControls;
using DrawLib;
using NORBEVIA.Display;


namespace NORBEVIA.UIProcess.Dialog
{
	public partial class NewDrawingDlg : AbstractDialog
	{
		/// <summary>
		/// Returns a maximum length chosen by BeamRebarSectViewStyle. For styles 1 and 2, it uses
		/// each continuous-rebar group's summed beam lengths plus half a column size at each end.
		/// For styles 3 and 4, it uses the longest axis. Any other style returns 0, as does an
		/// empty key list.
		/// </summary>
		private double GetMaxContBeamLength()
		{
			double dMaxLength = 0.0;

			if(ParaManager.Instance.BeamCode.BeamRebarSectViewStyle == 1 ||
				ParaManager.Instance.BeamCode.BeamRebarSectViewStyle == 2)
			{
				T_Key_List	lstContRebar = new T_Key_List();
				
				DBManager.Instance.GetContRebarBeamAllKeys(ref lstContRebar);

				foreach(int id in lstContRebar)
				{
					ContRebarBeam  contRebar = null;
					DBManager.Instance.GetContRebarBeam(id, ref contRebar);

					double dTotalBeamLength = 0.0;

					// The floor comes from the first beam in the group, and every end column is
					// looked up on that floor and the one below it; floorBottom may be null, which
					// the checks below allow for.
					int nFloorNumber = Const.GetFloorFromUniqueID(contRebar.ContBeamList[0]);
					Floor  floorStart = null;
					DBManager.Instance.GetFloor(nFloorNumber, ref floorStart);
					Floor floorBottom = null;
					DBManager.Instance.GetFloor(nFloorNumber-1, ref floorBottom);

					for(int idx = 0; idx < contRebar.ContBeamList.Count; idx++)
					{
						int nBeamID = contRebar.ContBeamList[idx];

						BemEle bemEle = null;
						DBManager.Instance.GetBemEle(nBeamID, ref bemEle);
						dTotalBeamLength += bemEle.GetLength();
						
						// Only the group's first beam adds a start column, at its left node.
						// Example: beams of 5000 and 4000, a 600 column on this floor and a 700
						// column below, a 500 column at the right end. The total is 9000 + 700/2 +
						// 500/2 = 9600.
						if(idx == 0)
						{
							double dColSize = 0;
							if(floorStart.NodeColumns.Contains(bemEle.NodeIDL))
							{
								int nStartColIndex = floorStart.NodeColumns[bemEle.NodeIDL][0];
								Column startColEle = null;
								DBManager.Instance.GetColumn(nStartColIndex, ref startColEle);

								BarSection secBarColumn = null;
								DBManager.Instance.GetBarSection(startColEle.SecID, ref secBarColumn);

								// A column's size is the larger of its section's maximum height
								// and width.
								dColSize = Math.Max(secBarColumn.GetMaxHeight(), secBarColumn.GetMaxWidth());
							}

							double dColSizeBottom = 0.0;
							if(floorBottom != null && floorBottom.NodeColumns.Contains(bemEle.NodeIDL))
							{
								int nStartColIndex = floorBottom.NodeColumns[bemEle.NodeIDL][0];
								Column startColEle = null;
								DBManager.Instance.GetColumn(nStartColIndex, ref startColEle);

								BarSection secBarColumn = null;
								DBManager.Instance.GetBarSection(startColEle.SecID, ref secBarColumn);

								dColSizeBottom = Math.Max(secBarColumn.GetMaxHeight(), secBarColumn.GetMaxWidth());
							}

							dTotalBeamLength += Math.Max(dColSizeBottom, dColSize)/2.0;
						}

						// The last beam adds the column at its right node. For a single-beam group
						// whose ContBeamCount is 1, both the start and end branches run on that
						// one beam.
						if(idx == contRebar.ContBeamCount -1)
						{
							double dColSize = 0;
							if(floorStart.NodeColumns.Contains(bemEle.NodeIDR))
							{
								int nStartColIndex = floorStart.NodeColumns[bemEle.NodeIDR][0];
								Column startColEle = null;
								DBManager.Instance.GetColumn(nStartColIndex, ref startColEle);

								BarSection secBarColumn = null;
								DBManager.Instance.GetBarSection(startColEle.SecID, ref secBarColumn);

								dColSize = Math.Max(secBarColumn.GetMaxHeight(), secBarColumn.GetMaxWidth());
							}

							double dColSizeBottom = 0.0;
							if(floorBottom != null && floorBottom.NodeColumns.Contains(bemEle.NodeIDR))
							{
								int nStartColIndex = floorBottom.NodeColumns[bemEle.NodeIDR][0];
								Column startColEle = null;
								DBManager.Instance.GetColumn(nStartColIndex, ref startColEle);

								BarSection secBarColumn = null;
								DBManager.Instance.GetBarSection(startColEle.SecID, ref secBarColumn);

								dColSizeBottom = Math.Max(secBarColumn.GetMaxHeight(), secBarColumn.GetMaxWidth());
							}

							dTotalBeamLength += Math.Max(dColSizeBottom, dColSize)/2.0;
						}
					}

					if(dMaxLength < dTotalBeamLength)
					{
						dMaxLength = dTotalBeamLength;
					}
				}
			}
			else if(ParaManager.Instance.BeamCode.BeamRebarSectViewStyle == 3 ||
					ParaManager.Instance.BeamCode.BeamRebarSectViewStyle == 4)
			{
				T_Key_List lstAxis = new T_Key_List();
				DBManager.Instance.GetAxisAllKeys(ref lstAxis);

				foreach(int id in lstAxis)
				{
					Axis axisEntity = null;
					DBManager.Instance.GetAxis(id, ref axisEntity);

					// An axis's length is the straight distance between its start and end points.
					double dLength = axisEntity.GetEndPoint().GetDistance(axisEntity.GetStartPoint());
					if(dLength > dMaxLength)
					{
						dMaxLength = dLength;
					}
				}
			}
			
			return dMaxLength;
		}

		/// <summary>
		/// Refills listViewFolder with the .dwg and .dxf entries in dirName. A missing or empty
		/// directory leaves the list unchanged. A directory holding only other kinds of file leaves
		/// it cleared.
		/// </summary>
		private void DisplayFileInfo(string dirName)
		{
			System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(dirName);

			if (di.Exists)
			{
				// 파일시스템 정보, FileSystemInfo은 DirectoryInfo와 FileInfo의 기반 클래스이다.
				System.IO.FileSystemInfo[] diInfo = di.GetFileSystemInfos();

				if (diInfo.Length > 0)
				{
					listViewFolder.BeginUpdate();
					listViewFolder.Items.Clear();

					foreach (System.IO.FileSystemInfo fsInfo in diInfo)
					{
						// Lowercasing lets ".DWG" and ".Dxf" match as well.
						string sExt = fsInfo.Extension.ToLower();

						if ((sExt == ".dwg") ||
							(sExt == ".dxf"))
						{
							ListViewItem fileItem = new ListViewItem(fsInfo.Name);

							string sDate = string.Format("{0:g}", fsInfo.CreationTime);
							string sSize = string.Empty;

							// A directory whose name ends in .dwg is listed, but with an empty
							// size.
							if (fsInfo is System.IO.FileInfo)
							{
								System.IO.FileInfo f = (System.IO.FileInfo)fsInfo;
								// Integer division by 1000, so a 999-byte file shows as "0 KB";
								// the text is padded to 12 characters.
								long kiloBytes = (f.Length / 1000);
								sSize = string.Format("{0}", (kiloBytes + " KB").PadLeft(12));
							}

							fileItem.SubItems.Add(sSize);
							fileItem.SubItems.Add(sDate);
							fileItem.Tag = fsInfo.FullName;

							// The scale sub-item is added only when the Load handler created the
							// fourth column; its text looks like "1 / 50" for a table value of 50.
							if(ParaManager.Instance.BeamCode.BeamRebarSectViewStyle != 0)
							{
								string strKey			= System.IO.Path.GetFileNameWithoutExtension(fsInfo.Name);
								string strMemberScale	= string.Format("1 / {0}", _scaleTable[strKey]);
								fileItem.SubItems.Add(strMemberScale);
							}

							listViewFolder.Items.Add(fileItem);
						}
					}
					listViewFolder.EndUpdate();
				}
			}
		}

		private void SetStyleAll()
		{
			//UIStyle
			UIStyle.INSTANCE.SetFormControls(this);
		}
		
		public override bool ReadDataFromDB()
		{
			return true;
		}
		
		/// <summary>
		/// Creates the preview tool over vdpro, builds the file list columns, sizes the preview and
		/// applies defaults. Both column layouts add up to 443 pixels.
		/// </summary>
		private void NewDrawingDlg_Load(object sender, System.EventArgs e)
		{
			PrevDrawArea = new VCadDrawTool(vdpro);
			
			InitializeGridLayout();
			// listView
			listViewFolder.Columns.Add("name",		100, HorizontalAlignment.Left);
			listViewFolder.Columns.Add("size",		100, HorizontalAlignment.Left);

			if(ParaManager.Instance.BeamCode.BeamRebarSectViewStyle == 0)
			{
				listViewFolder.Columns.Add("creation time", 243, HorizontalAlignment.Left);
			}
			else
			{
				listViewFolder.Columns.Add("creation time", 143, HorizontalAlignment.Left);
				listViewFolder.Columns.Add("Min Member Scale", 100, HorizontalAlignment.Left);
			}
			
			listViewFolder.Columns[0].Text	= TC._K("A69_Name");
			listViewFolder.Columns[1].Text	= TC._K("A70_Size");
			listViewFolder.Columns[2].Text	= TC._K("A71_Creationtime");

			listViewFolder.ForeColor		= SystemColors.WindowText;

			// The offsets scale with groupBox2. Example: at a width of 512, iOffsetX = 16 * 2 =
			// 32, so vdpro is 480 wide.
			int iOffsetX = (int)(16 * (this.groupBox2.Size.Width/256.0f));
			int iOffsetY = (int)(24 * (this.groupBox2.Size.Height/184.0f));
			vdpro.Size = new Size(this.groupBox2.Size.Width  - iOffsetX, this.groupBox2.Size.Height - iOffsetY);

			SetDefaultValue();

			// This is set only after SetDefaultValue, so scale text set during defaults does not
			// rewrite gridDrawing.
			_formLoaded = true;
		}

		/// <summary>
		/// After validation, the section ratio, member scale and boundary flag are stored first.
		/// The code then branches on CurrentModifyMode: a new view, or a redraw of the current
		/// drawing.
		/// </summary>
		private void uiButtonOk_Click(object sender, System.EventArgs e)
		{
			if(!CheckUserInput())	return;

			LogManager.Instance.LogFile.WriteLine("Start uiButtonOk_Click()");
			ParaManager.Instance.BeamListStyle.SectionRatio			= textBoxMSRatioBeamSection.DoubleValue;
			ParaManager.Instance.BeamListStyle.MemberScale			= (uint)textBoxMSScaleBeamMember.IntegerValue;
			ParaManager.Instance.BeamListStyle.HideDrawingBoundary	= this.checkBoxNoBoundary.Checked;
			
			_iDialogManager.Manager.MainForm.Activate();
			LogManager.Instance.LogFile.WriteLine("End MainForm.Activate()");

			bool bIsPreMode = _iDialogManager.Manager.ViewMgr.SelectedView.IsPreMode;

			if(!ParaManager.Instance.FormEditStyleInCad.CurrentModifyMode)
			{
				// The CAD name in gridDrawing row 5, column 2 must not match an existing CAD view.
				// Choosing Yes replaces it with a generated unique name. Choosing No returns focus
				// to that cell and leaves the dialog open.
				string strCadFile = gridDrawing[5, 2].Text;
				if(_iDialogManager.Manager.IsExistEqualCadName(strCadFile))
				{
					LogManager.Instance.LogFile.WriteLine("End IsExistEqualCadName()");
					string strMsg	= TC._K("ERROR_EXISTFILE")		
									+ "\n"
									+ TC._K("MODIFY_DRAWINGNAME")			
									+ "\n"
									+ TC._K("MSG_FILENAMEAUTOCREATE");
					DialogResult dr	= MessageBoxEx.Show(strMsg, TC._K("ERROR"), MessageBoxButtons.YesNo, MessageBoxIcon.Error);
					if(dr == DialogResult.Yes)
					{
						strCadFile = GetNoDuplicateName(strCadFile);
						LogManager.Instance.LogFile.WriteLine("End GetNoDuplicateName()");
						gridDrawing[5, 2].Text = strCadFile;
					}
					else
					{
						uiTab1.SelectedIndex = 1;
						uiTabPage2.Focus();
						gridDrawing.Focus();
						gridDrawing.CurrentCell.Activate(5, 2, GridSetCurrentCellOptions.SetFocus);
						LogManager.Instance.LogFile.WriteLine("End CurrentCell.Activate()");
						return;
					}
				}
				
				// The drawing data is stored in ParaManager before CreateView runs. The current
				// view count is passed as the new view's index.
				NewDrawingData newData	= new NewDrawingData();
				LogManager.Instance.LogFile.WriteLine("End new NewDrawingData()");
				GetDataForDrawing(ref newData);
				LogManager.Instance.LogFile.WriteLine("End GetDataForDrawing()");
				ParaManager.Instance.FormEditStyleInCad.NewDrawingData	= newData;
				int iViewCount = _iDialogManager.Manager.ViewMgr.CadViewCount;
				LogManager.Instance.LogFile.WriteLine("Start CreateView()");
				_iDialogManager.Manager.CreateView(iViewCount, strCadFile, false, DISPLAYTYPE._CADDRAW_, newData);
				
				DialogResult = DialogResult.OK;

				_Command = string.Empty;

				// Paper path, paper name and drawing scale are saved after the view is created.
				// The path is the full file path that the list selection put in the cell's Tag.
				ParaManager.Instance.BeamListStyle.PaperPath		= (string)gridDrawingSize[1, 2].Tag;
				ParaManager.Instance.BeamListStyle.PaperName		= gridDrawingSize[2, 2].Text;
				ParaManager.Instance.BeamListStyle.DrawingScale		= UInt32.Parse(this.textBoxDrawingScale.Text);
				Close();

				_iDialogManager.Manager.MainForm.Activate();
				_iDialogManager.Manager.ViewMgr.SelectedView.MiviTroObj.CommandAction.Zoom("A", 0, 0);
			}
			else
			{
				// In modify mode the old insertion point is copied over so the redraw stays in
				// place. DialogResult is not set; the caller reads _Command instead.
				NewDrawingData newData	= new NewDrawingData();
				GetDataForDrawing(ref newData);

				newData.InsertPnt		= ParaManager.Instance.FormEditStyleInCad.NewDrawingData.InsertPnt;

				ParaManager.Instance.FormEditStyleInCad.NewDrawingData	= newData;

				_Command = "REDRAW";
				Close();
			}
			
			LogManager.Instance.LogFile.WriteLine("End uiButtonOk_Click()");
		}

		private void uiButtonCancel_Click(object sender, System.EventArgs e)
		{
			_Command = string.Empty;
			DialogResult = DialogResult.Cancel;
			Close();
		}
		
		/// <summary>
		/// Disposes the form as soon as it closes.
		/// </summary>
		private void NewDrawingDlg_Closed(object sender, System.EventArgs e)
		{
			Dispose(true);
		}

		private void uiButtonExploreDWGFolder_Click(object sender, System.EventArgs e)
		{
			// The browser opens at the folder already typed in.
			folderBrowserDialog1.SelectedPath   = textBoxFolder.Text;

			if(folderBrowserDialog1.ShowDialog() == DialogResult.OK) 
			{ 
				textBoxFolder.Text              = folderBrowserDialog1.SelectedPath; 
				DisplayFileInfo(textBoxFolder.Text);
			} 
		}
		
		private void textBoxFolder_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Pressing Enter reloads the list from the typed path.
			if(e.KeyCode == Keys.Enter)
			{
				DisplayFileInfo(textBoxFolder.Text);
			}
		}

		/// <summary>
		/// Copies the selected file's name and path into the paper grid and fills in size and
		/// scale. The base name is used as the key for _sizeTable and _scaleTable. A selection
		/// enables OK, and an empty selection disables it.
		/// </summary>
		private void listViewFolder_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(listViewFolder.SelectedItems.Count > 0)
			{
				ListViewItem item = listViewFolder.SelectedItems[0];
				gridDrawingSize[1, 2].Text = item.Text;

				if(item.Tag != null)
				{
					gridDrawingSize[1, 2].Tag = item.Tag;
				}

				string strKey	= System.IO.Path.GetFileNameWithoutExtension(item.Text);

				// When the base name is not in _sizeTable, row 2 keeps its earlier text, and the
				// scale below is looked up from that earlier paper name.
				if(_sizeTable.Contains(strKey))
				{
					gridDrawingSize[2, 2].Text	= strKey;
					gridDrawingSize[3, 2].Text	= (string)this._sizeTable[strKey];
				}

				Preview((string)item.Tag);

				this.uiButtonOk.Enabled = true;

				uint nValue = _scaleTable[gridDrawingSize[2, 2].Text];
				this.textBoxMSScaleBeamMember.Text = nValue.ToString();
			}
			else
			{
				this.uiButtonOk.Enabled = false;
			}
		}

		/// <summary>
		/// While editing row 2, column 2, the renderer's ControlText gives the text being typed, so
		/// the size updates before the edit is committed.
		/// </summary>
		private void gridDrawingSize_CurrentCellChanged(object sender, System.EventArgs e)
		{
			int iRowIndex = gridDrawingSize.CurrentCell.RowIndex;
			int iColIndex = gridDrawingSize.CurrentCell.ColIndex;

			if((iRowIndex == 2) && (iColIndex == 2))
			{
				string strKey = gridDrawingSize.CurrentCell.Renderer.ControlText;
				if(_sizeTable.Contains(strKey))
				{
					gridDrawingSize[3, 2].Text	= (string)this._sizeTable[strKey];
				}
			}
		}

		private void textBoxDrawingScale_TextChanged(object sender, System.EventArgs e)
		{
			// Mirrors the scale into gridDrawing row 4 as "1/N", skipping empty text and anything
			// set before the Load handler finishes.
			if(_formLoaded && this.textBoxDrawingScale.Text.Length > 0)
			{
				gridDrawing[4, 2].Text = string.Format("1/{0}", textBoxDrawingScale.Text);
			}
		}

		/// <summary>
		/// Appends one row to the revision grid, then renumbers column 1 from row 2 onward.
		/// Example: with RowCount 4, rows 2, 3 and 4 get 1, 2 and 3.
		/// </summary>
		private void menuItemAddRow_Click(object sender, System.EventArgs e)
		{
			int iRowIndex = gridRevHistory.RowCount + 1;

			gridRevHistory.BeginUpdate();
			gridRevHistory.Rows.InsertRange(iRowIndex, 1);

			iRowIndex = 2;
			for(int i=1; i<gridRevHistory.RowCount; i++)
			{
				gridRevHistory[iRowIndex++, 1].Text = i.ToString();
			}

			gridRevHistory.EndUpdate();
		}

		private void menuItemRemoveRow_Click(object sender, System.EventArgs e)
		{
			// The current row is passed as both bounds of RemoveRange. The remaining rows are then
			// renumbered the same way as in menuItemAddRow_Click.
			int iRowIndex = gridRevHistory.CurrentCell.RowIndex;
			
			gridRevHistory.BeginUpdate();
			gridRevHistory.Rows.RemoveRange(iRowIndex, iRowIndex);

			iRowIndex = 2;
			for(int i=1; i<gridRevHistory.RowCount; i++)
			{
				gridRevHistory[iRowIndex++, 1].Text = i.ToString();
			}

			gridRevHistory.EndUpdate();
		}

		protected override void OnUpdateMD(object sender, UpdateMDManager.UpdateMDEventArgs args)
		{
			NORBEVIA.UIProcess.Base.D_UIUPDATE eStatus = args._updateStatus;
			
			// A language change restyles the controls before base handling, and the form is
			// repainted afterwards.
			if(eStatus == D_UIUPDATE._CHANGE_LANGUAGE)
			{
				SetStyleAll();
			}

			base.OnUpdateMD(sender, args);

			this.Refresh();
		}
 
		private void vdpro_MouseMoveEvent(object sender, AxVDrawLib5._DVdrawEvents_MouseMoveEvent e)
		{
               // Each mouse move over the preview resets its cursor to the default pointer.
               PrevDrawArea.VirtualVdraw.MousePointer = VdConstMouse.VDIDC_DEFAULT;
		}
	}
}
