using DrawLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Parameters;
using NORBEVIA.Display;

namespace NORBEVIA.UIProcess.Dialog
{
	/// <summary>
	/// Column list key plan (GUIDEMAP C): text height, drawing and column scales and the
	/// number-only option of MemberListStyleInCad; drawn by MemberListDraw (type 0).
	/// </summary>
	public class ColumnListGuideMapDrawingDlg : CadDrawingWizardDlg
	{
		public ColumnListGuideMapDrawingDlg(VCadDrawTool drawArea)
			: base(drawArea, "ColumnListGuideMapDrawingDlg", "GUIDEMAP_COLUMN_DLGTITLE")
		{
			MemberListStyleInCad style = ParaManager.Instance.MemberListStyleInCad;
			AddNumber("TEXTHEIGHT", () => style.ColTextHeight, v => style.ColTextHeight = v);
			AddNumber("DRAWING_SCALE", () => style.ColDrawScale, v => style.ColDrawScale = v);
			AddNumber("COLUMN_SCALE", () => style.ColColumnScale, v => style.ColColumnScale = v);
			AddCheck("ONLY_NUMBER", () => style.ColOnlyNumDraw, v => style.ColOnlyNumDraw = v);
		}

		protected override bool IsModifyMode
		{
			get { return ParaManager.Instance.MemberListStyleInCad.CurrentModifyMode; }
		}

		public void GenGuideMapDrawing(double[] insertPnt)
		{
			MemberListDraw.INST(insertPnt).GenMemberListDrawing(DrawArea, 0);
		}
	}

	/// <summary>Girder list key plan (GUIDEMAP G); MemberListDraw type 1.</summary>
	public class GirderListGuideMapDrawingDlg : CadDrawingWizardDlg
	{
		public GirderListGuideMapDrawingDlg(VCadDrawTool drawArea)
			: base(drawArea, "GirderListGuideMapDrawingDlg", "GUIDEMAP_GIRDER_DLGTITLE")
		{
			MemberListStyleInCad style = ParaManager.Instance.MemberListStyleInCad;
			AddNumber("TEXTHEIGHT", () => style.GirTextHeight, v => style.GirTextHeight = v);
			AddNumber("DRAWING_SCALE", () => style.GirDrawScale, v => style.GirDrawScale = v);
			AddNumber("COLUMN_SCALE", () => style.GirColumnScale, v => style.GirColumnScale = v);
			AddCheck("ONLY_NUMBER", () => style.GirOnlyNumDraw, v => style.GirOnlyNumDraw = v);
		}

		protected override bool IsModifyMode
		{
			get { return ParaManager.Instance.MemberListStyleInCad.CurrentModifyMode; }
		}

		public void GenGuideMapDrawing(double[] insertPnt)
		{
			MemberListDraw.INST(insertPnt).GenMemberListDrawing(DrawArea, 1);
		}
	}

	/// <summary>
	/// Slab rebar section detail (SLAB S): the section scale of SlabListStyleInCad; SlabDraw type 0.
	/// </summary>
	public class SlabSectionDetailDrawingDlg : CadDrawingWizardDlg
	{
		public SlabSectionDetailDrawingDlg(VCadDrawTool drawArea)
			: base(drawArea, "SlabSectionDetailDrawingDlg", "SLAB_SECTDETAIL_DLGTITLE")
		{
			SlabListStyleInCad style = ParaManager.Instance.SlabListStyleInCad;
			AddNumber("SECTION_SCALE", () => style.SlabSectScale, v => style.SlabSectScale = v);
		}

		protected override bool IsModifyMode
		{
			get { return ParaManager.Instance.SlabListStyleInCad.CurrentModifyMode; }
		}

		public void GenSlabSectDrawing(double[] insertPnt)
		{
			ParaManager.Instance.SlabListStyleInCad.DrawType = 0;
			SlabDraw.INST(insertPnt).GenSlabDrawing(DrawArea, 0);
		}
	}

	/// <summary>
	/// Slab rebar list table (SLAB L): heading, scale and rows per page; SlabDraw type 1. The
	/// command calls it once per page with the first row of the page (pageNo).
	/// </summary>
	public class SlabListDrawingDlg : CadDrawingWizardDlg
	{
		public SlabListDrawingDlg(VCadDrawTool drawArea)
			: base(drawArea, "SlabListDrawingDlg", "SLAB_LIST_DLGTITLE")
		{
			SlabListStyleInCad style = ParaManager.Instance.SlabListStyleInCad;
			AddText("HEADING", () => style.SlabListHeading, v => style.SlabListHeading = v);
			AddNumber("LIST_SCALE", () => style.SlabListScale, v => style.SlabListScale = v);
			AddInteger("ROWS_PER_PAGE", () => ParaManager.Instance.SlabListStyle.ListNum, v => ParaManager.Instance.SlabListStyle.ListNum = v);
		}

		protected override bool IsModifyMode
		{
			get { return ParaManager.Instance.SlabListStyleInCad.CurrentModifyMode; }
		}

		public void GenSlabListDrawing(double[] insertPnt, int pageNo)
		{
			ParaManager.Instance.SlabListStyleInCad.DrawType = 1;
			SlabDraw.INST(insertPnt).GenSlabDrawing(DrawArea, 1);
		}
	}
}
