using System;
using DrawLib;
using VDrawI5;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Parameters;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UIProcess.Dialog
{
	/// <summary>
	/// Shared part of the three stair dialogs (STAIR S/F/C): the StairStyleInCad fields, the length
	/// conversion between the view and the real stair, and the drawing of the stair into its XProp
	/// group (removing the edited group first in modify mode).
	/// </summary>
	public class StairDrawingDlg : CadDrawingWizardDlg
	{
		protected readonly AbstractDrawingView _view;

		protected StairDrawingDlg(AbstractDrawingView view, VCadDrawTool drawArea, string name, string titleKey)
			: base(drawArea, name, titleKey)
		{
			_view = view;
		}

		protected static StairStyleInCad Style
		{
			get { return ParaManager.Instance.StairStyleInCad; }
		}

		protected override bool IsModifyMode
		{
			get { return Style.CurrentModifyMode; }
		}

		/// <summary>Key of the view the dialog was opened from.</summary>
		public string ViewKey
		{
			get { return _view == null ? string.Empty : _view.ViewKey; }
		}

		/// <summary>
		/// Real stair length of a length measured in the view: the view holds the stair at
		/// 1/ScalePlan on a drawing whose own scale is GetDrawingScales.
		/// </summary>
		public double RealLength(double drawingLength)
		{
			double drawingScale = DrawArea.GetDrawingScales();
			double scale = Style.ScalePlan > 0 ? Style.ScalePlan : 1.0 / drawingScale;
			return drawingLength * drawingScale * scale;
		}

		/// <summary>View length of a real stair length (inverse of RealLength).</summary>
		protected double ViewLength(double realLength, double scaleDenominator)
		{
			double drawingScale = DrawArea.GetDrawingScales();
			double scale = scaleDenominator > 0 ? scaleDenominator : 1.0 / drawingScale;
			return realLength / (drawingScale * scale);
		}

		/// <summary>Opens the stair's XProp group (a new group name) on the stair layer.</summary>
		protected string BeginStair()
		{
			string group = Style.NextXPropGroupName;
			DrawArea.GetUniqueXPropName(ref group);
			if (Style.CurrentModifyMode)
			{
				DrawArea.RemoveFigure(Style.CurrentModifyName);
			}
			Style.SaveData(group);
			DrawArea.ClearXProp_MembKind();
			DrawArea.BeginXProp_MembKind(group);
			if (!string.IsNullOrEmpty(Style.StairLayerName))
			{
				DrawArea.AddLayer(Style.StairLayerName, (short)VdConstColor.VdColorWhite);
				DrawArea.SetActiveLayer(Style.StairLayerName);
			}
			return group;
		}

		protected void EndStair(string previousLayer)
		{
			DrawArea.SetActiveLayer(previousLayer);
			DrawArea.EndXProp_MembKind();
			DrawArea.Redraw();
		}

		/// <summary>Point at (along, across) from the insertion point in the stair's own axes (view units).</summary>
		protected double[] Local(double along, double across)
		{
			double a = Style.RotateAngle * Math.PI / 180.0;
			double side = Style.SideOfLine == 0 ? 1.0 : -1.0;
			double ux = Math.Cos(a), uy = Math.Sin(a);
			double vx = -uy * side, vy = ux * side;
			return new double[] { Style.InsertPosX + along * ux + across * vx, Style.InsertPosY + along * uy + across * vy };
		}

		protected void Line(double[] p, double[] q)
		{
			DrawArea.DrawLine(p[0], p[1], q[0], q[1]);
		}

		/// <summary>
		/// One flight in plan: its outline from along0 over the given length and width (view
		/// units), a tread line at each step and the walking line with an arrow head at the top.
		/// </summary>
		protected void DrawFlight(double along0, double length, double across0, double width, int steps, double step, bool up)
		{
			Line(Local(along0, across0), Local(along0 + length, across0));
			Line(Local(along0, across0 + width), Local(along0 + length, across0 + width));
			for (int i = 0; i < steps; i++)
			{
				double x = up ? along0 + i * step : along0 + length - i * step;
				Line(Local(x, across0), Local(x, across0 + width));
			}
			double mid = across0 + width / 2.0;
			double start = up ? along0 : along0 + length;
			double end = up ? along0 + length : along0;
			double head = Math.Min(width / 4.0, Math.Abs(end - start) / 4.0);
			double back = up ? end - head : end + head;
			Line(Local(start, mid), Local(end, mid));
			Line(Local(end, mid), Local(back, mid + head / 2.0));
			Line(Local(end, mid), Local(back, mid - head / 2.0));
		}
	}

	/// <summary>
	/// Straight stair in plan (STAIR S): landing A, StepNum_A steps of StepWidth, landing B, over
	/// StairWidth; placed by a point or by three picks (DrawMethod 0), or rotated ("ROTANGLE").
	/// </summary>
	public class StairStraightPlanDrawingDlg : StairDrawingDlg
	{
		public StairStraightPlanDrawingDlg(AbstractDrawingView view, VCadDrawTool drawArea)
			: base(view, drawArea, "StairStraightPlanDrawingDlg", "STAIR_STRAIGHT_DLGTITLE")
		{
			AddChoice("STAIR_DRAWMETHOD", new[] { "STAIR_BY_3POINTS", "STAIR_BY_POINT" }, () => Style.DrawMethod, v => Style.DrawMethod = v);
			AddNumber("STAIR_WIDTH", () => Style.StairWidth, v => Style.StairWidth = v);
			AddNumber("STAIR_BASEWIDTH_A", () => Style.BaseWidth_A, v => Style.BaseWidth_A = v);
			AddNumber("STAIR_BASEWIDTH_B", () => Style.BaseWidth_B, v => Style.BaseWidth_B = v);
			AddInteger("STAIR_STEPNUM", () => Style.StepNum_A, v => Style.StepNum_A = v);
			AddNumber("STAIR_STEPWIDTH", () => Style.StepWidth, v => Style.StepWidth = v);
			AddNumber("STAIR_ROTATEANGLE", () => Style.RotateAngle, v => Style.RotateAngle = v);
			AddNumber("SCALE", () => Style.ScalePlan, v => Style.ScalePlan = v);
			AddCheck("CONTINUOUS_INSERT", () => Style.ContinuousInsert, v => Style.ContinuousInsert = v);
			AddCommandButton("PICK_ANGLE", "ROTANGLE");
		}

		/// <summary>Shows the style values again; with resetCommand the dialog starts without a command.</summary>
		public void LoadDataFromView(bool resetCommand)
		{
			if (resetCommand) _Command = string.Empty;
			LoadDataFromView();
		}

		public void GenStairPlanDrawing()
		{
			string layer = DrawArea.GetActiveLayer();
			BeginStair();
			double s = Style.ScalePlan;
			double a = ViewLength(Style.BaseWidth_A, s);
			double step = ViewLength(Style.StepWidth, s);
			double run = step * Math.Max(0, Style.StepNum_A - 1);
			double b = ViewLength(Style.BaseWidth_B, s);
			double width = ViewLength(Style.StairWidth, s);
			double total = a + run + b;

			Line(Local(0, 0), Local(total, 0));
			Line(Local(total, 0), Local(total, width));
			Line(Local(total, width), Local(0, width));
			Line(Local(0, width), Local(0, 0));
			DrawFlight(a, run, 0, width, Math.Max(0, Style.StepNum_A), step, true);
			EndStair(layer);
		}
	}

	/// <summary>
	/// Folding (dog-leg) stair in plan (STAIR F): flight A up and flight B back, side by side with
	/// CenterWidth between them, landing A before and landing B at the turn.
	/// </summary>
	public class StairFoldPlanDrawingDlg : StairDrawingDlg
	{
		public StairFoldPlanDrawingDlg(AbstractDrawingView view, VCadDrawTool drawArea)
			: base(view, drawArea, "StairFoldPlanDrawingDlg", "STAIR_FOLDING_DLGTITLE")
		{
			AddChoice("STAIR_DRAWMETHOD", new[] { "STAIR_BY_3POINTS", "STAIR_BY_POINT" }, () => Style.DrawMethod, v => Style.DrawMethod = v);
			AddNumber("STAIR_WIDTH", () => Style.StairWidth, v => Style.StairWidth = v);
			AddNumber("STAIR_CENTERWIDTH", () => Style.CenterWidth, v => Style.CenterWidth = v);
			AddNumber("STAIR_BASEWIDTH_A", () => Style.BaseWidth_A, v => Style.BaseWidth_A = v);
			AddNumber("STAIR_BASEWIDTH_B", () => Style.BaseWidth_B, v => Style.BaseWidth_B = v);
			AddInteger("STAIR_STEPNUM_A", () => Style.StepNum_A, v => Style.StepNum_A = v);
			AddInteger("STAIR_STEPNUM_B", () => Style.StepNum_B, v => Style.StepNum_B = v);
			AddNumber("STAIR_STEPWIDTH", () => Style.StepWidth, v => Style.StepWidth = v);
			AddNumber("STAIR_ROTATEANGLE", () => Style.RotateAngle, v => Style.RotateAngle = v);
			AddNumber("SCALE", () => Style.ScalePlan, v => Style.ScalePlan = v);
			AddCheck("CONTINUOUS_INSERT", () => Style.ContinuousInsert, v => Style.ContinuousInsert = v);
			AddCommandButton("PICK_ANGLE", "ROTANGLE");
		}

		public void LoadDataFromView(bool resetCommand)
		{
			if (resetCommand) _Command = string.Empty;
			LoadDataFromView();
		}

		public void GenStairPlanDrawing()
		{
			string layer = DrawArea.GetActiveLayer();
			BeginStair();
			double s = Style.ScalePlan;
			double a = ViewLength(Style.BaseWidth_A, s);
			double b = ViewLength(Style.BaseWidth_B, s);
			double step = ViewLength(Style.StepWidth, s);
			double width = ViewLength(Style.StairWidth, s);
			double center = ViewLength(Style.CenterWidth, s);
			double flight = Math.Max(0.0, (width - center) / 2.0);
			double runA = step * Math.Max(0, Style.StepNum_A - 1);
			double runB = step * Math.Max(0, Style.StepNum_B - 1);
			double run = Math.Max(runA, runB);
			double total = a + run + b;

			Line(Local(0, 0), Local(total, 0));
			Line(Local(total, 0), Local(total, width));
			Line(Local(total, width), Local(0, width));
			Line(Local(0, width), Local(0, 0));
			DrawFlight(a, runA, 0, flight, Math.Max(0, Style.StepNum_A), step, true);
			DrawFlight(a + run - runB, runB, flight + center, flight, Math.Max(0, Style.StepNum_B), step, false);
			if (center > 0)
			{
				Line(Local(a, flight), Local(a + run, flight));
				Line(Local(a, flight + center), Local(a + run, flight + center));
			}
			EndStair(layer);
		}
	}

	/// <summary>
	/// Stair section (STAIR C): landing A, StepNum_A risers of StepHeight by treads of StepWidth,
	/// landing B, with the slab underside BaseThick below; its data can be taken from a plan stair
	/// in the drawing ("SELECTSTAIR").
	/// </summary>
	public class StairSectionDrawingDlg : StairDrawingDlg
	{
		private string _selectedStair = string.Empty;
		private vdFigure _stairObj;

		/// <summary>Set while a stair picked in the view (through a UI update) may stand for the pick.</summary>
		public bool IsOkSelectCommand { get; set; }
		/// <summary>The view control the stair is picked from.</summary>
		public AxVDrawLib5.AxVDraw PrevVDrawObj { get; set; }

		public StairSectionDrawingDlg(AbstractDrawingView view, VCadDrawTool drawArea)
			: base(view, drawArea, "StairSectionDrawingDlg", "STAIR_SECTION_DLGTITLE")
		{
			AddNumber("STAIR_BASEWIDTH_A", () => Style.BaseWidth_SectA, v => Style.BaseWidth_SectA = v);
			AddNumber("STAIR_BASEWIDTH_B", () => Style.BaseWidth_SectB, v => Style.BaseWidth_SectB = v);
			AddInteger("STAIR_STEPNUM", () => Style.StepNum_A, v => Style.StepNum_A = v);
			AddNumber("STAIR_STEPWIDTH", () => Style.StepWidth, v => Style.StepWidth = v);
			AddNumber("STAIR_STEPHEIGHT", () => Style.StepHeight, v => Style.StepHeight = v);
			AddNumber("STAIR_BASETHICK", () => Style.BaseThick, v => Style.BaseThick = v);
			AddNumber("SCALE", () => Style.ScaleSect, v => Style.ScaleSect = v);
			AddCheck("CONTINUOUS_INSERT", () => Style.ContinuousInsert, v => Style.ContinuousInsert = v);
			AddCommandButton("STAIR_SELPLANSTAIR", "SELECTSTAIR");
		}

		/// <summary>The stair figure a UI update reported while IsOkSelectCommand was set.</summary>
		public vdFigure StairObjOnUpdateMD
		{
			get { return _stairObj; }
		}

		/// <summary>True for a figure of a plan stair (XProperty group STAIR_STRAIGHT_... or STAIR_FOLDING_...); it is remembered for LoadDataFromView.</summary>
		public bool IsValidStairEntities(vdFigure fig)
		{
			foreach (vdXProperty xp in fig.XProperties)
			{
				string name = xp.Name;
				if (name.StartsWith("STAIR_STRAIGHT_") || name.StartsWith("STAIR_FOLDING_"))
				{
					_selectedStair = name;
					return true;
				}
			}
			return false;
		}

		/// <summary>Takes the data of the stair accepted by IsValidStairEntities (if any) and shows it.</summary>
		public new void LoadDataFromView()
		{
			if (_selectedStair.Length > 0)
			{
				Style.LoadData(_selectedStair);
				_selectedStair = string.Empty;
			}
			base.LoadDataFromView();
		}

		protected override void OnUpdateMD(object sender, UpdateMDManager.UpdateMDEventArgs args)
		{
			if (args._updateStatus == D_UIUPDATE.D_UIUPDATE_SELECT_PROP_EXIST_ENTITY && args._data is vdFigure)
			{
				_stairObj = (vdFigure)args._data;
				IsOkSelectCommand = true;
			}
			base.OnUpdateMD(sender, args);
		}

		public void GenStairSectionDrawing()
		{
			string layer = DrawArea.GetActiveLayer();
			BeginStair();
			double s = Style.ScaleSect;
			double x = Style.InsertPosX, y = Style.InsertPosY;
			double a = ViewLength(Style.BaseWidth_SectA, s);
			double b = ViewLength(Style.BaseWidth_SectB, s);
			double tread = ViewLength(Style.StepWidth, s);
			double riser = ViewLength(Style.StepHeight, s);
			double thick = ViewLength(Style.BaseThick, s);
			int steps = Math.Max(1, Style.StepNum_A);

			// Top profile: landing A, the steps, landing B.
			double cx = x + a, cy = y;
			DrawArea.DrawLine(x, y, cx, cy);
			for (int i = 0; i < steps; i++)
			{
				DrawArea.DrawLine(cx, cy, cx, cy + riser);
				cy += riser;
				double nx = i == steps - 1 ? cx + b : cx + tread;
				DrawArea.DrawLine(cx, cy, nx, cy);
				cx = nx;
			}
			// Underside: landing slabs and the inclined waist, BaseThick below the nosing line.
			double run = tread * (steps - 1);
			double slope = run > 0 ? riser * (steps - 1) / run : 0;
			double waist = thick * Math.Sqrt(1 + slope * slope);
			double xa = x + a, xb = x + a + run;
			DrawArea.DrawLine(x, y - thick, xa, y - thick);
			DrawArea.DrawLine(xa, y - thick, xb, y + riser * steps - waist);
			DrawArea.DrawLine(xb, y + riser * steps - waist, cx, y + riser * steps - thick);
			DrawArea.DrawLine(x, y, x, y - thick);
			DrawArea.DrawLine(cx, cy, cx, cy - thick);
			EndStair(layer);
		}
	}
}
