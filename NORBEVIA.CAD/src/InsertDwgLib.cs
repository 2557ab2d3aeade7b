/*
 * Inserts a drawing from a library file as a block scaled to the drawing, and groups the result
 * under a fresh property-group name. Run shows the library dialog and keeps its screen position
 * for next time. OnRunCommand then acts on the dialog's Command: PICKPOINT inserts at a
 * placeholder point and moves the result to a point the user picks, while REDERAW rebuilds an
 * entity being modified at its stored position. GenDwgLibraryDrawing wraps the insertion between
 * BeginXProp_MembKind and EndXProp_MembKind, and all settings come from
 * ParaManager.Instance.DrawLibStyleInCad.
 */
using System.Windows.Forms;

using DrawLib;
using VDrawI5;
using AxVDrawLib5;

using NORBEVIA.CAD;
using NORBEVIA.UIProcess;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using DBMS.AppDB;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Parameters;
using NORBEVIA.Resource;

using NORBEVIA.Display;

namespace NORBEVIA.CAD.Entities {
   /// <summary>
   /// Cad Command Class
   /// 
   /// </summary>
   public class InsertDwgLib : CADCommand {
	  object _insertPnt;

	  public InsertDwgLib(VCadDrawTool DrawA) {
		 DrawArea = DrawA;
		 // Placeholder insertion spot for PICKPOINT; the inserted block is later moved from here
		 // to the picked point.
		 _insertPnt = DrawArea.GetPtToObject(-1000000, -1000000);
	  }

	  public override int Run(int inputMode, string strCmd, double x, double y) {
		 if (strCmd.Length == 0) { //if command line directly
			strCmd = "DWGLIB";
		 }
		 cmdEdit.AppendText("\n" + label.Text + strCmd);
		 label.Text = STR_COMMAND;
		 cmdLine.Text = "";
		 InsertDwgLibraryDrawingDlg dlg = new InsertDwgLibraryDrawingDlg(DrawArea);
		 dlg.Owner = _UIMgr.MainForm;
		 dlg.Initialize(this._UIMgr.DialogMgr, dlg.Name, false);

		 // 예전에 다이얼로그 위치정보가 남아 있으면, 기존 위치에 다이얼로그 표시
		 if (!ParaManager.Instance.DrawLibStyleInCad.DialogLocation.IsEmpty) {
			dlg.StartPosition = FormStartPosition.Manual;
			dlg.Location = ParaManager.Instance.DrawLibStyleInCad.DialogLocation;
		 }
		 dlg.ShowDialog(this._UIMgr);

		 // 현재 다이얼로그 위치정보 보관
		 ParaManager.Instance.DrawLibStyleInCad.DialogLocation = dlg.Location;

		 // The dialog has closed by now; its Command and IsExistManager are read before Close.
		 OnRunCommand(dlg);
		 dlg.Close();
		 label.Text = STR_COMMAND;
		 cmdLine.Text = "";
		 return 0;
	  }

	  private void OnRunCommand(InsertDwgLibraryDrawingDlg dlg) {
		 // Nothing chosen and nothing to manage: leave modify mode and restore normal
		 // highlighting.
		 if (dlg.IsExistManager == false && dlg.Command.Length == 0) {
			SetHighLightOfModifyEntities(VdConstHighLight.VdHightLightShowNormal);
			ParaManager.Instance.DrawLibStyleInCad.CurrentModifyMode = false;
			DrawArea.SetDefaultCursor();
			return;
		 }
		 switch (dlg.Command) {
			case "PICKPOINT":
			   this.GenDwgLibraryDrawing(false);
			   vdSelection tempSelSet = SelectCurrentEntities(ParaManager.Instance.DrawLibStyleInCad);
			   // The first corner of the inserted entities' bounds is the base point of the move.
			   double[] points = DrawArea.GetObjectToPt(tempSelSet.GetBoundExtends());
			   object pt2 = DrawArea.GetPtToObject(points[0], points[1]);
			   label.Text = TC._K("INSERTIONPOINT");
			   cmdLine.Text = "";
			   DrawArea.SetPointCursor();
			   object pt3 = this.GetPoint();
			   // A cancelled pick removes the just-inserted entities, so no copy stays at the
			   // placeholder.
			   if (pt3 != null) {
				  MoveSelectedEntities(tempSelSet, pt2, pt3, ParaManager.Instance.DrawLibStyleInCad);
			   } else {
				  RemoveSelectedEntities(tempSelSet, ParaManager.Instance.DrawLibStyleInCad);
			   }
			   break;
			case "REDERAW":
			   // The entities being modified are hidden before they are rebuilt at the stored
			   // position.
			   this.SetHighLightOfModifyEntities(VdConstHighLight.VdHightLightInvisible);
			   this.GenDwgLibraryDrawing(true);
			   break;
		 }
		 DrawArea.SetDefaultCursor();
		 DrawArea.Redraw();
		 // A dotted highlight marks the result while the manager or a command is active.
		 if (dlg.IsExistManager == true || dlg.Command.Length > 0) {
			this.SetHighLightOfModifyEntities(VdConstHighLight.VdHightLightDot);
		 } else {
			this.SetHighLightOfModifyEntities(VdConstHighLight.VdHightLightShowNormal);
			ParaManager.Instance.DrawLibStyleInCad.CurrentModifyMode = false;
		 }
	  }

	  private void GenDwgLibraryDrawing(bool bRedraw) {
		 double[] insertPnt = null;

		 if (bRedraw) {
			insertPnt = new double[] { ParaManager.Instance.DrawLibStyleInCad.InsertPosX, ParaManager.Instance.DrawLibStyleInCad.InsertPosY };
		 } else {
			insertPnt = DrawArea.GetObjectToPt(_insertPnt);
		 }

		 string objName = ParaManager.Instance.DrawLibStyleInCad.NextXPropGroupName;
		 // Passed by reference, so the name can be changed to avoid clashing with an existing
		 // group.
		 DrawArea.GetUniqueXPropName(ref objName);
		 // In modify mode the old figure is removed first, so the rebuilt one replaces it instead
		 // of duplicating it.
		 if (ParaManager.Instance.DrawLibStyleInCad.CurrentModifyMode == true) {
			string thisObjName = ParaManager.Instance.DrawLibStyleInCad.CurrentModifyName;
			DrawArea.RemoveFigure(thisObjName);
		 }
		 // Settings are stored under the new name before the insertion is grouped under it.
		 ParaManager.Instance.DrawLibStyleInCad.SaveData(objName);

		 DrawArea.BeginXProp_MembKind(objName);
		 // The active layer is read before insertion and set back afterwards.
		 string strLayer = DrawArea.GetActiveLayer();
		 InsertDwgLibrary(insertPnt);
		 DrawArea.Redraw();
		 DrawArea.SetActiveLayer(strLayer);
		 DrawArea.EndXProp_MembKind();
	  }

	  private void InsertDwgLibrary(double[] insertPnt) {
		 // Example: GetDrawingScales of 50 and DrawLibScale of 2 give 1/50/2 = 0.01 for both axes.
		 double uDrawingScale = 1 / DrawArea.GetDrawingScales();

		 double scale = ParaManager.Instance.DrawLibStyleInCad.DrawLibScale;
		 double realScale = uDrawingScale / scale;

		 string filePath = ParaManager.Instance.DrawLibStyleInCad.SelectedDrawLibData.m_strFilePath;
		 // A missing file ends the insertion silently; the caller still closes the group it
		 // opened.
		 if (!System.IO.File.Exists(filePath)) return;

		 string strBlockName = DrawArea.GetBlockFromFile(filePath);
		 vdBlock sectBlock = DrawArea.GetBlockByName(strBlockName);

		 MgrMediator.INSTANCE.Manager.SetStatusBarProgress(50);

		 // Moving the block's contents by minus its bounding-box corner and zeroing the origin
		 // makes the insertion point coincide with that corner.
		 double[] blkLeftBottomPnt = DrawArea.GetObjectToPt(sectBlock.GetBoundingBox());
		 DrawArea.MoveBlockEntity(sectBlock.Name, -blkLeftBottomPnt[0], -blkLeftBottomPnt[1]);
		 sectBlock.origin = DrawArea.GetPtToObject(0, 0);

		 MgrMediator.INSTANCE.Manager.SetStatusBarProgress(90);

		 DrawArea.InsertBlock(insertPnt[0], insertPnt[1], 0, strBlockName, realScale, realScale, 0);

		 MgrMediator.INSTANCE.Manager.SetStatusBarProgressComplete();
		 MgrMediator.INSTANCE.Manager.SetStatusBarProgressClear();
	  }

	  private void SetHighLightOfModifyEntities(VdConstHighLight highLightMode) {
		 ICadDrawingStyle style = ParaManager.Instance.DrawLibStyleInCad;
		 SetHighLightOfModifyEntities(highLightMode, style);
	  }

	  public override string GetComnandErr(string cadCmd) {
		 if (DrawArea.ExistOsnapList(cadCmd)) return "OK";
		 return CheckRegEx(cadCmd, @"Position");
	  }

	  public override void PosCommandString(string cmdStr) {
		 if (ApplyOsnap(cmdStr)) { return; }
		 DrawArea.VirtualVdraw.PostCommandString(cmdStr);
	  }

	  public override void CommandActionDraw(object sender, _DVdrawEvents_CommandActionDrawEvent e) {
		 // Preview: a rectangle of _width by _height hangs from the cursor at each move.
		 vdRect bound = (vdRect)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_RECT);
		 bound.InsertionPoint = e.currentPoint.Value;
		 bound.Width = _width;
		 bound.Height = _height;
		 e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0);
		 bound.Update();
		 e.render.DrawEntity(bound);
	  }

	  public override void NewCommandActionDraw(object sender, object action) {
		 // Actions of any other type draw no preview.
		 if (action is MiviTro.Actions.BaseAction == false) return;
		 vdRect bound = (vdRect)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_RECT);
		 MiviTro.Actions.BaseAction tempAction = action as MiviTro.Actions.BaseAction;
		 double[] insertDrawingPoint = { tempAction.MouseLocation.x, tempAction.MouseLocation.y, 0 };
		 bound.InsertionPoint = insertDrawingPoint;

		 MiviTro.Geometry.gPoint p1 = tempAction.MouseLocation;
		 MiviTro.Geometry.gPoint p2 = new MiviTro.Geometry.gPoint(tempAction.MouseLocation.x + _width, tempAction.MouseLocation.y + _height);
		 MiviTro.Geometry.Box box = new MiviTro.Geometry.Box(p1, p2);
		 tempAction.Render.DrawBoundBox(sender, box);
	  }
   }
}
