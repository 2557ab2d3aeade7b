/*
 * Dialogs that each expose a fixed set of ParaManager's style records through StyleSettingDlg. A
 * constructor sets the form name and a translated title, then calls AddRecord once per record with
 * a caption key, a getter on ParaManager.Instance and a setter that casts the edited object back
 * to the record's type. The base copies every record when the form loads and lets the grid edit
 * the copies. On OK it runs the setters in the order the records were added; Cancel runs none.
 * LoadSaveSettingDlg adds buttons that save or load style data through ParaManager.
 */
using System.Windows.Forms;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Settings;
using NORBEVIA.Resource;

namespace NORBEVIA.UIProcess.Dialog
{
	/// <summary>Layers of each drawing kind: the line layers and the text layers.</summary>
	public class LayerSettingDlg : StyleSettingDlg
	{
		public LayerSettingDlg()
		{
			Name = "LayerSettingDlg";
			Text = TC._K("LAYER");
			ParaManager p = ParaManager.Instance;
			// The cast holds on OK because the copy has the runtime type of the object this getter
			// returned, and a null record comes back as null. The caption is a resource key that
			// the tree shows through TC._K; if the record is a dictionary or list, its entries
			// appear under it.
			AddRecord("LineLayerStyle_Form", () => p.LineLayerStyle_Form, v => p.LineLayerStyle_Form = (T_LineLayerStyle_Map)v);
			AddRecord("LineLayerStyle_GenNote", () => p.LineLayerStyle_GenNote, v => p.LineLayerStyle_GenNote = (T_LineLayerStyle_Map)v);
			AddRecord("LineLayerStyle_Plan", () => p.LineLayerStyle_Plan, v => p.LineLayerStyle_Plan = (T_LineLayerStyle_Map)v);
			AddRecord("LineLayerStyle_Section", () => p.LineLayerStyle_Section, v => p.LineLayerStyle_Section = (T_LineLayerStyle_Map)v);
			AddRecord("LineLayerStyle_List", () => p.LineLayerStyle_List, v => p.LineLayerStyle_List = (T_LineLayerStyle_Map)v);
			AddRecord("LineLayerStyle_Slab", () => p.LineLayerStyle_Slab, v => p.LineLayerStyle_Slab = (T_LineLayerStyle_Map)v);
			// Line and text layers cover the same six drawing kinds, so the tree lists twelve
			// nodes, line layers first.
			AddRecord("TextLayerStyle_Form", () => p.TextLayerStyle_Form, v => p.TextLayerStyle_Form = (T_TextLayerStyle_Map)v);
			AddRecord("TextLayerStyle_GenNote", () => p.TextLayerStyle_GenNote, v => p.TextLayerStyle_GenNote = (T_TextLayerStyle_Map)v);
			AddRecord("TextLayerStyle_Plan", () => p.TextLayerStyle_Plan, v => p.TextLayerStyle_Plan = (T_TextLayerStyle_Map)v);
			AddRecord("TextLayerStyle_Section", () => p.TextLayerStyle_Section, v => p.TextLayerStyle_Section = (T_TextLayerStyle_Map)v);
			AddRecord("TextLayerStyle_List", () => p.TextLayerStyle_List, v => p.TextLayerStyle_List = (T_TextLayerStyle_Map)v);
			AddRecord("TextLayerStyle_Slab", () => p.TextLayerStyle_Slab, v => p.TextLayerStyle_Slab = (T_TextLayerStyle_Map)v);
		}
	}

	/// <summary>Text styles of each drawing kind.</summary>
	public class TextStyleDlg : StyleSettingDlg
	{
		public TextStyleDlg()
		{
			Name = "TextStyleDlg";
			Text = TC._K("TEXTSTYLE...");
			ParaManager p = ParaManager.Instance;
			// Unlike the layer dialog, text styles have a Column entry, seven records in all.
			AddRecord("TextStyle_Form", () => p.TextStyle_Form, v => p.TextStyle_Form = (T_TextStyle_Map)v);
			AddRecord("TextStyle_GenNote", () => p.TextStyle_GenNote, v => p.TextStyle_GenNote = (T_TextStyle_Map)v);
			AddRecord("TextStyle_Plan", () => p.TextStyle_Plan, v => p.TextStyle_Plan = (T_TextStyle_Map)v);
			AddRecord("TextStyle_Column", () => p.TextStyle_Column, v => p.TextStyle_Column = (T_TextStyle_Map)v);
			AddRecord("TextStyle_Section", () => p.TextStyle_Section, v => p.TextStyle_Section = (T_TextStyle_Map)v);
			AddRecord("TextStyle_List", () => p.TextStyle_List, v => p.TextStyle_List = (T_TextStyle_Map)v);
			AddRecord("TextStyle_Slab", () => p.TextStyle_Slab, v => p.TextStyle_Slab = (T_TextStyle_Map)v);
		}
	}

	/// <summary>Dimension styles of plans, sections and lists.</summary>
	public class DimensionStyleDlg : StyleSettingDlg
	{
		public DimensionStyleDlg()
		{
			Name = "DimensionStyleDlg";
			Text = TC._K("DIMENSIONSTYLE...");
			ParaManager p = ParaManager.Instance;
			// Each dimension record has its own class, so each setter casts to a different type.
			AddRecord("PlanDimStyle", () => p.PlanDimStyle, v => p.PlanDimStyle = (PlanDimStyle)v);
			AddRecord("SectionDimStyle", () => p.SectionDimStyle, v => p.SectionDimStyle = (SectionDimStyle)v);
			AddRecord("ListDimStyle", () => p.ListDimStyle, v => p.ListDimStyle = (ListDimStyle)v);
		}
	}

	/// <summary>The style the SYMBOL command draws with.</summary>
	public class SymbolStyleDlg : StyleSettingDlg
	{
		public SymbolStyleDlg()
		{
			Name = "SymbolStyleDlg";
			Text = TC._K("SYMBOL");
			ParaManager p = ParaManager.Instance;
			// On OK the setter receives a separate copy, not the object read when the dialog
			// opened.
			AddRecord("SymbolStyleInCad", () => p.SymbolStyleInCad, v => p.SymbolStyleInCad = (SymbolStyleInCad)v);
		}
	}

	/// <summary>Where and in which CAD format generated drawings are saved; Save and Load write the
	/// drawing style records to a settings file and read them back (ParaManager.SaveStyleData/LoadStyleData).</summary>
	public class LoadSaveSettingDlg : StyleSettingDlg
	{
		private const string Filter = "Drawing settings (*.dst)|*.dst|All files (*.*)|*.*";

		public LoadSaveSettingDlg()
		{
			Name = "LoadSaveSettingDlg";
			Text = TC._K("OutputOption");
			ParaManager p = ParaManager.Instance;
			// Only OutputOption is a record here, so OK replaces only that record; the two file
			// buttons act on ParaManager at once, not on the grid's copy.
			AddRecord("OutputOption", () => p.OutputOption, v => p.OutputOption = (OutputOption)v);
			Button save = new Button { Text = TC._K("SAVE") };
			Button load = new Button { Text = TC._K("LOAD") };
			// The file dialog is disposed after use, and cancelling it saves nothing. DefaultExt
			// adds .dst when the typed name has no extension.
			save.Click += (s, e) => { using (SaveFileDialog d = new SaveFileDialog { Filter = Filter, DefaultExt = "dst" }) if (d.ShowDialog(this) == DialogResult.OK) p.SaveStyleData(d.FileName); };
			// The copies are taken once when the form loads, so data loaded here does not show in
			// the grid. A later OK still puts back the OutputOption copy taken at opening.
			load.Click += (s, e) => { using (OpenFileDialog d = new OpenFileDialog { Filter = Filter }) if (d.ShowDialog(this) == DialogResult.OK) p.LoadStyleData(d.FileName); };
			// Buttons flows right to left and already holds Cancel then OK, so the row reads Load,
			// Save, OK, Cancel from left to right.
			Buttons.Controls.Add(save);
			Buttons.Controls.Add(load);
		}
	}

	/// <summary>
	/// Holds one record, the plan style, cast back to PlanStyle on OK; the section and general note
	/// dialogs below follow the same pattern.
	/// </summary>
	public class PlanStyleDlg : StyleSettingDlg
	{
		public PlanStyleDlg()
		{
			Name = "PlanStyleDlg";
			Text = TC._K("PlanStyle");
			ParaManager p = ParaManager.Instance;
			AddRecord("PlanStyle", () => p.PlanStyle, v => p.PlanStyle = (PlanStyle)v);
		}
	}

	public class SectionStyleDlg : StyleSettingDlg
	{
		public SectionStyleDlg()
		{
			Name = "SectionStyleDlg";
			Text = TC._K("SectionStyle");
			ParaManager p = ParaManager.Instance;
			AddRecord("SectionStyle", () => p.SectionStyle, v => p.SectionStyle = (SectionStyle)v);
		}
	}

	/// <summary>Styles of the member lists.</summary>
	public class ListStyleDlg : StyleSettingDlg
	{
		public ListStyleDlg()
		{
			Name = "ListStyleDlg";
			Text = TC._K("ListStyle");
			ParaManager p = ParaManager.Instance;
			// Four list records, one per member kind, each with its own class and cast.
			AddRecord("BeamListStyle", () => p.BeamListStyle, v => p.BeamListStyle = (BeamListStyle)v);
			AddRecord("ColumnListStyle", () => p.ColumnListStyle, v => p.ColumnListStyle = (ColumnListStyle)v);
			AddRecord("WallListStyle", () => p.WallListStyle, v => p.WallListStyle = (WallListStyle)v);
			AddRecord("IsoFootingListStyle", () => p.IsoFootingListStyle, v => p.IsoFootingListStyle = (IsoFootingListStyle)v);
		}
	}

	public class GenNoteStyleDlg : StyleSettingDlg
	{
		public GenNoteStyleDlg()
		{
			Name = "GenNoteStyleDlg";
			Text = TC._K("GeneralNoteListStyle");
			ParaManager p = ParaManager.Instance;
			AddRecord("GeneralNoteListStyle", () => p.GeneralNoteListStyle, v => p.GeneralNoteListStyle = (GeneralNoteListStyle)v);
		}
	}

	public class SlabStyleDlg : StyleSettingDlg
	{
		public SlabStyleDlg()
		{
			Name = "SlabStyleDlg";
			Text = TC._K("SlabStyle");
			ParaManager p = ParaManager.Instance;
			// Two records of different classes, the slab drawing style and the slab list style,
			// share one tree.
			AddRecord("SlabStyle", () => p.SlabStyle, v => p.SlabStyle = (SlabStyle)v);
			AddRecord("SlabListStyle", () => p.SlabListStyle, v => p.SlabListStyle = (SlabListStyle)v);
		}
	}
}
