/*
 * Three CAD dialogs for placing symbols, each bound to the one SymbolStyleInCad object held by
 * ParaManager. Each constructor registers its fields with the CadDrawingWizardDlg base as a key
 * plus a getter and setter lambda on that style object, so edits land straight in the shared
 * style. Every dialog reports the style's CurrentModifyMode as its modify mode, so the three share
 * one flag. Each Gen method writes the symbol kind into the style's DrawType, then asks SymbolDraw
 * to draw that kind at the given point.
 */
using DrawLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Parameters;
using NORBEVIA.Display;

namespace NORBEVIA.UIProcess.Dialog
{
	/// <summary>Drawing title symbol (SYMBOL T): title text and style of SymbolStyleInCad; SymbolDraw type TITLE.</summary>
	public class SymbolTitleDrawingDlg : CadDrawingWizardDlg
	{
		public SymbolTitleDrawingDlg(VCadDrawTool drawArea)
			: base(drawArea, "SymbolTitleDrawingDlg", "SYMBOL_TITLE_DLGTITLE")
		{
			// The lambdas below keep the object the property returned here. If ParaManager's
			// SymbolStyleInCad is later assigned another object, they go on editing this one,
			// whereas IsModifyMode and GenTitleDrawing read the property anew on each call.
			SymbolStyleInCad style = ParaManager.Instance.SymbolStyleInCad;
			// With no selected title the field shows an empty string, and a typed value is dropped
			// rather than stored.
			AddText("TITLE", () => style.SelectedTitleData == null ? string.Empty : style.SelectedTitleData.m_strTitle,
				v => { if (style.SelectedTitleData != null) style.SelectedTitleData.m_strTitle = v; });
			AddNumber("TEXTHEIGHT", () => style.TitleTextHeight, v => style.TitleTextHeight = v);
			AddNumber("ROTATEANGLE", () => style.TitleTextRotAngle, v => style.TitleTextRotAngle = v);
			AddCheck("CONTINUOUS_INSERT", () => style.TitleContinuousInsert, v => style.TitleContinuousInsert = v);
			AddCommandButton("PICK_ANGLE", "ROTANGLE");
		}

		protected override bool IsModifyMode
		{
			get { return ParaManager.Instance.SymbolStyleInCad.CurrentModifyMode; }
		}

		public void GenTitleDrawing(double[] insertPnt)
		{
			// DrawType is written before the draw call and holds the same kind that
			// GenSymbolDrawing receives, TITLE here.
			ParaManager.Instance.SymbolStyleInCad.DrawType = (int)SymbolStyleType.TITLE;
			SymbolDraw.INST(insertPnt).GenSymbolDrawing(DrawArea, (int)SymbolStyleType.TITLE);
		}
	}

	/// <summary>Member name symbol (SYMBOL M): prefix, number and numbering; SymbolDraw type MEMBNAME.</summary>
	public class SymbolMemberNameDrawingDlg : CadDrawingWizardDlg
	{
		public SymbolMemberNameDrawingDlg(VCadDrawTool drawArea)
			: base(drawArea, "SymbolMemberNameDrawingDlg", "SYMBOL_MEMBNAME_DLGTITLE")
		{
			SymbolStyleInCad style = ParaManager.Instance.SymbolStyleInCad;
			AddText("PREFIX", () => style.MembNamePrefix, v => style.MembNamePrefix = v);
			// NUMBER is a text field bound to MembNameSubscript, not a number; the integer
			// INCREMENT step and the AUTO_INCREASE flag sit beside it.
			AddText("NUMBER", () => style.MembNameSubscript, v => style.MembNameSubscript = v);
			AddCheck("AUTO_INCREASE", () => style.MembNameNumberAutoIncrease, v => style.MembNameNumberAutoIncrease = v);
			AddInteger("INCREMENT", () => style.MembNameNumIncrement, v => style.MembNameNumIncrement = v);
			AddNumber("TEXTHEIGHT", () => style.MembNameTextHeight, v => style.MembNameTextHeight = v);
			AddNumber("ROTATEANGLE", () => style.MembNameTextRotAngle, v => style.MembNameTextRotAngle = v);
			AddCheck("CONTINUOUS_INSERT", () => style.MembNameContinuousInsert, v => style.MembNameContinuousInsert = v);
			AddCommandButton("PICK_ANGLE", "ROTANGLE");
		}

		protected override bool IsModifyMode
		{
			get { return ParaManager.Instance.SymbolStyleInCad.CurrentModifyMode; }
		}

		public void GenMemberNameDrawing(double[] insertPnt)
		{
			// Same order as the title dialog: MEMBNAME goes into DrawType, then the same value
			// goes to GenSymbolDrawing.
			ParaManager.Instance.SymbolStyleInCad.DrawType = (int)SymbolStyleType.MEMBNAME;
			SymbolDraw.INST(insertPnt).GenSymbolDrawing(DrawArea, (int)SymbolStyleType.MEMBNAME);
		}
	}

	/// <summary>Axis balloon symbol (SYMBOL B): diameter, leader, label; SymbolDraw type BALLOON.</summary>
	public class SymbolBalloonDrawingDlg : CadDrawingWizardDlg
	{
		public SymbolBalloonDrawingDlg(VCadDrawTool drawArea)
			: base(drawArea, "SymbolBalloonDrawingDlg", "SYMBOL_BALLOON_DLGTITLE")
		{
			SymbolStyleInCad style = ParaManager.Instance.SymbolStyleInCad;
			AddText("PREFIX", () => style.BalloonAxisPrefix, v => style.BalloonAxisPrefix = v);
			// The balloon dialog keeps the prefix, number and step but has no auto-increase check;
			// it adds the circle diameter and leader length as numbers.
			AddText("NUMBER", () => style.BalloonSubscript, v => style.BalloonSubscript = v);
			AddInteger("INCREMENT", () => style.BalloonNumIncrement, v => style.BalloonNumIncrement = v);
			AddNumber("DIAMETER", () => style.BalloonDia, v => style.BalloonDia = v);
			AddNumber("LINE_LENGTH", () => style.BalloonLineLength, v => style.BalloonLineLength = v);
			AddNumber("TEXTHEIGHT", () => style.BalloonTextHeight, v => style.BalloonTextHeight = v);
			AddNumber("ROTATEANGLE", () => style.BalloonTextRotAngle, v => style.BalloonTextRotAngle = v);
			AddCheck("CONTINUOUS_INSERT", () => style.BalloonContinuousInsert, v => style.BalloonContinuousInsert = v);
			AddCommandButton("PICK_ANGLE", "ROTANGLE");
		}

		protected override bool IsModifyMode
		{
			get { return ParaManager.Instance.SymbolStyleInCad.CurrentModifyMode; }
		}

		public void GenBalloonDrawing(double[] insertPnt)
		{
			ParaManager.Instance.SymbolStyleInCad.DrawType = (int)SymbolStyleType.BALLOON;
			SymbolDraw.INST(insertPnt).GenSymbolDrawing(DrawArea, (int)SymbolStyleType.BALLOON);
		}
	}
}
