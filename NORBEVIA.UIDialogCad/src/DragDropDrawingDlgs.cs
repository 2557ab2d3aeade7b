/*
 * Builds a small form for the drawing name and scale (shown as a denominator, as in 1/50) for a
 * generated drawing dropped on a CAD view. On OK the base class opens an undo group and calls the
 * subclass's Draw, which draws at the origin. When Draw returns true, the base class selects the
 * current XProp group, moves it onto the drop point and highlights it. Each subclass looks up its
 * own GeneratedDwgs folder by DwgSheetIDX and the tree name, and most of them turn the denominator
 * back into a 1/n factor for their style or drawer. Cancel only closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Types;
using DrawLib;
using VDrawI5;
using NORBEVIA.Display;
using NORBEVIA.MathLib;
using NORBEVIA.RebarList;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Base.Control;

namespace NORBEVIA.UIProcess.Dialog
{
  /// <summary>
  /// The style dialog opened when a generated drawing is dropped on a CAD view (as
  /// DrawDropSlabRebarDlg): drawing name and scale; OK draws the drawing named in the tree, moves
  /// it from the origin onto the drop point and highlights it as one undo step.
  /// </summary>
  public abstract class DragDropDrawingDlg : AbstractDialog
  {
    /// <summary>
    /// Key into the chosen Dwgs_Auto folder, and the default drawing title.
    /// </summary>
    protected string _strNameInTree;
    /// <summary>
    /// Drop point; only [0] as x and [1] as y are read.
    /// </summary>
    protected double[] _insertPoint;
    protected VCadDrawTool _drawArea;
    protected readonly TextBox textBox_DrawingName = new TextBox();
    protected readonly TextBoxMS textBox_Scale = new TextBoxMS();
    /// <summary>
    /// Denominator the dialog opened with, kept as the fallback when the scale text cannot be read.
    /// </summary>
    double _scale;

    protected DragDropDrawingDlg(string dlgName, string strNameInTree, VCadDrawTool drawArea, double[] insertPoint, double scale)
    {
      _strNameInTree = strNameInTree;
      _insertPoint = insertPoint;
      _drawArea = drawArea;
      _scale = scale;

      DlgLayout.Dialog(this, dlgName, dlgName, 410, 100);
      DlgLayout.Label(this, "Drawing Name", 8, 10, 96);
      DlgLayout.Add(this, textBox_DrawingName, 112, 10, 280, 21).Text = strNameInTree;
      DlgLayout.Label(this, "Scale", 8, 38, 96);
      DlgLayout.Label(this, "1 / ", 112, 38, 24);
      textBox_Scale.IsDouble = true;
      textBox_Scale.IsPositiveOnly = true;
      textBox_Scale.ZeroAcceptable = false;
      DlgLayout.Add(this, textBox_Scale, 136, 38, 256, 21).Text = scale.ToString();
      DlgLayout.Button(this, "OK", 230, 70, uiButtonOk_Click);
      DlgLayout.Button(this, "CANCEL", 315, 70, (s, e) => Close());
      UIStyle.INSTANCE.SetFormControls(this);
    }

    /// <summary>The denominator shown for a stored scale; a stored zero shows as 100.</summary>
    protected static double Denominator(double scale)
    {
      // Styles store a factor, so 0.02 shows as 50; a stored zero would give an infinite
      // denominator, hence 100.
      return scale == 0 ? 100 : 1 / scale;
    }

    /// <summary>The generated drawing of this tree name in the given folder.</summary>
    protected DwgItemStruc Item(DwgSheetIDX idx)
    {
      // The enum value is the folder index, so each subclass reads only its own sheet kind.
      return ParaManager.Instance.GeneratedDwgs.Dwgs_Auto[(int)idx][_strNameInTree];
    }

    /// <summary>Draws at the origin as one XProp group; false when nothing was drawn.</summary>
    protected abstract bool Draw(string title, double scale);

    protected void uiButtonOk_Click(object sender, EventArgs e)
    {
      // Set before Draw, and nothing here clears it afterwards.
      ParaManager.Instance.DrawStyleInDrop.DrawToDragNDropPoint = true;
      // Text the box cannot read keeps the scale the dialog opened with.
      double scale = DlgLayout.Number(this.textBox_Scale, _scale);

      // BEGIN and END bracket both the drawing and the move, so one undo removes the whole dropped
      // drawing; END also runs when Draw returns false.
      _drawArea.VirtualVdraw.CommandAction.Undo("BEGIN");
      if (this.Draw(this.textBox_DrawingName.Text, scale))
      {
        // Picks up what Draw just created by the current XProp group name, so Draw must tag its
        // entities with that group.
        vdSelection select = _drawArea.MakeSelection(ParaManager.Instance.DrawStyleInDrop.CurrentXPropGroupName);
        object origin = _drawArea.GetPtToObject(0.0, 0.0);
        // Moving from origin to insert shifts every entity by the drop point; a drop at (5000,
        // 2000) shifts each entity by that vector.
        object insert = _drawArea.GetPtToObject(_insertPoint[0], _insertPoint[1]);
        for (int i = 0; i < select.Count; i++)
          select[i].Move(origin, insert);
        select.HighLight = VdConstHighLight.VdHightLightDot;
        select.Free();
      }
      _drawArea.VirtualVdraw.CommandAction.Undo("END");
      this.Close();
    }
  }

  /// <summary>Floor plan (GENERATE's plan sheet) of the dropped floor.</summary>
  public class DragDropPlanDrawingDlg : DragDropDrawingDlg
  {
    public DragDropPlanDrawingDlg(string strNameInTree, VCadDrawTool drawArea, double[] insertPoint)
      : base("Plan Drawing Style", strNameInTree, drawArea, insertPoint, Denominator(ParaManager.Instance.PlanStyleInDrop.PlanScale)) { }

    protected override bool Draw(string title, double scale)
    {
      ParaManager.Instance.PlanStyleInDrop.Direction = ParaManager.Instance.PlanStyle.DirectionEtc.Direction_Floor;
      // Stores the factor back, e.g. 50 becomes 0.02, so the next drop opens with this scale.
      ParaManager.Instance.PlanStyleInDrop.PlanScale = 1 / scale;
      ParaManager.Instance.PlanStyleInDrop.DrawingTitle = title;
      PlanDraw.INST(Item(DwgSheetIDX.PLAN).ID1).GenPlanDrawing(_drawArea, title);
      return true;
    }
  }

  /// <summary>Axis section (elevation) of the dropped axis.</summary>
  public class DragDropSectDrawingDlg : DragDropDrawingDlg
  {
    public DragDropSectDrawingDlg(string strNameInTree, VCadDrawTool drawArea, double[] insertPoint)
      : base("Section Drawing Style", strNameInTree, drawArea, insertPoint, Denominator(ParaManager.Instance.SectionStyleInDrop.PlanScale)) { }

    protected override bool Draw(string title, double scale)
    {
      ParaManager.Instance.SectionStyleInDrop.PlanScale = 1 / scale;
      ParaManager.Instance.PlanStyleInDrop.DrawingTitle = title;
      AxisSectDrawFrame.INST(Item(DwgSheetIDX.SECTION).ID1).GenSectionDawing(_drawArea, title);
      return true;
    }
  }

  /// <summary>Rebar list page; beam-like lists default to the beam list member scale, others to 1/30.</summary>
  public class DragDropListDlg : DragDropDrawingDlg
  {
    public DragDropListDlg(string strNameInTree, VCadDrawTool drawArea, double[] insertPoint)
      : base("List Drawing Style", strNameInTree, drawArea, insertPoint, DefaultScale(strNameInTree)) { }

    /// <summary>
    /// Girder, beam and footing girder lists start at the beam list member scale, already a
    /// denominator, so Denominator is not applied; every other list starts at 30.
    /// </summary>
    static double DefaultScale(string strNameInTree)
    {
      ListDrawer.DrawCase nCase = ListDrawer.GetDrawCase(strNameInTree);
      return nCase == ListDrawer.DrawCase.Girder || nCase == ListDrawer.DrawCase.Beam || nCase == ListDrawer.DrawCase.FootingGirder
        ? ParaManager.Instance.BeamListStyle.MemberScale : 30;
    }

    protected override bool Draw(string title, double scale)
    {
      DwgItemStruc dwgItem = Item(DwgSheetIDX.LIST);
      // The drawer gets the denominator itself for both scale arguments and the origin as
      // position; its result decides whether the move runs.
      return ListDrawer.Instance.DrawPage(_drawArea, dwgItem.ID1, dwgItem.ID2, dwgItem.NameInTree, title, 0, 0, scale, scale);
    }
  }

  /// <summary>General notes sheet.</summary>
  public class DragDropGeneralDlg : DragDropDrawingDlg
  {
    /// <summary>
    /// Starts at a fixed 1/100 rather than a stored style value.
    /// </summary>
    public DragDropGeneralDlg(string strNameInTree, VCadDrawTool drawArea, double[] insertPoint)
      : base("General Notes Style", strNameInTree, drawArea, insertPoint, 100) { }

    protected override bool Draw(string title, double scale)
    {
      // The general note takes the factor, e.g. 1/100 = 0.01, for both scale arguments.
      GeneralNote.Instance.Draw(_drawArea, title, 1 / scale, 1 / scale, 0.0, 0.0, 1.0);
      return true;
    }
  }

  /// <summary>
  /// Long section of the dropped column line over all floors, along the first axis through its
  /// node.
  /// </summary>
  public class DragDropColLongSectDlg : DragDropDrawingDlg
  {
    public DragDropColLongSectDlg(string strNameInTree, VCadDrawTool drawArea, double[] insertPoint)
      : base("Column Long Section Style", strNameInTree, drawArea, insertPoint, Denominator(ParaManager.Instance.SectionStyleInDrop.PlanScale)) { }

    protected override bool Draw(string title, double scale)
    {
      int colLineID = Item(DwgSheetIDX.COLLONGSECT).ID1;
      ColumnLine colLine = null;
      DBManager.Instance.GetColumnLine(colLineID, ref colLine);
      T_Key_List floors = new T_Key_List();
      DBManager.Instance.GetFloorAllKeys(ref floors);
      T_Key_List axes = new T_Key_List();
      DBManager.Instance.GetAxisAllKeys(ref axes);
      // Stays 0 when no axis passes through the column's node.
      int axisID = 0;
      foreach (int key in axes)
      {
        Axis axis = null;
        // The first axis in key order whose node list holds the column line's node is used for the
        // section.
        if (DBManager.Instance.GetAxis(key, ref axis) && axis.NodeIDs.Contains(colLine.NodeID)) { axisID = key; break; }
      }
      // Spans from the first to the last floor key in the order GetFloorAllKeys returns them.
      PartColLongSectGenerationInfo_Ex info = new PartColLongSectGenerationInfo_Ex(colLineID, floors[0], floors[floors.Count - 1], axisID, title);

      AxisSectDB sectDB;
      T_Key_List colKeys, trimKeys, girderFrontKeys, braceFrontKeys;
      // The section is built in three stages: section data, drawing objects, then the drawing. A
      // false from any stage makes Draw return false, so OK skips the move and highlight.
      if (!new ColLongSectionDBGenerator_Ex(info).GenerateColSectionDB(out sectDB, out colKeys, out trimKeys, out girderFrontKeys, out braceFrontKeys))
        return false;
      AbsDrawSectHorizontalMemberMap cols, braces, girders;
      AbsDrawSectVerticalMemberMap crossBack, crossFront;
      Dictionary<int, Point2DList> breakLines;
      Dictionary<int, MainRebarDrawUnit> mainRebars;
      Dictionary<int, ShearRebarDrawUnit> shearRebars;
      if (!new ColLongSectionDrawingObjectsGenerator_Ex(info, ref sectDB, ref colKeys, ref trimKeys, ref girderFrontKeys, ref braceFrontKeys)
        .GenerateDrawingObjects(out cols, out crossBack, out crossFront, out braces, out girders, out breakLines, out mainRebars, out shearRebars))
        return false;
      // Both scale ends get the factor 1/scale, together with the view's drawing scales for the
      // current length unit.
      DrawingScale drawingScale = new DrawingScale(1 / scale, _drawArea.GetDrawingScales(ParaManager.Instance.UnitLengthFactor), 1 / scale);
      return new ColLongSectionDrawer_Ex(_drawArea, info, drawingScale, ref cols, ref crossBack, ref crossFront, ref braces, ref girders,
        ref breakLines, ref mainRebars, ref shearRebars).DrawLongSect();
    }
  }
}
